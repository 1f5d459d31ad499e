/*
 * Defines the COM-visible UCP client contract: outbound TCP connect and disconnect, a session
 * opened with originator, TON, NPI and password, an inbound side set up on a local host and port
 * and closed by ucpFinalizeInbound, and submit, query and delete calls. The plain and extended
 * submits hand back a SystemMessage and TimeStamp through out parameters. The async submit, query
 * and delete hand back a transaction number instead, and six events and five properties complete
 * the contract.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.UCP
{
    [ComVisible(true), Guid("CA5DA749-D10C-412f-8FE5-A3FC4EDBB223")]
    public interface ISMSCclientUCP
    {
        int tcpConnect(String RemoteHost, int RemotePort,String ExtendedParameters);
        void tcpDisconnect();
        Int32 ucpInitializeSession(String Originator,Int32 TON, Int32 NPI, String Password, Boolean UseAuthentication,String ExtendedParameters);
        
        Int32 ucpInitializeInbound(String LocalHost, Int32 LocalPort);
        void ucpFinalizeInbound();

        Int32 ucpSubmitMessage(String Destination, String Originator, String Content,
        EncodingEnum Encoding, String UserDataHeader, Int32 Options, out String SystemMessage, out DateTime TimeStamp);

        Int32 ucpSubmitMessageEx(String Destination, String Originator, String Content,
        EncodingEnum Encoding, String UserDataHeader, Int32 Options, DateTime DeliveryTime, DateTime ValidityPeriod,
        String ExtendedParameters, out String SystemMessage, out DateTime TimeStamp);

        Int32 ucpSubmitMessageAsync(String Destination, String Originator, String Content,
        EncodingEnum Encoding, String UserDataHeader, Int32 Options, DateTime DeliveryTime, DateTime ValidityPeriod,
        String ExtendedParameters, out Int32 TransactionNumber);

        Int32 ucpQueryMessage(String Destination, String Originator, out UInt32 TransactionNumber);

        /// <summary>
        /// Delete takes a TimeStamp alongside destination and originator, the same DateTime type
        /// the submit calls return as their out TimeStamp.
        /// </summary>
        Int32 ucpDeleteMessage(String Destination, String Originator, DateTime TimeStamp, out UInt32 TransactionNumber);

        event tcpDisconnectedEvent OnTcpDisconnected;
        event ucpMessageReceivedEvent OnUcpMessageReceived;
        event ucpSubmitResponseAsyncReceivedEvent OnUcpSubmitResponseAsyncReceived;
        event ucpStatusReportReceivedEvent OnUcpStatusReportReceived;
        event ucpQueryResponseReceivedEvent OnUcpQueryResponseReceived;
        event ucpDeleteResponseReceivedEvent OnUcpDeleteResponseReceived;

        bool Connected {get;}

        Int32 KeepAliveInterval { set; get; }
        Int32 ResponseTimeOut { get; set; }
        Boolean ImmediateResponse { set; get; }
        Int32 ThrottleRate { set; get; }
    }
}
