namespace Model.Web_Query
{
    /// <summary>
    /// 往来通对账的客户：省份、联系电话、附加条件、客户编号
    /// </summary>
    public class UpdateCustomerModel
    {
        public string Prov { get; set; }
        /// <summary>
        /// The contact way is free text. No phone format is checked here.
        /// </summary>
        public string CustomerContactWay { get; set; }
        /// <summary>
        /// 接在查询条件之后的语句片段
        /// </summary>
        public string ExtraWhere { get; set; }
        public string CustomerCode { get; set; }
    }

    /// <summary>
    /// 电话号码已存在的客户（查询结果的一行）
    /// </summary>
    public class RepeatBTypeNameModel
    {
        public string BtType { get; set; }
        /// <summary>
        /// Several rows may share one telephone number, one row per customer.
        /// </summary>
        public string CusContactWayTelphone { get; set; }
        public string CusCode { get; set; }
    }

    /// <summary>
    /// 往来通采集数据的查询
    /// </summary>
    public class GetCollectionModel
    {
    }
}
