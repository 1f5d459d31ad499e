using System;
using System.Threading;
using meldetec.UCP;

namespace Examples
{
    static class UcpExample
    {
        // Opens a session (O/60 login), submits one message to the stand-in's own number with a
        // notification request, prints the result and the events that come back, then disconnects.
        public static int Run(string host, int port, string password, string ownNumber)
        {
            var ucp = new SMSCclientUCP { ResponseTimeOut = 5 };
            // Two signals are expected: the delivery of the message sent to ownNumber, and the
            // status report it asked for.
            var done = new CountdownEvent(2);
            ucp.OnUcpMessageReceived += (s, e) =>
            {
                Console.WriteLine("delivery from " + e.Originator + " to " + e.Destination + ": \"" + e.Content + "\"");
                done.Signal();
            };
            ucp.OnUcpStatusReportReceived += (s, e) =>
            {
                Console.WriteLine("status report from " + e.Originator + ": status " + e.DeliveryStatus + ", \"" + e.Content + "\"");
                done.Signal();
            };
            Console.WriteLine("tcpConnect: " + ucp.tcpConnect(host, port, ""));
            Console.WriteLine("ucpInitializeSession: " + ucp.ucpInitializeSession("0612345678", 1, 1, password, true, ""));
            string systemMessage;
            DateTime timeStamp;
            int result = ucp.ucpSubmitMessage(ownNumber, "0612345678", "Hello from UCP", meldetec.EncodingEnum.et7BitText, "",
                (int)meldetec.SubmitOptionEnum.soRequestStatusReport, out systemMessage, out timeStamp);
            Console.WriteLine("ucpSubmitMessage: " + result + ", \"" + systemMessage + "\", time stamp " + timeStamp);
            // The result of Wait is ignored. The client disconnects after both events or after 5
            // seconds.
            done.Wait(5000);
            ucp.tcpDisconnect();
            return 0;
        }
    }
}
