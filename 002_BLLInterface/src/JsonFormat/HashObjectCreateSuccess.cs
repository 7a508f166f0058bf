using RALMEVEL.HashObject;

namespace JsonFormat
{
    public class HashObjectCreateSuccess
    {
        public static HashObject Create(HashObject seed, string state, string msg, string code, object data)
        {
            // This is the same call as AddResultData.AddResult, so both produce the same result
            // shape.
            return ReturnJson.Result(seed, state, msg, code, data);
        }
    }
}
