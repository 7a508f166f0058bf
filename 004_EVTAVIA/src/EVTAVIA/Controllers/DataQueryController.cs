namespace EVTAVIA.Controllers
{
    /// <summary>
    /// No actions are declared here. Everything this controller has comes from BaseController.
    /// </summary>
    public class DataQueryController : BaseController
    {
    }
}
