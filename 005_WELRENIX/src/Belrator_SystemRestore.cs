/*
 * Holds two restore operations that report any exception in a message box and return false instead
 * of throwing. InstallBelratorRestore reads a text file in code page 936 (GBK), joins its
 * non-empty lines with a separator, and converts the joined text. It returns true only when the
 * SetDataExistsString check on the converted text is false and the edition lookup on it gives an
 * index of 0 or more. ExecuteBelratorRestore runs keyed commands that each return an Int32. Its
 * result depends only on whether any step throws.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// 系统还原
    /// </summary>
    public class Belrator_SystemRestore
    {
        public Belrator_SystemRestore()
        {}

        /// <summary>
        /// 安装系统还原功能
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool InstallBelratorRestore(string EditionName)
        {
            StringBuilder strXmlout = new StringBuilder();
            bool okxx = false;
            string dd = "";

            int strep = CommandSqlTable.GetXmlEditonIndexOf(dd, EditionName);
            try
            {
                StreamReader txtde = new StreamReader( CommandSqlTable.GetSqlXmlName("sa-36"), System.Text.Encoding.GetEncoding(936));
                string calum = "";
                string textss = "";
                // ReadLine returns null at end of file and ends the loop. Blank lines are dropped,
                // so lines "A", "", "B" become "A" + sep + "B" + sep, with a separator after every
                // kept line.
                while (calum != null)
                {
                    calum = txtde.ReadLine();

                    if (calum != null)
                    {
                        if (calum != "")
                        {
                            textss = textss + calum + MainEdition.G_Symbol_BlockCharacter_OneLine;
                        }
                    }
                }

                txtde.Close();
                dd = CommandSqlTable.Conventstrs(textss);
                // If the check returns true, okxx stays false. Otherwise okxx is true only when
                // the edition index is 0 or more.
                if (!CommandSqlOper.SetDataExistsString(dd))
                {
                    okxx = CommandSqlTable.GetXmlEditonIndexOf(dd, EditionName) >= 0 ? true : false;
                }

            }
            catch (System.Exception ex)
            {
                // Any failure, such as a missing file, lands here and the method returns false.
                MessageBox.Show(MainMsg.MessageMethod(CommandSqlTable.GetSqlXmlName("msg-09"), ex.Message));
            }
            return okxx;
        }
        /// <summary>
        /// 系统还原
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool ExecuteBelratorRestore(string EditionName)
        {
            try
            {
                
                StringBuilder strcalu = new StringBuilder();
                strcalu.Append(CommandSqlTable.GetSqlXmlName("sa-37"));
                int calnum = CommandSqlTable.GetCommandInt32(strcalu.ToString());
            

                StringBuilder strredel = new StringBuilder();
                strredel.Append(CommandSqlTable.GetSqlXmlName("sa-38"));
                strredel.Append(CommandSqlTable.GetSqlXmlName("sa-39"));
                strredel.Append(CommandSqlTable.GetSqlXmlName("sa-40"));

                int cals = CommandSqlTable.GetCommandInt32(strredel.ToString());

                // Clearing lets the builder be reused, so the sa-41 text is read on its own and
                // not appended after sa-38 to sa-40.
                strredel.Clear();
                strredel.Append(CommandSqlTable.GetSqlXmlName("sa-41"));

                string redel = strredel.ToString();


                calnum = CommandSqlTable.GetXmlEditonIndexOf(redel, EditionName);

                // Reached once every call above has finished without throwing. The integer results
                // are not part of the return value.
                return 1 == 1;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(MainMsg.MessageMethod(CommandSqlTable.GetSqlXmlName("msg-09"), ex.Message));
                // Returns false after the error message has been shown.
                return 0 == 1;
            }

        }


    }
}
