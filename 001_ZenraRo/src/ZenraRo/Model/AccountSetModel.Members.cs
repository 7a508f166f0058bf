namespace ZenraRo.Model
{
    /// <summary>
    /// 账套（表 edition：edit_*）与它在列表中的行号
    /// </summary>
    public partial class AccountSetModel
    {
        private int _rowNumber;
        /// <summary>
        /// The names passed to OnPropertyChanged must match the property names exactly, or bound
        /// views will not update.
        /// </summary>
        public int RowNumber
        {
            get { return _rowNumber; }
            set
            {
                _rowNumber = value;
                OnPropertyChanged("RowNumber");
            }
        }

        private string _edit_IdField;
        public string edit_Id
        {
            get { return _edit_IdField; }
            set
            {
                _edit_IdField = value;
                OnPropertyChanged("edit_Id");
            }
        }

        private string _edit_NameField;
        public string edit_Name
        {
            get { return _edit_NameField; }
            set
            {
                _edit_NameField = value;
                OnPropertyChanged("edit_Name");
            }
        }

        private string _edit_DbsNameField;
        public string edit_DbsName
        {
            get { return _edit_DbsNameField; }
            set
            {
                _edit_DbsNameField = value;
                OnPropertyChanged("edit_DbsName");
            }
        }

        private string _edit_SecretField;
        public string edit_Secret
        {
            get { return _edit_SecretField; }
            set
            {
                _edit_SecretField = value;
                OnPropertyChanged("edit_Secret");
            }
        }

        private string _edit_DESKeyField;
        public string edit_DESKey
        {
            get { return _edit_DESKeyField; }
            set
            {
                _edit_DESKeyField = value;
                OnPropertyChanged("edit_DESKey");
            }
        }

        private string _edit_PathField;
        public string edit_Path
        {
            get { return _edit_PathField; }
            set
            {
                _edit_PathField = value;
                OnPropertyChanged("edit_Path");
            }
        }

        private string _edit_AppPathField;
        public string edit_AppPath
        {
            get { return _edit_AppPathField; }
            set
            {
                _edit_AppPathField = value;
                OnPropertyChanged("edit_AppPath");
            }
        }

        /// <summary>
        /// 账套的数据库（edit_DbsName）
        /// </summary>
        public string DBType
        {
            // DBType is a second name for edit_DbsName. Setting it raises only the "edit_DbsName"
            // change, never "DBType".
            get { return edit_DbsName; }
            set { edit_DbsName = value; }
        }

        /// <summary>
        /// 账套名
        /// </summary>
        public override string ToString()
        {
            // This is null until edit_Name is set. Wherever the model is shown as text, the name
            // is what appears.
            return edit_Name;
        }
    }
}
