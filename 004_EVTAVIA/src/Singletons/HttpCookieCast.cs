/*
 * Converts an object to HttpCookie with as, returning null on mismatch.
 */
namespace Singletons
{
    internal sealed class HttpCookieCast
    {
        internal static System.Web.HttpCookie AsHttpCookie(object value)
        {
            return value as System.Web.HttpCookie;
        }
    }

}
