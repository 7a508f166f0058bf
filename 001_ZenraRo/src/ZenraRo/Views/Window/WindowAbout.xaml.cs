/*
 * Shows the About window and checks for updates. On load it fills two text blocks with the system
 * name, the client edition and the server version details. Two link handlers start a Process whose
 * file name is a web address or a page path under PublicClass.RunAddress. The update check posts a
 * condition to the upgrade endpoint and reads the reply text as a JSON dictionary. It opens the
 * shared WindowUpdate only when that reply carries a non-empty "upgrade" entry.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;
using System.Xml;
using WELRENIX;
using ZenraRo.Core.Helper;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowAbout.xaml 的交互逻辑
    /// </summary>
    public partial class WindowAbout : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Static, so every WindowAbout instance reuses the same update window instead of opening a
        /// new one per click.
        /// </summary>
        private static WindowUpdate WinUpdate;

        public WindowAbout()
        {
            InitializeComponent();
        }



        #region 窗体事件
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            tbWLTVersionType.Text = $"{PublicClass.SystemName} — {RALMEVELVersionClass.RALMEVELEdition}";
            tbWLTVersion.Text = string.Concat(new string[] { "服务器：", RALMEVELVersionClass.SerVer, " — ", RALMEVELVersionClass.SerEdition, " — " });

        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process proWebSite = new Process();
            proWebSite.StartInfo.FileName = "http://www.vendor.example";
            proWebSite.Start();
        }


        private void BtnUserAgreements_Click(object sender, RoutedEventArgs e)
        {
            Process proWebSite = new Process();
            try
            {
                // The page path is appended to RunAddress directly, so RunAddress must already end
                // with a separator.
                proWebSite.StartInfo.FileName = PublicClass.RunAddress + "html/UserAgreements.html";
                proWebSite.Start();
            }
            finally
            {
                // Dispose releases only this Process component after Start; it does not end the
                // program that was launched.
                if (proWebSite != null)
                {
                    ((IDisposable)proWebSite).Dispose();
                }
            }


        }

        private void BtnCheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Stays empty unless an "upgrade" value is found, and empty leads to the "already up
            // to date" message further down.
            string updateCatalog = string.Empty;
            try
            {
                string url = PublicTools.wltupgradeurl1 + "/" + PublicTools.wltupgradeurl2;
                Hashtable hUrl = new Hashtable();
                // Hyphens are removed from the joined date and SqlDbs text, and only this value
                // has its single quotes doubled for the SQL literal.
                string dbs = string.Concat(DateTime.Now.ToShortDateString().ToString(), PublicClass.SqlDbs)
                    .Replace("-", "");
                string sqlCondition = string.Format("WLTVersion = '{0}' and sqlDbs = '{1}' and PID = ''", WELRENIX.RALMEVELVersionClass.RALMEVELEdition, dbs.Replace("'", "''"));
                hUrl.Add("Condition", sqlCondition);
                XmlNodeList xl = WebHelper.PageSign.GetXmlString(HttpHelper.Post(url, hUrl));
                string result = string.Empty;
                // Only the last node's InnerText is kept; with no nodes, result stays empty,
                // DeserializeObject returns null, and the check ends as "up to date".
                foreach (XmlNode value in xl)
                {
                    result = value.InnerText;
                }
                dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
                if (dic != null)
                {
                    //获取升级目录
                    if (dic.Keys.Contains("upgrade"))
                    {
                        // If the entry's value is null, ToString throws and the catch below
                        // reports a failure.
                        updateCatalog = dic.FirstOrDefault(x => x.Key == "upgrade").Value.ToString();
                    }
                }
            }
            catch
            {
                MessageBoxResult mr =
                        System.Windows.MessageBox.Show("获取升级目录失败！请重试!");
                return;
            }

            if (updateCatalog.Length == 0)
            {
                MessageBoxResult mr =
                            System.Windows.MessageBox.Show("服务器已经是最新版本，您无须更新！");
                return;
            }
            //打开一个等待窗口
            if (WinUpdate == null || !WinUpdate.IsLoaded)
            {
                WinUpdate = new Views.Window.WindowUpdate();
                WinUpdate.Show();
            }
            else
            {
                // A window hidden by its Closing handler is still loaded; it is shown again.
                WinUpdate.Show();
                WinUpdate.Focus();
                // Restores a minimized window, since Show and Focus alone leave it minimized.
                WinUpdate.WindowState = WindowState.Normal;
            }
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Hide runs on every close; WindowMinimizing then decides whether the close is
            // cancelled and the window kept hidden, or allowed to finish.
            this.Hide();
            e.Cancel = PublicClass.WindowMinimizing;
        }
        #endregion
    }
}
