/*
 * View model for a page that lists IIS virtual directories read from the Tbl_WebsiteInformation
 * table and offers add, edit, delete and back commands. The list is loaded once after construction
 * and reloaded after a delete. Add and edit both open the same add/edit page, and they signal the
 * mode through WindowHelper.EditVirtualDirectory: null means add, a model means edit. Delete
 * removes the certificate files named in the record, then the IIS virtual directory, then the
 * database record, and shows one message for the whole sequence.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DBUtility;
using WELRENIX;
using WltIISManger;
using ZenraRo.Command;
using ZenraRo.Core.Extensions;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;

namespace ZenraRo.ViewModel
{
    public class PageVDMViewModel : ViewModelBase
    {
        public PageVDMViewModel()
        {

            // The load is queued from a background task but run back on the UI thread through the
            // dispatcher, so the constructor returns before IISModels is filled.
            Task.Factory.StartNew(() =>
            {
                App.Current.Dispatcher.Invoke(new Action(() =>
                {
                    GetAllVirtualDirectoryListData();
                }));
            });

        }
        private IISModel iISModel;
        public IISModel IISModel
        {
            // Lazily creates an empty model, so bindings never read null.
            get { return iISModel ?? (iISModel = new IISModel()); }
            set
            {
                iISModel = value;
                OnPropertyChanged("IISModel");
            }
        }


        private ObservableCollection<IISModel> iISModels;

        public ObservableCollection<IISModel> IISModels
        {
            // Lazily creates the collection, so Count and bindings work before the first load
            // finishes.
            get { return iISModels ?? (iISModels = new ObservableCollection<IISModel>()); }
            set
            {
                iISModels = value;
                OnPropertyChanged("IISModels");
            }
        }

        private IISModel selectedItem;

        public IISModel SelectedItem
        {
            // Even after SelectedItem is set to null, reading it creates and keeps a fresh empty
            // model.
            get { return selectedItem ?? (selectedItem = new IISModel()); }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }


        #region 获取所有虚拟目录
        /// <summary>
        /// Rebuilds the list from the query's first table, mapping one model per row.
        /// </summary>
        public void GetAllVirtualDirectoryListData()
        {
            // Assigning a new collection raises IISModels change notification, so the view rebinds
            // instead of keeping stale rows.
            IISModels = new ObservableCollection<IISModel>();
            DataTable dataTable = new DataTable();
            dataTable = DbHelperSQL.GetDataSet(
                    DbHelperSQL.GetSelectSql("Tbl_WebsiteInformation", "", PublicClass.SqlServer, "WebSiteIISDirectory"))
                .Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                for (var i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Ids are row positions starting at 1, so three rows get Ids 1, 2 and 3, and a
                    // loaded model never has Id 0. Each column is read with ToString, so a
                    // database NULL becomes an empty string.
                    IISModels.Add(new IISModel
                    {
                        Id = i + 1,
                        WebSiteIISDirectory = dataTable.Rows[i]["WebSiteIISDirectory"].ToString(),
                        WebSiteIISDomain = dataTable.Rows[i]["WebSiteIISDomain"].ToString(),
                        WebSiteIISProt = dataTable.Rows[i]["WebSiteIISProt"].ToString(),
                        WebSiteEmail = dataTable.Rows[i]["WebSiteEmail"].ToString(),
                        WebSiteIISPhysicalPath = dataTable.Rows[i]["WebSiteIISPhysicalPath"].ToString(),
                        WebSiteIISName = dataTable.Rows[i]["WebSiteIISName"].ToString()
                    }
                        );
                }

            }
        }
        #endregion

        #region 添加虚拟目录
        public ICommand AddVirtualDirectoryCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    // Stops before the page opens when the SQL Server service is not found on this
                    // machine.
                    if (!InstallData.ExistSqlServerService())
                    {
                        System.Windows.MessageBox.Show("本机还没有安装[SQLServer]，无法进行此操作", "友情提示",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // No model: the page opens blank in add mode.
                    WindowHelper.EditVirtualDirectory = null;
                    WindowHelper.ShowPageAddVirtualDirectory();
                });
            }
        }
        #endregion


        #region 编辑虚拟目录

        public ICommand EditVirtualDirectoryCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    // The command parameter is expected to be the row's model. Any other parameter
                    // makes the command do nothing.
                    var model = obj as IISModel;
                    if (model != null)
                    {
                        // Only models from the load have a non-zero Id, so a model with Id 0 is
                        // rejected with the same SQL Server warning the add command uses.
                        if (model.Id == 0)
                        {
                            System.Windows.MessageBox.Show("本机还没有安装[SQLServer]，无法进行此操作", "友情提示",
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        // 编辑页读的是 VirtualName、Path、WebSiteName
                        model.VirtualName = model.WebSiteIISDirectory;
                        model.Path = model.WebSiteIISPhysicalPath;
                        model.WebSiteName = model.WebSiteIISName;
                        // Setting a model here, rather than null, is what puts the shared add page
                        // into edit mode.
                        WindowHelper.EditVirtualDirectory = model;
                        WindowHelper.ShowPageAddVirtualDirectory();
                    }
                });
            }
        }

        #endregion

        #region 返回到账套管理界面

        public ICommand BackAccountSetManagementCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    // With an empty list the box asks for confirmation, and the page changes only
                    // when OK is chosen.
                    if (IISModels.Count == 0)
                    {
                        MessageBoxResult result = MessageBox.Show("还没有创建IIS虚拟目录，确认返回？", "友情提示",
                            MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                        if (result != MessageBoxResult.OK)
                            return;
                    }
                    WindowHelper.ShowPageAccountSetManagement();
                });
            }
        }
        #endregion

        #region 删除虚拟目录

        /// <summary>
        /// The steps run in order inside one try block: record lookup, certificate file removal,
        /// IIS removal, database deletion, list reload. An exception at any step skips the rest,
        /// but the steps already done are not undone.
        /// </summary>
        public ICommand DeleteVDCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    var model = obj as IISModel;
                    if (model != null)
                    {

                        // Rejects models with Id 0, which the load never assigns, as the edit
                        // command does.
                        if (model.Id == 0)
                        {
                            System.Windows.MessageBox.Show("本机还没有安装[SQLServer]，无法进行此操作", "友情提示",
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }

                        if ((MessageBox.Show("是否要删除目录[" + model.WebSiteIISDirectory + "]?", "友情提示",
                            MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK))
                        {
                            StringBuilder errList = new StringBuilder();
                            var setIntercalate = new SetIntercalate();
                            try
                            {
                                // Single quotes in the directory name are doubled so the name
                                // stays one SQL string literal. For example, ab'c becomes ab''c.
                                // If no Server row matches, Rows[0] throws, and the catch reports
                                // the failure.
                                var dataTable = DbHelperSQL.GetDataSet(
                                        DbHelperSQL.GetSelectSql("Tbl_WebsiteInformation", "", PublicClass.SqlServer,
                                            "FileDescription='Server' and WebSiteIISDirectory='" + (model.WebSiteIISDirectory ?? "").Replace("'", "''") + "'"))
                                    .Tables[0];
                                // IISCertificate holds a comma-separated list of paths. Empty
                                // entries from stray commas are skipped.
                                if (EmptyExtensions.NotNullOrEmpty(dataTable.Rows[0]["IISCertificate"].ToString()))
                                {
                                    var splist = dataTable.Rows[0]["IISCertificate"].ToString().Split(',');
                                    for (int ll = 0; ll < splist.Length; ll++)
                                    {
                                        string pth = splist[ll];
                                        if (pth.NotNullOrEmpty())
                                        {
                                            if (StringExtensions.FileOrDirectoryIsExists(pth))
                                            {
                                                // Paths that FileOrDirectoryIsExists accepts go to
                                                // DeleteDirectory. The flag passed says whether the
                                                // path is the application's own base directory.
                                                pth.DeleteDirectory(pth == AppDomain.CurrentDomain.BaseDirectory);
                                            }
                                            else
                                            {
                                                // Otherwise the entry is treated as a file and
                                                // deleted only if it exists.
                                                if (File.Exists(pth))
                                                {
                                                    File.Delete(pth);
                                                }
                                            }
                                        }
                                    }
                                    if (File.Exists(dataTable.Rows[0]["IISCertificate"].ToString()))
                                        File.Delete(dataTable.Rows[0]["IISCertificate"].ToString());
                                }
                                // The IIS entry is removed using the directory name stored in the
                                // database row, not the name on the model.
                                WltIISManger.returnValue isDelete =
                                    WltIISManger.IISManger.ExecuteDeleteIIS(
                                        dataTable.Rows[0]["WebSiteIISDirectory"].ToString(),
                                        WebIISType.虚拟目录);
                                //删除数据库记录
                                if (!setIntercalate.DeleteZTInfoInVirtualDirectory(model.WebSiteIISDirectory))
                                {
                                    // A failed database delete is recorded in errList and does not
                                    // stop the remaining steps.
                                    errList.AppendLine("数据库删除不掉");
                                }
                                // The list is reloaded before the message appears, so the grid no
                                // longer shows the deleted row when the user reads it.
                                GetAllVirtualDirectoryListData();
                                // This message appears whenever no exception was thrown, whatever
                                // the database delete returned.
                                MessageBoxResult result = MessageBox.Show("已经删除目录[" + model.WebSiteIISDirectory + "]的映射 ",
                                    "友情提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                            catch (Exception e)
                            {
                                // The exception text is appended on a new line after the directory
                                // name.
                                MessageBoxResult result = MessageBox.Show("删除目录[" + model.WebSiteIISDirectory + "]失败：\r\n" + e.Message,
                                    "友情提示", MessageBoxButton.OK, MessageBoxImage.Warning);

                            }
                        }
                    }
                });
            }
        }
        #endregion
    }
}
