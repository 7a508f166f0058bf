/*
 * Exposes three JSON-returning web methods for product data and one for uploading image bills,
 * each taking a single JSON string that Newtonsoft.Json turns into a request object. Control
 * passes from that object to a BLL.Interface service obtained through Instance(), and the
 * service's result is serialized back to JSON. Comparison values, formats, counts and reply texts
 * are fetched at each use from Melroria.CallBackResultValue by numeric key instead of being
 * written inline. The product-data methods gate the request on the cooperation field. UpMoreImage
 * writes a bill head first and then one list row per item, answering with a one-element
 * ReturnValue array whose text depends on which step ended the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using SOLTEVIK;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a JSON array holding one Successs object. branch is tested first, then
        /// cooperation; if either matches its looked-up value, the reply is the value for key 83858
        /// and no service call is made. Otherwise the reply is what UpdateWltDatabase.Service
        /// returns for the two timestamps and cloudid. Nothing here is inside a try block, so
        /// malformed JSON or a null branch or cooperation raises straight to the web service
        /// caller.
        /// </summary>
        [WebMethod(Description = "数据包更新接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//返回JSON格式返回值
        public string UpdateWltDatabase(string BelratorValue)
        {
            Model.JsonClass.UpdateWltDatabaseRootObject results = (Model.JsonClass.UpdateWltDatabaseRootObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.UpdateWltDatabaseRootObject));
            List<Model.JsonClass.Successs> ss = new List<Model.JsonClass.Successs>();

            if (results.branch.ToString() == Melroria.CallBackResultValue.Instance().GetValueValues(82964))
            {
                BelratorValue = Melroria.CallBackResultValue.Instance().GetValueValues(83858);
                ss.Add(new Model.JsonClass.Successs { success = BelratorValue });
                return Newtonsoft.Json.JsonConvert.SerializeObject(ss);
            }
            else if (results.cooperation.ToString() == Melroria.CallBackResultValue.Instance().GetValueValues(86659))
            {
                BelratorValue = Melroria.CallBackResultValue.Instance().GetValueValues(83858);
                ss.Add(new Model.JsonClass.Successs { success = BelratorValue });
                return Newtonsoft.Json.JsonConvert.SerializeObject(ss);

            }
            else
            {
                BLL.Interface.UpdateWltDatabase wb = BLL.Interface.UpdateWltDatabase.Instance();
                BelratorValue = Melroria.CallBackResultValue.Instance().GetValueValues(83858);
                BelratorValue = wb.Service(results.tPTypeTimestamp, results.cloudid, results.tJSGifTimestamp);
                ss.Add(new Model.JsonClass.Successs { success = BelratorValue });
                return Newtonsoft.Json.JsonConvert.SerializeObject(ss);
            }
        }
        /// <summary>
        /// 获取商品图片更新数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品图片更新数据接口（7.3）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//返回JSON格式返回值
        public string GetPTypeImageList(string BelratorValue)
        {
            // Deserialization sits outside the try, so malformed input surfaces as a fault to the
            // caller instead of the empty-string reply used below.
            Model.JsonClass.GetPTypeImageRootListObject results = (Model.JsonClass.GetPTypeImageRootListObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetPTypeImageRootListObject));

            try
            {   
                //验证是否合作ID相同( 平台授权码 )
                if (results.cooperation.ToString() != Melroria.CallBackResultValue.Instance().GetValueValues(86659)
                    && results.cooperation.ToString() != results.coopid)
                {
                    // The request is refused only when cooperation matches neither the value for
                    // key 86659 nor the request's own coopid; matching either one lets it through.
                    return "";
                }
                BLL.Interface.GetPtypeInfoBLL wbll = BLL.Interface.GetPtypeInfoBLL.Instance();
                return Newtonsoft.Json.JsonConvert.SerializeObject(wbll.GetPTypeImageList(results));
            }
            catch (Exception ex)
            {
                // Any failure, including a null request object or a null cooperation, is logged by
                // message only and answered with an empty string, the same reply a refused request
                // gets.
                SOLTEVIK.LoggerHelper.Error(ex.Message);
                return "";
            }
        }
        /**********************************************************/
        ///
        /// 商品在线综合数据
        /// 
        /**********************************************************/
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//返回JSON格式返回值
        [WebMethod(Description = "获取商品在线综合数据接口（库存、售价、图片）（7.3+）")]
        public string GetPTypeOnlineColligateData(string BelratorValue)
        {
            try
            {
                // Unlike GetPTypeImageList, deserialization is inside the try, so malformed JSON
                // is logged and answered with an empty string.
                Model.JsonClass.GetPTypeImageRootListObject results = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetPTypeImageRootListObject>(BelratorValue);

                //验证是否合作ID相同( 平台授权码 )
                if (results.cooperation.ToString() != Melroria.CallBackResultValue.Instance().GetValueValues(86659)
                    && results.cooperation.ToString() != results.coopid)
                {
                    return "";
                }
                BLL.Interface.GetPtypeInfoBLL wbll = BLL.Interface.GetPtypeInfoBLL.Instance();
                // Uses the same request type and the same cooperation gate as GetPTypeImageList,
                // differing only in the GetPtypeInfoBLL method called.
                return Newtonsoft.Json.JsonConvert.SerializeObject(wbll.GetPTypeOnlineColligateData(results));
            }
            catch (Exception ex) 
            {
                SOLTEVIK.LoggerHelper.Error(ex.Message);
                return "";
            }
        }

        [WebMethod(Description = "上传图片")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]//返回JSON格式返回值
        public string UpMoreImage(string BelratorValue)
        {
            // tranSuccess starts as the value for key 86437 and is the reply for every early exit
            // and exception; only the final check can replace it with the value for key 82864.
            // Both lines run before the outer try, so a failure here is not caught.
            List<ReturnValue> returnvalues = new List<ReturnValue>();
            String tranSuccess = Melroria.CallBackResultValue.Instance().GetValueValues(86437);
            try
            {
                // imgMax and imgSum start from looked-up values but are overwritten by the head
                // insert and by each list insert. A starting value survives only when its step
                // does not run; for example, imgSum keeps its starting value when billindexList is
                // empty.
                int imgMax = Melroria.CallBackResultValue.Instance().GetIntValue(32920);
                int imgSum = Melroria.CallBackResultValue.Instance().GetIntValue(32924);
                string billno = string.Empty;//图片账单号
                Model.UploadImage um = new Model.UploadImage();
               
                BLL.Interface.UploadImageData uploadImodel = BLL.Interface.UploadImageData.Instance();
                Model.UploadImage_list xc = null;
                Model.JsonClass.UploadImageRootObject results = (Model.JsonClass.UploadImageRootObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.UploadImageRootObject));
                // Whether SubmitBill.Existing runs depends on an empty-or-not flag for loginId,
                // taken as 1 or 0, compared with the value for key 32928.
                if ((string.IsNullOrEmpty(results.billHead.loginId) ? 1 : 0) == Melroria.CallBackResultValue.Instance().GetIntValue(32928))
                {
                    BLL.Interface.SubmitBill billbl = BLL.Interface.SubmitBill.Instance();
                    billbl.Existing(results.cloudid, results.coopid, results.billHead.loginId, Melroria.CallBackResultValue.Instance().GetValueValues(86957), results.billHead.billNumber);
                }
                try
                {
                    //添加账单头
                    billno = results.billHead.billNumber;
                    um.billHead_billNumber = billno;//账单号主表
                    // When JudgImageCount holds and CheckImageCount's result, as 1 or 0, equals
                    // the value for key 32932, the call returns the default reply before any head
                    // is written. The photo pair below does the same with key 32936.
                    if (uploadImodel.JudgImageCount(results.cloudid, results.coopid, billno))
                    {
                        if ((uploadImodel.CheckImageCount(results.cloudid, results.coopid, billno) ? 1 : 0) == Melroria.CallBackResultValue.Instance().GetIntValue(32932))
                        {
                            ReturnValue returnval = new ReturnValue();
                            returnval.value = tranSuccess;
                            returnvalues.Add(returnval);
                            return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
                        }
                    }
                    if (uploadImodel.JudgePhotoCount(results.cloudid, results.coopid, billno))
                    {
                        if ((uploadImodel.CheckPhotoCount(results.cloudid, results.coopid, billno) ? 1 : 0) == Melroria.CallBackResultValue.Instance().GetIntValue(32936))
                        {
                            ReturnValue returnval = new ReturnValue();
                            returnval.value = tranSuccess;
                            returnvalues.Add(returnval);
                            return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
                        }
                    }
                    um.billHead_billNumber = billno;//账单号主表
                    um.imgCode = results.billHead.imgCode;//图片编码
                    DateTime uploadTime = DateTime.Now;
                    // The upload time comes from the server clock and is formatted with the
                    // pattern looked up by key 86980.
                    um.uploadimgtime = uploadTime.ToString(Melroria.CallBackResultValue.Instance().GetValueValues(86980));
                    um.imgName = results.billHead.imgName;
                    um.imgPath = results.billHead.imgPath;
                    um.imgFormat = results.billHead.imgFormat;
                    um.imgLength = results.billHead.imgLength;
                    um.isUpload = results.billHead.isUpload;
                    // The head insert's return replaces imgMax, and the final check reads it.
                    imgMax = uploadImodel.AddMoreImageBillHead(results.cloudid, results.coopid, um);
                }
                catch (Exception wx)
                {
                    // A failure while checking counts or writing the head stops the call before
                    // any list rows are written.
                    LoggerHelper.Error(wx.Message);

                    ReturnValue returnval = new ReturnValue();
                    returnval.value = tranSuccess;
                    returnvalues.Add(returnval);
                    return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
                }
                try
                {
                    string existingCode = "";
                    // serial is a running counter appended to personid to build a per-item
                    // argument for GetBillCode.
                    int serial = Melroria.CallBackResultValue.Instance().GetIntValue(32940);
                    DBUtility.pubCls pub = new DBUtility.pubCls();
                    DataTable ssdt = new DataTable();

                    //添加账单列表
                    foreach (Model.JsonClass.UploadImageBillindexList uploadbillindex in results.billindexList)
                    {
                        existingCode = "";
                        // existingCode is reset for each item, so a code found for one tpTypeCode
                        // never carries into the next. It is filled only when the lookup's row
                        // count equals the value for key 32944, reading the row and column given
                        // by keys 32948 and 87019.
                        ssdt = uploadImodel.Existing(results.cloudid, results.coopid, uploadbillindex.tpTypeCode);
                        if (ssdt.Rows.Count == Melroria.CallBackResultValue.Instance().GetIntValue(32944))
                        {
                            existingCode = ssdt.Rows[Melroria.CallBackResultValue.Instance().GetIntValue(32948)][Melroria.CallBackResultValue.Instance().GetValueValues(87019)].ToString();
                        }
                        // personid and serial are joined as text, so personid "P" with serial 5
                        // gives "P5". The element that key 32952 picks from GetBillCode's result
                        // becomes the row's html.
                        string sqlHtml = pub.GetBillCode(uploadbillindex.imgCode, existingCode, results.billHead.personid + serial.ToString(), results.coopid)[Melroria.CallBackResultValue.Instance().GetIntValue(32952)].ToString();
                        // serial advances by the value for key 32956 after each item, so
                        // consecutive items get different suffixes whenever that step is nonzero.
                        serial += Melroria.CallBackResultValue.Instance().GetIntValue(32956);
                        xc = new Model.UploadImage_list();
                        xc.billHead_billNumber = billno;
                        xc.html = sqlHtml;
                        xc.tpTypeName = uploadbillindex.tpTypeName;
                        xc.tpTypeCode = uploadbillindex.tpTypeCode;
                        xc.tptypeBarcode = uploadbillindex.tptypeBarcode;
                        xc.businessprice = uploadbillindex.businessprice;
                        // imgSum holds only the return of the last Picture call, not a total
                        // across items.
                        imgSum = uploadImodel.Picture(results.cloudid, results.coopid, xc);
                    }

                }
                catch (Exception de)
                {
                    // A failure on any item stops the loop, and rows already written by earlier
                    // Picture calls are not removed here.
                    LoggerHelper.Error(de.Message);

                    ReturnValue returnval = new ReturnValue();
                    returnval.value = tranSuccess;
                    returnvalues.Add(returnval);
                    return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
                }
                // If the head insert returned 0, the outcome depends only on whether the value for
                // key 32964 is nonzero. Otherwise, with imgSum of 2 for example, the key 82864
                // reply is chosen only if 2 exceeds the value for key 32960.
                if (imgMax == 0 ? Melroria.CallBackResultValue.Instance().GetIntValue(32964) != 0 : imgSum > Melroria.CallBackResultValue.Instance().GetIntValue(32960))
                {
                    tranSuccess = Melroria.CallBackResultValue.Instance().GetValueValues(82864);
                }
                else
                {
                    tranSuccess = Melroria.CallBackResultValue.Instance().GetValueValues(86437);
                }
                ReturnValue returnvals = new ReturnValue();
                returnvals.value = tranSuccess;
                returnvalues.Add(returnvals);
                return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
            }
            catch (Exception)
            {
                // Any error not caught by the inner blocks ends here without logging, including a
                // null request or billHead from bad JSON, and gets the default reply.
                ReturnValue returnvalsx = new ReturnValue();
                returnvalsx.value = tranSuccess;
                returnvalues.Add(returnvalsx);
                return Newtonsoft.Json.JsonConvert.SerializeObject(returnvalues);
            }

        }
    }
}
