/*
 * Serves the phone interface's product lookups. Each public method resolves a database or edition
 * name, opens a BasePhoneInterface over it and reshapes what that returns. The catalog query turns
 * a page number into a start offset and stamps the overall row count onto the first row. The image
 * and combined queries fetch flat tables once, then scan them for each requested product ID and
 * group the matching rows into nested lists, which are wrapped in a success HashObject. Every
 * method except the image list logs failures and returns an empty result or an error HashObject
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBUtility.PhoneInterface;

using Model;
using static Model.JsonClass;
using Model.WebSiteInterface;
using JsonFormat;
using RALMEVEL.HashObject;


namespace BLL.Interface
{
    public partial class GetPtypeInfoBLL
    {
        #region Public Methodes

        /// <summary>
        /// 手机接口-产品目录查询接口
        /// </summary>
        /// <param name="Model">入参:</param>
        /// <returns></returns>
        public DataTable GetPTypeInfoList(GetPTypeInfoListObject Model)
        {
            try
            {
                string DbName = GetDbName(Model);
                BasePhoneInterface BasePhone = new BasePhoneInterface(DbName);
                DataTable table = new DataTable();
                int lsint_TotalRows = BaseInterfaceBLL.BIGINT;
                int PageSize = BaseInterfaceBLL.NewPageSize;
                // Page numbers are 1-based, so page 1 starts at 0. If the page size were 20, page
                // 3 would start at (3 - 1) * 20 = 40. A non-numeric PageIndex throws here and ends
                // in the empty table from the catch.
                int StartIndex = (Convert.ToInt32(Model.PageIndex) - 1) * PageSize;
                // The returned table holds only this page's rows, while the out parameter receives
                // the count across all pages.
                table = BasePhone.GetPTypeInfoList(Model, out lsint_TotalRows, PageSize, StartIndex);

                // The total is attached only when the page has rows, because the next lines write
                // into row 0, which an empty table does not have.
                if ((Convert.ToInt32(table.Rows.Count) > BaseInterfaceBLL.ASIntegerZero ? ASEnum.True : ASEnum.False) == BaseInterfaceBLL.ASIntegerOne)
                {
                    // The column type is resolved by name through Type.GetType, and the value is
                    // passed through toDBC before it is stored.
                    table.Columns.Add(LsJavascriptJson.TotalRows, Type.GetType(BaseInterfaceBLL.ASComma8));
                    // Only the first row carries the total, so the other rows leave this column at
                    // DBNull and clients must read it from row 0.
                    table.Rows[BaseInterfaceBLL.ASIntegerZero][LsJavascriptJson.TotalRows] =
                        ToDBCRowvalue.toDBC(lsint_TotalRows.ToString());
                }
                
                return table;
            }
            catch (Exception ex)
            {
                LogHelper.Error("手机接口-产品目录查询接口" + ex.Message);
                // Callers cannot tell a failure from an empty result, since both return an empty
                // DataTable and only the log records the cause.
                return new DataTable();
            }
        }

        /// <summary>
        /// 手机接口-产品目录单位查询接口
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="LoginID">用户ID</param>
        /// <param name="PTypeID">商品ID</param>
        /// <returns></returns>
        public DataTable GetPTypeUnitList(string EditionName, string DbName, string LoginID, string PTypeID)
        {
            try
            {
                // Unlike the catalog query, the connection is built from EditionName, and DbName
                // is passed on as a query argument.
                BasePhoneInterface BasePhone = new BasePhoneInterface(EditionName);
                return BasePhone.GetPTypeUnitList(DbName, LoginID, PTypeID);
            }
            catch (Exception ex)
            {
                LogHelper.Error("手机接口-产品目录查询接口" + ex.Message);
                return new DataTable();
            }
        }

        /// <summary>
        /// 手机接口获取销售报表
        /// </summary>
        /// <param name="ztname">账套名</param>
        /// <param name="WechatID">微信ID</param>
        /// <param name="Date">日期</param>
        /// <returns></returns>
        public ReportFrmPushData GetReportFormPush(string ztname, string WechatID, string Date)
        {
            try
            {
                string EditionName = "";
                string DbName = "";
                string LoginID = "";
                // The WeChat ID and account-set name are resolved into the edition, database and
                // login that the report query needs. The method fills all three through out
                // parameters.
                this.GetDbNameOrLoginID(WechatID, ztname, out EditionName, out DbName, out LoginID);
                BasePhoneInterface BasePhone = new BasePhoneInterface(EditionName);
                return BasePhone.GetReportFormPush(DbName, LoginID, Date);
            }
            catch(Exception ex)
            {
                LogHelper.Error("手机接口-获取销售报表" + ex.Message);
                // On failure, the caller gets a default ReportFrmPushData instead of an exception.
                return new ReportFrmPushData();
            }
        }

        /// <summary>
        /// 获取产品列表图片，按商品返回
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetPTypeImageList(GetPTypeImageRootListObject model)
        {
            // This method has no try block, so any query or conversion error propagates to the
            // caller.
            List<object> list = RALMEVEL.HashObject.CreateHashList.Create();
            List<object> listRecord = null;
            BasePhoneInterface BasePhone = new BasePhoneInterface(GetDbName(model));
            // Images for all requested products come back from one query. The loop below rescans
            // the whole table for each ID, so the work grows with the number of IDs times the
            // number of rows.
            DataTable dt = BasePhone.GetPTypeImageList(model);
            //读取所有商品ID
            for (int i = 0; i < model.PTypeID.Count; i++)
            {
                listRecord = RALMEVEL.HashObject.CreateHashList.Create();
                foreach (DataRow dr in dt.Rows)
                {
                    //根据商品ID遍历所有图片找到
                    if (Convert.ToInt32(dr[LsPjson.PTypeID].ToString()) == model.PTypeID[i])
                    {
                        listRecord.Add(new
                        {
                            PTypeID = dr[LsPjson.FieldPTypeID].ToString(),
                            Pic1 = dr[LsPjson.FieldPic1].ToString(),
                            Pic2 = dr[LsPjson.FieldPic2].ToString()
                        });
                    }
                }
                // Every requested ID gets an entry, in request order, even when it has no images,
                // in which case PicList is empty. A repeated ID produces a repeated entry.
                list.Add(new { PTypeID = model.PTypeID[i], PicList = listRecord });
            }
            return JsonFormat.HashObjectCreateSuccess.Create(HashCreateElement.CreateElement(), AeiInterfaceString.AeiInterfaceSuccessCode, "", "", list);
        }

        /// <summary>
        /// 产品列表查询整合API
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            try
            {
                List<object> list = RALMEVEL.HashObject.CreateHashList.Create();
                List<object> list1 = null;
                List<object> list2 = null;
                List<object> list3 = null;
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                
                //打开数据库
                BasePhoneInterface BasePhone = new BasePhoneInterface(GetDbName(model));
                //获取图片信息
                ds = BasePhone.GetPTypeOnlineColligateData(model);
                // Images are fetched with a separate query over the same model, as in
                // GetPTypeImageList.
                dt = BasePhone.GetPTypeImageList(model);
                //循环接受值
                foreach (int pTypeId in model.PTypeID)
                {
                    list1 = RALMEVEL.HashObject.CreateHashList.Create();
                    list2 = RALMEVEL.HashObject.CreateHashList.Create();
                    list3 = RALMEVEL.HashObject.CreateHashList.Create();
                    // For any PtypeTrait other than the empty string, null included, table 6 holds
                    // color and size rows. When PtypeTrait is empty, PtypeTrait3 stays an empty
                    // list.
                    if (model.PtypeTrait != "")
                    {
                        foreach (DataRow dr in ds.Tables[6].Rows)
                        {
                            if (Convert.ToInt32(dr[LsPjson.PTypeID].ToString()) == pTypeId)
                            {
                                list1.Add(new
                                {
                                    ColorID = dr[LsPjson.ColorID].ToString(),
                                    ColorName = dr[LsPjson.ColorName].ToString(),
                                    SizeID = dr[LsPjson.SizeID].ToString(),
                                    SizeName = dr[LsPjson.SizeName].ToString(),
                                    ColorUseNum = dr[LsPjson.ColorUseNum].ToString(),
                                    SizeUseNum = dr[LsPjson.SizeUseNum].ToString()
                                });
                            }
                        }
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        //根据商品ID遍历所有图片找到
                        if (Convert.ToInt32(dr[LsPjson.PTypeID].ToString()) == pTypeId)
                        {
                            list2.Add(new
                            {
                                PTypeID = dr[LsPjson.FieldPTypeID].ToString(),
                                Pic1 = dr[LsPjson.FieldPic1].ToString(),
                                Pic2 = dr[LsPjson.FieldPic2].ToString()
                            });
                        }
                    }
                    // The trait rows move from table 7 to table 6 when PtypeTrait is empty,
                    // because table 6 then holds traits rather than colors and sizes.
                    foreach (DataRow dr in ds.Tables[model.PtypeTrait == "" ? 6 : 7].Rows)
                    {
                        if (Convert.ToInt32(dr[LsPjson.PTypeID].ToString()) == pTypeId)
                        {
                            list3.Add(new
                            {
                                TraitID = dr[LsPjson.TraitID].ToString(),
                                TraitName = dr[LsPjson.TraitName].ToString(),
                                isTopSale = dr[LsPjson.isTopSale].ToString()
                            });
                        }
                    }
                    // Each entry nests the three per-product lists under fixed keys. A product
                    // with no matches still appears, with empty lists.
                    list.Add(new { PTypeID = pTypeId, PtypeTrait3 = list1, PicList = list2, PtypeTrait2 = list3 }); 
                }
                return JsonFormat.HashObjectCreateSuccess.Create(HashCreateElement.CreateElement(), AeiInterfaceString.AeiInterfaceSuccessCode, "", "", list);
            }
            catch (Exception e)
            {
                LogHelper.Error("手机接口-产品查询整合API" + e.Message);
                // The error result carries the full exception text, including its stack trace, in
                // the message field, with empty strings for the remaining fields.
                return JsonFormat.HashObjectCreateSuccess.Create(HashCreateElement.CreateElement(), AeiInterfaceString.AeiInterfaceError, AeiInterfaceString.AeiInterfaceErrorResult + e.ToString(), "", "");
            }
        }
        #endregion
    }
}
