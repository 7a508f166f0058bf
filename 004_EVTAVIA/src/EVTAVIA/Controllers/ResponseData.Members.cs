using System.Data;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class ResponseData
    {
        public string recode { get; set; }

        public string msg { get; set; }
    }

    public partial class WebResResult
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public int ResCode { get; set; }
        public string ResMsg { get; set; }
        /// <summary>
        /// ResultStr is an int. The methods shown set 1 for success and 2 for failure, and leave it
        /// at 0 when they do not set it.
        /// </summary>
        public int ResultStr { get; set; }
        public string ResultMsg { get; set; }
        public int TotalCount { get; set; }
        public int Count { get; set; }
        public object AppendData { get; set; }
        public bool Result { get; set; }
        public object ResultDataValue { get; set; }
        public object ResultDataValue1 { get; set; }

        /// <summary>
        /// This serializes the result exactly as given. It sets no success or result field itself.
        /// </summary>
        public static string WriteSuccess(WebResResult result)
        {
            return JsonConvert.SerializeObject(result);
        }
    }

    public partial class AjaxTableResult<T>
    {
        public bool success { get; set; }
        public int totalCount { get; set; }
        public int res { get; set; }
        public int page { get; set; }
        public bool hasMore { get; set; }
        public object data { get; set; }
        public DataTable aaData { get; set; }
        public int iTotalRecords { get; set; }
        public bool hasNextPage { get; set; }

        /// <summary>
        /// 即 Total（JSON 名 total）
        /// </summary>
        [JsonIgnore]
        public int total
        {
            // JsonIgnore keeps this alias from being written alongside Total. The value travels
            // only through Total.
            get { return Total; }
            set { Total = value; }
        }

        /// <summary>
        /// 以该表为返回的行
        /// </summary>
        public void AddColumns(DataTable dt)
        {
            // The table is stored as given and replaces any table set before. No columns are
            // merged.
            dTable = dt;
        }
    }
}
