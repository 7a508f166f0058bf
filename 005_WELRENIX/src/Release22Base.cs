/*
 * Sits after Release21Patch5 in the chain and adds no members, so it behaves exactly like that
 * class.
 */
namespace WELRENIX
{
    class Release22Base:Release21Patch5
    {
    }
}
