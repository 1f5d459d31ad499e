using System;

namespace Examples
{
    static class SmscExample
    {
        // Examples.exe smsc PROTOCOL HOST PORT [PASSWORD] [OWN_NUMBER]
        public static int Run(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Examples.exe smsc smpp|cimd2|sema|ucp HOST PORT [PASSWORD] [OWN_NUMBER]");
                return 2;
            }
            string password = args.Length > 3 ? args[3] : "secret";
            string ownNumber = args.Length > 4 ? args[4] : "12345";
            // A port that is not numeric makes int.Parse throw FormatException.
            int port = int.Parse(args[2]);
            switch (args[0])
            {
                case "smpp": return SmppExample.Run(args[1], port, password, ownNumber);
                case "cimd2": return Cimd2SemaExample.RunCimd2(args[1], port, password, ownNumber);
                // SEMA takes no password.
                case "sema": return Cimd2SemaExample.RunSema(args[1], port, ownNumber);
                case "ucp": return UcpExample.Run(args[1], port, password, ownNumber);
                default:
                    Console.WriteLine("unknown protocol " + args[0]);
                    return 2;
            }
        }
    }
}
