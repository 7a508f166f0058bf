/*
 * Adds nothing to Version22Point0, so it inherits all of that class's behavior unchanged.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace WELRENIX
{
    class Version22Point5:Version22Point0
    {


        public Version22Point5() { }
    }
}
