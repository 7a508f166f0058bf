using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// The whole daily entry travels as one string. This model does not check its length or
        /// format.
        /// </summary>
        public class SubmitDailyData : PubInterModel
        {
            public string content { get; set; }
        }

        public partial class GraspBillFileList : PubInterModel
        {
        }

        /// <summary>
        /// The page number is a string. Parsing it and enforcing the start at 1 is left to whoever
        /// reads it.
        /// </summary>
        public class GetPersonDailyList : PubInterModel
        {
            /// <summary>
            /// 页码（从 1 开始）
            /// </summary>
            public string PageSize { get; set; }
        }

        public class GetOtherDailyOfOneDay : PubInterModel
        {
            /// <summary>
            /// 页码（从 1 开始）
            /// </summary>
            public string PageSize { get; set; }
        }

        public class GetOneDailyData : PubInterModel
        {
        }

        public class GetMyDailyReportOfOneDay : PubInterModel
        {
            public string recordType { get; set; }
        }

        public class GetIncomeStatementReport : PubInterModel
        {
        }

        public class GetDailyReport : PubInterModel
        {
            /// <summary>
            /// 页码（从 1 开始）
            /// </summary>
            public string PageSize { get; set; }
        }

        public class GetBossOneReport : PubInterModel
        {
            public string OrgName { get; set; }
            /// <summary>
            /// JsonFile is plain text, like the date range below. Nothing here checks its format,
            /// or that DateBegin comes before DateEnd.
            /// </summary>
            public string JsonFile { get; set; }
            public string DateBegin { get; set; }
            public string DateEnd { get; set; }
        }

        public class GetBalanceSheetReport : PubInterModel
        {
        }

        public class GetPTypeImageRootListObject : PubInterModel
        {
            /// <summary>
            /// A list of IDs. If the key is absent from the JSON, the list stays null rather than
            /// empty.
            /// </summary>
            public List<int> PTypeID { get; set; }
            public string PtypeTrait { get; set; }
        }

        public class SubmitUserLocationData : PubInterModel
        {
        }

        public class SubmitPhoneInfoObject : PubInterModel
        {
        }

        public class SubmitGraspBillPrintSuccess : PubInterModel
        {
        }

        public class SubmitDispatchGiveBackBillList : PubInterModel
        {
        }

        public class SaleBillBelowMinSalePriceOfPasswordModel : PubInterModel
        {
        }

        public class PDACheckedModel : PubInterModel
        {
        }

        public class GetUserLocationMapArea : PubInterModel
        {
        }

        public class GetReviewRootObject : PubInterModel
        {
            public string nBillID { get; set; }
        }

        public class GetPTypeInfoListObject : PubInterModel
        {
            public string PageIndex { get; set; }
        }

        public class GetDispatchBillCourse : PubInterModel
        {
        }

        public class GetBusinessTripDataObject : PubInterModel
        {
            public string pageNum { get; set; }
        }

        public class GetBillDateorPersonRootObject : PubInterModel
        {
        }

        public class GetAuditBillQty : PubInterModel
        {
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
        }

        public class GetApprovedRootObject : PubInterModel
        {
            public string BillType { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string PageIndex { get; set; }
        }

        public class DispatchMessPublic : PubInterModel
        {
        }

        public class DispatchBill : PubInterModel
        {
        }

        /// <summary>
        /// 提交草稿单
        /// </summary>
        public class SubmitDraftBillObject : PubInterModel
        {
            public string BillNumberID { get; set; }
            public string IfEditBill { get; set; }
            public string Billtype { get; set; }
            /// <summary>
            /// Unlike the string flags beside it, this is a bool. A request that omits it
            /// deserializes as false.
            /// </summary>
            public bool IfDirectCommit { get; set; }
            /// <summary>
            /// There are exactly three image slots, one property each. A fourth image needs a new
            /// property.
            /// </summary>
            public string billimage { get; set; }
            public string billimage2 { get; set; }
            public string billimage3 { get; set; }
            public string DlyAccount { get; set; }
        }

        /// <summary>
        /// 收款方式：类型和金额
        /// </summary>
        public class BillGathering
        {
            /// <summary>
            /// This class has no PubInterModel base, so it carries none of those request fields. It
            /// holds only type and amount.
            /// </summary>
            public string GatheringType { get; set; }
            /// <summary>
            /// The amount is text. Summing or comparing it needs parsing first, and an absent value
            /// is null, not ZERO.
            /// </summary>
            public string GatheringTotal { get; set; }
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        public partial class Belrator_LogModel : PubInterModel
        {
            public string CostDBNames { get; set; }
            public string FunctionDescription { get; set; }
            public string OperationCode { get; set; }
            public string OperationTableNumber { get; set; }
            public string OperationResult { get; set; }
            public string OperationTableName { get; set; }

            /// <summary>
            /// Each Add method assigns and does not append. Calling it twice keeps only the last
            /// value.
            /// </summary>
            public void AddCostDBNames(string value) { CostDBNames = value; }
            /// <summary>
            /// This writes EditionName, which is not declared in this list.
            /// </summary>
            public void AddEditionName(string value) { EditionName = value; }
            public void AddLoginID(string value) { LoginID = value; }
            public void AddFunctionDescription(string value) { FunctionDescription = value; }
            public void AddOperationCode(string value) { OperationCode = value; }
            public void AddOperationTableNumber(string value) { OperationTableNumber = value; }
            public void AddOperationResult(string value) { OperationResult = value; }
            public void AddOperationTableName(string value) { OperationTableName = value; }
        }
    }
}
