/*
 * Subclasses Version22Point5 without adding or overriding anything; its parameterless constructor
 * only runs the base one.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace WELRENIX
{
    class Version22Point8:Version22Point5
    {


        public Version22Point8() { }
    }
}
