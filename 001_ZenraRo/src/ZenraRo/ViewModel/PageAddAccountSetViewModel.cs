/*
 * Drives a WPF page that adds or edits an account set by listing the databases on the configured
 * SQL server, the version rows that fit the chosen database and, optionally, virtual directories
 * kept in a local SQLite store. LoadedCommand sets the static connection strings and then runs
 * LoadAccountSet, which fills the database list and takes over an AccountSetModel left in Storage,
 * if there is one. Choosing a database runs ReadAppDataModelJoinVersion: it points DbHelperSQL at
 * that database and reads its serial. It turns the serial into an edition through GetBillMenu and
 * a product code through AutomaticExtractionGraspEdition, then fills and preselects the version
 * list. Choosing a version runs CheckCGMWarn, which decides whether GraspCGMWarnVisibility shows,
 * and choosing a virtual directory runs ConfirmVirtualPath, which asks before changing
 * PublicClass.VirtualName. Every command here starts a pool task that hands its work to
 * Functions.InvokeUI, so the command returns before that work runs.
 */
using DBUtility;
using Markers;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using WELRENIX;
using ZenraRo.Core.Command;
using ZenraRo.Core.Common;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;

namespace ZenraRo.ViewModel
{
    partial class PageAddAccountSetViewModel : ViewModelBase
    {
        #region 01 声明
        /// <summary>
        /// Set true by the constructor and cleared the first time ReadAppDataModelJoinVersion
        /// preselects a version from the saved AccountSetModel.VesionMenu. Later rebuilds on the
        /// same page preselect from the serial-derived edition instead, so switching databases
        /// afterwards is not pinned to the saved value.
        /// </summary>
        private bool firstEntry;
        #endregion

        #region 02 属性
        /// <summary>
        /// Holds the account set being edited, or null when the page adds a new one; LoadAccountSet
        /// fills it from Storage, and ReadAppDataModelJoinVersion and IsAccountSetDb read its
        /// VesionMenu and DbName.
        /// </summary>
        private Model.AccountSetModel accountSetModel;
        public Model.AccountSetModel AccountSetModel
        {
            get
            {
                return accountSetModel;
            }
            set
            {
                accountSetModel = value;
                this.RaisePropertyChanged("AccountSetModel");
            }
        }

        /// <summary>
        /// Data access object created once in the constructor; every database read in this class
        /// goes through it except the virtual directory query, which builds its own DbHelperSQLite.
        /// </summary>
        public SetIntercalate DAL { get; set; }

        private System.Windows.Visibility _graspCGMWarnVisibility;
        /// <summary>
        /// Controls the warning shown with the version choice. AutomaticExtractionGraspEdition and
        /// CheckCGMWarn both collapse it first and make it visible again only in the branches that
        /// call for it, so whichever of them ran last decides what the user sees.
        /// </summary>
        public System.Windows.Visibility GraspCGMWarnVisibility
        {
            get
            {
                return _graspCGMWarnVisibility;
            }
            set
            {
                _graspCGMWarnVisibility = value;
                this.RaisePropertyChanged("GraspCGMWarnVisibility");
            }
        }

        IISModel cbVDListSelected;
        /// <summary>
        /// The getter never hands out null: after null is assigned, for instance when no virtual
        /// directory matches PublicClass.VirtualName, the next read creates an empty IISModel
        /// without raising a change notification, which keeps ConfirmVirtualPath from reading Path
        /// on null.
        /// </summary>
        public IISModel CbVDListSelected
        {
            get
            {
                if (cbVDListSelected == null)
                {
                    cbVDListSelected = new IISModel();
                }
                return cbVDListSelected;
            }
            set
            {
                cbVDListSelected = value;
                this.RaisePropertyChanged("CbVDListSelected");
            }
        }

        private ObservableCollection<IISModel> iISModels;
        /// <summary>
        /// Created on first read like the other lists; OptVirtualDirectory replaces the whole
        /// collection rather than clearing it, so the setter's notification rebinds the view to the
        /// new instance.
        /// </summary>
        public ObservableCollection<IISModel> IISModels
        {
            get
            {
                if (iISModels == null)
                {
                    iISModels = new ObservableCollection<IISModel>();
                }
                return iISModels;
            }
            set
            {
                iISModels = value;
                this.RaisePropertyChanged("IISModels");
            }
        }


        private string _MsgAddorEdit;
        /// <summary>
        /// Heading text for the page; LoadAccountSet picks one of two StringBlob strings depending
        /// on whether a stored AccountSetModel was found, which is what separates edit mode from
        /// add mode.
        /// </summary>
        public string MsgAddorEdit
        {
            get
            {
                return _MsgAddorEdit;
            }
            set
            {
                _MsgAddorEdit = value;
                this.RaisePropertyChanged("MsgAddorEdit");
            }
        }

        private ObservableCollection<GraspDbModel> _graspDbList;
        /// <summary>
        /// Database choices. After GetGraspDbList runs, Id 0 is the '请选择' prompt entry and real
        /// databases follow from Id 1 in the order GetDatabases returned them.
        /// </summary>
        public ObservableCollection<GraspDbModel> GraspDbList
        {
            get
            {
                if (_graspDbList == null)
                {
                    _graspDbList = new ObservableCollection<GraspDbModel>();
                }
                return _graspDbList;
            }
            set
            {
                _graspDbList = value;
                this.RaisePropertyChanged("GraspDbList");
            }
        }



        private int _selectedGraspDb;
        /// <summary>
        /// Holds the Id of an entry in GraspDbList, not a list position; 0 means the '请选择' entry
        /// and makes ReadAppDataModelJoinVersion skip all database work.
        /// </summary>
        public int SelectedGraspDb
        {
            get
            {
                return _selectedGraspDb;
            }
            set
            {
                _selectedGraspDb = value;
                this.RaisePropertyChanged("SelectedGraspDb");
            }
        }


        private ObservableCollection<WLTVersionDataModel> _WLTVersionnDataList;
        /// <summary>
        /// Version choices. Unlike GraspDbList, the '请选择' entry is removed once real rows arrive
        /// and real rows are numbered from 0, so after a successful load Id 0 refers to the first
        /// real version.
        /// </summary>
        public ObservableCollection<WLTVersionDataModel> WLTVersionnDataList
        {
            get
            {
                if (_WLTVersionnDataList == null)
                {
                    _WLTVersionnDataList = new ObservableCollection<WLTVersionDataModel>();
                }
                return _WLTVersionnDataList;
            }
            set
            {
                _WLTVersionnDataList = value;
                this.RaisePropertyChanged("WLTVersionnDataList");
            }
        }

        private int _selectedWLTVersionData;
        /// <summary>
        /// Id of the selected WLTVersionDataModel. Setting 0 after rows were loaded selects the
        /// first real row, while setting 0 when only the '请选择' entry is present selects that entry.
        /// </summary>
        public int SelectedWLTVersionData
        {
            get
            {
                return _selectedWLTVersionData;
            }
            set
            {
                _selectedWLTVersionData = value;
                this.RaisePropertyChanged("SelectedWLTVersionData");
            }
        }

        private bool _btnSaveIsEnabled;
        /// <summary>
        /// Switched off at the start of every ReadAppDataModelJoinVersion call and switched on only
        /// after version rows were loaded and one was preselected; any exception there leaves it
        /// off.
        /// </summary>
        public bool btnSaveIsEnabled
        {
            get
            {
                return _btnSaveIsEnabled;
            }
            set
            {
                _btnSaveIsEnabled = value;
                this.RaisePropertyChanged("btnSaveIsEnabled");
            }
        }

        #endregion

        #region 03 构造方法
        /// <summary>
        /// firstEntry must start true so the first version list built on this page honours the
        /// saved version of an edited account set.
        /// </summary>
        public PageAddAccountSetViewModel()
        {
            firstEntry = true;
            DAL = new SetIntercalate();
        }
        #endregion

        #region 04 命令
        public ICommand LoadedCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand; the command parameter is
                // ignored and nothing is kept between runs.
                return new RelayCommand(obj =>
                {
                    // These connection strings are assigned through the type names, so they are
                    // static and affect every later DbHelperSQLite and DbHelperSQL use in the
                    // process, not only this page. They are assigned before the load work is
                    // queued, so LoadAccountSet runs after them.
                    DBUtility.DbHelperSQLite.connectionString = string.Format(StringBlob.ReadString(6512), PublicClass.RunAddress);

                    // Both SQL strings use the same StringBlob format and differ only in the
                    // second argument; ReadAppDataModelJoinVersion fills that same position with
                    // the chosen database name.
                    DBUtility.DbHelperSQL.connectionStringtext = string.Format(StringBlob.ReadString(6433), PublicClass.SqlServer, StringBlob.ReadString(6601), PublicClass.SqlUser, PublicClass.SqlPwd);

                    DBUtility.DbHelperSQL.connectionStringtextSqlNew = string.Format(StringBlob.ReadString(6433), PublicClass.SqlServer, StringBlob.ReadString(9541), PublicClass.SqlUser, PublicClass.SqlPwd);
                    // Starting a pool task that passes LoadAccountSet to Functions.InvokeUI lets
                    // the command return before the lists are filled; the selection commands below
                    // use the same pattern.
                    Task.Factory.StartNew(() =>
                    {
                        Functions.InvokeUI(new Action(LoadAccountSet));
                    });
                });
            }
        }

        /// <summary>
        /// 绑定数据库下拉菜单
        /// </summary>
        public void GetGraspDbList()
        {
            // The list is cleared and the '请选择' entry re-added each time, so repeated calls do not
            // duplicate entries. For three rows from GetDatabases the list ends with Ids 0, 1, 2
            // and 3.
            GraspDbList.Clear();
            GraspDbList.Add(new GraspDbModel()
            {
                Id = 0,
                DbName = "请选择"
            });
            // Each row must carry a 'name' column; an empty table leaves only the '请选择' entry.
            DataTable dt = DAL.GetDatabases();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Id is the row index in the DataTable plus one, leaving 0 to the placeholder.
                    GraspDbList.Add(new GraspDbModel()
                    {
                        Id = i + 1,
                        DbName = dt.Rows[i]["name"].ToString()
                    });
                }
            }
            // Resetting to 0 selects the '请选择' entry, so a caller that wants a specific database,
            // as LoadAccountSet does, must set SelectedGraspDb after this call.
            this.SelectedGraspDb = 0;
        }

        /// <summary>
        /// Fills IISModels from a query on the local SQLite store and, when PublicClass.VirtualName
        /// is set, selects the entry whose Path equals it. LoadAccountSet calls it only when
        /// PublicClass.IsIISsupported matches a StringBlob value.
        /// </summary>
        public void OptVirtualDirectory()
        {
            this.IISModels = new ObservableCollection<IISModel>();
            DataTable dt = new DataTable();
            // The query text comes from a StringBlob format filled with PublicClass.SqlServer and
            // a second StringBlob value; only the first table of the result is used, and it is
            // copied before its rows are read.
            dt = new DbHelperSQLite().Query(string.Format(StringBlob.ReadString(4663), PublicClass.SqlServer, StringBlob.ReadString(2284))).Tables[0].Copy();

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Ids start at 1 and no '请选择' entry is added, so two rows give Ids 1 and 2;
                    // selection in this list is by object, not by Id.
                    int id = i + 1;
                    IISModel model = new IISModel();
                    model.Id = id;
                    // Each of the six columns named through StringBlob must exist in the result or
                    // the row indexer throws, and this method has no catch of its own.
                    model.Path = dt.Rows[i][StringBlob.ReadString(4694)].ToString();
                    model.Uri = dt.Rows[i][StringBlob.ReadString(4711)].ToString();
                    model.Pcode = dt.Rows[i][StringBlob.ReadString(4734)].ToString();
                    model.Actual = dt.Rows[i][StringBlob.ReadString(4747)].ToString();
                    model.Name = dt.Rows[i][StringBlob.ReadString(4756)].ToString();
                    model.PhysicalPath = dt.Rows[i][StringBlob.ReadString(4771)].ToString();
                    IISModels.Add(model);
                }

                // When VirtualName is empty the selection is left as it was; when it is set but
                // matches no Path, FirstOrDefault yields null and the CbVDListSelected getter
                // later substitutes an empty IISModel.
                if (!string.IsNullOrEmpty(PublicClass.VirtualName))
                {
                    this.CbVDListSelected = IISModels.FirstOrDefault(x => x.Path == PublicClass.VirtualName);
                }
            }
        }

        /// <summary>
        ///虚拟路径下拉菜单
        /// </summary>
        public ICommand VirtualPathDataSelectionChangedCommand
        {
            get
            {
                // The command parameter is ignored; ConfirmVirtualPath reads whatever
                // CbVDListSelected holds at the moment it runs.
                return new RelayCommand(obj =>
                {
                    Task.Factory.StartNew(() =>
                    {
                        Functions.InvokeUI(new Action(ConfirmVirtualPath));
                    });
                });
            }
        }

        /// <summary>
        /// 选择工作帐户
        /// </summary>
        public ICommand GraspDbListSelectionChangedCommand
        {
            get
            {
                // Rebuilds the version list for the newly chosen database; SelectedGraspDb is read
                // when ReadAppDataModelJoinVersion runs, not taken from the parameter.
                return new RelayCommand(obj =>
                {
                    Task.Factory.StartNew(() =>
                    {
                        Functions.InvokeUI(() =>
                        {
                            ReadAppDataModelJoinVersion();
                        });
                    });
                });
            }
        }

        /// <summary>
        /// 选择许可版本
        /// </summary>
        public ICommand WLTVersionDataSelectionChangedCommand
        {
            get
            {
                // Re-evaluates the warning for the version now held in SelectedWLTVersionData; the
                // parameter is ignored.
                return new RelayCommand(obj =>
                {
                    Task.Factory.StartNew(() =>
                    {
                        Functions.InvokeUI(new Action(CheckCGMWarn));
                    });
                });
            }
        }

        #endregion

        #region 05 方法
        /// <summary>
        /// Maps a serial read from the database to the edition used to preselect a version by
        /// ProEdition. Three serials are recognised: one equal to StringBlob 7024 is returned
        /// unchanged, StringBlob 6614 becomes StringBlob 3124, and StringBlob 6246 becomes
        /// StringBlob 6614. Anything else, including null or empty, yields StringBlob 7027, which
        /// ReadAppDataModelJoinVersion treats as unsupported.
        /// </summary>
        private string GetBillMenu(string Serial)
        {
            string edition = string.Empty;
            if (Serial == StringBlob.ReadString(7024))
            {
                edition = StringBlob.ReadString(7024);
            }
            else if (Serial == StringBlob.ReadString(6614))
            {
                edition = StringBlob.ReadString(3124);
            }
            else if (Serial == StringBlob.ReadString(6246))
            {
                edition = StringBlob.ReadString(6614);
            }
            else
            {
                edition = StringBlob.ReadString(7027);
            }
            return edition;
        }

        #region 06 CGM
        /// <summary>
        /// Rebuilds WLTVersionnDataList for the database in SelectedGraspDb and preselects one
        /// version. On the normal paths, when no database is chosen, the serial is unsupported or
        /// no version rows come back, the list holds only the '请选择' entry and save stays off.
        /// </summary>
        public void ReadAppDataModelJoinVersion()
        {
            // Clearing and re-adding the '请选择' entry first means each early exit below leaves a
            // one-entry list that SelectedWLTVersionData = 0 can point at.
            WLTVersionnDataList.Clear();
            WLTVersionnDataList.Add(new WLTVersionDataModel()
            {
                Id = 0,
                Edition = "请选择"
            });
            try
            {
                // Save is switched off before any work so that a failure or early return cannot
                // leave it on from a previous database.
                btnSaveIsEnabled = false;
                if (SelectedGraspDb != 0)
                {
                    // The name is looked up by Id rather than by index, matching how
                    // GetGraspDbList numbered the entries.
                    string DbNameJoinSeverName = GraspDbList.FirstOrDefault(x => x.Id == SelectedGraspDb).DbName;
                    // Both static DbHelperSQL connection strings are repointed at the chosen
                    // database and keep it until the next selection changes them.
                    DBUtility.DbHelperSQL.connectionStringtextSqlZT = string.Format(StringBlob.ReadString(6433), PublicClass.SqlServer, DbNameJoinSeverName, PublicClass.SqlUser, PublicClass.SqlPwd);
                    DBUtility.DbHelperSQL.connectionString = string.Format(StringBlob.ReadString(6433), PublicClass.SqlServer, DbNameJoinSeverName, PublicClass.SqlUser, PublicClass.SqlPwd);

                    // The serial feeds two separate mappings: GetBillMenu gives the edition used
                    // to preselect a row, and AutomaticExtractionGraspEdition gives the product
                    // code used to query version rows. The latter also resets and may show the
                    // warning, even when the serial then proves unsupported.
                    string serial = this.DAL.GetCurrentAppDataModel(DbNameJoinSeverName);
                    string SelectedValue = GetBillMenu(serial);
                    string curAppDataModelPcode = AutomaticExtractionGraspEdition(serial);

                    // Support is decided by the edition alone; a product code of StringBlob 7027
                    // from AutomaticExtractionGraspEdition is not checked here and goes into the
                    // version query as it is.
                    if (string.IsNullOrEmpty(SelectedValue) || SelectedValue == StringBlob.ReadString(7027))
                    {
                        SelectedWLTVersionData = 0;
                        MessageBox.Show("不支持的产品型号,请联系设备厂商!", "操作提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        return;
                    }
                    DataTable dt = new DataTable();
                    // The version query comes from a StringBlob format filled with the product
                    // code and another StringBlob value; the product code is empty when no rule in
                    // AutomaticExtractionGraspEdition matched.
                    dt = this.DAL.GetALWLTVersion(string.Format(StringBlob.ReadString(4819), curAppDataModelPcode, StringBlob.ReadString(4877)));

                    if (dt.Rows.Count > 0)
                    {
                        // The '请选择' entry is dropped once real rows exist, and each row's Id is
                        // its index from 0, so three rows give Ids 0, 1 and 2.
                        WLTVersionnDataList.Clear();
                        WLTVersionDataModel selectedModel;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            WLTVersionDataModel model = new WLTVersionDataModel();
                            model.Id = i;
                            // The integer columns go through Convert.ToInt32, so a DBNull or
                            // non-numeric value throws into the catch, which switches save off and
                            // reports the mismatch.
                            model.Num = Convert.ToInt32(dt.Rows[i][StringBlob.ReadString(7174)]);
                            model.TypeNum = Convert.ToInt32(dt.Rows[i][StringBlob.ReadString(7181)]);
                            model.ProEdition = dt.Rows[i][StringBlob.ReadString(7196)].ToString();
                            model.oldedition = dt.Rows[i][StringBlob.ReadString(4940)].ToString();
                            model.Edition = dt.Rows[i][StringBlob.ReadString(7217)].ToString();
                            model.Deleted = Convert.ToInt32(dt.Rows[i][StringBlob.ReadString(7234)]);
                            model.Sort = Convert.ToInt32(dt.Rows[i][StringBlob.ReadString(7249)]);
                            model.FullName = dt.Rows[i][StringBlob.ReadString(7258)].ToString();
                            WLTVersionnDataList.Add(model);
                        }
                        selectedModel = new WLTVersionDataModel();
                        // The saved VesionMenu is used only in edit mode and only on the first
                        // build after the page opens; in add mode or on any later database change
                        // the preselection follows the serial's edition.
                        if (AccountSetModel != null && !string.IsNullOrEmpty(AccountSetModel.VesionMenu) && firstEntry)
                        {//集成服务器局域网连接是动态的,而套餐设置里记录的连接地址是固定的,这时首次进入界面去匹配连接地址
                            firstEntry = false;
                            selectedModel = WLTVersionnDataList.FirstOrDefault(x => x.ProEdition == AccountSetModel.VesionMenu);
                        }
                        else
                        {
                            selectedModel = WLTVersionnDataList.FirstOrDefault(x => x.ProEdition == SelectedValue);
                        }
                        // If no row's ProEdition equals the chosen value, FirstOrDefault returns
                        // null and reading Id throws into the catch, which keeps save off and
                        // shows the mismatch message.
                        SelectedWLTVersionData = selectedModel.Id;
                        btnSaveIsEnabled = true;
                    }
                    else
                    {
                        // No version rows for this product code: the '请选择' entry stays selected
                        // and save stays off.
                        SelectedWLTVersionData = 0;
                    }
                }
                else
                {
                    // The '请选择' database is chosen: nothing is queried and the connection strings
                    // keep their previous values.
                    SelectedWLTVersionData = 0;
                }
            }
            catch (System.Exception msg)
            {
                // Any failure in lookup, mapping, query or preselection ends here; the exception
                // message is written through Log.ILog before the user is told.
                btnSaveIsEnabled = false;
                Log.ILog.WriteLogByProcess(string.Format(StringBlob.ReadString(7273), msg.Message));
                MessageBox.Show("获取的服务器账号跟本机许可版本信息不对应", "操作提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
        }
        #endregion

        /// <summary>
        /// Derives the product code for the version query from a serial. It reads up to three code
        /// values for the serial through DAL.GetALWLTVersionData and walks nested rules keyed on
        /// the serial and on those codes. StringBlob 7027 results for excluded cases and an empty
        /// string when no rule applies; some branches also make GraspCGMWarnVisibility visible.
        /// </summary>
        private string AutomaticExtractionGraspEdition(string Serial)
        {
            DataTable dt = new DataTable();
            string firstCode = string.Empty;
            string secondCode = string.Empty;
            string thirdCode = string.Empty;
            string pCode = string.Empty;
            // The warning is collapsed first so a previous database's warning does not carry over;
            // only the branches below that set it make it visible again.
            if (this.GraspCGMWarnVisibility == System.Windows.Visibility.Visible)
            {
                this.GraspCGMWarnVisibility = System.Windows.Visibility.Collapsed;
            }
            // A serial equal to StringBlob 3127 skips every rule and yields an empty code.
            if (Serial != StringBlob.ReadString(3127))
            {
                string[] fixedArr = new string[3];
                fixedArr[0] = StringBlob.ReadString(3124);
                fixedArr[1] = StringBlob.ReadString(7365);
                fixedArr[2] = StringBlob.ReadString(6673);
                // These three serials are excluded without any query and yield StringBlob 7027.
                if (fixedArr.Contains(Serial))
                {
                    pCode = StringBlob.ReadString(7027);
                }
                else
                {
                    dt = DAL.GetALWLTVersionData(Serial);
                    if (dt.Rows.Count > 0)
                    {
                        // Only rows 0, 1 and 2 count: their StringBlob 7368 column fills
                        // firstCode, secondCode and thirdCode in that order. Later rows are looped
                        // over but ignored, and with fewer rows the missing codes stay empty,
                        // which disables the blocks that require them.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (i == 0)
                            {
                                firstCode = dt.Rows[i][StringBlob.ReadString(7368)].ToString();
                            }
                            if (i == 1)
                            {
                                secondCode = dt.Rows[i][StringBlob.ReadString(7368)].ToString();
                            }
                            if (i == 2)
                            {
                                thirdCode = dt.Rows[i][StringBlob.ReadString(7368)].ToString();
                            }
                        }
                    }

                    // Needs all three codes. It pairs a marker found in firstCode with thirdCode
                    // equal to StringBlob 3124 or 7365; the first two markers give StringBlob 7027
                    // and only the third maps further by secondCode. This block does not return,
                    // so the checks after it still run and can replace pCode.
                    if (Serial == StringBlob.ReadString(7024) && firstCode != "" && secondCode != "" && thirdCode != "")
                    {
                        if (firstCode.Contains(StringBlob.ReadString(7385)) && thirdCode == StringBlob.ReadString(3124))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7392)) && thirdCode == StringBlob.ReadString(3124))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7399)) && thirdCode == StringBlob.ReadString(3124))
                        {
                            // secondCode picks one of six codes for this marker; a secondCode not
                            // in the list gets StringBlob 7561, the same code as the last listed
                            // value.
                            if (secondCode == StringBlob.ReadString(3127))
                            {
                                pCode = StringBlob.ReadString(7406);
                            }
                            else if (secondCode == StringBlob.ReadString(3124))
                            {
                                pCode = StringBlob.ReadString(7437);
                            }
                            else if (secondCode == StringBlob.ReadString(7365))
                            {
                                pCode = StringBlob.ReadString(7468);
                            }
                            else if (secondCode == StringBlob.ReadString(7024))
                            {
                                pCode = StringBlob.ReadString(7499);
                            }
                            else if (secondCode == StringBlob.ReadString(6614))
                            {
                                pCode = StringBlob.ReadString(7530);
                            }
                            else if (secondCode == StringBlob.ReadString(6673))
                            {
                                pCode = StringBlob.ReadString(7561);
                            }
                            else
                            {
                                pCode = StringBlob.ReadString(7561);
                            }
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7385)) && thirdCode == StringBlob.ReadString(7365))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7392)) && thirdCode == StringBlob.ReadString(7365))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7399)) && thirdCode == StringBlob.ReadString(7365))
                        {
                            // The same secondCode lookup as for thirdCode StringBlob 3124 but with
                            // its own result codes; unlisted values fall back to StringBlob 7727.
                            if (secondCode == StringBlob.ReadString(3127))
                            {
                                pCode = StringBlob.ReadString(7592);
                            }
                            else if (secondCode == StringBlob.ReadString(3124))
                            {
                                pCode = StringBlob.ReadString(7619);
                            }
                            else if (secondCode == StringBlob.ReadString(7365))
                            {
                                pCode = StringBlob.ReadString(7646);
                            }
                            else if (secondCode == StringBlob.ReadString(7024))
                            {
                                pCode = StringBlob.ReadString(7673);
                            }
                            else if (secondCode == StringBlob.ReadString(6614))
                            {
                                pCode = StringBlob.ReadString(7700);
                            }
                            else if (secondCode == StringBlob.ReadString(6673))
                            {
                                pCode = StringBlob.ReadString(7727);
                            }
                            else
                            {
                                pCode = StringBlob.ReadString(7727);
                            }
                        }
                    }

                    // Needs firstCode and thirdCode equal to StringBlob 6614, without consulting
                    // secondCode; unlike the block above, it returns directly.
                    if (Serial == StringBlob.ReadString(7024) && firstCode != "" && thirdCode == StringBlob.ReadString(6614))
                    {
                        // A numeric field cut from firstCode at a ResourceBlob offset and length
                        // is compared with a ResourceBlob limit, and values below it are excluded.
                        // A firstCode too short for the cut, or not numeric there, throws into the
                        // catch in ReadAppDataModelJoinVersion.
                        if (Convert.ToInt32(firstCode.Substring(ResourceBlob.ReadInt32(1616), ResourceBlob.ReadInt32(1620))) < ResourceBlob.ReadInt32(1624))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7754)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7761)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7768)) || firstCode.Contains(StringBlob.ReadString(7775)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7782)) || firstCode.Contains(StringBlob.ReadString(7789)) || firstCode.Contains(StringBlob.ReadString(7796)) || firstCode.Contains(StringBlob.ReadString(7803)) || firstCode.Contains(StringBlob.ReadString(7810)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7817)))
                        {
                            // After the exclusions, the first marker contained in firstCode
                            // decides the code, tested in this order; no match falls back to
                            // StringBlob 7954, the code of the last marker.
                            pCode = StringBlob.ReadString(7824);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7843)))
                        {
                            pCode = StringBlob.ReadString(7850);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7869)))
                        {
                            pCode = StringBlob.ReadString(7876);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7895)))
                        {
                            pCode = StringBlob.ReadString(7902);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7921)))
                        {
                            pCode = StringBlob.ReadString(7928);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(7947)))
                        {
                            pCode = StringBlob.ReadString(7954);
                        }
                        else
                        {
                            pCode = StringBlob.ReadString(7954);
                        }
                        return pCode;
                    }

                    // Needs firstCode and secondCode; thirdCode is not used. secondCode StringBlob
                    // 3127 and StringBlob 3124 each have their own rule set, and any other
                    // secondCode returns pCode unchanged.
                    if (Serial == StringBlob.ReadString(6614) && firstCode != "" && secondCode != "")
                    {
                        if (secondCode == StringBlob.ReadString(3127))
                        {
                            // Codes that start with either prefix are read by position instead of
                            // by contained markers: a version field and a model field are cut at
                            // ResourceBlob offsets and lengths, and the method returns from inside
                            // this branch.
                            if (firstCode.StartsWith(StringBlob.ReadString(7973)) || firstCode.StartsWith(StringBlob.ReadString(7994)))
                            {
                                string versionPart = firstCode.Substring(ResourceBlob.ReadInt32(1628), ResourceBlob.ReadInt32(1632));
                                string modelPart = firstCode.Substring(ResourceBlob.ReadInt32(1636), ResourceBlob.ReadInt32(1640));
                                // A version below the ResourceBlob limit is excluded before the
                                // model field is looked at; a non-numeric version field throws
                                // into the caller's catch.
                                if (Convert.ToInt32(versionPart) < ResourceBlob.ReadInt32(1644))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                    return pCode;
                                }
                                // Seven model values are excluded, two map to their own codes, and
                                // any other model value gets StringBlob 8116.
                                if (modelPart == StringBlob.ReadString(8015) || modelPart == StringBlob.ReadString(8022) || modelPart == StringBlob.ReadString(8029) || modelPart == StringBlob.ReadString(8036)
                                    || modelPart == StringBlob.ReadString(8043) || modelPart == StringBlob.ReadString(8050) || modelPart == StringBlob.ReadString(8057))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (modelPart == StringBlob.ReadString(8064))
                                {
                                    pCode = StringBlob.ReadString(8078);
                                }
                                else if (modelPart == StringBlob.ReadString(8071))
                                {
                                    pCode = StringBlob.ReadString(8097);
                                }
                                else
                                {
                                    pCode = StringBlob.ReadString(8116);
                                }
                                return pCode;
                            }
                            // Each test accepts either of two markers: the first seven pairs are
                            // excluded, the next five map to codes, and no match falls back to
                            // StringBlob 8811, like the last pair.
                            if (firstCode.Contains(StringBlob.ReadString(8135)) || firstCode.Contains(StringBlob.ReadString(8160)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8183)) || firstCode.Contains(StringBlob.ReadString(8208)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8231)) || firstCode.Contains(StringBlob.ReadString(8256)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8279)) || firstCode.Contains(StringBlob.ReadString(8304)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8327)) || firstCode.Contains(StringBlob.ReadString(8352)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8375)) || firstCode.Contains(StringBlob.ReadString(8400)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8423)) || firstCode.Contains(StringBlob.ReadString(8448)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8471)) || firstCode.Contains(StringBlob.ReadString(8496)))
                            {
                                pCode = StringBlob.ReadString(8519);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8544)) || firstCode.Contains(StringBlob.ReadString(8569)))
                            {
                                pCode = StringBlob.ReadString(8592);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8617)) || firstCode.Contains(StringBlob.ReadString(8642)))
                            {
                                pCode = StringBlob.ReadString(8665);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8690)) || firstCode.Contains(StringBlob.ReadString(8715)))
                            {
                                pCode = StringBlob.ReadString(8738);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8763)) || firstCode.Contains(StringBlob.ReadString(8788)))
                            {
                                pCode = StringBlob.ReadString(8811);
                            }
                            else
                            {
                                pCode = StringBlob.ReadString(8811);
                            }
                            return pCode;
                        }
                        // Only StringBlob 3124 goes on; any other secondCode returns pCode as it
                        // stands.
                        if (secondCode != StringBlob.ReadString(3124))
                        {
                            return pCode;
                        }
                        // A shorter single-marker list for secondCode StringBlob 3124 that reuses
                        // the result codes of the StringBlob 3127 list; an unmatched firstCode
                        // gives StringBlob 8811.
                        if (firstCode.Contains(StringBlob.ReadString(8327)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8423)))
                        {
                            pCode = StringBlob.ReadString(7027);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8471)))
                        {
                            pCode = StringBlob.ReadString(8519);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8544)))
                        {
                            pCode = StringBlob.ReadString(8592);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8617)))
                        {
                            pCode = StringBlob.ReadString(8665);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8690)))
                        {
                            pCode = StringBlob.ReadString(8738);
                        }
                        else if (firstCode.Contains(StringBlob.ReadString(8763)))
                        {
                            pCode = StringBlob.ReadString(8811);
                        }
                        else
                        {
                            pCode = StringBlob.ReadString(8811);
                        }
                        return pCode;
                    }

                    // Needs firstCode and secondCode. secondCode StringBlob 8881 has its own
                    // table, secondCode values in secondArr and otherArr each have theirs, and any
                    // other secondCode leaves pCode as it is.
                    if (Serial == StringBlob.ReadString(6246) && firstCode != "" && secondCode != "")
                    {
                        // This pairing is settled before the tables: secondCode StringBlob 8836
                        // with firstCode containing StringBlob 8845 returns StringBlob 8862, while
                        // other firstCodes with StringBlob 8836 go through secondArr.
                        if (secondCode.Equals(StringBlob.ReadString(8836)) && firstCode.Contains(StringBlob.ReadString(8845)))
                        {
                            pCode = StringBlob.ReadString(8862);
                            return pCode;
                        }
                        if (secondCode == StringBlob.ReadString(8881))
                        {
                            // The same kind of numeric limit check as above, with its own
                            // ResourceBlob offset, length and limit, throwing into the caller's
                            // catch on a short or non-numeric firstCode.
                            if (Convert.ToInt32(firstCode.Substring(ResourceBlob.ReadInt32(1696), ResourceBlob.ReadInt32(1700))) < ResourceBlob.ReadInt32(1704))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8888)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8905)))
                            {
                                pCode = StringBlob.ReadString(7027);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8845)) || firstCode.Contains(StringBlob.ReadString(8922)) || firstCode.Contains(StringBlob.ReadString(8939)) || firstCode.Contains(StringBlob.ReadString(8956)))
                            {
                                pCode = StringBlob.ReadString(8973);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(8992)))
                            {
                                pCode = StringBlob.ReadString(9009);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(9028)))
                            {
                                pCode = StringBlob.ReadString(9045);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(9064)))
                            {
                                // The last three markers and the fallback also make the warning
                                // visible, so a firstCode that matches none of the earlier markers
                                // ends with the warning shown and StringBlob 9153.
                                this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                pCode = StringBlob.ReadString(9081);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(9100)))
                            {
                                this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                pCode = StringBlob.ReadString(9117);
                            }
                            else if (firstCode.Contains(StringBlob.ReadString(9136)))
                            {
                                this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                pCode = StringBlob.ReadString(9153);
                            }
                            else
                            {
                                this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                pCode = StringBlob.ReadString(9153);
                            }
                        }
                        else
                        {
                            // The six secondCode values in secondArr share one table whose result
                            // codes differ from those of the StringBlob 8881 table.
                            string[] secondArr = new string[6];
                            secondArr[0] = StringBlob.ReadString(9172);
                            secondArr[1] = StringBlob.ReadString(9181);
                            secondArr[2] = StringBlob.ReadString(9190);
                            secondArr[3] = StringBlob.ReadString(9199);
                            secondArr[4] = StringBlob.ReadString(9208);
                            secondArr[5] = StringBlob.ReadString(8836);
                            if (secondArr.Contains(secondCode))
                            {
                                // Compared with the StringBlob 8881 table, two extra exclusion
                                // markers, StringBlob 9217 and 9234, are tested first, and
                                // StringBlob 9251 joins the marker group that gives StringBlob
                                // 9268.
                                if (Convert.ToInt32(firstCode.Substring(ResourceBlob.ReadInt32(1752), ResourceBlob.ReadInt32(1756))) < ResourceBlob.ReadInt32(1760))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9217)))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9234)))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(8888)))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(8905)))
                                {
                                    pCode = StringBlob.ReadString(7027);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(8845)) || firstCode.Contains(StringBlob.ReadString(9251)) || firstCode.Contains(StringBlob.ReadString(8922)) || firstCode.Contains(StringBlob.ReadString(8939)) || firstCode.Contains(StringBlob.ReadString(8956)))
                                {
                                    pCode = StringBlob.ReadString(9268);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(8992)))
                                {
                                    pCode = StringBlob.ReadString(9287);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9028)))
                                {
                                    pCode = StringBlob.ReadString(9306);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9064)))
                                {
                                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                    pCode = StringBlob.ReadString(9325);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9100)))
                                {
                                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                    pCode = StringBlob.ReadString(9344);
                                }
                                else if (firstCode.Contains(StringBlob.ReadString(9136)))
                                {
                                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                    pCode = StringBlob.ReadString(9363);
                                }
                                else
                                {
                                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                    pCode = StringBlob.ReadString(9363);
                                }
                            }
                            else
                            {
                                // The five values in otherArr use a third table; a secondCode in
                                // neither array gets no code.
                                string[] otherArr = new string[5];
                                otherArr[0] = StringBlob.ReadString(9382);
                                otherArr[1] = StringBlob.ReadString(9391);
                                otherArr[2] = StringBlob.ReadString(9400);
                                otherArr[3] = StringBlob.ReadString(9409);
                                otherArr[4] = StringBlob.ReadString(9418);
                                // Same exclusions as the secondArr table but without StringBlob
                                // 9251 in the grouped markers; its fallback is StringBlob 9363
                                // rather than StringBlob 9522, the code of its last marker.
                                if (otherArr.Contains(secondCode))
                                {
                                    if (Convert.ToInt32(firstCode.Substring(ResourceBlob.ReadInt32(1804), ResourceBlob.ReadInt32(1808))) < ResourceBlob.ReadInt32(1812))
                                    {
                                        pCode = StringBlob.ReadString(7027);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9217)))
                                    {
                                        pCode = StringBlob.ReadString(7027);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9234)))
                                    {
                                        pCode = StringBlob.ReadString(7027);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(8888)))
                                    {
                                        pCode = StringBlob.ReadString(7027);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(8905)))
                                    {
                                        pCode = StringBlob.ReadString(7027);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(8845)) || firstCode.Contains(StringBlob.ReadString(8922)) || firstCode.Contains(StringBlob.ReadString(8939)) || firstCode.Contains(StringBlob.ReadString(8956)))
                                    {
                                        pCode = StringBlob.ReadString(9427);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(8992)))
                                    {
                                        pCode = StringBlob.ReadString(9446);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9028)))
                                    {
                                        pCode = StringBlob.ReadString(9465);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9064)))
                                    {
                                        this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                        pCode = StringBlob.ReadString(9484);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9100)))
                                    {
                                        this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                        pCode = StringBlob.ReadString(9503);
                                    }
                                    else if (firstCode.Contains(StringBlob.ReadString(9136)))
                                    {
                                        this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                        pCode = StringBlob.ReadString(9522);
                                    }
                                    else
                                    {
                                        this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                                        pCode = StringBlob.ReadString(9363);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no returning branch ran: the value is whatever the non-returning blocks
            // set, or empty.
            return pCode;
        }

        /// <summary>
        /// Runs once per LoadedCommand, in this order: the database list is refilled, which resets
        /// SelectedGraspDb to 0; the warning is collapsed; a pending AccountSetModel is taken from
        /// Storage; the virtual directory list may be loaded; and the saved database is selected
        /// last so the reset cannot undo it.
        /// </summary>
        private void LoadAccountSet()
        {
            GetGraspDbList();
            this.GraspCGMWarnVisibility = System.Windows.Visibility.Collapsed;
            // A null result means nothing was stored under that key, which puts the page in add
            // mode.
            this.AccountSetModel = Storage.GetData<Model.AccountSetModel>(StringBlob.ReadString(9568));
            // The same instance, or null, is also handed to WindowHelper.EditAccountSet, where
            // code outside this view model can reach it.
            ZenraRo.Command.WindowHelper.EditAccountSet = this.AccountSetModel;
            if (this.AccountSetModel == null)
            {
                this.MsgAddorEdit = StringBlob.ReadString(9597);
            }
            else
            {
                this.MsgAddorEdit = StringBlob.ReadString(9612);
            }
            // The stored entry is deleted right after reading, so it serves one page opening only;
            // a later load without a fresh entry starts in add mode.
            Storage.DelData<Model.AccountSetModel>(StringBlob.ReadString(9568));
            // The virtual directory list is loaded only when PublicClass.IsIISsupported equals
            // StringBlob 116; otherwise IISModels stays as it was.
            if (PublicClass.IsIISsupported.Equals(StringBlob.ReadString(116)))
            {
                OptVirtualDirectory();
            }
            if (this.AccountSetModel != null && !string.IsNullOrEmpty(this.AccountSetModel.DbName))
            {
                // If the saved DbName is not on the server, the null-conditional falls back to 0,
                // the '请选择' entry. Setting SelectedGraspDb only stores the Id; the version list is
                // built by ReadAppDataModelJoinVersion, which this file reaches through
                // GraspDbListSelectionChangedCommand.
                this.SelectedGraspDb = GraspDbList.FirstOrDefault(IsAccountSetDb)?.Id ?? 0;
            }
        }

        /// <summary>
        /// Requires AccountSetModel to be non-null, which LoadAccountSet checks first. The Id test
        /// keeps the prompt entry from matching: a saved DbName of '请选择' equals its text, but Id 0
        /// is rejected, so the selection still falls back to 0.
        /// </summary>
        private bool IsAccountSetDb(GraspDbModel x)
        {
            return x.DbName == this.AccountSetModel.DbName && x.Id != 0;
        }

        /// <summary>
        /// Asks before changing the process-wide PublicClass.VirtualName and then realigns the
        /// combo with whatever that name now holds.
        /// </summary>
        private void ConfirmVirtualPath()
        {
            // Nothing happens when the selection already equals VirtualName, so if the realignment
            // below raises the selection command again, that second run finds the paths equal and
            // does not prompt.
            if (this.CbVDListSelected.Path != PublicClass.VirtualName)
            {
                // The prompt is joined from five parts: three StringBlob texts placed around the
                // new Path and the current VirtualName.
                string[] message = new string[5];
                message[0] = StringBlob.ReadString(9627);
                message[1] = this.CbVDListSelected.Path;
                message[2] = StringBlob.ReadString(9638);
                message[3] = PublicClass.VirtualName;
                message[4] = StringBlob.ReadString(9667);
                // Answering No leaves VirtualName unchanged, so the re-selection below moves the
                // combo back to the previous entry.
                if (MessageBox.Show(string.Concat(message), StringBlob.ReadString(339), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                {
                    PublicClass.VirtualName = this.CbVDListSelected.Path;
                }
                // With VirtualName empty, a No answer keeps the user's new choice in the combo
                // even though VirtualName was not changed.
                if (!string.IsNullOrEmpty(PublicClass.VirtualName))
                {
                    this.CbVDListSelected = IISModels.FirstOrDefault(x => x.Path == PublicClass.VirtualName);
                }
            }
        }

        /// <summary>
        /// Shows the warning when the selected version's ProEdition starts with one of two
        /// StringBlob prefixes and its tail parses to a number at or above a ResourceBlob limit.
        /// </summary>
        private void CheckCGMWarn()
        {
            // Looks the model up by Id; with real rows loaded Id 0 is the first real row, and with
            // only the '请选择' entry its ProEdition is empty, so nothing changes.
            WLTVersionDataModel model = WLTVersionnDataList.FirstOrDefault(x => x.Id == SelectedWLTVersionData);
            if (model != null && !string.IsNullOrEmpty(model.ProEdition))
            {
                // Collapsing first replaces any warning set by AutomaticExtractionGraspEdition, so
                // after a version change this method alone decides visibility.
                if (this.GraspCGMWarnVisibility == System.Windows.Visibility.Visible)
                {
                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Collapsed;
                }
                // The number is cut from the end: start at Length minus one ResourceBlob value,
                // take another as the length, then remove a StringBlob text. The cut happens
                // before the prefix test, so a non-empty ProEdition shorter than that offset
                // throws even when no prefix matches.
                string version = model.ProEdition.Substring(model.ProEdition.Length - ResourceBlob.ReadInt32(1928), ResourceBlob.ReadInt32(1932)).Replace(StringBlob.ReadString(2158), "");
                bool showWarn = false;
                if (model.ProEdition.StartsWith(StringBlob.ReadString(2148)) || model.ProEdition.StartsWith(StringBlob.ReadString(2153)))
                {
                    // int.Parse throws on a non-numeric tail and nothing in this method catches
                    // it; an empty tail simply gives no warning.
                    if (!string.IsNullOrEmpty(version) && int.Parse(version) >= ResourceBlob.ReadInt32(1940))
                    {
                        showWarn = true;
                    }
                }
                // The property is written only when it actually changes, which avoids a redundant
                // change notification.
                if (showWarn && this.GraspCGMWarnVisibility != System.Windows.Visibility.Visible)
                {
                    this.GraspCGMWarnVisibility = System.Windows.Visibility.Visible;
                }
            }
        }
        #endregion
    }
}
