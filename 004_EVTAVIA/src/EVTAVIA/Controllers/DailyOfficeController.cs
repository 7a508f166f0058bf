namespace EVTAVIA.Controllers
{
    /// <summary>
    /// No actions are declared here. The controller carries only what BaseController provides.
    /// </summary>
    public class DailyOfficeController : BaseController
    {
    }
}
