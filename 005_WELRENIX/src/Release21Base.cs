/*
 * Adds no members of its own, so it behaves exactly like EditionChecker, the root of this release
 * chain.
 */
namespace WELRENIX
{
    class Release21Base:EditionChecker
    {

    }
}
