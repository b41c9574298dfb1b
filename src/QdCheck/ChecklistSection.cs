namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 数据表QD050025的一行
    /// </summary>
    public class ChecklistSection25 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05002503
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05002504
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05002505
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05002506
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05002507
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05002508
        /// </summary>
        public string Answer08 { get; set; }
        /// <summary>
        /// QD05002509
        /// </summary>
        public string Answer09 { get; set; }
        /// <summary>
        /// QD05002510
        /// </summary>
        public string Answer10 { get; set; }
        /// <summary>
        /// QD05002511
        /// </summary>
        public string Answer11 { get; set; }
        /// <summary>
        /// QD05002512
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050026的一行
    /// </summary>
    public class ChecklistSection26 : TyItem
    {
        /// <summary>
        /// QD05002601
        /// </summary>
        public string Answer01 { get; set; }
        /// <summary>
        /// QD05002602
        /// </summary>
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05002603
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05002604
        /// </summary>
        public string Answer04 { get; set; }
    }

    /// <summary>
    /// 数据表QD050027的一行
    /// </summary>
    public class ChecklistSection27 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05002703
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05002704
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05002705
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05002706
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05002707
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050028的一行
    /// </summary>
    public class ChecklistSection28 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05002803
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05002804
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05002805
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05002806
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05002807
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05002808
        /// </summary>
        public string Answer08 { get; set; }
        /// <summary>
        /// QD05002809
        /// </summary>
        public string Answer09 { get; set; }
        /// <summary>
        /// QD05002810
        /// </summary>
        public string Answer10 { get; set; }
        /// <summary>
        /// QD05002811
        /// </summary>
        public string Answer11 { get; set; }
        /// <summary>
        /// QD05002812
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050029的一行
    /// </summary>
    public class ChecklistSection29 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05002903
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05002904
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05002905
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05002906
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05002907
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05002908
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050030的一行
    /// </summary>
    public class ChecklistSection30 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003003
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05003004
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05003005
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05003006
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05003007
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05003008
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050031的一行
    /// </summary>
    public class ChecklistSection31 : TyItem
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
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003103
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05003104
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05003105
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05003106
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05003107
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05003108
        /// </summary>
        public string ParentGuid { get; set; }
    }

    /// <summary>
    /// 数据表QD050032的一行
    /// </summary>
    public class ChecklistSection32 : TyItem
    {
        /// <summary>
        /// QD05003201
        /// </summary>
        public string Answer01 { get; set; }
        /// <summary>
        /// QD05003202
        /// </summary>
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003203
        /// </summary>
        public string Answer03 { get; set; }
    }

    /// <summary>
    /// 数据表QD050033的一行
    /// </summary>
    public class ChecklistSection33 : TyItem
    {
        protected override string GetGuid() { return ItemGuid; }

        /// <summary>
        /// QD05003301
        /// </summary>
        public string ItemGuid { get; set; }
        /// <summary>
        /// QD05003302
        /// </summary>
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003303
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05003304
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05003305
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05003306
        /// </summary>
        public string Answer06 { get; set; }
        /// <summary>
        /// QD05003307
        /// </summary>
        public string Answer07 { get; set; }
        /// <summary>
        /// QD05003308
        /// </summary>
        public string Answer08 { get; set; }
        /// <summary>
        /// QD05003309
        /// </summary>
        public string Answer09 { get; set; }
        /// <summary>
        /// QD05003310
        /// </summary>
        public string Answer10 { get; set; }
        /// <summary>
        /// QD05003311
        /// </summary>
        public string Answer11 { get; set; }
        /// <summary>
        /// QD05003312
        /// </summary>
        public string Answer12 { get; set; }
        /// <summary>
        /// QD05003313
        /// </summary>
        public string Answer13 { get; set; }
    }

    /// <summary>
    /// 数据表QD050034的一行
    /// </summary>
    public class ChecklistSection34 : TyItem
    {
        /// <summary>
        /// QD05003401
        /// </summary>
        public string Answer01 { get; set; }
        /// <summary>
        /// QD05003402
        /// </summary>
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003403
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05003404
        /// </summary>
        public string Answer04 { get; set; }
    }

    /// <summary>
    /// 数据表QD050035的一行
    /// </summary>
    public class ChecklistSection35 : TyItem
    {
        /// <summary>
        /// QD05003501
        /// </summary>
        public string Answer01 { get; set; }
        /// <summary>
        /// QD05003502
        /// </summary>
        public string Answer02 { get; set; }
        /// <summary>
        /// QD05003503
        /// </summary>
        public string Answer03 { get; set; }
        /// <summary>
        /// QD05003504
        /// </summary>
        public string Answer04 { get; set; }
        /// <summary>
        /// QD05003505
        /// </summary>
        public string Answer05 { get; set; }
        /// <summary>
        /// QD05003506
        /// </summary>
        public string Answer06 { get; set; }
    }
}
