namespace Model
{
    public class Province
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    public class City
    {
        public string name { get; set; }
        public string pid { get; set; }
        public string field { get; set; }
    }

    /// <summary>
    /// 注册服务器的应答（devicestate）
    /// </summary>
    public class RegisterReturnModel
    {
        /// <summary>
        /// Both are typed object, so the runtime shape after deserialization depends on the
        /// serializer. Callers must convert before use.
        /// </summary>
        public object Result { get; set; }
        public object ResultDataValue { get; set; }
    }

    public class RegisterUserInfo
    {
        public string DeviceID { get; set; }
        public string State { get; set; }
        public string ActiveDes { get; set; }
    }
}
