namespace Selrivik.EbidFile
{
    public class EnumClass
    {
        /// <summary>
        /// 专业类型
        /// </summary>
        public enum ZyType
        {
            /// <summary>
            /// The values are not contiguous; 7 to 10 are unused, so code must not assume a dense
            /// range.
            /// </summary>
            房建市政 = 1,
            公路养护 = 2,
            园林绿化 = 3,
            水利 = 4,
            通用 = 5,
            公路 = 6,
            设计通用 = 11,
            设计建筑师负责制 = 12
        }
        

        /// <summary>
        /// 项目专业类别类型
        /// </summary>
        public enum XmType
        {
            Survey = 1,
            Design = 2,
            Supervision = 3,
            Construction = 4,
            SurveyDesign = 5,
            EquipmentMaterial = 6,
            GeneralContracting = 7
        }
        /// <summary>
        /// 投标文件类型
        /// </summary>
        public enum TbwjType
        {
            投标文件 = 0,
            技术标 = 1,
            商务标 = 2
        }


        /// <summary>
        /// 招标类别
        /// </summary>
        public enum ZbType
        {
            勘察 = 1,
            设计 = 2,
            监理 = 3,
            施工 = 4,
            勘察设计合并 = 5,
            材料设备 = 6,
            /// <summary>
            /// Shares the value 6 with 材料设备, so the two names cannot be told apart once stored or
            /// cast from a number.
            /// </summary>
            工程总承包 = 6
        }
        /// <summary>
        /// 文件类型
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// 主文件
            /// </summary>
            MainFile = 1,
            /// <summary>
            /// 补充文件
            /// </summary>
            OtherFile = 2
        }
        
        /// <summary>
        /// 签名类型
        /// </summary>
        public enum SignType
        {
            /// <summary>
            /// 无签名
            /// </summary>
            NoSign = 1,
            /// <summary>
            /// 签名值
            /// </summary>
            Sign = 2,
            /// <summary>
            /// 数字签名
            /// </summary>
            SignSignature = 3
        }

        /// <summary>
        /// 清单版本类型
        /// </summary>
        public enum QdType
        {
            施工价格清单一 = 1,
            施工价格清单二 = 2,
            施工价格清单三 = 3,
            施工价格清单四 =4
        }

        /// <summary>
        /// TraversalXmlData方法使用的数据类型
        /// </summary>
        public enum TVDataType
        {
            /// <summary>
            /// The numbers select the data kind in TraversalXmlData, so changing one alters which
            /// branch runs.
            /// </summary>
            Bill = 0, //清单
            Method = 1, //做法
            Other = 2, //补充清单
            OtherCost = 3, //其他费用
            BasicList = 4, //单价分析表/基本报价单
            PrjSum = 5, //综合汇总
            Fees = 6, //规费
            Taxes = 7, //税金
            Sbqd = 8 //设备清单
        }
    }
}
