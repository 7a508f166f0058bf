/*
 * Builds a read-only bundle of install-time strings: SQL value-list fragments, two identity
 * strings, a long list of option settings, and the display labels for bill and price types. A few
 * public static fields act as inputs. The constructor reads them once and folds them into private
 * instance fields, which get-only properties then expose. Callers must therefore assign those
 * statics before creating an instance, because a later change reaches only instances created
 * afterwards. Most option settings start as empty strings, a few are fixed words, and two are
 * chosen from Var_EditionName.
 */
namespace WELRENIX
{
    /// <summary>
    /// Each instance is a snapshot. Its private fields are filled only by the constructor, and the
    /// get-only properties only read them, so an instance's values never change after creation. The
    /// public static fields are shared by every instance and by any code that can see the class.
    /// They are inputs the constructor reads, not outputs. Two instances built from the same
    /// statics hold equal strings. Instances built before and after a static changes can disagree.
    /// </summary>
    public class Initial_SQLTableInstallData
    {
        public static string UserProductName = "示例商贸进销存";

        /// <summary>
        /// Input for both the SerVer and SqlProcedureVer results. The constructor wraps it in
        /// single quotes and appends a comma, so a value x becomes 'x', in each of them.
        /// </summary>
        public static string Var_SerVer = "";
        /// <summary>
        /// Input for SerEdition and SqlProcedureEdition, wrapped the same way as Var_SerVer.
        /// Because both results come from this one field, they always hold the same text within one
        /// instance.
        /// </summary>
        public static string Var_SerEdition = "";

        /// <summary>
        /// Read three times by the constructor. It is quoted into EditionType and compared with ==
        /// in the two edition-dependent choices. Those comparisons are ordinal and case-sensitive,
        /// so "ios" or " IOS" does not match "IOS" and falls through to the default branch. A null
        /// value matches none of the names and becomes an empty pair of quotes inside EditionType.
        /// </summary>
        public static string Var_EditionName = "";
        /// <summary>
        /// Inserted into the SqlDbs fragment with no quotes added, unlike the other Var_ inputs, so
        /// any quoting the fragment needs must already be in this value. With the empty default the
        /// fragment ends in two adjacent commas, because the separator after the marker and the
        /// final comma meet with nothing between them.
        /// </summary>
        public static string Var_SqlDbs = "";
        /// <summary>
        /// Wrapped in single quotes with a trailing comma to form RegisterHardWareInfo. With the
        /// empty default the result is two quotes followed by a comma.
        /// </summary>
        public static string Var_RegisterHardWareInfo = "";
        /// <summary>
        /// Copied into ReferencePriceType at construction. A null here yields an empty string
        /// there, because C# string concatenation treats null as empty.
        /// </summary>
        public static string RefPriceType = "";
        /// <summary>
        /// Private source of the BsDispatchModeSet value. No member of the class assigns it after
        /// this initializer, and outside code cannot reach it, so BsDispatchModeSet returns this
        /// literal for every instance. Changing that result means editing this initializer.
        /// </summary>
        private static string BsDispatchModeSetComment = "司机扫描条码,送货员确认回机"; 
        public static string BsDispatchModeSetCom = "";
        /// <summary>
        /// Label source for MoneyBill. With the empty default, MoneyBill is the only bill label
        /// that comes out empty, since every other label field is set from a fixed literal.
        /// </summary>
        public static string MoneyBillName = "";

        /// <summary>
        /// Copied into SetMeeting at construction. This is the only path by which that option gets
        /// anything other than an empty string.
        /// </summary>
        public static string Var_SetMeeting = ""; 

        /// <summary>
        /// Backing fields for the get-only properties further down. Each is assigned in the
        /// constructor, and no other member writes to it, which is what keeps an instance unchanged
        /// after creation.
        /// </summary>
        private string _RalmevelCustomizationTag;
        /// <summary>
        /// Identity strings built from UserProductName. The restore variant differs by an inserted
        /// _Restore part and its own numeric suffix.
        /// </summary>
        private string _ZtUnique;
        private string _ZtUnique_Restore;
        private string _SqlDbs;
        /// <summary>
        /// Shares the leading six spaces and quoted data-table marker with _SqlDbs, but unlike
        /// _SqlDbs it wraps its input, Var_EditionName, in single quotes before the trailing comma.
        /// </summary>
        private string _EditionType;
        /// <summary>
        /// Quoted single-value fragments that end in a comma. _SerVer and _SqlProcedureVer are
        /// built from one input, as are _SerEdition and _SqlProcedureEdition, so each pair holds
        /// equal text.
        /// </summary>
        private string _SerVer;
        private string _SerEdition;
        private string _SqlProcedureVer;
        private string _SqlProcedureEdition;
        /// <summary>
        /// _CopyRightShow embeds the product name current at construction. _LastTime is fixed text
        /// and is not derived from any clock.
        /// </summary>
        private string _CopyRightShow;
        private string _LastTime;
        /// <summary>
        /// These hold the exact words the constructor assigns rather than booleans, so any
        /// comparison against them has to match that text, including its case.
        /// </summary>
        private string _UserEditionType;
        private string _Zhekou;
        private string _DbDateTimer;
        private string _UploadMainImage;
        /// <summary>
        /// Holds the digit text 0 rather than a number, so it must be parsed before any numeric
        /// comparison.
        /// </summary>
        private string _UploadPTypeImageMaxKB;
        /// <summary>
        /// Quoted registration fragment with a trailing comma, built like _SerVer from its own
        /// static input.
        /// </summary>
        private string _RegisterHardWareInfo;
        /// <summary>
        /// Option settings from here through _KeyBoardShow start out as empty strings. The
        /// exceptions are _SetMeeting, _ReferencePriceType and _BsDispatchModeSet, which copy a
        /// static, and _AppCallBillScanBarType and _BillSubmitDraftOfGraspBillControl, which depend
        /// on the edition name.
        /// </summary>
        private string _TimeSpanSign;
        private string _AutoTrackB;
        private string _AutoTrackP;
        private string _AutoTrackK;
        private string _AutoTrackA;
        private string _AddBTypeAutoCodeOfSeed;
        private string _AddPTypeAutoCodeOfSeed;
        private string _UseProduceDate;
        private string _UseValidDate;
        private string _GraspCostMode;
        private string _LocationInterval;
        private string _LocationStayMeter;
        private string _LocationOfflineMinute;
        private string _SignStayMinute;
        private string _BillCreditLimitContainARAPTotal;
        private string _ARLimitControlIncludeDepositReceived;
        private string _LogRetentionDays;
        private string _DispatchPerformanceAllotWay;
        private string _DispatchPerformanceAllotDriverUserProRata;
        private string _DispatchPerformanceAllotDischargerUserProRata;
        private string _SystemYearColsedTime;
        private string _SystemRestoreTime;
        private string _ProductCode;
        private string _GraspPayBillIDAutoRefreshStatusTimeBucket;
        private string _GraspPayBillIDAutoRefreshStatusTimeInterval;
        private string _GraspPayBillIDAutoRefreshBeginDate;
        private string _GraspPayBillIDAutoRefreshNearlyDays;
        private string _DispatchToGenerateBillHeadSetDefault;
        private string _VolumeField;
        private string _WeightField;
        private string _VolumeMeasureUnit;
        private string _WeightMeasureUnit;
        private string _VolumeWeightOtherUnitFromBaseUnit;
        private string _BillHeadChoiceChangeRefreshPrice;
        private string _UsedMessagePush;
        private string _UsedAuditPlug_In;
        private string _UserPowerSale;
        private string _UserPowerSaleTel;
        private string _IfNewDataUpdate;
        private string _UserPower;
        private string _UnifyBTypeInfo;
        /// <summary>
        /// Takes its value from Var_SetMeeting when the instance is built.
        /// </summary>
        private string _SetMeeting;
        private string _UseSTypePrice;
        private string _IndependentPriceSTypeIDs;
        private string _AddBaseInfoAutoCode;
        private string _AddBTypeAutoCodeByHead;
        private string _AddPTypeAutoCodeByHead;
        private string _CheckBillSource;
        private string _CheckBillMustChoosePTypeEditQty;
        private string _CheckBillMustCompleteToSubmit;
        private string _BillCheckAllowExcess;
        private string _OrderBillCheckGenerateBillAutoAccount;
        private string _BillGatherWay;
        private string _SubmitBillMustLoginTime;
        private string _AfterBusinessAccountCannotSubmitBill;
        private string _SubmitDraftBillGoAudit;
        private string _BillAuditGoAccount;
        /// <summary>
        /// Takes its value from RefPriceType when the instance is built.
        /// </summary>
        private string _ReferencePriceType;
        private string _LoginValidate;
        private string _AppMustFromLogin;
        private string _AppLoginUserMode;
        private string _AppLoginBackgroundBanner;
        private string _AppLoginBackgroundLogo;
        private string _UseCarSales;
        private string _AppReportDisplayBigUnitPrice;
        private string _QueryReportAutoCostCalc;
        private string _ReceiptPattern;
        private string _UseRalmevelBillCode;
        private string _MultStock;
        private string _UseCargo;
        private string _StockPermissionsFailure;
        private string _DeliveryChooseStockOutOfControl;
        private string _OrderQueryBaseInfoOutOfControl;
        private string _GNumberPDate;
        private string _UseBatchByOrderBill;
        private string _SubmitBillStockOutAutoAssignBatch;
        private string _UniqueIsUsed;
        private string _UseBatchSerialFillUpType;
        private string _DefaultBillType;
        private string _SaleOrderCollectionToBill;
        private string _CollectionBillAutoAccount;
        /// <summary>
        /// The point settings are empty text. int.Parse on an empty string throws FormatException,
        /// so a numeric reader needs a fallback for the default.
        /// </summary>
        private string _QtyPoint;
        private string _PricePoint;
        private string _DiscountPoint;
        private string _TotalPoint;
        private string _UnitRatePoint;
        private string _UseBrandArApTotal;
        private string _UsedSideUnit;
        private string _GraspHHATypeAccountHasCostAType;
        private string _ATypeHasProfitAndLoss;
        private string _PermitCollectionExceedYSTotal;
        private string _BuyBillNeedOrderBill;
        private string _SaleBillNeedOrderBill;
        private string _CallBillAutoUseSourceBillEType;
        /// <summary>
        /// Edition-dependent text: 1 for three edition names and 0 for everything else.
        /// </summary>
        private string _AppCallBillScanBarType;
        private string _RedAccountMustTodayBill;
        private string _BillExplainAutoGenerate;
        private string _BillRedAccountWriteExplain;
        private string _SubmitBillSendMessageToAllUser;
        private string _SaleBillARTotalOverdueControl;
        private string _SaleBillARTotalLimitControl;
        private string _SaleOrderARTotalControlSameBySale;
        /// <summary>
        /// Edition-dependent word, chosen by whether the edition name is exactly WebApi.
        /// </summary>
        private string _BillSubmitDraftOfGraspBillControl;
        private string _BillSubmitOfInventoryControl;
        private string _BillSubmitOfInventoryControlType;
        private string _BillSubmitOfInventoryControlBillTypes;
        private string _BillSubmitVerifyBaseInfo;
        private string _BillSubmitVerifySourceBill;
        private string _BillTypeDistinguishPriceType;
        private string _UseBillTax;
        private string _BillTax;
        private string _BillPrintCount;
        private string _AllowSubmitBillOfNotStartUsing;
        private string _BillBodyDisplayPrice;
        private string _QrCodeAlipay;
        private string _QrCodeWeChat;
        private string _UnLineQian;
        private string _isHighModle;
        private string _isSortModle;
        private string _SubmitAutoSign;
        private string _PhotoBillSubmitAutoSign;
        private string _RangeDifference;
        private string _SignServiceMiniMinute;
        private string _UnplannedVisitOutOfControlServiceMiniMinute;
        private string _SaleReportPriceSet;
        private string _SaleReportPriceType;
        private string _UpdateBtypeIfPhoto;
        private string _ModifyBTypeAudit;
        private string _AddBTypeInfoNeedAudit;
        private string _AutoUpdateBTypeGps;
        private string _DispatchBillAutoAllocate;
        private string _BTypeSignOutNotControlDistance;
        private string _DispatchBillMode;
        private string _DispatchBillType;
        private string _DispatchWriteGraspBillField;
        private string _DispatchBillShowTotal;
        private string _DispatchBillModify;
        private string _DispatchGraspBeginDate;
        private string _DispatchImageSetting;
        private string _DispatchGenerateCollectionBillStatus;
        private string _DispatchCollectionAllowPreferential;
        private string _DispatchCollectionPreferentialBusineTypeID;
        private string _DispatchCollectionPreferentialBusineTypeName;
        private string _DispatchCollectionPreferentialATypeRecID;
        private string _DispatchCollectionPreferentialScope;
        private string _DispatchImageDisplay;
        private string _DispatchImageMustInput;
        private string _DispatchImageUploadToGrasp;
        private string _DispatchSignaturDisplay;
        private string _DispatchSignaturMustInput;
        private string _DispatchSignaturUploadToGrasp;
        private string _DispatchDeliveryChooseCar;
        private string _DispatchMode;
        /// <summary>
        /// Always equal to the private static BsDispatchModeSetComment literal.
        /// </summary>
        private string _BsDispatchModeSet;
        private string _DispatchWorkflow;
        private string _DispatchFunctionDefaultQueryDays;
        private string _DispatchSaleBackStatisticalWay;
        private string _UploadImageSeals;
        private string _CarInventoryByBillTypes;
        private string _BusinessReportByBillTypes;
        private string _BusinessReportDataSource;
        private string _BtypeList;
        private string _PhotoWaterMarkOfBillImageAndSignature;
        private string _PhotoWaterMarkOfProcessAudit;
        private string _PhotoWaterMarkOfDispatchBill;
        private string _PhotoWaterMarkOfMoneyApply;
        private string _PhotoWaterMarkOfBTypeAdd;
        private string _PhotoWaterMarkOfPhotoManage;
        private string _PhotoWaterMarkOfBaiduSign;
        private string _PhotoWaterMarkOfAttence;
        private string _PercentageBillTypes;
        private string _PercentageTotalField;
        private string _DisplayChargePTypeGenerateBillType;
        private string _DisplayPTypeOutGenerateBillType;
        private string _DefPriceID;
        private string _PayMoneyisBillTota;
        private string _BillCount;
        private string _BigDanwei;
        private string _GetBTypeETypeID;
        private string _AppUniqueIsUsedAuotoCheck;
        private string _BillMergeSamePType;
        private string _Immediateprice;
        /// <summary>
        /// An empty option value. It is a different field from _BTypePrice further down, which
        /// differs only in letter case and holds a price-type label.
        /// </summary>
        private string _BtypePrice;
        private string _ImmeDiateCount;
        private string _VirtualStock;
        private string _ClickToNewBill;
        private string _SameHint;
        private string _CountPrice;
        private string _KeepSelect;
        private string _OrderByDesc;
        private string _QieHuanUnit;
        private string _ScanPTypeEdit;
        private string _ScanQuickQty;
        private string _AddPTypeByChoiceToBillBody;
        private string _AddPTypeByScanToBillBody;
        private string _CarStockSubmit;
        private string _LastNum;
        private string _AppAddBaseInfoAutoCode;
        private string _PictureBillType;
        private string _PictureBillLande;
        private string _PictureBillLineNums;
        private string _CheckSameFrist;
        private string _BillCheckOnline;
        private string _KeyBoardShow;
        /// <summary>
        /// Bill-type display labels run from here to _MaintainBill. Each is a fixed literal in the
        /// constructor except _MoneyBill, which comes from MoneyBillName.
        /// </summary>
        private string _BuyOrder;
        private string _SaleOrder;
        private string _RequestBill;
        private string _CombinationSaleOrder;
        private string _QuotePriceBill;
        private string _MoveApplyBill;
        private string _Buy;
        private string _BuyBack;
        /// <summary>
        /// _Receive is exposed as GiveMeBill, and _Largess as GiveBill, so these property names do
        /// not match the fields they read.
        /// </summary>
        private string _Receive;
        private string _Sale;
        private string _SaleBack;
        private string _SaleBackChange;
        private string _Largess;
        private string _Retail;
        private string _PosRetail;
        private string _RetailBack;
        private string _CombinationSale;
        private string _QuickSaleBill;
        private string _ColligateSale;
        private string _SameMove;
        private string _DistinctMove;
        private string _StockCheck;
        private string _CargoCheck;
        private string _InstantStockCheck;
        private string _OtherInBill;
        private string _OtherOutBill;
        private string _STypeSameMove;
        private string _BorrowBill;
        private string _BorrowReturn;
        private string _LendBill;
        private string _LendReturn;
        private string _DisassembleBill;
        private string _LoseBill;
        private string _OverFlowBill;
        /// <summary>
        /// _STypeMoveBillOut and _STypeMoveBillIn are exposed as STypeMoveOutBill and
        /// STypeMoveInBill, with the word order swapped relative to the fields.
        /// </summary>
        private string _STypeMoveBillOut;
        private string _STypeMoveBillIn;
        private string _ApplyGoodsBill;
        private string _DeliveryBill;
        private string _DeliveryBackBill;
        private string _DeliveryCheckBill;
        private string _CusStockQty;
        private string _CustomerBill;
        private string _AgreementPriceBill;
        private string _DispatchBill;
        /// <summary>
        /// Audit-step labels for thirteen bill kinds, each with its own property of the same name.
        /// </summary>
        private string _SaleOrderCheck;
        private string _BuyOrderCheck;
        private string _SaleCheck;
        private string _SaleBackCheck;
        private string _BuyCheck;
        private string _BuyBackCheck;
        private string _SameMoveCheck;
        private string _DistinctMoveCheck;
        private string _GiveBillCheck;
        private string _RetailCheck;
        private string _RetailBackCheck;
        private string _OtherOutBillCheck;
        private string _OtherInBillCheck;
        /// <summary>
        /// Money-related labels. Only _MoneyBill in this group draws on a static input.
        /// </summary>
        private string _CollectionBill;
        private string _PayBill;
        private string _MoneyBill;
        private string _CashBill;
        private string _YuPayBill;
        private string _AccountCredence;
        private string _LendMoneyBill;
        private string _MoneyRefundBill;
        private string _OtherIncomeBill;
        private string _OtherCollectionBill;
        private string _YuCollectionBill;
        private string _MoveMoneyBill;
        private string _ARAddBill;
        private string _ARReduceBill;
        private string _APAddBill;
        private string _APReduceBill;
        /// <summary>
        /// Labels for the fill-in variants of six bill kinds.
        /// </summary>
        private string _SaleOrderFill;
        private string _BuyOrderFill;
        private string _BuyFill;
        private string _SaleFill;
        private string _SameMoveFill;
        private string _STypeMoveOutBillFill;
        private string _RalmevelMoneyBill;
        private string _RalmevelExchangePrizeBill;
        private string _RalmevelCarLoadBill;
        private string _MaintainBill;
        /// <summary>
        /// Price-type labels. Each is a fixed literal, and they are unrelated to the empty price
        /// options above that have similar names.
        /// </summary>
        private string _PromoPrice;
        private string _AgreementPrice;
        private string _PriceTrack;
        private string _BTypePrice;
        private string _DefaultPrice;

        /// <summary>
        /// Turns the current static inputs into this instance's fields in one pass. Every
        /// right-hand side is a literal, a concatenation or a conditional choice between literals.
        /// A C# concatenation never yields null, so after construction no property returns null,
        /// even when a static input is null. Values are copied at this moment, and later changes to
        /// the statics are not seen by this instance.
        /// </summary>
        public Initial_SQLTableInstallData()
        {
            // A literal equal to the default UserProductName but not linked to it.
            _RalmevelCustomizationTag = "示例商贸进销存";
            // A fixed prefix, the product name, then a fixed suffix. With UserProductName set to P
            // the result is RALMEVEL7UniqueStrP-35871.
            _ZtUnique = "RALMEVEL7UniqueStr" + UserProductName + "-35871";
            // Same shape as _ZtUnique, with _Restore placed before a different suffix. For a name
            // P it gives RALMEVEL7UniqueStrP_Restore-37164. After the shared prefix and name the
            // two tails already differ, so the two identity strings of one instance are never
            // equal.
            _ZtUnique_Restore = "RALMEVEL7UniqueStr" + UserProductName + "_Restore" + "-37164";

            // Value-list fragment that starts with six spaces and ends with a comma. It is the
            // quoted data-table marker followed by Var_SqlDbs as given. For example, if Var_SqlDbs
            // is 'a', the result is       'RALMEVEL7DataTable<name>','a',
            _SqlDbs = "      '" + "RALMEVEL7DataTable" + UserProductName + "'" + "," +
                                Var_SqlDbs + ",";

            // Uses the same leading marker as _SqlDbs, but wraps Var_EditionName in single quotes.
            // With name P and Var_EditionName set to IOS, the result is six spaces followed by
            // 'RALMEVEL7DataTableP','IOS',.
            _EditionType = "      '" + "RALMEVEL7DataTable" + UserProductName + "'" + "," +
                                "'" + Var_EditionName + "'" + ",";

            // Wraps Var_SerVer in quotes and adds a comma. A value x gives 'x', and a null or
            // empty value gives '',.
            _SerVer = "'" + Var_SerVer + "'" + ",";
            _SerEdition = "'" + Var_SerEdition + "'" + ",";

            // Built by the same expressions as _SerVer and _SerEdition. SqlProcedureVer therefore
            // always equals SerVer, and SqlProcedureEdition always equals SerEdition, within any
            // one instance.
            _SqlProcedureVer = "'" + Var_SerVer + "'" + ",";
            _SqlProcedureEdition = "'" + Var_SerEdition + "'" + ",";

            // Only the product-name part varies. The text before and after it is fixed.
            _CopyRightShow = "示例商贸进销存管理系统版权所有" + UserProductName + ".2022";
            // Fixed text. It is not computed from the current time, so it stays the same however
            // long the program runs.
            _LastTime = "Last Update Date is : 2016年6月2日";

            // Fixed words that do not depend on any static input, so every instance returns the
            // same values for these four.
            _UserEditionType = "OK";
            _Zhekou = "No";
            _DbDateTimer = "No";
            _UploadMainImage = "No";
            // Stored as the text 0, not as a number.
            _UploadPTypeImageMaxKB = "0";
            // Same quote-and-comma form as _SerVer, applied to Var_RegisterHardWareInfo.
            _RegisterHardWareInfo = "'" + Var_RegisterHardWareInfo + "'" + ",";

            // Empty starting values for the options below. Nothing in the class assigns them
            // again, so their properties return an empty string for every instance.
            _TimeSpanSign = "";
            _AutoTrackB = "";
            _AutoTrackP = "";
            _AutoTrackK = "";
            _AutoTrackA = "";
            _AddBTypeAutoCodeOfSeed = "";
            _AddPTypeAutoCodeOfSeed = "";
            _UseProduceDate = "";
            _UseValidDate = "";
            _GraspCostMode = "";
            _LocationInterval = "";
            _LocationStayMeter = "";
            _LocationOfflineMinute = "";
            _SignStayMinute = "";
            _BillCreditLimitContainARAPTotal = "";
            _ARLimitControlIncludeDepositReceived = "";
            _LogRetentionDays = "";
            _DispatchPerformanceAllotWay = "";
            _DispatchPerformanceAllotDriverUserProRata = "";
            _DispatchPerformanceAllotDischargerUserProRata = "";
            _SystemYearColsedTime = "";
            _SystemRestoreTime = "";
            _ProductCode = "";
            _GraspPayBillIDAutoRefreshStatusTimeBucket = "";
            _GraspPayBillIDAutoRefreshStatusTimeInterval = "";
            _GraspPayBillIDAutoRefreshBeginDate = "";
            _GraspPayBillIDAutoRefreshNearlyDays = "";
            _DispatchToGenerateBillHeadSetDefault = "";
            _VolumeField = "";
            _WeightField = "";
            _VolumeMeasureUnit = "";
            _WeightMeasureUnit = "";
            _VolumeWeightOtherUnitFromBaseUnit = "";
            _BillHeadChoiceChangeRefreshPrice = "";
            _UsedMessagePush = "";
            _UsedAuditPlug_In = "";

            _UserPowerSale = "";
            _UserPowerSaleTel = "";
            _IfNewDataUpdate = "";
            _UserPower = "";
            _UnifyBTypeInfo = "";
            // The empty strings on either side leave the value unchanged, so this equals
            // Var_SetMeeting. The one difference is that a null input becomes an empty string.
            _SetMeeting = "" + Var_SetMeeting + "";

            _UseSTypePrice = "";
            _IndependentPriceSTypeIDs = "";

            _AddBaseInfoAutoCode = "";
            _AddBTypeAutoCodeByHead = "";
            _AddPTypeAutoCodeByHead = "";

            _CheckBillSource = "";
            _CheckBillMustChoosePTypeEditQty = "";
            _CheckBillMustCompleteToSubmit = "";
            _BillCheckAllowExcess = "";
            _OrderBillCheckGenerateBillAutoAccount = "";
            _BillGatherWay = "";
            _SubmitBillMustLoginTime = "";
            _AfterBusinessAccountCannotSubmitBill = "";
            _SubmitDraftBillGoAudit = "";
            _BillAuditGoAccount = "";

            // Same copy pattern as _SetMeeting, taking RefPriceType.
            _ReferencePriceType = "" + RefPriceType + "";

            _LoginValidate = "";
            _AppMustFromLogin = "";
            _AppLoginUserMode = "";
            _AppLoginBackgroundBanner = "";
            _AppLoginBackgroundLogo = "";
            _UseCarSales = "";
            _AppReportDisplayBigUnitPrice = "";
            _QueryReportAutoCostCalc = "";
            _ReceiptPattern = "";
            _UseRalmevelBillCode = "";
            _MultStock = "";
            _UseCargo = "";
            _StockPermissionsFailure = "";
            _DeliveryChooseStockOutOfControl = "";

            _OrderQueryBaseInfoOutOfControl = "";
            _GNumberPDate = "";
            _UseBatchByOrderBill = "";
            _SubmitBillStockOutAutoAssignBatch = "";
            _UniqueIsUsed = "";
            _UseBatchSerialFillUpType = "";
            _DefaultBillType = "";
            _SaleOrderCollectionToBill = "";
            _CollectionBillAutoAccount = "";
            _QtyPoint = "";
            _PricePoint = "";
            _DiscountPoint = "";
            _TotalPoint = "";
            _UnitRatePoint = "";
            _UseBrandArApTotal = "";
            _UsedSideUnit = "";
            _GraspHHATypeAccountHasCostAType = "";
            _ATypeHasProfitAndLoss = "";
            _PermitCollectionExceedYSTotal = "";
            _BuyBillNeedOrderBill = "";
            _SaleBillNeedOrderBill = "";
            _CallBillAutoUseSourceBillEType = "";
            // Yields 1 only when Var_EditionName is exactly UAT, IOS or ANDROID. WebApi, an empty
            // name, null and lower-case ios all give 0.
            _AppCallBillScanBarType = (Var_EditionName == "UAT" || Var_EditionName == "IOS" || Var_EditionName == "ANDROID") ? "1" : "0";
            _RedAccountMustTodayBill = "";
            _BillExplainAutoGenerate = "";
            _BillRedAccountWriteExplain = "";
            _SubmitBillSendMessageToAllUser = "";
            _SaleBillARTotalOverdueControl = "";
            _SaleBillARTotalLimitControl = "";
            _SaleOrderARTotalControlSameBySale = "";
            // WebApi gives 允许. The middle test for UAT, IOS and ANDROID and the final fallback
            // both give 禁止. Every other edition name, including empty and null, therefore ends
            // with 禁止.
            _BillSubmitDraftOfGraspBillControl = (Var_EditionName == "WebApi") ? "允许" : (Var_EditionName == "UAT" || Var_EditionName == "IOS" || Var_EditionName == "ANDROID") ? "禁止" : "禁止";

            // The inventory-control group starts empty: the switch, its type and its bill-type
            // list alike.
            _BillSubmitOfInventoryControl = "";
            _BillSubmitOfInventoryControlType = "";
            _BillSubmitOfInventoryControlBillTypes = "";

            _BillSubmitVerifyBaseInfo = "";
            _BillSubmitVerifySourceBill = "";
            _BillTypeDistinguishPriceType = "";
            _UseBillTax = "";
            _BillTax = "";
            _BillPrintCount = "";

            _AllowSubmitBillOfNotStartUsing = "";
            _BillBodyDisplayPrice = "";
            _QrCodeAlipay = "";
            _QrCodeWeChat = "";
            _UnLineQian = "";
            _isHighModle = "";
            _isSortModle = "";
            _SubmitAutoSign = "";
            _PhotoBillSubmitAutoSign = "";
            _RangeDifference = "";
            _SignServiceMiniMinute = "";
            _UnplannedVisitOutOfControlServiceMiniMinute = "";

            _SaleReportPriceSet = "";
            _SaleReportPriceType = "";
            _UpdateBtypeIfPhoto = "";
            _ModifyBTypeAudit = "";
            _AddBTypeInfoNeedAudit = "";
            _AutoUpdateBTypeGps = "";

            _DispatchBillAutoAllocate = "";
            _BTypeSignOutNotControlDistance = "";
            _DispatchBillMode = "";
            _DispatchBillType = "";
            _DispatchWriteGraspBillField = "";
            _DispatchBillShowTotal = "";
            _DispatchBillModify = "";
            _DispatchGraspBeginDate = "";
            _DispatchImageSetting = "";
            _DispatchGenerateCollectionBillStatus = "";
            _DispatchCollectionAllowPreferential = "";
            _DispatchCollectionPreferentialBusineTypeID = "";
            _DispatchCollectionPreferentialBusineTypeName = "";
            _DispatchCollectionPreferentialATypeRecID = "";
            _DispatchCollectionPreferentialScope = "";
            _DispatchImageDisplay = "";
            _DispatchImageMustInput = "";
            _DispatchImageUploadToGrasp = "";
            _DispatchSignaturDisplay = "";
            _DispatchSignaturMustInput = "";
            _DispatchSignaturUploadToGrasp = "";
            _DispatchDeliveryChooseCar = "";
            _DispatchMode = "";
            // Same copy pattern as _SetMeeting, but the source is the private
            // BsDispatchModeSetComment, so the result is always that literal.
            _BsDispatchModeSet = "" + BsDispatchModeSetComment + "";
            _DispatchWorkflow = "";
            _DispatchFunctionDefaultQueryDays = "";
            _DispatchSaleBackStatisticalWay = "";

            _UploadImageSeals = "";
            _CarInventoryByBillTypes = "";
            _BusinessReportByBillTypes = "";
            _BusinessReportDataSource = "";
            _BtypeList = "";


            _PhotoWaterMarkOfBillImageAndSignature = "";
            _PhotoWaterMarkOfProcessAudit = "";
            _PhotoWaterMarkOfDispatchBill = "";
            _PhotoWaterMarkOfMoneyApply = "";
            _PhotoWaterMarkOfBTypeAdd = "";
            _PhotoWaterMarkOfPhotoManage = "";
            _PhotoWaterMarkOfBaiduSign = "";
            _PhotoWaterMarkOfAttence = "";

            _PercentageBillTypes = "";
            _PercentageTotalField = "";

            _DisplayChargePTypeGenerateBillType = "";
            _DisplayPTypeOutGenerateBillType = "";
            _DefPriceID = "";
            _PayMoneyisBillTota = "";
            _BillCount = "";
            _BigDanwei = "";
            _GetBTypeETypeID = "";
            _AppUniqueIsUsedAuotoCheck = "";
            _BillMergeSamePType = "";
            _Immediateprice = "";
            _BtypePrice = "";
            _ImmeDiateCount = "";
            _VirtualStock = "";
            _ClickToNewBill = "";
            _SameHint = "";
            _CountPrice = "";
            _KeepSelect = "";
            _OrderByDesc = "";
            _QieHuanUnit = "";
            _ScanPTypeEdit = "";
            _ScanQuickQty = "";
            _AddPTypeByChoiceToBillBody = "";
            _AddPTypeByScanToBillBody = "";
            _CarStockSubmit = "";
            _LastNum = "";
            _AppAddBaseInfoAutoCode = "";
            _PictureBillType = "";
            _PictureBillLande = "";
            _PictureBillLineNums = "";
            _CheckSameFrist = "";
            _BillCheckOnline = "";
            _KeyBoardShow = "";

            // Bill-type labels. These are fixed literals that no static input changes, so every
            // instance carries identical text here.
            _BuyOrder = "采购订单";
            _SaleOrder = "销售订单";
            _RequestBill = "要货单";
            _CombinationSaleOrder = "组合销售订单";
            _QuotePriceBill = "报价单";
            _MoveApplyBill = "移库申请单";
            _Buy = "采购单";
            _BuyBack = "采购退货单";
            _Receive = "收货单";
            _Sale = "销售单";
            _SaleBack = "销售退货单";
            _SaleBackChange = "销售退货变更单";
            _Largess = "赠送单";
            _Retail = "零售单";
            _PosRetail = "零售销售单";
            _RetailBack = "零售退单";
            _CombinationSale = "组合销售单";
            _QuickSaleBill = "快销单";
            _ColligateSale = "综合销售单";
            _SameMove = "同价移库";
            _DistinctMove = "差价移库";
            _StockCheck = "盘点单";
            _CargoCheck = "货位盘点单";
            _InstantStockCheck = "即时库存盘点单";
            _OtherInBill = "其他入库单";
            _OtherOutBill = "其他出库单";
            _STypeSameMove = "类型同价移库";
            _BorrowBill = "借货单";
            _BorrowReturn = "借货归还单";
            _LendBill = "出借单";
            _LendReturn = "出借归还单";
            _DisassembleBill = "拆卸单";
            _LoseBill = "报损单";
            _OverFlowBill = "报溢单";
            _STypeMoveBillOut = "类型移库单(转出)";
            _STypeMoveBillIn = "类型移库单(转入)";
            _ApplyGoodsBill = "申购单";
            _DeliveryBill = "送货单";
            _DeliveryBackBill = "退货入库单";
            _DeliveryCheckBill = "对账单";
            _CusStockQty = "客户单品数量单";
            _CustomerBill = "客户资料单";
            _AgreementPriceBill = "协议价格单";
            _DispatchBill = "派车单";
            _SaleOrderCheck = "销售订单审核";
            _BuyOrderCheck = "采购订单审核";
            _SaleCheck = "销售审核";
            _SaleBackCheck = "销售退货审核";
            _BuyCheck = "采购审核";
            _BuyBackCheck = "采购退货审核";
            _SameMoveCheck = "同价移库审核";
            _DistinctMoveCheck = "差价移库审核";
            _GiveBillCheck = "赠品单审核";
            _RetailCheck = "零售审核";
            _RetailBackCheck = "零售退单审核";
            _OtherOutBillCheck = "其他出库单审核";
            _OtherInBillCheck = "其他入库单审核";

            // Money bill labels. Only _MoneyBill below draws on a static.
            _CollectionBill = "收款单";
            _PayBill = "付款单";
            // Copy of MoneyBillName. With the empty default this label is empty, and a null name
            // also gives empty.
            _MoneyBill = "" + MoneyBillName + "";
            _CashBill = "收现金";
            _YuPayBill = "付预收款";
            _AccountCredence = "付款凭证";
            _LendMoneyBill = "出借资金单";
            _MoneyRefundBill = "退款单";
            _OtherIncomeBill = "其他收入单";
            _OtherCollectionBill = "其他付款单";
            _YuCollectionBill = "付预付款";
            _MoveMoneyBill = "账户间转款";
            _ARAddBill = "资金类账调增";
            _ARReduceBill = "资金类账调减";
            _APAddBill = "往来类账调增";
            _APReduceBill = "往来类账调减";



            // Labels for the fill-in variants of six bill kinds, followed by four more bill
            // labels.
            _SaleOrderFill = "销售订单填写";
            _BuyOrderFill = "采购订单填写";
            _BuyFill = "采购单填写";
            _SaleFill = "销售单填写";
            _SameMoveFill = "同价移库填写";
            _STypeMoveOutBillFill = "类型移库单(转出)填写";
            _RalmevelMoneyBill = "红包单";
            _RalmevelExchangePrizeBill = "兑奖单";
            _RalmevelCarLoadBill = "车辆装货单";
            _MaintainBill = "维护单";
            // Price-type labels. These are five fixed literals, the last of which is the default
            // price label.
            _PromoPrice = "促销价";
            _AgreementPrice = "协议价";
            _PriceTrack = "零售价";
            _BTypePrice = "往来单位价";
            _DefaultPrice = "默认";
        }

        /// <summary>
        /// Returns the constructor literal, which stays the same when UserProductName changes.
        /// </summary>
        public string RalmevelCustomizationTag
        {
            get
            {
                return _RalmevelCustomizationTag;
            }
        }


        /// <summary>
        /// Identity string fixed at construction. An instance keeps the product name that was
        /// current when it was created.
        /// </summary>
        public string ZtUnique
        {
            get
            {
                return _ZtUnique;
            }
        }


        /// <summary>
        /// Restore identity. For the same instance it is always distinct from ZtUnique.
        /// </summary>
        public string ZtUnique_Restore
        {
            get
            {
                return _ZtUnique_Restore;
            }
        }

        /// <summary>
        /// Returns the value-list fragment built from Var_SqlDbs at construction time, including
        /// its leading spaces and trailing comma.
        /// </summary>
        public string SqlDbs
        {
            get
            {
                return _SqlDbs;
            }
        }

        /// <summary>
        /// Returns the fragment holding the quoted edition name. Its leading spaces and ending
        /// comma are part of the value.
        /// </summary>
        public string EditionType
        {
            get
            {
                return _EditionType;
            }
        }

        /// <summary>
        /// The quotes and trailing comma are part of the returned text, so this is not the bare
        /// version string. For an input x it returns 'x',.
        /// </summary>
        public string SerVer
        {
            get
            {
                return _SerVer;
            }
        }

        /// <summary>
        /// Same form as SerVer, built from Var_SerEdition.
        /// </summary>
        public string SerEdition
        {
            get
            {
                return _SerEdition;
            }
        }

        /// <summary>
        /// Equal to SerVer for the same instance, because both fields come from one expression over
        /// Var_SerVer.
        /// </summary>
        public string SqlProcedureVer
        {
            get
            {
                return _SqlProcedureVer;
            }
        }

        /// <summary>
        /// Equal to SerEdition for the same instance, for the same reason.
        /// </summary>
        public string SqlProcedureEdition
        {
            get
            {
                return _SqlProcedureEdition;
            }
        }

        public string CopyRightShow
        {
            get
            {
                return _CopyRightShow;
            }
        }

        /// <summary>
        /// Fixed text, identical for every instance.
        /// </summary>
        public string LastTime
        {
            get
            {
                return _LastTime;
            }
        }

        /// <summary>
        /// Always returns OK, which the constructor sets unconditionally.
        /// </summary>
        public string UserEditionType
        {
            get
            {
                return _UserEditionType;
            }
        }

        /// <summary>
        /// Returns the word No, set unconditionally.
        /// </summary>
        public string Zhekou
        {
            get
            {
                return _Zhekou;
            }
        }

        public string DbDateTimer
        {
            get
            {
                return _DbDateTimer;
            }
        }

        public string UploadMainImage
        {
            get
            {
                return _UploadMainImage;
            }
        }

        /// <summary>
        /// Returns the text 0, which must be parsed before any size comparison.
        /// </summary>
        public string UploadPTypeImageMaxKB
        {
            get
            {
                return _UploadPTypeImageMaxKB;
            }
        }

        /// <summary>
        /// Quoted registration value with a trailing comma, in the same form as SerVer.
        /// </summary>
        public string RegisterHardWareInfo
        {
            get
            {
                return _RegisterHardWareInfo;
            }
        }

        /// <summary>
        /// Returns an empty string for every instance, as do the other properties whose fields the
        /// constructor sets to empty.
        /// </summary>
        public string TimeSpanSign
        {
            get
            {
                return _TimeSpanSign;
            }
        }

        public string AutoTrackB
        {
            get
            {
                return _AutoTrackB;
            }
        }

        public string AutoTrackP
        {
            get
            {
                return _AutoTrackP;
            }
        }

        public string AutoTrackK
        {
            get
            {
                return _AutoTrackK;
            }
        }

        public string AutoTrackA
        {
            get
            {
                return _AutoTrackA;
            }
        }

        public string AddBTypeAutoCodeOfSeed
        {
            get
            {
                return _AddBTypeAutoCodeOfSeed;
            }
        }

        public string AddPTypeAutoCodeOfSeed
        {
            get
            {
                return _AddPTypeAutoCodeOfSeed;
            }
        }

        public string UseProduceDate
        {
            get
            {
                return _UseProduceDate;
            }
        }

        public string UseValidDate
        {
            get
            {
                return _UseValidDate;
            }
        }

        public string GraspCostMode
        {
            get
            {
                return _GraspCostMode;
            }
        }

        /// <summary>
        /// Empty text, like the other location and sign timing values. No number or unit is stored,
        /// so a reader that parses it needs a fallback.
        /// </summary>
        public string LocationInterval
        {
            get
            {
                return _LocationInterval;
            }
        }

        public string LocationStayMeter
        {
            get
            {
                return _LocationStayMeter;
            }
        }

        public string LocationOfflineMinute
        {
            get
            {
                return _LocationOfflineMinute;
            }
        }

        public string SignStayMinute
        {
            get
            {
                return _SignStayMinute;
            }
        }

        /// <summary>
        /// Empty. It is not derived from UserProductName or from the identity strings.
        /// </summary>
        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }
        }

        /// <summary>
        /// The four auto-refresh settings in this run are all empty strings.
        /// </summary>
        public string GraspPayBillIDAutoRefreshStatusTimeBucket
        {
            get
            {
                return _GraspPayBillIDAutoRefreshStatusTimeBucket;
            }
        }

        public string GraspPayBillIDAutoRefreshStatusTimeInterval
        {
            get
            {
                return _GraspPayBillIDAutoRefreshStatusTimeInterval;
            }
        }

        public string GraspPayBillIDAutoRefreshBeginDate
        {
            get
            {
                return _GraspPayBillIDAutoRefreshBeginDate;
            }
        }

        public string GraspPayBillIDAutoRefreshNearlyDays
        {
            get
            {
                return _GraspPayBillIDAutoRefreshNearlyDays;
            }
        }

        public string DispatchToGenerateBillHeadSetDefault
        {
            get
            {
                return _DispatchToGenerateBillHeadSetDefault;
            }
        }

        public string VolumeField
        {
            get
            {
                return _VolumeField;
            }
        }

        public string WeightField
        {
            get
            {
                return _WeightField;
            }
        }

        public string VolumeMeasureUnit
        {
            get
            {
                return _VolumeMeasureUnit;
            }
        }

        public string WeightMeasureUnit
        {
            get
            {
                return _WeightMeasureUnit;
            }
        }

        public string VolumeWeightOtherUnitFromBaseUnit
        {
            get
            {
                return _VolumeWeightOtherUnitFromBaseUnit;
            }
        }

        public string BillHeadChoiceChangeRefreshPrice
        {
            get
            {
                return _BillHeadChoiceChangeRefreshPrice;
            }
        }

        public string UsedMessagePush
        {
            get
            {
                return _UsedMessagePush;
            }
        }

        public string UsedAuditPlug_In
        {
            get
            {
                return _UsedAuditPlug_In;
            }
        }

        /// <summary>
        /// Empty text rather than a date. DateTime.Parse on it would throw, so a reader must test
        /// for empty first.
        /// </summary>
        public string SystemYearColsedTime
        {
            get
            {
                return _SystemYearColsedTime;
            }
        }

        public string SystemRestoreTime
        {
            get
            {
                return _SystemRestoreTime;
            }
        }

        public string UserPowerSale
        {
            get
            {
                return _UserPowerSale;
            }
        }

        public string UserPowerSaleTel
        {
            get
            {
                return _UserPowerSaleTel;
            }
        }

        public string IfNewDataUpdate
        {
            get
            {
                return _IfNewDataUpdate;
            }
        }

        public string UserPower
        {
            get
            {
                return _UserPower;
            }
        }

        public string UnifyBTypeInfo
        {
            get
            {
                return _UnifyBTypeInfo;
            }
        }

        /// <summary>
        /// The only option near here that can be non-empty. It reflects Var_SetMeeting at
        /// construction time.
        /// </summary>
        public string SetMeeting
        {
            get
            {
                return _SetMeeting;
            }
        }

        public string UseSTypePrice
        {
            get
            {
                return _UseSTypePrice;
            }
        }

        public string IndependentPriceSTypeIDs
        {
            get
            {
                return _IndependentPriceSTypeIDs;
            }
        }

        public string AddBaseInfoAutoCode
        {
            get
            {
                return _AddBaseInfoAutoCode;
            }
        }

        public string AddBTypeAutoCodeByHead
        {
            get
            {
                return _AddBTypeAutoCodeByHead;
            }
        }

        public string AddPTypeAutoCodeByHead
        {
            get
            {
                return _AddPTypeAutoCodeByHead;
            }
        }

        /// <summary>
        /// The check-bill options from here down to BillCheckAllowExcess return empty strings.
        /// </summary>
        public string CheckBillSource
        {
            get
            {
                return _CheckBillSource;
            }
        }


        public string CheckBillMustChoosePTypeEditQty
        {
            get
            {
                return _CheckBillMustChoosePTypeEditQty;
            }
        }


        public string CheckBillMustCompleteToSubmit
        {
            get
            {
                return _CheckBillMustCompleteToSubmit;
            }
        }


        public string BillCheckAllowExcess
        {
            get
            {
                return _BillCheckAllowExcess;
            }
        }

        public string OrderBillCheckGenerateBillAutoAccount
        {
            get
            {
                return _OrderBillCheckGenerateBillAutoAccount;
            }
        }

        public string BillGatherWay
        {
            get
            {
                return _BillGatherWay;
            }
        }

        public string SubmitBillMustLoginTime
        {
            get
            {
                return _SubmitBillMustLoginTime;
            }
        }

        public string AfterBusinessAccountCannotSubmitBill
        {
            get
            {
                return _AfterBusinessAccountCannotSubmitBill;
            }
        }

        public string SubmitDraftBillGoAudit
        {
            get
            {
                return _SubmitDraftBillGoAudit;
            }
        }

        public string BillAuditGoAccount
        {
            get
            {
                return _BillAuditGoAccount;
            }
        }

        /// <summary>
        /// Reflects RefPriceType as it stood when the instance was created.
        /// </summary>
        public string ReferencePriceType
        {
            get
            {
                return _ReferencePriceType;
            }
        }

        public string LoginValidate
        {
            get
            {
                return _LoginValidate;
            }
        }

        public string AppMustFromLogin
        {
            get
            {
                return _AppMustFromLogin;
            }
        }

        public string AppLoginUserMode
        {
            get
            {
                return _AppLoginUserMode;
            }
        }

        public string AppLoginBackgroundBanner
        {
            get
            {
                return _AppLoginBackgroundBanner;
            }
        }

        public string AppLoginBackgroundLogo
        {
            get
            {
                return _AppLoginBackgroundLogo;
            }
        }

        public string UseCarSales
        {
            get
            {
                return _UseCarSales;
            }
        }

        public string AppReportDisplayBigUnitPrice
        {
            get
            {
                return _AppReportDisplayBigUnitPrice;
            }
        }

        public string QueryReportAutoCostCalc
        {
            get
            {
                return _QueryReportAutoCostCalc;
            }
        }

        public string ReceiptPattern
        {
            get
            {
                return _ReceiptPattern;
            }
        }

        public string UseRalmevelBillCode
        {
            get
            {
                return _UseRalmevelBillCode;
            }
        }

        public string MultStock
        {
            get
            {
                return _MultStock;
            }
        }

        public string StockPermissionsFailure
        {
            get
            {
                return _StockPermissionsFailure;
            }
        }

        public string OrderQueryBaseInfoOutOfControl
        {
            get
            {
                return _OrderQueryBaseInfoOutOfControl;
            }
        }

        public string GNumberPDate
        {
            get
            {
                return _GNumberPDate;
            }
        }

        public string UniqueIsUsed
        {
            get
            {
                return _UniqueIsUsed;
            }
        }

        public string UseBatchSerialFillUpType
        {
            get
            {
                return _UseBatchSerialFillUpType;
            }
        }

        public string DefaultBillType
        {
            get
            {
                return _DefaultBillType;
            }
        }

        public string SaleOrderCollectionToBill
        {
            get
            {
                return _SaleOrderCollectionToBill;
            }
        }

        public string CollectionBillAutoAccount
        {
            get
            {
                return _CollectionBillAutoAccount;
            }
        }

        /// <summary>
        /// Empty text. int.Parse would throw on it, so a numeric reader needs a default. The same
        /// holds for the other point properties.
        /// </summary>
        public string QtyPoint
        {
            get
            {
                return _QtyPoint;
            }
        }

        public string PricePoint
        {
            get
            {
                return _PricePoint;
            }
        }

        public string DiscountPoint
        {
            get
            {
                return _DiscountPoint;
            }
        }

        public string TotalPoint
        {
            get
            {
                return _TotalPoint;
            }
        }

        public string UseBrandArApTotal
        {
            get
            {
                return _UseBrandArApTotal;
            }
        }

        public string PermitCollectionExceedYSTotal
        {
            get
            {
                return _PermitCollectionExceedYSTotal;
            }
        }

        public string BuyBillNeedOrderBill
        {
            get
            {
                return _BuyBillNeedOrderBill;
            }
        }

        public string SaleBillNeedOrderBill
        {
            get
            {
                return _SaleBillNeedOrderBill;
            }
        }

        /// <summary>
        /// Returns the text 1 or 0 according to the edition name at construction. Compare it as
        /// text or parse it.
        /// </summary>
        public string AppCallBillScanBarType
        {
            get
            {
                return _AppCallBillScanBarType;
            }
        }

        public string UseCargo
        {
            get
            {
                return _UseCargo;
            }
        }

        public string RedAccountMustTodayBill
        {
            get
            {
                return _RedAccountMustTodayBill;
            }
        }

        public string BillExplainAutoGenerate
        {
            get
            {
                return _BillExplainAutoGenerate;
            }
        }

        public string BillRedAccountWriteExplain
        {
            get
            {
                return _BillRedAccountWriteExplain;
            }
        }

        public string SubmitBillSendMessageToAllUser
        {
            get
            {
                return _SubmitBillSendMessageToAllUser;
            }
        }

        public string UseBatchByOrderBill
        {
            get
            {
                return _UseBatchByOrderBill;
            }
        }

        public string SubmitBillStockOutAutoAssignBatch
        {
            get
            {
                return _SubmitBillStockOutAutoAssignBatch;
            }
        }

        public string SaleBillARTotalOverdueControl
        {
            get
            {
                return _SaleBillARTotalOverdueControl;
            }
        }

        public string SaleBillARTotalLimitControl
        {
            get
            {
                return _SaleBillARTotalLimitControl;
            }
        }

        public string SaleOrderARTotalControlSameBySale
        {
            get
            {
                return _SaleOrderARTotalControlSameBySale;
            }
        }

        public string UnitRatePoint
        {
            get
            {
                return _UnitRatePoint;
            }
        }

        public string BillTypeDistinguishPriceType
        {
            get
            {
                return _BillTypeDistinguishPriceType;
            }
        }

        public string UseBillTax
        {
            get
            {
                return _UseBillTax;
            }
        }

        public string BillTax
        {
            get
            {
                return _BillTax;
            }
        }

        public string UsedSideUnit
        {
            get
            {
                return _UsedSideUnit;
            }
        }

        public string ATypeHasProfitAndLoss
        {
            get
            {
                return _ATypeHasProfitAndLoss;
            }
        }

        public string BillPrintCount
        {
            get
            {
                return _BillPrintCount;
            }
        }

        public string QrCodeAlipay
        {
            get
            {
                return _QrCodeAlipay;
            }
        }

        public string QrCodeWeChat
        {
            get
            {
                return _QrCodeWeChat;
            }
        }

        /// <summary>
        /// Empty, like its companion type and bill-type-list properties.
        /// </summary>
        public string BillSubmitOfInventoryControl
        {
            get
            {
                return _BillSubmitOfInventoryControl;
            }
        }


        /// <summary>
        /// Returns 允许 only for the WebApi edition and 禁止 for every other edition name.
        /// </summary>
        public string BillSubmitDraftOfGraspBillControl
        {
            get
            {
                return _BillSubmitDraftOfGraspBillControl;
            }
        }

        public string BillSubmitOfInventoryControlBillTypes
        {
            get
            {
                return _BillSubmitOfInventoryControlBillTypes;
            }
        }

        public string BillSubmitVerifyBaseInfo
        {
            get
            {
                return _BillSubmitVerifyBaseInfo;
            }
        }



        public string BillSubmitVerifySourceBill
        {
            get
            {
                return _BillSubmitVerifySourceBill;
            }
        }


        public string BillSubmitOfInventoryControlType
        {
            get
            {
                return _BillSubmitOfInventoryControlType;
            }
        }


        public string AllowSubmitBillOfNotStartUsing
        {
            get
            {
                return _AllowSubmitBillOfNotStartUsing;
            }
        }

        public string BillCreditLimitContainARAPTotal
        {
            get
            {
                return _BillCreditLimitContainARAPTotal;
            }
        }

        public string ARLimitControlIncludeDepositReceived
        {
            get
            {
                return _ARLimitControlIncludeDepositReceived;
            }
        }

        public string LogRetentionDays
        {
            get
            {
                return _LogRetentionDays;
            }
        }

        public string DispatchPerformanceAllotWay
        {
            get
            {
                return _DispatchPerformanceAllotWay;
            }
        }

        public string DispatchPerformanceAllotDriverUserProRata
        {
            get
            {
                return _DispatchPerformanceAllotDriverUserProRata;
            }
        }

        public string DispatchPerformanceAllotDischargerUserProRata
        {
            get
            {
                return _DispatchPerformanceAllotDischargerUserProRata;
            }
        }

        public string GraspHHATypeAccountHasCostAType
        {
            get
            {
                return _GraspHHATypeAccountHasCostAType;
            }
        }

        public string DeliveryChooseStockOutOfControl
        {
            get
            {
                return _DeliveryChooseStockOutOfControl;
            }
        }

        public string BillBodyDisplayPrice
        {
            get
            {
                return _BillBodyDisplayPrice;
            }
        }

        public string CallBillAutoUseSourceBillEType
        {
            get
            {
                return _CallBillAutoUseSourceBillEType;
            }
        }


        public string UnLineQian
        {
            get
            {
                return _UnLineQian;
            }
        }

        public string IsHighModle
        {
            get
            {
                return _isHighModle;
            }
        }

        /// <summary>
        /// Exposes _isSortModle under a capitalised name.
        /// </summary>
        public string IsSortModle
        {
            get
            {
                return _isSortModle;
            }
        }

        public string SubmitAutoSign
        {
            get
            {
                return _SubmitAutoSign;
            }
        }

        public string PhotoBillSubmitAutoSign
        {
            get
            {
                return _PhotoBillSubmitAutoSign;
            }
        }

        public string RangeDifference
        {
            get
            {
                return _RangeDifference;
            }
        }

        public string SignServiceMiniMinute
        {
            get
            {
                return _SignServiceMiniMinute;
            }
        }

        public string UnplannedVisitOutOfControlServiceMiniMinute
        {
            get
            {
                return _UnplannedVisitOutOfControlServiceMiniMinute;
            }
        }

        public string SaleReportPriceSet
        {
            get
            {
                return _SaleReportPriceSet;
            }
        }

        public string SaleReportPriceType
        {
            get
            {
                return _SaleReportPriceType;
            }
        }

        public string UpdateBtypeIfPhoto
        {
            get
            {
                return _UpdateBtypeIfPhoto;
            }
        }

        public string ModifyBTypeAudit
        {
            get
            {
                return _ModifyBTypeAudit;
            }
        }

        public string AddBTypeInfoNeedAudit
        {
            get
            {
                return _AddBTypeInfoNeedAudit;
            }
        }

        public string AutoUpdateBTypeGps
        {
            get
            {
                return _AutoUpdateBTypeGps;
            }
        }

        /// <summary>
        /// Every dispatch option property returns an empty string except BsDispatchModeSet.
        /// </summary>
        public string DispatchBillAutoAllocate
        {
            get
            {
                return _DispatchBillAutoAllocate;
            }
        }

        public string BTypeSignOutNotControlDistance
        {
            get
            {
                return _BTypeSignOutNotControlDistance;
            }
        }

        public string DispatchBillMode
        {
            get
            {
                return _DispatchBillMode;
            }
        }

        public string DispatchBillType
        {
            get
            {
                return _DispatchBillType;
            }
        }

        public string DispatchWriteGraspBillField
        {
            get
            {
                return _DispatchWriteGraspBillField;
            }
        }

        public string DispatchBillModify
        {
            get
            {
                return _DispatchBillModify;
            }
        }

        public string DispatchBillShowTotal
        {
            get
            {
                return _DispatchBillShowTotal;
            }
        }

        public string DispatchGraspBeginDate
        {
            get
            {
                return _DispatchGraspBeginDate;
            }
        }

        public string DispatchImageSetting
        {
            get
            {
                return _DispatchImageSetting;
            }
        }

        public string DispatchGenerateCollectionBillStatus
        {
            get
            {
                return _DispatchGenerateCollectionBillStatus;
            }
        }

        public string DispatchCollectionAllowPreferential
        {
            get
            {
                return _DispatchCollectionAllowPreferential;
            }
        }

        public string DispatchCollectionPreferentialBusineTypeID
        {
            get
            {
                return _DispatchCollectionPreferentialBusineTypeID;
            }
        }

        public string DispatchCollectionPreferentialATypeRecID
        {
            get
            {
                return _DispatchCollectionPreferentialATypeRecID;
            }
        }

        public string DispatchCollectionPreferentialScope
        {
            get
            {
                return _DispatchCollectionPreferentialScope;
            }
        }

        public string DispatchImageDisplay
        {
            get
            {
                return _DispatchImageDisplay;
            }
        }

        public string DispatchImageMustInput
        {
            get
            {
                return _DispatchImageMustInput;
            }
        }

        public string DispatchImageUploadToGrasp
        {
            get
            {
                return _DispatchImageUploadToGrasp;
            }
        }

        public string DispatchSignaturDisplay
        {
            get
            {
                return _DispatchSignaturDisplay;
            }
        }

        public string DispatchSignaturMustInput
        {
            get
            {
                return _DispatchSignaturMustInput;
            }
        }

        public string DispatchSignaturUploadToGrasp
        {
            get
            {
                return _DispatchSignaturUploadToGrasp;
            }
        }

        public string DispatchDeliveryChooseCar
        {
            get
            {
                return _DispatchDeliveryChooseCar;
            }
        }

        public string DispatchMode
        {
            get
            {
                return _DispatchMode;
            }
        }

        /// <summary>
        /// Returns the BsDispatchModeSetComment literal. No static input can change it.
        /// </summary>
        public string BsDispatchModeSet
        {
            get
            {
                return _BsDispatchModeSet;
            }
        }

        public string DispatchWorkflow
        {
            get
            {
                return _DispatchWorkflow;
            }
        }

        public string DispatchFunctionDefaultQueryDays
        {
            get
            {
                return _DispatchFunctionDefaultQueryDays;
            }
        }

        public string DispatchSaleBackStatisticalWay
        {
            get
            {
                return _DispatchSaleBackStatisticalWay;
            }
        }


        public string UploadImageSeals
        {
            get
            {
                return _UploadImageSeals;
            }
        }

        public string CarInventoryByBillTypes
        {
            get
            {
                return _CarInventoryByBillTypes;
            }
        }

        public string BusinessReportByBillTypes
        {
            get
            {
                return _BusinessReportByBillTypes;
            }
        }

        public string BusinessReportDataSource
        {
            get
            {
                return _BusinessReportDataSource;
            }
        }

        public string BtypeList
        {
            get
            {
                return _BtypeList;
            }
        }

        /// <summary>
        /// The photo watermark settings are all empty strings.
        /// </summary>
        public string PhotoWaterMarkOfBillImageAndSignature
        {
            get
            {
                return _PhotoWaterMarkOfBillImageAndSignature;
            }
        }

        public string PhotoWaterMarkOfProcessAudit
        {
            get
            {
                return _PhotoWaterMarkOfProcessAudit;
            }
        }

        public string PhotoWaterMarkOfMoneyApply
        {
            get
            {
                return _PhotoWaterMarkOfMoneyApply;
            }
        }

        public string PhotoWaterMarkOfDispatchBill
        {
            get
            {
                return _PhotoWaterMarkOfDispatchBill;
            }
        }

        public string PhotoWaterMarkOfBTypeAdd
        {
            get
            {
                return _PhotoWaterMarkOfBTypeAdd;
            }
        }

        public string PhotoWaterMarkOfPhotoManage
        {
            get
            {
                return _PhotoWaterMarkOfPhotoManage;
            }
        }

        public string PhotoWaterMarkOfBaiduSign
        {
            get
            {
                return _PhotoWaterMarkOfBaiduSign;
            }
        }


        public string PhotoWaterMarkOfAttence
        {
            get
            {
                return _PhotoWaterMarkOfAttence;
            }
        }

        public string PercentageBillTypes
        {
            get
            {
                return _PercentageBillTypes;
            }
        }

        public string PercentageTotalField
        {
            get
            {
                return _PercentageTotalField;
            }
        }

        public string DisplayChargePTypeGenerateBillType
        {
            get
            {
                return _DisplayChargePTypeGenerateBillType;
            }
        }

        public string DisplayPTypeOutGenerateBillType
        {
            get
            {
                return _DisplayPTypeOutGenerateBillType;
            }
        }

        /// <summary>
        /// Empty option value. It is separate from DefaultPrice, which returns a price label.
        /// </summary>
        public string DefPriceID
        {
            get
            {
                return _DefPriceID;
            }
        }

        public string PayMoneyisBillTota
        {
            get
            {
                return _PayMoneyisBillTota;
            }
        }

        public string BillCount
        {
            get
            {
                return _BillCount;
            }
        }

        public string BigDanwei
        {
            get
            {
                return _BigDanwei;
            }
        }

        public string GetBTypeETypeID
        {
            get
            {
                return _GetBTypeETypeID;
            }
        }

        public string AppUniqueIsUsedAuotoCheck
        {
            get
            {
                return _AppUniqueIsUsedAuotoCheck;
            }
        }

        public string BillMergeSamePType
        {
            get
            {
                return _BillMergeSamePType;
            }
        }
        public string Immediateprice
        {
            get
            {
                return _Immediateprice;
            }
        }

        /// <summary>
        /// Returns an empty option value. BTypePrice further down differs only in letter case and
        /// returns a price-type label instead.
        /// </summary>
        public string BtypePrice
        {
            get
            {
                return _BtypePrice;
            }
        }


        public string ImmeDiateCount
        {
            get
            {
                return _ImmeDiateCount;
            }
        }

        public string VirtualStock
        {
            get
            {
                return _VirtualStock;
            }
        }

        public string ClickToNewBill
        {
            get
            {
                return _ClickToNewBill;
            }
        }

        public string SameHint
        {
            get
            {
                return _SameHint;
            }
        }


        public string CountPrice
        {
            get
            {
                return _CountPrice;
            }
        }


        public string KeepSelect
        {
            get
            {
                return _KeepSelect;
            }
        }

        public string OrderByDesc
        {
            get
            {
                return _OrderByDesc;
            }
        }


        public string QieHuanUnit
        {
            get
            {
                return _QieHuanUnit;
            }
        }

        public string ScanPTypeEdit
        {
            get
            {
                return _ScanPTypeEdit;
            }
        }


        public string ScanQuickQty
        {
            get
            {
                return _ScanQuickQty;
            }
        }


        public string AddPTypeByChoiceToBillBody
        {
            get
            {
                return _AddPTypeByChoiceToBillBody;
            }
        }


        public string AddPTypeByScanToBillBody
        {
            get
            {
                return _AddPTypeByScanToBillBody;
            }
        }

        public string CarStockSubmit
        {
            get
            {
                return _CarStockSubmit;
            }
        }

        public string LastNum
        {
            get
            {
                return _LastNum;
            }
        }

        public string AppAddBaseInfoAutoCode
        {
            get
            {
                return _AppAddBaseInfoAutoCode;
            }
        }

        public string PictureBillType
        {
            get
            {
                return _PictureBillType;
            }
        }

        public string PictureBillLande
        {
            get
            {
                return _PictureBillLande;
            }
        }

        public string PictureBillLineNums
        {
            get
            {
                return _PictureBillLineNums;
            }
        }

        public string CheckSameFrist
        {
            get
            {
                return _CheckSameFrist;
            }
        }

        public string BillCheckOnline
        {
            get
            {
                return _BillCheckOnline;
            }
        }

        public string KeyBoardShow
        {
            get
            {
                return _KeyBoardShow;
            }
        }

        /// <summary>
        /// Bill labels from here on are fixed literals and are identical in every instance.
        /// </summary>
        public string BuyOrder
        {
            get
            {
                return _BuyOrder;
            }
        }



        public string SaleOrder
        {
            get
            {
                return _SaleOrder;
            }
        }



        public string RequestBill
        {
            get
            {
                return _RequestBill;
            }
        }



        public string CombinationSaleOrder
        {
            get
            {
                return _CombinationSaleOrder;
            }
        }



        public string QuotePriceBill
        {
            get
            {
                return _QuotePriceBill;
            }
        }



        public string MoveApplyBill
        {
            get
            {
                return _MoveApplyBill;
            }
        }



        public string Buy
        {
            get
            {
                return _Buy;
            }
        }



        public string BuyBack
        {
            get
            {
                return _BuyBack;
            }
        }

        /// <summary>
        /// Returns _Receive. The name GiveMeBill does not match the field it reads.
        /// </summary>
        public string GiveMeBill
        {
            get
            {
                return _Receive;
            }
        }



        public string Sale
        {
            get
            {
                return _Sale;
            }
        }


        public string SaleBack
        {
            get
            {
                return _SaleBack;
            }
        }



        public string SaleBackChange
        {
            get
            {
                return _SaleBackChange;
            }
        }



        /// <summary>
        /// Returns _Largess. GiveBillCheck, by contrast, reads the field of the same name,
        /// _GiveBillCheck.
        /// </summary>
        public string GiveBill
        {
            get
            {
                return _Largess;
            }
        }



        public string Retail
        {
            get
            {
                return _Retail;
            }
        }



        public string PosRetail
        {
            get
            {
                return _PosRetail;
            }
        }


        public string RetailBack
        {
            get
            {
                return _RetailBack;
            }
        }



        public string CombinationSale
        {
            get
            {
                return _CombinationSale;
            }
        }



        public string QuickSaleBill
        {
            get
            {
                return _QuickSaleBill;
            }
        }



        public string ColligateSale
        {
            get
            {
                return _ColligateSale;
            }
        }



        public string SameMove
        {
            get
            {
                return _SameMove;
            }
        }



        public string DistinctMove
        {
            get
            {
                return _DistinctMove;
            }
        }


        public string StockCheck
        {
            get
            {
                return _StockCheck;
            }
        }




        public string CargoCheck
        {
            get
            {
                return _CargoCheck;
            }
        }




        public string InstantStockCheck
        {
            get
            {
                return _InstantStockCheck;
            }
        }




        public string OtherInBill
        {
            get
            {
                return _OtherInBill;
            }
        }



        public string OtherOutBill
        {
            get
            {
                return _OtherOutBill;
            }
        }

        public string STypeSameMove
        {
            get
            {
                return _STypeSameMove;
            }
        }


        public string BorrowBill
        {
            get
            {
                return _BorrowBill;
            }
        }


        public string BorrowReturn
        {
            get
            {
                return _BorrowReturn;
            }
        }



        public string LendBill
        {
            get
            {
                return _LendBill;
            }
        }



        public string LendReturn
        {
            get
            {
                return _LendReturn;
            }
        }



        public string DisassembleBill
        {
            get
            {
                return _DisassembleBill;
            }
        }



        public string LoseBill
        {
            get
            {
                return _LoseBill;
            }
        }

        public string OverFlowBill
        {
            get
            {
                return _OverFlowBill;
            }
        }



        /// <summary>
        /// Returns _STypeMoveBillOut. The word order differs between the property and the field.
        /// </summary>
        public string STypeMoveOutBill
        {
            get
            {
                return _STypeMoveBillOut;
            }
        }



        /// <summary>
        /// Returns _STypeMoveBillIn, with the same word-order difference as STypeMoveOutBill.
        /// </summary>
        public string STypeMoveInBill
        {
            get
            {
                return _STypeMoveBillIn;
            }
        }


        public string ApplyGoodsBill
        {
            get
            {
                return _ApplyGoodsBill;
            }
        }


        public string DeliveryBill
        {
            get
            {
                return _DeliveryBill;
            }
        }


        public string DeliveryBackBill
        {
            get
            {
                return _DeliveryBackBill;
            }
        }


        public string DeliveryCheckBill
        {
            get
            {
                return _DeliveryCheckBill;
            }
        }



        public string CusStockQty
        {
            get
            {
                return _CusStockQty;
            }
        }



        public string CustomerBill
        {
            get
            {
                return _CustomerBill;
            }
        }



        public string AgreementPriceBill
        {
            get
            {
                return _AgreementPriceBill;
            }
        }



        public string DispatchBill
        {
            get
            {
                return _DispatchBill;
            }
        }



        public string SaleOrderCheck
        {
            get
            {
                return _SaleOrderCheck;
            }
        }



        public string BuyOrderCheck
        {
            get
            {
                return _BuyOrderCheck;
            }
        }




        public string SaleCheck
        {
            get
            {
                return _SaleCheck;
            }
        }



        public string SaleBackCheck
        {
            get
            {
                return _SaleBackCheck;
            }
        }



        public string BuyCheck
        {
            get
            {
                return _BuyCheck;
            }
        }



        public string BuyBackCheck
        {
            get
            {
                return _BuyBackCheck;
            }
        }



        public string SameMoveCheck
        {
            get
            {
                return _SameMoveCheck;
            }
        }



        public string DistinctMoveCheck
        {
            get
            {
                return _DistinctMoveCheck;
            }
        }


        public string GiveBillCheck
        {
            get
            {
                return _GiveBillCheck;
            }
        }



        public string RetailCheck
        {
            get
            {
                return _RetailCheck;
            }
        }



        public string RetailBackCheck
        {
            get
            {
                return _RetailBackCheck;
            }
        }


        public string OtherOutBillCheck
        {
            get
            {
                return _OtherOutBillCheck;
            }
        }



        public string OtherInBillCheck
        {
            get
            {
                return _OtherInBillCheck;
            }
        }





        public string CollectionBill
        {
            get
            {
                return _CollectionBill;
            }
        }




        public string PayBill
        {
            get
            {
                return _PayBill;
            }
        }



        /// <summary>
        /// The one bill label taken from a static input, MoneyBillName, and so the one that can be
        /// empty.
        /// </summary>
        public string MoneyBill
        {
            get
            {
                return _MoneyBill;
            }
        }


        public string CashBill
        {
            get
            {
                return _CashBill;
            }
        }


        public string YuPayBill
        {
            get
            {
                return _YuPayBill;
            }
        }



        public string AccountCredence
        {
            get
            {
                return _AccountCredence;
            }
        }



        public string LendMoneyBill
        {
            get
            {
                return _LendMoneyBill;
            }
        }



        public string MoneyRefundBill
        {
            get
            {
                return _MoneyRefundBill;
            }
        }



        public string OtherIncomeBill
        {
            get
            {
                return _OtherIncomeBill;
            }
        }



        public string OtherCollectionBill
        {
            get
            {
                return _OtherCollectionBill;
            }
        }



        public string YuCollectionBill
        {
            get
            {
                return _YuCollectionBill;
            }
        }



        public string MoveMoneyBill
        {
            get
            {
                return _MoveMoneyBill;
            }
        }



        public string ARAddBill
        {
            get
            {
                return _ARAddBill;
            }
        }



        public string ARReduceBill
        {
            get
            {
                return _ARReduceBill;
            }
        }



        public string APAddBill
        {
            get
            {
                return _APAddBill;
            }
        }



        public string APReduceBill
        {
            get
            {
                return _APReduceBill;
            }
        }





        public string SaleOrderFill
        {
            get
            {
                return _SaleOrderFill;
            }
        }



        public string BuyOrderFill
        {
            get
            {
                return _BuyOrderFill;
            }
        }




        public string BuyFill
        {
            get
            {
                return _BuyFill;
            }
        }



        public string SaleFill
        {
            get
            {
                return _SaleFill;
            }
        }




        public string SameMoveFill
        {
            get
            {
                return _SameMoveFill;
            }
        }



        public string STypeMoveOutBillFill
        {
            get
            {
                return _STypeMoveOutBillFill;
            }
        }




        /// <summary>
        /// The property name differs from its field: this returns _RalmevelMoneyBill.
        /// </summary>
        public string MoneyApplyBill
        {
            get
            {
                return _RalmevelMoneyBill;
            }
        }




        public string RalmevelExchangePrizeBill
        {
            get
            {
                return _RalmevelExchangePrizeBill;
            }
        }



        public string RalmevelCarLoadBill
        {
            get
            {
                return _RalmevelCarLoadBill;
            }
        }


        public string MaintainBill
        {
            get
            {
                return _MaintainBill;
            }
        }


        public string PromoPrice
        {
            get
            {
                return _PromoPrice;
            }
        }


        public string AgreementPrice
        {
            get
            {
                return _AgreementPrice;
            }
        }


        public string PriceTrack
        {
            get
            {
                return _PriceTrack;
            }
        }



        /// <summary>
        /// Price-type label. This is a different member from BtypePrice, which differs only in
        /// letter case and is empty.
        /// </summary>
        public string BTypePrice
        {
            get
            {
                return _BTypePrice;
            }
        }


        /// <summary>
        /// Default price label, a fixed literal.
        /// </summary>
        public string DefaultPrice
        {
            get
            {
                return _DefaultPrice;
            }
        }
    }
}
