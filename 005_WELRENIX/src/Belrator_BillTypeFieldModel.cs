/*
 * Declares one part of a partial class with a private script string and an empty constructor.
 */
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms;
using ClassLibraryMD;

namespace WELRENIX
{
    public partial class Belrator_BillTypeFieldModel
    {
        private string DataBaseScript = "";

        /// <summary>
        /// The field initializer has already run when this empty constructor body executes.
        /// </summary>
        public Belrator_BillTypeFieldModel()
        {
        }
    }
}
