/*
 * Derives from Version21Point5 with no members of its own, so it acts exactly as Version21Point5
 * does.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace WELRENIX
{
    class Version22Point0:Version21Point5
    {


        public Version22Point0() { }
    }
}
