namespace BLL.Interface
{
    /// <summary>
    /// 返回状态
    /// </summary>
    public class LogicState
    {
        /// <summary>
        /// These are strings, so callers compare them as text: "1" or "0".
        /// </summary>
        public const string 成功 = "1";
        public const string 错误 = "0";
    }

    /// <summary>
    /// 返回的业务代码
    /// </summary>
    public class LogicCode
    {
        public const string _3401 = "3401";
        public const string _6655 = "6655";
        public const string _8475 = "8475";
        public const string _9090 = "9090";
        public const string _9692 = "9692";
        public const string _9696 = "9696";
        public const string _9845 = "9845";
        public const string _13146 = "13146";
    }

    /// <summary>
    /// 日报接口的状态、返回列名和错误号
    /// </summary>
    public class HashGlobal
    {
        /// <summary>
        /// Same values as LogicState, kept separate for the daily report interfaces.
        /// </summary>
        public const string 请求成功 = "1";
        public const string 请求失败 = "0";
        public const string 返回Column_recordType = "recordType";
        public const string 返回Column_pagingnum = "pagingnum";
        public const string 返回Column_pagingMessage = "pagingMessage";
        public const string 返回Column_recordList = "recordList";
        /// <summary>
        /// These ids prefix AddCatchLog entries, e.g. "Daily_SubmitDailyData: message".
        /// </summary>
        public const string Daily_SubmitDailyData_Error_id = "Daily_SubmitDailyData";
        public const string Daily_GetMyDailyReportOfOneDay_Error_id = "Daily_GetMyDailyReportOfOneDay";
        public const string Daily_GetOtherDailyOfOneDay_Error_id = "Daily_GetOtherDailyOfOneDay";
        public const string Daily_GetOneDailyData_Error_id = "Daily_GetOneDailyData";
        public const string Daily_GetDailyReport_Error_id = "Daily_GetDailyReport";
        public const string Daily_GetPersonDailyList_Error_id = "Daily_GetPersonDailyList";
    }

    /// <summary>
    /// 提示的语言范围
    /// </summary>
    public class ConstTransLate
    {
        public const string User = "User";
    }

    public class PromptMessage
    {
        public const string QueryS = "查询成功";
        public const string PDACLE = "PDA校验出错：";
        public const string PDAIE = "PDA接口异常";
    }

    public class AeiInterfaceString
    {
        /// <summary>
        /// Same "1"/"0" convention as LogicState.
        /// </summary>
        public const string AeiInterfaceSuccessCode = "1";
        public const string AeiInterfaceError = "0";
        public const string AeiInterfaceErrorResult = "接口异常：";
    }

    /// <summary>
    /// 商品图片和属性结果的列名
    /// </summary>
    public class LsPjson
    {
        public const string PTypeID = "PTypeID";
        /// <summary>
        /// Same column name as PTypeID; both constants must change together.
        /// </summary>
        public const string FieldPTypeID = "PTypeID";
        public const string FieldPic1 = "Pic1";
        public const string FieldPic2 = "Pic2";
        public const string ColorID = "ColorID";
        public const string ColorName = "ColorName";
        public const string SizeID = "SizeID";
        public const string SizeName = "SizeName";
        public const string ColorUseNum = "ColorUseNum";
        public const string SizeUseNum = "SizeUseNum";
        public const string TraitID = "TraitID";
        public const string TraitName = "TraitName";
        public const string isTopSale = "isTopSale";
    }

    public class LsJavascriptJson
    {
        public const string TotalRows = "TotalRows";
    }

    public class ASEnum
    {
        /// <summary>
        /// Integer flags, unlike the string states above.
        /// </summary>
        public const int True = 1;
        public const int False = 0;
    }

    public class ModelPublic
    {
        /// <summary>
        /// 单据已上传的标记
        /// </summary>
        public const string Belrator_BillIndexUploadYN = "Y";
    }
}
