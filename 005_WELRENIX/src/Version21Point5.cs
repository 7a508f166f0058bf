/*
 * Inherits everything from Version21Point0 and adds no members; construction only runs the base
 * constructor.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace WELRENIX
{
    class Version21Point5:Version21Point0
    {


        public Version21Point5() { }
    }
}
