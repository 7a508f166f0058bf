/*
 * Supplies this layer's data for two install steps and hands it on to the ERPA8Top_99_0 base. Each
 * parameterless override calls an overload with empty input. That overload adds this class's own
 * content in front of whatever the caller supplied, then calls the base method of the same name.
 * For the table-data step, the content is SQL generated from an Initial_SQLTableInstallData
 * object. For the list-limit step, it is six fixed Initial_Belrator_UserLimitNewModel records.
 */
using System.Collections.Generic;
using SQLBuilder.Model;
using SQLBuilder.DataAccess.Mssql;
using SQLBuilder;
using DBUtility;
using System.Data.SqlClient;
using SQLBuilder.Driver;
using SqlQuery;
using Singletons;

namespace WELRENIX
{
	/// <summary>
	///  初始化安装脚本
	/// </summary>
	internal class ERPA8Top_99_1 : ERPA8Top_99_0
	{
		#region 构造函数

		/// <summary>
		/// 业务获取类
		/// </summary>
		public ERPA8Top_99_1()
		{
		}

		#endregion

		/// <summary>
		///  7,2018/8/14-基础资料模块安装脚本整理[引用版本]
		/// </summary>
		/// <returns>操作结果</returns> 
		public override bool Initial_SQLTableInstallData(string EditionName)
		{
			// Empty SQL and a null install object make the overload fall back to a freshly
			// constructed Initial_SQLTableInstallData, so only the generated statement reaches the
			// base.
			return Initial_SQLTableInstallData("", null, EditionName);
		}

		/// <summary>
		/// 7,2018/8/14-基础资料模块安装脚本整理[引用版本]
		/// </summary>
		/// <param name="SqlStr">SQL</param>
		/// <param name="InstallData">安装对象信息</param>
		/// <returns>操作结果</returns>
		public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)
		{
			// Replacing null with a new object lets the following line read TableID, TableName,
			// F_Cols and F_Val without a null reference exception.
			if (InstallData == null)
			{
				InstallData = new Initial_SQLTableInstallData();
			}

			string SQLString = string.Empty;
			// The generated insert/alter SQL comes first in the script.
			SQLString = InsertAndUpAlterToSql(InstallData.TableID, InstallData.TableName, InstallData.F_Cols, InstallData.F_Val);
			// Caller SQL is appended after the generated text, so it runs after it in the same
			// batch. A null SqlStr concatenates as an empty string and leaves the script
			// unchanged.
			SQLString += SqlStr;

			// The base receives the combined script together with the same InstallData instance
			// used to generate it.
			return base.Initial_SQLTableInstallData(SQLString, InstallData, EditionName);
		}
		#region 角色列表字段设置初始限制(用于列表中查询)

		/// <summary>
		///  148,2018/4/10- 角色列表字段设置初始限制(用于列表中查询)[引用版本]
		/// </summary>
		public override bool Initial_Belrator_UserLimitNew(string EditionName)
		{
			// A null extra list means only the six built-in records below are passed to the base.
			return Initial_Belrator_UserLimitNew(null, EditionName);
		}

		/// <summary>
		/// 148,2018/4/10- 角色列表字段设置初始限制(用于列表中查询)[引用版本]
		/// </summary>
		public bool Initial_Belrator_UserLimitNew(List<Initial_Belrator_UserLimitNewModel> TopCLimitList, string EditionName)
		{
			// Every field value except the creator fields comes from StringResources.GetText or
			// IntConstants.GetInt by numeric key. Changing a record means changing its keys, not
			// literal text.
			List<Initial_Belrator_UserLimitNewModel> UserList = new List<Initial_Belrator_UserLimitNewModel>();
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3190989),
				F_DepartmentId = StringResources.GetText(3206851),
				F_RoleId = StringResources.GetText(3206880),
				F_LimitType = IntConstants.GetInt(32144),
				F_ModuleId = IntConstants.GetInt(32148),
				F_ControllerId = IntConstants.GetInt(32152),
				F_ActionName = IntConstants.GetInt(32156),
				F_ChildrenType = IntConstants.GetInt(32160),
				F_Column = IntConstants.GetInt(32164),
				F_DataType = IntConstants.GetInt(32168),
				F_OrderByType = IntConstants.GetInt(32172),
				F_Where = IntConstants.GetInt(32176),
				F_Value = IntConstants.GetInt(32180),
				F_OrderNumber = IntConstants.GetInt(32184),
				F_Remark = IntConstants.GetInt(32188),
				F_Enabled = IntConstants.GetInt(32192),
				F_KeyValue = IntConstants.GetInt(32196),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// The second record shares its F_UserID key with the first and differs in department,
			// role and every integer key.
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3190989),
				F_DepartmentId = StringResources.GetText(3206907),
				F_RoleId = StringResources.GetText(3206958),
				F_LimitType = IntConstants.GetInt(32200),
				F_ModuleId = IntConstants.GetInt(32204),
				F_ControllerId = IntConstants.GetInt(32208),
				F_ActionName = IntConstants.GetInt(32212),
				F_ChildrenType = IntConstants.GetInt(32216),
				F_Column = IntConstants.GetInt(32220),
				F_DataType = IntConstants.GetInt(32224),
				F_OrderByType = IntConstants.GetInt(32228),
				F_Where = IntConstants.GetInt(32232),
				F_Value = IntConstants.GetInt(32236),
				F_OrderNumber = IntConstants.GetInt(32240),
				F_Remark = IntConstants.GetInt(32244),
				F_Enabled = IntConstants.GetInt(32248),
				F_KeyValue = IntConstants.GetInt(32252),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// This record and the next are the only two that set F_DefaultValue. The other four
			// leave it at the model's default.
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3206983),
				F_DepartmentId = StringResources.GetText(1651276),
				F_RoleId = StringResources.GetText(3207014),
				F_LimitType = IntConstants.GetInt(32256),
				F_ModuleId = IntConstants.GetInt(32260),
				F_ControllerId = IntConstants.GetInt(32264),
				F_ActionName = IntConstants.GetInt(32268),
				F_ChildrenType = IntConstants.GetInt(32272),
				F_Column = IntConstants.GetInt(32276),
				F_DataType = IntConstants.GetInt(32280),
				F_OrderByType = IntConstants.GetInt(32284),
				F_Where = IntConstants.GetInt(32288),
				F_Value = IntConstants.GetInt(32292),
				F_OrderNumber = IntConstants.GetInt(32296),
				F_Remark = IntConstants.GetInt(32300),
				F_Enabled = IntConstants.GetInt(32304),
				F_KeyValue = IntConstants.GetInt(32308),
				F_DefaultValue = IntConstants.GetInt(32312),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// This record shares its F_UserID key with the third and has its own department, role
			// and F_DefaultValue keys.
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3206983),
				F_DepartmentId = StringResources.GetText(1651305),
				F_RoleId = StringResources.GetText(3207025),
				F_LimitType = IntConstants.GetInt(32316),
				F_ModuleId = IntConstants.GetInt(32320),
				F_ControllerId = IntConstants.GetInt(32324),
				F_ActionName = IntConstants.GetInt(32328),
				F_ChildrenType = IntConstants.GetInt(32332),
				F_Column = IntConstants.GetInt(32336),
				F_DataType = IntConstants.GetInt(32340),
				F_OrderByType = IntConstants.GetInt(32344),
				F_Where = IntConstants.GetInt(32348),
				F_Value = IntConstants.GetInt(32352),
				F_OrderNumber = IntConstants.GetInt(32356),
				F_Remark = IntConstants.GetInt(32360),
				F_Enabled = IntConstants.GetInt(32364),
				F_KeyValue = IntConstants.GetInt(32368),
				F_DefaultValue = IntConstants.GetInt(32372),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// Like the first two records, this one and the next omit F_DefaultValue. Their
			// F_UserID key matches the third and fourth records.
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3206983),
				F_DepartmentId = StringResources.GetText(3207034),
				F_RoleId = StringResources.GetText(3207061),
				F_LimitType = IntConstants.GetInt(32376),
				F_ModuleId = IntConstants.GetInt(32380),
				F_ControllerId = IntConstants.GetInt(32384),
				F_ActionName = IntConstants.GetInt(32388),
				F_ChildrenType = IntConstants.GetInt(32392),
				F_Column = IntConstants.GetInt(32396),
				F_DataType = IntConstants.GetInt(32400),
				F_OrderByType = IntConstants.GetInt(32404),
				F_Where = IntConstants.GetInt(32408),
				F_Value = IntConstants.GetInt(32412),
				F_OrderNumber = IntConstants.GetInt(32416),
				F_Remark = IntConstants.GetInt(32420),
				F_Enabled = IntConstants.GetInt(32424),
				F_KeyValue = IntConstants.GetInt(32428),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// Sixth and last built-in record. Its integer keys continue the same step-of-four
			// sequence used by the records above it.
			UserList.Add(new Initial_Belrator_UserLimitNewModel
			{
				F_UserID = StringResources.GetText(3206983),
				F_DepartmentId = StringResources.GetText(3207074),
				F_RoleId = StringResources.GetText(3207101),
				F_LimitType = IntConstants.GetInt(32432),
				F_ModuleId = IntConstants.GetInt(32436),
				F_ControllerId = IntConstants.GetInt(32440),
				F_ActionName = IntConstants.GetInt(32444),
				F_ChildrenType = IntConstants.GetInt(32448),
				F_Column = IntConstants.GetInt(32452),
				F_DataType = IntConstants.GetInt(32456),
				F_OrderByType = IntConstants.GetInt(32460),
				F_Where = IntConstants.GetInt(32464),
				F_Value = IntConstants.GetInt(32468),
				F_OrderNumber = IntConstants.GetInt(32472),
				F_Remark = IntConstants.GetInt(32476),
				F_Enabled = IntConstants.GetInt(32480),
				F_KeyValue = IntConstants.GetInt(32484),
				F_CreateUserId = "",
				F_CreateUserName = ""
			});
			// TopCList points to the same list object as UserList rather than a copy, so AddRange
			// below grows the built-in list itself.
			List<Initial_Belrator_UserLimitNewModel> TopCList = UserList;
			if (TopCLimitList != null)
			{
				// Caller records are appended after the six built-ins, so the base sees the
				// defaults first. Duplicates are not filtered here.
				TopCList.AddRange(TopCLimitList);
				// This clears only the local parameter. The caller's own list object and its
				// contents are not modified.
				TopCLimitList = null;
			}

			// The base gets the merged list. With no caller input, it contains exactly the six
			// records above.
			return base.Initial_Belrator_UserLimitNew(TopCList, EditionName);
		}
		#endregion

	}
}
