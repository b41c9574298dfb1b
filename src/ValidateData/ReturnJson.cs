/*
 * A plain result holder made of a success flag, an error code string and a message.
 */
namespace Selrivik.EbidFile.ValidateData
{
    public  class ReturnJson
    {
        public bool Result { set; get; }

        public string ErrorCode { set; get; }

        public string Message { set; get; }
    }
}
