// STAND-IN: starts one of the SMSC stand-ins on 127.0.0.1 until Enter is pressed or input ends.
using System;

namespace Smsc
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Smsc.exe cimd2|sema|ucp PORT [PASSWORD] [OWN_NUMBER]");
                return 2;
            }
            int port = int.Parse(args[1]);
            string password = args.Length > 2 ? args[2] : "secret";
            string ownNumber = args.Length > 3 ? args[3] : "12345";
            StandInServer server;
            switch (args[0])
            {
                case "cimd2": server = new Cimd2Smsc(port, password, ownNumber); break;
                case "sema": server = new SemaSmsc(port, password, ownNumber); break;
                case "ucp": server = new UcpSmsc(port, password, ownNumber); break;
                default: Console.WriteLine("unknown protocol " + args[0]); return 2;
            }
            Console.WriteLine(args[0].ToUpper() + " stand-in listening on 127.0.0.1:" + server.Port);
            if (Console.ReadLine() == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            server.Dispose();
            return 0;
        }
    }
}
