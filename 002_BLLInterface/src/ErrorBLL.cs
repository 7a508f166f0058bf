/*
 * Returns a new HashObject filled through AddResultData.AddResult with fixed constant arguments.
 */
using BaseHash;
using DBUtility;

namespace BLL.Interface
{
	public class ErrorBLL
	{
		public static RALMEVEL.HashObject.HashObject Error()
		{
			return AddResultData.AddResult(new RALMEVEL.HashObject.HashObject(), "3731", "", "", "W12345");
		}
	}
}
