using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    // 工作计划与日志：与手机端的计划语句一样，在 DbHelperSQL.connectionString 所指的库上执行。

    /// <summary>
    /// 计划状态
    /// </summary>
    public enum PlanState
    {
        /// <summary>
        /// Add stores this enum as its integer (待评价 = 0, 保存 = 1, 等待 = 2), so reordering or
        /// inserting members changes what existing rows mean.
        /// </summary>
        待评价,
        保存,
        等待
    }

    /// <summary>
    /// 工作计划（表 WorkPlan）
    /// </summary>
    public class WorkPlan
    {
        /// <summary>
        /// 主键，新计划创建时生成；计划关联的项目以此为 WorkPlanID
        /// </summary>
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public string PlanId { get; set; }
        public PlanState PlanState { get; set; }
        public string Content { get; set; }
        public DateTime RecordTime { get; set; }
        public DateTime OperationTime { get; set; }

        /// <summary>
        /// 删除满足条件的计划
        /// </summary>
        public int DeleteList(string strWhere)
        {
            // strWhere becomes the entire condition text, so it must be a complete SQL predicate.
            // An empty string leaves a bare "where" and the statement fails.
            return DbHelperSQL.ExecuteSql("delete from WorkPlan where " + strWhere);
        }

        public int Add(WorkPlan model)
        {
            // A null Content is sent as DBNull because a SqlParameter whose value is null counts
            // as not supplied. The other fields are passed as they are.
            return new DbHelperSQL(DbHelperSQL.connectionString).ExecuteNonQuery(
                "insert into WorkPlan(ID,PlanId,PlanState,Content,RecordTime,OperationTime) values(@ID,@PlanId,@PlanState,@Content,@RecordTime,@OperationTime)",
                new SqlParameter("@ID", model.ID), new SqlParameter("@PlanId", model.PlanId), new SqlParameter("@PlanState", (int)model.PlanState),
                new SqlParameter("@Content", (object)model.Content ?? DBNull.Value), new SqlParameter("@RecordTime", model.RecordTime), new SqlParameter("@OperationTime", model.OperationTime));
        }
    }

    /// <summary>
    /// 计划关联的项目（表 Belrator_WorkPlan_Project）
    /// </summary>
    public class Belrator_WorkPlan_Project
    {
        public int Add(Model.BELRATOR_WorkPlan_Project model)
        {
            return new DbHelperSQL(DbHelperSQL.connectionString).ExecuteNonQuery(
                "insert into Belrator_WorkPlan_Project(ProjectID,IsEffective,WorkPlanID) values(@ProjectID,@IsEffective,@WorkPlanID)",
                new SqlParameter("@ProjectID", model.ProjectID), new SqlParameter("@IsEffective", model.IsEffective), new SqlParameter("@WorkPlanID", model.WorkPlanID));
        }
    }

    public partial class Daily
    {
        /// <summary>
        /// 执行调用方给出的日志查询
        /// </summary>
        public DataTable Get(string sql)
        {
            // The query text runs exactly as given on the default connection.
            return PhoneProcedure.Table(DbHelperSQL.Query(sql));
        }
    }

    /// <summary>
    /// 今日在线报表（经营报表）
    /// </summary>
    public partial class TodayData
    {
        public DataTable GetData(TodayDataaRootObject model)
        {
            // A null database name runs the procedure on the site database, as TaskReportBLL does.
            return PhoneProcedure.Table(PhoneProcedure.RunModel(null, "TodayData_GetData", model));
        }
    }
}
