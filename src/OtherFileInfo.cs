/*
 * Plain data holder pairing a sequence number with a file's name and format.
 */
namespace Selrivik.EbidFile
{
    public class OtherFileInfo
    {
        public int SequenceNumber { get; set; }
        public string FileName { get; set; }
        public string FileFormat { get; set; }
    }
}
