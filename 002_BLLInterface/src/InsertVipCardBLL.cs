/*
 * Opens a member card and wraps the outcome in a JSON hash. A BasePhoneInterface object is built
 * from the request through InstanceHolder1132. It goes to InstanceHolder3 with the request, which
 * returns a result string and fills msg by reference. The result is written into the hash. The
 * status is QueryS when InstanceHolder0662 accepts msg, and otherwise ConnectionS with msg as both
 * texts.
 */
using System;
using App.Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// 会员开卡
    /// </summary>
    public class InsertVipCardBLL : BaseInterfaceBLL
    {
        public InsertVipCardBLL()
        { }

        /// <summary>
        /// 会员开卡（校验数量）
        /// </summary>
        /// <param name="back">对象参数</param>
        /// <returns></returns>
        public WLT.HashObject.HashObject InsertVipCard(Model.InsertVip back)
        {
            //定义返回hash
            WLT.HashObject.HashObject hashJson = new WLT.HashObject.HashObject();

            // Everything runs inside this try, including building the data object, so any failure
            // returns the catch response.
            try
            {
                //创建数据访问对象
                DBUtility.PhoneInterface.BasePhoneInterface herat = InstanceHolder1132.Call(SingletonHolder021.Invoke(back));

                //错误信息
                string msg = "";

                //开卡
                string result = InstanceHolder3.Invoke(herat, back, ref msg);

                //写入返回hash
                SingletonHolder0654.Invoke(hashJson, ResourceStrings.Get(7679), Holder055.Invoke(result));

                //没有错误信息
                if (InstanceHolder0662.Call(msg))
                {
                    //返回json
                    return JosnMessage.JSONmessage(PromptMessage.QueryS, "", "", hashJson);
                }
                //返回json
                return JosnMessage.JSONmessage(PromptMessage.ConnectionS, msg, msg, hashJson);
            }
            catch (System.Exception e)
            {
                // The exception is formatted and logged under the InterfaceE prompt before the
                // reply is built.
                ErrorLogger.Call(ErrorMessageBuilder.Call(PromptMessage.InterfaceE, ExceptionFormatter.Invoke(e)));
                // The same hashJson goes back, holding whatever was written before the exception.
                return JosnMessage.JSONmessage(PromptMessage.ConnectionS, ResourceStrings.Get(13102), ResourceStrings.Get(13102), hashJson);
            }
        }
    }
}
