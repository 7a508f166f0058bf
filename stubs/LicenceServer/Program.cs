// Stand-in for the registration and licence server, run as a program: start-site.sh starts it beside the web app
// on the address that wltzcurl1 names. It serves RefusingLicenceServer until the process is stopped.
using System;
using System.Threading;

namespace LicenceServer
{
    public static class Program
    {
        /// <summary>
        /// args[0]: the address, e.g. "http://127.0.0.1:18090/".
        /// </summary>
        public static void Main(string[] args)
        {
            using (new RefusingLicenceServer(args[0]))
            {
                Console.WriteLine("licence server stand-in (refuses every service): " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
