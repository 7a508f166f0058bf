using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        #region 公共参数
        /// <summary>
        /// 综合单据拆分数据
        /// </summary>
        public partial class ColligateBillSplitDataModel
        {
            /// <summary>
            /// This holds the split-bill identifiers returned for a combined bill, with every field
            /// kept as a string.
            /// </summary>
            public string BillNumberID { get; set; }
            public string BillType { get; set; }
            public string VchCode { get; set; }
        }

        /// <summary>
        /// 综合销售单过账状态
        /// </summary>
        public partial class ColligateSaleDlyAccount
        {
            /// <summary>
            /// This holds the posting result for one document. ErrorMsg carries the failure text
            /// when posting did not succeed.
            /// </summary>
            public string BillType { get; set; }
            public string VchCode { get; set; }
            public string DraftState { get; set; }
            public string AccountState { get; set; }
            public string ErrorMsg { get; set; }
        }

        /// <summary>
        /// 接口公共参数
        /// </summary>
        public partial class PubInterModel
        {
            /// <summary>
            /// These are the shared connection and login fields that every request class derives
            /// from PubInterModel.
            /// </summary>
            public string EditionName { get; set; }
            public string ConnectionKey { get; set; }
            public string DbName { get; set; }
            public string CodeWord { get; set; }
            public string LoginID { get; set; }
            /// <summary>
            /// 序列化的数据访问参数（账套、版本等），业务层据此取数据访问对象
            /// </summary>
            public string JosnModel { get; set; }
        }
        #endregion

        #region 订单相关
        /// <summary>
        /// 订单里面的子表
        /// </summary>
        public class BillList
        {
            public BillList()
            {
                // OrderCode starts as an empty string rather than null. A row built in code with
                // no order code still carries a non-null value.
                OrderCode = string.Empty;
            }

            /// <summary>
            /// 主表ID
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 从表RowID(6位，可用1自动补充)
            /// </summary>
            public string DetailRowID { get; set; }

            /// <summary>
            /// 对拔入库编码
            /// </summary>
            public string KTypeID2_ { get; set; }

            /// <summary>
            /// 仓库编码
            /// </summary>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// This pairs with KTypeID2_. A RecID of 0 is the int default and cannot be told apart
            /// from an unset value.
            /// </summary>
            public int KTypeRecID2 { get; set; }
            /// <summary>
            /// The row's numeric warehouse key sits beside the string KTypeID_. It defaults to 0
            /// when not set.
            /// </summary>
            public int KTypeRecID { get; set; }

            /// <summary>
            /// 折扣
            /// </summary>
            public string PDADiscount { get; set; }

            /// <summary>
            /// 折后价
            /// </summary>
            public string PDADiscountPrice { get; set; }

            /// <summary>
            /// 税率
            /// </summary>
            public string TaxRate { get; set; }

            /// <summary>
            /// 含税单价
            /// </summary>
            public string TaxPrice { get; set; }

            /// <summary>
            /// 数据库计算  
            /// </summary>
            public string Total { get; set; }

            /// <summary>
            /// 数据库计算  
            /// </summary>
            public string DistTotal { get; set; }

            /// <summary>
            /// 数据库计算  
            /// </summary>
            public string Tax { get; set; }

            /// <summary>
            /// 数据库计算  
            /// </summary>
            public string TaxTotal { get; set; }

            /// <summary>
            /// 库存唯一辨码，从两个地方生产传入,telerikFrame1RootObject.BillList.stockuniqueid
            /// </summary>
            public string stockuniqueid { get; set; }

            /// <summary>
            /// 颜色编码
            /// </summary>
            public string ColorID { get; set; }

            /// <summary>
            /// 颜色名称
            /// </summary>
            public string ColorName { get; set; }

            /// <summary>
            /// 尺码编码
            /// </summary>
            public string SizeID { get; set; }

            /// <summary>
            /// 尺码
            /// </summary>
            public string SizeName { get; set; }

            /// <summary>
            /// 批次管理
            /// </summary>
            public string PTypeUseBatch { get; set; }

            /// <summary>
            /// 销售类型编码
            /// </summary>
            public string STypeID_ { get; set; }

            /// <summary>
            /// 原始单价, 如果传入该值，代表可修改商品单价
            /// </summary>
            public string PDAPrice { get; set; }

            /// <summary>
            /// 数量, 如果传入该值，代表可修改商品数量
            /// </summary>
            public string PDAQty { get; set; }

            /// <summary>
            /// 商品RecID, 但和PTypeID_ 传入一个即可 
            /// </summary>
            public int PTypeRecID { get; set; }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string PTypeCode { get; set; }

            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// 专柜编码
            /// </summary>
            public string PTypeUserCode { get; set; }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }

            /// <summary>
            /// 单位名称
            /// </summary>
            public string UintName { get; set; }

            /// <summary>
            /// 单位倍率
            /// </summary>
            public string UintRate { get; set; }

            /// <summary>
            /// 单位编码
            /// </summary>
            public string UnitID_ { get; set; }

            /// <summary>
            /// 商品数量
            /// </summary>
            public string UnitNum { get; set; }

            /// <summary>
            /// 单价
            /// </summary>
            public decimal UnitPrice { get; set; }

            /// <summary>
            /// 折扣率
            /// </summary>
            public decimal Discount { get; set; }

            /// <summary>
            /// 金额  - 新价格体系使用（前台只传入一组金额）
            /// </summary>
            public string BillDistPrice { get; set; }

            /// <summary>
            /// UnitDistPrice is a decimal, while BillDistPrice next to it is a string. Both are
            /// sent, and an unset decimal goes out as 0.
            /// </summary>
            public decimal UnitDistPrice { get; set; }

            /// <summary>
            /// 单据税率  - 新价格体系使用（前台只传入一组金额）
            /// </summary>
            public decimal BillTaxRate { get; set; }

            /// <summary>
            /// 单据含税单价  - 新价格体系使用（前台只传入一组金额）
            /// </summary>
            public string BillTaxPrice { get; set; }

            /// <summary>
            /// UnitTaxPrice is a decimal and defaults to 0, unlike the string BillTaxPrice, which
            /// defaults to null.
            /// </summary>
            public decimal UnitTaxPrice { get; set; }

            /// <summary>
            /// 批发价  - 新价格体系使用（前台只传入一组金额）
            /// </summary>
            public string BillPrice { get; set; }

            /// <summary>
            /// 数据库计算
            /// </summary>
            public string BillTotal { get; set; }

            /// <summary>
            /// 数据库计算
            /// </summary>
            public string BillDistTotal { get; set; }

            /// <summary>
            /// 数据库计算
            /// </summary>
            public string BillTax { get; set; }

            /// <summary>
            /// 数据库计算
            /// </summary>
            public string BillTaxTotal { get; set; }

            /// <summary>
            /// 批次编码   BillDetailBatch表  使用该字段
            /// </summary>
            public string GoodsBatchID { get; set; }

            /// <summary>
            /// 批次类型  BillDetailBatch表 待确认意义
            /// </summary>
            public string DetailType { get; set; }

            /// <summary>
            /// BillDetailBatch表 待确认意义
            /// </summary>
            public string UsedType { get; set; }

            /// <summary>
            /// 产品批号       BillDetailBatch表  使用该字段
            /// </summary>
            public string GoodsNumber { get; set; }

            /// <summary>
            /// 有效期        BillDetailBatch表  使用该字段
            /// </summary>
            public string ValidDate { get; set; }

            /// <summary>
            /// 成本价
            /// </summary>
            public string CostPrice { get; set; }

            /// <summary>
            /// 生产日期    BillDetailBatch表  使用该字段
            /// </summary>
            public string ProduceDate { get; set; }

            /// <summary>
            /// 序号
            /// </summary>
            public string Serial { get; set; }

            /// <summary>
            /// 规格 
            /// </summary>
            public string Goodsorder { get; set; }

            /// <summary>
            /// 传入来源订单ID , 消化订单使用
            /// </summary>
            public string OrderID { get; set; }

            /// <summary>
            /// 传入父的条码，
            /// </summary>
            public string ParBarcode { get; set; }

            /// <summary>
            /// 计算处理
            /// </summary>
            public string BillQty { get; set; }

            /// <summary>
            /// 传入原单位数量
            /// </summary>
            public string PackQty { get; set; }

            /// <summary>
            /// 从表货品特价
            /// </summary>
            public string PreferenTotal { get; set; }

            /// <summary>
            /// 待预留
            /// </summary>
            public string StockQty { get; set; }

            /// <summary>
            /// 品牌编码
            /// </summary>
            public string BrandTypeID { get; set; }

            /// <summary>
            /// 使用品牌编码可以赋值
            /// </summary>
            public string GroupPType { get; set; }

            /// <summary>
            /// 「若是有赋值」用来分组(如：品牌)
            /// </summary>
            public int GroupPTypeRecID { get; set; }

            /// <summary>
            /// 对应促销优惠单的UUID
            /// </summary>
            public string PromoUUID { get; set; }

            /// <summary>
            /// This sits beside PromoUUID. It is a plain string with no default, so it is null when
            /// not set.
            /// </summary>
            public string GroupUUID { get; set; }


            /// <summary>
            /// 现对应了电商单号
            /// </summary>
            public string OrderCode { get; set; }

            /// <summary>
            /// 货品BillState状态赋值
            /// </summary>
            public string CargoID { get; set; }
            /// <summary>
            /// This is the second cargo field beside CargoID, with no default.
            /// </summary>
            public string CargoID2 { get; set; }

            /// <summary>
            /// 核心，当有对应的价格类型价时，请传入对应的价格类型
            /// </summary>
            public string PriceType { get; set; }

            /// <summary>
            /// 电商订单单品唯一ID
            /// </summary>
            public string KWTypeID { get; set; }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string SaleItemID { get; set; }
            /// <summary>
            /// This is the display name matching SaleItemID.
            /// </summary>
            public string SaleItemName { get; set; }

            /// <summary>
            /// 辅助单位
            /// </summary>
            public string SideUnit { get; set; }

            /// <summary>
            /// 辅助单位倍率
            /// </summary>
            public string SideUnitRate { get; set; }

            /// <summary>
            /// 辅助单位数量
            /// </summary>
            public string SideUnitQty { get; set; }

            /// <summary>
            /// 对拔入库基本数量 , 冗余字段必须传，并且要对应主单位和税额方式得出的数量正确
            /// </summary>
            public string SourceBaseQty { get; set; }

            /// <summary>
            /// 对拔入库基本成本价 (如果不是内含税设置传 子表税率为 0)，
            /// </summary>
            public string InputBaseCostPrice { get; set; }

            /// <summary>
            /// 对拔入库单位成本价 , 必须传并且要对应主单位和当前的膺福成本价
            /// </summary>
            public string InputUnitCostPrice { get; set; }

            /// <summary>
            /// This has no default and no documented meaning here. It is sent as supplied.
            /// </summary>
            public string PTypeSource { get; set; }
        }

        /// <summary>
        /// 关联到 wxworkadd 表，进销存的单据关联
        /// </summary>
        public class BelratorBillInput : BillIndex
        {
            /// <summary>
            /// The detail rows, payment rows and images all start as null, because this class gives
            /// them no default.
            /// </summary>
            public List<BillList> Detail { get; set; }

            public List<BillPayList> BillPay { get; set; }

            public List<BillImageData> ImageData { get; set; }
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        public class BillIndex
        {
            /// <summary>
            /// This defaults to an empty string, so an unset comment is sent as "" rather than
            /// null.
            /// </summary>
            public string Comment { get; set; } = "";// 微信作业单的备注，

            /// <summary>
            /// The numeric and string sale-type keys are kept side by side. The int versions
            /// default to 0 when not set.
            /// </summary>
            public int STypeRecID { get; set; }
            public int STypeRecID2 { get; set; }

            /// <summary>
            /// 销售类型编码
            /// </summary>
            public string STypeID_ { get; set; }
            public string STypeID2_ { get; set; }

            /// <summary>
            /// 不使用设为空
            /// </summary>
            public string ImgIn { get; set; }

            //USER ID
            public string LoginId { get; set; }

            /// <summary>
            /// 用户名
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 固定传 0 即可
            /// </summary>
            public string BarterType { get; set; }

            /// <summary>
            /// 送货单、退货单、信息登记专用属性，默认0，该属性会在从表的Comment里重复显示
            /// </summary>
            public string PrintCount { get; set; }

            /// <summary>
            /// 供应商代码 
            /// </summary>
            public string BTypeCode { get; set; }

            /// <summary>
            /// 供应商编码 
            /// </summary>
            public string BTypeID_ { get; set; }

            /// <summary>
            /// This is the numeric key beside BTypeID_ and defaults to 0.
            /// </summary>
            public int BTypeRecID { get; set; }

            /// <summary>
            /// 供应商名称
            /// </summary>
            public string BTypeName { get; set; }

            /// <summary>
            /// 查询单据开始时间,服务端过滤
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 查询单据截止时间,服务端过滤
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            public string BillCode { get; set; }

            /// <summary>
            /// Guid值
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 单据类型 
            /// </summary>
            public string BillTypeID { get; set; }

            /// <summary>
            /// 送货方式代码
            /// </summary>
            public int DTypeRecID { get; set; }
            /// <summary>
            /// This is the string form of the delivery-method key beside DTypeRecID.
            /// </summary>
            public string DTypeID_ { get; set; }

            /// <summary>
            /// 员工代码/id
            /// </summary>
            public int ETypeRecID { get; set; }
            /// <summary>
            /// This is the string form of the employee key beside ETypeRecID.
            /// </summary>
            public string ETypeID_ { get; set; }

            /// <summary>
            /// 对拔入库  仓库代码
            /// </summary>
            public int KTypeRecID2 { get; set; }
            /// <summary>
            /// This is the main warehouse numeric key. KTypeRecID2 above it is the key for the
            /// second warehouse.
            /// </summary>
            public int KTypeRecID { get; set; }

            /// <summary>
            /// 对拔入库  仓库编码 
            /// </summary>
            public string KTypeID2_ { get; set; }
            /// <summary>
            /// 仓库编码
            /// </summary>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// 是否加载历史价格（读取供应商商品）
            /// </summary>
            public string PriceTrack { get; set; }

            /// <summary>
            /// 当前USER 操作员名称
            /// </summary>
            public string UserFullName { get; set; }

            /// <summary>
            /// 用户类型ID
            /// </summary>
            public string UserTypeID { get; set; }

            /// <summary>
            /// 当前 日期格式化
            /// </summary>
            public string Logindate { get; set; }

            /// <summary>
            /// 配送费结算
            /// </summary>
            public string DlySumTotal { get; set; }

            /// <summary>
            /// The amount is carried as a string, like the other money fields in this header.
            /// </summary>
            public string PreferenceMoney { get; set; }

            public string PayATypeID_ { get; set; }

            public string PayATypeName { get; set; }

            public string PayMoney { get; set; }

            /// <summary>
            /// 总数量
            /// </summary>
            public string sumQty { get; set; }

            /// <summary>
            /// 总计
            /// </summary>
            public string sumTotal { get; set; }

            /// <summary>
            /// 收获差异调整
            /// </summary>
            public string CargoAdjust { get; set; }

            /// <summary>
            /// 订单号
            /// </summary>
            public string OrderCode { get; set; }

            /// <summary>
            /// This has no default and is null when not set.
            /// </summary>
            public string VipCardID { get; set; }

            /// <summary>
            /// 是否是DEALER
            /// </summary>
            public string isDEALER { get; set; }

            /// <summary>
            /// 签名图片
            /// </summary>
            public string BillImage { get; set; }
            /// <summary>
            /// These are extra image slots beside BillImage, with no default value.
            /// </summary>
            public string BillImage2 { get; set; }
            public string BillImage3 { get; set; }

            /// <summary>
            /// 签名图片
            /// </summary>
            public string BillSignature { get; set; }


            /// <summary>
            /// 目标单主键
            /// </summary>
            public string IfEditBill { get; set; }

            /// <summary>
            /// 不使用设 为空  
            /// </summary>
            public string PosID { get; set; }

            /// <summary>
            /// 签收，审核 货品signature
            /// </summary>
            public string CargoID { get; set; }
            public string CargoName { get; set; }
            public string CargoID2 { get; set; }
            public string CargoName2 { get; set; }

            /// <summary>
            /// 装卸明细对应字段
            /// </summary>
            public string DlyAccount { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 不使用设 为空   
            /// </summary>
            public string PHID { get; set; }

            /// <summary>
            /// 选填
            /// </summary>
            public string BusineTypeID { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string FillType { get; set; }

            /// <summary>
            /// 服务单据退货 赠送确定赋值
            /// </summary>
            public string SaleBackPreferential { get; set; }

            /// <summary>
            /// 应收退款确定
            /// </summary>
            public string CollectionPreferential { get; set; }

            /// <summary>
            /// 单据检查和服务端返回
            /// </summary>
            public string BillCheckCode { get; set; }

            /// <summary>
            /// 服务端控制处理(销售出库单使用，不使用该功能请不要赋值,防止赋错会导致用户无法录入订单)
            /// </summary>
            public string CheckisAccountBill { get; set; }

            /// <summary>
            /// 定位，可选
            /// </summary>
            public string LodeID { get; set; }

            /// <summary>
            /// 修改单和拔单系统印用
            /// </summary>
            public string EditBillID { get; set; }

            /// <summary>
            /// 发货地 收货单作 收获地
            /// </summary>
            public string TitleName { get; set; }

            /// <summary>
            /// 检针控制单据使用（凭证，白坯成品等）
            /// </summary>
            public string UserField1 { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string UserField2 { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string UserField3 { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string UserField4 { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string UserField5 { get; set; }

            /// <summary>
            /// 不使用设 为空
            /// </summary>
            public string UserField6 { get; set; }

            /// <summary>
            /// 派发日期
            /// </summary>
            public string DispatchDate { get; set; }

            /// <summary>
            /// 派发人
            /// </summary>
            public string DispatchUserID { get; set; }

            /// <summary>
            /// 对应 客户AppID
            /// </summary>
            public string SignByWorkBenchID { get; set; }

            /// <summary>
            /// 有无核销
            /// </summary>
            public string HasGraspPay { get; set; }

            /// <summary>
            /// 外部ERP中控制的单据ID
            /// </summary>
            public string TradeBillID { get; set; }

            /// <summary>
            /// The creation time is carried as a string, in whatever format the sender uses.
            /// </summary>
            public string CreateTime { get; set; }

            /// <summary>
            /// 开始时间
            /// </summary>
            public string BillTimeBegin { get; set; }

            /// <summary>
            /// 结束时间
            /// </summary>
            public string BillTimeEnd { get; set; }

            /// <summary>
            /// 开始结算时间
            /// </summary>
            public string AccountTimeBegin { get; set; }

            /// <summary>
            /// 结算结束时间
            /// </summary>
            public string AccountTimeEnd { get; set; }

            /// <summary>
            /// 配送价格类型
            /// </summary>
            public string DeliveryPriceType { get; set; }


            /// <summary>
            /// 配送价格名称
            /// </summary>
            public string DeliveryPriceName { get; set; }

            /// <summary>
            /// 配送费，优惠调整费
            /// </summary>
            public string CostDelivery { get; set; }

            /// <summary>
            /// 作业模式。固定三种情况。1 可返商品，2可返商品类， 3全返
            /// </summary>
            public string BackPTypeMode { get; set; }

            /// <summary>
            /// 当作业模式选择全返或商品类返回的时候，必须传入所选择的商品类编码集合。用英文 ","隔开 (如： 200,201,202)。
            /// </summary>
            public string BackPTypeItems { get; set; }

            /// <summary>
            /// 订单来源(1001:蓝鲸,1002:美团,1003:京东,1004:百度外卖,1005:饿了么,1006:淘宝,1008SYX,1009KOUBEILINFO,1010FUPINSYX11001MEITU,1012JINGDONGDONG,1013BAIDUDONGDONG,1014ELEMEDONGDONG,1015TAOBAODONGDONG,1016HEMA,1017YUNMENFUNIU,1018HEMADONGDONG
            /// </summary>
            public string BillSource { get; set; }

            /// <summary>
            /// 约定单据ID(用于销售出库单转销售订单)
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 提交次数 用于解决提交订单消耗时间过长，重复提交订单问题
            /// </summary>
            public string SubmitTimes { get; set; }
        }
        #endregion

        #region  基础类和销售订单提交验证返回值处理

        /// <summary>
        /// 检测控制项
        /// </summary>
        public class SubmitCheckControlItem
        {
            //是否需要添加信誉值控制单据提交，并在MsgData 输出提示到界面
            /// <summary>
            /// PXZBECK
            /// </summary>
            public string ControlItem { get; set; }

            /// <summary>
            /// 预警、阻止
            /// </summary>
            public string ControlWay { get; set; }

            /// <summary>
            /// dokect 可提交，forbid 不可提交
            /// </summary>
            public string ControlBillSubmitType { get; set; }

            /// <summary>
            /// 检查显示数据类型
            /// </summary>
            public string CheckShowDataType { get; set; }

            /// <summary>
            /// 零成本并且是零价格提示具体商品用
            /// </summary>
            private IList<BillOutZeroCostPricePTypeList> _BillOutZeroCostPricePTypeList;
            /// <summary>
            /// Read-only use never sees null: the getter creates and keeps an empty list on first
            /// access. Assigning null resets it, and the next read returns a new empty list.
            /// </summary>
            public IList<BillOutZeroCostPricePTypeList> BillOutZeroCostPricePTypeList { get { if (this._BillOutZeroCostPricePTypeList == null) this._BillOutZeroCostPricePTypeList = new List<BillOutZeroCostPricePTypeList>(); return this._BillOutZeroCostPricePTypeList; } set { this._BillOutZeroCostPricePTypeList = value; } }

            private List<MsgDatas> _MsgDataList;
            /// <summary>
            /// 检查信息
            /// </summary>
            public List<MsgDatas> MsgDataList
            {
                // When the server omits this list or sends null, readers get an empty list instead
                // of null, so callers can loop over it without a null check.
                get { if (this._MsgDataList == null) this._MsgDataList = new List<MsgDatas>(); return this._MsgDataList; }
                // Assigning null is allowed and makes the next get create a new empty list. The
                // reference passed in is stored as it is.
                set { this._MsgDataList = value; }
            }
            /// <summary>
            /// 是否有异常（"true"/"false"）
            /// </summary>
            public string IsAbnormal { get; set; }
        }

        /// <summary>
        /// 零成本并且是零价格提示具体商品用
        /// </summary>
        public class BillOutZeroCostPricePTypeList
        {
            /// <summary>
            /// These name the warehouse and product of one line that has both zero cost and zero
            /// price.
            /// </summary>
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
        }


        /// <summary>
        /// 提示信息
        /// </summary>
        public class MsgDatas
        {
            /// <summary>
            /// 提示信息字符串
            /// </summary>
            public string MsgData { get; set; }
        }

        #endregion

        #region 验证传入的Bill对象
        /// <summary>
        /// 从表改单查询提交时，验证源单、从表编码
        /// </summary>
        public class SubmitBillStatusVerifyMode : PubInterModel
        {
            /// <summary>
            /// 单据头
            /// </summary>
            public SubmitBillBillndex Billndex { get; set; }

            /// <summary>
            /// 单据体
            /// </summary>
            public List<SubmitBillBody> BillBody { get; set; }

            /// <summary>
            /// 选填： 传入 BillBody 时，则检查 BillBody.KTypeID_ 在系统中是否存在，若不存在则返回报错提示；无 BillBody 时，则检测 Billndex.KTypeID_，不存在则返回报错提示；若不存在，则跳过检测仓库ID
            /// </summary>
            public string BillTag { get; set; }
        }

        /// <summary>
        /// 控制的头
        /// </summary>
        public class SubmitBillBillndex
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 改单的目标单ID
            /// </summary>
            public string EditBillID { get; set; }

            /// <summary>
            /// 改单的目标单的代码
            /// </summary>
            public string BillCode { get; set; }
        }

        /// <summary>
        /// 主表体
        /// </summary>
        public class SubmitBillBody
        {
            /// <summary>
            /// 从表ID
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 改单的目标单ID
            /// </summary>
            public string CallBillID { get; set; }

            /// <summary>
            /// 改单的目标单的代码
            /// </summary>
            public string CallBillCode { get; set; }

            /// <summary>
            /// 改单的目标单的从表ID
            /// </summary>
            public string CallDetailID { get; set; }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string PTypeCode { get; set; }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
        }

        /// <summary>
        /// 提交时检查改单章验证 通过 是否加章 方法
        /// </summary>
        public class SubmitBillStatusCheckException
        {
            /// <summary>
            /// This is the overall check result as returned by the server, kept as a string.
            /// </summary>
            public string BillStatusCheck { get; set; }

            /// <summary>
            /// This backing store is an auto-property rather than a field. The public property
            /// below only ever reads and writes it through its own getter and setter.
            /// </summary>
            private EditBillCheckData _EditBillCheckData { get; set; }
            public EditBillCheckData EditBillCheckData
            {
                get
                {
                    // The first read after construction, or after a null was assigned, creates an
                    // empty EditBillCheckData and keeps it, so this property never returns null.
                    if (this._EditBillCheckData == null) { this._EditBillCheckData = new EditBillCheckData(); return this._EditBillCheckData; }
                    else return this._EditBillCheckData;
                }
                // A null assigned here makes the next read create a new EditBillCheckData instead
                // of returning null.
                set { this._EditBillCheckData = value; }
            }

            private List<BillCallCheckData> _BillCallCheckData;
            /// <summary>
            /// Read-only use never sees null: a missing or null list becomes an empty list that is
            /// kept on the object.
            /// </summary>
            public List<BillCallCheckData> BillCallCheckData { get { if (this._BillCallCheckData == null) this._BillCallCheckData = new List<BillCallCheckData>(); return this._BillCallCheckData; } set { this._BillCallCheckData = value; } }


            private List<BillBodyCheckData> _BillBodyCheckData;
            /// <summary>
            /// Like BillCallCheckData, this list is created empty on first read, so later reads
            /// return the same instance.
            /// </summary>
            public List<BillBodyCheckData> BillBodyCheckData { get { if (this._BillBodyCheckData == null) this._BillBodyCheckData = new List<BillBodyCheckData>(); return this._BillBodyCheckData; } set { this._BillBodyCheckData = value; } }
            public string IsOperationError { get; set; }
            public string BillBackConfigName { get; set; }
            public string BillBackReasonContent { get; set; }
            public string BillBackReasonRecID { get; set; }
        }

        /// <summary>
        /// This is the header check result for the bill being edited.
        /// SubmitBillStatusCheckException always returns a non-null instance of it.
        /// </summary>
        public class EditBillCheckData
        {
            /// <summary>
            /// 改单单据ID
            /// </summary>
            public string EditBillID { get; set; }

            /// <summary>
            /// 是否加章（前面有用，已检查）
            /// </summary>
            public string EditBillStatusCheck { get; set; }
        }

        /// <summary>
        /// 改单的目标单对象
        /// </summary>
        public class BillCallCheckData
        {
            /// <summary>
            /// 改单的目标单ID
            /// </summary>
            public string CallBillID { get; set; }

            /// <summary>
            /// 改单的目标单的代码
            /// </summary>
            public string CallBillCode { get; set; }

            /// <summary>
            /// 该档是否一致，一致则可以提交 
            /// </summary>
            public string CallBillStatusCheck { get; set; }
        }

        /// <summary>
        /// 改单的目标单从表对象
        /// </summary>
        public class BillBodyCheckData
        {
            /// <summary>
            /// 改单的目标单ID
            /// </summary>
            public string CallBillID { get; set; }

            /// <summary>
            /// 改单的目标单的代码
            /// </summary>
            public string CallBillCode { get; set; }

            /// <summary>
            /// 改单的目标单的从表ID
            /// </summary>
            public string CallDetailID { get; set; }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string PTypeCode { get; set; }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }

            /// <summary>
            /// 从表符 合能提交
            /// </summary>
            public string CallBillBodyStatusCheck { get; set; }
        }

        /// <summary>
        /// This request carries the submission-check parameters on top of the shared connection
        /// fields.
        /// </summary>
        public class SubmitCheckModel : PubInterModel
        {
            /// <summary>
            /// 库名
            /// </summary>
            public string DBName { get; set; }

            /// <summary>
            /// 送货方式
            /// </summary>
            public string DlyAccount { get; set; }

            /// <summary>
            /// 单据Guid查询单号为输出参数
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 核销的时候需要此参数
            /// </summary>
            public string GraspBillID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 单据类型编码
            /// </summary>
            public string BillTypeID { get; set; }

            /// <summary>
            /// This holds the control items to let through on resubmission. The code sets no
            /// default, so this stays null when it is not supplied.
            /// </summary>
            public List<ForcedToSubmitBill> ListForcedToSubmitBill { get; set; }
            /// <summary>
            /// 订货单号
            /// </summary>
            public string OrderCode { get; set; }
        }

        public class ForcedToSubmitBill
        {

            /// <summary>
            /// Each entry names one control item that this submission is allowed to pass. Its
            /// values come from ControlItemEnum.
            /// </summary>
            public ControlItemEnum PermitControlItem { get; set; }
        }
        #endregion

        #region 系统过账使用
        /// <summary>
        /// 会员充值
        /// </summary>
        public class VipCardRechargeoObject : PubInterModel
        {
            /// <summary>
            /// 会员卡号
            /// </summary>
            public string CardNO { get; set; }
            /// <summary>
            /// 员工编码
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 销售单
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 付款方式
            /// </summary>
            public string PayAtypeID_ { get; set; }
            /// <summary>
            /// 充值金额
            /// </summary>
            public string PayMoney { get; set; }
            /// <summary>
            /// 优惠金额
            /// </summary>
            public string Preferential { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 单号
            /// 返回参数
            /// </summary>
            public string BillCode { get; set; }
        }

        /// <summary>
        /// 调整客户
        /// </summary>
        public class UpLoadBtyBcardRootObject : PubInterModel
        {
            /// <summary>
            /// The customer key is a string here, while BillIndex.BTypeRecID is an int.
            /// </summary>
            public string BTypeRecID { get; set; }
        }
        #endregion

        #region ==================考勤================================

        #region ============（1）获取考勤状态
        /// <summary>
        /// This request takes the shared connection fields from PubInterModel plus a team code.
        /// </summary>
        public partial class GetUserKaoQinState : PubInterModel
        {
            /// <summary>
            /// 团队编码
            /// </summary>
            public string TeamID { get; set; }
        }

        /// <summary>
        /// 考勤返回结果
        /// </summary>
        public class ReturnList
        {
            /// <summary>
            /// 1成功，0失败
            /// </summary>
            public string Success { get; set; }

            /// <summary>
            /// 消息类型（0成功，1错误，3异常）
            /// </summary>
            public string MsgType { get; set; }

            /// <summary>
            /// 消息（成功:成功但可能错误，失败:返回的错误消息）
            /// </summary>
            public string Detail { get; set; }


            /// <summary>
            /// 状态、代码、消息
            /// </summary>
            public string State { get; set; }
            public string Code { get; set; }
            public string Msg { get; set; }
        }
        #endregion

        #region ============（2）提交考勤内容
        /// <summary>
        /// 提交考勤内容
        /// </summary>
        public class SubmitKaoQinSay : PubInterModel
        {
            /// <summary>
            /// 考勤类型：1上班，2下班
            /// </summary>
            public string SignType { get; set; }

            /// <summary>
            /// 考勤主键
            /// </summary>
            public string SignID { get; set; }

            /// <summary>
            /// 考勤日期
            /// </summary>
            public string Date { get; set; }

            /// <summary>
            /// 考勤内容
            /// </summary>
            public string Say { get; set; }
            /// <summary>
            /// 团队编码
            /// </summary>
            public string TeamID { get; set; }
            /// <summary>
            /// 考勤时间段ID
            /// </summary>
            public string TimeID { get; set; }
        }
        #endregion

        #region ============（2）提交录入考勤
        /// <summary>
        /// 提交录入考勤
        /// </summary>
        public class SubmitUserKaoQin : PubInterModel
        {
            /// <summary>
            /// 登录账号
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 团队编码
            /// </summary>
            public string TeamID { get; set; }

            /// <summary>
            /// 考勤时间段ID
            /// </summary>
            public string TimeID { get; set; }

            /// <summary>
            /// 考勤类型1上班2下班
            /// </summary>
            public string SignType { get; set; }

            /// <summary>
            /// 手机号码
            /// </summary>
            public string PhoneNum { get; set; }

            /// <summary>
            /// 经度
            /// </summary>
            public string Longitude { get; set; }

            /// <summary>
            /// 纬度
            /// </summary>
            public string Latitude { get; set; }

            /// <summary>
            /// 地址
            /// </summary>
            public string Address { get; set; }

            /// <summary>
            /// 距离多少米
            /// </summary>
            public string Distance { get; set; }

            /// <summary>
            /// 图片1
            /// </summary>
            public string Image1 { get; set; }

            /// <summary>
            /// 图片2
            /// </summary>
            public string Image2 { get; set; }

            /// <summary>
            /// 图片3
            /// </summary>
            public string Image3 { get; set; }

            /// <summary>
            /// 想法
            /// </summary>
            public string Say { get; set; }
        }
        #endregion

        #region ============（3）获取考勤列表
        /// <summary>
        /// 获取考勤列表
        /// </summary>
        public partial class GetUserKaoQinList : PubInterModel
        {
            /// <summary>
            /// 开始时间类似： 2020-01-01
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 开始时间类似： 2020-01-31
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 用户编码
            /// </summary>
            public string UseID { get; set; }

            /// <summary>
            /// 考勤状态(0或空=所有都查询 |1考勤正常|2旷工|3违规上下班|4漏打上班卡|5漏打下班卡|6迟到|7公出|8外勤|9早退|XOverTimeState|XLeavingState|XInternalState|XExternalState)
            /// </summary>
            public string State { get; set; }

            /// <summary>
            /// 仅自己，0查所有，1仅自己
            /// </summary>
            public string OneSelf { get; set; }

            /// <summary>
            /// 团队
            /// </summary>
            public string TeamID { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #endregion ==================考勤================================

        #region============ （5）外出任务 ==============================

        /// <summary>
        /// （1）外勤、休假、加班、离职申请
        /// </summary>
        public class SubmitUserKaoQinAuditBillObject : PubInterModel
        {
            /// <summary>
            /// 单据主键
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 单据编码(表示新增)
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 团队编码
            /// </summary>
            public string TeamID { get; set; }

            /// <summary>
            /// 标题
            /// </summary>
            public string TitleName { get; set; }

            /// <summary>
            /// 开始时间(年月日)
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 结束时间(年月日)
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 开始时间(时间点)
            /// </summary>
            public string BeginTime { get; set; }

            /// <summary>
            /// 结束时间(时间点)
            /// </summary>
            public string EndTime { get; set; }

            /// <summary>
            /// 开始天数
            /// </summary>
            public string BeginDay { get; set; }

            /// <summary>
            /// 间隔天数
            /// </summary>
            public string IntervalDay { get; set; }

            /// <summary>
            /// 结束天数
            /// </summary>
            public string EndDay { get; set; }

            /// <summary>
            /// 出发地
            /// </summary>
            public string StartOff { get; set; }

            /// <summary>
            /// 目的地
            /// </summary>
            public string Destination { get; set; }

            /// <summary>
            /// 交通工具
            /// </summary>
            public string VehicleID { get; set; }

            /// <summary>
            /// 事由
            /// </summary>
            public string Content { get; set; }

            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 图片列表
            /// </summary>
            public List<ImageList> ImageList { get; set; }

            /// <summary>
            /// 审批人列表，录入时间顺序，0.人员编码，1昵称
            /// </summary>            
            public List<AuditUserList> AuditUserList { get; set; }
        }
        /// <summary>
        /// This wraps one image string for an attendance request.
        /// </summary>
        public class ImageList
        {
            /// <summary>
            /// This holds the image content as a string.
            /// </summary>
            public string BillImage { get; set; }
        }

        /// <summary>
        /// （2）获取我提交的外勤、休假、加班、离职申请 
        /// </summary>
        public class GetUserKaoQinAuditBillListObject : PubInterModel
        {
            /// <summary>
            /// 数量
            /// </summary>
            public string CountNub { get; set; }

            /// <summary>
            /// 标题名
            /// </summary>
            public string TitleName { get; set; }

            /// <summary>
            /// 申请类型
            /// </summary>
            public string ParID { get; set; }

            /// <summary>
            /// 团队编码
            /// </summary>
            public string TeamID { get; set; }

            /// <summary>
            /// 用户编码
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 单据开始时间
            /// </summary>
            public string BillBeginDate { get; set; }

            /// <summary>
            /// 单据截至时间
            /// </summary>
            public string BillEndDate { get; set; }

            /// <summary>
            /// 审批状态
            /// </summary>
            public string State { get; set; }

            /// <summary>
            /// 申请类型(0我发起的|1我审批的|2所有)
            /// </summary>
            public string AuditType { get; set; }
        }
        
        /// <summary>
        /// （3.1）外勤单据审批提交审批结果
        /// </summary>
        public class SubmitAuditUserKaoQinAuditBillObject : PubInterModel
        {
            /// <summary>
            /// 单据主键
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 审批状态（1通过，2拒绝）
            /// </summary>
            public string AuditState { get; set; }

            /// <summary>
            /// 审批内容
            /// </summary>
            public string AuditContent { get; set; }
        }

        /// <summary>
        /// （4）外勤单据打开电脑列表数据（1.1.jsp打开单据使用）
        /// </summary>
        public class GetUserKaoQinAuditBillImageObject : PubInterModel
        {
            /// <summary>
            /// 单据主键（例：54B6541BB57E47E5922F1B40971FDE35）
            /// </summary>
            public string BillID { get; set; }
        }
        #endregion ======= 外出任务 ============================

        #region ========= 库存账龄月报表（JYKC）===============================

        /// <summary>
        ///（1） 提交库存账龄月报表（JYKC）
        /// </summary>
        public partial class GetStockARTotalReport : PubInterModel
        {
            /// <summary>
            /// 仓库编码，null=全部
            /// </summary>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// 客户编码，null=全部,ACL=3 查所有部门客户，ACL&lt;3 只能部门客户
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// The date range is passed as strings in the format the server expects.
            /// </summary>
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
        }
        #endregion

        #region =================  提交项目的订单  =============================
        public partial class RootObject : PubInterModel
        {
            /// <summary>
            /// This holds the control items the caller allows past the submit checks. It is left
            /// null when not supplied, because no default is set here.
            /// </summary>
            public List<ForcedToSubmitBill> ForcedToSubmitBill { get; set; }

            /// <summary>
            /// 关联到 wxworkadd 表，进销存的单据关联
            /// </summary>
            public List<BillList> BillList { get; set; }

            /// <summary>
            /// 主表
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 选填参数 , "销售出库" 或者 "移动出库" ,传入那个则获取 指定的 SaleOut / MoveOut , 无赋值值则取 SaleOut
            /// </summary>
            public string QuickSaleBillType { get; set; }

            /// <summary>
            /// The header's property name is spelled Billndex. Renaming it changes the serialized
            /// name that Json.NET uses by default.
            /// </summary>
            public BillIndex Billndex { get; set; }

            /// <summary>
            /// Each image carries its own BillNumberID, and a caller that wants it linked to this
            /// submission sets it to the same value.
            /// </summary>
            public List<BillImageData> BillImageDataList { get; set; }

            public List<BillPayList> BillPayList { get; set; }

            public List<BillMulBrandList> BillMulBrandList { get; set; }

            public List<BillGatherDataList> BillGatherDataList { get; set; }

            /// <summary>
            /// 关联到送货回单，因签收时检查回单服务端需要此参数，现改为客户端直接传入
            /// </summary>
            public List<DispatchGiveBackBillList> DispatchGiveBackBillList { get; set; }

            /// <summary>
            /// 单据编号和原账套库名
            /// </summary>
            public string vchcode { get; set; }
            public string OrginDbName { get; set; }
        }

        /// <summary>
        /// 服务单据记签名图片、图片用到虚拟单对象
        /// </summary>
        public class BillImageData
        {
            /// <summary>
            /// The constructor sets nothing, so ImageType starts at its zero value, Nothing, until
            /// it is assigned.
            /// </summary>
            public BillImageData()
            {

            }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 图片类型
            /// </summary>
            public ImageTypeEnum ImageType { get; set; }

            /// <summary>
            /// 行序号
            /// </summary>
            public int RowNum { get; set; }

            /// <summary>
            /// 图片内容，base64
            /// </summary>
            public string ImageData { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }


            /// <summary>
            /// 图片类型枚举
            /// </summary>
            public enum ImageTypeEnum
            {
                /// <summary>
                /// 无图片类型
                /// </summary>
                Nothing = 0,

                /// <summary>
                /// 签名图片
                /// </summary>
                SignaturePicture = 1,
            }
        }

        /// <summary>
        /// 收款单支付类型对象
        /// </summary>
        public class BillPayList
        {
            /// <summary>
            /// The constructor sets nothing, so every string field stays null until it is assigned.
            /// </summary>
            public BillPayList()
            {

            }

            public string BillID { get; set; }
            public string PayID { get; set; }
            public string PayTotal { get; set; }
            public string Comment { get; set; }
            /// <summary>
            /// This string is sent as supplied. Its own comment says not to use it.
            /// </summary>
            public string PayType { get; set; }//- 不使用此属性，于销售领域会造成混乱 && 收付款 预收单业务 应付款141006 || 3401 营销品牌类预收 || 3106service 养护预付款、 NEX1 代垫费用款
            public string PayAccountID { get; set; }
        }

        /// <summary>
        /// 收款单对象
        /// </summary>
        public class BillMulBrandList
        {
            /// <summary>
            /// This holds the per-brand totals within a receipt. All amounts are strings.
            /// </summary>
            public string BillID { get; set; }
            public string BrandTypeID { get; set; }
            public string BrandBillTotal { get; set; }
            public string PreferenceMoney { get; set; }
            public string YSPayTotal { get; set; }
            public string PayTotal { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>
        /// 收款单对象
        /// </summary>
        public class BillGatherDataList
        {
            /// <summary>
            /// This links a receipt to the document it settles, using GraspBillType and
            /// GraspBillID.
            /// </summary>
            public string BillID { get; set; }
            public string GraspBillType { get; set; }
            public string GraspBillID { get; set; }
            public string GatherTotal { get; set; }
            public string Comment { get; set; }
            public string PTypeRecID { get; set; }
            public string PTypeID { get; set; }
            public string GatherQty { get; set; }
            public string DlyOrder { get; set; }
        }

        /// <summary>
        /// 关联到送货回单，签收时检查回单服务端 需要此参数
        /// </summary>
        public class DispatchGiveBackBillList
        {
            /// <summary>
            /// This holds the returned delivery note that the server checks on sign-off.
            /// </summary>
            public string BillID { get; set; }
            public string GraspBillType { get; set; }
            public string GraspBillID { get; set; }
        }
        #endregion

        #region ===============  验货业务 传入有严重差异的明细表  ===============================
        #region  基础类
        /// <summary>
        /// 明细内容
        /// </summary>
        public class YanhuoBillList
        {
            /// <summary>
            /// This detail row mirrors part of BillList for inspection uploads, but uses its own
            /// casing: Goodsnumber, Producedate and Validdate.
            /// </summary>
            public string BillNumberID { get; set; }
            public string Comment { get; set; }
            public string DetailRowID { get; set; }
            public string KTypeID2_ { get; set; }
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 折扣
            /// </summary>
            public string PDADiscount { get; set; }
            /// <summary>
            /// 折后价
            /// </summary>
            public string PDADiscountPrice { get; set; }

            //144 表 参数
            /// <summary>
            /// 库存唯一辨码，从两个地方生产传入,telerikFrame1RootObject.BillList.stockuniqueid
            /// </summary>
            public string stockuniqueid { get; set; }
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public string SizeID { get; set; }

            public string SizeName { get; set; }
            public string STypeID_ { get; set; }
            /// <summary>
            /// 原始单价, 如果传入该值，代表可修改商品单价
            /// </summary>
            public string PDAPrice { get; set; }
            public string PDAQty { get; set; }
            public string PTypeID_ { get; set; }
            public string PTypeName { get; set; }
            public string UintName { get; set; }
            public string UintRate { get; set; }
            public string UnitID_ { get; set; }
            public string UnitNum { get; set; }
            public string DetailType { get; set; }
            public string UsedType { get; set; }
            public string Serial { get; set; }
            public string Goodsorder { get; set; }
            public string Goodsnumber { get; set; }
            public string Producedate { get; set; }
            public string Validdate { get; set; }
            /// <summary>
            /// 传入来源订单ID
            /// </summary>
            public string OrderID { get; set; }
            /// <summary>
            /// 传入父的条码，
            /// </summary>
            public string ParBarcode { get; set; }
            /// <summary>
            /// 传入原单位数量
            /// </summary>
            public string PackQty { get; set; }
            public string PreferenTotal { get; set; }

        }

        /// <summary>
        /// 主表内容
        /// </summary>
        public class YanhuoBillndex
        {
            /// <summary>
            /// 销售类型编码
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// This inspection header is a reduced copy of BillIndex with the same field names.
            /// </summary>
            public string STypeID2_ { get; set; }
            public string ImgIn { get; set; }
            public string LoginId { get; set; }
            public string LoginName { get; set; }
            /// <summary>
            /// 固定传 0 即可
            /// </summary>
            public string BarterType { get; set; }
            /// <summary>
            /// 供应商编码 
            /// </summary>
            public string BTypeID_ { get; set; }
            public string BillDate { get; set; }
            public string BillCode { get; set; }
            /// <summary>
            /// Guid值
            /// </summary>
            public string BillNumberID { get; set; }
            public string BillType { get; set; }
            public string BillTypeID { get; set; }
            public string Comment { get; set; }
            public string DTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string KTypeID2_ { get; set; }
            public string KTypeID_ { get; set; }
            public string PriceTrack { get; set; }
            public string UserFullName { get; set; }
            public string UserTypeID { get; set; }
            public string Logindate { get; set; }
            public string PreferenceMoney { get; set; }
            public string PayATypeID_ { get; set; }
            public string PayATypeName { get; set; }
            public string PayMoney { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public string sumQty { get; set; }
            /// <summary>
            /// 总计
            /// </summary>
            public string sumTotal { get; set; }
            /// <summary>
            /// 订单号
            /// </summary>
            public string OrderCode { get; set; }
            public string VipCardID { get; set; }
        }

        /// <summary>
        /// 验货业务 传入明细表
        /// </summary>
        public class YanhuoRootObject : PubInterModel
        {
            /// <summary>
            /// 关联到 wxworkadd 表，进销存的单据关联
            /// </summary>
            public List<YanhuoBillList> BillList { get; set; }
            /// <summary>
            /// The top-level BillNumberID sits beside the one inside Billndex. The caller keeps the
            /// two consistent.
            /// </summary>
            public string BillNumberID { get; set; }
            public YanhuoBillndex Billndex { get; set; }
        }
        #endregion

        #endregion

        #region  ==============  访销计划  ==============================
        #region 基础类
        /// <summary>
        /// 计划拜访对象
        /// </summary>
        public class VisitPlanRootObject : PubInterModel
        {
            /// <summary>
            /// These are the planned customer visits for one plan document.
            /// </summary>
            public List<VisitPlan> VisitPlan { get; set; }
            public string BillNumberID { get; set; }
            public string Name { get; set; }
            public string LoginName { get; set; }
            public string BillDate { get; set; }
            public string Comment { get; set; }
        }
        public class VisitPlan
        {
            /// <summary>
            /// This holds one customer entry in the visit plan, keyed by BtypeID.
            /// </summary>
            public string BtypeID { get; set; }
            public string BtypeName { get; set; }
            public string Comment { get; set; }
        }

        #endregion


        #endregion

        #region ==================================    项目自定义部分单据过账    ================================
        /// <summary>
        /// 业务参数
        /// </summary>
        public class UpLoadBillPosting : PubInterModel
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
        }

        #endregion

        #region============  库存账 传入仓库编码 商品编码 ID  ================================
        /// <summary>
        /// 库存账 传入仓库编码 商品编码 ID 到此
        /// </summary>
        public partial class GetStockReportRootObject : PubInterModel
        {
            /// <summary>
            /// This is only part of the class, so these members are declared elsewhere. The
            /// constructor sets them only to their starting values.
            /// </summary>
            public GetStockReportRootObject()
            {
                // StockFlagStr starts as an empty list and SearchYearDateStr as an empty string,
                // so code that sets neither still reads non-null values.
                this.StockFlagStr = new List<string>();
                this.SearchYearDateStr = string.Empty;
            }
        }
        #endregion
    }
}
