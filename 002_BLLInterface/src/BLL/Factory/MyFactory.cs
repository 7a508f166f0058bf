using DBUtility.PhoneInterface;
using Newtonsoft.Json;

namespace BLL.Factory
{
    public class MyFactory
    {
        /// <summary>
        /// 数据访问对象：参数为带账套信息的 JSON（请求模型或 JosnModel）时从中取 DbName 等，否则参数就是账套数据库名
        /// </summary>
        public static BasePhoneInterface GetBLL_PI(string text)
        {
            // Leading whitespace is skipped before the check, so "  {...}" is still parsed as
            // JSON. Null skips the check and goes to the constructor as a database name.
            return text != null && text.TrimStart().StartsWith("{")
                ? JsonConvert.DeserializeObject<BasePhoneInterface>(text)
                : new BasePhoneInterface(text);
        }
    }
}
