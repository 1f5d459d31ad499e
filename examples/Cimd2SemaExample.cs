using System;
using System.Threading;
using meldetec;
using meldetec.CIMD2;
using meldetec.SEMA;

namespace Examples
{
    static class Cimd2SemaExample
    {
        // Logs in, submits one message to the stand-in's own number with a status-report request,
        // prints the time stamp and the events that come back, then disconnects.
        public static int RunCimd2(string host, int port, string password, string ownNumber)
        {
            var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 5 };
            // One signal each for the delivery and the status report. A third event would make
            // Signal throw, since the count cannot go below zero.
            var done = new CountdownEvent(2);
            cimd2.OnCimd2MessageReceived += (s, e) =>
            {
                Console.WriteLine("delivery from " + e.Originator + " to " + e.Destination + ": \"" + e.Content + "\"");
                done.Signal();
            };
            cimd2.OnCimd2StatusReportReceived += (s, e) =>
            {
                Console.WriteLine("status report for " + e.MessageTimeStamp + ": status " + e.StatusCode);
                done.Signal();
            };
            Console.WriteLine("tcpConnect: " + cimd2.tcpConnect(host, port));
            Console.WriteLine("cimd2InitializeSession: " + cimd2.cimd2InitializeSession("example", password));
            DateTime timeStamp;
            int result = cimd2.cimd2SubmitMessage(ownNumber, "0612345678", "Hello from CIMD2", EncodingEnum.et7BitText, "",
                (int)SubmitOptionEnum.soRequestStatusReport, "", out timeStamp);
            Console.WriteLine("cimd2SubmitMessage: " + result + ", time stamp " + timeStamp);
            // Gives up after five seconds whether or not both events arrived, then disconnects.
            done.Wait(5000);
            cimd2.tcpDisconnect();
            return 0;
        }

        // Opens a session, submits one message to the stand-in's own number with a report request,
        // prints the message id and the events that come back, then disconnects.
        public static int RunSema(string host, int port, string ownNumber)
        {
            var sema = new SMSCclientSEMA { ResponseTimeOut = 5 };
            // Counts the delivery and the report. Any further event would make Signal throw once
            // the count is zero.
            var done = new CountdownEvent(2);
            sema.OnSemaMessageReceived += (s, e) =>
            {
                Console.WriteLine("delivery from " + e.Originator + " to " + e.Destination + ": \"" + e.Content + "\"");
                done.Signal();
            };
            sema.OnSemaStatusReportReceived += (s, e) =>
            {
                Console.WriteLine("status report for message " + e.MessageID + ": status " + e.MessageStatus);
                done.Signal();
            };
            Console.WriteLine("tcpConnect: " + sema.tcpConnect(host, port));
            Console.WriteLine("semaInitializeSession: " + sema.semaInitializeSession("0612345678", 1, 1));
            string messageID;
            DateTime timeStamp;
            int result = sema.semaSubmitMessage(ownNumber, "0612345678", 1, 1, "Hello from SEMA", EncodingEnum.et7BitText, "",
                (int)SubmitOptionEnum.soRequestStatusReport, out messageID, out timeStamp);
            Console.WriteLine("semaSubmitMessage: " + result + ", message id " + messageID + ", time stamp " + timeStamp);
            // Waits at most five seconds, then disconnects even if events are still outstanding.
            done.Wait(5000);
            sema.tcpDisconnect();
            return 0;
        }
    }
}
