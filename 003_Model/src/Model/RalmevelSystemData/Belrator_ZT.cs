namespace Model.RalmevelSystemData
{
    /// <summary>
    /// 账套（RALMEVEL2_ZTinfo 的一行）
    /// </summary>
    public class Belrator_ZT
    {
        /// <summary>
        /// 账套代码
        /// </summary>
        public string ZTCode { get; set; }
        /// <summary>
        /// 账套名称
        /// </summary>
        public string ZTname { get; set; }
        /// <summary>
        /// 版本模式
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string SetName { get; set; }
        /// <summary>
        /// 显示软件版本
        /// </summary>
        public string ShowSetName { get; set; }
        /// <summary>
        /// 账套数据库名
        /// </summary>
        public string SqlDbs { get; set; }
        /// <summary>
        /// 虚拟目录
        /// </summary>
        public string VirtualName { get; set; }
    }
}
