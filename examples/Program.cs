using System;

namespace Examples
{
    static class Program
    {
        static int Main(string[] args)
        {
            string which = args.Length > 0 ? args[0] : "";
            // Drops the subcommand name. With no arguments, rest is the empty args array itself.
            string[] rest = args.Length > 0 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 1)) : args;
            switch (which)
            {
                case "failover": return FailoverExample.Run(rest);
                case "trace": return TraceExample.Run(rest);
                case "auth": return AuthServiceExample.Run(rest);
                case "smsc": return SmscExample.Run(rest);
                case "encoder": return EncoderExample.Run(rest);
                // A missing or unknown subcommand prints the usage and returns exit code 2.
                default:
                    Console.WriteLine("usage: Examples.exe failover|auth|trace|smsc|encoder [arguments]");
                    return 2;
            }
        }
    }
}
