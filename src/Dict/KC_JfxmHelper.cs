/*
 * Checks one fee item against a fixed built-in table of fee-item codes, names, units and remarks,
 * writing one message per mismatch into a StringBuilder the caller supplies. The constructor loads
 * the table once through InitJfxm. CheckJfxm then finds the row by Code and compares ItemName,
 * Unit and Remark, skipping the name and unit checks for rows marked "按需补充". KCJfxmInfo serves as
 * both the table row and the submitted item. Nothing is returned: the caller reads the builder to
 * judge the item, and may find that its Remark was changed from null to "".
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selrivik.EbidFile.Dict
{
    public class FeeItemHelper
    {
        /// <summary>
        /// Reference table, filled once in the constructor and afterwards only read by CheckJfxm.
        /// Every code in it is distinct, so a first-match lookup finds the only row for a code.
        /// </summary>
        private List<KCJfxmInfo> _JfxmList = null;

        /// <summary>
        /// Each instance builds and keeps its own copy of the table.
        /// </summary>
        public FeeItemHelper() 
        {
            InitJfxm();
        }

        #region 公用方法
        /// <summary>
        /// Appends to the builder without clearing it, so several items can be checked into one
        /// builder and their messages add up. A call adds one line for a null item or an unknown
        /// code, and zero to three lines for a code that is found.
        /// </summary>
        public void CheckJfxm(KCJfxmInfo jfxmInfo, StringBuilder error)
        {
            // A null item produces its single message and no lookup is made.
            if (jfxmInfo == null)
            {
                error.AppendLine("计费项目对象为空");
            }
            else
            {
                // The lookup uses Code alone, with exact case-sensitive comparison. Names are not
                // unique in the table (for example, "深度≤30m" appears under A10102, A10201, A10301
                // and A10401), so the code decides which row's name and unit apply. A null or
                // unknown Code yields no row.
                KCJfxmInfo chkJfxm = _JfxmList.FirstOrDefault(c => c.Code == jfxmInfo.Code);
                if (chkJfxm == null)
                {
                    error.AppendLine(string.Format("在“B.6工程勘察费计费项目编码标准”中未找到编码为“{0}”的计费项目", jfxmInfo.Code));
                }
                else
                {
                    // Rows whose Remark is "按需补充" (A11301, A20018, A40005, B30004) accept any name
                    // and unit. For example, code A40005 submitted with any ItemName and Unit
                    // produces no name or unit message.
                    if (chkJfxm.Remark != "按需补充")
                    {
                        if (jfxmInfo.ItemName != chkJfxm.ItemName)
                            error.AppendLine(string.Format("编码为“{0}”的计费项目的项目名称“{1}”与“B.6工程勘察费计费项目编码标准”中对应计费项目的项目名称“{2}”不一致", jfxmInfo.Code, jfxmInfo.ItemName, chkJfxm.ItemName));

                        // This is plain string inequality, so null and "" differ. A submitted Unit
                        // of null checked against A30001, whose table unit is "", produces a
                        // message.
                        if (jfxmInfo.Unit != chkJfxm.Unit)
                            error.AppendLine(string.Format("编码为“{0}”的计费项目的单位“{1}”与“B.6工程勘察费计费项目编码标准”中对应计费项目的单位“{2}”不一致", jfxmInfo.Code, jfxmInfo.Unit, chkJfxm.Unit));
                    }

                    // Turning a null remark into "" lets an item without a remark match the many
                    // rows whose Remark is "". The change is written into the caller's object,
                    // which still holds "" after the call.
                    if (jfxmInfo.Remark == null)
                        jfxmInfo.Remark = "";
                    // Remark is compared for every row, including the "按需补充" ones. A submitted
                    // A11301 must therefore carry exactly "按需补充", and an item for any other row
                    // must carry an empty or null remark.
                    if (jfxmInfo.Remark != chkJfxm.Remark)
                        error.AppendLine(string.Format("编码为“{0}”的计费项目的评审因素权重“{1}”与“B.6工程勘察费计费项目编码标准”中对应计费项目的备注“{2}”不一致", jfxmInfo.Code, jfxmInfo.Remark, chkJfxm.Remark));

                }
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Rows are appended in a fixed order, which has no effect on lookup because the codes are
        /// distinct. The list is created only when it is null; otherwise rows are added to the
        /// existing list.
        /// </summary>
        private void InitJfxm()
        {
            if (_JfxmList == null)
                _JfxmList = new List<KCJfxmInfo>();

            // Each code is a letter plus five digits. In the A1 block, the next two digits form a
            // sub-group and the last two number the item in it (A101xx has nine items, A102xx
            // six). The other blocks number items from 0001.
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10101", ItemName = "小螺纹钻,深度≤5m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10102", ItemName = "深度≤30m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10103", ItemName = "30~50m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10104", ItemName = "50~80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10105", ItemName = "80~100m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10106", ItemName = "100~120m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10107", ItemName = "120~150m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10108", ItemName = "150~180m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10109", ItemName = ">180m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10201", ItemName = "深度≤30m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10202", ItemName = "30~50m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10203", ItemName = "50~80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10204", ItemName = "80~100m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10205", ItemName = "100~120m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10206", ItemName = ">120m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10301", ItemName = "深度≤30m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10302", ItemName = "30~50m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10303", ItemName = "50~80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10304", ItemName = ">80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10401", ItemName = "深度≤30m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10402", ItemName = "30~50m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10403", ItemName = "50~80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10404", ItemName = ">80m", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10501", ItemName = "旁压试验成孔费", Unit = "m", Remark = "" });
            // Each pair of rows shares a test but differs in unit ("m" for the first, "点" for the
            // second), so submitting "点" for A10501 triggers the unit message.
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10502", ItemName = "旁压试验试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10601", ItemName = "扁铲试验成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10602", ItemName = "扁铲试验试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10701", ItemName = "十字板剪切试验成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10702", ItemName = "十字板剪切试验试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10801", ItemName = "注水试验、承压水观测成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10802", ItemName = "注水试验、承压水观测试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10901", ItemName = "钻孔波速测试成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A10902", ItemName = "钻孔波速测试试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11001", ItemName = "电阻率测试成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11002", ItemName = "电阻率测试试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11101", ItemName = "地温测试成孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11102", ItemName = "地温测试试验费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11201", ItemName = "标贯试验费（深度≤20m）", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11202", ItemName = "标贯试验费（20m≤深度≤50m）", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11203", ItemName = "标贯试验费（深度>50m）", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11301", ItemName = "其他测试", Unit = "项", Remark = "按需补充" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11401", ItemName = "取土样费（深度≤30m）", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11402", ItemName = "取土样费（深度>30m）", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11501", ItemName = "取水样费", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A11601", ItemName = "定孔测量", Unit = "点", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "A20001", ItemName = "含水量、容重、比重", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20002", ItemName = "液塑限", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20003", ItemName = "快速压缩", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20004", ItemName = "慢速法压缩", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20005", ItemName = "固结快剪", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20006", ItemName = "颗粒分析", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20007", ItemName = "渗透试验", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20008", ItemName = "前期固结压力", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20009", ItemName = "无侧限", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20010", ItemName = "静三轴 CU", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20011", ItemName = "静三轴 UU", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20012", ItemName = "水质分析", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20013", ItemName = "K0 试验", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20014", ItemName = "固结系数", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20015", ItemName = "次固结系数", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20016", ItemName = "直剪慢剪", Unit = "个", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20017", ItemName = "击实试验", Unit = "个", Remark = "" });
            // This row's empty Unit is never compared, because the row is marked "按需补充".
            _JfxmList.Add(new KCJfxmInfo() { Code = "A20018", ItemName = "其它室内试验", Unit = "", Remark = "按需补充" });

            // These two rows have Unit "" and no "按需补充" remark, so a submitted item must carry an
            // empty unit, not null, to pass.
            _JfxmList.Add(new KCJfxmInfo() { Code = "A30001", ItemName = "附加调整系数（线路等）", Unit = "", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A30002", ItemName = "技术成果费", Unit = "", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "A40001", ItemName = "施工准备费（方案评审、证照办理、青苗赔偿、水上平台或租船、特殊设备租赁等）", Unit = "项", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A40002", ItemName = "材料费（封孔及承压水观测等）", Unit = "项", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A40003", ItemName = "进出场设备运输费", Unit = "台", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "A40004", ItemName = "后期技术服务费", Unit = "次", Remark = "" });

            // The unit "/" is stored, but as a "按需补充" row it is not compared.
            _JfxmList.Add(new KCJfxmInfo() { Code = "A40005", ItemName = "其它措施费", Unit = "/", Remark = "按需补充" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "B10001", ItemName = "水文井施工费（含观测井）", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "B10002", ItemName = "抽水（回灌）测试费", Unit = "台班", Remark = "" });
            // The unit "点*次" must match character for character, including the asterisk.
            _JfxmList.Add(new KCJfxmInfo() { Code = "B10003", ItemName = "沉降监测费", Unit = "点*次", Remark = "" });

            // "技术成果费" recurs as A30002, B20001, C20001 and D20001. Only A30002 has an empty unit;
            // the others use "项", so the code alone determines which unit is expected.
            _JfxmList.Add(new KCJfxmInfo() { Code = "B20001", ItemName = "技术成果费", Unit = "项", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "B30001", ItemName = "井管、滤料及封孔材料等材料费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "B30002", ItemName = "排污费", Unit = "项", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "B30003", ItemName = "措施费等（发电机、集装箱租赁及进出场费用）", Unit = "项", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "B30004", ItemName = "其它措施费", Unit = "项", Remark = "按需补充" });

            // "m2" uses an ASCII digit and must be submitted in exactly that form.
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10001", ItemName = "地下管线探测费", Unit = "m2", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10002", ItemName = "电力通信类非开挖探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10003", ItemName = "探地雷达法探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10004", ItemName = "地震映像法探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10005", ItemName = "瑞雷面波法探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10006", ItemName = "高密度电阻率法探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10007", ItemName = "井中磁梯度法探测费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10008", ItemName = "钻孔费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10009", ItemName = "控制测量费", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10010", ItemName = "管线点、测线点、测孔等测绘费", Unit = "组日", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C10011", ItemName = "开挖验证费", Unit = "组日", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "C20001", ItemName = "技术成果费", Unit = "项", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "C30001", ItemName = "出入场费", Unit = "次", Remark = "" });
            // This name contains a space ("PVC 管材费") that must match exactly, as must the ones in
            // "静三轴 CU", "K0 试验" and "E 级 GPS 控制".
            _JfxmList.Add(new KCJfxmInfo() { Code = "C30002", ItemName = "PVC 管材费", Unit = "m", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "C30003", ItemName = "措施费", Unit = "项", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "D10001", ItemName = "E 级 GPS 控制", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10002", ItemName = "三级导线", Unit = "公里", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10003", ItemName = "四等水准", Unit = "公里", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10004", ItemName = "1:500 数字地形测量", Unit = "平方公里", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10005", ItemName = "方格网标高测量", Unit = "点", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10006", ItemName = "纵断面", Unit = "公里", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10007", ItemName = "横断面", Unit = "公里", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10008", ItemName = "架空线路调查测量", Unit = "组日", Remark = "" });
            _JfxmList.Add(new KCJfxmInfo() { Code = "D10009", ItemName = "树木调查测绘", Unit = "组日", Remark = "" });

            _JfxmList.Add(new KCJfxmInfo() { Code = "D20001", ItemName = "技术成果费", Unit = "项", Remark = "" });
        }
        #endregion
    }

    /// <summary>
    /// Serves both as a table row and as a submitted item. CheckJfxm reads only Code, ItemName,
    /// Unit and Remark, and table rows leave Quantity, UnitPrice and Cost at the decimal default of
    /// 0.
    /// </summary>
    public class KCJfxmInfo
    {
        public string Code { get; set; }
        public string ItemName { get; set; }
        public string Unit { get; set; }
        public string Remark { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Cost { get; set; }
    }
}
