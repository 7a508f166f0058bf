/*
 * Adds an empty layer over SecondLevelAccess; construction chains through both empty constructors,
 * so any setup comes from EditionInstaller's constructor.
 */
using System.Windows.Forms;
using DBUtility;
using ClassLibraryMD;
using System.Data.SqlClient;
using Newtonsoft.Json;


namespace WELRENIX
{
    class ThirdLevelAccess : SecondLevelAccess
    {
        public ThirdLevelAccess() : base()
        {
        }
    }
}
