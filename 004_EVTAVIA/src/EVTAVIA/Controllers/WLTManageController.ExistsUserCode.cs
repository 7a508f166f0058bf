/*
 * Checks a batch of customer account rows for duplicates in two stages and answers with a
 * WebResResult serialized as JSON. The first stage asks the phone interface whether each row's
 * user code, or a shortened cus_des_three, already exists, and any hit ends the request with a
 * count message. Only when there are none, and only if the account's credit check allows it, does
 * the second stage query the database per row with SQL joined from GlobalMsg fragments. Code
 * keyOne means no duplicate, keyThree means the second stage was not allowed, and keyTwo covers
 * duplicates and caught exceptions.
 */
#region using command

using Model;
using System;
using DBUtility;
using DBUtility.PhoneInterface;
using BLL.Models;
using Model.DT;
using System.Linq;
using BLL.WebAPI;
using BLL.WebQuery;
using System.Web.Mvc;
using Model.SysModel;
using System.Data;
using BLL;
using Model.Back;
using System.Collections.Generic;
using BLL.Business;
using BLL.Global;
using BLL.Cache;
using BLL.GPS;
using Model.Display;
using Newtonsoft.Json;
using Model.Web_Query;

#endregion

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 同客户同用户代码只能添加一条
        /// </summary>
        public string ExistsUserCode(List<UpdateCustomerModel> TableList)
        {
            WebResResult resResult = new WebResResult();
            BasePhoneInterface phoneInterface = BasePhoneInterface.CreateInstance(this.CusKey);
            string querySql = String.Empty;
            string result = String.Empty;
            DataTable dt = new DataTable();
            bool IsAccountJsonData = false;
            List<RepeatBTypeNameModel> repeatCustomerList = new List<RepeatBTypeNameModel>();
            string accountJsonConfig = String.Empty;
            try
            {
                // The CusKey prefix decides which configuration string goes to the phone
                // interface: CusTypeOne uses NoPriceDocment, and any other prefix uses
                // PriceDocument. A CusKey too short for Substring(keyZero, keyTwo) throws and ends
                // in the catch.
                if ((this.CusKey.Substring(commonKey.keyZero, commonKey.keyTwo).Equals(commonStr.SessionCusMe.CusTypeOne)) == false)
                {
                    accountJsonConfig = commonStr.PriceXml.PriceDocument;
                }
                else
                    accountJsonConfig = commonStr.PriceXml.NoPriceDocment;
                // Counts rows already known to the phone interface. The loop stops once the count
                // reaches Constant.RepeatCount, so the reported number is capped there.
                int repeatcount = commonKey.keyZero;
                List<string> btypeNameList = new List<string>();
                for (int i = commonKey.keyZero; i < TableList.Count; i++)
                {
                    if (repeatcount >= Constant.RepeatCount)
                    { break; }
                    string btypeName = TableList[i].user_code;
                    // For rows whose pwd_type is CustomerUserName, the name checked is
                    // cus_des_three without its last keySix characters. A value shorter than
                    // keySix makes Substring throw, and the request ends with SaveFailMessage.
                    if (TableList[i].pwd_type == Constant.CustomerUserName)
                        btypeName = TableList[i].cus_des_three.Substring(commonKey.keyZero, TableList[i].cus_des_three.Length - commonKey.keySix);
                    // Rows with no name to check are skipped and never count as duplicates.
                    if (btypeName.IsNullColumn())
                        continue;

                    int existsCount = phoneInterface.WEB_ExistsBillCodeData(this.GetMacAddress(), accountJsonConfig, btypeName);
                    if (existsCount == commonKey.keyZero)
                        continue;
                    repeatcount += commonKey.keyOne;
                    resResult.Code = commonKey.keyTwo;
                    btypeNameList.Add(TableList[i].cus_name);
                }
                // Any duplicate ends the request here, without the database stage. The message
                // prefix depends on the first row's pwd_type alone, and the RepeatCustomerPlus
                // suffix is added only while the count is below RepeatCount. Example: two matching
                // rows with a cap above two give the count message formatted with 2, followed by
                // the suffix.
                if (repeatcount > commonKey.keyZero)
                {
                    resResult.Code = commonKey.keyTwo;
                    string jsonMessage = commonStr.UIFormFieldWlt.RepeatCustomerMessage.FormatWith(repeatcount);
                    if (TableList[commonKey.keyZero].pwd_type.Equals(Constant.CustomerUserName))
                        resResult.Message = string.Concat(commonStr.UIFormFieldWlt.RepeatUserCodeMessage, jsonMessage, repeatcount >= Constant.RepeatCount ? "" : Constant.RepeatCustomerPlus);
                    else
                        resResult.Message = string.Concat(commonStr.UIFormFieldWlt.RepeatCustomerNameMessage, jsonMessage, repeatcount >= Constant.RepeatCount ? "" : Constant.RepeatCustomerPlus);
                    return JsonConvert.SerializeObject(resResult);
                }
                // The second stage runs only when BllUserCredit allows it for this CusKey;
                // otherwise the answer is Code keyThree with no Data.
                IsAccountJsonData = BllUserCredit.HaveUseJsonConfigData(BllUserCredit.CheckAccountLimit(this.CusKey), this.GetMacAddress());
                if (IsAccountJsonData == true)
                {
                    using (DbContext _context = DbUtils.CreateContext(DbSources.Default, this.GetMacAddress()))
                    {
                        for (int i = commonKey.keyZero; i < TableList.Count; i++)
                        {
                            // result is cleared for every row, so one row's extra cus_des_three
                            // condition never carries over into the next row's query.
                            result = String.Empty;
                            // The three branches differ only in which GlobalMsg fragments open the
                            // query and wrap the cus_des_three condition, chosen by the same
                            // CusKey prefix as above. When pwd_type equals BaseZero, the row's
                            // cus_des_five is overwritten with cus_des_one, which changes the
                            // caller's list objects.
                            if (this.CusKey.Substring(commonKey.keyZero, commonKey.keyTwo).Equals(commonStr.SessionCusMe.CusTypeOne))
                            {
                                if (TableList[i].pwd_type.EqualTo(commonStr.BaseValue.BaseZero))
                                {
                                    result = GlobalMsg.GL00073 + SqlText(TableList[i].cus_des_three) + GlobalMsg.GL00074;
                                    TableList[i].cus_des_five = TableList[i].cus_des_one;
                                }
                                // Every row value passes through SqlText before it is joined into
                                // the query text.
                                querySql = string.Format(GlobalMsg.GL00077 + SqlText(TableList[i].cus_code) + GlobalMsg.GL00075 + result + GlobalMsg.GL00078, new object[commonKey.keyZero]);
                            }
                            else if (this.CusKey.Substring(commonKey.keyZero, commonKey.keyTwo).Equals(commonStr.SessionCusMe.CusTypeTwo))
                            {
                                if (TableList[i].pwd_type.EqualTo(commonStr.BaseValue.BaseZero))
                                {
                                    TableList[i].cus_des_five = TableList[i].cus_des_one;
                                    result = GlobalMsg.GL00076 + SqlText(TableList[i].cus_des_three) + GlobalMsg.GL00075;
                                }
                                querySql = string.Format(GlobalMsg.GL00079 + SqlText(TableList[i].cus_code) + GlobalMsg.GL00075 + result + GlobalMsg.GL00078, new object[commonKey.keyZero]);
                            }
                            else
                            {
                                if (TableList[i].pwd_type.EqualTo(commonStr.BaseValue.BaseZero))
                                {
                                    result = GlobalMsg.GL00073 + SqlText(TableList[i].cus_des_three) + GlobalMsg.GL00075;
                                    TableList[i].cus_des_five = TableList[i].cus_des_one;
                                }
                                querySql = string.Format(GlobalMsg.GL00077 + SqlText(TableList[i].cus_code) + GlobalMsg.GL00075 + result + GlobalMsg.GL00078, new object[commonKey.keyZero]);
                            }
                            dt = _context.ExecuteDataTable(querySql, null, null, null, CommandType.Text);
                            if (dt.Rows.Count > commonKey.keyZero)
                            {
                                // The repeat name column is filled with the row's cus_name, so the
                                // caller sees which input row each existing record conflicts with.
                                // After the JSON round trip only the first keyOne records are kept
                                // per row.
                                dt.Columns.Add(commonStr.UIFormFieldWlt.RepeatNameColumn, typeof(string));
                                for (int row = commonKey.keyZero; row < dt.Rows.Count; row++)
                                {
                                    dt.Rows[row][commonStr.UIFormFieldWlt.RepeatNameColumn] = Convert.ToString(TableList[i].cus_name);
                                }
                                List<RepeatBTypeNameModel> repeatList = JsonConvert.DeserializeObject<List<RepeatBTypeNameModel>>(JsonConvert.SerializeObject(dt));
                                repeatCustomerList.AddRange(repeatList.Take(commonKey.keyOne));
                            }
                        }
                    }
                    // Records found in the database give Code keyTwo with
                    // RepeatCustomerListMessage and the records as a table. With none, Code keyOne
                    // is returned with a table built from the empty list.
                    if (repeatCustomerList.Count > commonKey.keyZero)
                    {
                        resResult.Code = commonKey.keyTwo;
                        resResult.Message = commonStr.UIFormFieldWlt.RepeatCustomerListMessage;
                        resResult.Data = ListDataTableConverter.ListToDataTable<RepeatBTypeNameModel>(repeatCustomerList);
                        return JsonConvert.SerializeObject(resResult);
                    }
                    resResult.Code = commonKey.keyOne;
                    resResult.Data = ListDataTableConverter.ListToDataTable<RepeatBTypeNameModel>(repeatCustomerList);
                }
                else
                {
                    resResult.Code = commonKey.keyThree;
                }
                return JsonConvert.SerializeObject(resResult);
            }
            catch (Exception)
            {
                // Any exception, including the Substring failures above, is reported as
                // SaveFailMessage with Code keyTwo, the same code used for duplicates. The
                // exception text is not returned.
                resResult.Message = commonStr.UIFormFieldWlt.SaveFailMessage;
                resResult.Code = commonKey.keyTwo;
                return JsonConvert.SerializeObject(resResult);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a SQL string literal, and turns null into
        /// an empty string; for example a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? String.Empty).Replace("'", "''");
        }

    }

}
