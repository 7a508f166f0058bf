/*
 * Holds one user-limit record as plain string properties, each a direct get/set over its own
 * private field, with no validation, conversion or logic between them.
 */
namespace Model
{
    public class Belrator_UserLimit
    {
        /// <summary>
        /// The only field without an initializer, so Num returns null until assigned, while every
        /// other property starts as an empty string.
        /// </summary>
        private string _num;
        private string _typeid_ = "";
        private string _sort = "";
        private string _sortname = "";
        private string _limittype = "";
        private string _limitname = "";
        private string _limitvalue = "";
        /// <summary>
        /// Kept as text rather than a bool; whatever string is assigned is stored and returned
        /// unchanged.
        /// </summary>
        private string _deleted = "";
        private string _comment = "";
        //最大次数
        private string _xiwamaxtime = "";
        //最大次数

        public string xiwamaxtime
        {
            // Stores the value as given; like LimitValue, a count held as a string gets no numeric
            // check here.
            set { _xiwamaxtime = value; }
            get { return _xiwamaxtime; }
        }
        public string Deleted
        {
            set { _deleted = value; }
            get { return _deleted; }
        }

        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
        /// <summary>
        /// 类型编号
        /// </summary>
        public string TypeID_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        /// <summary>
        /// 等级编号
        /// </summary>
        public string Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        public string SortName
        {
            set { _sortname = value; }
            get { return _sortname; }
        }
        /// <summary>
        /// 限制类型
        /// </summary>
        public string LimitType
        {
            set { _limittype = value; }
            get { return _limittype; }
        }
        /// <summary>
        /// 限制名称
        /// </summary>
        public string LimitName
        {
            set { _limitname = value; }
            get { return _limitname; }
        }
        /// <summary>
        /// 限制值
        /// </summary>
        public string LimitValue
        {
            // The class does no parsing or range checking, so a numeric limit must be converted by
            // whoever reads it.
            set { _limitvalue = value; }
            get { return _limitvalue; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
    }
}
