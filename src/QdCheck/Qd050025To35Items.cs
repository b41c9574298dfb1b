namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 数据表QD050025的一行
    /// </summary>
    public class Qd050025Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05002501
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05002502
        /// </summary>
        public string QD05002502 { get; set; }
        /// <summary>
        /// QD05002503
        /// </summary>
        public string QD05002503 { get; set; }
        /// <summary>
        /// QD05002504
        /// </summary>
        public string QD05002504 { get; set; }
        /// <summary>
        /// QD05002505
        /// </summary>
        public string QD05002505 { get; set; }
        /// <summary>
        /// QD05002506
        /// </summary>
        public string QD05002506 { get; set; }
        /// <summary>
        /// QD05002507
        /// </summary>
        public string QD05002507 { get; set; }
        /// <summary>
        /// QD05002508
        /// </summary>
        public string QD05002508 { get; set; }
        /// <summary>
        /// QD05002509
        /// </summary>
        public string QD05002509 { get; set; }
        /// <summary>
        /// QD05002510
        /// </summary>
        public string QD05002510 { get; set; }
        /// <summary>
        /// QD05002511
        /// </summary>
        public string QD05002511 { get; set; }
        /// <summary>
        /// QD05002512
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050026的一行
    /// </summary>
    public class Qd050026Item : TyItem
    {
        /// <summary>
        /// QD05002601
        /// </summary>
        public string QD05002601 { get; set; }
        /// <summary>
        /// QD05002602
        /// </summary>
        public string QD05002602 { get; set; }
        /// <summary>
        /// QD05002603
        /// </summary>
        public string QD05002603 { get; set; }
        /// <summary>
        /// QD05002604
        /// </summary>
        public string QD05002604 { get; set; }
    }

    /// <summary>
    /// 数据表QD050027的一行
    /// </summary>
    public class Qd050027Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05002701
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05002702
        /// </summary>
        public string QD05002702 { get; set; }
        /// <summary>
        /// QD05002703
        /// </summary>
        public string QD05002703 { get; set; }
        /// <summary>
        /// QD05002704
        /// </summary>
        public string QD05002704 { get; set; }
        /// <summary>
        /// QD05002705
        /// </summary>
        public string QD05002705 { get; set; }
        /// <summary>
        /// QD05002706
        /// </summary>
        public string QD05002706 { get; set; }
        /// <summary>
        /// QD05002707
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050028的一行
    /// </summary>
    public class Qd050028Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05002801
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05002802
        /// </summary>
        public string QD05002802 { get; set; }
        /// <summary>
        /// QD05002803
        /// </summary>
        public string QD05002803 { get; set; }
        /// <summary>
        /// QD05002804
        /// </summary>
        public string QD05002804 { get; set; }
        /// <summary>
        /// QD05002805
        /// </summary>
        public string QD05002805 { get; set; }
        /// <summary>
        /// QD05002806
        /// </summary>
        public string QD05002806 { get; set; }
        /// <summary>
        /// QD05002807
        /// </summary>
        public string QD05002807 { get; set; }
        /// <summary>
        /// QD05002808
        /// </summary>
        public string QD05002808 { get; set; }
        /// <summary>
        /// QD05002809
        /// </summary>
        public string QD05002809 { get; set; }
        /// <summary>
        /// QD05002810
        /// </summary>
        public string QD05002810 { get; set; }
        /// <summary>
        /// QD05002811
        /// </summary>
        public string QD05002811 { get; set; }
        /// <summary>
        /// QD05002812
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050029的一行
    /// </summary>
    public class Qd050029Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05002901
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05002902
        /// </summary>
        public string QD05002902 { get; set; }
        /// <summary>
        /// QD05002903
        /// </summary>
        public string QD05002903 { get; set; }
        /// <summary>
        /// QD05002904
        /// </summary>
        public string QD05002904 { get; set; }
        /// <summary>
        /// QD05002905
        /// </summary>
        public string QD05002905 { get; set; }
        /// <summary>
        /// QD05002906
        /// </summary>
        public string QD05002906 { get; set; }
        /// <summary>
        /// QD05002907
        /// </summary>
        public string QD05002907 { get; set; }
        /// <summary>
        /// QD05002908
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050030的一行
    /// </summary>
    public class Qd050030Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05003001
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05003002
        /// </summary>
        public string QD05003002 { get; set; }
        /// <summary>
        /// QD05003003
        /// </summary>
        public string QD05003003 { get; set; }
        /// <summary>
        /// QD05003004
        /// </summary>
        public string QD05003004 { get; set; }
        /// <summary>
        /// QD05003005
        /// </summary>
        public string QD05003005 { get; set; }
        /// <summary>
        /// QD05003006
        /// </summary>
        public string QD05003006 { get; set; }
        /// <summary>
        /// QD05003007
        /// </summary>
        public string QD05003007 { get; set; }
        /// <summary>
        /// QD05003008
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050031的一行
    /// </summary>
    public class Qd050031Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        protected override string GetPGuid() { return ParentGuid; }

        /// <summary>
        /// QD05003101
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05003102
        /// </summary>
        public string QD05003102 { get; set; }
        /// <summary>
        /// QD05003103
        /// </summary>
        public string QD05003103 { get; set; }
        /// <summary>
        /// QD05003104
        /// </summary>
        public string QD05003104 { get; set; }
        /// <summary>
        /// QD05003105
        /// </summary>
        public string QD05003105 { get; set; }
        /// <summary>
        /// QD05003106
        /// </summary>
        public string QD05003106 { get; set; }
        /// <summary>
        /// QD05003107
        /// </summary>
        public string QD05003107 { get; set; }
        /// <summary>
        /// QD05003108
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050032的一行
    /// </summary>
    public class Qd050032Item : TyItem
    {
        /// <summary>
        /// QD05003201
        /// </summary>
        public string QD05003201 { get; set; }
        /// <summary>
        /// QD05003202
        /// </summary>
        public string QD05003202 { get; set; }
        /// <summary>
        /// QD05003203
        /// </summary>
        public string QD05003203 { get; set; }
    }

    /// <summary>
    /// 数据表QD050033的一行
    /// </summary>
    public class Qd050033Item : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        /// <summary>
        /// QD05003301
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05003302
        /// </summary>
        public string QD05003302 { get; set; }
        /// <summary>
        /// QD05003303
        /// </summary>
        public string QD05003303 { get; set; }
        /// <summary>
        /// QD05003304
        /// </summary>
        public string QD05003304 { get; set; }
        /// <summary>
        /// QD05003305
        /// </summary>
        public string QD05003305 { get; set; }
        /// <summary>
        /// QD05003306
        /// </summary>
        public string QD05003306 { get; set; }
        /// <summary>
        /// QD05003307
        /// </summary>
        public string QD05003307 { get; set; }
        /// <summary>
        /// QD05003308
        /// </summary>
        public string QD05003308 { get; set; }
        /// <summary>
        /// QD05003309
        /// </summary>
        public string QD05003309 { get; set; }
        /// <summary>
        /// QD05003310
        /// </summary>
        public string QD05003310 { get; set; }
        /// <summary>
        /// QD05003311
        /// </summary>
        public string QD05003311 { get; set; }
        /// <summary>
        /// QD05003312
        /// </summary>
        public string QD05003312 { get; set; }
        /// <summary>
        /// QD05003313
        /// </summary>
        public string QD05003313 { get; set; }
    }

    /// <summary>
    /// 数据表QD050034的一行
    /// </summary>
    public class Qd050034Item : TyItem
    {
        /// <summary>
        /// QD05003401
        /// </summary>
        public string QD05003401 { get; set; }
        /// <summary>
        /// QD05003402
        /// </summary>
        public string QD05003402 { get; set; }
        /// <summary>
        /// QD05003403
        /// </summary>
        public string QD05003403 { get; set; }
        /// <summary>
        /// QD05003404
        /// </summary>
        public string QD05003404 { get; set; }
    }

    /// <summary>
    /// 数据表QD050035的一行
    /// </summary>
    public class Qd050035Item : TyItem
    {
        /// <summary>
        /// QD05003501
        /// </summary>
        public string QD05003501 { get; set; }
        /// <summary>
        /// QD05003502
        /// </summary>
        public string QD05003502 { get; set; }
        /// <summary>
        /// QD05003503
        /// </summary>
        public string QD05003503 { get; set; }
        /// <summary>
        /// QD05003504
        /// </summary>
        public string QD05003504 { get; set; }
        /// <summary>
        /// QD05003505
        /// </summary>
        public string QD05003505 { get; set; }
        /// <summary>
        /// QD05003506
        /// </summary>
        public string QD05003506 { get; set; }
    }
}
