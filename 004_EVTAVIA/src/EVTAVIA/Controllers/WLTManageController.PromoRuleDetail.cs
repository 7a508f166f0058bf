/*
 * Returns one promotion rule's details as a response string. It reads a configured query keyed by
 * the activity code through a read database helper, and copies the first result row's fields into
 * an anonymous object. It then attaches the goods, goods class, supplier, gift and shop lists,
 * each fetched separately through PromoRuleBLL.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Mvc;
using BLL;
using DBUtility;
using Models;
using Models.Other;
using Newtonsoft.Json;
using OMS.core;
using OMS.Utilities;
using OMS.Utility;
using WebApi.Models;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Only model.ActCode is read; it keys the main query and all five list lookups.
        /// </summary>
        public string GetPromoRuleDetail(GetPromoRuleDetail_Request model)
        {
            DbHelperSQL sql = DbHelperSQLP.GanaTcRead(SignModel, _baseRequestModel);
            // The SQL text comes from configuration, so its parameter name must match the
            // "ActCode" parameter built below.
            string strSql = ConfigManage.DBConfig.GetPromoRuleDetail;
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("ActCode", model.ActCode)
            };
            // Only the first result table is used; if it has no rows, Rows[0] throws
            // IndexOutOfRangeException.
            DataTable table = sql.Query(strSql, parameters).Tables[0];

            // Status 0, with the lists passed to Serialization in order: goods, classes,
            // suppliers, gifts, shops.
            return new RespR<dynamic>(0, new
            {
                ActCode = table.Rows[0]["ActCode"],
                PromoTitle = table.Rows[0]["PromoTitle"],
                PStartTime = table.Rows[0]["PStartTime"],
                PEndTime = table.Rows[0]["PEndTime"],
                DiscountSum = table.Rows[0]["DiscountSum"],
                PromoDetail = table.Rows[0]["PromoDetail"],
                PromoMemo = table.Rows[0]["PromoMemo"],
                GoodsSupplierCode = table.Rows[0]["GoodsSupplierCode"],
                GoodsClassCode = table.Rows[0]["GoodsClassCode"],
                GoodsClassName = table.Rows[0]["GoodsClassName"],
                GoodsClassDiscount = table.Rows[0]["GoodsClassDiscount"],
                GoodsTitle = table.Rows[0]["GoodsTitle"],
                GoodsBarcode = table.Rows[0]["GoodsBarcode"],
                GoodPrice = table.Rows[0]["GoodPrice"],
                GoodKCTotal = table.Rows[0]["GoodKCTotal"]
            }).Serialization(
                new PromoRuleBLL(ShopInfo).GetPromoGoods(model.ActCode, _baseRequestModel),
                new PromoRuleBLL(ShopInfo).GetPromoGoodsClass(model.ActCode, _baseRequestModel),
                new PromoRuleBLL(ShopInfo).GetPromoSuppliers(model.ActCode, _baseRequestModel),
                new PromoRuleBLL(ShopInfo).GetPromoGifts(model.ActCode, _baseRequestModel),
                new PromoRuleBLL(ShopInfo).GetPromoShops(model.ActCode, _baseRequestModel));
        }
    }
}
