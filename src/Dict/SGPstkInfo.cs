/*
 * Holds one record of clause and review settings as settable properties with no logic, so values
 * are kept exactly as given and nothing is checked or derived here.
 */
namespace Selrivik.EbidFile.Dict
{
    public class SGPstkInfo
    {
        public string ClauseNo
        {
            get;
            set;
        }
        public string ClauseCategory
        {
            get;
            set;
        }
        public string ReviewMethod
        {
            get;
            set;
        }
        public string ReviewFactor
        {
            get;
            set;
        }
        public string ReviewStandard
        {
            get;
            set;
        }
        /// <summary>
        /// Left unset, this flag reads false, the bool default.
        /// </summary>
        public bool NoCheckPsbz
        {
            get;
            set;
        }
        public string BidDocumentChapter
        {
            get;
            set;
        }
        public string SubItemContent
        {
            get;
            set;
        }
        /// <summary>
        /// Unset limits stay at 0, like MatchCount, and unset text properties stay null.
        /// </summary>
        public decimal UpperLimit
        {
            get;
            set;
        }
        /// <summary>
        /// Each setter stores its value as given, so any ordering between LowerLimit and
        /// UpperLimit, or between the two score bounds below, rests with the code that fills them.
        /// </summary>
        public decimal LowerLimit
        {
            get;
            set;
        }
        public decimal ReviewFactorScoreMax
        {
            get;
            set;
        }
        public decimal ReviewFactorScoreMin
        {
            get;
            set;
        }
        public int MatchCount
        {
            get;
            set;
        }
    }
}
