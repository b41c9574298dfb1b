/*
 * Holds a constant edition flag and a line-by-line comparison that finds the first line of one
 * string array that cannot be matched in another. The comparison walks the first array once and
 * stops at the first unmatched line. It attaches the most recent line seen that carries the
 * sequence-GUID marker, which gives location context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.QdCheck
{
    public class Common
    {

        /// <summary>
        /// 规范版
        /// </summary>
        public static bool SpecEdition
        {
            // Always true; any branch that tests this flag only ever takes its true side.
            get { return true; }
        }

        /// <summary>
        /// 获取标段xml文件比较后不相同处
        /// </summary>
        /// <param name="arrayA"></param>
        /// <param name="arrayB"></param>
        /// <returns></returns>
        public static string[] GetNewItems(string[] arrayA, string[] arrayB)
        {
            // n is the index in arrayB where the last match was found; later searches resume from
            // it, so matches must appear in order.
            int n = 0;
            string NumString = "";
            List<string> lstData = new List<string>();
            // With equal lengths, lines are compared by position only, and a shifted line counts
            // as a difference.
            if (arrayA.Length == arrayB.Length)
            {
                for (int i = 0; i < arrayA.Length; i++)
                {
                    if (arrayA[i].Contains("序号GUID"))
                        NumString = arrayA[i];
                    if (arrayA[i] != arrayB[i])
                    {
                        // The result holds at most one entry: the differing line from arrayA, plus
                        // the nearest marker line at or before it if one was seen.
                        lstData.Add(arrayA[i] + (string.IsNullOrEmpty(NumString) ? "" : "，相邻的含序号节点信息：" + NumString.Trim()));
                        return lstData.ToArray();
                    }
                }
            }
            else
            {
                foreach (string s in arrayA)
                {
                    bool flag = false;
                    if (s.Contains("序号GUID"))
                        NumString = s;
                    // n is set to the matched index, not the index after it, so repeated identical
                    // lines in arrayA can all match one line in arrayB.
                    for (int i = n; i < arrayB.Length; i++)
                    {
                        string str2 = arrayB[i];
                        if (s == str2)
                        {
                            n = i;
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        lstData.Add(s + (string.IsNullOrEmpty(NumString) ? "" : "，相邻的含序号节点信息：" + NumString.Trim()));
                        return lstData.ToArray();
                    }
                }
            }
            // An empty array means no difference was found. With unequal lengths this also happens
            // when every line of arrayA appears in arrayB in order.
            return lstData.ToArray();
        }
    }
}
