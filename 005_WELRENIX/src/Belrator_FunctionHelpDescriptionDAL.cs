/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
using ClassLibraryMD;
using DBUtility;
using System.Data.SqlClient;

namespace WELRENIX
{
    public class Belrator_FunctionHelpDescriptionDAL
    {
        public Belrator_FunctionHelpDescriptionDAL()
        { }
    }
}
