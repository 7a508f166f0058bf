/*
 * Holds one account-set row as bindable properties, one integer id and the rest strings, with no
 * logic beyond change notification. Each setter stores the new value and then calls the inherited
 * OnPropertyChanged with the property's name, even when the value has not changed.
 */
using ZenraRo.Core.MVVM;

namespace ZenraRo.Model
{
    public partial class AccountSetModel : ViewModelBase
    {
        public AccountSetModel() 
        {
        }

        #region 绑定属性字段

        /// <summary>
        /// Starts at 0 until set; the string fields below start as null.
        /// </summary>
        private int _rowId;
        /// <summary>
        ///  祝台编号
        /// </summary>
        public int RowId
        {
            get { return _rowId; }
            set
            {
                _rowId = value;
                // The name is a plain string literal, so the compiler does not tie it to the
                // property; renaming RowId without editing this literal leaves the call naming the
                // old property.
                OnPropertyChanged("RowId");
            }
        }

        private string _zTCode;

        /// <summary>
        /// 祝台编号
        /// </summary>
        public string ZTCode
        {
            get { return _zTCode; }
            set
            {
                _zTCode = value;
                OnPropertyChanged("ZTCode");
            }
        }

        private string _zTName;

        /// <summary>
        /// 祝台名称
        /// </summary>
        public string ZTName
        {
            get { return _zTName; }
            set
            {
                _zTName = value;
                OnPropertyChanged("ZTName");
            }
        }

        private string _editionType;

        /// <summary>
        /// 版本类型
        /// </summary>
        public string EditionType
        {
            get { return _editionType; }
            set
            {
                _editionType = value;
                OnPropertyChanged("EditionType");
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class derives ShowEditionName from it, so the two are
        /// set independently.
        /// </summary>
        private string _editionName;
        /// <summary>
        /// 版本链接
        /// </summary>

        public string EditionName
        {
            get { return _editionName; }
            set
            {
                _editionName = value;
                OnPropertyChanged("EditionName");
            }
        }

        private string _showEditionName;

        /// <summary>
        /// 显示版本链接
        /// </summary>
        public string ShowEditionName
        {
            get { return _showEditionName; }
            set
            {
                _showEditionName = value;
                OnPropertyChanged("ShowEditionName");
            }
        }

        private string _sqlDatatBase;

        /// <summary>
        /// 连接祝台
        /// </summary>
        public string SqlDatatBase
        {
            get { return _sqlDatatBase; }
            set
            {
                _sqlDatatBase = value;
                OnPropertyChanged("SqlDatatBase");
            }
        }

        private string _virtual;
        /// <summary>
        /// 虚拟目录
        /// </summary>
        public string Virtual
        {
            get { return _virtual; }
            set
            {
                _virtual = value;
                OnPropertyChanged("Virtual");
            }

        }

        private string _state;
        /// <summary>
        /// 启用状态
        /// </summary>
        public string State
        {
            get { return _state; }
            set
            {
                // State is a string, not a bool; nothing checks what is set, so any text, empty or
                // null is stored as given.
                _state = value;
                OnPropertyChanged("State");
            }
        }

        #endregion
    }
}
