/*
 * Web service endpoints for plans, daily project entries, an online report and attendance. Each
 * endpoint takes one JSON string, deserializes it into a Model.JsonClass type and then acts on it.
 * GetPlan writes plan rows through BLL classes and raw SQL run by DbHelperSQL. GetDaily builds a
 * paged SELECT. The report and attendance endpoints pass the parsed values to BLL objects and wrap
 * the result with JsonHelper.ReturnJsonData. Values placed inside SQL quotes go through
 * QuoteSqlValue first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using DBUtility;
using BLL;
using BLL.Interface;
using Model;
using Newtonsoft.Json;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// Doubles every single quote, so O'Neil becomes O''Neil and stays one literal between the
        /// surrounding quotes. Null comes back as null, and string concatenation turns that into
        /// empty text, giving PlanId=''.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [WebMethod(Description = "获取日志")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPlan(string BelratorValue)
        {
            try
            {
                // A null or malformed BelratorValue makes this or the next steps throw, and the
                // catch below turns that into an empty string.
                Model.JsonClass.GetPlanRootObject JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.GetPlanRootObject>(BelratorValue);
                DbHelperSQL DbHelperSQL = new DbHelperSQL();

                // The WorkPlan is built up front but stored only at the end, after the
                // state-specific database work has succeeded.
                WorkPlan wp = new WorkPlan();
                wp.PlanId = JsonTxt.PlanId;
                wp.Content = JsonTxt.Content;
                wp.RecordTime = DateTime.Now;
                wp.OperationTime = DateTime.Now;
                string result = "网络异常请刷新";
                // A blank PlanId skips all writes and returns the error literal from the else
                // branch.
                if (!string.IsNullOrWhiteSpace(JsonTxt.PlanId))
                {
                    BLL.Interface.Plan Plan = new BLL.Interface.Plan();
                    switch (JsonTxt.PlanState)
                    {
                        case "提交计划":
                            wp.PlanState = PlanState.待评价;
                            // Plan ids containing that fragment in any letter case skip the
                            // tb_plan update and the check-row insert, so result keeps its default
                            // text even though the WorkPlan is still replaced below.
                            if (!wp.PlanId.ToLower().Contains("f734dc"))
                            {
                                Plan.Update(new Model.Plan() { PlanId = wp.PlanId, PlanState = "1" });

                                // The copy-record reset and the check-row insert run only if
                                // tb_plan reports at least one affected row.
                                if (Plan.Update(new Model.Plan() { PlanId = wp.PlanId, PlanState = "1" }) > 0)
                                {
                                    // Sets CopyState to '0' only on the copy record that matches
                                    // both this plan and this user.
                                    string hql = "update Tb_CompanyPlanCopyRecord set CopyState='0' where PlanId='" + QuoteSqlValue(JsonTxt.PlanId) + "' and CopyUserId='" + QuoteSqlValue(JsonTxt.UserId) + "'";
                                    int i = DbHelperSQL.ExecuteSql(hql);

                                    //获取计划点赞人
                                    hql = @"insert into Tb_SubordinateCheck(PlanId,UserId
		,RealName,DeptName,JobPositionName,IfSee,IfCheck,CheckOn,IsValid)
select '" + QuoteSqlValue(JsonTxt.PlanId) + @"' as PlanId,* from
(
	select ID UserId
		,RealName,DeptName
		,JobPositionName,0 as IfSee,0 as IfCheck,getdate() as CheckOn,0 as IsValid
	from dbo.View_User 
	where
		uid in (
			select z.SuperiorLeader from (
				select 
				USERID from tb_LevelRelationship  where  IfCheckRelationship='1'
				union
				SELECT 
					dbo.Tb_MonthlyAppraisal.PeerId AS USERID
				FROM         
					dbo.Tb_MonthlyAppraisal INNER JOIN
                dbo.Tb_User ON dbo.Tb_MonthlyAppraisal.PeerId = dbo.Tb_User.Id
				WHERE
					(dbo.Tb_MonthlyAppraisal.Year = YEAR(GETDATE())) AND 
				(dbo.Tb_MonthlyAppraisal.Month = MONTH(GETDATE()))
			)f
			inner join dbo.Tb_User z on z.Id=f.USERID
			where z.Id='" + QuoteSqlValue(JsonTxt.UserId) + @"'
		)
	union
	select ID UserId,RealName,DeptName
		,JobPositionName,0 as IfSee,0 as IfCheck,getdate() as CheckOn,0 as IsValid
	from dbo.View_User
	where ( uid in (select uid from dbo.SV_GetSuLernOrgJobPosition('" + QuoteSqlValue(JsonTxt.UserId) + @"',6,1))
			or uid in (select uid from dbo.SV_GetSuLernOrgJobPosition('" + QuoteSqlValue(JsonTxt.UserId) + @"',7,1))
		  or  uid in (select PeerId as USERID FROM V_PlanPeerUserAssessment_Month)
		 )
	
)A
";
                                    // Adds one Tb_SubordinateCheck row per user from the union
                                    // above, with IfSee, IfCheck and IsValid set to 0 and CheckOn
                                    // set to now. The users are the submitter's SuperiorLeader
                                    // when the submitter is in the relationship list or is a peer
                                    // this month, users returned by SV_GetSuLernOrgJobPosition for
                                    // levels 6 and 7, and the monthly peer assessors. UNION drops
                                    // duplicate users.
                                    DbHelperSQL.ExecuteSql(hql);
                                    result = "操作成功";
                                }
                            }

                            break;
                        // Saving writes only the WorkPlan and its project links and leaves tb_plan
                        // and the check rows alone.
                        case "保存计划":
                            wp.PlanState = PlanState.保存;
                            result = "操作成功";
                            break;
                        default:
                            // Any other state returns here before anything is written.
                            return "枚举值错误";
                    }

                    // Project links are handled only when the list has at least one id.
                    if (!(JsonTxt.Belrator_ProjectIDList == null || JsonTxt.Belrator_ProjectIDList.Count <= 0))
                    {
                        if (PlanState.等待 == wp.PlanState)
                        {
                            return "计划已提交";
                        }
                        else
                        {
                            // A submitted plan with projects updates tb_plan again, this time also
                            // stamping UpdateTime. If no row is affected, it returns before any
                            // links or the WorkPlan are written.
                            if (PlanState.待评价 == wp.PlanState)
                            {
                                //更改tb_plan
                                if (Plan.Update(new Model.Plan() { PlanId = wp.PlanId, UpdateTime = DateTime.Now, PlanState = "1" }) < 1)
                                {
                                    return "请刷新网络";
                                }
                                string hql = "update Tb_CompanyPlanCopyRecord set CopyState='0' where PlanId='" + QuoteSqlValue(JsonTxt.PlanId) + "' and CopyUserId='" + QuoteSqlValue(JsonTxt.UserId) + "'";
                                DbHelperSQL.ExecuteSql(hql);
                            }

                            // Adds one link row per project id, each with IsEffective 0 and tied
                            // to wp.ID, using a new BLL instance for each item.
                            foreach (var item in JsonTxt.Belrator_ProjectIDList)
                            {
                                BELRATOR_WorkPlan_Project belrator_WorkPlan_Project = new BELRATOR_WorkPlan_Project();
                                belrator_WorkPlan_Project.ProjectID = item;
                                belrator_WorkPlan_Project.IsEffective = 0;
                                belrator_WorkPlan_Project.WorkPlanID = wp.ID;
                                Belrator_WorkPlan_Project nwppbll = new Belrator_WorkPlan_Project();
                                nwppbll.Add(belrator_WorkPlan_Project);

                            }
                        }


                    }


                    WorkPlan owpll = new WorkPlan();

                    // Deleting every WorkPlan row with this PlanId before adding wp leaves one
                    // current row per plan. Reversing the two calls would delete the new row as
                    // well.
                    owpll.DeleteList("PlanId='" + QuoteSqlValue(wp.PlanId) + "'");

                    owpll.Add(wp);
                }
                else
                {
                    return "报文错误！";
                }

                return result;

            }
            catch (Exception ex)
            {
                // Only the message is logged, and the caller gets an empty string.
                LogHelper.WriteSysLog(ex.Message);
                return "";
            }
        }

        [WebMethod(Description = "获取计划")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDaily(string BelratorValue)
        {
            try
            {
                Model.JsonClass.GetPlanRootObject JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.GetPlanRootObject>(BelratorValue);
                BLL.Interface.Daily Daily = new BLL.Interface.Daily();
                string result = "";

                // The fragments are joined with no separator. Each row gets a label P1, P2… by ID
                // order, the project name, the date cut to yyyy-mm-dd, and the non-deleted link
                // rows flattened by FOR XML PATH('') into Name-Participant-STime-ETime text.
                string[] strs = new string[] { 
                "select W.ID,'P'+cast(row_number() over(order by ID) as nvarchar(10)) as No",
                ",O.Name as NickP,W.ProjectID,W.Content,W.LearningDay,convert(nvarchar(10),W.RecordTime,121) as RecordTime",
                ",(select ln.Name+'-'+ln.Participant+'-'+Convert(nvarchar(10),ln.STime,121)+'-'+Convert(nvarchar(10),ln.ETime,121)",
                "from dbo.Belrator_WorkPlan_Project_Link ln where ifdel=0 and WPPProjectID=W.ID for xml path('')) as ProjectID_Link",
                " from dbo.Belrator_WorkPlan_Project W inner join dbo.Belrator_Project O on W.ProjectID=O.ID",
                "where O.IsDel=0 and W.WorkPlanID=(select ID from WorkPlan where PlanId='", QuoteSqlValue(JsonTxt.PlanId), "')"
                };

                if (strs[0].IndexOf("null") > 0)
                {
                    strs[0] = "";
                }

                if (strs[2].IndexOf("null") > 0)
                {
                    strs[2] = "";
                }

                if (strs[4].IndexOf("null") > 0)
                {
                    strs[4] = "";
                }

                if (strs[5].IndexOf("null") > 0)
                {
                    strs[5] = "";
                }
                result = string.Concat(strs);
                // Pages hold 20 rows: PageIndex 2 gives offset 40, which is rows 41–60 by
                // RecordTime descending. A negative index returns every row unsorted. A
                // non-numeric or null index throws, and the caller gets an empty string.
                if (Int32.Parse(JsonTxt.PageIndex) >= 0)
                {
                    result = result + " order by RecordTime desc offset " + ((Int32.Parse(JsonTxt.PageIndex) * 20).ToString()) + " rows fetch next 20 rows only";
                }
                return JsonHelper.ReturnJsonData(Daily.Get(result));

            }
            catch (Exception ex)
            {
                LogHelper.WriteSysLog(ex.Message);
                return "";
            }
        }


        [WebMethod(Description = "今日在线报表--经营报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public String TodayDataa(string BelratorValue)
        {
            try
            {
                Model.JsonClass.TodayDataaRootObject JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.TodayDataaRootObject>(BelratorValue);
                // Clients 80 and 81 pass without a secret. Any other ClientId must send the
                // matching ClientSecret, or it gets "1", the same value returned on an exception.
                if (JsonTxt.ClientId == "80")                //判断终端类型
                {

                }
                else if (JsonTxt.ClientId == "81")
                {

                }
                else
                {
                    if (JsonTxt.ClientSecret != "YOUR_CLIENT_SECRET")
                    {
                        return "1";
                    }
                }

                TodayData TodayData = new TodayData();
                // The whole parsed object goes to TodayData.GetData, which selects the report
                // contents.
                return JsonHelper.ReturnJsonData(TodayData.GetData(JsonTxt));
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteSysLog(ex.Message);
                return "1";
            }
        }

        /// <summary>
        /// Multiplies the 16 bytes of a new Guid, each plus one, so a zero byte counts as 1 and 255
        /// counts as 256. It then subtracts the current Ticks and formats the result as lowercase
        /// hex.
        /// </summary>
        private string GenerateId()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= ((int)b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }


        [WebMethod(Description = "查询用户当天考勤状态接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserKaoQinState(string BelratorValue)
        {
            // There is no try/catch here, so bad JSON throws to the service caller instead of
            // returning a fallback.
            Model.JsonClass.GetUserKaoQinState JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.GetUserKaoQinState>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            if (JsonTxt.ClientId == "80")                //判断终端类型
            {

            }
            else if (JsonTxt.ClientId == "81")
            {

            }
            else
            {
                // Uses the same client gate as TodayDataa, but a rejected caller gets an empty
                // string.
                if (JsonTxt.ClientSecret != "YOUR_CLIENT_SECRET")
                {
                    return "";
                }
            }
            // The credentials are passed on to GetKaoQinCondition together with the user and date.
            return JsonHelper.ReturnJsonData(bll.GetKaoQinCondition(JsonTxt.ClientId, JsonTxt.ClientSecret, JsonTxt.UserId, JsonTxt.NowDate));
        }


        [WebMethod(Description = "查询用户当月考勤记录接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserKaoQinList(string BelratorValue)
        {
            Model.JsonClass.GetUserKaoQinList JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.GetUserKaoQinList>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            // Forwards the credentials, user, method, date, state, three free parameters and the
            // count flag unchanged to GetUserKaoQin. Exceptions are not caught here.
            return JsonHelper.ReturnJsonData(bll.GetUserKaoQin(JsonTxt.ClientId, JsonTxt.ClientSecret, JsonTxt.UserId, JsonTxt.Method, JsonTxt.Date, JsonTxt.UserState, JsonTxt.Parameter1, JsonTxt.Parameter2, JsonTxt.Parameter3, JsonTxt.GetCount));
        }
    }

}
