/*
 * Web methods called with a JSON string in BelratorValue. Each one turns it into its own request
 * model with Json.NET, passes that model to a new business-layer object and returns a string. The
 * stock-out batch method returns the business layer's string unchanged, while the server-data
 * method serializes the returned object to JSON itself. Nothing is kept between calls.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.SqlTypes;
using System.Runtime.Serialization.Json;
using System.Data.Common;
using System.Data.SqlClient;
using static Model.JsonClass;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 单据入库接口   自动获取分配批次接口

        //8.2.7851  单据出库 自动获取分配批次接口
        [WebMethod(Description = " 提交单据出库类自动获取分配批次（8.2+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitBillStockOutAutoAssignBatch(string BelratorValue)
        {
            // A null or malformed BelratorValue makes Json.NET throw before the business layer is
            // reached. A JSON null yields a null model, which is passed on.
            BaseJson parmsModel = (Model.JsonClass.SubmitBillStockOutAutoAssignBatchModel)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.SubmitBillStockOutAutoAssignBatchModel));

            return new BLL.Interface.GetStockReport().SubmitBillStockOutAutoAssignBatch((SubmitBillStockOutAutoAssignBatchModel)parmsModel);
        }

        /// <summary>
        /// Plain holder for a result string and an error note; the empty constructor lets
        /// serializers create it.
        /// </summary>
        public class ReturnValue
        {
            public ReturnValue()
            {
            }

            public string ReturnValues { get; set; }

            public string ErrorNote { get; set; }
        }

        //9.0发版后调整

        #region  柒 获取后台服务器相关数据接口（9.0发版后调整）

        /// <summary>
        /// 获取后台服务器相关数据接口
        /// </summary>
        [WebMethod(Description = "获取后台服务器相关数据接口（9.0发版后调整+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitUserBaseDefaultSave(string BelratorValue)
        {
            BaseJson parmsModel = (Model.JsonClass.SubmitUserBaseDefaultSaveModel)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.SubmitUserBaseDefaultSaveModel));
            return JsonConvert.SerializeObject(new BLL.Interface.SubmitBill().SubmitUserBaseDefaultSave((SubmitUserBaseDefaultSaveModel)parmsModel));
        }
        #endregion END
        #endregion
    }
}
