/*
 * Serves as the business-layer entry point for submitting, auditing, posting, deleting and
 * checking bills, and for staff location and sign-in events. Most methods pass their arguments
 * straight to the shared `dal` instance and return its result unchanged. The others first
 * deserialize the request's JosnModel string (or an EditionName-style string) into a
 * BasePhoneInterface, then call a static method on DBUtility.PhoneInterface.SubmitBill with it.
 * Several methods wrap the outcome in a HashObject through ModelHashObject, pairing a LogicState
 * with a LogicCode. Where those methods catch exceptions, they report the text through ErrBack and
 * return an error object instead of throwing.
 */
using DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using PhoneInterface = DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public partial class SubmitBill:BaseInterfaceBLL
    {
        /// <summary>
        /// 执行SQL查询
        /// </summary>
        /// <param name="DbName">可以空</param>
        /// <param name="sql">参数</param>
        /// <returns></returns>
        public DataTable RunSqlQuery(string DbName, string sql)
        {
           // Hands the query to the HTTP-to-SQL Server helper with a fixed last argument of 30 *
           // 60 * 60 * 24 = 2,592,000. The DataTable it returns goes back to the caller unchanged.
           return DBUtility.PhoneInterface.DbTableHttp.PostHttpToSQLserver(DBUtility.PhoneInterface.DTypeEnum.哈哈, DbName, sql, 30 * 60 * 60 * 24);
        }
        /// <summary>
        /// One data-access object is created per SubmitBill instance, and every instance-level
        /// wrapper below shares it. The static helpers on the same DBUtility type do not use it.
        /// </summary>
        DBUtility.PhoneInterface.SubmitBill dal = new DBUtility.PhoneInterface.SubmitBill();
        /// <summary>
        /// 订货单审核并过账
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="LoginID">操作员ID</param>
        /// <param name="vchcode">编号</param>
        /// <param name="BillIndexType">ETypeID</param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable HHPosting(string DbName, string LoginID, string vchcode, string BillIndexType, string editionname)
        {
            // Passes all five arguments to dal in the same order and returns its DataTable as-is.
            return dal.HHPosting(DbName, LoginID, vchcode, BillIndexType, editionname);
        }
        /// <summary>
        /// 判断单据的货位ID是否正确
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="KTypeRecID">库存ID</param>
        /// <param name="klocationid">货位ID</param>
        /// <returns></returns>
        public bool GetCargoCheckDaata(string DbName, string KTypeRecID, string klocationid)
        {
            // Forwards the account set, stock record ID and cargo location ID. The bool comes
            // straight from dal.
            return dal.GetCargoCheckDaata(DbName, KTypeRecID, klocationid);
        }
        public bool GetDaata(string DbName, string DbNameid)
        {
            // Pure pass-through. The result depends entirely on dal.GetDaata.
            return dal.GetDaata(DbName, DbNameid);
        }
        /// <summary>
        /// 0订货单,1采购单,2采购退货,11盘点,24销售单,33就送,35其他出库,713采购加工单
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="OperatorETypeID">订货人ETypeID</param>
        /// <param name="BillIndexType">单据类型</param>
        /// <param name="showReasonMx">要不要检验单据作废</param>
        /// <param name="vchcode">编号</param>
        /// <returns></returns>
        public bool IsAuditingBill(string DbName, string OperatorETypeID, string BillIndexType, string showReasonMx, string vchcode)
        {
            // Forwards all five strings, showReasonMx included, in declaration order. The bool
            // result is not altered.
            return dal.IsAuditingBill(DbName, OperatorETypeID, BillIndexType, showReasonMx, vchcode);
        }
        /// <summary>
        /// 订货人员审核单据
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="OperatorETypeID">订货人ETypeID</param>
        /// <param name="BillIndexType">单据类型</param>
        /// <param name="vchcode">编号</param>
        /// <returns></returns>
        public bool AuditingBillOrderPayBill(string DbName, string OperatorETypeID, string BillIndexType, string vchcode)
        {
            // Forwards the four identifying strings and returns dal's verdict directly.
            return dal.AuditingBillOrderPayBill(DbName, OperatorETypeID, BillIndexType, vchcode);
        }
        public string GerVchcodeById(string DbName, string billnumberid)
        {
            // Resolves a bill number ID to a vchcode through dal and returns the string unchanged.
            return dal.GerVchcodeById(DbName, billnumberid);
        }

        public bool updateBillDate(string DbName, string EditionName, string billDate, int BTypeRecID)
        {
            // The caller supplies billDate before BTypeRecID, but dal receives BTypeRecID before
            // billDate. Keep this reordering if either signature changes.
            return dal.updateBillDate(DbName, EditionName, BTypeRecID, billDate);
        }
        /// <summary>
        /// 提交整单
        /// </summary>
        /// <param name="DbName">改KZ的时候要变</param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public Tuple<int, string> SubmitColligateBill(string DbName, string BillNumberID)
        {
            // Returns dal's Tuple<int, string> without inspecting it.
            return dal.SubmitColligateBill(DbName, BillNumberID);
        }

        /// <summary>
        ///  直接提交单据内部处理
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="EditionName">OLD或NEW</param>
        /// <param name="DlyAccount">账户(不为空时指定账户)</param>
        /// <param name="BillType">单据类型</param>
        /// <param name="QuickSaleBillType">进销存ETypeID(特殊要求)</param>
        /// <returns></returns>
        public bool IsSubmitBillQS(string DbName, string EditionName,string DlyAccount, string BillType, string QuickSaleBillType, string billnumberid, ref string Msg, ref string Error,ref string CmApiErrorCode)
        {
            // Msg, Error and CmApiErrorCode are passed by ref, so whatever dal writes into them
            // reaches the caller. Callers must initialise all three before the call.
            return dal.IsSubmitBillQS(DbName, EditionName, DlyAccount, BillType, QuickSaleBillType, billnumberid, ref Msg, ref Error, ref CmApiErrorCode);
        }

        /// <summary>
        /// 进销存专用
        /// 审核单据(转预售出库单)
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public Tuple<bool, string> SubmitQuickSaleBillCheck(RootObject back)
        {
            // Passes the whole RootObject through and returns dal's Tuple<bool, string> untouched.
            return dal.SubmitQuickSaleBillCheck(back);
        }


        /// <summary>
        /// Converts a give-back submission into a HashObject response. A true result gives success,
        /// false gives error code _3401, and an exception gives error code _9090.
        /// </summary>
        public HashObject SubmitDispatchGiveBackBillList(SubmitDispatchGiveBackBillList model)
        {
            // Deserialization sits inside the try, so a malformed JosnModel also ends in the _9090
            // error response rather than escaping.
            try
            {
                PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(model.JosnModel);
                // The static helper receives both the deserialized BPI and the original model.
                bool isS = DBUtility.PhoneInterface.SubmitBill.SubmitDispatchGiveBackBillList(BPI, model);
                if (isS)
                {
                    // Success carries no data and empty code and message strings.
                    return ModelHashObject(null, LogicState.成功, "", "", "");
                }
                else
                {
                    // A false result uses _3401 as both the code and the message.
                    return ModelHashObject(null, LogicState.错误, LogicCode._3401, LogicCode._3401, "");
                }
            }
            catch (Exception ex)
            {
                // Logs the exception message first. The returned object then carries the full
                // exception text, converted by ConvertData.NullTo, with code _9090.
                ErrBack(ex.Message);
                return ModelHashObject(null, LogicState.错误, ConvertData.NullTo(ex), LogicCode._9090, "");
            }
        }


        /// <summary>
        /// Both outputs are ref parameters. The total is added onto the caller's existing value,
        /// and the way string is replaced.
        /// </summary>
        public void GetBillGatheringWay(List<BillGathering> Model, ref string BillGatheringWay, ref decimal BillGatheringWayTotal)
        {
            // An empty list skips the loop and leaves BillGatheringWayTotal as it was. A null list
            // throws here, because nothing guards Count.
            if (Model.Count> 0)
            {

                for (int i = 0; i < Model.Count; i++)
                {
                    // Accumulates rather than resets. A starting total of 10 with GatheringTotal
                    // values of 5 and 2.5 ends at 17.5.
                    BillGatheringWayTotal= BillGatheringWayTotal + Convert.ToDecimal(Model[i].GatheringTotal);
                }
            }
            // Runs even when the list is empty. The current BillGatheringWay value is passed to
            // EnumToList with BillGatheringWayEnum, and the result is normalised through NullTo.
            BillGatheringWay = ConvertData.NullTo(PhoneInterface.DbEnumToList.EnumToList(typeof(BillGatheringWayEnum), BillGatheringWay));
        }
        /// <summary>
        /// Writes its outcome into the caller's ReturnList through ref and also returns it as a
        /// bool.
        /// </summary>
        private bool SubmitDispatchBillIndex(DispatchBill model, ref ReturnList ret)
        {
            // A new, empty Belrator_BillIndex is passed with the model for every call.
            Belrator_BillIndex wbi = new Belrator_BillIndex();
            // The helper returns an int, and only a positive value counts as success.
            int rethwh = DBUtility.PhoneInterface.SubmitBill.SubmitDispatchBillIndex(wbi, model);

            // A result of 1 or more takes the success branch. Zero or a negative value takes the
            // error branch.
            if(rethwh> 0)
            {
                ret.State = LogicState.成功;
                // Success sets both Code and Msg to the literal "3".
                ret.Code = "3";
                ret.Msg = "3";
                // Inside this branch the expression is always true. It mirrors the branch
                // condition so that the return value and ret.State agree.
                return rethwh > 0;
            }
            else
            {
                ret.State = LogicState.错误;
                // Failure sets both Code and Msg to the literal "9".
                ret.Code = "9";
                ret.Msg = "9";
                // Always false here, consistent with the error state just written.
                return rethwh > 0;
            }


        }

        public bool DispatchOpenBillAssign(DispatchMessPublic model)
        {
            // No try block: a deserialization error or a helper exception propagates to the
            // caller.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(model.JosnModel);
            return DBUtility.PhoneInterface.SubmitBill.DispatchOpenBillAssign(BPI, model);
        }

        public void DispatchGraspBillComment(RootObject back)
        {
            // Returns nothing, so the caller cannot learn the outcome of the comment update.
            // Exceptions are not caught here.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(back.JosnModel);
            DBUtility.PhoneInterface.SubmitBill.DispatchGraspBillComment(BPI, back);
        }
        public bool IsHHAuditBill(string DbName,string Vchtype,string vchcode, string BillDlyAccount)
        {
            // Passes the account set, voucher type, vchcode and bill account to dal and returns
            // its bool.
            return dal.IsHHAuditBill(DbName, Vchtype, vchcode, BillDlyAccount);
        }

        #region 盘点参数
        /// <summary>
        /// 查找发布的所有盘点单据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="Cmode"></param>
        /// <param name="vchcode"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public string CMPostingCheck(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            // Returns dal's string result directly, without interpretation at this layer.
            return dal.CMPostingCheck(DbName, LoginID, Cmode, vchcode, editionname);
        }

        /// <summary>
        /// 盘点发布单据过账
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="Cmode"></param>
        /// <param name="vchcode"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable CMPosting(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            // Same five arguments as CMPostingCheck, but dal returns a DataTable for the posting
            // itself.
            return dal.CMPosting(DbName, LoginID, Cmode, vchcode, editionname);
        }
        /// <summary>
        /// Expression-bodied pass-through. The four-part tuple from dal is returned unchanged.
        /// </summary>
        public Tuple<bool, string, string, string> PassBill(string DbName, string VchCode, string BillType, string BillTypeID) => dal.PassBill(DbName, VchCode, BillType, BillTypeID);
        /// <summary>
        /// 过账成功删除数据
        /// </summary>
        /// <param name="m"></param>
        public void CMPJDelData(RootObject m)
        {
            // Deletion happens only when JosnModel exactly equals
            // ModelPublic.Belrator_BillIndexUploadYN. Any other value, including null, does
            // nothing.
            if(m.JosnModel == ModelPublic.Belrator_BillIndexUploadYN)
            {
                // Uses OrginDbName, not a DbName field, together with the vchcode carried in the
                // RootObject.
                dal.CMPJDelData(m.OrginDbName, m.vchcode);
            }
        }
        #endregion 
        /// <summary>
        /// 上传单据图片
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool UplodeFile(RootObject back)
        {
           // The whole RootObject is forwarded, and the bool comes from dal.
           return dal.UplodeFile(back);
        }
    /// <summary>
    /// 提交单据
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="LoginID"></param>
    /// <param name="BillNumberID"></param>
    /// <param name="IfEditBill"></param>
    /// <param name="OrderCode"></param>
    /// <param name="Billtype"></param>
    /// <param name="PriceTrack"></param>
    /// <param name="EditionName"></param>
    /// <param name="Msg"></param>
    /// <param name="Error"></param>
    /// <param name="CmApiErrorCode"></param>
    /// <param name="isDlyAccount"></param>
    /// <param name="DlyAccount"></param>
    /// <returns></returns>
    public bool ExecSubmitBill(string DbName, string BillNumberID, string LoginID ,string IfEditBill ,string OrderCode 
        ,string Billtype ,string PriceTrack ,string EditionName, string BillImage, string billimage2, string billimage3, ref string Msg, ref string Error, ref string CmApiErrorCode, ref bool isDlyAccount,string DlyAccount = "0")
    {
            // Copies the incoming strings into a draft-bill object. LoginID and OrderCode are not
            // placed on it.
            SubmitDraftBillObject Model = new SubmitDraftBillObject();
            Model.DbName = DbName;
            Model.EditionName= EditionName;
            Model.BillNumberID = BillNumberID;
            Model.IfEditBill = IfEditBill;
            Model.Billtype = Billtype;
            // IfDirectCommit is true only when PriceTrack is exactly "1". Values such as "0", null
            // or " 1" all give false.
            Model.IfDirectCommit = PriceTrack == "1" ? true : false;
            Model.billimage = BillImage;
            Model.billimage2 = billimage2;
            Model.billimage3 = billimage3;
            // DlyAccount is set on the model and also passed separately to dal below. When the
            // caller omits it, both carry the default "0".
            Model.DlyAccount = DlyAccount;
            // The ref arguments let dal report messages, error text, an API error code and the
            // isDlyAccount flag back to the caller.
            return dal.ExecSubmitBill(Model, ref Msg, ref Error, ref CmApiErrorCode, ref isDlyAccount, DlyAccount);
    }
    /// <summary>
    /// 删除订单
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="BillNumberID"></param>
    /// <returns></returns>
    public bool DeleteBelratorBill(string DbName, string BillNumberID) => dal.DeleteBelratorBill(DbName, BillNumberID);
    /// <summary>
    /// 删除客户退货
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="BillNumberID"></param>
    /// <returns></returns>
    public bool DeleteBelratorKHTBill(string DbName, string BillNumberID) => dal.DeleteBelratorKHTBill(DbName, BillNumberID);
    /// <summary>
    /// 批量打印状态修改
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
        public HashObject SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model)
        {
            // Deserialization sits outside the try, so a malformed JosnModel throws to the caller
            // instead of producing an error response.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(model.JosnModel);
            DataTable dt = new DataTable();

            try
            {
                // The helper takes the deserialized BPI along with the original model.
                bool isS = DBUtility.PhoneInterface.SubmitBill.SubmitGraspBillPrintSuccess( BPI, model);
                if (isS)
                {
                    return  ModelHashObject(null, LogicState.成功, "", "", "");
                }
                else
                {
                    // A false result and a caught exception produce the same error object with
                    // empty codes. The two cases differ only in the ErrBack log entry.
                    return  ModelHashObject(null, LogicState.错误, "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The logged text prefixes the exception message with a fixed failure note.
                ErrBack("打印修改状态失败," + ex.Message);
                return  ModelHashObject(null, LogicState.错误, "", "", "");
            }
        }

        /// <summary>
        /// 提交客户定位数据
        /// </summary>
        /// <param name="model"></param>
        public HashObject SubmitUserLocationData(SubmitUserLocationData model)
        {
            try
            {
                // Unlike most methods here, the model goes straight to dal without deserializing
                // JosnModel.
                bool isS = dal.SubmitUserLocationData(model);
                if (isS)
                {
                    return  ModelHashObject(null, LogicState.成功, "", "", "");
                }
                else
                {
                    // A false result returns _3401 as both code and message, matching
                    // SubmitDispatchGiveBackBillList.
                    return  ModelHashObject(null, LogicState.错误, LogicCode._3401, LogicCode._3401, "");
                }
            }
            catch (Exception ex)
            {
                ErrBack("打印修改状态失败," + ex.Message);
                // An exception yields an error with empty code and message, after logging through
                // ErrBack.
                return  ModelHashObject(null, LogicState.错误, "", "", "");
            }
        }
        /// <summary>
        /// 获取员工位置
        /// </summary>
        /// <param name="model"></param>
        public HashObject GetUserLocationMapArea( GetUserLocationMapArea model)
        {
            try
            {
                PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(model.JosnModel);
                // The helper builds the location data itself as a HashObject.
                HashObject hoj = DBUtility.PhoneInterface.SubmitBill.GetUserLocationMapArea(BPI, model);
                // The helper's HashObject becomes the data payload of the success response.
                return  ModelHashObject(null,  LogicState.成功, "", "", hoj);
            }
            catch (Exception ex)
            {
                ErrBack("打印修改状态失败," + ex.Message);
                // On failure the payload is an empty string rather than a HashObject.
                return  ModelHashObject(null,  LogicState.错误, "", "", "");
            }
        }
        public bool SaveBelrator_UserSignLinkEvent(string EditionName, string DbName, string WorkBenchID,  string EventID, string  EventDetailID)
        {
            // The EditionName argument is deserialized as the BasePhoneInterface JSON, so callers
            // must pass that JSON here, not a plain edition label.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(EditionName);
            // The event time comes from the local clock as text in the form year-month-day
            // hour:minute:second, with a 24-hour clock.
            string dtt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Looks up a name for every event ID first. The switch below then overrides it for IDs
            // "1" to "8".
            string EventName = PhoneInterface.DbEnumToList.PostEnumToList(DbName, EventID);
            // Matches exact strings. For example, "3" always becomes 拜访客户 whatever the lookup
            // returned, while "9" keeps the looked-up name.
            switch (EventID)
            {
                case "1":
                    EventName = "签到";
                    break;
                case "2":
                    EventName = "签退";
                    break;
                case "3":
                    EventName = "拜访客户";
                    break;
                case "4":
                    EventName = "添加客户";
                    break;
                case "5":
                    EventName = "提交订单";
                    break;
                case "6":
                    EventName = "客户发货";
                    break;
                case "7":
                    EventName = "客户退货";
                    break;
                case "8":
                    EventName = "门店拍照";
                    break;
            }

            // Passes the timestamp, ID and resolved name together with WorkBenchID and
            // EventDetailID to the static save.
            return DBUtility.PhoneInterface.SubmitBill.SaveBelrator_UserSignLinkEvent(BPI, DbName, WorkBenchID, dtt, EventID, EventName, EventDetailID);
        }

        /// <summary>
        /// 根据单据编号更新单据时间
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="BillNumberID">单据时间</param>
        /// <param name="ColumnName">时间字段</param>
        public int UpdateBillTime(string DbName, string BillNumberID, string ColumnName)
        {
            // Returns dal's int result. ColumnName selects which time column dal updates.
            return dal.UpdateBillTime(DbName, BillNumberID, ColumnName);
        }
        /// <summary>
        /// 效验userid,操作日志获取
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool GetOpertion(Belrator_LogModel model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(model.JosnModel);
            // The bool returned by the static helper is passed through unchanged.
            return DBUtility.PhoneInterface.SubmitBill.GetOpertion(BPI, model);
        }

        /// <summary>
        /// 列出单个单据异常信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public SubmitCheckControlItem ForcedToSubmitBill(SubmitCheckModel Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // Queries the bill index by number with the fixed argument "0". A result of "0" skips
            // all checks.
            string s = DBUtility.PhoneInterface.SubmitBill.ExecBillIndexByBillNumberID(BPI, Model.BillNumberID, "0");
            if (s == "0")
            {
                // An empty SubmitCheckControlItem is returned, leaving its fields at their
                // defaults.
                var ItemDto = new SubmitCheckControlItem();
                return ItemDto;
            }
            else
            {
                // The abnormality item is computed first, while BPI still holds the check flags as
                // deserialized.
                var ItemDto = DBUtility.PhoneInterface.SubmitBill.SubmitCheckControlItem(BPI, Model);

                // The thirteen check flags are cleared only after the item has been built. The
                // order-bill check below therefore runs on a BPI with every one of these checks
                // switched off.
                BPI.VirtualInventoryNegativeControlBool = false;
                BPI.InventoryNegativeCheckBool = false;
                BPI.TopBuyPriceCheckBool = false;
                BPI.LowSalePriceCheckBool = false;
                BPI.SaleBelowRecBuyPriceCheckBool = false;
                BPI.SaleBelowCostPriceCheckBool = false;
                BPI.BuyCostPriceAbnormalCheckBool = false;
                BPI.SaleCostPriceAbnormalCheckBool = false;
                BPI.SaleAllowZeroPriceCheckBool = false;
                BPI.BuyAllowZeroPriceCheckBool = false;
                BPI.BillAllowZeroPriceCheckBool = false;
                BPI.BillOutZeroCostPriceCheckBool = false;
                BPI.SaleExchangeTotalAllowExceedCheckBool = false;
                // The order-code follow-up runs only when the item is flagged abnormal.
                if (Convert.ToBoolean(ItemDto.IsAbnormal))
                {
                    // Without an order code, no further check is made.
                    if (!ConvertData.EqualsNull(Model.OrderCode))
                    {
                        bool isOrderBill = DBUtility.PhoneInterface.SubmitBill.SubmitCheckControl6(BPI, Model);
                        if (isOrderBill)
                        {
                            // Only logs through ErrBack. The returned item is not changed, and no
                            // exception is raised.
                            ErrBack("订货开单需要在WEB订货审核再过账！");
                        }
                    }
                }
                // The item is returned whether or not it is abnormal. The caller must read
                // IsAbnormal itself.
                return ItemDto;
            }
        }

        /// <summary>
        /// 获取进销存单据编号
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="BillID"></param>
        /// <param name="BIllTypeID"></param>
        /// <param name="BillType"></param>
        /// <param name="EditTionName"></param>
        /// <returns></returns>
        public string GetRALMEVEL_LogBillCode(string DBName, string BillID, string BIllTypeID, string BillType, string EditTionName)
        {
            // The same EditTionName string is deserialized into BPI and also passed raw to the
            // helper.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(EditTionName);
            return DBUtility.PhoneInterface.SubmitBill.GetRALMEVEL_LogBillCode(BPI, DBName, BillID, BIllTypeID, BillType, EditTionName);
        }


        public HashObject GetGraspBillBaseInfoPermission(GetGraspBillBaseInfoPermissionReqModel Model)
        {
            try
            {
                PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
                string DbErr = LogicState.成功;
                string Msg = "";
                // HasRight starts at 0 and keeps that value unless dal writes to it through ref.
                int HasRight = 0;
                Dictionary<string, object> Data = new Dictionary<string, object>(); 
                // dal returns the state string directly, and the response uses it as its state.
                DbErr = dal.GetGraspBillBaseInfoPermission(Model, ref HasRight);
                if (DbErr != LogicState.成功)
                {
                    // Any state other than success adds message _6655 while keeping dal's state.
                    Msg = LogicCode._6655;
                }
                // HasRight is always included, even on failure. The untouched default appears as
                // the string "0".
                Data.Add("HasRight", HasRight.ToString()); 
                return  ModelHashObject(null,DbErr, "", Msg, Data);
            }
            catch (System.Exception exRTE1)
            {
                ErrBack(ConvertData.NullTo(exRTE1));
                // An exception gives _9090 as both code and message, with an empty payload.
                return  ModelHashObject(null,  LogicState.错误, LogicCode._9090, LogicCode._9090, "");
            }
        }
        /// <summary>
        /// 批发开单状态校验
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmitBillStatusVerify(SubmitBillStatusVerifyMode Model)
        {
            // No try block here, so deserialization or helper exceptions reach the caller.
            Dictionary<string, object> dt = new Dictionary<string, object>();
            string IsOperationError = string.Empty;
            string IsOperationErrorTips = string.Empty;
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // The helper fills IsOperationError and IsOperationErrorTips through ref and returns
            // the reason details in ItemDto.
            SubmitBillStatusCheckException ItemDto = DBUtility.PhoneInterface.SubmitBill.SubmitBillStatusVerify(BPI, Model,ref IsOperationError, ref IsOperationErrorTips);
            // The response dictionary always holds four keys, whichever branch is taken.
            dt.Add("IsOperationError", IsOperationError);
            dt.Add("BillBackConfigName", ItemDto.BillBackConfigName);
            dt.Add("BillBackReasonContent", ItemDto.BillBackReasonContent);
            dt.Add("BillBackReasonRecID", ItemDto.BillBackReasonRecID);
            // The branch depends on ItemDto.IsOperationError, not on the ref local placed in the
            // dictionary. A non-empty value on the item gives the error state.
            if (!ConvertData.EqualsNull(ItemDto.IsOperationError))
            {
                // The tips string serves as both code and message in both branches.
                return  ModelHashObject(null,  LogicState.错误, IsOperationErrorTips, IsOperationErrorTips, dt);
            }
            else
            {
                return  ModelHashObject(null, LogicState.成功, IsOperationErrorTips, IsOperationErrorTips, dt);
            }
        }
        public bool SaveBillStatusVerify(SubmitBillStatusVerifyMode Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // The static helper receives the deserialized BPI with the original model and returns
            // a bool.
            return DBUtility.PhoneInterface.SubmitBill.SaveBillStatusVerify(BPI, Model);
        }
        public bool DelBillStatusVerify(SubmitBillStatusVerifyMode Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // Mirrors SaveBillStatusVerify but calls the delete helper.
            return DBUtility.PhoneInterface.SubmitBill.DelBillStatusVerify(BPI, Model);
        }
        /// <summary>
        /// 批发开单对单据基础资料信息校验
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmitBaseInfoVerify(SubmitBaseInfoVerifyModel Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            string ErrCode = string.Empty;
            // ErrCode is filled through ref. The DataTable is returned whatever the code.
            DataTable dtItem = DBUtility.PhoneInterface.SubmitBill.SubmitBaseInfoVerify(BPI, Model, ref ErrCode);
            // Codes "1", "2" and "3" map to _9696, _8475 and _9845. Any other value, including
            // empty, counts as success.
            if (ErrCode == "1")
            {
                return  ModelHashObject(null,  LogicState.错误, LogicCode._9696, LogicCode._9696, dtItem);
            }
            else if (ErrCode == "2")
            {
                return  ModelHashObject(null,  LogicState.错误, LogicCode._8475, LogicCode._8475, dtItem);
            }
            else if (ErrCode == "3")
            {
                return  ModelHashObject(null,  LogicState.错误, LogicCode._9845, LogicCode._9845, dtItem);
            }
            else 
                return  ModelHashObject(null,  LogicState.成功, "", "", dtItem);
        }
        public bool SaveBaseInfoVerify(SubmitBaseInfoVerifyModel Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // Deserializes JosnModel and returns the helper's bool directly.
            return DBUtility.PhoneInterface.SubmitBill.SaveBaseInfoVerify(BPI, Model);
        }
        public bool DelBaseInfoVerify(SubmitBaseInfoVerifyModel Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // Same pattern as SaveBaseInfoVerify, calling the delete helper.
            return DBUtility.PhoneInterface.SubmitBill.DelBaseInfoVerify(BPI, Model);
        }
        /// <summary>
        /// 批发开单提交前删除单据
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GraspBillDelete(GraspBillDeleteModel Model)
        {
            try
            {
                PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
                string Msg = string.Empty;
                // The helper returns a count and fills Msg through ref.
                int count = DBUtility.PhoneInterface.SubmitBill.ExecDTCount(BPI, Model, ref Msg);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                // The raw int is stored under ResultValue in the payload.
                Data.Add("ResultValue", count);
                // The count itself, as text, becomes the response state. A count of 1 gives the
                // state "1".
                return  ModelHashObject(null,  count.ToString(), Msg, Msg, Data);
            }
            catch (System.Exception exRTE1)
            {
                ErrBack(ConvertData.NullTo(exRTE1));
                // On an exception the payload is the _13146 code string rather than a dictionary.
                return  ModelHashObject(null,  LogicState.错误, LogicCode._9090, LogicCode._9090, LogicCode._13146);
            }
        }
        /// <summary>
        /// 批发APP权限同步至进销存WEB前置表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmintAppUserConfigSyncRenewal(SubmintAppUserConfigSyncRenewalModel Model)
        {
            try
            {
                HashObject tHashObject = new HashObject();
                // A null result would throw on the next line and be turned into the _9090 error by
                // the catch.
                DataTable dt = dal.SubmintAppUserConfigSyncRenewal(Model);
                // At least one row is needed for success. Zero rows give error _9692 with payload
                // _13146.
                if (dt.Rows.Count > 0)
                {
                    // The rows are converted into a HashObject and nested under the key "datadt",
                    // which is then sent as the payload.
                    tHashObject.AddObject("datadt", HelpDt.ToHashObject(new HashObject(), dt));
                    return  ModelHashObject(null, LogicState.成功, "", "", tHashObject);
                }
                else
                {
                    return  ModelHashObject(null, LogicState.错误, LogicCode._9692, LogicCode._9692, LogicCode._13146);
                }
            }
            catch (Exception ex)
            {
                ErrBack(ConvertData.NullTo(ex));
                return  ModelHashObject(null, LogicState.错误, LogicCode._9090, LogicCode._9090, LogicCode._13146);
            }
        }
        /// <summary>
        /// 客户名称和SQLServer名称转换
        /// </summary>
        /// <param name="BillCode">客户名称</param>
        /// <param name="EditionName">OLD或NEW或迭代字符串</param>
        /// <param name="DbName">可为空</param>
        /// <returns></returns>
        public string GetDlyAccountVchcode(string BillCode, string EditionName, string DbName)
        {
            // Deserializes EditionName into BPI. DbName is forwarded as-is and may be empty.
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(EditionName);
            return DBUtility.PhoneInterface.SubmitBill.GetDlyAccountVchcode(BPI, BillCode, DbName);
        }

        /// <summary>
        /// 批发开单--用户偏好设置保存
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmitUserBaseDefaultSave(SubmitUserBaseDefaultSaveModel Model)
        {
            PhoneInterface.BasePhoneInterface BPI = Newtonsoft.Json.JsonConvert.DeserializeObject<PhoneInterface.BasePhoneInterface>(Model.JosnModel);
            // The helper returns a state string, which is compared against LogicState.成功.
            string ResultValue = DBUtility.PhoneInterface.SubmitBill.SubmitUserBaseDefaultSave(BPI, Model);
            // Any value other than the success state, including null, gives an error response with
            // empty codes. No exception handling wraps this method.
            if (ResultValue == LogicState.成功)
            {
                return  ModelHashObject(null, LogicState.成功, "", "", "");
            }
            else
            {
                return  ModelHashObject(null, LogicState.错误, "", "", "");
            }
        }
    }
}
