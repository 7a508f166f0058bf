/*
 * Produces licensing data for an installer: a SQL query descriptor for active system database
 * rows, a reachability choice between two addresses, a registered product type fetched from a
 * remote service, and a machine identifier. The identifier is built either by parsing the standard
 * output of an external process or by combining registry values with network interface addresses.
 * Both routes pass through PublicTools.Verify_MD5, so callers receive a derived string rather than
 * raw addresses. GetZhuCeinfo depends on that identifier, and GetPCMACaddress decides between the
 * two routes by first calling GetOldPCMACaddress.
 */
using System;
using System.Linq;
using System.Text;
using DBUtility;
using System.Xml;
using System.Collections;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Microsoft.Win32;

namespace WELRENIX
{
    //读取安装包相关信息表和读取MIS内加密后的安装包
    public partial class Install
    {
        /// <summary>
        /// Returns a table tagged ISShowUserSysDB whose _InfoData holds query text selecting SYS
        /// rows whose USETIME to EXPIREDTIME window contains the current database time.
        /// </summary>
        public PubReturnExTable GetLoginUserSqlStr()
        {
            //20191214 为安装引导做修改
            PubReturnExTable mPubReturnExTable = PubMethod.CreatePubReturnExTable();
            PubMethod.AddPubReturnExTableBySType(mPubReturnExTable, ClassLibraryMD.clsBase.ISShowUserSysDB);
            mPubReturnExTable._InfoData = PubMethod.LeaderName;
            StringBuilder m_StrBuildWhere = new StringBuilder("");
            //正式
            m_StrBuildWhere.Append(" USETYPE='SYS'");
            // The to_char pattern is fixed width, so string comparison orders like time, provided
            // the stored columns use the same pattern.
            m_StrBuildWhere.Append(" and USETIME<=to_char(SYSDATE,'yyyy-mm-dd hh24:MI:ss')");
            m_StrBuildWhere.Append(" and EXPIREDTIME>=to_char(SYSDATE,'yyyy-mm-dd hh24:MI:ss') ");
            // This assignment replaces the LeaderName set earlier, so callers read the query text
            // from _InfoData.
            mPubReturnExTable._InfoData = PubMethod.GetQueryVersionSql(m_StrBuildWhere.ToString(), PubMethod.OdbcSysDBName);
            return mPubReturnExTable;
        }
        /// <summary>
        /// 扫描该接收到的地址是否存在，不存在就默认用国内地址
        /// </summary>
        /// <returns></returns>
        public string isping()
        {
            // The choice between the two configured addresses is left to Ping.pingIP, and its
            // string is returned unchanged.
            return Ping.pingIP(PublicTools.wltzcurl1, PublicTools.wltzcurl2);
        }
        //获取安装注册信息(授权产品型号)
        public string GetZhuCeinfo(string virtualname)
        {//授权产品型号
            string producttype = "";
            try
            {
                Hashtable parameters = new Hashtable();
                // The machine identifier is trimmed and DES-encrypted before it is posted as the
                // "pcmac" parameter.
                parameters.Add("pcmac", desCipher.Encrypt(GetProductPCMACaddress(virtualname).ToString().Trim(), "DES_KEY_PLACEHOLDER"));
                // The inner text of every child of the response root is joined into one string,
                // which is expected to be pipe separated.
                XmlNodeList xmlNodeList = XmlHelper.RspPost(XmlHelper.URLCWLTDataService2ByNode("GetMisZhuCeinfo", this), "PCInfo", parameters).DocumentElement.ChildNodes;
                string xmlstring = string.Empty;
                foreach (XmlNode xmlnode in xmlNodeList)
                {
                    xmlstring = xmlstring + xmlnode.InnerText;
                }
                // Example: "OK|a|b|c|M" yields "M". If the first field is OK but there are fewer
                // than five fields, the index throws, and the catch returns "". The same happens
                // for any network or parse failure.
                string[] info = xmlstring.Split(new char[] { '|' });
                if (info[0].ToString().Equals("OK"))
                {
                    producttype = info[4];
                }
            }
            catch { }
            return producttype;
        }

        #region 获取安装本机MAC地址
        //获取产品授权之前服务器本机MAC地址
        public string GetProductPCMACaddress(string virtualname)
        {
            return GetPCMACaddress(virtualname);
        }
        //获取服务器本机MAC地址
        public string GetPCMACaddress(string virtualname)
        {
            string MACaddress = "";
            // The identifier is recomputed from process output when virtualname is given, or when
            // the registry-based identifier comes back empty. Otherwise the registry-based value
            // is reused, which calls GetOldPCMACaddress a second time.
            if (!PublicTools.StrIsNullOrEmpty(virtualname)||PublicTools.StrIsNullOrEmpty(GetOldPCMACaddress()))
            {
                // Starts a hidden external process whose file name and arguments are stored
                // hex-encoded, then reads all of its standard output before parsing it.
                Process pProcess = new Process();
                pProcess.StartInfo.FileName = PublicTools.HexDecodeStr("636D64");
                pProcess.StartInfo.Arguments = PublicTools.HexDecodeStr("2F632069706F6E666967202F616C6C");
                pProcess.StartInfo.UseShellExecute = false;
                pProcess.StartInfo.RedirectStandardInput = true;
                pProcess.StartInfo.RedirectStandardOutput = true;
                pProcess.StartInfo.RedirectStandardError = true;
                pProcess.StartInfo.CreateNoWindow = true;
                pProcess.Start();
                string str = pProcess.StandardOutput.ReadToEnd();
                // The output is split into blocks at blank lines, so each block can be tested for
                // a marker on its own.
                string[] aa = str.Split(new string[] {"\r\n\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                int j = 0;
                while (j < aa.Length)
                {
                    // For a matching block, the text after the marker is trimmed, stripped by
                    // RemoveStr and decoded by DecodeMac, then appended with ":". If the marker's
                    // offset gives a bad substring, the exception is swallowed and the block is
                    // skipped.
                    if (aa[j].Contains(PublicTools.HexDecodeStr("4D41432061646472657373")))//IOS系统
                    {
                        try
                        {
                            MACaddress = PublicTools.strcat(MACaddress, CharBitTools.DecodeMac(PublicTools.RemoveStr(PublicTools.RemoveStr(PublicTools.RemoveStr(aa[j].Substring((aa[j].IndexOf(PublicTools.HexDecodeStr("4558454D4558")) + 6)).Trim(), PublicTools.HexDecodeStr("20")), PublicTools.HexDecodeStr("0D"))))+":");
                        }
                        catch {}
                    }
                    // The second and third markers are tried only while nothing has been collected
                    // from earlier markers or earlier blocks.
                    if (PublicTools.StrIsNullOrEmpty(MACaddress))
                    {
                        if (aa[j].Contains(PublicTools.HexDecodeStr("4D6F6E2073656E642061646472657373")))//IOS系统Mon send address
                        {
                            try
                            {
                                MACaddress = PublicTools.strcat(MACaddress, CharBitTools.DecodeMac(PublicTools.RemoveStr(PublicTools.RemoveStr(PublicTools.RemoveStr(aa[j].Substring((aa[j].IndexOf(PublicTools.HexDecodeStr("4D6F6E65726E6F6465")) + 12)).Trim(), PublicTools.HexDecodeStr("20")), PublicTools.HexDecodeStr("0D"))))+ ":");
                            }
                            catch {}
                        }
                    }
                    if (PublicTools.StrIsNullOrEmpty(MACaddress))
                    {
                        if (aa[j].Contains(PublicTools.HexDecodeStr("68617264776172652061646472657373")))//Linux系统
                        {
                            try
                            {
                                MACaddress = PublicTools.strcat(MACaddress, CharBitTools.DecodeMac(PublicTools.RemoveStr(PublicTools.RemoveStr(PublicTools.RemoveStr(aa[j].Substring((aa[j].IndexOf(PublicTools.HexDecodeStr("68617264776172652061646472657373")) + 16)).Trim(), PublicTools.HexDecodeStr("20")), PublicTools.HexDecodeStr("0D"))))+ ":");
                            }
                            catch { }
                        }
                    }
                    // Only blocks 0, 4, 8 and so on are inspected. With 10 blocks, that means
                    // indexes 0, 4 and 8.
                    j = j + 4;//增加4能保证小于数组length的数据为MAC地址集
                }
                // A final fallback scans the same blocks for another marker and appends results
                // without a ":" separator.
                if (PublicTools.StrIsNullOrEmpty(MACaddress))
                {
                    int i = 0;
                    while (i < aa.Length)//增加4能保证小于数组length的数据为MAC地址集
                    {
                        if (aa[i].Contains(PublicTools.HexDecodeStr("616464726573733A")))
                        {
                            try
                            {
                                MACaddress = PublicTools.strcat(MACaddress, CharBitTools.DecodeMac(PublicTools.RemoveStr(aa[i].Substring(aa[i].IndexOf(PublicTools.HexDecodeStr("616464726573733A"))+8).Trim())));
                            }
                            catch { }
                        }
                        i = i + 4;//增加4能保证小于数组length的数据为MAC地址集
                    }
                }

                // virtualname and RegistrationKey1 both feed Verify_MD5, so the same hardware
                // yields a different identifier for each virtualname.
                return PublicTools.Verify_MD5(MACaddress, PublicTools.RegistrationKey1, virtualname);
            }
            else
            {
                return GetOldPCMACaddress();
            }
        }
        //20201228 机密注册信息中的物理点数和时序库数获取时关联的Mac地址，只要打开过就获取虚谷的Mac地址为主
        public string GetOldPCMACaddress()
        {
            // Combines a value read from a current-user registry key with a Verify_MD5 digest of
            // qualifying interface addresses.
            string MACaddress = "";
            try
            {
                RegistryKey key2 = Registry.CurrentUser;
                if (key2 != null)
                {
                    // If the subkey or its value is absent, the first part stays empty and only
                    // the digest is returned.
                    RegistryKey key = key2.OpenSubKey(PublicTools.HexDecodeStr("536F6674776172655C44696465657073636F6E5C4E455341505050\\5C557365724C6963656E736547726F757065645265736F75726365532E4D756C\\426173652E6578655F537472696E6773"));
                    if (key != null)
                    {
                        object valueobj = key.GetValue(PublicTools.HexDecodeStr("4F726761"));
                        if (valueobj == null)
                        {
                            MACaddress = MACaddress ?? "";
                        }
                        else if (!PublicTools.strcat(valueobj.ToString(), "").Equals(""))
                        {
                            MACaddress = PublicTools.strcat(MACaddress, valueobj.ToString());
                        }
                    }
                }
                // A hex-encoded prefix is joined with the interface Id and a fixed path to name a
                // per-interface subkey under LocalMachine.
                String OtherMAC = PublicTools.HexDecodeStr("2D");
                string OldMAC = string.Empty;
                try
                {
                     NetworkInterface[] Interf = NetworkInterface.GetAllNetworkInterfaces();
                     int i = 0;
                     // Interfaces are visited at indexes 0, 4, 8 and so on, like the block scan
                     // above.
                     while (i < Interf.Length)
                     {
                         NetworkInterface Interface = Interf[i];
                         if (Interface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || Interface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)//以太网或无线网卡
                         {
                             // Only Ethernet or wireless interfaces whose decoded physical address
                             // is non-empty are considered.
                             if (PublicTools.strcat(CharBitTools.DecodeMac(Interface.GetPhysicalAddress().ToString())).Length != 0)
                             {
                                 String OldDate = PublicTools.strcat(OtherMAC, Interface.Id, PublicTools.HexDecodeStr("534F4654574152455C5C446964656570736F6E5C5C4E455341505050\\5C5C557365724C6963656E736547726F757065645265736F75726365532E4D756C\\426173652E6578655F537472696E67735C5C4F6C64"));
                                 // The subkey is opened writable, so this read needs write access
                                 // to that LocalMachine path, or OpenSubKey fails inside the try.
                                 RegistryKey OldKey = Registry.LocalMachine.OpenSubKey(OldDate, true);
                                 if (OldKey != null)
                                 {
                                     String OldPCMACaddress=PublicTools.strcat(OldKey.GetValue(PublicTools.HexDecodeStr("4F726761"), ""));
                                     Int32 OrgaOrganization = Convert.ToInt32(OldKey.GetValue(PublicTools.HexDecodeStr("4F726761"), 0));
                                     if (PublicTools.strcat(OldPCMACaddress).Length > 6)
                                     {
                                         // The first six characters are parsed as hex. "00000A…"
                                         // gives 10 and qualifies, while "000003…" gives 3 and
                                         // does not. Non-hex text throws, and the inner catch ends
                                         // the scan with what was collected so far.
                                         if (Convert.ToInt32(OldPCMACaddress.Substring(0, 6), 16) >= 5)
                                         {
                                             OldMAC = PublicTools.strcat(OldMAC, CharBitTools.DecodeMac(Interface.GetPhysicalAddress().ToString()));
                                         }
                                     }
                                 }
                             }
                         }
                         i = i + 4;//预防连接的PND有重复的网卡,增加4预防序号偶数
                     }
                   
                }catch (Exception)
                { }
                // The digest is appended whether or not any interface qualified, with an empty
                // virtualname.
                MACaddress = PublicTools.strcat(MACaddress, PublicTools.Verify_MD5(OldMAC, PublicTools.RegistrationKey1, ""));
            }
            catch {}
            // A failure in the registry read is swallowed, and whatever was built before it is
            // returned.
            return MACaddress;
        }
        #endregion

    }
}
