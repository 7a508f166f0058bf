
/*
 * Defines a report class with only an empty constructor.
 */
namespace BLL.Interface
{
    /// <summary>
    /// 查看B、类汇总统计报表【报表统计】
    /// </summary>
    public class GetBTypeAPTotalReport : BaseInterfaceBLL
    {
        public GetBTypeAPTotalReport()
        {

        }

    }
}
