/*
 * Describes one virtual-directory entry as bindable properties: an integer id and string fields
 * for the server, the path, the directory and company names, a remark and four generic slots.
 * Every setter assigns its field and then raises OnPropertyChanged with its own property name.
 * None of them validates or compares the value, so an unchanged assignment still notifies.
 */
using ZenraRo.Core.MVVM;

namespace ZenraRo.Model
{
    public partial class IISModel : ViewModelBase
    {

        #region 绑定字段属性
        /// <summary>
        /// Defaults to 0; nothing in this class assigns or increments it, so any numbering comes
        /// from whoever sets it.
        /// </summary>
        private int _rowId;
        /// <summary>
        ///  自动编号
        /// </summary>
        public int RowId
        {
            get { return _rowId; }
            set
            {
                _rowId = value;
                OnPropertyChanged("RowId");
            }
        }
        /// <summary>
        /// Kept as free text: nothing checks that it parses as an IP address, and null or empty is
        /// stored as given.
        /// </summary>
        private string _serverIP;
        /// <summary>
        /// IP
        /// </summary>
        public string ServerIP
        {
            get { return _serverIP; }
            set
            {
                _serverIP = value;
                OnPropertyChanged("ServerIP");
            }
        }

        private string _path;

        /// <summary>
        /// 虚拟目录地址
        /// </summary>
        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                // The literal must match the property name exactly; a mismatch would notify for a
                // name that this object does not have.
                OnPropertyChanged("Path");
            }
        }
        private string _virtualName;
        /// <summary>
        /// 虚拟目录名称
        /// </summary>
        public string VirtualName
        {
            get { return _virtualName; }
            set
            {
                _virtualName = value;
                OnPropertyChanged("VirtualName");
            }
        }
        private string _corporateName;
        /// <summary>
        ///企业名称
        /// </summary>
        public string CorporateName
        {
            get { return _corporateName; }
            set
            {
                _corporateName = value;
                OnPropertyChanged("CorporateName");
            }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                OnPropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Object1 to Object4 are string slots whose meaning this class does not give; each behaves
        /// like the other setters.
        /// </summary>
        private string _object1;
        /// <summary>
        /// object1
        /// </summary>
        public string Object1
        {
            get { return _object1; }
            set
            {
                _object1 = value;
                OnPropertyChanged("Object1");
            }
        }
        private string _object2;
        /// <summary>
        /// object2
        /// </summary>
        public string Object2
        {
            get { return _object2; }
            set
            {
                _object2 = value;
                OnPropertyChanged("Object2");
            }
        }
        private string _object3;
        /// <summary>
        /// object3
        /// </summary>
        public string Object3
        {
            get { return _object3; }
            set
            {
                _object3 = value;
                OnPropertyChanged("Object3");
            }
        }
        private string _object4;
        /// <summary>
        /// object4
        /// </summary>
        public string Object4
        {
            get { return _object4; }
            set
            {
                _object4 = value;
                OnPropertyChanged("Object4");
            }
        }

        #endregion
    }
}
