/*
 * Declares the dual COM interface that SMSCclientUCP implements, so COM clients can bind to it
 * either through the vtable or through IDispatch by name. Its methods open and close a TCP link to
 * the SMSC, set up a session or an inbound listener, and submit, query or delete messages; seven
 * of the nine return an int result. Results that are not handed back by a call, such as inbound
 * messages, status reports and the responses to asynchronous submits, queries and deletes, reach
 * the caller through the events. The properties tune keep-alive, timeout, throttling and response
 * behaviour of the link.
 */
namespace meldetec
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    // ----------------------------------------------------------
    // ISMSCclientUCP Interface declaration
    // ----------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [Guid("D841254D-263B-4843-ACD1-2A5BC30C097D")]
    public interface ISMSCclientUCP
    {
		// ------------------------------------------------------
        // Methods
        // ------------------------------------------------------
        [ComVisible(true)]
        [Description("UCP function tcpConnect")]
		int tcpConnect(string RemoteHost, int RemotePort, string ExtendedParameters);
        /// <summary>
        /// Takes no arguments and returns nothing, so a disconnect gives the caller no result code;
        /// the OnTcpDisconnected event is the place where a reason code is reported.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function tcpDisconnect")]
		void tcpDisconnect();
        /// <summary>
        /// Originator comes with its TON and NPI integers and a Password; UseAuthentication is a
        /// plain flag, and ExtendedParameters is a free-form string that this interface does not
        /// check.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpInitializeSession")]
        int ucpInitializeSession(string Originator, int TON, int NPI, string Password, bool UseAuthentication, string ExtendedParameters);
        /// <summary>
        /// Pairs with ucpFinalizeInbound below, which takes no arguments and returns nothing;
        /// LocalHost and LocalPort name the local endpoint.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpInitializeInbound")]
        int ucpInitializeInbound(string LocalHost, int LocalPort);
        [ComVisible(true)]
        [Description("UCP function ucpFinalizeInbound")]
        void ucpFinalizeInbound();
        /// <summary>
        /// Synchronous submit: the SMSC's reply text and time stamp come back through the out
        /// parameters. Options is passed as an int; TSMSCmessage.IsOptionSet and SetOption treat
        /// such an int as a set of TSubmitOptionEnum flags.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpSubmitMessage")]
        int ucpSubmitMessage(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, out string SystemMessage, out System.DateTime TimeStamp);
        /// <summary>
        /// Adds a requested DeliveryTime, a ValidityPeriod given as a DateTime, and
        /// ExtendedParameters to the plain submit; the out parameters are the same.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpSubmitMessageEx")]
        int ucpSubmitMessageEx(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, System.DateTime DeliveryTime, System.DateTime ValidityPeriod, string ExtendedParameters, out string SystemMessage, out System.DateTime TimeStamp);
        /// <summary>
        /// Gives back only a TransactionNumber instead of SystemMessage and TimeStamp; the outcome
        /// is reported through OnUcpSubmitResponseAsyncReceived. That event carries the number as
        /// uint while this out value is int, so code that matches them has to convert, for example
        /// comparing (uint)42 with the event's 42u.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpSubmitMessageAsync")]
        int ucpSubmitMessageAsync(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, System.DateTime DeliveryTime, System.DateTime ValidityPeriod, string ExtendedParameters, out int TransactionNumber);
        /// <summary>
        /// Unlike the submits, the query reports its TransactionNumber as uint, the same type the
        /// query response event carries.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpQueryMessage")]
        int ucpQueryMessage(string Destination, string Originator, out uint TransactionNumber);
        /// <summary>
        /// The delete result is reported through OnUcpDeleteResponseReceived, whose arguments carry
        /// a uint TransactionNumber of the same type as this out value.
        /// </summary>
        [ComVisible(true)]
        [Description("UCP function ucpDeleteMessage")]
        int ucpDeleteMessage(string Destination, string Originator, System.DateTime TimeStamp, out uint TransactionNumber);
		// ------------------------------------------------------
        // Events
        // ------------------------------------------------------
        /// <summary>
        /// OnTcpDisconnected
        /// </summary>
        [Description("TCP disconnection event handler")]
        event tcpDisconnectedEvent OnTcpDisconnected;
        /// <summary>
        /// OnUcpMessageReceived
        /// </summary>
        [Description("UCP MessageReceived event handler")]
        event UCP.ucpMessageReceivedEvent OnUcpMessageReceived;
        /// <summary>
        /// OnUcpStatusReportReceived
        /// </summary>
        [Description("UCP StatusReportReceived event handler")]
        event UCP.ucpStatusReportReceivedEvent OnUcpStatusReportReceived;
        /// <summary>
        /// OnUcpSubmitResponseAsyncReceived
        /// </summary>
        [Description("UCP SubmitResponseAsyncReceived event handler")]
        event UCP.ucpSubmitResponseAsyncReceivedEvent OnUcpSubmitResponseAsyncReceived;
        /// <summary>
        /// OnUcpQueryResponseReceived
        /// </summary>
        [Description("UCP QueryResponseReceived event handler")]
        event UCP.ucpQueryResponseReceivedEvent OnUcpQueryResponseReceived;
        /// <summary>
        /// OnUcpDeleteResponseReceived
        /// </summary>
        [Description("UCP DeleteResponseReceived event handler")]
        event UCP.ucpDeleteResponseReceivedEvent OnUcpDeleteResponseReceived;
        /// <summary>
        /// OnUcpTraceProtocol
        /// </summary>
        [Description("Trace PDU sent to the SMSC or received from the SMSC")]
        event UCP.ucpTraceProtocolCallback OnUcpTraceProtocol;
		// ------------------------------------------------------
        // Properties
        // ------------------------------------------------------
        /// <summary>
        /// TRUE if the client is connected with the server
        /// </summary>
        [ComVisible(true)]
        [Description("TRUE if the client is connected with the server")]
        bool Connected
        {
            // Read-only, unlike every other property on this interface.
            get;
        }
        /// <summary>
        /// The time in seconds between keep alive PDUs sent to the SMSC
        /// </summary>
        [ComVisible(true)]
        [Description("The time in seconds between keep alive PDUs sent to the SMSC")]
        int KeepAliveInterval
        {
            // Measured in seconds, while ResponseTimeOut below is in milliseconds; a value of 30
            // here means 30 seconds, but 30 there means 30 milliseconds.
            get;
            set;
        }
        /// <summary>
        /// keep alive PDU type: session management, error report, or routing
        /// </summary>
        [ComVisible(true)]
        [Description("keep alive PDU type: session management, error report, or routing")]
        UCP.ucpKeepAliveOperationEnum KeepAliveOperation
        {
            // The implementing class converts between this enum and its own internal enum by
            // numeric value, so the member values of both must stay aligned.
            get;
            set;
        }
        /// <summary>
        /// The TCP client response time out
        /// </summary>
        [ComVisible(true)]
        [Description("The TCP client response time out in milliseconds")]
        int ResponseTimeOut
        {
            get;
            set;
        }
        /// <summary>
        /// TRUE to inbound response messages are send immediately after receive events
        /// </summary>
        [ComVisible(true)]
        [Description("TRUE to inbound response messages are send immediately after receive events")]
        bool ImmediateResponse
        {
            get;
            set;
        }
        /// <summary>
        /// Maximum transactions per second which may happen simultaneously
        /// </summary>
        [ComVisible(true)]
        [Description("Maximum transactions per second which may happen simultaneously")]
        int ThrottleRate
        {
            // The interface sets no range, so 0 or a negative value is passed straight on to the
            // implementing class.
            get;
            set;
        }
    }
}
