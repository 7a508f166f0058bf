/*
 * Derives from EditionInstaller without adding members; its constructor only forwards to the base
 * constructor.
 */
using System.Windows.Forms;
using DBUtility;
using ClassLibraryMD;
using System.Data.SqlClient;

namespace WELRENIX
{
    class SecondLevelAccess : EditionInstaller
    {
        public SecondLevelAccess() : base()
        {

        }
    }
}
