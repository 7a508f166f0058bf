/*
 * Declares an empty model class that has no members or behavior.
 */
using DBUtility;
using EVTAVIA.Controllers;
using EVTAVIA.Models;
using System.Data.SqlClient;
using System.Web;

namespace EVTAVIA.Models.WebModel
{
   public class WebSystemDataModel
    {
    }
}
