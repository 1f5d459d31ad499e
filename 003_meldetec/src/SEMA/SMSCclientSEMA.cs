/*
 * Exposes a SEMA client control as a designer-visible, COM-visible component. Each public call
 * goes straight to an owned TSMSCclientSEMA, with string arguments passed through
 * Utils.CheckForNull and the public encoding enum cast to the control's enum. The constructor
 * subscribes to four control events. When one fires, the matching private handler wraps its
 * arguments in an EventArgs object and delivers it to each subscriber: it posts through
 * ISynchronizeInvoke when the subscriber's target offers it, and otherwise calls the handler on
 * the thread that raised the event. Subscriber lists live in private delegate fields that change
 * under a lock on the component, and the properties hold no state of their own.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
	/// <summary>
	/// The Guid fixes the class identity that COM clients register against. ComSourceInterfaces
	/// names the two interfaces through which COM clients receive the events.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 Description("SEMA protocol component of SMSC client .NET library."),
	 DesignTimeVisible(true),
	 ToolboxItem(true),
	 ToolboxBitmap(typeof(SMSCclientSEMA), "SMSCclientSEMA"),
	 ComSourceInterfaces(typeof(ISMSCclientSEMAEventsDisp), typeof(ISMSCclientSEMAEvents)),
       ComVisible(true),
	 Guid("DD6BE12E-16B2-4e2c-A899-C91D69B9EAEB")]
	public class SMSCclientSEMA : System.ComponentModel.Component, ISMSCclientSEMA
	{
		/// <summary>
		/// The owned control that does the protocol work. It is created in the constructor and
		/// never replaced, so every forwarding member relies on it being non-null.
		/// </summary>
		private TSMSCclientSEMA FControl;

		/// <summary>
		/// Subscriber lists for the public events. Only the event accessors change them, under
		/// lock(this); the dispatch methods read them without the lock. Null means nobody is
		/// subscribed.
		/// </summary>
		private tcpDisconnectedEvent FOnTcpDisconnected;
		private semaMessageReceivedEvent FOnSemaMessageReceived;
		private semaStatusReportReceivedEvent FOnSemaStatusReportReceived;
		private semaSubmitResponseAsyncReceivedEvent FOnSemaSubmitResponseAsyncReceived;

		/// <summary>
		/// Runs on whatever thread the control raises OnTcpDisconnected from, and passes Reason on
		/// unchanged.
		/// </summary>
		private void tcpDisconnectedEvent(Object Sender, int Reason)
		{
			// Read once, so a handler removed on another thread meanwhile cannot leave it null.
			System.Delegate handlers = FOnTcpDisconnected;
			if (handlers != null) {
				// Each subscriber is dispatched on its own. One whose target is a synchronizing
				// object, such as a Windows Forms control, gets the call posted to that object's
				// thread, while the others run here.
				foreach (System.Delegate a in handlers.GetInvocationList())
				{
					// BeginInvoke does not wait, so the handler may run after this method returns.
					// A target that is null or not ISynchronizeInvoke makes the cast or the call
					// throw, which sends this subscriber to the catch.
					try {
						((System.ComponentModel.ISynchronizeInvoke)a.Target).BeginInvoke(a, new Object[] { this, new tcpDisconnectedEventArgs(Reason)});
					}
					catch {
						// The fallback runs the handler synchronously on this thread with a fresh
						// args object. If that handler throws, the exception leaves the loop
						// wrapped in TargetInvocationException, and later subscribers in the list
						// are not called.
						a.DynamicInvoke(new Object[] { this, new tcpDisconnectedEventArgs(Reason)});
					}
				}
			}
		}
		/// <summary>
		/// Same dispatch as the disconnect handler. TEncodingEnum is cast to EncodingEnum by
		/// numeric value, so the members of the two enums must keep matching numbers.
		/// </summary>
		private void MessageReceivedEvent(Object Sender, string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, string Content, TEncodingEnum Encoding, string UserDataHeader, DateTime TimeStamp)
		{
			System.Delegate handlers = FOnSemaMessageReceived;
			if (handlers != null) {
				foreach (System.Delegate a in handlers.GetInvocationList())
				{
					try {
						((System.ComponentModel.ISynchronizeInvoke)a.Target).BeginInvoke(a, new Object[] { this, new semaMessageReceivedEventArgs(Destination, DTON, DNPI, Originator, OTON, ONPI, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp)});
					}
					catch {
						a.DynamicInvoke(new Object[] { this, new semaMessageReceivedEventArgs(Destination, DTON, DNPI, Originator, OTON, ONPI, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp)});
					}
				}
			}
		}
		/// <summary>
		/// Posted calls are not awaited, so handlers may still be running when this returns.
		/// Nothing flows back to the control from here.
		/// </summary>
		private void SubmitResponseAsyncReceivedEvent(Object Sender, uint OperationReference, int Status, string MessageID, DateTime TimeStamp)
		{
			System.Delegate handlers = FOnSemaSubmitResponseAsyncReceived;
			if (handlers != null) {
				foreach (System.Delegate a in handlers.GetInvocationList())
				{
					try {
						((System.ComponentModel.ISynchronizeInvoke)a.Target).BeginInvoke(a, new Object[] { this, new semaSubmitResponseAsyncReceivedEventArgs(OperationReference, Status, MessageID, TimeStamp)});
					}
					catch {
						a.DynamicInvoke(new Object[] { this, new semaSubmitResponseAsyncReceivedEventArgs(OperationReference, Status, MessageID, TimeStamp)});
					}
				}
			}
		}
		private void StatusReportReceivedEvent(Object Sender, string MessageID, DateTime MessageTimeStamp, string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, int MessageStatus, int DeliveryFailureReason, DateTime TimeStamp)
		{
			System.Delegate handlers = FOnSemaStatusReportReceived;
			if (handlers != null) {
				foreach (System.Delegate a in handlers.GetInvocationList())
				{
					try {
						((System.ComponentModel.ISynchronizeInvoke)a.Target).BeginInvoke(a, new Object[] { this, new semaStatusReportReceivedEventArgs(MessageID, MessageTimeStamp, Destination, DTON, DNPI, Originator, OTON, ONPI, MessageStatus, DeliveryFailureReason, TimeStamp)});
					}
					catch {
						a.DynamicInvoke(new Object[] { this, new semaStatusReportReceivedEventArgs(MessageID, MessageTimeStamp, Destination, DTON, DNPI, Originator, OTON, ONPI, MessageStatus, DeliveryFailureReason, TimeStamp)});
					}
				}
			}
		}

		/// <summary>
		/// Protected accessors behind the public properties. Each one reads or writes FControl
		/// directly, so no value is cached in this component.
		/// </summary>
		protected Boolean GetConnected()
		{
			return FControl.Connected;
		}
		protected Int32 GetKeepAliveInterval()
		{
			return FControl.KeepAliveInterval;
		}
		protected void SetKeepAliveInterval(Int32 Value)
		{
			FControl.KeepAliveInterval = Value;
		}
		protected Int32 GetResponseTimeOut()
		{
			return FControl.ResponseTimeOut;
		}
		protected void SetResponseTimeOut(Int32 Value)
		{
			FControl.ResponseTimeOut = Value;
		}
		protected Boolean GetImmediateResponse()
		{
			return FControl.ImmediateResponse;
		}
		protected void SetImmediateResponse(Boolean Value)
		{
			FControl.ImmediateResponse = Value;
		}

		/// <summary>
		/// The four subscriptions are made once here and never removed, so the control keeps a
		/// reference to this component for as long as it holds them.
		/// </summary>
		public SMSCclientSEMA()
		{
			FControl = new TSMSCclientSEMA();
			FControl.OnTcpDisconnected += new TTcpDisconnectedEvent(this.tcpDisconnectedEvent);
			FControl.OnMessageReceived += new TMessageReceivedEvent(MessageReceivedEvent);
			FControl.OnSubmitResponseAsyncReceived += new TSubmitResponseAsyncReceivedEvent(SubmitResponseAsyncReceivedEvent);
			FControl.OnStatusReportReceived += new TStatusReportReceivedEvent(StatusReportReceivedEvent);
		}
		/// <summary>
		/// Method to operate a SEMA connection.
		/// </summary>
		public int tcpConnect(string RemoteHost, int RemotePort)
		{
			// Unlike the SMPP component, callers cannot supply extended parameters here: an empty
			// string is always passed as the third argument.
			return FControl.tcpConnect(Utils.CheckForNull(RemoteHost), RemotePort, "");
		}
		/// <summary>
		/// Method to operate a SEMA connection.
		/// </summary>
		public void tcpDisconnect()
		{
			FControl.tcpDisconnect();
		}
		/// <summary>
		/// Method to operate a SEMA connection.
		/// </summary>
		public int semaInitializeSession(string Originator, int TON, int NPI)
		{
			// Returns the control's int result unchanged; no check is made here.
			return FControl.InitializeSession(Utils.CheckForNull(Originator), TON, NPI);
		}
		/// <summary>
		/// Method to operate a SEMA connection.
		/// </summary>
		public int semaSubmitMessage(string Destination, string Originator, int OTON, int ONPI, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, out string MessageID, out DateTime TimeStamp)
		{
			// The out values come straight from the control. EncodingEnum is cast to TEncodingEnum
			// by numeric value.
			return FControl.SubmitMessage(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), Options, out MessageID, out TimeStamp);
		}
		/// <summary>
		/// Method to operate a SEMA connection.
		/// </summary>
		public int semaSubmitMessageAsync(string Destination, string Originator, int OTON, int ONPI, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, out uint OperationReference)
		{
			// Only OperationReference comes back through out here. Unlike semaSubmitMessage, no
			// message ID or timestamp is returned.
			return FControl.SubmitMessageAsync(Utils.CheckForNull(Destination), Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), Options, out OperationReference);
		}

		/// <summary>
		/// The add and remove accessors are written out by hand and hold the component's lock, so
		/// subscribing from several threads at once loses no handler.
		/// </summary>
		public event tcpDisconnectedEvent OnTcpDisconnected
		{
			// Delegate.Combine returns value alone when the field is null, and leaves the list
			// unchanged when value is null.
			add { lock (this) FOnTcpDisconnected = Delegate.Combine(FOnTcpDisconnected, value) as tcpDisconnectedEvent; }
			// Delegate.Remove drops the last occurrence of value. Removing the only handler sets
			// the field back to null, which the dispatch methods treat as no subscribers.
			remove { lock (this) FOnTcpDisconnected = Delegate.Remove(FOnTcpDisconnected, value) as tcpDisconnectedEvent; }
		}
		public event semaMessageReceivedEvent OnSemaMessageReceived
		{
			add { lock (this) FOnSemaMessageReceived = Delegate.Combine(FOnSemaMessageReceived, value) as semaMessageReceivedEvent; }
			remove { lock (this) FOnSemaMessageReceived = Delegate.Remove(FOnSemaMessageReceived, value) as semaMessageReceivedEvent; }
		}
		public event semaSubmitResponseAsyncReceivedEvent OnSemaSubmitResponseAsyncReceived
		{
			add { lock (this) FOnSemaSubmitResponseAsyncReceived = Delegate.Combine(FOnSemaSubmitResponseAsyncReceived, value) as semaSubmitResponseAsyncReceivedEvent; }
			remove { lock (this) FOnSemaSubmitResponseAsyncReceived = Delegate.Remove(FOnSemaSubmitResponseAsyncReceived, value) as semaSubmitResponseAsyncReceivedEvent; }
		}
		public event semaStatusReportReceivedEvent OnSemaStatusReportReceived
		{
			add { lock (this) FOnSemaStatusReportReceived = Delegate.Combine(FOnSemaStatusReportReceived, value) as semaStatusReportReceivedEvent; }
			remove { lock (this) FOnSemaStatusReportReceived = Delegate.Remove(FOnSemaStatusReportReceived, value) as semaStatusReportReceivedEvent; }
		}

		/// <summary>
		/// Read-only here; each read asks the control for its current state.
		/// </summary>
		public Boolean Connected
		{
			get { return GetConnected(); }
		}
		/// <summary>
		/// These values pass to the control unchecked. Ranges and units are whatever the control
		/// accepts.
		/// </summary>
		public Int32 KeepAliveInterval
		{
			get { return GetKeepAliveInterval(); }
			set { SetKeepAliveInterval(value); }
		}
		public Int32 ResponseTimeOut
		{
			get { return GetResponseTimeOut(); }
			set { SetResponseTimeOut(value); }
		}
		public Boolean ImmediateResponse
		{
			get { return GetImmediateResponse(); }
			set { SetImmediateResponse(value); }
		}
	}
}
