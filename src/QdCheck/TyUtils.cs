/*
 * Reads table rows out of XML elements into typed item classes, reads their column values back by
 * code, adds up numeric item values and compares two items of the same table column by column.
 * ReadTable finds a table element by its code and passes each row's column elements to
 * ReadItemByTable, which picks the reader for that table; each reader copies column texts into the
 * properties that match the column codes. GetValue goes the other way: it splits a 10-character
 * column code into its 8-character table prefix and calls the overload for that table's class.
 * ReadItemValues builds the code-to-text dictionary that CheckSum and CheckSjxSum add up. CheckYzx
 * compares a zb and a tb item of one table and appends one message line per differing column to a
 * caller's StringBuilder. Apart from the two static lookup tables, the methods share no state and
 * pass results only through arguments and return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// Every member is static and works only on its arguments and the two lookup tables declared
    /// first, so a call's result depends on nothing left over from earlier calls.
    /// </summary>
    public class TyUtils
    {
        /// <summary>
        /// Fourteen item codes: QD050001, then QD050006 through QD050018 in order. QD050002 to
        /// QD050005 are not in the list.
        /// </summary>
        public static readonly string[] TySjxzmCodes = { "QD050001", "QD050006", "QD050007", "QD050008", "QD050009", "QD050010",
            "QD050011", "QD050012", "QD050013", "QD050014", "QD050015", "QD050016", "QD050017", "QD050018" };
        /// <summary>
        /// Maps 10 table codes to the code of that table's first column, formed by appending 01;
        /// for example QD050025 maps to QD05002501, which ReadTyQD050025 stores in ItemGuid, while
        /// QD050019 maps to QD05001901, which its reader stores in the same-named property. Tables
        /// QD050022, QD050026, QD050032, QD050034 and QD050035 have readers but no entry here, so
        /// TryGetValue fails for them and the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, string> GuidCodes = new Dictionary<string, string>
        {
            {"QD050019", "QD05001901" },
            {"QD050023", "QD05002301" },
            {"QD050024", "QD05002401" },
            {"QD050025", "QD05002501" },
            {"QD050027", "QD05002701" },
            {"QD050028", "QD05002801" },
            {"QD050029", "QD05002901" },
            {"QD050030", "QD05003001" },
            {"QD050031", "QD05003101" },
            {"QD050033", "QD05003301" }
        };

        /// <summary>
        /// 检查两组求和是否相等
        /// </summary>
        /// <param name="mainCode">形成主目编码</param>
        /// <param name="codes1">加总编码1</param>
        /// <param name="codes2">加总编码2</param>
        /// <param name="codeList">结果</param>
        public static void CheckSjxSum(Dictionary<string, string> dict, string mainCode, string[] codes1, string[] codes2, List<string> codeList)
        {
            // The main code is looked up first so that a code already in the list is neither added
            // twice nor summed again; this also skips the decimal parsing in CheckSum, so a bad
            // value behind an already listed code raises no exception. The list is searched
            // linearly, and the code is added at most once per call.
            if (!codeList.Contains(mainCode))
                if (!CheckSum(dict, codes1, codes2))
                    codeList.Add(mainCode);
        }

        /// <summary>
        /// 检查两组求和是否相等
        /// </summary>
        /// <param name="codes1">加总编码1</param>
        /// <param name="codes2">加总编码2</param>
        public static bool CheckSum(Dictionary<string, string> dict, string[] codes1, string[] codes2)
        {
            // Both totals start at zero, so a side whose codes are all missing from dict sums to
            // 0, and two empty arrays compare equal and give true.
            decimal sum1 = 0;
            decimal sum2 = 0;
            string strVal;
            // The loop walks the array as given, so a code listed twice in codes1 is added twice.
            foreach (string code in codes1)
                if (dict.TryGetValue(code, out strVal))
                    sum1 += decimal.Parse(strVal);
            foreach (string code in codes2)
                if (dict.TryGetValue(code, out strVal))
                    sum2 += decimal.Parse(strVal);
            // Example: dict holds A="1.5", B="2" and C="3.5"; codes1 {A, B} sums to 3.5 and codes2
            // {C, D} sums to 3.5 because the absent D adds nothing, so the result is true. The
            // comparison is by decimal value, so "2.0" and "2" count as equal.
            return sum1 == sum2;
        }
        /// <summary>
        /// 这是电子招投标书的数据项标识，不是标段数据
        /// </summary>
        public static void RecordGuid(HashSet<string> set, List<TyItem> list)
        {
            // Adds into the caller's set, so several lists can be passed in turn to collect their
            // GUIDs together; a GUID seen again is kept only once by the HashSet.
            foreach (var item in list)
            {
                // Null and empty GUIDs are skipped, so no empty entry enters the set from here. A
                // null element in the list throws when its GUID is read.
                if (!string.IsNullOrEmpty(item.GUID))
                {
                    set.Add(item.GUID);
                }
            }
        }

        /// <summary>
        /// Builds a map from each element's 数据项代码 attribute to the element's text, the dictionary
        /// shape that CheckSum and CheckSjxSum read their values from.
        /// </summary>
        public static Dictionary<string, string> ReadItemValues(IEnumerable<XElement> sjxzms)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // A null sequence gives an empty dictionary rather than an exception, which makes
            // every later CheckSum on it compare 0 with 0.
            if (sjxzms != null)
            {
                foreach (XElement sjxzm in sjxzms)
                {
                    // Each element must carry the 数据项代码 attribute; when it is absent, Attribute
                    // returns null and reading Value throws NullReferenceException.
                    string code = sjxzm.Attribute("数据项代码").Value;
                    // An empty code is dropped, and for a repeated code the first element wins,
                    // because the ContainsKey guard keeps Dictionary.Add from throwing on the
                    // later ones. XElement.Value joins the text of all descendant text nodes, so
                    // an element with children yields their combined text.
                    if (!string.IsNullOrEmpty(code) && !dict.ContainsKey(code))
                        dict.Add(code, sjxzm.Value);
                }
            }
            return dict;
        }

        /// <summary>
        /// Returns one item per row of the table whose code is tableCode, in document order, each
        /// tagged with that code. Only the elements in dataList itself are searched, not their
        /// descendants.
        /// </summary>
        public static List<TyItem> ReadTable(IEnumerable<XElement> dataList, string tableCode)
        {
            List<TyItem> result = new List<TyItem>();
            // Names are compared as XNames without a namespace. The && stops before the attribute
            // read for elements with other names, but a 数据表子目 element lacking 数据表代码 throws here.
            // Only the first table with a matching code is read; later ones with the same code are
            // ignored.
            XElement tableElement = dataList.FirstOrDefault(x => x.Name == "数据表子目" && x.Attribute("数据表代码").Value == tableCode);
            // A missing table, or one without child elements, gives an empty list rather than
            // null, so callers can loop over the result directly.
            if (tableElement != null)
            {
                if (tableElement.HasElements)
                {
                    // Only direct 数据行子目 children become rows; other children, and rows nested
                    // deeper, are skipped.
                    var sjlElements = tableElement.Elements("数据行子目");
                    foreach (var sjlElement in sjlElements)
                    {
                        // Only the row's direct 数据列子目 children are passed, so the name check
                        // inside each reader always passes on this path. tableCode needs to be one
                        // of the codes ReadItemByTable handles, because the item it returns is
                        // dereferenced on the next line.
                        TyItem item = ReadItemByTable(tableCode, sjlElement.Elements("数据列子目"));
                        // TableCode is set here and not by the readers, so an item built by
                        // calling a reader directly has no table code set by this class.
                        item.TableCode = tableCode;
                        result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses the reader by exact, case-sensitive table code: QD050019 and QD050022 through
        /// QD050035, fifteen in all, so QD050020 and QD050021 are among the unhandled codes. Each
        /// reader builds a new item of its own class, returned here as TyItem.
        /// </summary>
        public static TyItem ReadItemByTable(string tableCode, IEnumerable<XElement> allSjl)
        {
            switch (tableCode)
            {
                case "QD050019":
                    return ReadTyQD050019(allSjl);
                case "QD050022":
                    return ReadTyQD050022(allSjl);
                case "QD050023":
                    return ReadTyQD050023(allSjl);
                case "QD050024":
                    return ReadTyQD050024(allSjl);
                case "QD050025":
                    return ReadTyQD050025(allSjl);
                case "QD050026":
                    return ReadTyQD050026(allSjl);
                case "QD050027":
                    return ReadTyQD050027(allSjl);
                case "QD050028":
                    return ReadTyQD050028(allSjl);
                case "QD050029":
                    return ReadTyQD050029(allSjl);
                case "QD050030":
                    return ReadTyQD050030(allSjl);
                case "QD050031":
                    return ReadTyQD050031(allSjl);
                case "QD050032":
                    return ReadTyQD050032(allSjl);
                case "QD050033":
                    return ReadTyQD050033(allSjl);
                case "QD050034":
                    return ReadTyQD050034(allSjl);
                case "QD050035":
                    return ReadTyQD050035(allSjl);
                // Any other code, a null one included, returns null instead of throwing; ReadTable
                // relies on its caller passing a handled code.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills a new item from one row's column elements. QD05001901 to QD05001914 each go to the
        /// property of the same name; a column code outside that range is ignored, an absent column
        /// leaves its property as the new item has it, and a code that appears twice keeps the
        /// later value. The order of the column elements does not matter.
        /// </summary>
        public static Qd050019Item ReadTyQD050019(IEnumerable<XElement> allSjl)
        {
            Qd050019Item item = new Qd050019Item();
            foreach (var element1 in allSjl)
            {
                // Elements with another name are skipped, which only matters for callers passing
                // more than 数据列子目 elements.
                if (element1.Name == "数据列子目")
                {
                    // A 数据列子目 element without the 数据列代码 attribute throws NullReferenceException
                    // here. The code must match a case exactly, letter case included.
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05001901":
                            // The element's full text is stored as it is, with no trimming and no
                            // number parsing, so numeric columns stay strings until CheckSum or a
                            // caller parses them.
                            item.QD05001901 = element1.Value;
                            break;
                        case "QD05001902":
                            item.QD05001902 = element1.Value;
                            break;
                        case "QD05001903":
                            item.QD05001903 = element1.Value;
                            break;
                        case "QD05001904":
                            item.QD05001904 = element1.Value;
                            break;
                        case "QD05001905":
                            item.QD05001905 = element1.Value;
                            break;
                        case "QD05001906":
                            item.QD05001906 = element1.Value;
                            break;
                        case "QD05001907":
                            item.QD05001907 = element1.Value;
                            break;
                        case "QD05001908":
                            item.QD05001908 = element1.Value;
                            break;
                        case "QD05001909":
                            item.QD05001909 = element1.Value;
                            break;
                        case "QD05001910":
                            item.QD05001910 = element1.Value;
                            break;
                        case "QD05001911":
                            item.QD05001911 = element1.Value;
                            break;
                        case "QD05001912":
                            item.QD05001912 = element1.Value;
                            break;
                        case "QD05001913":
                            item.QD05001913 = element1.Value;
                            break;
                        case "QD05001914":
                            item.QD05001914 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern as ReadTyQD050019 for the three columns QD05002201 to QD05002203, each into
        /// the property of the same name.
        /// </summary>
        public static Qd050022Item ReadTyQD050022(IEnumerable<XElement> allSjl)
        {
            Qd050022Item item = new Qd050022Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002201":
                            item.QD05002201 = element1.Value;
                            break;
                        case "QD05002202":
                            item.QD05002202 = element1.Value;
                            break;
                        case "QD05002203":
                            item.QD05002203 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the nine columns QD05002301 to QD05002309, all into same-named
        /// properties; column 01 does not go to ItemGuid in this table.
        /// </summary>
        public static Qd050023Item ReadTyQD050023(IEnumerable<XElement> allSjl)
        {
            Qd050023Item item = new Qd050023Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002301":
                            item.QD05002301 = element1.Value;
                            break;
                        case "QD05002302":
                            item.QD05002302 = element1.Value;
                            break;
                        case "QD05002303":
                            item.QD05002303 = element1.Value;
                            break;
                        case "QD05002304":
                            item.QD05002304 = element1.Value;
                            break;
                        case "QD05002305":
                            item.QD05002305 = element1.Value;
                            break;
                        case "QD05002306":
                            item.QD05002306 = element1.Value;
                            break;
                        case "QD05002307":
                            item.QD05002307 = element1.Value;
                            break;
                        case "QD05002308":
                            item.QD05002308 = element1.Value;
                            break;
                        case "QD05002309":
                            item.QD05002309 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the seven columns QD05002401 to QD05002407. GuidCodes lists QD05002401
        /// for this table, and this reader keeps it in the property QD05002401, not in ItemGuid.
        /// </summary>
        public static Qd050024Item ReadTyQD050024(IEnumerable<XElement> allSjl)
        {
            Qd050024Item item = new Qd050024Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002401":
                            item.QD05002401 = element1.Value;
                            break;
                        case "QD05002402":
                            item.QD05002402 = element1.Value;
                            break;
                        case "QD05002403":
                            item.QD05002403 = element1.Value;
                            break;
                        case "QD05002404":
                            item.QD05002404 = element1.Value;
                            break;
                        case "QD05002405":
                            item.QD05002405 = element1.Value;
                            break;
                        case "QD05002406":
                            item.QD05002406 = element1.Value;
                            break;
                        case "QD05002407":
                            item.QD05002407 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Column 01 is read into ItemGuid and column 12 into ParentGuid. The other columns fill
        /// the properties named by their codes.
        /// </summary>
        public static Qd050025Item ReadTyQD050025(IEnumerable<XElement> allSjl)
        {
            Qd050025Item item = new Qd050025Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    // Because columns 01 and 12 land in ItemGuid and ParentGuid, the GetValue
                    // overload and the CheckYzx overload for this table have to use the same two
                    // mappings to find them again.
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002501":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05002502":
                            item.QD05002502 = element1.Value;
                            break;
                        case "QD05002503":
                            item.QD05002503 = element1.Value;
                            break;
                        case "QD05002504":
                            item.QD05002504 = element1.Value;
                            break;
                        case "QD05002505":
                            item.QD05002505 = element1.Value;
                            break;
                        case "QD05002506":
                            item.QD05002506 = element1.Value;
                            break;
                        case "QD05002507":
                            item.QD05002507 = element1.Value;
                            break;
                        case "QD05002508":
                            item.QD05002508 = element1.Value;
                            break;
                        case "QD05002509":
                            item.QD05002509 = element1.Value;
                            break;
                        case "QD05002510":
                            item.QD05002510 = element1.Value;
                            break;
                        case "QD05002511":
                            item.QD05002511 = element1.Value;
                            break;
                        case "QD05002512":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the four columns QD05002601 to QD05002604, each into the property of
        /// the same name.
        /// </summary>
        public static Qd050026Item ReadTyQD050026(IEnumerable<XElement> allSjl)
        {
            Qd050026Item item = new Qd050026Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002601":
                            item.QD05002601 = element1.Value;
                            break;
                        case "QD05002602":
                            item.QD05002602 = element1.Value;
                            break;
                        case "QD05002603":
                            item.QD05002603 = element1.Value;
                            break;
                        case "QD05002604":
                            item.QD05002604 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Seven columns: QD05002701 goes to ItemGuid, QD05002707 to ParentGuid, and 02 to 06 to
        /// same-named properties. Here the parent column is 07, not 12 as in QD050025, so the
        /// matching GetValue and CheckYzx overloads must use 07 as well.
        /// </summary>
        public static Qd050027Item ReadTyQD050027(IEnumerable<XElement> allSjl)
        {
            Qd050027Item item = new Qd050027Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002701":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05002702":
                            item.QD05002702 = element1.Value;
                            break;
                        case "QD05002703":
                            item.QD05002703 = element1.Value;
                            break;
                        case "QD05002704":
                            item.QD05002704 = element1.Value;
                            break;
                        case "QD05002705":
                            item.QD05002705 = element1.Value;
                            break;
                        case "QD05002706":
                            item.QD05002706 = element1.Value;
                            break;
                        case "QD05002707":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Twelve columns: QD05002801 goes to ItemGuid, QD05002812 to ParentGuid, and 02 to 11 to
        /// same-named properties.
        /// </summary>
        public static Qd050028Item ReadTyQD050028(IEnumerable<XElement> allSjl)
        {
            Qd050028Item item = new Qd050028Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002801":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05002802":
                            item.QD05002802 = element1.Value;
                            break;
                        case "QD05002803":
                            item.QD05002803 = element1.Value;
                            break;
                        case "QD05002804":
                            item.QD05002804 = element1.Value;
                            break;
                        case "QD05002805":
                            item.QD05002805 = element1.Value;
                            break;
                        case "QD05002806":
                            item.QD05002806 = element1.Value;
                            break;
                        case "QD05002807":
                            item.QD05002807 = element1.Value;
                            break;
                        case "QD05002808":
                            item.QD05002808 = element1.Value;
                            break;
                        case "QD05002809":
                            item.QD05002809 = element1.Value;
                            break;
                        case "QD05002810":
                            item.QD05002810 = element1.Value;
                            break;
                        case "QD05002811":
                            item.QD05002811 = element1.Value;
                            break;
                        case "QD05002812":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Eight columns: QD05002901 goes to ItemGuid, QD05002908 to ParentGuid, and 02 to 07 to
        /// same-named properties.
        /// </summary>
        public static Qd050029Item ReadTyQD050029(IEnumerable<XElement> allSjl)
        {
            Qd050029Item item = new Qd050029Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05002901":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05002902":
                            item.QD05002902 = element1.Value;
                            break;
                        case "QD05002903":
                            item.QD05002903 = element1.Value;
                            break;
                        case "QD05002904":
                            item.QD05002904 = element1.Value;
                            break;
                        case "QD05002905":
                            item.QD05002905 = element1.Value;
                            break;
                        case "QD05002906":
                            item.QD05002906 = element1.Value;
                            break;
                        case "QD05002907":
                            item.QD05002907 = element1.Value;
                            break;
                        case "QD05002908":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same layout as ReadTyQD050029: QD05003001 goes to ItemGuid, QD05003008 to ParentGuid,
        /// and 02 to 07 to same-named properties.
        /// </summary>
        public static Qd050030Item ReadTyQD050030(IEnumerable<XElement> allSjl)
        {
            Qd050030Item item = new Qd050030Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003001":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05003002":
                            item.QD05003002 = element1.Value;
                            break;
                        case "QD05003003":
                            item.QD05003003 = element1.Value;
                            break;
                        case "QD05003004":
                            item.QD05003004 = element1.Value;
                            break;
                        case "QD05003005":
                            item.QD05003005 = element1.Value;
                            break;
                        case "QD05003006":
                            item.QD05003006 = element1.Value;
                            break;
                        case "QD05003007":
                            item.QD05003007 = element1.Value;
                            break;
                        case "QD05003008":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same layout again: QD05003101 goes to ItemGuid, QD05003108 to ParentGuid, and 02 to 07
        /// to same-named properties.
        /// </summary>
        public static Qd050031Item ReadTyQD050031(IEnumerable<XElement> allSjl)
        {
            Qd050031Item item = new Qd050031Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003101":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05003102":
                            item.QD05003102 = element1.Value;
                            break;
                        case "QD05003103":
                            item.QD05003103 = element1.Value;
                            break;
                        case "QD05003104":
                            item.QD05003104 = element1.Value;
                            break;
                        case "QD05003105":
                            item.QD05003105 = element1.Value;
                            break;
                        case "QD05003106":
                            item.QD05003106 = element1.Value;
                            break;
                        case "QD05003107":
                            item.QD05003107 = element1.Value;
                            break;
                        case "QD05003108":
                            item.ParentGuid = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the three columns QD05003201 to QD05003203, each into the property of
        /// the same name.
        /// </summary>
        public static Qd050032Item ReadTyQD050032(IEnumerable<XElement> allSjl)
        {
            Qd050032Item item = new Qd050032Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003201":
                            item.QD05003201 = element1.Value;
                            break;
                        case "QD05003202":
                            item.QD05003202 = element1.Value;
                            break;
                        case "QD05003203":
                            item.QD05003203 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Thirteen columns: QD05003301 goes to ItemGuid and 02 to 13 go to same-named properties.
        /// This table has no column read into ParentGuid.
        /// </summary>
        public static Qd050033Item ReadTyQD050033(IEnumerable<XElement> allSjl)
        {
            Qd050033Item item = new Qd050033Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003301":
                            item.ItemGuid = element1.Value;
                            break;
                        case "QD05003302":
                            item.QD05003302 = element1.Value;
                            break;
                        case "QD05003303":
                            item.QD05003303 = element1.Value;
                            break;
                        case "QD05003304":
                            item.QD05003304 = element1.Value;
                            break;
                        case "QD05003305":
                            item.QD05003305 = element1.Value;
                            break;
                        case "QD05003306":
                            item.QD05003306 = element1.Value;
                            break;
                        case "QD05003307":
                            item.QD05003307 = element1.Value;
                            break;
                        case "QD05003308":
                            item.QD05003308 = element1.Value;
                            break;
                        case "QD05003309":
                            item.QD05003309 = element1.Value;
                            break;
                        case "QD05003310":
                            item.QD05003310 = element1.Value;
                            break;
                        case "QD05003311":
                            item.QD05003311 = element1.Value;
                            break;
                        case "QD05003312":
                            item.QD05003312 = element1.Value;
                            break;
                        case "QD05003313":
                            item.QD05003313 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the four columns QD05003401 to QD05003404, each into the property of
        /// the same name.
        /// </summary>
        public static Qd050034Item ReadTyQD050034(IEnumerable<XElement> allSjl)
        {
            Qd050034Item item = new Qd050034Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003401":
                            item.QD05003401 = element1.Value;
                            break;
                        case "QD05003402":
                            item.QD05003402 = element1.Value;
                            break;
                        case "QD05003403":
                            item.QD05003403 = element1.Value;
                            break;
                        case "QD05003404":
                            item.QD05003404 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Same pattern for the six columns QD05003501 to QD05003506, each into the property of the
        /// same name.
        /// </summary>
        public static Qd050035Item ReadTyQD050035(IEnumerable<XElement> allSjl)
        {
            Qd050035Item item = new Qd050035Item();
            foreach (var element1 in allSjl)
            {
                if (element1.Name == "数据列子目")
                {
                    switch (element1.Attribute("数据列代码").Value)
                    {
                        case "QD05003501":
                            item.QD05003501 = element1.Value;
                            break;
                        case "QD05003502":
                            item.QD05003502 = element1.Value;
                            break;
                        case "QD05003503":
                            item.QD05003503 = element1.Value;
                            break;
                        case "QD05003504":
                            item.QD05003504 = element1.Value;
                            break;
                        case "QD05003505":
                            item.QD05003505 = element1.Value;
                            break;
                        case "QD05003506":
                            item.QD05003506 = element1.Value;
                            break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Looks up a column value by its 10-character column code, whose first 8 characters name
        /// the table. For example, "QD05002503" gives table "QD050025", which is read from a
        /// Qd050025Item as QD05002503. A null item, an empty code, or a code of any other
        /// length returns null instead of throwing. An unknown table prefix throws. The item must
        /// be the class read for that table, because `as` turns any other class into null before
        /// the typed overload uses it.
        /// </summary>
        public static string GetValue(TyItem item, string code)
        {
            // The null item is checked before the code, so GetValue(null, code) is null even for
            // codes that would otherwise throw.
            if (item == null || string.IsNullOrEmpty(code))
                return null;
            // Example: "QD0500250" has 9 characters and returns null; "QD05002515" has 10 and
            // passes the prefix QD050025, then throws from the typed overload, because column 15
            // has no case there.
            if (code.Length == 10)
            {
                string tableCode = code.Substring(0, 8);
                // The prefix match is case-sensitive, so "qd05002503" reaches the default branch
                // and throws the table-type exception carrying the whole code.
                switch (tableCode)
                {
                    // Each case casts to the class for its prefix; the overload called is chosen
                    // at compile time from the cast's static type, so each line must name the
                    // class that matches its prefix.
                    case "QD050019": return GetValue(item as Qd050019Item, code);
                    case "QD050022": return GetValue(item as Qd050022Item, code);
                    case "QD050023": return GetValue(item as Qd050023Item, code);
                    case "QD050024": return GetValue(item as Qd050024Item, code);
                    case "QD050025": return GetValue(item as Qd050025Item, code);
                    case "QD050026": return GetValue(item as Qd050026Item, code);
                    case "QD050027": return GetValue(item as Qd050027Item, code);
                    case "QD050028": return GetValue(item as Qd050028Item, code);
                    case "QD050029": return GetValue(item as Qd050029Item, code);
                    case "QD050030": return GetValue(item as Qd050030Item, code);
                    case "QD050031": return GetValue(item as Qd050031Item, code);
                    case "QD050032": return GetValue(item as Qd050032Item, code);
                    case "QD050033": return GetValue(item as Qd050033Item, code);
                    case "QD050034": return GetValue(item as Qd050034Item, code);
                    case "QD050035": return GetValue(item as Qd050035Item, code);
                    default:
                        throw new Exception("未找到表类型：" + code);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the property named by the code, covering all 14 columns the reader fills. The
        /// code is matched before item is touched, so an unknown code throws the column exception
        /// even for a null item, while a known code with a null item throws NullReferenceException.
        /// </summary>
        public static string GetValue(Qd050019Item item, string code)
        {
            switch (code)
            {
                case "QD05001901":
                    return item.QD05001901;
                case "QD05001902":
                    return item.QD05001902;
                case "QD05001903":
                    return item.QD05001903;
                case "QD05001904":
                    return item.QD05001904;
                case "QD05001905":
                    return item.QD05001905;
                case "QD05001906":
                    return item.QD05001906;
                case "QD05001907":
                    return item.QD05001907;
                case "QD05001908":
                    return item.QD05001908;
                case "QD05001909":
                    return item.QD05001909;
                case "QD05001910":
                    return item.QD05001910;
                case "QD05001911":
                    return item.QD05001911;
                case "QD05001912":
                    return item.QD05001912;
                case "QD05001913":
                    return item.QD05001913;
                case "QD05001914":
                    return item.QD05001914;
                default:
                    // Unknown codes throw rather than giving null, unlike the TyItem overload,
                    // which returns null for a code of the wrong length.
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050022: the same three codes read back the properties it filled, and
        /// any other code throws.
        /// </summary>
        public static string GetValue(Qd050022Item item, string code)
        {
            switch (code)
            {
                case "QD05002201":
                    return item.QD05002201;
                case "QD05002202":
                    return item.QD05002202;
                case "QD05002203":
                    return item.QD05002203;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050023 for its nine same-named columns; column 01 is read from
        /// QD05002301, not ItemGuid.
        /// </summary>
        public static string GetValue(Qd050023Item item, string code)
        {
            switch (code)
            {
                case "QD05002301":
                    return item.QD05002301;
                case "QD05002302":
                    return item.QD05002302;
                case "QD05002303":
                    return item.QD05002303;
                case "QD05002304":
                    return item.QD05002304;
                case "QD05002305":
                    return item.QD05002305;
                case "QD05002306":
                    return item.QD05002306;
                case "QD05002307":
                    return item.QD05002307;
                case "QD05002308":
                    return item.QD05002308;
                case "QD05002309":
                    return item.QD05002309;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050024 for its seven same-named columns.
        /// </summary>
        public static string GetValue(Qd050024Item item, string code)
        {
            switch (code)
            {
                case "QD05002401":
                    return item.QD05002401;
                case "QD05002402":
                    return item.QD05002402;
                case "QD05002403":
                    return item.QD05002403;
                case "QD05002404":
                    return item.QD05002404;
                case "QD05002405":
                    return item.QD05002405;
                case "QD05002406":
                    return item.QD05002406;
                case "QD05002407":
                    return item.QD05002407;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Column 01 maps to ItemGuid and column 12 maps to ParentGuid. The other columns map to
        /// the properties named by their codes.
        /// </summary>
        public static string GetValue(Qd050025Item item, string code)
        {
            switch (code)
            {
                case "QD05002501":
                    return item.ItemGuid;
                case "QD05002502":
                    return item.QD05002502;
                case "QD05002503":
                    return item.QD05002503;
                case "QD05002504":
                    return item.QD05002504;
                case "QD05002505":
                    return item.QD05002505;
                case "QD05002506":
                    return item.QD05002506;
                case "QD05002507":
                    return item.QD05002507;
                case "QD05002508":
                    return item.QD05002508;
                case "QD05002509":
                    return item.QD05002509;
                case "QD05002510":
                    return item.QD05002510;
                case "QD05002511":
                    return item.QD05002511;
                case "QD05002512":
                    return item.ParentGuid;
                default:
                    // Codes outside 01 to 12 for this table, for example QD05002513, throw the
                    // column exception.
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050026 for its four same-named columns.
        /// </summary>
        public static string GetValue(Qd050026Item item, string code)
        {
            switch (code)
            {
                case "QD05002601":
                    return item.QD05002601;
                case "QD05002602":
                    return item.QD05002602;
                case "QD05002603":
                    return item.QD05002603;
                case "QD05002604":
                    return item.QD05002604;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050027, with ItemGuid for column 01 and ParentGuid for column 07.
        /// </summary>
        public static string GetValue(Qd050027Item item, string code)
        {
            switch (code)
            {
                case "QD05002701":
                    return item.ItemGuid;
                case "QD05002702":
                    return item.QD05002702;
                case "QD05002703":
                    return item.QD05002703;
                case "QD05002704":
                    return item.QD05002704;
                case "QD05002705":
                    return item.QD05002705;
                case "QD05002706":
                    return item.QD05002706;
                case "QD05002707":
                    return item.ParentGuid;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050028, with ItemGuid for column 01 and ParentGuid for column 12.
        /// </summary>
        public static string GetValue(Qd050028Item item, string code)
        {
            switch (code)
            {
                case "QD05002801":
                    return item.ItemGuid;
                case "QD05002802":
                    return item.QD05002802;
                case "QD05002803":
                    return item.QD05002803;
                case "QD05002804":
                    return item.QD05002804;
                case "QD05002805":
                    return item.QD05002805;
                case "QD05002806":
                    return item.QD05002806;
                case "QD05002807":
                    return item.QD05002807;
                case "QD05002808":
                    return item.QD05002808;
                case "QD05002809":
                    return item.QD05002809;
                case "QD05002810":
                    return item.QD05002810;
                case "QD05002811":
                    return item.QD05002811;
                case "QD05002812":
                    return item.ParentGuid;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050029, with ItemGuid for column 01 and ParentGuid for column 08.
        /// </summary>
        public static string GetValue(Qd050029Item item, string code)
        {
            switch (code)
            {
                case "QD05002901":
                    return item.ItemGuid;
                case "QD05002902":
                    return item.QD05002902;
                case "QD05002903":
                    return item.QD05002903;
                case "QD05002904":
                    return item.QD05002904;
                case "QD05002905":
                    return item.QD05002905;
                case "QD05002906":
                    return item.QD05002906;
                case "QD05002907":
                    return item.QD05002907;
                case "QD05002908":
                    return item.ParentGuid;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050030, with ItemGuid for column 01 and ParentGuid for column 08.
        /// </summary>
        public static string GetValue(Qd050030Item item, string code)
        {
            switch (code)
            {
                case "QD05003001":
                    return item.ItemGuid;
                case "QD05003002":
                    return item.QD05003002;
                case "QD05003003":
                    return item.QD05003003;
                case "QD05003004":
                    return item.QD05003004;
                case "QD05003005":
                    return item.QD05003005;
                case "QD05003006":
                    return item.QD05003006;
                case "QD05003007":
                    return item.QD05003007;
                case "QD05003008":
                    return item.ParentGuid;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050031, with ItemGuid for column 01 and ParentGuid for column 08.
        /// </summary>
        public static string GetValue(Qd050031Item item, string code)
        {
            switch (code)
            {
                case "QD05003101":
                    return item.ItemGuid;
                case "QD05003102":
                    return item.QD05003102;
                case "QD05003103":
                    return item.QD05003103;
                case "QD05003104":
                    return item.QD05003104;
                case "QD05003105":
                    return item.QD05003105;
                case "QD05003106":
                    return item.QD05003106;
                case "QD05003107":
                    return item.QD05003107;
                case "QD05003108":
                    return item.ParentGuid;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050032 for its three same-named columns.
        /// </summary>
        public static string GetValue(Qd050032Item item, string code)
        {
            switch (code)
            {
                case "QD05003201":
                    return item.QD05003201;
                case "QD05003202":
                    return item.QD05003202;
                case "QD05003203":
                    return item.QD05003203;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Column 01 returns ItemGuid; this table has no parent column, so every code from 02 to 13
        /// maps to a same-named property.
        /// </summary>
        public static string GetValue(Qd050033Item item, string code)
        {
            switch (code)
            {
                case "QD05003301":
                    return item.ItemGuid;
                case "QD05003302":
                    return item.QD05003302;
                case "QD05003303":
                    return item.QD05003303;
                case "QD05003304":
                    return item.QD05003304;
                case "QD05003305":
                    return item.QD05003305;
                case "QD05003306":
                    return item.QD05003306;
                case "QD05003307":
                    return item.QD05003307;
                case "QD05003308":
                    return item.QD05003308;
                case "QD05003309":
                    return item.QD05003309;
                case "QD05003310":
                    return item.QD05003310;
                case "QD05003311":
                    return item.QD05003311;
                case "QD05003312":
                    return item.QD05003312;
                case "QD05003313":
                    return item.QD05003313;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050034 for its four same-named columns.
        /// </summary>
        public static string GetValue(Qd050034Item item, string code)
        {
            switch (code)
            {
                case "QD05003401":
                    return item.QD05003401;
                case "QD05003402":
                    return item.QD05003402;
                case "QD05003403":
                    return item.QD05003403;
                case "QD05003404":
                    return item.QD05003404;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Mirror of ReadTyQD050035 for its six same-named columns.
        /// </summary>
        public static string GetValue(Qd050035Item item, string code)
        {
            switch (code)
            {
                case "QD05003501":
                    return item.QD05003501;
                case "QD05003502":
                    return item.QD05003502;
                case "QD05003503":
                    return item.QD05003503;
                case "QD05003504":
                    return item.QD05003504;
                case "QD05003505":
                    return item.QD05003505;
                case "QD05003506":
                    return item.QD05003506;
                default:
                    throw new Exception("未找到列编码：" + code);
            }
        }

        /// <summary>
        /// Compares a zb and a tb item of the given table and appends one line per differing column
        /// to errMsg; nothing is appended when every compared column matches. Only seven tables are
        /// handled: QD050019, QD050023 to QD050025, and QD050027 to QD050029.
        /// </summary>
        public static void CheckYzx(string tableCode, TyItem zb, TyItem tb, StringBuilder errMsg)
        {
            // Both items are cast to the table's class; if either is null or of another class, the
            // cast yields null and the typed overload throws NullReferenceException at its first
            // property read.
            switch (tableCode)
            {
                case "QD050019": CheckYzx(tableCode, zb as Qd050019Item, tb as Qd050019Item, errMsg); break;
                case "QD050023": CheckYzx(tableCode, zb as Qd050023Item, tb as Qd050023Item, errMsg); break;
                case "QD050024": CheckYzx(tableCode, zb as Qd050024Item, tb as Qd050024Item, errMsg); break;
                case "QD050025": CheckYzx(tableCode, zb as Qd050025Item, tb as Qd050025Item, errMsg); break;
                case "QD050027": CheckYzx(tableCode, zb as Qd050027Item, tb as Qd050027Item, errMsg); break;
                case "QD050028": CheckYzx(tableCode, zb as Qd050028Item, tb as Qd050028Item, errMsg); break;
                case "QD050029": CheckYzx(tableCode, zb as Qd050029Item, tb as Qd050029Item, errMsg); break;
                default:
                    // Tables that have readers but no comparison here, such as QD050022 or
                    // QD050030, throw the consistency exception naming the table code.
                    throw new Exception("检查一致性缺失：" + tableCode);
            }
        }
        /// <summary>
        /// Puts the four values into the message template in the order table code, GUID, column
        /// code, value; string.Format prints a null value as empty. Example: ("QD050019", "g1",
        /// "QD05001902", "x") places QD050019 in the first bracket pair, g1 after the GUID label,
        /// QD05001902 in the second bracket pair and x between the quotes.
        /// </summary>
        static string GetMsg(string tableCode, string guid, string colCode, string value)
        {
            return string.Format("投标数据表【（{0}）】下的数据项【GUID：{1}】数据列【（{2}）】的值“{3}”与对应招标数据不一致。",
                 tableCode, guid, colCode, value);
        }
        /// <summary>
        /// Compares columns 02 to 08, 13 and 14; columns 01 and 09 to 12 may differ without a
        /// report. String != compares contents ordinally and case-sensitively, so "A" and "a", "1"
        /// and "1.0", or null and an empty string all count as different. Each line carries tb's
        /// GUID and tb's value, never zb's, and lines come out in column order.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050019Item zb, Qd050019Item tb, StringBuilder errMsg)
        {
            // Example: zb.QD05001902 is "10" and tb.QD05001902 is "10 "; the trailing space makes
            // them differ, so one line naming QD05001902 with the value "10 " is appended.
            if (tb.QD05001902 != zb.QD05001902) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001902", tb.QD05001902));
            if (tb.QD05001903 != zb.QD05001903) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001903", tb.QD05001903));
            if (tb.QD05001904 != zb.QD05001904) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001904", tb.QD05001904));
            if (tb.QD05001905 != zb.QD05001905) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001905", tb.QD05001905));
            if (tb.QD05001906 != zb.QD05001906) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001906", tb.QD05001906));
            if (tb.QD05001907 != zb.QD05001907) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001907", tb.QD05001907));
            if (tb.QD05001908 != zb.QD05001908) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001908", tb.QD05001908));
            // Columns 09 to 12 are passed over between the line above and this one.
            if (tb.QD05001913 != zb.QD05001913) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001913", tb.QD05001913));
            if (tb.QD05001914 != zb.QD05001914) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05001914", tb.QD05001914));
        }
        /// <summary>
        /// Same rule as the QD050019 comparison. ItemGuid (column 01) and QD05002509 to QD05002511 are
        /// not compared. ParentGuid is reported under its column code QD05002512.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050025Item zb, Qd050025Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002502 != zb.QD05002502) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002502", tb.QD05002502));
            if (tb.QD05002503 != zb.QD05002503) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002503", tb.QD05002503));
            if (tb.QD05002504 != zb.QD05002504) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002504", tb.QD05002504));
            if (tb.QD05002505 != zb.QD05002505) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002505", tb.QD05002505));
            if (tb.QD05002506 != zb.QD05002506) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002506", tb.QD05002506));
            if (tb.QD05002507 != zb.QD05002507) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002507", tb.QD05002507));
            if (tb.QD05002508 != zb.QD05002508) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002508", tb.QD05002508));
            // ParentGuid is checked last, so its line follows any numbered-column lines written
            // for the same item.
            if (tb.ParentGuid != zb.ParentGuid) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002512", tb.ParentGuid));
        }
        /// <summary>
        /// Compares columns 02 to 07 and 09; columns 01 and 08 are not compared. The string rule
        /// and the reporting of tb's GUID and value are as in the QD050019 comparison.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050023Item zb, Qd050023Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002302 != zb.QD05002302) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002302", tb.QD05002302));
            if (tb.QD05002303 != zb.QD05002303) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002303", tb.QD05002303));
            if (tb.QD05002304 != zb.QD05002304) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002304", tb.QD05002304));
            if (tb.QD05002305 != zb.QD05002305) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002305", tb.QD05002305));
            if (tb.QD05002306 != zb.QD05002306) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002306", tb.QD05002306));
            if (tb.QD05002307 != zb.QD05002307) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002307", tb.QD05002307));
            // Column 08 is passed over between the line above and this one.
            if (tb.QD05002309 != zb.QD05002309) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002309", tb.QD05002309));
        }
        /// <summary>
        /// Compares columns 02 to 05 and 07; columns 01 and 06 may differ without a report.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050024Item zb, Qd050024Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002402 != zb.QD05002402) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002402", tb.QD05002402));
            if (tb.QD05002403 != zb.QD05002403) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002403", tb.QD05002403));
            if (tb.QD05002404 != zb.QD05002404) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002404", tb.QD05002404));
            if (tb.QD05002405 != zb.QD05002405) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002405", tb.QD05002405));
            if (tb.QD05002407 != zb.QD05002407) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002407", tb.QD05002407));
        }
        /// <summary>
        /// Compares columns 02 to 06 and ParentGuid, which is reported as QD05002707, the column
        /// ReadTyQD050027 reads into it; ItemGuid is not compared.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050027Item zb, Qd050027Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002702 != zb.QD05002702) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002702", tb.QD05002702));
            if (tb.QD05002703 != zb.QD05002703) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002703", tb.QD05002703));
            if (tb.QD05002704 != zb.QD05002704) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002704", tb.QD05002704));
            if (tb.QD05002705 != zb.QD05002705) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002705", tb.QD05002705));
            if (tb.QD05002706 != zb.QD05002706) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002706", tb.QD05002706));
            if (tb.ParentGuid != zb.ParentGuid) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002707", tb.ParentGuid));
        }
        /// <summary>
        /// QD05002807, QD05002811 and ItemGuid are not compared. ParentGuid is reported under
        /// QD05002812.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050028Item zb, Qd050028Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002802 != zb.QD05002802) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002802", tb.QD05002802));
            if (tb.QD05002803 != zb.QD05002803) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002803", tb.QD05002803));
            if (tb.QD05002804 != zb.QD05002804) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002804", tb.QD05002804));
            if (tb.QD05002805 != zb.QD05002805) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002805", tb.QD05002805));
            if (tb.QD05002806 != zb.QD05002806) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002806", tb.QD05002806));
            if (tb.QD05002808 != zb.QD05002808) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002808", tb.QD05002808));
            if (tb.QD05002809 != zb.QD05002809) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002809", tb.QD05002809));
            if (tb.QD05002810 != zb.QD05002810) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002810", tb.QD05002810));
            // The code given for ParentGuid, 12, is the one ReadTyQD050028 and its GetValue
            // overload use, so the reported column can be read again through GetValue.
            if (tb.ParentGuid != zb.ParentGuid) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002812", tb.ParentGuid));
        }
        /// <summary>
        /// Compares columns 02 to 07 and ParentGuid, reported as QD05002908, the column
        /// ReadTyQD050029 reads into it; ItemGuid in column 01 is not compared.
        /// </summary>
        static void CheckYzx(string tableCode, Qd050029Item zb, Qd050029Item tb, StringBuilder errMsg)
        {
            if (tb.QD05002902 != zb.QD05002902) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002902", tb.QD05002902));
            if (tb.QD05002903 != zb.QD05002903) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002903", tb.QD05002903));
            if (tb.QD05002904 != zb.QD05002904) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002904", tb.QD05002904));
            if (tb.QD05002905 != zb.QD05002905) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002905", tb.QD05002905));
            if (tb.QD05002906 != zb.QD05002906) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002906", tb.QD05002906));
            if (tb.QD05002907 != zb.QD05002907) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002907", tb.QD05002907));
            if (tb.ParentGuid != zb.ParentGuid) errMsg.AppendLine(GetMsg(tableCode, tb.GUID, "QD05002908", tb.ParentGuid));
        }
    }
}
