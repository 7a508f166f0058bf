using System.Collections.Generic;

namespace RALMEVEL.HashObject
{
    /// <summary>
    /// 接口返回的键值对象（序列化为 JSON 对象）
    /// </summary>
    public class HashObject : Dictionary<string, object>
    {
        /// <summary>
        /// 加入或替换一项
        /// </summary>
        public new void Add(string key, object value)
        {
            // Hides Dictionary.Add, so a duplicate key replaces the value instead of throwing;
            // called through a Dictionary or IDictionary reference, the base Add still throws.
            this[key] = value;
        }

        public void AddObject(string key, object value)
        {
            this[key] = value;
        }
    }

    public class HashObjectList : List<HashObject>
    {
    }

    public static class CreateHashList
    {
        public static List<object> Create()
        {
            // An untyped list, not a HashObjectList.
            return new List<object>();
        }
    }

    /// <summary>
    /// 接口返回的信封：State 状态、Msg 提示、Code 代码或详细信息、Data 数据
    /// </summary>
    public static class ReturnJson
    {
        public const string State = "State";
        public const string Msg = "Msg";
        public const string Code = "Code";
        public const string GetData = "Data";

        public static HashObject ReturnJosnObject()
        {
            return new HashObject();
        }

        /// <summary>
        /// 把状态、提示、代码和数据写入 seed（为 null 时新建）并返回它
        /// </summary>
        public static HashObject Result(HashObject seed, object state, string msg, string code, object data)
        {
            // A seed's other keys are kept; only these four are overwritten.
            HashObject hash = seed ?? new HashObject();
            // State is stored as text, e.g. 1 becomes "1" and null becomes "".
            hash.Add(State, state == null ? "" : state.ToString());
            hash.Add(Msg, msg ?? "");
            hash.Add(Code, code ?? "");
            // Data is stored as given, null included.
            hash.Add(GetData, data);
            return hash;
        }

        /// <summary>
        /// 以数字状态返回；error 不为空时作为代码（详细信息），否则用 msg2
        /// </summary>
        public static HashObject ReturnLimitDataJson(int state, string msg, string msg2, string error, object data)
        {
            // E.g. error "" and msg2 "x" give Code "x".
            return Result(null, state, msg, string.IsNullOrEmpty(error) ? msg2 : error, data);
        }
    }
}
