/*
 * Holds one evaluation standard as plain settable properties (codes, review text, a decimal score
 * range and a match count), with no checks on any value.
 */
using System.Web;

namespace Selrivik.EbidFile.Dict
{
    public class EvaluationStandardInfo
    {   
        public string ItemCode {get;set;}
        public string ItemCategory {get;set;}
        public string ReviewFactor {get;set;}
        public string EvaluationMethod {get;set;}
        public string ReviewStandard {get;set;}
        /// <summary>
        /// Nothing here keeps ScoreMinimum at or below ScoreMaximum.
        /// </summary>
        public decimal ScoreMinimum {get;set;}
        public decimal ScoreMaximum {get;set;}
        public int MatchCount {get;set;}
    }
}
