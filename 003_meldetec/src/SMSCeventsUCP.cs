/*
 * Carries the data of each event that SMSCclientUCP raises: one EventArgs class per event and one
 * delegate type pairing the sender with those arguments. SMSCclientUCP builds a fresh args object
 * for every receiver of an event and either posts it through ISynchronizeInvoke.BeginInvoke or
 * calls the handler directly, except for the trace event, whose handlers share one object. The
 * args classes are COM-visible with AutoDispatch class interfaces, so late-bound COM clients read
 * their properties by name. Constructors are internal, so only this assembly creates them; fields
 * are set once in the constructor and, outside the trace args, exposed read-only.
 */
namespace meldetec
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel.Design;
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpMessageReceived
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpMessageReceivedEventArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private string m_Destination;
        private string m_Originator;
        private string m_Content;
        /// <summary>
        /// Kept as the public EncodingEnum; SMSCclientUCP casts it from the internal TEncodingEnum
        /// by numeric value, so the two enums must keep matching member values.
        /// </summary>
        private EncodingEnum m_Encoding;
        /// <summary>
        /// Held as a string, not as bytes; its textual form is whatever the code constructing these
        /// args passes in.
        /// </summary>
        private string m_UserDataHeader;
        private System.DateTime m_TimeStamp;
        /// <summary>
        /// ucpMessageReceivedEventArgs constructor
        /// </summary>
        internal ucpMessageReceivedEventArgs(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, System.DateTime TimeStamp)
		{
            // Only references are stored; strings are immutable and each receiver gets its own
            // args object, so one handler cannot change what another one reads.
            m_Destination = Destination;
            m_Originator = Originator;
            m_Content = Content;
            m_Encoding = Encoding;
            m_UserDataHeader = UserDataHeader;
            m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public string Destination
        {
            get { return m_Destination; }
        }
        [ComVisible(true)]
        public string Originator
        {
            get { return m_Originator; }
        }
        [ComVisible(true)]
        public string Content
        {
            get { return m_Content; }
        }
        [ComVisible(true)]
        public EncodingEnum Encoding
        {
            get { return m_Encoding; }
        }
        [ComVisible(true)]
        public string UserDataHeader
        {
            get { return m_UserDataHeader; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return m_TimeStamp; }
        }
    }
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpStatusReportReceived
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpStatusReportReceivedEventArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private System.DateTime m_DeliveryTimeStamp;
        private string m_Destination;
        private string m_Originator;
        /// <summary>
        /// DeliveryStatus and ReasonCode are raw integers from the status report; no enum
        /// constrains them, so handlers have to cope with any int value.
        /// </summary>
        private int m_DeliveryStatus;
        private int m_ReasonCode;
        private string m_Content;
        /// <summary>
        /// TimeStamp and DeliveryTimeStamp arrive as separate constructor arguments and neither is
        /// derived from the other in this class.
        /// </summary>
        private System.DateTime m_TimeStamp;
        /// <summary>
        /// ucpStatusReportReceivedEventArgs constructor
        /// </summary>
        internal ucpStatusReportReceivedEventArgs(System.DateTime DeliveryTimeStamp, string Destination, string Originator, int DeliveryStatus, int ReasonCode, string Content, System.DateTime TimeStamp)
		{
            // DeliveryTimeStamp is the first argument and TimeStamp the last, both DateTime, so
            // swapping them at a call site would still compile; SMSCclientUCP passes them in this
            // order.
            m_DeliveryTimeStamp = DeliveryTimeStamp;
            m_Destination = Destination;
            m_Originator = Originator;
            m_DeliveryStatus = DeliveryStatus;
            m_ReasonCode = ReasonCode;
            m_Content = Content;
            m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public System.DateTime DeliveryTimeStamp
        {
            // Read-only like every property of this class; there is no way for a handler to alter
            // the report.
            get { return m_DeliveryTimeStamp; }
        }
        [ComVisible(true)]
        public string Destination
        {
            get { return m_Destination; }
        }
        [ComVisible(true)]
        public string Originator
        {
            get { return m_Originator; }
        }
        [ComVisible(true)]
        public int DeliveryStatus
        {
            // Returned exactly as received; a value of 0 is not given any special meaning in this
            // class.
            get { return m_DeliveryStatus; }
        }
        [ComVisible(true)]
        public int ReasonCode
        {
            get { return m_ReasonCode; }
        }
        [ComVisible(true)]
        public string Content
        {
            get { return m_Content; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return m_TimeStamp; }
        }
    }
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpSubmitResponseAsyncReceived
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpSubmitResponseAsyncReceivedEventArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private uint m_TransactionNumber;
        /// <summary>
        /// Status is an int result code; TransactionNumber is uint here, although
        /// ucpSubmitMessageAsync hands its number out as int, so matching the two needs a cast.
        /// </summary>
        private int m_Status;
        private string m_SystemMessage;
        private System.DateTime m_TimeStamp;
        /// <summary>
        /// ucpSubmitResponseAsyncReceivedEventArgs constructor
        /// </summary>
        internal ucpSubmitResponseAsyncReceivedEventArgs(uint TransactionNumber, int Status, string SystemMessage, System.DateTime TimeStamp)
		{
            // Example of matching: an out value of 42 from ucpSubmitMessageAsync equals this
            // TransactionNumber of 42u only after converting one side.
            m_TransactionNumber = TransactionNumber;
            m_Status = Status;
            m_SystemMessage = SystemMessage;
            m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            // The only link between this response and the submit that caused it; nothing else in
            // the args identifies the original message.
            get { return m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int Status
        {
            get { return m_Status; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return m_SystemMessage; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return m_TimeStamp; }
        }
    }
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpQueryResponseReceived
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpQueryResponseReceivedEventArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private uint m_TransactionNumber;
        /// <summary>
        /// ErrorCode and SystemMessage together describe the query outcome; this class has the same
        /// shape as ucpDeleteResponseReceivedEventArgs but stays a separate type so each event has
        /// its own delegate signature.
        /// </summary>
        private int m_ErrorCode;
        private string m_SystemMessage;
        /// <summary>
        /// ucpQueryResponseReceivedEventArgs constructor
        /// </summary>
        internal ucpQueryResponseReceivedEventArgs(uint TransactionNumber, int ErrorCode, string SystemMessage)
		{
            m_TransactionNumber = TransactionNumber;
            m_ErrorCode = ErrorCode;
            m_SystemMessage = SystemMessage;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            // Same uint type as the out value of ucpQueryMessage, so it can be compared without
            // conversion.
            get { return m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int ErrorCode
        {
            get { return m_ErrorCode; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return m_SystemMessage; }
        }
    }
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpDeleteResponseReceived
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpDeleteResponseReceivedEventArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private uint m_TransactionNumber;
        /// <summary>
        /// Same fields as the query response args; the event that carries them decides whether they
        /// describe a delete.
        /// </summary>
        private int m_ErrorCode;
        private string m_SystemMessage;
        /// <summary>
        /// ucpDeleteResponseReceivedEventArgs constructor
        /// </summary>
        internal ucpDeleteResponseReceivedEventArgs(uint TransactionNumber, int ErrorCode, string SystemMessage)
		{
            m_TransactionNumber = TransactionNumber;
            m_ErrorCode = ErrorCode;
            m_SystemMessage = SystemMessage;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            // Same uint type as the out value of ucpDeleteMessage, so it can be compared without
            // conversion.
            get { return m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int ErrorCode
        {
            get { return m_ErrorCode; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return m_SystemMessage; }
        }
    }
    // ----------------------------------------------------------
    /// <summary>
    /// OnUcpTraceProtocol
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ucpTraceProtocolCallbackArgs : System.EventArgs
    {
		// ------------------------------------------------------
        /// <summary>
        /// Member variables
        /// </summary>
        private string FFromAddress;
        private string FToAddress;
        /// <summary>
        /// TransactionNumber is int here, unlike the uint in the response events, because it
        /// mirrors the ref Int32 parameter of SMSCclientUCP.TraceProtocolCallback.
        /// </summary>
        private int FTransactionNumber;
        private int FOperation;
        private int FOperationType;
        /// <summary>
        /// Holds the protocol data unit as text, sent to or received from the SMSC.
        /// </summary>
        private string FPDU;
        /// <summary>
        /// ucpTraceProtocolCallbackArgs constructor
        /// </summary>
        internal ucpTraceProtocolCallbackArgs(string aFromAddress, string aToAddress, int TransactionNumber, int Operation, int OperationType, string PDU)
		{
            // The values start as those the trace source passed in; handlers may overwrite four of
            // them through the setters below.
            FFromAddress = aFromAddress;
            FToAddress = aToAddress;
            FTransactionNumber = TransactionNumber;
            FOperation = Operation;
            FOperationType = OperationType;
            FPDU = PDU;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public string FromAddress
        {
            // No setter: TraceProtocolCallback does not copy the addresses back, so they stay
            // read-only.
            get { return FFromAddress; }
        }
        [ComVisible(true)]
        public string ToAddress
        {
            get { return FToAddress; }
        }
        [ComVisible(true)]
        public int TransactionNumber
        {
            get { return FTransactionNumber; }
            // The setter exists because TraceProtocolCallback copies this value back into its ref
            // parameter after the handlers run, so a handler can change what the caller sees.
            set { FTransactionNumber = value; }
        }
        [ComVisible(true)]
        public int Operation
        {
            get { return FOperation; }
            // Copied back into the caller's ref Operation in the same way.
            set { FOperation = value; }
        }
        [ComVisible(true)]
        public int OperationType
        {
            get { return FOperationType; }
            // Copied back into the caller's ref OperationType in the same way.
            set { FOperationType = value; }
        }
        [ComVisible(true)]
        public string PDU
        {
            get { return FPDU; }
            // Copied back into the caller's ref PDU; all handlers share one args object, so the
            // last one to assign wins. Example: if handler A sets PDU to "x" and handler B then
            // sets it to "y", the caller receives "y".
            set { FPDU = value; }
        }
    }
	// ----------------------------------------------------------
	// Events
	// ----------------------------------------------------------
    
    /// <summary>
    /// OnUcpMessageReceived
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpMessageReceivedEvent(System.Object sender, ucpMessageReceivedEventArgs e);
    /// <summary>
    /// OnUcpStatusReportReceived
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpStatusReportReceivedEvent(System.Object sender, ucpStatusReportReceivedEventArgs e);
    /// <summary>
    /// OnUcpSubmitResponseAsyncReceived
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpSubmitResponseAsyncReceivedEvent(System.Object sender, ucpSubmitResponseAsyncReceivedEventArgs e);
    /// <summary>
    /// OnUcpQueryResponseReceived
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpQueryResponseReceivedEvent(System.Object sender, ucpQueryResponseReceivedEventArgs e);
    /// <summary>
    /// OnUcpDeleteResponseReceived
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpDeleteResponseReceivedEvent(System.Object sender, ucpDeleteResponseReceivedEventArgs e);
    /// <summary>
    /// OnUcpTraceProtocol
    /// </summary>
    [ComVisible(true)]
    public delegate void ucpTraceProtocolCallback(System.Object sender, ucpTraceProtocolCallbackArgs e);
}
