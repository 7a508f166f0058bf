/*
 * Serves membership-card requests for a phone interface layer. Each public method resolves a
 * BasePhoneInterface through InstanceHolder1132, passes it and the caller's arguments to a
 * lower-level call, and shapes the result. GetList and the two history queries derive a page size
 * and a Cgs2 value from CountNub before querying, and pass SumNum by reference. GetList then runs
 * a fixed set of per-key checks on its table and rewrites two fields in each row before returning
 * the table itself. The history queries instead wrap their table in a HashObject inside a
 * HashObjectList. Every method except GetList catches all exceptions, logs them through
 * ErrorLogger and returns a fallback value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RALMEVEL.HashObject;
using DBUtility.PhoneInterface;
using Model.JsonClass;
using App.Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// 会员卡接口
    /// </summary>
    public class GetVipCard : BaseInterfaceBLL
    {
        #region 会员卡列表
        /// <summary>
        /// Returns the card list table for one page. Nothing here catches exceptions, so a failure
        /// in the interface lookup, the query or the row pass reaches the caller, unlike in the
        /// other methods of this class.
        /// </summary>
        public DataTable GetList(string DbName, string EditionName, string VipCardCode, string VipCardName, string VipCardPhone, string BeginDate, string EndDate, string STypeID_, string CardType, string CardZT, string CountNub)
        {
            // The edition name picks the BasePhoneInterface, and every call below goes through the
            // interface chosen here.
            BasePhoneInterface BasePhone = InstanceHolder1132.ca96752d52865f9dbc62d134b17190416(EditionName);
            // Page size comes from the shared BaseInterfaceBLL setting, so GetList and both
            // history queries use the same size.
            int Cgs = BaseInterfaceBLL.NewPageSize;
            // Cgs2 is the number DateCalculator derives from CountNub, minus a configured amount,
            // times the page size. For example, if those come to 3, 1 and 20, Cgs2 is (3 - 1) * 20
            // = 40.
            int Cgs2 = (DateCalculator.ca96752d52865f9dbc62d134b17190416(CountNub) - ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(7996)) * Cgs;
            // SumNum starts at a configured value and is passed by reference below, so the query
            // call can overwrite it.
            int SumNum = ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8000);
            // Runs the list query with every filter string as received, plus the page size and
            // Cgs2. The returned table is the one the rest of the method edits and returns.
            DataTable dt = Sentinel021.c63760e09d9ea6d335dfb83afdfdd580d(BasePhone, DbName, VipCardCode, VipCardName, VipCardPhone, BeginDate, EndDate, STypeID_, CardType, CardZT, ref SumNum, Cgs, Cgs2);
            //添加翻页用的总条数
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(7213)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8004))
            {
                // Each of the ten blocks from here on has the same shape. SingletonHolder0182 is
                // applied to what SingletonHolder079 yields for dt and one key, and the result, as
                // 1 or 0, is compared with a configured value. Only on a match is
                // InstanceHolder089 called with the same key and a value from SingletonHolder0973.
                // The blocks differ only in the key and the configured value.
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(7213), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            // This block, for key 40563, comes before the row pass that writes values under the
            // same key.
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40563)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8008))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40563), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总余额
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40580)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8012))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40580), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总发放积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40597)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8016))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40597), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总消费次数
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(9042)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8020))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(9042), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总消费积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40608)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8024))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40608), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总抵现积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40625)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8028))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40625), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总储值消费积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40650)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8032))
            {
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40650), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总输入积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8036))
            {
                // Key 40683 is the one the row pass below reads to choose the string stored for
                // each row.
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }
            //添加翻页用的总输出积分
            if ((SingletonHolder0182.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40702)) ? 1 : 0) == ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8040))
            {
                // Key 40702 is the one the row pass writes. The blocks for both keys run before
                // the loop.
                DataColumn dc = InstanceHolder089.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder079.c63760e09d9ea6d335dfb83afdfdd580d(dt), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40702), SingletonHolder0973.ca96752d52865f9dbc62d134b17190416(DefaultNameProvider.c8755a4539daa9aaa4c92f4dd1f556d07()));
            }

            // Declared outside the loop, so it keeps its value across rows. A row whose 40683
            // value matches none of the four tests gets whatever was set for an earlier row, or
            // this initial value if no earlier row matched.
            String SFForIntegralInput = ""; //是否允许用户输入积分
            // The row pass runs only when the count of dt's rows exceeds a configured value.
            // Otherwise the table is returned as the query produced it.
            if (RowCounter.c63760e09d9ea6d335dfb83afdfdd580d(RowCollectionSource.c63760e09d9ea6d335dfb83afdfdd580d(dt)) > ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8044))
            {
                IEnumerator rows = SingletonHolder0754.c63760e09d9ea6d335dfb83afdfdd580d(RowCollectionSource.c63760e09d9ea6d335dfb83afdfdd580d(dt));
                // The try/finally lets the disposal step in the finally block run even when
                // reading or writing a row throws.
                try
                {
                    while (EnumeratorMoveNext.c63760e09d9ea6d335dfb83afdfdd580d(rows))
                    {
                        // Each current item is cast to a DataRow through DataRowCaster before its
                        // fields are read.
                        DataRow dr = DataRowCaster.c90f5a1b5518f65d87ddaddac48de1e29(SharedHolder060.c63760e09d9ea6d335dfb83afdfdd580d(rows));
                        // The 40683 value is passed through Holder055 and tested against four
                        // strings in turn, each mapped to its own output: 3731 gives 40729, 3664
                        // gives 40734, 4501 gives 40739 and 18792 gives 40744.
                        if (SingletonHolder0762.ca96752d52865f9dbc62d134b17190416(Holder055.c63760e09d9ea6d335dfb83afdfdd580d(DataRowValueReader.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683))), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3731)))
                        {
                            SFForIntegralInput = ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40729);
                        }
                        else if (SingletonHolder0762.ca96752d52865f9dbc62d134b17190416(Holder055.c63760e09d9ea6d335dfb83afdfdd580d(DataRowValueReader.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683))), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3664)))
                        {
                            SFForIntegralInput = ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40734);
                        }
                        else if (SingletonHolder0762.ca96752d52865f9dbc62d134b17190416(Holder055.c63760e09d9ea6d335dfb83afdfdd580d(DataRowValueReader.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683))), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(4501)))
                        {
                            SFForIntegralInput = ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40739);
                        }
                        else if (SingletonHolder0762.ca96752d52865f9dbc62d134b17190416(Holder055.c63760e09d9ea6d335dfb83afdfdd580d(DataRowValueReader.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40683))), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(18792)))
                        {
                            SFForIntegralInput = ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40744);
                        }

                        // The chosen string is written under key 40702 for each row in the pass,
                        // including rows that matched none of the four tests.
                        DataRowValueWriter.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40702), SFForIntegralInput);
                        // Rewrites the 40563 value in place. It is read, passed through Holder055
                        // and ValueConverter, then compared with string 40749. A match stores
                        // string 3664 and anything else stores 3731. These are the same two
                        // strings GetVipCardTypeList passes on its success and failure paths.
                        DataRowValueWriter.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40563), SingletonHolder0762.ca96752d52865f9dbc62d134b17190416(ValueConverter.c63760e09d9ea6d335dfb83afdfdd580d(Holder055.c63760e09d9ea6d335dfb83afdfdd580d(DataRowValueReader.c63760e09d9ea6d335dfb83afdfdd580d(dr, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40563)))), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40749)) ? ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3664) : ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3731));
                    }
                }
                finally
                {
                    // The enumerator is released only if DisposableCast yields an IDisposable. A
                    // null result skips the call.
                    IDisposable disposable = DisposableCast.cb7025b735f8fd6212173130ba1453134(rows);
                    if (disposable != null)
                    {
                        Sentinel012.c63760e09d9ea6d335dfb83afdfdd580d(disposable);
                    }
                }
            }

            // The table returned by the query is returned here, with the edits above applied to
            // it.
            return dt;
        }
        #endregion

        #region 会员卡充值
        /// <summary>
        /// 会员卡充值
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="CardNO"></param>
        /// <param name="ETypeID_"></param>
        /// <param name="STypeID_"></param>
        /// <param name="PayMoney"></param>
        /// <param name="Preferential"></param>
        /// <param name="Comment"></param>
        /// <param name="LoginID"></param>
        /// <param name="BillCode"></param>
        /// <returns></returns>
        public string VipCardRecharge(string DbName, string EditionName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode)
        {
            // Any exception from the lookup or the recharge call is logged and turned into an
            // empty string, so callers learn of a failure only through the return value.
            try
            {
                BasePhoneInterface BasePhone = InstanceHolder1132.ca96752d52865f9dbc62d134b17190416(EditionName);
                // Passes every argument on to Sentinel036 in the order received, and returns its
                // string result unchanged.
                return Sentinel036.c63760e09d9ea6d335dfb83afdfdd580d(BasePhone, DbName, CardNO, ETypeID_, STypeID_, PayAtypeID_, PayMoney, Preferential, Comment, LoginID, BillCode);
            }
            catch (Exception ex)
            {
                // The log text joins resource string 40758 with the formatted exception through
                // ErrorMessageBuilder.
                ErrorLogger.ca96752d52865f9dbc62d134b17190416(ErrorMessageBuilder.ca96752d52865f9dbc62d134b17190416(ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40758), ExceptionFormatter.c63760e09d9ea6d335dfb83afdfdd580d(ex)));
                return "";
            }
        }
        #endregion

        #region 会员卡充值记录
        /// <summary>
        /// Returns recharge records for one card as a HashObjectList holding a single HashObject.
        /// The paging is computed the same way as in GetList.
        /// </summary>
        public HashObjectList GetVipCardRecharge(string DbName, string EditionName, string VipCardID, string LoginId, string BeginDate, string EndDate, string CountNub)
        {
            // Created before the try so the catch can return the same list. Appending is the last
            // step in the try, so a failure before it leaves the entry out.
            HashObjectList oList = SingletonHolder0713.ca96752d52865f9dbc62d134b17190416();
            try
            {
                BasePhoneInterface BasePhone = InstanceHolder1132.ca96752d52865f9dbc62d134b17190416(EditionName);
                int Cgs = BaseInterfaceBLL.NewPageSize;
                // Same arithmetic as GetList, with its own configured amount subtracted from the
                // value derived from CountNub.
                int Cgs2 = (DateCalculator.ca96752d52865f9dbc62d134b17190416(CountNub) - ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8048)) * Cgs;
                int SumNum = ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8052);
                // Queries through SingletonHolder1342 with the card, login and date range as
                // given, plus SumNum by reference and the two paging values.
                System.Data.DataTable dt = SingletonHolder1342.c63760e09d9ea6d335dfb83afdfdd580d(BasePhone, DbName, VipCardID, LoginId, BeginDate, EndDate, ref SumNum, Cgs, Cgs2);
                HashObject oHasn = SingletonHolder002.ca96752d52865f9dbc62d134b17190416();
                // The table is passed with the result of SingletonHolder07() to
                // SingletonHolder0344, and what comes back is stored in oHasn under key 5142.
                SingletonHolder0654.c63760e09d9ea6d335dfb83afdfdd580d(oHasn, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(5142), SingletonHolder0344.ca96752d52865f9dbc62d134b17190416(SingletonHolder07.ca96752d52865f9dbc62d134b17190416(), dt));
                HashObjectAppender.c63760e09d9ea6d335dfb83afdfdd580d(oList, oHasn);
                // On success the list holds exactly one HashObject.
                return oList;
            }
            catch (Exception ex)
            {
                // Failures are logged with resource string 40789 as the prefix, and the list is
                // returned in whatever state it reached.
                ErrorLogger.ca96752d52865f9dbc62d134b17190416(ErrorMessageBuilder.ca96752d52865f9dbc62d134b17190416(ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40789), ExceptionFormatter.c63760e09d9ea6d335dfb83afdfdd580d(ex)));
                return oList;
            }
        }
        #endregion

        #region 会员卡消费记录
        /// <summary>
        /// Follows GetVipCardRecharge step for step and differs only in the query call, the
        /// configured values and the log prefix. The caller therefore receives the same one-entry
        /// list shape under key 5142.
        /// </summary>
        public HashObjectList GetVipCardConsumption(string DbName, string EditionName, string VipCardID, string LoginId, string BeginDate, string EndDate, string CountNub)
        {
            HashObjectList oList = SingletonHolder0713.ca96752d52865f9dbc62d134b17190416();
            try
            {
                BasePhoneInterface BasePhone = InstanceHolder1132.ca96752d52865f9dbc62d134b17190416(EditionName);
                int Cgs = BaseInterfaceBLL.NewPageSize;
                int Cgs2 = (DateCalculator.ca96752d52865f9dbc62d134b17190416(CountNub) - ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8056)) * Cgs;
                int SumNum = ConfigValues.cf1c1c0332be21490fe8ea0f55c94e56e(8060);
                // Holder006 takes the same arguments and paging values as the recharge history
                // query.
                System.Data.DataTable dt = Holder006.c63760e09d9ea6d335dfb83afdfdd580d(BasePhone, DbName, VipCardID, LoginId, BeginDate, EndDate, ref SumNum, Cgs, Cgs2);
                HashObject oHasn = SingletonHolder002.ca96752d52865f9dbc62d134b17190416();
                SingletonHolder0654.c63760e09d9ea6d335dfb83afdfdd580d(oHasn, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(5142), SingletonHolder0344.ca96752d52865f9dbc62d134b17190416(SingletonHolder07.ca96752d52865f9dbc62d134b17190416(), dt));
                HashObjectAppender.c63760e09d9ea6d335dfb83afdfdd580d(oList, oHasn);
                return oList;
            }
            catch (Exception ex)
            {
                // Logged under resource string 40826. The list built before the try is returned on
                // both paths.
                ErrorLogger.ca96752d52865f9dbc62d134b17190416(ErrorMessageBuilder.ca96752d52865f9dbc62d134b17190416(ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40826), ExceptionFormatter.c63760e09d9ea6d335dfb83afdfdd580d(ex)));
                return oList;
            }

        }
        #endregion


        #region 获取会员卡类型信息
        /// <summary>
        /// 获取会员卡类型信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetVipCardTypeList(GetGetVipCardTypeListObject model)
        {
            // Both paths return a HashObject built by HashObjectFactory. Its second argument
            // differs between them: 3664 on success and 3731 after an exception.
            try
            {
                // Unlike in the other methods, the value used to pick the interface comes from the
                // model itself through ModelJsonConverter.
                BasePhoneInterface BasePhone = InstanceHolder1132.ca96752d52865f9dbc62d134b17190416(ModelJsonConverter.c63760e09d9ea6d335dfb83afdfdd580d(model));
                DataTable dt = SingletonHolder102.ca96752d52865f9dbc62d134b17190416();
                // InstanceHolder1433 receives the whole model rather than separate filter strings.
                dt = InstanceHolder1433.c63760e09d9ea6d335dfb83afdfdd580d(BasePhone, model);
                // The table is then passed through TableFilter with a Sentinel105 instance and key
                // 6844. The filtered result is what gets returned.
                dt = TableFilter.ca96752d52865f9dbc62d134b17190416(Sentinel105.ca96752d52865f9dbc62d134b17190416(), dt, ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(6844));
                // On success the factory receives strings 3664, 40918 and 6732, followed by the
                // filtered table.
                return HashObjectFactory.ca96752d52865f9dbc62d134b17190416(SingletonHolder1424.ca96752d52865f9dbc62d134b17190416(), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3664), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40918), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(6732), dt);
            }
            catch (Exception ex)
            {
                // Only the formatted exception is logged here, without the resource-string prefix
                // the other methods add.
                ErrorLogger.ca96752d52865f9dbc62d134b17190416(ExceptionFormatter.c63760e09d9ea6d335dfb83afdfdd580d(ex));
                // On failure no table is passed. String 40869 fills both the third and fifth
                // positions, and 40918 moves to the fourth.
                return HashObjectFactory.ca96752d52865f9dbc62d134b17190416(SingletonHolder1424.ca96752d52865f9dbc62d134b17190416(), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(3731), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40869), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40918), ResourceStrings.c8011d9e4618abc1f0a0157b0048a1ca1(40869));
            }
        }

        #endregion
    }
}
