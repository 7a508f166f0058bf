/*
 * Lists the kinds of pushed message, each fixed to an integer from 0 to 3.
 */
namespace Model
{
    public enum EnumPushType
    {
        //推送消息
        Message = 0,
        //推送审核消息
        AuditMessage = 1,
        //推送计费
        BillMessage = 2,
        //调度命令
        DispatchMessage = 3
    }
}
