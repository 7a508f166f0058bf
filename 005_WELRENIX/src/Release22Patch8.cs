/*
 * The deepest class in the chain, which adds nothing and behaves like Release22Patch5.
 */
namespace WELRENIX
{
    class Release22Patch8:Release22Patch5
    {
    }
}
