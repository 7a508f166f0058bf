/*
 * Extends Release22Base without adding or overriding members, so it keeps that class's behaviour.
 */
namespace WELRENIX
{
    class Release22Patch5:Release22Base
    {
    }
}
