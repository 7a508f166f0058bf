/*
 * Adds no members to HHERPH5_13_1, so everything it does is inherited from that base class.
 */
using System.Data.SqlClient;
using ClassLibraryMD;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using WLTIF;

namespace WELRENIX
{
    class HHERPH5_13_2:HHERPH5_13_1
    {
        public HHERPH5_13_2() { }
    }
    
}
