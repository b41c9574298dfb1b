namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// Plain data holder with no validation, so any value may be set, including a lower limit above
    /// its upper limit.
    /// </summary>
    public class SGPstkInfo
    {
        public string RecordNumber
        {
            get;
            set;
        }
        public string RecordCategory
        {
            get;
            set;
        }
        public string ReportingPartyCode
        {
            get;
            set;
        }
        public string ReviewerName
        {
            get;
            set;
        }
        public string ReviewRemarks
        {
            get;
            set;
        }
        /// <summary>
        /// False unless set, so remarks are checked by default.
        /// </summary>
        public bool NoCheckPsbz
        {
            get;
            set;
        }
        public string ReferenceDocumentNote
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text rather than a number, so callers parse it themselves.
        /// </summary>
        public string ReviewSurcharge
        {
            get;
            set;
        }
        /// <summary>
        /// Unset limits stay at 0, like RetryCount, and unset text properties stay null.
        /// </summary>
        public decimal UpperLimit
        {
            get;
            set;
        }
        public decimal LowerLimit
        {
            get;
            set;
        }
        public decimal ReviewerUpperLimit
        {
            get;
            set;
        }
        public decimal ReviewerLowerLimit
        {
            get;
            set;
        }
        public int RetryCount
        {
            get;
            set;
        }
    }
}
