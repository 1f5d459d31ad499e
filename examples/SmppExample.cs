using System;
using System.Threading;
using meldetec;
using meldetec.SMPP;

namespace Examples
{
    static class SmppExample
    {
        // Binds to the SMSC at host:port, submits one message to the stand-in's own number with a
        // receipt request, prints what comes back, then unbinds.
        public static int Run(string host, int port, string password, string ownNumber)
        {
            var smpp = new SMSCclientSMPP { ResponseTimeOut = 5 };
            // Two signals are expected: the message sent to ownNumber comes back as a delivery,
            // and the receipt request gives a status report.
            var done = new CountdownEvent(2);
            smpp.OnSmppMessageReceived += (s, e) =>
            {
                Console.WriteLine("delivery from " + e.Originator + " to " + e.Destination + ": \"" + e.Content + "\"");
                done.Signal();
            };
            smpp.OnSmppStatusReportReceived += (s, e) =>
            {
                Console.WriteLine("receipt for message " + e.MessageID + ": state " + e.MessageState);
                done.Signal();
            };
            Console.WriteLine("tcpConnect: " + smpp.tcpConnect(host, port, ""));
            Console.WriteLine("smppInitializeSession: " + smpp.smppInitializeSession("example", password, 1, 1, ""));
            string messageID;
            int result = smpp.smppSubmitMessage(ownNumber, 1, 1, "0612345678", 1, 1, "Hello from SMPP", EncodingEnum.et7BitText, "",
                (int)SubmitOptionEnum.soRequestStatusReport, out messageID);
            Console.WriteLine("smppSubmitMessage: " + result + ", message id " + messageID);
            // The result of Wait is ignored, so the session is finalized after both events or
            // after 5 seconds, whichever comes first.
            done.Wait(5000);
            Console.WriteLine("smppFinalizeSession: " + smpp.smppFinalizeSession());
            smpp.tcpDisconnect();
            return 0;
        }
    }
}
