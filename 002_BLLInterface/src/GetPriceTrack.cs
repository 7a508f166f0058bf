/*
 * Declares an empty BaseInterfaceBLL subclass with only a parameterless constructor.
 */
using RALMEVEL.HashObject;
using Model;
using System.Data.SqlClient;

namespace BLL.Interface
{
    /// <summary>
    /// [类名] 进价历史跟踪统计表
    /// </summary>
    public class GetPriceTrack : BaseInterfaceBLL
    {
        public GetPriceTrack()
        {
        }
    }
}
