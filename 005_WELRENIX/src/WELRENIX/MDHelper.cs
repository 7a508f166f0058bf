using System;

namespace WELRENIX
{
    public class MDHelper
    {
        public static class IntellectLong
        {
            /// <summary>
            /// 取值：数组取第 index 个元素，其他取值本身；为空（null、空串、越界）时返回 defaultValue
            /// </summary>
            public static object ToDefault(object value, object defaultValue, int index)
            {
                Array array = value as Array;
                if (array != null)
                {
                    // An index out of range, including a negative one, yields null and so falls
                    // back to defaultValue.
                    value = index >= 0 && index < array.Length ? array.GetValue(index) : null;
                }
                // Whitespace-only text counts as a value here. Only null or a value whose ToString
                // is "" is treated as empty.
                return value == null || value.ToString() == "" ? defaultValue : value;
            }

            /// <summary>
            /// 转为数字，不能转换时为 0
            /// </summary>
            public static double ToDouble(object value)
            {
                double result;
                // Parsing uses the current culture. Null and unparsable text both give 0, so 0
                // cannot be told apart from a failure.
                return double.TryParse(Convert.ToString(value), out result) ? result : 0;
            }

            /// <summary>
            /// 按 SQL 的等号比较：不分大小写，忽略末尾空格
            /// </summary>
            public static bool EqualsLikeSQL(string left, string right)
            {
                // Null equals "" and any all-space string. Leading spaces still count.
                return string.Equals((left ?? "").TrimEnd(), (right ?? "").TrimEnd(), StringComparison.OrdinalIgnoreCase);
            }
        }

        public static class MDMessage
        {
            /// <summary>
            /// 报告错误（写入错误日志）
            /// </summary>
            public static void Error(string message)
            {
                DBUtility.ErrorLog.AddDB_Logs(message);
            }
        }
    }
}
