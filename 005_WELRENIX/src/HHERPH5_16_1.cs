using System.Data.SqlClient;
using DBUtility;//Please add references

using ClassLibraryMD;//Please add references
namespace WELRENIX
{
    /// <summary>
    /// Adds no members, so every behaviour comes from HHERPH5_15_0.
    /// </summary>
    class HHERPH5_16_1 : HHERPH5_15_0
    {
        public HHERPH5_16_1()
        {
        }
    }
}
