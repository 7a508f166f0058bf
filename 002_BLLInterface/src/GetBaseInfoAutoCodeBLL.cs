/*
 * Gets a code for a box code through the database interface picked by the device code and turns
 * the returned string into a status response. The raw string goes into ResData.UseCode and is sent
 * back whatever the outcome. Exceptions are logged and reported as a failed query instead of being
 * rethrown.
 */
using App.Singletons;
using BLL.Interface.Common;
using DBUtility.PhoneInterface;
using Model.Extensions;
using Model.JsonClass;
using System;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public class GetBaseInfoAutoCodeBLL
    {
        public GetBaseInfoAutoCodeBLL()
        {
        }

        public HashObject GetBaseInfoAutoCode(GetBaseInfoAutoCodeObject back)
        {
            string sSuccess = "";
            string sMsg = "";
            string sRetCode = "";
            ResData resData = new ResData();

            try
            {

                //获取连接权限
                BasePhoneInterface BaseDBPhone = BaseInterfaceBLL.GetBasePhoneInterface(back.Header.DevCode);

                string useCode = BaseDBPhone.GetBaseInfoAutoCode(back.Body.UserID, back.Header.DevCode, back.Body.BoxCode);

                resData.UseCode = useCode;

                // This sentinel from the database layer gets status "2" and the
                // box-code-already-used message.
                if (useCode == "-1003")
                {
                    sSuccess = "2";
                    sMsg = "箱码已经被使用了";
                    sRetCode = "";
                }
                else if ((string.IsNullOrEmpty(useCode) ? 1 : 0) == ConfigValues.GetInt(6620))
                {
                    sSuccess = "0";
                }
                else
                {
                    sSuccess = "2";
                    sMsg = "查询失败";
                    sRetCode = "";

                }

                return BaseInterfaceBLL.SetResHashObject(SqlController.GetAllInfoByWhere(), sSuccess, sMsg, sRetCode, resData);
            }
            catch (Exception ex)
            {
                LibBase.SQLStrBase.LibLogFactory.Sys.LogError(ex.ToString());
                sSuccess = "2";
                sMsg = "查询失败";
                sRetCode = "";
                // resData keeps any UseCode set before the failure, or none if the lookup itself
                // threw.
                return BaseInterfaceBLL.SetResHashObject(SqlController.GetAllInfoByWhere(), sSuccess, sMsg, sRetCode, resData);
            }
        }



        /// <summary>
        /// Response payload that carries only the returned code.
        /// </summary>
        public class ResData
        {
            public ResData()
            {

            }
            public string UseCode { get; set; }
        }

    }
}
