/*
 * Extends HHERPH5_13_2 with nothing new, so its behavior is exactly what HHERPH5_13_2 inherits.
 */
using System.Data.SqlClient;
using ClassLibraryMD;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using WLTIF;

namespace WELRENIX
{
    class HHERPH5_13_3:HHERPH5_13_2
    {
        public HHERPH5_13_3() { }
    }
    
}
