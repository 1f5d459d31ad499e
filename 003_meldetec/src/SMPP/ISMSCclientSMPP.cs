/*
 * Defines the COM-visible SMPP client contract: connect and disconnect over TCP, bind a session
 * from a system ID and password, submit a message or a Data string, and query or cancel a message
 * by ID. The async submit, query and cancel hand back a UInt32 SequenceNumber, a name and type
 * their response event args also carry. Seven events and five properties complete the contract,
 * ThrottleRate among them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true),Guid("4608601F-1996-4005-9064-71C15D9E39BF")]
    public interface ISMSCclientSMPP
    {
        int tcpConnect(String RemoteHost, int RemotePort,String ExtendedParameters);

        void tcpDisconnect();

        Int32 smppInitializeSession(String SystemID,String Password, Int32 TON, Int32 NPI, String SystemType);

		/// <summary>
		/// Adds a BindMode, a ProtocolVersion and ExtendedParameters to the smppInitializeSession
		/// parameters; the public smppBindModeEnum has the same names and values as the internal
		/// TBindModeSMPPEnum.
		/// </summary>
		Int32 smppInitializeSessionEx(String SystemID,String Password, Int32 TON, Int32 NPI, String SystemType, smppBindModeEnum BindMode,
					Int32 ProtocolVersion, String ExtendedParameters);

        Int32 smppFinalizeSession();

		Int32 smppSubmitMessage(String Destination, Int32 DTON, Int32 DNPI, String Originator,
            Int32 OTON, Int32 ONPI, String Content, EncodingEnum Encoding, String UserDataHeader, Int32 Options, out String MessageID);

		/// <summary>
		/// Extends smppSubmitMessage with DeliveryTime, ValidityPeriod, ServiceType, ProtocolID and
		/// ExtendedParameters, placed between Options and the out MessageID.
		/// </summary>
		Int32 smppSubmitMessageEx(String Destination, Int32 DTON, Int32 DNPI, String Originator,
          Int32 OTON, Int32 ONPI, String Content, EncodingEnum Encoding, String UserDataHeader, Int32 Options, DateTime DeliveryTime, DateTime ValidityPeriod,
          String ServiceType, Int32 ProtocolID, String ExtendedParameters, out String MessageID);

        Int32 smppSubmitMessageAsync(String Destination, Int32 DTON, Int32 DNPI, String Originator,
            Int32 OTON, Int32 ONPI, String Content, EncodingEnum Encoding, String UserDataHeader, Int32 Options,
            DateTime DeliveryTime, DateTime ValidityPeriod, String ServiceType, Int32 ProtocolID, String ExtendedParameters, out UInt32 SequenceNumber);

        Int32 smppSubmitData(String Destination, Int32 DTON, Int32 DNPI, String Originator, Int32 OTON, Int32 ONPI, 
			String Data, Int32 Options, String ServiceType, String ExtendedParameters, out String MessageID);

		Int32 smppQueryMessage(String MessageID, out UInt32 SequenceNumber);

        Int32 smppCancelMessage(String MessageID, out UInt32 SequenceNumber);

   
        event tcpDisconnectedEvent OnTcpDisconnected;
        event smppMessageReceivedEvent OnSmppMessageReceived;
        event smppSubmitResponseAsyncReceivedEvent OnSmppSubmitResponseAsyncReceived;
        event smppStatusReportReceivedEvent OnSmppStatusReportReceived;
        event smppQueryResponseReceivedEvent OnSmppQueryResponseReceived;
        event smppCancelResponseReceivedEvent OnSmppCancelResponseReceived;
        event smppTraceProtocolCallback OnSmppTraceProtocol;

		bool Connected { get; }

        Int32 KeepAliveInterval { set; get; }
        Int32 ResponseTimeOut { get; set; }
        Boolean ImmediateResponse { set; get; }
        Int32 ThrottleRate { set; get; }
    }
}
