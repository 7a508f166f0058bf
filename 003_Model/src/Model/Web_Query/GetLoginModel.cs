namespace Model.Web_Query
{
    /// <summary>
    /// 网页登录参数
    /// </summary>
    public class GetLoginModel
    {
        /// <summary>
        /// Property names are the JSON keys as written. Renaming any of them changes the wire
        /// format.
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 账套代码
        /// </summary>
        public string ztcode { get; set; }
        public string password { get; set; }
        public string server { get; set; }
        public string connectionKey { get; set; }
        /// <summary>
        /// 账套数据库名
        /// </summary>
        public string DBName { get; set; }
        /// <summary>
        /// EditionName sits alongside ztcode and DBName, but nothing here keeps the three
        /// consistent.
        /// </summary>
        public string EditionName { get; set; }
    }
}
