/*
 * Holds a built-in table of reference review standards for a qualification pre-review, chosen by
 * profession type and review method, and checks rows taken from a document against that table. The
 * constructor fills _ScbzList through InitScbz, which also strips punctuation and whitespace from
 * every reference Remark. CheckScbz can only be used after that; it normalizes an incoming Remark
 * the same way, so the two sides compare as plain strings. Preliminary rows (初步审查标准) are matched
 * by Remark and detailed rows (详细审查标准) by Source, and then the other fields are compared. Each
 * matched reference entry gets isHave set to true, so the shared list also records which reference
 * rows a series of CheckScbz calls has found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 审查标准处理类
    /// </summary>
    public class SGScbzHelper
    {
        /// <summary>
        /// Reference entries for the profession type and method given to the constructor. InitScbz
        /// creates and fills this list, so it is non-null after construction. It stays empty when
        /// the method string is none of the three handled values or the profession type is not one
        /// of the three handled here, and then every well-formed row passed to CheckScbz is
        /// reported as not found. CheckScbz writes isHave on these entries, so the list carries
        /// state from one call to the next.
        /// </summary>
        public List<SGScbzInfo> _ScbzList = null;
        /// <summary>
        /// The table is built once, at construction, so CheckScbz can rely on _ScbzList being
        /// non-null. The two arguments are fixed for the life of the object, so checking against
        /// another profession type or method needs a new instance.
        /// </summary>
        public SGScbzHelper(EnumClass.ZyType sgZyType,string zgscbf)
        {
            // zgscbf is compared by exact string, including the full-width parentheses in
            // 合格制（方法一）. A value with half-width parentheses or extra spaces therefore matches no
            // branch and leaves the list empty.
            InitScbz(sgZyType, zgscbf);
        }

        /// <summary>
        /// 审查文件审查标准
        /// </summary>
        public string CheckScbz(SGScbzInfo scbzInfo)
        {
            // Collects one line per discrepancy. An empty string returned to the caller means the
            // row matched its reference entry on every compared field.
            StringBuilder jyMsg = new StringBuilder();
            // A null row, an empty Category and an unknown Category each return a single message
            // at once, with no lookup and no change to isHave.
            if (scbzInfo == null)
            {
                jyMsg.AppendLine("审查标准行对象为空");
                return jyMsg.ToString();
            }
            // IsNullOrEmpty treats a null Category like an empty one. A Category made only of
            // spaces passes this check and is rejected by the next one instead.
            if (string.IsNullOrEmpty(scbzInfo.Category))
            {
                jyMsg.AppendLine("审查标准的条款分类不能为空");
                return jyMsg.ToString();
            }
            // The two category strings are compared exactly, so a value with surrounding
            // whitespace or any other wording is rejected here before any lookup.
            if (scbzInfo.Category != "初步审查标准" && scbzInfo.Category != "详细审查标准")
            {
                jyMsg.AppendLine("条款分类只能为“初步审查标准”或“详细审查标准”");
                return jyMsg.ToString();
            }

            // The category decides the lookup key. Many preliminary entries share the Source
            // 不存在禁止投标的情形, so Source cannot tell them apart and they are keyed by their standard
            // text in Remark. Detailed entries mostly have an empty Remark and are keyed by
            // Source.
            bool isCsScbz = (scbzInfo.Category == "初步审查标准");
            // Holds the entry found in _ScbzList itself, since SGScbzInfo is a class. Setting
            // isHave on it therefore changes the shared list.
            SGScbzInfo bdScbz = null;
            //初步审查标准按照评审标准进行核对
            if (isCsScbz)
            {
                //申请文件评审标准特殊字符
                Regex regexsqwjpsbz = new Regex(@"\p{P}");
                // These two patterns must stay the same as the ones at the end of InitScbz. \p{P}
                // removes every Unicode punctuation character, full-width ones included, and \s+
                // removes all whitespace, so both sides reach the same normalized form.
                Regex regexsqwjpsbz_kg = new Regex(@"\s+");

                // The normalized copy is used only as the lookup key. The messages below quote the
                // row's original Remark, so the user sees the text as it was written.
                string wjpfbz = scbzInfo.Remark;
                // A null or empty Remark is left as is. A null never equals any reference Remark,
                // because every reference entry holds a string. An empty one equals the first
                // reference entry whose Remark is empty, and in every branch those are detailed
                // entries, because the lookup does not filter by Category.
                if (!string.IsNullOrEmpty(wjpfbz))
                {
                    // Worked example: （1）为招标人不具有独立法人资格的附属机构（单位）； loses its full-width parentheses
                    // and its semicolon and becomes 1为招标人不具有独立法人资格的附属机构单位. That is exactly the
                    // form in which the matching reference Remark was stored.
                    wjpfbz = regexsqwjpsbz.Replace(wjpfbz, "");
                    // Removing whitespace as well means that line breaks or spaces inserted into a
                    // standard's text in the document do not prevent a match.
                    wjpfbz = regexsqwjpsbz_kg.Replace(wjpfbz, "");
                }

                // FirstOrDefault returns the first entry whose normalized Remark is equal by
                // ordinal string comparison. Within each branch the preliminary Remarks stay
                // distinct after normalization, so at most one preliminary entry can match. After
                // a match, Code, Source and ReferenceDocument are compared independently and each
                // difference appends its own line, so one row can produce up to three messages.
                bdScbz = _ScbzList.Where(c => c.Remark == wjpfbz).FirstOrDefault();
                // When nothing matches, the method stops with one message and compares no fields,
                // since there is nothing to compare against.
                if (bdScbz == null)
                {
                    // The message quotes the original Remark, not the normalized key. A row that
                    // differs from a reference standard only in punctuation or spacing never
                    // reaches this message.
                    jyMsg.AppendLine(string.Format("在审查标准中未找到评审标准为“{0}”的审查标准", scbzInfo.Remark));
                    return jyMsg.ToString();
                }

                //比对序号
                if (scbzInfo.Code != bdScbz.Code)
                    jyMsg.AppendLine(string.Format("审查标准下评审标准为“{0}”的审查标准的序号“{1}”与应用文本中对应审查标准的序号“{2}”不一致", scbzInfo.Remark, scbzInfo.Code, bdScbz.Code));
                //比对评审因素
                if (scbzInfo.Source != bdScbz.Source)
                    jyMsg.AppendLine(string.Format("审查标准下评审标准为“{0}”的审查标准的评审因素“{1}”与应用文本中对应审查标准的评审因素“{2}”不一致", scbzInfo.Remark, scbzInfo.Source, bdScbz.Source));
                //比对对应章节
                if (scbzInfo.ReferenceDocument != bdScbz.ReferenceDocument)
                    jyMsg.AppendLine(string.Format("审查标准下评审标准为“{0}”的审查标准的资格预审申请文件对应章节“{1}”与应用文本中对应审查标准的资格预审申请文件对应章节“{2}”不一致", scbzInfo.Remark, scbzInfo.ReferenceDocument, bdScbz.ReferenceDocument));

                // The reference entry is marked as found even when the comparisons above added
                // messages. isHave records that a row with this key was present, not that it
                // agreed on every field. A second row with the same key marks the same entry
                // again.
                bdScbz.isHave = true;
            }
            else //详细审查标准
            {
                // Detailed rows are looked up by exact Source over the whole list, preliminary
                // entries included, so a Source such as 不存在禁止投标的情形 would match the first
                // preliminary entry with that Source. Source is not normalized, so a stray space
                // or punctuation mark gives no match. Code and ReferenceDocument are compared
                // afterwards. Source is not compared because it is the key, and Remark is not
                // compared at all.
                bdScbz = _ScbzList.Where(c => c.Source == scbzInfo.Source).FirstOrDefault();
                // No match ends the check with one message that names the Source as written in the
                // row.
                if (bdScbz == null)
                {
                    jyMsg.AppendLine(string.Format("在审查标准中未找到评审因素为“{0}”的审查标准", scbzInfo.Source));
                    return jyMsg.ToString();
                }

                //比对序号
                if (scbzInfo.Code != bdScbz.Code)
                    jyMsg.AppendLine(string.Format("审查标准下评审因素为“{0}”的审查标准的序号“{1}”与应用文本中对应审查标准的序号“{2}”不一致", scbzInfo.Source, scbzInfo.Code, bdScbz.Code));
                //比对对应章节
                if (scbzInfo.ReferenceDocument != bdScbz.ReferenceDocument)
                    jyMsg.AppendLine(string.Format("审查标准下评审因素为“{0}”的审查标准的资格预审申请文件对应章节“{1}”与应用文本中对应审查标准的资格预审申请文件对应章节“{2}”不一致", scbzInfo.Source, scbzInfo.ReferenceDocument, bdScbz.ReferenceDocument));

                // As in the preliminary branch, the entry is flagged even when the Code or the
                // chapter differs.
                bdScbz.isHave = true;
            }
            // An empty string means no discrepancy was found. Otherwise each line describes one
            // discrepancy, and the text ends with the line break from the last AppendLine.
            return jyMsg.ToString();
        }

        /// <summary>
        /// 原项目评标办法审查标准项读取
        /// </summary>
        private void InitScbz(EnumClass.ZyType sgZyType, string zgscbf)
        {
            // InitScbz is private and is called from the constructor, where the field is still
            // null, so a new list is created here. Entries are then only appended, never replaced.
            if (_ScbzList == null) _ScbzList = new List<SGScbzInfo>();
            // One local is reused for every entry, but each block assigns a fresh SGScbzInfo
            // before filling it. Every list element is therefore a separate object, and setting
            // isHave on one never affects another.
            SGScbzInfo scbzInfo = null;
            // Both 合格制 variants produce the same table, so the two method strings are handled
            // together. 有限数量制 gets a shorter detailed section further down.
            if (zgscbf == "合格制（方法一）" || zgscbf == "合格制（方法二）")
            {
                // For 房建市政 under 合格制 the table has 28 entries: 19 preliminary ones with Code 2.1,
                // followed by 9 detailed ones with Code 2.2.
                if (sgZyType == EnumClass.ZyType.房建市政)
                {
                    // The 申请人名称 standard is matched on this whole long text. After normalization a
                    // row must reproduce every character except punctuation and whitespace,
                    // including the table names inside 《》, whose brackets are themselves removed.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照、资质证书、安全生产许可证一致性及有效性（资格预审申请文件中无需提供营业执照、资质证书、安全生产许可证，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // A preliminary Remark is the lookup key for CheckScbz, so it must be unique
                    // among the preliminary entries of this branch. The Source 申请函签字盖章 is only
                    // compared after the match.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面申请文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    // The half-width parentheses in (如有) are Unicode punctuation too. After
                    // normalization this Remark ends in 如有, just like the full-width form a
                    // document may use.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有)";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    // The next sixteen entries all share the Source 不存在禁止投标的情形 and the chapter
                    // 第四章申请人基本情况. Only their numbered Remarks tell them apart.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Worked example: this Remark is stored as 2与招标人存在利害关系且可能影响招标公正性, with the
                    // number kept and its brackets and semicolon dropped.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Entries are added in a fixed order, and the list order only affects which
                    // entry FirstOrDefault returns when keys repeat. Within this branch the
                    // preliminary keys do not repeat.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // This Remark ends with a full-width semicolon, while the same item in some
                    // other tables does not. Stripping punctuation makes both forms compare equal,
                    // so either form in a document matches.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Items 6 and 7 begin with the same list of parties. Their keys still differ
                    // by the leading digit and by the wording after the list, so each row finds
                    // only its own entry.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Short items still keep their number in the key, here 8被依法暂停或取消投标资格. A row
                    // that omits the （8） prefix is therefore reported as not found.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The full-width commas inside this item are removed as well, giving the key
                    // 9被责令停业暂扣或者吊销执照或吊销资质证书.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    // Normalization keeps the digits of the number: （10） becomes 10. This key
                    // starts with 10进入清算程序 and cannot collide with item 1, whose key starts with
                    // 1为招标人.
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    // Parentheses inside the text are stripped as well, so the clause that was in
                    // （以…为准） stays in the key without its brackets.
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    // The quotation marks around 信用中国 are punctuation and are removed, so straight
                    // or curly quotes in the document make no difference to the match.
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Worked example: the key is 15拖欠工人工资情节严重被本市建设行政管理部门向社会公布且在公布的期限内, with both
                    // commas and the closing semicolon removed.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    // The last preliminary item ends with a full stop instead of a semicolon. Both
                    // are removed, so this makes no difference to matching.
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Detailed entries start here, with Code 2.2 and an empty Remark. CheckScbz
                    // finds them by Source, so the Source text must be unique among them and must
                    // match the document exactly, without normalization.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "资质要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "财务状况";
                    // 财务状况 is the only detailed entry with a Remark. CheckScbz never compares a
                    // detailed Remark, so this text only passes through the normalization loop.
                    scbzInfo.Remark = "综合考虑平均营业收入、流动比率、资产负债率、净资产、净利润等因素";
                    scbzInfo.ReferenceDocument = "第六章近三年财务状况表";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似项目业绩";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 信誉 points to chapter five. ReferenceDocument is compared by exact string, so
                    // the chapter title in the row must equal 第五章近三年信誉情况 character for character.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "信誉";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第五章近三年信誉情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人类似业绩要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // In this table, 拟投入主要施工机械设备 is the only entry that points to 第七章技术能力.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入主要施工机械设备";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第七章技术能力";
                    _ScbzList.Add(scbzInfo);

                    // 其他要求 closes every branch and always points to 第八章其他材料.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
                else if (sgZyType == EnumClass.ZyType.水利)
                {
                    // The 水利 table under 合格制 has the same 28-entry shape as 房建市政. Most preliminary
                    // Remarks normalize to the same keys; the 申请函签字盖章 entry below differs in
                    // wording.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照、资质证书、安全生产许可证一致性及有效性（资格预审申请文件中无需提供营业执照、资质证书、安全生产许可证，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    // This Remark reads 书面投标文件除外 where the 房建市政 and 园林绿化 tables read 书面申请文件除外.
                    // That is a difference in characters, not punctuation, so a row must use the
                    // wording of the chosen profession type to be found.
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面投标文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    // The full-width （如有） here and the half-width (如有) in the 房建市政 table both
                    // normalize to 如有.
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任（如有）";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    // Item (5) has no closing semicolon in this table. Punctuation is stripped on
                    // both sides, so a row that includes one still matches.
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The first detailed Source here is 资质条件 rather than 资质要求. Source is matched
                    // exactly, so a detailed row must use the name for the chosen profession type.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "资质条件";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "财务状况";
                    scbzInfo.Remark = "综合考虑平均营业收入、流动比率、资产负债率、净资产、净利润等因素";
                    scbzInfo.ReferenceDocument = "第六章近三年财务状况表";
                    _ScbzList.Add(scbzInfo);

                    // The enterprise performance standard keeps the name 企业类似项目业绩 in this table,
                    // as in 房建市政.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似项目业绩";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "信誉";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第五章近三年信誉情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人类似业绩要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Under 合格制 the machinery standard and its chapter 第七章技术能力 appear in the 水利
                    // table as well.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入主要施工机械设备";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第七章技术能力";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
                else if (sgZyType == EnumClass.ZyType.园林绿化)
                {
                    // The 园林绿化 申请人名称 standard mentions only the business licence. Its key
                    // therefore differs from the 房建市政 and 水利 versions, and a row copied from those
                    // tables is reported as not found.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照一致性及有效性（资格预审申请文件中无需提供营业执照，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // Apart from 申请人名称, the preliminary texts of this table normalize to the same
                    // keys as the 房建市政 table, including 书面申请文件除外.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面申请文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有)";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 园林绿化 names its first detailed standard 企业要求. Below, it uses 企业类似业绩 and
                    // 项目负责人类似业绩, which are shorter than the 房建市政 names, and each must appear
                    // exactly so in a detailed row.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "财务状况";
                    scbzInfo.Remark = "综合考虑平均营业收入、流动比率、资产负债率、净资产、净利润等因素";
                    scbzInfo.ReferenceDocument = "第六章近三年财务状况表";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似业绩";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 信誉 keeps the same Source and chapter in every 合格制 table.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "信誉";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第五章近三年信誉情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人类似业绩";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The machinery standard closes the 合格制 detailed section here too, just before
                    // 其他要求.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入主要施工机械设备";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第七章技术能力";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
            }
            else if (zgscbf == "有限数量制")
            {
                // Under 有限数量制 each profession type keeps the same 19 preliminary entries but only
                // 5 detailed ones, 24 in all. 财务状况, 信誉, the project leader performance standard
                // and the machinery standard have no entry, so detailed rows for them are reported
                // as not found.
                if (sgZyType == EnumClass.ZyType.房建市政)
                {
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照、资质证书、安全生产许可证一致性及有效性（资格预审申请文件中无需提供营业执照、资质证书、安全生产许可证，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The preliminary wording repeats the 房建市政 合格制 table, so the same preliminary
                    // rows match under either method.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面申请文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有)";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The detailed order here differs from the 合格制 table, with 项目负责人资格 second.
                    // Lookup is by Source, so the order does not matter for matching.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "资质要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The enterprise performance standard is named 企业类似业绩要求 under this method
                    // rather than 企业类似项目业绩, and only this exact name is found.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似业绩要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
                else if (sgZyType == EnumClass.ZyType.水利)
                {

                    // The 水利 table under 有限数量制 reuses its 合格制 preliminary wording, including
                    // 书面投标文件除外, followed by the five detailed Sources of this method, with 资质条件
                    // first.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照、资质证书、安全生产许可证一致性及有效性（资格预审申请文件中无需提供营业执照、资质证书、安全生产许可证，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面投标文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有)";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 资质条件 again stands for the qualification standard of 水利, so a detailed row
                    // using 资质要求 finds no entry under either method.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "资质条件";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 水利 uses the same 企业类似业绩要求 name as 房建市政 under this method.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似业绩要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
                else if (sgZyType == EnumClass.ZyType.园林绿化)
                {
                    // The 园林绿化 table under 有限数量制 pairs the licence-only 申请人名称 text with five
                    // detailed Sources: 企业要求, 项目负责人资格, 拟投入本标段的项目管理人员情况, 企业类似业绩 and 其他要求.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请人名称";
                    scbzInfo.Remark = "与营业执照一致性及有效性（资格预审申请文件中无需提供营业执照，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "申请函签字盖章";
                    scbzInfo.Remark = "申请文件有有效的申请人数字盖章或单位负责人数字签名的（书面申请文件除外）";
                    scbzInfo.ReferenceDocument = "第一章资格预审申请函";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "联合体申请人";
                    scbzInfo.Remark = "递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有)";
                    scbzInfo.ReferenceDocument = "第二章共同投标协议";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（1）为招标人不具有独立法人资格的附属机构（单位）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（2）与招标人存在利害关系且可能影响招标公正性；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（3）与本标段的其他申请人为同一个单位负责人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（4）与本标段的其他申请人存在控股、管理关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（5）为本标段的代建人招标代理机构，承担设计、造价咨询、监理业务的单位";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（6）与本标段的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（7）与本标段的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（8）被依法暂停或取消投标资格；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（9）被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（10）进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（11）在最近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（12）被市场监管机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（13）申请人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（14）在近三年内申请人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（15）拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.1";
                    scbzInfo.Category = "初步审查标准";
                    scbzInfo.Source = "不存在禁止投标的情形";
                    scbzInfo.Remark = "（16）违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的申请人。";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // 企业要求 is the first detailed entry of both 园林绿化 tables.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "项目负责人资格";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "拟投入本标段的项目管理人员情况";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    // The 园林绿化 tables use 企业类似业绩 under both methods, without 要求 or 项目.
                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "企业类似业绩";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第四章申请人基本情况";
                    _ScbzList.Add(scbzInfo);

                    scbzInfo = new SGScbzInfo();
                    scbzInfo.Code = "2.2";
                    scbzInfo.Category = "详细审查标准";
                    scbzInfo.Source = "其他要求";
                    scbzInfo.Remark = "";
                    scbzInfo.ReferenceDocument = "第八章其他材料";
                    _ScbzList.Add(scbzInfo);
                }
            }

            // Normalizes every stored Remark once, after whichever branch ran, with the same two
            // patterns that CheckScbz applies to incoming rows. Changing either pattern in only
            // one place would make preliminary lookups fail.
            Regex regexJjPsbz = new Regex(@"\p{P}");
            Regex regexJjPsbz_kg = new Regex(@"\s+");
            // Remark is overwritten in place, so after construction the list holds only normalized
            // text. Messages about a row quote the row's own Remark instead.
            foreach (SGScbzInfo scbzInfoTt in _ScbzList)
            {
                // Empty Remarks, as on most detailed entries, are skipped. They stay empty strings
                // and still compare equal to an empty incoming key.
                if (!string.IsNullOrEmpty(scbzInfoTt.Remark))
                {
                    // Worked example: 递交共同投标协议，并明确联合体牵头人、分工和中标后将向招标人承担连带责任(如有) loses its comma,
                    // enumeration commas and parentheses. It is stored as
                    // 递交共同投标协议并明确联合体牵头人分工和中标后将向招标人承担连带责任如有.
                    scbzInfoTt.Remark = regexJjPsbz.Replace(scbzInfoTt.Remark, "");
                    // Both replacements only delete characters, and whitespace is never
                    // punctuation, so the order of the two steps does not change the result. They
                    // run in the same order as in CheckScbz, which keeps the two sides identical.
                    scbzInfoTt.Remark = regexJjPsbz_kg.Replace(scbzInfoTt.Remark, "");
                }
            }
        }
    }
}
