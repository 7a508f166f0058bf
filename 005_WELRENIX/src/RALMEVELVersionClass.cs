namespace WELRENIX
{
    /// <summary>
    /// Static fields are shared process-wide and mutable, so any assignment changes the value every
    /// caller sees.
    /// </summary>
    public class RALMEVELVersionClass
    {
        /// <summary>
        /// Instances carry no state.
        /// </summary>
        public RALMEVELVersionClass()
        {
        }
        /// <summary>
        /// 服务器的实际版本
        /// </summary>
        public static string SerVer = "V108";
        /// <summary>
        /// 服务器的产品
        /// </summary>
        public static string SerEdition = "BS";
        /// <summary>
        /// 客户端的产品
        /// </summary>
        public static string RALMEVELEdition = "BS";
    }
}
