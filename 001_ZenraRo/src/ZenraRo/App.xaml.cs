/*
 * Starts the WPF application. It registers the global exception handlers, flags a minimized start
 * from the first argument, and records the base directory. It then checks for another copy
 * launched from the same folder and loads configuration through PublicClass in a fixed order. Each
 * handler shows the error in two message boxes. A stored flag can open the log output config file
 * once, after which it is reset.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using WltIISManger;
using ZenraRo.Core;
using ZenraRo.Core.Helper;

namespace ZenraRo
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Registered before base.OnStartup and the config loading, so errors thrown there
            // reach HandleException too.
            RegisterEvents();
            base.OnStartup(e);
            if (e.Args.Length > 0)
            {
                string args = e.Args[0];
                if (!string.IsNullOrEmpty(args))
                {
                    // Only the first argument is checked: "ZenraRo:minimize", or "/AutoRun" from the
                    // Run key that the settings window writes, starts minimized (exact, case-sensitive).
                    if (args == "ZenraRo:minimize" || args == "/AutoRun")
                        PublicClass.RunMinimizeForm = true;
                }

            }
            // Must be set before FirstInstance, which builds the executable path it compares
            // against from RunAddress.
            PublicClass.RunAddress = AppDomain.CurrentDomain.BaseDirectory;
            PublicClass.Path = PublicClass.RunAddress;
            FirstInstance();

            PublicClass.AppDomainSaveCurrentInfo();
            PublicClass.GetIssueConfigContent();
            PublicClass.GetWebSiteServerContent();
            PublicClass.InitWebUpdateNewFileContent();


            // The website server entry is read here and read again for the IIS check on the next
            // line.
            PublicClass.InitCertificadeMangeContent(PublicClass.XmlRead(PublicClass.ConfigFiles.IstrWebSiteServer));

            PublicClass.IsIISsupported = IISHelper.IsIISSupported(PublicClass.XmlRead(PublicClass.ConfigFiles.IstrWebSiteServer));
            // One-shot flag: when the stored value equals IStrTrue the log config is opened in
            // Explorer if present, and the flag is written back as false even when the file is
            // missing, so later starts skip this.
            if (PublicClass.XmlRead(ConstValue.IStrIsOK) == ConstValue.IStrTrue)
            {
                var outPutLogConfigFile = PublicClass.RunAddress + "\\WLTLogOutPut.config";
                if (File.Exists(outPutLogConfigFile))
                {
                    Process pr = Process.Start("explorer.exe", outPutLogConfigFile);
                }
                PublicClass.XmlWrite(ConstValue.IStrIsOK, ConstValue.IStrFalse);
            }
        }

        ///定义异常
        void RegisterEvents()
        {
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// SetObserved sits in finally so the exception counts as observed even if showing the
        /// message boxes throws.
        /// </summary>
        static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.Exception;
                if (null != ex)
                {
                    HandleException(ex);
                }
            }
            catch (Exception exx)
            {
                HandleException(exx);
            }
            finally
            {
                e.SetObserved();
            }
        }

        /// <summary>
        /// This event has no Handled flag; the boxes are shown, but the process still ends after an
        /// unhandled exception.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                if (null != ex)
                {
                    HandleException(ex);
                }
            }
            catch (Exception exx)
            {
                // If HandleException throws, it is called once more for that error; a second
                // failure escapes the handler.
                HandleException(exx);
            }
        }

        static void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                HandleException(e.Exception);
            }
            catch (Exception exx)
            {
                HandleException(exx);
            }
            finally
            {
                // Marking it handled keeps the dispatcher and application running after the boxes
                // are closed.
                e.Handled = true;
            }
        }

        static void HandleException(Exception ex)
        {
            // Two modal boxes in sequence: the message first, then the full ToString text with the
            // stack trace.
            MessageBoxResult result = MessageBox.Show("意外报错：" + ex.Message);
            MessageBox.Show("详细报错：" + ex.ToString());
        }

        /// <summary>
        /// Counts copies of ZenraRo.exe started from this same folder. The current process is one
        /// of them, so two or more means another copy runs. Cancel lets this copy continue.
        /// </summary>
        public void FirstInstance()
        {
            Process instance = Process.GetCurrentProcess();
            // Example: one earlier copy started from this same folder plus this process gives 2
            // and triggers the prompt; a copy started from another folder adds nothing.
            short num = 0;
            foreach (var process in Process.GetProcesses())
            {
                instance = process;
                //仅判断ZenraRo.exe应用程序
                if (instance.ProcessName == "ZenraRo")
                {
                    // MainModule is read only for processes named ZenraRo, because of the name
                    // check above.
                    if (instance.MainModule.FileName == Path.Combine(PublicClass.RunAddress, "ZenraRo.exe"))
                    {
                        num += 1;
                    }
                }
            }

            //大于等于2表示已有实例正在运行中
            if (num >= 2)
            {
                //弹出提示信息
                if (MessageBox.Show("当前系统中已打开了【WLTOnlineServer.exe】的进程。\n如果你不需要重复打开此应用程序,请关闭原始程序。\n或选择点击【确定】关闭当前打开的进程", "ZenraRo.exe --- 应用程序错误", MessageBoxButton.OKCancel, MessageBoxImage.Error) == MessageBoxResult.OK)
                {
                    // OK ends this process with exit code 1 before any configuration is loaded;
                    // Cancel returns and startup goes on.
                    Environment.Exit(1);
                }

            }
        }
    }
}
