using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Text;
using BLL.Factory;
using DBUtility;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public static class EnumDescription
    {
        /// <summary>
        /// 枚举值的 Description，没有时为名称
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            // Flag combinations and undefined values have no field of that name. GetField then
            // returns null and the plain name or number comes back.
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }

    public partial class Common
    {
        /// <summary>
        /// 本服务的接口凭据（appSettings 的 token）
        /// </summary>
        public static string token = ConfigurationManager.AppSettings["token"] ?? "";

        public static void AddLog(string message)
        {
            ErrorLog.AddDB_Logs(message);
        }
    }

    public partial class LogHelper
    {
        public static void Error(string message)
        {
            ErrorLog.AddDB_Logs(message);
        }
    }

    public class ConvertData
    {
        public static string NullTo(object value)
        {
            // DBNull from a data row counts as null.
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static bool EqualsNull(object value)
        {
            // Whitespace-only values count as empty too.
            return NullTo(value).Trim() == "";
        }
    }

    public class CommonBillBLL
    {
        /// <summary>
        /// 请求所属账套的单据业务对象
        /// </summary>
        public static BasePhoneInterface GetBusinessClass(string json)
        {
            return MyFactory.GetBLL_PI(json);
        }

        public static HashObject GetMessageReturn(string language, string state, string msg, string code, object data)
        {
            return ReturnJson.Result(null, state, msg, code, data);
        }
    }

    public class JosnMessage
    {
        public static HashObject JSONmessage(string state, string msg, string code, object data)
        {
            return ReturnJson.Result(null, state, msg, code, data);
        }
    }

    public class HashCreateElement
    {
        public static HashObject CreateElement()
        {
            return new HashObject();
        }
    }

    public class SQLHelperFactory
    {
        /// <summary>
        /// 该版本的数据访问对象；所在的账套库由请求给出
        /// </summary>
        public static BasePhoneInterface UsingSQLEdition(string EditionName)
        {
            // A new object on each call; nothing is shared between callers.
            return new BasePhoneInterface { EditionName = EditionName };
        }
    }

    public class DataHelper
    {
        public static DataTable Get_DT_Result()
        {
            return new DataTable("Result");
        }

        /// <summary>
        /// 余额表：一列“帐面余额”
        /// </summary>
        public static DataTable Get_DT_Repayment()
        {
            DataTable dt = new DataTable("Repayment");
            dt.Columns.Add("帐面余额", typeof(string));
            return dt;
        }

        public static DataTable CheckTable(DataTable dt)
        {
            // A null table becomes an empty table named "Result".
            return dt ?? Get_DT_Result();
        }
    }

    public class DataPublicHelper
    {
        /// <summary>
        /// 给 target 加上 source 的列 column（已有时不加），按行号抄值，返回 target
        /// </summary>
        public static DataTable Table_New_Column(DataTable source, DataTable target, string column)
        {
            if (!target.Columns.Contains(column))
            {
                target.Columns.Add(column, source.Columns.Contains(column) ? source.Columns[column].DataType : typeof(string));
            }
            // Rows pair by position, not by key, and only as many as the shorter table holds.
            // Extra target rows keep their old value, or DBNull in a newly added column.
            for (int i = 0; i < target.Rows.Count && i < source.Rows.Count; i++)
            {
                target.Rows[i][column] = source.Rows[i][column];
            }
            return target;
        }
    }

    public class H8Parameter
    {
        /// <summary>
        /// 单据索引类型对应的单据类型；没有对应时为空串
        /// </summary>
        public static string GetBillType(string BillIndexType, string DbName)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "H8Parameter_GetBillType", "BillIndexType", BillIndexType));
        }
    }

    public class HelpDt
    {
        /// <summary>
        /// 表的第一行按列名写入 hash
        /// </summary>
        public static HashObject ToHashObject(HashObject hash, DataTable dt)
        {
            // Only the first row is read; an empty table leaves hash as it was.
            if (dt.Rows.Count > 0)
            {
                foreach (DataColumn column in dt.Columns)
                {
                    hash.Add(column.ColumnName, dt.Rows[0][column]);
                }
            }
            return hash;
        }
    }

    public class ToDBCRowvalue
    {
        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string toDBC(string text)
        {
            // text must not be null; ToCharArray throws on it.
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // The ideographic space lies outside the full-width block and needs its own case.
                if (chars[i] == '\u3000')
                {
                    chars[i] = ' ';
                }
                else if (chars[i] > '\uFF00' && chars[i] < '\uFF5F')
                {
                    // Full-width forms FF01–FF5E sit exactly 0xFEE0 above ASCII 21–7E: FF21 - FEE0
                    // = 41, 'A'. The strict bounds leave FF00 and FF5F and above untouched.
                    chars[i] = (char)(chars[i] - 0xFEE0);
                }
            }
            return new string(chars);
        }
    }

    public class CommonDBOperateBLL
    {
        // GB2312 一级汉字按拼音排序：各声母首字的区位码起点，依次对应 Letters 中的字母。
        private static readonly int[] Starts = { 1601, 1637, 1833, 2078, 2274, 2302, 2433, 2594, 2787, 3106, 3212, 3472, 3635, 3722, 3730, 3858, 4027, 4086, 4390, 4558, 4684, 4925, 5249, 5590 };
        /// <summary>
        /// No pinyin syllable begins with I, U or V, so those letters are absent. Each letter lines
        /// up with the start at the same index, and the two arrays must change together.
        /// </summary>
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 每个汉字取拼音首字母（GB2312 一级汉字），其他字符原样保留
        /// </summary>
        public static string GetChineseSpellFirst(string str)
        {
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            StringBuilder result = new StringBuilder();
            foreach (char c in str ?? "")
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // GB2312 gives two bytes per Chinese character, and each byte minus 160 is its row
                // and cell in the area-position code. Bytes 176 and 161 give 16*100 + 1 = 1601,
                // the first start, so 'A'. A one-byte character gives 0, matches no range and is
                // kept.
                int code = bytes.Length == 2 ? (bytes[0] - 160) * 100 + bytes[1] - 160 : 0;
                int letter = -1;
                // Letters has 23 entries and Starts 24, so Starts[i + 1] closes each range. A code
                // at or past the last start gets no letter and the character is kept as it is.
                for (int i = 0; i < Letters.Length; i++)
                {
                    if (code >= Starts[i] && code < Starts[i + 1])
                    {
                        letter = i;
                    }
                }
                result.Append(letter >= 0 ? Letters[letter] : c);
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// 单据索引
    /// </summary>
    public partial class Belrator_BillIndex
    {
    }
}
