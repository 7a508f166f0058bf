/*
 * Adds nothing to Release21Base and inherits all of its behaviour through that class.
 */
namespace WELRENIX
{
    class Release21Patch5:Release21Base
    {
    }
}
