/*
 * Subclasses DefaultTableInstaller without adding or overriding anything, so it acts exactly as
 * that installer does.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace WELRENIX
{
    class Version21Point0:DefaultTableInstaller
    {


        public Version21Point0() { }
    }
}
