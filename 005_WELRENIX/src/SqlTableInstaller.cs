/*
 * Partial class extending EditionChecker; its constructor adds nothing beyond base construction.
 */
using System.Windows.Forms;

namespace WELRENIX
{
    partial class SqlTableInstaller : EditionChecker
    {
        public SqlTableInstaller()
        {
        }

    }
}
