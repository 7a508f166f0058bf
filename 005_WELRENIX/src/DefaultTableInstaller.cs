/*
 * Exposes a one-argument table-install override that forwards the edition name to the base class's
 * three-argument overload.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using ClassLibraryMD;
using DBUtility;
using Newtonsoft.Json.Linq;
namespace WELRENIX
{
    internal partial class DefaultTableInstaller: EditionChecker
    {
        public DefaultTableInstaller()
            : base()
        {
        }
        public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // An empty string and null fill the first two base arguments.
            return base.Initial_SQLTableInstallData("", null, EditionName);
        }
    }
}
