/*
 * Adds no members to HHERPH5_13_3, whose behavior it inherits unchanged; its constructor only runs
 * the base constructor.
 */
using System.Data.SqlClient;
using ClassLibraryMD;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using WLTIF;

namespace WELRENIX
{
    class HHERPH5_15_0:HHERPH5_13_3
    {
        public HHERPH5_15_0() { }
    }
    
}
