/*
 * Defines the COM-visible CIMD2 client contract: a TCP connect and disconnect pair, session setup
 * from a user ID and password, and two message submit calls. Three events, a read-only Connected
 * flag and three settable Int32 or Boolean properties complete it. Both submit calls return an
 * Int32 and hand back a TimeStamp through an out parameter.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.CIMD2
{
    [ComVisible(true), Guid("052C0A70-E8EA-4fea-8964-1FF27A5BEF3D")]
    public interface ISMSCclientCIMD2
    {
        int tcpConnect(String RemoteHost, int RemotePort);
        void tcpDisconnect();
        Int32 cimd2InitializeSession(String UserID, string Password);
        Int32 cimd2SubmitMessage(String Destination,String Originator,String Content,EncodingEnum Encoding, 
			String UserDataHeader,Int32 Options,String ExtendedParameters, out DateTime TimeStamp);
        /// <summary>
        /// Extends cimd2SubmitMessage with TariffClass and ServiceDescription strings placed
        /// between Options and ExtendedParameters; every other parameter keeps its position.
        /// </summary>
        Int32 cimd2SubmitMessageEx(String Destination,String Originator,String Content,EncodingEnum Encoding,
			String UserDataHeader,Int32 Options,String TariffClass,String ServiceDescription,String ExtendedParameters,
             out DateTime TimeStamp);

        event tcpDisconnectedEvent OnTcpDisconnected;
        event cimd2MessageReceivedEvent OnCimd2MessageReceived;
        event cimd2StatusReportReceivedEvent OnCimd2StatusReportReceived;
        bool Connected { get; }

        Int32 KeepAliveInterval { set; get; }
        Int32 ResponseTimeOut { get; set; }
        Boolean ImmediateResponse { set; get; }   
    }
}
