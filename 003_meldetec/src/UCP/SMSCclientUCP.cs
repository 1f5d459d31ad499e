/*
 * Wraps an internal TSMSCclientUCP as a COM-visible, designer-ready component that implements
 * ISMSCclientUCP. Method calls and properties are forwarded to that inner object, with most
 * strings passed through Utils.CheckForNull and enums converted by numeric value. The constructor
 * subscribes to each inner event, and each handler rebuilds the data as a public EventArgs object
 * for this component's own subscribers. Ordinary events go to each receiver separately, posted
 * through ISynchronizeInvoke when the receiver's target supports it and called directly otherwise;
 * the trace event is called synchronously so handlers can rewrite the values passed by reference.
 */
namespace meldetec.UCP
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    // ----------------------------------------------------------
    // SMSCclientUCP Class declaration
    // ----------------------------------------------------------
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D841254D-263B-4843-ACD1-2A5BC30C097D")]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [ComSourceInterfaces(typeof(ISMSCclientUCPEventsDisp), typeof(ISMSCclientUCPEvents))]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(SMSCclientUCP), "SMSCclientUCP")]
    [DesignTimeVisible(true)]
    [Description("UCP protocol component of SMSC client .NET library.")]
    public class SMSCclientUCP : System.ComponentModel.Component, meldetec.ISMSCclientUCP
    {
        /// <summary>
        /// The inner client that does the protocol work; it is assigned only in the constructor, so
        /// every forwarding call relies on it being set there.
        /// </summary>
        private TSMSCclientUCP FControl;
        /// <summary>
        /// Backing delegates for the public events; add and remove change them under lock(this),
        /// while the raise methods read them without taking the lock.
        /// </summary>
        private tcpDisconnectedEvent FOnTcpDisconnected;
        private ucpMessageReceivedEvent FOnUcpMessageReceived;
        private ucpSubmitResponseAsyncReceivedEvent FOnUcpSubmitResponseAsyncReceived;
        private ucpStatusReportReceivedEvent FOnUcpStatusReportReceived;
        private ucpQueryResponseReceivedEvent FOnUcpQueryResponseReceived;
        private ucpDeleteResponseReceivedEvent FOnUcpDeleteResponseReceived;
        private ucpTraceProtocolCallback FOnUcpTraceProtocol;
        /// <summary>
        /// Reason is the int code from the inner client, wrapped in tcpDisconnectedEventArgs for
        /// each receiver.
        /// </summary>
        private void tcpDisconnectedEvent(System.Object Sender, System.Int32 Reason)
        {
            // Read once, so a handler removed on another thread meanwhile cannot leave it null.
            System.Delegate handlers = FOnTcpDisconnected;
            if (handlers != null)
            {
                // Each receiver is handled on its own, so the type of one subscriber's target
                // decides only how that subscriber is called.
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            // If Target is not an ISynchronizeInvoke the cast throws
                            // InvalidCastException; for a static handler Target is null, the cast
                            // yields null and BeginInvoke throws NullReferenceException. Both
                            // cases land in the catch.
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            // BeginInvoke queues the call on the target's thread and returns
                            // without waiting, so the handler may run after this method has
                            // returned.
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new tcpDisconnectedEventArgs(Reason) });
                        }
                        catch (Exception)
                        {
                            // The fallback runs the handler on the current thread and waits for
                            // it; an exception from the handler escapes wrapped in
                            // TargetInvocationException, and the remaining receivers are not
                            // reached.
                            receiver.DynamicInvoke(new Object[] { this, new tcpDisconnectedEventArgs(Reason) });
                        }
                    }
            }
        }
        /// <summary>
        /// Same delivery pattern as tcpDisconnectedEvent; Encoding is converted from TEncodingEnum
        /// to the public EncodingEnum by numeric value.
        /// </summary>
        private void MessageReceivedEvent(System.Object Sender, System.String Destination, System.String Originator, System.String Content, TEncodingEnum Encoding, System.String UserDataHeader, System.DateTime TimeStamp)
        {
            System.Delegate handlers = FOnUcpMessageReceived;
            if (handlers != null)
            {
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            // A new args object is made for each receiver, so receivers never
                            // share an instance.
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new ucpMessageReceivedEventArgs(Destination, Originator, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp) });
                        }
                        catch (Exception)
                        {
                            receiver.DynamicInvoke(new Object[] { this, new ucpMessageReceivedEventArgs(Destination, Originator, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp) });
                        }
                    }
            }
        }
        /// <summary>
        /// Same per-receiver delivery; arguments reach the args constructor in the same order,
        /// DeliveryTimeStamp first and TimeStamp last.
        /// </summary>
        private void StatusReportReceivedEvent(System.Object Sender, System.DateTime DeliveryTimeStamp, System.String Destination, System.String Originator, System.Int32 DeliveryStatus, System.Int32 ReasonCode, System.String Content, System.DateTime TimeStamp)
        {
            System.Delegate handlers = FOnUcpStatusReportReceived;
            if (handlers != null)
            {
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new ucpStatusReportReceivedEventArgs(DeliveryTimeStamp, Destination, Originator, DeliveryStatus, ReasonCode, Content, TimeStamp) });
                        }
                        catch (Exception)
                        {
                            receiver.DynamicInvoke(new Object[] { this, new ucpStatusReportReceivedEventArgs(DeliveryTimeStamp, Destination, Originator, DeliveryStatus, ReasonCode, Content, TimeStamp) });
                        }
                    }
            }
        }
        /// <summary>
        /// Same pattern; TransactionNumber arrives as UInt32, while ucpSubmitMessageAsync hands out
        /// its number as int.
        /// </summary>
        private void SubmitResponseAsyncReceivedEvent(System.Object Sender, System.UInt32 TransactionNumber, System.Int32 Status, System.String SystemMessage, System.DateTime TimeStamp)
        {
            System.Delegate handlers = FOnUcpSubmitResponseAsyncReceived;
            if (handlers != null)
            {
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new ucpSubmitResponseAsyncReceivedEventArgs(TransactionNumber, Status, SystemMessage, TimeStamp) });
                        }
                        catch (Exception)
                        {
                            receiver.DynamicInvoke(new Object[] { this, new ucpSubmitResponseAsyncReceivedEventArgs(TransactionNumber, Status, SystemMessage, TimeStamp) });
                        }
                    }
            }
        }
        /// <summary>
        /// Same per-receiver pattern, carrying the query outcome as ErrorCode and SystemMessage.
        /// </summary>
        private void QueryResponseReceivedEvent(System.Object Sender, System.UInt32 TransactionNumber, System.Int32 ErrorCode, System.String SystemMessage)
        {
            System.Delegate handlers = FOnUcpQueryResponseReceived;
            if (handlers != null)
            {
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new ucpQueryResponseReceivedEventArgs(TransactionNumber, ErrorCode, SystemMessage) });
                        }
                        catch (Exception)
                        {
                            receiver.DynamicInvoke(new Object[] { this, new ucpQueryResponseReceivedEventArgs(TransactionNumber, ErrorCode, SystemMessage) });
                        }
                    }
            }
        }
        /// <summary>
        /// Same per-receiver pattern for delete responses, with the same fields as the query
        /// responses.
        /// </summary>
        private void DeleteResponseReceivedEvent(System.Object Sender, System.UInt32 TransactionNumber, System.Int32 ErrorCode, System.String SystemMessage)
        {
            System.Delegate handlers = FOnUcpDeleteResponseReceived;
            if (handlers != null)
            {
                System.Delegate[] receiverList = handlers.GetInvocationList();
                if (receiverList != null)
                    foreach (System.Delegate receiver in receiverList)
                    {
                        try
                        {
                            System.ComponentModel.ISynchronizeInvoke syncInvoke = (System.ComponentModel.ISynchronizeInvoke)receiver.Target;
                            syncInvoke.BeginInvoke(receiver, new Object[] { this, new ucpDeleteResponseReceivedEventArgs(TransactionNumber, ErrorCode, SystemMessage) });
                        }
                        catch (Exception)
                        {
                            receiver.DynamicInvoke(new Object[] { this, new ucpDeleteResponseReceivedEventArgs(TransactionNumber, ErrorCode, SystemMessage) });
                        }
                    }
            }
        }
        /// <summary>
        /// Unlike the other events, handlers run directly on the calling thread and share one args
        /// object, because the ref parameters must be updated before the caller continues. Example:
        /// a handler that sets e.PDU to a shortened string makes the caller's PDU that shortened
        /// string.
        /// </summary>
        private void TraceProtocolCallback(System.Object Sender, System.String aFromAddress, System.String aToAddress, ref System.Int32 TransactionNumber, ref System.Int32 Operation, ref System.Int32 OperationType, ref System.String PDU)
        {
            // There is no per-receiver loop here: invoking the multicast delegate calls each
            // handler in order, and an exception from one stops the rest.
            ucpTraceProtocolCallback handlers = FOnUcpTraceProtocol;
            if (handlers != null)
            {
                ucpTraceProtocolCallbackArgs a = new ucpTraceProtocolCallbackArgs(aFromAddress, aToAddress, TransactionNumber, Operation, OperationType, PDU);
                handlers(this, a);
                // Copied back only when a handler exists; without one, the ref values keep what
                // they came in with.
                TransactionNumber = a.TransactionNumber;
                Operation = a.Operation;
                OperationType = a.OperationType;
                PDU = a.PDU;
            }
        }
        /// <summary>
        /// TRUE if the client is connected with the server
        /// </summary>
        protected bool GetConnected()
        {
            // Read on every call, so the result reflects the inner client at that moment.
            return FControl.Connected;
        }
        /// <summary>
        /// The time in seconds between keep alive PDUs sent to the SMSC
        /// </summary>
        protected int GetKeepAliveInterval()
        {
            return (int)FControl.KeepAliveInterval;
        }
        /// <summary>
        /// The time in seconds between keep alive PDUs sent to the SMSC
        /// </summary>
        protected void SetKeepAliveInterval(int Value)
        {
            FControl.KeepAliveInterval = (int)Value;
        }
        /// <summary>
        /// The TCP client response time out
        /// </summary>
        protected int GetResponseTimeOut()
        {
            return (int)FControl.ResponseTimeOut;
        }
        /// <summary>
        /// The TCP client response time out
        /// </summary>
        protected void SetResponseTimeOut(int Value)
        {
            FControl.ResponseTimeOut = (int)Value;
        }
        /// <summary>
        /// Maximum transactions per second which may happen simultaneously
        /// </summary>
        protected int GetThrottleRate()
        {
            return (int)FControl.ThrottleRate;
        }
        /// <summary>
        /// Maximum transactions per second which may happen simultaneously
        /// </summary>
        protected void SetThrottleRate(int Value)
        {
            FControl.ThrottleRate = (int)Value;
        }
        /// <summary>
        /// TRUE to inbound response messages are send immediately after receive events
        /// </summary>
        protected bool GetImmediateResponse()
        {
            return FControl.ImmediateResponse;
        }
        /// <summary>
        /// TRUE to inbound response messages are send immediately after receive events
        /// </summary>
        protected void SetImmediateResponse(bool Value)
        {
            FControl.ImmediateResponse = Value;
        }
        /// <summary>
        /// keep alive PDU type: session management, error report, or routing
        /// </summary>
        protected ucpKeepAliveOperationEnum GetKeepAliveOperation()
        {
            // Converts through int, so ucpKeepAliveOperationEnum and TKeepAliveOperationUCPEnum
            // must keep the same numeric value for each member.
            return (ucpKeepAliveOperationEnum)(int)FControl.KeepAliveOperation;
        }
        /// <summary>
        /// keep alive PDU type: session management, error report, or routing
        /// </summary>
        protected void SetKeepAliveOperation(ucpKeepAliveOperationEnum Value)
        {
            // The cast accepts any int, including values that have no named member in the inner
            // enum.
            FControl.KeepAliveOperation = (TKeepAliveOperationUCPEnum)(int)Value;
        }
        /// <summary>
        /// TCP disconnection event handler
        /// </summary>
        public event tcpDisconnectedEvent OnTcpDisconnected
        {
            // lock(this) serialises subscribe and unsubscribe; any other code that locks on this
            // component contends for the same lock.
            add { lock (this) FOnTcpDisconnected += value; }
            remove { lock (this) FOnTcpDisconnected -= value; }
        }
        /// <summary>
        /// UCP MessageReceived event handler
        /// </summary>
        public event ucpMessageReceivedEvent OnUcpMessageReceived
        {
            add { lock (this) FOnUcpMessageReceived += value; }
            remove { lock (this) FOnUcpMessageReceived -= value; }
        }
        /// <summary>
        /// UCP SubmitResponseAsyncReceived event handler
        /// </summary>
        public event ucpSubmitResponseAsyncReceivedEvent OnUcpSubmitResponseAsyncReceived
        {
            add { lock (this) FOnUcpSubmitResponseAsyncReceived += value; }
            remove { lock (this) FOnUcpSubmitResponseAsyncReceived -= value; }
        }
        /// <summary>
        /// UCP StatusReportReceived event handler
        /// </summary>
        public event ucpStatusReportReceivedEvent OnUcpStatusReportReceived
        {
            add { lock (this) FOnUcpStatusReportReceived += value; }
            remove { lock (this) FOnUcpStatusReportReceived -= value; }
        }
        /// <summary>
        /// UCP QueryResponseReceived event handler
        /// </summary>
        public event ucpQueryResponseReceivedEvent OnUcpQueryResponseReceived
        {
            add { lock (this) FOnUcpQueryResponseReceived += value; }
            remove { lock (this) FOnUcpQueryResponseReceived -= value; }
        }
        /// <summary>
        /// UCP DeleteResponseReceived event handler
        /// </summary>
        public event ucpDeleteResponseReceivedEvent OnUcpDeleteResponseReceived
        {
            add { lock (this) FOnUcpDeleteResponseReceived += value; }
            remove { lock (this) FOnUcpDeleteResponseReceived -= value; }
        }
        /// <summary>
        /// Trace PDU sent to the SMSC or received from the SMSC
        /// </summary>
        public event ucpTraceProtocolCallback OnUcpTraceProtocol
        {
            add { lock (this) FOnUcpTraceProtocol += value; }
            remove { lock (this) FOnUcpTraceProtocol -= value; }
        }
        /// <summary>
        /// SMSCclientUCP constructor
        /// </summary>
        public SMSCclientUCP()
        {
            // Each inner event is hooked here, before any method can be called, so events raised
            // after construction reach the public wrappers.
            FControl = new TSMSCclientUCP();
            FControl.OnTcpDisconnected += new meldetec.TTcpDisconnectedEvent(this.tcpDisconnectedEvent);
            FControl.OnSubmitResponseAsyncReceived += new TSubmitResponseAsyncReceivedEvent(SubmitResponseAsyncReceivedEvent);
            FControl.OnMessageReceived += new TMessageReceivedEvent(MessageReceivedEvent);
            FControl.OnStatusReportReceived += new TStatusReportReceivedEvent(StatusReportReceivedEvent);
            FControl.OnQueryResponseReceived += new TQueryResponseReceivedEvent(QueryResponseReceivedEvent);
            FControl.OnDeleteResponseReceived += new TDeleteResponseReceivedEvent(DeleteResponseReceivedEvent);
            // The trace hook passes its ref parameters straight into TraceProtocolCallback, which
            // writes handler changes back into them.
            FControl.OnTraceProtocol += new TTraceProtocolCallback(TraceProtocolCallback);
        }
        /// <summary>
        /// UCP function tcpConnect
        /// </summary>
        public int tcpConnect(string RemoteHost, int RemotePort, string ExtendedParameters)
        {
            // The strings go through Utils.CheckForNull before reaching the inner client; the port
            // is passed unchanged.
            return FControl.tcpConnect(Utils.CheckForNull(RemoteHost), RemotePort, Utils.CheckForNull(ExtendedParameters));
        }
        /// <summary>
        /// UCP function tcpDisconnect
        /// </summary>
        public void tcpDisconnect()
        {
            FControl.tcpDisconnect();
        }
        /// <summary>
        /// UCP function ucpInitializeSession
        /// </summary>
        public int ucpInitializeSession(string Originator, int TON, int NPI, string Password, bool UseAuthentication, string ExtendedParameters)
        {
            // ucpInitializeSession maps to InitializeSession on the inner client; TON, NPI and
            // UseAuthentication are passed as given.
            return FControl.InitializeSession(Utils.CheckForNull(Originator), TON, NPI, Utils.CheckForNull(Password), UseAuthentication, Utils.CheckForNull(ExtendedParameters));
        }
        /// <summary>
        /// UCP function ucpInitializeInbound
        /// </summary>
        public int ucpInitializeInbound(string LocalHost, int LocalPort)
        {
            // Forwards to InitializeInbound, with LocalHost passed through Utils.CheckForNull.
            return FControl.InitializeInbound(Utils.CheckForNull(LocalHost), (int)LocalPort);
        }
        /// <summary>
        /// UCP function ucpFinalizeInbound
        /// </summary>
        public void ucpFinalizeInbound()
        {
            FControl.FinalizeInbound();
        }
        /// <summary>
        /// UCP function ucpSubmitMessage
        /// </summary>
        public int ucpSubmitMessage(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, out string SystemMessage, out System.DateTime TimeStamp)
        {
            // The public EncodingEnum is cast to TEncodingEnum by number; SystemMessage and
            // TimeStamp are filled in by the inner call.
            return FControl.SubmitMessage(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), (int)Options, out SystemMessage, out TimeStamp);
        }
        /// <summary>
        /// UCP function ucpSubmitMessageEx
        /// </summary>
        public int ucpSubmitMessageEx(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, System.DateTime DeliveryTime, System.DateTime ValidityPeriod, string ExtendedParameters, out string SystemMessage, out System.DateTime TimeStamp)
        {
            // Same conversions as ucpSubmitMessage; DeliveryTime and ValidityPeriod are passed
            // unchanged.
            return FControl.SubmitMessageEx(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), (int)Options, DeliveryTime, ValidityPeriod, Utils.CheckForNull(ExtendedParameters), out SystemMessage, out TimeStamp);
        }
        /// <summary>
        /// UCP function ucpSubmitMessageAsync
        /// </summary>
        public int ucpSubmitMessageAsync(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, System.DateTime DeliveryTime, System.DateTime ValidityPeriod, string ExtendedParameters, out int TransactionNumber)
        {
            // The int TransactionNumber comes back from the inner call; the matching response
            // arrives through SubmitResponseAsyncReceivedEvent as a UInt32.
            return FControl.SubmitMessageAsync(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), (int)Options, DeliveryTime, ValidityPeriod, ExtendedParameters, out TransactionNumber);
        }
        /// <summary>
        /// UCP function ucpQueryMessage
        /// </summary>
        public int ucpQueryMessage(string Destination, string Originator, out uint TransactionNumber)
        {
            // TransactionNumber is uint, the same type as in the query response args.
            return FControl.QueryMessage(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), out TransactionNumber);
        }
        /// <summary>
        /// UCP function ucpDeleteMessage
        /// </summary>
        public int ucpDeleteMessage(string Destination, string Originator, System.DateTime TimeStamp, out uint TransactionNumber)
        {
            // TimeStamp is passed unchanged; TransactionNumber is uint, matching the delete
            // response args.
            return FControl.DeleteMessage(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), TimeStamp, out TransactionNumber);
        }
        /// <summary>
        /// TRUE if the client is connected with the server
        /// </summary>
        public bool Connected
        {
            // The public accessors go through the protected Get and Set methods, so a subclass can
            // reach the inner client the same way.
            get { return GetConnected(); }
        }
        /// <summary>
        /// The time in seconds between keep alive PDUs sent to the SMSC
        /// </summary>
        public int KeepAliveInterval
        {
            get { return GetKeepAliveInterval(); }
            // No range check here; the value is handed straight to the inner client.
            set { SetKeepAliveInterval(value); }
        }
        /// <summary>
        /// keep alive PDU type: session management, error report, or routing
        /// </summary>
        public ucpKeepAliveOperationEnum KeepAliveOperation
        {
            get { return GetKeepAliveOperation(); }
            // Relies on the numeric enum conversion in SetKeepAliveOperation.
            set { SetKeepAliveOperation(value); }
        }
        /// <summary>
        /// The TCP client response time out
        /// </summary>
        public int ResponseTimeOut
        {
            get { return GetResponseTimeOut(); }
            set { SetResponseTimeOut(value); }
        }
        /// <summary>
        /// TRUE to inbound response messages are send immediately after receive events
        /// </summary>
        public bool ImmediateResponse
        {
            get { return GetImmediateResponse(); }
            set { SetImmediateResponse(value); }
        }
        /// <summary>
        /// Maximum transactions per second which may happen simultaneously
        /// </summary>
        public int ThrottleRate
        {
            get { return GetThrottleRate(); }
            // No range check here; 0 or a negative value is handed straight to the inner client.
            set { SetThrottleRate(value); }
        }
    }
}
