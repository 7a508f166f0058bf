/*
 * Backs a settings dialog that turns start at login on or off through a value under the current
 * user's Run registry key, and changes PublicClass.port when PublicClass.IsIISsupported is "true".
 * The constructor reads the registry into AutoRun and wires the two commands, then queues D onto
 * the UI dispatcher. D loads Port from PublicClass.port, sets SpPort to Visible, and rereads the
 * start state into both PowerBoot and AutoRun. PowerBoot is the edited value and AutoRun the value
 * at load; OnOk compares them to add or delete the Run value, then validates a changed port,
 * applies it and calls RestartAplication. DialogResult is set to true or false for the view to act
 * on.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using ZenraRo.Command;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;
using ZenraRo.Core.Helper;

namespace ZenraRo.ViewModel
{
    public class WindowSettingViewModel : ViewModelBase
    {
        public WindowSettingViewModel()
        {
            Helper = new WindowHelper();

            AutoRun = AutoRunJudge();

            SaveCommand = new DelegateCommand(OnOk);
            CancelCommand = new DelegateCommand(OnCancel);

            // The task only posts D to the dispatcher, so D runs on the UI thread after the
            // constructor returns; until then Port is null and PowerBoot is false.
            Task task = Task.Factory.StartNew(() =>
            {
                 System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(D));
              
            });

        }


        private void D()
        {
           
                Port = PublicClass.port.ToString();
                // IIS 发布时（"true"）显示端口
                if (PublicClass.IsIISsupported == "true")
                {
                    SpPort = System.Windows.Visibility.Visible;
                }

                // Both fields get the same reading, so OnOk sees no start-state change unless the
                // user toggles PowerBoot afterwards.
                PowerBoot = AutoRunJudge();

                AutoRun = PowerBoot;

        }


        #region 绑定属性
        public string Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
                this.OnPropertyChanged("Port");
            }
        }
        public System.Windows.Visibility SpPort
        {
            get
            {
                return this._SpPort;
            }
            set
            {
                this._SpPort = value;
                this.OnPropertyChanged("SpPort");
            }
        }

        private bool _PowerBoot;

        public bool PowerBoot
        {
            get
            {
                return _PowerBoot;
            }
            set
            {
                _PowerBoot = value;
                OnPropertyChanged("PowerBoot");
            }
        }

        private MainWindowModel _MainWindowModel;

        public MainWindowModel MainWindowModel
        {
            get
            {
                if (_MainWindowModel == null)
                {
                    // Fetched lazily on the first read; assigning null makes the next read fetch
                    // it again.
                    _MainWindowModel = MainWindowModel.GetModel();
                }
                return _MainWindowModel;
            }
            set
            {
                _MainWindowModel = value;
                OnPropertyChanged("MainWindowModel");
            }
        }

        private Nullable<bool> _dialogResul;//对话框返回值

        public Nullable<bool> DialogResult
        {
            get
            {
                return this._dialogResul;
            }
            set
            {
                // Notifies only on an actual change, so setting false twice raises one
                // notification; the value starts as null.
                if (_dialogResul != value)
                {
                    _dialogResul = value;
                    this.OnPropertyChanged("DialogResult");
                }
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get;
            private set;
        }

        #endregion

        #region Ui Behavior Method


        #region 私有方法
        
        private bool AutoRunJudge()
        {

            bool flag = false;

            string runPath = PublicClass.RunAddress;

            // Opened read-only; if the key is missing, OpenSubKey returns null and GetValue below
            // throws inside the try, which gives false.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\microsoft\\windows\\currentversion\\run");

            try
            {
                // Only the presence of a value named RunAddress counts; its data is not compared
                // with the exe path.
                if (key.GetValue(runPath) != null)
                {
                   
                    flag = true;  
                }
            }
            catch (Exception ex)
            {
                flag = false;
            }

            return flag;

        }


                /// <summary>
                /// Writes the Run value only when it is absent; when present, nothing is written
                /// and no message shows. The value name is the program folder and the data is the
                /// quoted ZenraRo.exe path plus " /AutoRun". Exceptions from opening or reading the key are outside the try and
                /// reach OnOk's catch.
                /// </summary>
                private void AutoRunAfterStart()
        {
            string runPath = PublicClass.RunAddress;
            RegistryKey local = Registry.CurrentUser;
            RegistryKey key = local.OpenSubKey("software\\microsoft\\windows\\currentversion\\run", true);

            if (key.GetValue(runPath) == null)
            {
                try
                {
                    // For RunAddress = X the data becomes a quote, Path.Combine(X, "ZenraRo.exe"),
                    // a quote, then " /AutoRun".
                    key.SetValue(runPath, "\"" + System.IO.Path.Combine(runPath, "ZenraRo.exe") + "\" /AutoRun");

                    local.Flush();

                    MessageBoxResult a = System.Windows.MessageBox.Show("设置成功", "提示");

                }
                catch (Exception ex)
                {
                    // Any exception from SetValue or Flush ends here and shows the same
                    // insufficient-permission message, whatever its cause.
                    MessageBoxResult c = System.Windows.MessageBox.Show("权限不足,设置失败！", "提示");
                }
            }
        }

        private void DeleteSubKey()
        {

            string runPath = PublicClass.RunAddress;
            RegistryKey local = Registry.CurrentUser;
            // The key is opened outside the try, so a security failure here reaches OnOk's catch
            // instead of the message below.
            RegistryKey key = local.OpenSubKey("software\\microsoft\\windows\\currentversion\\run", true);

            try
            {
                // DeleteValue throws when no value of that name exists, which also ends in the
                // permission-failure message; the success message shows before Flush.
                key.DeleteValue(runPath);
                MessageBoxResult d = System.Windows.MessageBox.Show("取消开机启动成功！", "提示");
                local.Flush();
            }
            catch (Exception ex)
            {
                MessageBoxResult a = System.Windows.MessageBox.Show("权限不足,删除失败！", "提示");
            }

        }

        #endregion

        /// <summary>
        ///  取消保存
        /// </summary>
        /// <param name="obj"></param>
        private void OnCancel(object obj)
        { 
            this.DialogResult = false;
        }
        WindowHelper Helper;
        /// <summary>
        /// Start state read at load; OnOk treats a PowerBoot that differs from it as a request to
        /// add or remove the Run value. It is not updated after a change is written.
        /// </summary>
        bool AutoRun;
        private string _Port;
        private Visibility _SpPort;
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="obj"></param>
        private void OnOk(object obj)
        {
            bool NoMessage = false;
            try
            {
                // The start-at-login change is applied first, before the IIS check, so it takes
                // effect even when the port branch below rejects the save.
                if (PowerBoot != AutoRun)
                {
                    if (PowerBoot)
                    {
                        AutoRunAfterStart();
                    }
                    else
                    {
                        DeleteSubKey();
                    }
                }

                if (PublicClass.IsIISsupported == "true")
                {
                    // Compared after Trim, so " 8080 " equals a stored 8080 and skips validation;
                    // only a different port runs the checks below.
                    if (Port.Trim() != PublicClass.port.ToString())
                    {
                        // The digit check runs on the untrimmed text, so a changed port with
                        // surrounding spaces fails here and shows the range message.
                        if (!new Regex(@"^\d+$").IsMatch(Port))
                        {
                            MessageBoxResult c3 = System.Windows.MessageBox.Show("端口值必须大于等于1000小于等于65535之间", "提示");
                            return;
                        }

                        // Converted to double, so a very long digit string such as 99999999999
                        // fails the range test instead of overflowing Int32; 999 and 65536 are
                        // rejected, while 1000 and 65535 pass.
                        if (Convert.ToDouble(Port) < 1000 || Convert.ToDouble(Port) > 65535)
                        {
                            MessageBoxResult c1 = System.Windows.MessageBox.Show("端口值必须大于等于1000小于等于65535之间", "提示");
                            return;
                        }

                        // A false result from CheckPorts lets the change go ahead; a true result
                        // leads to the port-in-use message.
                        if (!Helper.CheckPorts(Convert.ToInt32(Port.Trim())))
                        {

                            // Stopping the running server also clears IsEnableIIS, so ReleaseIIS
                            // below runs only when no server object existed and IsEnableIIS was
                            // already true.
                            if (PublicClass._server != null)
                            {
                                PublicClass._server.Stop();
                                PublicClass._server.Dispose();
                                PublicClass._server = null;
                                PublicClass.IsEnableIIS = false;
                            }
                            PublicClass.port = Convert.ToInt32(Port.Trim());
                            //操作数据库中的端口
                            Helper.SpUpdatePort();
                            if (PublicClass.IsEnableIIS)
                            {
                                Helper.ReleaseIIS(@"Services", PublicClass.port, "W3SVC");
                            }

                            NoMessage = true;

                            var b = System.Windows.MessageBox.Show("端口更改成功，将重启生效", PublicClass.SystemName + "提示", MessageBoxButton.OK, MessageBoxImage.Information);

                            // With port 8080 the argument is "/On Restart," plus
                            // PublicClass.SqlServer plus ",8080"; DialogResult is set right after,
                            // so the dialog reports success.
                            PublicClass.helper.RestartAplication("/On Restart," + PublicClass.SqlServer + "," + PublicClass.port);
                            this.DialogResult = true;
                            return;
                        }
                        else
                        {
                            // The message joins five parts: the in-use notice, SystemName, fixed
                            // text, the untrimmed Port and a closing parenthesis.
                            string[] EndMessage=new string[5];
                            EndMessage[0]="当前端口被占用。"+"\n";
                            EndMessage[1] = PublicClass.SystemName;
                            EndMessage[2] = "数据库用来占用端口 ( ";
                             EndMessage[3] = Port;
                           
                               EndMessage[4] ="  )";
                            MessageBoxResult c2 = System.Windows.MessageBox.Show(string.Concat(EndMessage), "提示");
                            NoMessage = true;
                            return;    
                        }
                    }

                    // Reached with the port unchanged; if the start state is also unchanged, the
                    // dialog stays open with a no-change message.
                    if (PowerBoot == AutoRun)
                    {
                        MessageBoxResult c2 = System.Windows.MessageBox.Show("存储专用端口没有任何变动。", "提示");
                        return;
                    }
                }
                else
                {
                    // Without IIS support the save ends here without closing, though any
                    // start-at-login change above has already been written.
                    MessageBoxResult d = System.Windows.MessageBox.Show("非企业环境不能更改端口", "提示");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, such as Port being null at Trim or a failure
                // inside the helper calls, shows the failure text with ex.Message appended to the
                // caption.
                MessageBoxResult b = System.Windows.MessageBox.Show("操作失败", "提示" + (ex == null ? "" : ex.Message));
                return;
            }

            if (NoMessage == true)
            {
                PublicClass.helper.RestartAplication("/On Restart," + PublicClass.SqlServer + "," + PublicClass.port);
            }

            // Only the port change above and this path close the dialog with true; every other
            // return above leaves it open.
            this.DialogResult = true;
        }
        #endregion
    }
}
