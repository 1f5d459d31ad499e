/*
 * Defines the COM-visible SEMA client contract: TCP connect and disconnect, a session set up from
 * an originator with its TON and NPI, and two submit calls, plus four events and four properties.
 * The plain submit hands back a MessageID and TimeStamp through out parameters. The async submit
 * hands back only a UInt32 OperationReference, the same name and type the submit-response event
 * args carry.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
    [ComVisible(true), Guid("78F328A6-66DA-4a64-8772-A7B401427AAA")]
    public interface ISMSCclientSEMA
    {
        int tcpConnect(String RemoteHost, int RemotePort);

        void tcpDisconnect();

        Int32 semaInitializeSession(String Originator,Int32 TON, Int32 NPI);

        Int32 semaSubmitMessage(String Destination,String Originator, Int32 OTON, Int32 ONPI, String Content,
            EncodingEnum Encoding, String UserDataHeader, Int32 Options, out String MessageID, out DateTime TimeStamp);

        Int32 semaSubmitMessageAsync(String Destination, String Originator, Int32 OTON, Int32 ONPI, String Content,
            EncodingEnum Encoding, String UserDataHeader, Int32 Options, out UInt32 OperationReference);

        
        event tcpDisconnectedEvent OnTcpDisconnected;
        event semaMessageReceivedEvent OnSemaMessageReceived;
        event semaSubmitResponseAsyncReceivedEvent OnSemaSubmitResponseAsyncReceived;
        event semaStatusReportReceivedEvent OnSemaStatusReportReceived;


        bool Connected { get; }

        Int32 KeepAliveInterval { set; get; }
        Int32 ResponseTimeOut { get; set; }
        Boolean ImmediateResponse { set; get; }
    }
}
