/*
 * Carries paging and search parameters for selector requests, with JSON names matching the
 * property names; IsOnlyData and OnlyShowLimit arrive as strings, not booleans.
 */
using System.Web;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public class AxiosRequest_Selector
    {
        [JsonProperty("Page")]
        public int Page { get; set; }

        [JsonProperty("PageSize")]
        public int PageSize { get; set; }

        [JsonProperty("ParID")]
        public string ParID { get; set; }

        [JsonProperty("SearchStr")]
        public string SearchStr { get; set; }

        [JsonProperty("IsOnlyData")]
        public string IsOnlyData { get; set; }

        [JsonProperty("OnlyShowLimit")]
        public string OnlyShowLimit { get; set; }

    }
}
