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
        private string _m_Destination;
        private string _m_Originator;
        private string _m_Content;
        private EncodingEnum _m_Encoding;
        private string _m_UserDataHeader;
        private System.DateTime _m_TimeStamp;
        /// <summary>
        /// ucpMessageReceivedEventArgs constructor
        /// </summary>
        internal ucpMessageReceivedEventArgs(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, System.DateTime TimeStamp)
		{
            _m_Destination = Destination;
            _m_Originator = Originator;
            _m_Content = Content;
            _m_Encoding = Encoding;
            _m_UserDataHeader = UserDataHeader;
            _m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public string Destination
        {
            get { return _m_Destination; }
        }
        [ComVisible(true)]
        public string Originator
        {
            get { return _m_Originator; }
        }
        [ComVisible(true)]
        public string Content
        {
            get { return _m_Content; }
        }
        [ComVisible(true)]
        public EncodingEnum Encoding
        {
            get { return _m_Encoding; }
        }
        [ComVisible(true)]
        public string UserDataHeader
        {
            get { return _m_UserDataHeader; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return _m_TimeStamp; }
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
        private System.DateTime _m_DeliveryTimeStamp;
        private string _m_Destination;
        private string _m_Originator;
        private int _m_DeliveryStatus;
        private int _m_ReasonCode;
        private string _m_Content;
        private System.DateTime _m_TimeStamp;
        /// <summary>
        /// ucpStatusReportReceivedEventArgs constructor
        /// </summary>
        internal ucpStatusReportReceivedEventArgs(System.DateTime DeliveryTimeStamp, string Destination, string Originator, int DeliveryStatus, int ReasonCode, string Content, System.DateTime TimeStamp)
		{
            _m_DeliveryTimeStamp = DeliveryTimeStamp;
            _m_Destination = Destination;
            _m_Originator = Originator;
            _m_DeliveryStatus = DeliveryStatus;
            _m_ReasonCode = ReasonCode;
            _m_Content = Content;
            _m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public System.DateTime DeliveryTimeStamp
        {
            get { return _m_DeliveryTimeStamp; }
        }
        [ComVisible(true)]
        public string Destination
        {
            get { return _m_Destination; }
        }
        [ComVisible(true)]
        public string Originator
        {
            get { return _m_Originator; }
        }
        [ComVisible(true)]
        public int DeliveryStatus
        {
            get { return _m_DeliveryStatus; }
        }
        [ComVisible(true)]
        public int ReasonCode
        {
            get { return _m_ReasonCode; }
        }
        [ComVisible(true)]
        public string Content
        {
            get { return _m_Content; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return _m_TimeStamp; }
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
        private uint _m_TransactionNumber;
        private int _m_Status;
        private string _m_SystemMessage;
        private System.DateTime _m_TimeStamp;
        /// <summary>
        /// ucpSubmitResponseAsyncReceivedEventArgs constructor
        /// </summary>
        internal ucpSubmitResponseAsyncReceivedEventArgs(uint TransactionNumber, int Status, string SystemMessage, System.DateTime TimeStamp)
		{
            _m_TransactionNumber = TransactionNumber;
            _m_Status = Status;
            _m_SystemMessage = SystemMessage;
            _m_TimeStamp = TimeStamp;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            get { return _m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int Status
        {
            get { return _m_Status; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return _m_SystemMessage; }
        }
        [ComVisible(true)]
        public System.DateTime TimeStamp
        {
            get { return _m_TimeStamp; }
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
        private uint _m_TransactionNumber;
        private int _m_ErrorCode;
        private string _m_SystemMessage;
        /// <summary>
        /// ucpQueryResponseReceivedEventArgs constructor
        /// </summary>
        internal ucpQueryResponseReceivedEventArgs(uint TransactionNumber, int ErrorCode, string SystemMessage)
		{
            _m_TransactionNumber = TransactionNumber;
            _m_ErrorCode = ErrorCode;
            _m_SystemMessage = SystemMessage;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            get { return _m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int ErrorCode
        {
            get { return _m_ErrorCode; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return _m_SystemMessage; }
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
        private uint _m_TransactionNumber;
        private int _m_ErrorCode;
        private string _m_SystemMessage;
        /// <summary>
        /// ucpDeleteResponseReceivedEventArgs constructor
        /// </summary>
        internal ucpDeleteResponseReceivedEventArgs(uint TransactionNumber, int ErrorCode, string SystemMessage)
		{
            _m_TransactionNumber = TransactionNumber;
            _m_ErrorCode = ErrorCode;
            _m_SystemMessage = SystemMessage;
            mInitialize();
		}
        private void mInitialize()
        {
        }
        [ComVisible(true)]
        public uint TransactionNumber
        {
            get { return _m_TransactionNumber; }
        }
        [ComVisible(true)]
        public int ErrorCode
        {
            get { return _m_ErrorCode; }
        }
        [ComVisible(true)]
        public string SystemMessage
        {
            get { return _m_SystemMessage; }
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
        private int FTransactionNumber;
        private int FOperation;
        private int FOperationType;
        private string FPDU;
        /// <summary>
        /// ucpTraceProtocolCallbackArgs constructor
        /// </summary>
        internal ucpTraceProtocolCallbackArgs(string aFromAddress, string aToAddress, int TransactionNumber, int Operation, int OperationType, string PDU)
		{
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
            set { FTransactionNumber = value; }
        }
        [ComVisible(true)]
        public int Operation
        {
            get { return FOperation; }
            set { FOperation = value; }
        }
        [ComVisible(true)]
        public int OperationType
        {
            get { return FOperationType; }
            set { FOperationType = value; }
        }
        [ComVisible(true)]
        public string PDU
        {
            get { return FPDU; }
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
