/*
 * Handles bill approval requests: loading approved data, reading memo pairs, submitting a review
 * or audit, listing pending bills and counting audit bills. Each method gets a BasePhoneInterface
 * from MyFactory.GetBLL_PI, keyed either by an edition name or by the request model serialized to
 * JSON, and hands the data work to it. Most methods first map the bill type through
 * H8Parameter.GetBillType; IsAndits, IsReview and the longer IsAudit fall back to the raw type
 * when that mapping is blank. The two write paths record their outcome through
 * SubmitBill.InsertEDLOG. Exceptions are logged with ErrorLog.AddDB_Logs and become an empty
 * table, an empty list, false or an error HashObject.
 */
using BLL.Factory;
using BaseHash;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
	public class GetApproved : BaseInterfaceBLL
	{
		/// <summary>
		/// One memo row, with Reason taken from UTDBD_MEMOA and Auditing from UTDBD_MEMOB, both
		/// trimmed.
		/// </summary>
		public class Andits
		{
			public string Reason
			{
				get;
				set;
			}

			public string Auditing
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Chooses the implementation from the serialized request and passes the result of its
		/// GetApproved through DataHelper.CheckTable. On an exception it returns a fresh
		/// DataHelper.Get_DT_Result table.
		/// </summary>
		public DataTable GetData(GetBillDateorPersonRootObject UPback)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(JsonConvert.SerializeObject(UPback));
				DataTable dt = DataHelper.Get_DT_Result();
				dt = DataHelper.CheckTable(bLL_PI.GetApproved(UPback));
				return dt;
			}
			catch (Exception err)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(err));
				return DataHelper.Get_DT_Result();
			}
		}

		/// <summary>
		/// Returns all of the memo rows, and an empty list when there are no rows
		/// or on any error.
		/// </summary>
		public List<Andits> IsAndits(string DbName, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillIndexType)
		{
			List<Andits> List_Andits = new List<Andits>();
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(editionname);
				DataTable dT_Result = DataHelper.Get_DT_Result();
				string Billtype = H8Parameter.GetBillType(BillIndexType, DbName);
				// A blank mapped type falls back to the raw BillIndexType, so GetSBillMemo always
				// receives some type string.
				if (Billtype.Trim() == "")
				{
					Billtype = BillIndexType;
				}
				dT_Result = DataHelper.CheckTable(bLL_PI.GetSBillMemo(DbName, STypeID_, OperatorId, BillNumberId, Billtype));
				int AppNum = dT_Result.Rows.Count;
				// rows is fixed at 6, so the else branch never runs and the slice always covers
				// every memo row: num = 0, row = AppNum.
				int rows = 6;
				int num;
				int row;
				if (rows != 5)
				{
					num = 0;
					row = AppNum;
				}
				else
				{
					num = 0;
					row = 5;
				}
				// Returns the empty list when the start of the slice lies past the last row.
				if (num > AppNum)
				{
					return List_Andits;
				}
				// Clamps the end of the slice to the number of memo rows.
				if (row > AppNum)
				{
					row = AppNum;
				}
				for (int i = num; i < row; i++)
				{
					List<Andits> List_Andits2 = List_Andits;
					Andits Andits = new Andits
					{
						Reason = dT_Result.Rows[i]["UTDBD_MEMOA"].ToString().Trim(),
						Auditing = dT_Result.Rows[i]["UTDBD_MEMOB"].ToString().Trim()
					};
					List_Andits2.Add(Andits);
				}
				return List_Andits;
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return List_Andits;
			}
		}

		/// <summary>
		/// CheckDbName runs with the mapped type before the blank fallback, so it can see a blank
		/// type while ShenhePad gets the raw index type. The log entry is written only when
		/// ShenhePad returns, so an exception skips it and yields false.
		/// </summary>
		public bool IsReview(string DbName, string STypeID_, string editionname, string OperatorId, string nBillID, string AudStat, string AudExplain, string BillIndexType, string strReturnBillCode, GetReviewRootObject model)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(editionname);
				SubmitBill submitBill = new SubmitBill();
				Belrator_LogModel belrator_LogModel = new Belrator_LogModel();
				bool result = true;
				string Billtype = H8Parameter.GetBillType(BillIndexType, DbName);
				AddResultData.AdduserMain(belrator_LogModel, submitBill.CheckDbName(DbName, model.nBillID, Billtype, BillIndexType, editionname));
				if (Billtype.Trim() == "")
				{
					Billtype = BillIndexType;
				}
				// The stored explanation is a constant, then the first cell of GetUserInfo for
				// model.LoginID, then the caller's remark. The same combined text is logged as the
				// operation table name. If GetUserInfo returns no rows, Rows[0] throws and the
				// catch returns false.
				AudExplain = "W35947" + bLL_PI.GetUserInfo(DbName, model.LoginID, "", 0).Rows[0][0].ToString() + "|备注:" + AudExplain;
				// The bill id sent to ShenhePad is the nBillID parameter, while CheckDbName and
				// the log use model.nBillID.
				result = bLL_PI.ShenhePad(DbName, STypeID_, OperatorId, nBillID, AudStat, AudExplain, Billtype, strReturnBillCode, model);
				belrator_LogModel.AddCostDBNames(DbName);
				belrator_LogModel.AddEditionName(editionname);
				belrator_LogModel.AddLoginID(model.LoginID);
				belrator_LogModel.AddFunctionDescription("W4218");
				belrator_LogModel.AddOperationCode("W11135");
				belrator_LogModel.AddOperationTableNumber(model.nBillID);
				belrator_LogModel.AddOperationResult(result ? "W19006" : "W19010");
				belrator_LogModel.AddOperationTableName(AudExplain);
				submitBill.InsertEDLOG(belrator_LogModel);
				return result;
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return false;
			}
		}

		/// <summary>
		/// Follows the IsReview sequence, but the explanation is passed unchanged and LoginID comes
		/// in as its own parameter.
		/// </summary>
		public bool IsAudit(string DbName, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillType, string AudExplain, string LoginID)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(editionname);
				string Billtype = H8Parameter.GetBillType(BillType, DbName);
				SubmitBill submitBill = new SubmitBill();
				Belrator_LogModel belrator_LogModel = new Belrator_LogModel();
				bool result = true;
				AddResultData.AdduserMain(belrator_LogModel, submitBill.CheckDbName(DbName, BillNumberId, Billtype, BillType, editionname));
				if (Billtype.Trim() == "")
				{
					Billtype = BillType;
				}
				result = bLL_PI.IsAudit(DbName, editionname, STypeID_, OperatorId, BillNumberId, Billtype, AudExplain);
				belrator_LogModel.AddCostDBNames(DbName);
				belrator_LogModel.AddEditionName(editionname);
				belrator_LogModel.AddLoginID(LoginID);
				belrator_LogModel.AddFunctionDescription("W4218");
				belrator_LogModel.AddOperationCode("W11135");
				belrator_LogModel.AddOperationResult(result ? "W19006" : "W19010");
				belrator_LogModel.AddOperationTableNumber(BillNumberId);
				belrator_LogModel.AddOperationTableName(AudExplain);
				submitBill.InsertEDLOG(belrator_LogModel);
				return result;
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return false;
			}
		}

		/// <summary>
		/// The implementation is chosen from the model serialized before BillType is mapped and
		/// before the dates are defaulted, so that key holds the caller's values. Blank dates
		/// become the current year joined to fixed suffixes.
		/// </summary>
		public RALMEVEL.HashObject.HashObject IsNoApproved(GetApprovedRootObject model)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(JsonConvert.SerializeObject(model));
				model.BillType = H8Parameter.GetBillType(model.BillType, model.DbName);
				if (string.IsNullOrEmpty(model.BeginDate))
				{
					model.BeginDate = DateTime.Now.Year.ToString() + "W32618";
				}
				if (string.IsNullOrEmpty(model.EndDate))
				{
					model.EndDate = DateTime.Now.Year.ToString() + "W32631";
				}
				DataTable dT_Result = DataHelper.Get_DT_Result();
				dT_Result = bLL_PI.GetApprovedList(model);
				// PageIndex is 1-based: "1" asks YuliuSelect for page 0. A null or non-numeric
				// value makes int.Parse throw, and the catch returns the error HashObject.
				dT_Result = base.YuliuSelect(dT_Result, int.Parse(model.PageIndex) - 1);
				DataTable dataTable = DataPublicHelper.Table_New_Column(DataHelper.Get_DT_Repayment(), dT_Result, "帐面余额");
				// The reply carries the paged table dT_Result.
				return AddResultData.AddResult(new RALMEVEL.HashObject.HashObject(), "3664", "", "", dT_Result);
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return AddResultData.AddResult(new RALMEVEL.HashObject.HashObject(), "3731", "3998", "3998", "W32124");
			}
		}

		/// <summary>
		/// Asks the implementation's IsAudit with only the mapped type. It has no blank fallback
		/// and writes no log entry.
		/// </summary>
		public bool IsAudit(string EditionName, string DbName, string Billtype)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(EditionName);
				string billType = H8Parameter.GetBillType(Billtype, DbName);
				return bLL_PI.IsAudit(DbName, billType);
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return false;
			}
		}

		/// <summary>
		/// As in IsNoApproved, the key is serialized before blank BeginDate and EndDate are
		/// replaced with current-year values. The count is returned as given, with no bill-type
		/// mapping.
		/// </summary>
		public RALMEVEL.HashObject.HashObject GetAuditBillQty(GetAuditBillQty model)
		{
			try
			{
				BasePhoneInterface bLL_PI = MyFactory.GetBLL_PI(JsonConvert.SerializeObject(model));
				if (string.IsNullOrEmpty(model.BeginDate))
				{
					model.BeginDate = DateTime.Now.Year.ToString() + "W32618";
				}
				if (string.IsNullOrEmpty(model.EndDate))
				{
					model.EndDate = DateTime.Now.Year.ToString() + "W32631";
				}
				return AddResultData.AddResult(new RALMEVEL.HashObject.HashObject(), "3664", "", "", bLL_PI.GetAuditBillQty(model));
			}
			catch (Exception ex)
			{
				ErrorLog.AddDB_Logs(AddResultData.CatchErrorMsg(ex));
				return AddResultData.AddResult(new RALMEVEL.HashObject.HashObject(), "3731", "3998", "3998", "W12415");
			}
		}
	}
}
