/*
 * Enumerations selecting whether posted data is a string, bytes or a file path, and whether
 * results and cookies return as strings or as other forms.
 */
namespace ZenraRo.Core.Common {
    ///   <summary>
    /// 枚舉類型：Post方法中的處理方式
    /// </summary>
    public  enum PostDataType
    {
        String,
        Byte,
        FilePath
    }

    /// <summary>
    /// 枚舉類型：返回結果類型
    /// </summary>
    public  enum ResultType
    {
        String,
        Byte
    }

    public  enum ResultCookieType
    {
        String,
        CookieCollection
    }
}
