/*
 * Wraps a TSMSCclientSMPP control as a designer-visible, COM-visible component, laid out like the
 * SEMA one. Calls go to the owned control after strings pass through Utils.CheckForNull, and out
 * parameters are preset so they can be handed to the control by ref. The constructor hooks eight
 * control events to private handlers, which build EventArgs and deliver them to each subscriber.
 * Most events are posted through ISynchronizeInvoke without waiting. Message and status-report
 * deliveries instead wait for every handler and copy the CommandStatus they set back to the
 * control. The trace callback calls its handlers directly and copies back the fields they changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
	{
	[ComSourceInterfaces(typeof (ISMSCclientSMPPEventsDisp), typeof (ISMSCclientSMPPEvents))]
	[Description("SMPP protocol component of SMSC client .NET library.")]
	[DesignTimeVisible(true), ToolboxItem(true),
		ToolboxBitmap(typeof (SMSCclientSMPP), "SMSCclientSMPP")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("42F3AEFF-6D9A-43db-A78E-0AB590E3E34C")]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class SMSCclientSMPP : Component, ISMSCclientSMPP
	{		
		/// <summary>
		/// Created together with the component. The field initializer runs before the constructor
		/// body, so the subscriptions made there always find an existing control.
		/// </summary>
		private TSMSCclientSMPP FControl = new TSMSCclientSMPP();
		
		public SMSCclientSMPP()
		{
			// Each control event maps to one private handler below, and none of them is ever
			// unsubscribed.
			FControl.OnTcpDisconnected += new TTcpDisconnectedEvent(this.tcpDisconnectedEvent);
			FControl.OnSmppRAWReceived += new TRAWReceivedEvent(this.RAWReceivedEvent);
			FControl.OnSubmitResponseAsyncReceived += new TSubmitResponseAsyncReceivedEvent(this.SubmitResponseAsyncReceivedEvent);
			FControl.OnMessageReceived += new TMessageReceivedEvent(this.MessageReceivedEvent);
			FControl.OnStatusReportReceived += new TStatusReportReceivedEvent(this.StatusReportReceivedEvent);
			FControl.OnQueryResponseReceived += new TQueryResponseReceivedEvent(this.QueryResponseReceivedEvent);
			FControl.OnCancelResponseReceived += new TCancelResponseReceivedEvent(this.CancelResponseReceivedEvent);
			FControl.OnTraceProtocol += new TTraceProtocolCallback(this.TraceProtocolCallback);
		}
		
		protected bool GetConnected()
		{
			return FControl.Connected;
		}
		
		protected int GetKeepAliveInterval()
		{
			return FControl.KeepAliveInterval;
		}
		
		protected void SetKeepAliveInterval(int Value)
		{
			FControl.KeepAliveInterval = Value;
		}
		
		protected int GetResponseTimeOut()
		{
			return FControl.ResponseTimeOut;
		}
		
		protected void SetResponseTimeOut(int Value)
		{
			FControl.ResponseTimeOut = Value;
		}
		
		protected bool GetImmediateResponse()
		{
			return FControl.ImmediateResponse;
		}
		
		protected void SetImmediateResponse(bool Value)
		{
			FControl.ImmediateResponse = Value;
		}
		
		/// <summary>
		/// Only this component has ThrottleRate; the value is passed to the control unchecked.
		/// </summary>
		protected int GetThrottleRate()
		{
			return FControl.ThrottleRate;
		}
		
		protected void SetThrottleRate(int Value)
		{
			FControl.ThrottleRate = Value;
		}
		
		public int tcpConnect(string RemoteHost, int RemotePort, string ExtendedParameters)
		{
			// ExtendedParameters is forwarded through Utils.CheckForNull, whereas the SEMA
			// component always sends an empty string.
			return FControl.tcpConnect(Utils.CheckForNull(RemoteHost), RemotePort, Utils.CheckForNull(ExtendedParameters));
		}
		
		public void tcpDisconnect()
		{
			FControl.tcpDisconnect();
		}
		
		public int smppSendRAW(int CommandID, int CommandStatus, string Payload, ref uint SequenceNumber)
		{
			// SequenceNumber is passed by ref, so the control receives the caller's value and
			// anything it writes back reaches the caller.
			return FControl.SendRAW(CommandID, CommandStatus, Utils.CheckForNull(Payload), ref SequenceNumber);
		}
		
		public int smppInitializeSession(string SystemID, string Password, int TON, int NPI, string SystemType)
		{
			return FControl.InitializeSession(Utils.CheckForNull(SystemID), Utils.CheckForNull(Password), TON, NPI, Utils.CheckForNull(SystemType));
		}
		
		public int smppInitializeSessionEx(string SystemID, string Password, int TON, int NPI, string SystemType, smppBindModeEnum BindMode, int ProtocolVersion, string ExtendedParameters)
		{
			// BindMode is cast to TBindModeSMPPEnum by numeric value, so the two enums must keep
			// matching numbers.
			return FControl.InitializeSessionEx(Utils.CheckForNull(SystemID), Utils.CheckForNull(Password), TON, NPI, Utils.CheckForNull(SystemType), (TBindModeSMPPEnum)BindMode, ProtocolVersion, Utils.CheckForNull(ExtendedParameters));
		}
		
		public int smppFinalizeSession()
		{
			return FControl.FinalizeSession();
		}
		
		public int smppSubmitMessage(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, out string MessageID)
		{
			// An out parameter must be assigned before it can be passed by ref. The caller sees
			// null if the control leaves it untouched.
			MessageID = null;
			return FControl.SubmitMessage(Utils.CheckForNull(Destination), DTON, DNPI, Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), Options, ref MessageID);
		}
		
		public int smppSubmitMessageEx(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int ProtocolID, string ExtendedParameters, out string MessageID)
		{
			MessageID = null;
			return FControl.SubmitMessageEx(Utils.CheckForNull(Destination), DTON, DNPI, Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), Options, DeliveryTime, ValidityPeriod, Utils.CheckForNull(ServiceType), ProtocolID, Utils.CheckForNull(ExtendedParameters), ref MessageID);
		}
		
		public int smppSubmitMessageAsync(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int ProtocolID, string ExtendedParameters, out uint SequenceNumber)
		{
			// Same preset as the other out parameters: the caller gets 0 if the control writes
			// nothing back.
			SequenceNumber = 0;
			return FControl.SubmitMessageAsync(Utils.CheckForNull(Destination), DTON, DNPI, Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Content), (TEncodingEnum)Encoding, Utils.CheckForNull(UserDataHeader), Options, DeliveryTime, ValidityPeriod, Utils.CheckForNull(ServiceType), ProtocolID, Utils.CheckForNull(ExtendedParameters), ref SequenceNumber);
		}
		
		public int smppSubmitData(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI, string Data, int Options, string ServiceType, string ExtendedParameters, out string MessageID)
		{
			MessageID = null;
			return FControl.SubmitData(Utils.CheckForNull(Destination), DTON, DNPI, Utils.CheckForNull(Originator), OTON, ONPI, Utils.CheckForNull(Data), Options, Utils.CheckForNull(ServiceType), Utils.CheckForNull(ExtendedParameters), ref MessageID);
		}
		
		public int smppQueryMessage(string MessageID, out uint SequenceNumber)
		{
			SequenceNumber = 0;
			return FControl.QueryMessage(Utils.CheckForNull(MessageID), ref SequenceNumber);
		}
		
		public int smppCancelMessage(string MessageID, out uint SequenceNumber)
		{
			SequenceNumber = 0;
			return FControl.CancelMessage(Utils.CheckForNull(MessageID), ref SequenceNumber);
		}
		
		/// <summary>
		/// These are field-like events. The handlers below read each delegate straight from the
		/// event's field, with none of the hand-written locking used in the SEMA component.
		/// </summary>
		public event tcpDisconnectedEvent OnTcpDisconnected;
		
		public event smppRAWReceivedEvent OnSmppRAWReceived;
		
		public event smppMessageReceivedEvent OnSmppMessageReceived;
		
		public event smppSubmitResponseAsyncReceivedEvent OnSmppSubmitResponseAsyncReceived;
		
		public event smppStatusReportReceivedEvent OnSmppStatusReportReceived;
		
		public event smppQueryResponseReceivedEvent OnSmppQueryResponseReceived;
		
		public event smppCancelResponseReceivedEvent OnSmppCancelResponseReceived;
		
		/// <summary>
		/// Unlike the other events, this one is raised synchronously and its handlers can change
		/// the args; see TraceProtocolCallback.
		/// </summary>
		public event smppTraceProtocolCallback OnSmppTraceProtocol;
		
		private void tcpDisconnectedEvent(System.Object Sender, System.Int32 Reason)
		{
			// Read once, so a handler removed on another thread meanwhile cannot leave it null.
			System.Delegate handlers = OnTcpDisconnected;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						try
							{
							// A target that is null or not ISynchronizeInvoke throws here or on
							// the next line, which sends this subscriber to the synchronous
							// fallback.
							var invoker = (ISynchronizeInvoke) sd.Target;
							invoker.BeginInvoke(sd, new object[]{this, new meldetec.tcpDisconnectedEventArgs(Reason)});
							}
						catch
							{
							// The fallback builds a fresh args object and runs the handler on this
							// thread. An exception from it propagates wrapped in
							// TargetInvocationException and skips the rest of the list.
							sd.DynamicInvoke(new object[]{this, new meldetec.tcpDisconnectedEventArgs(Reason)});
							}
						}
				}
		}
		
		/// <summary>
		/// Posted without waiting, so subscribers get the payload after this returns, and nothing
		/// flows back to the control.
		/// </summary>
		private void RAWReceivedEvent(System.Object Sender, System.UInt32 SequenceNumber, System.Int32 CommandID, System.Int32 CommandStatus, System.String Payload)
		{
			System.Delegate handlers = OnSmppRAWReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							invoker.BeginInvoke(sd, new object[]{this, new meldetec.SMPP.smppRAWReceivedEventArgs(SequenceNumber, CommandID, CommandStatus, Payload)});
							}
						catch
							{
							sd.DynamicInvoke(new object[]{this, new meldetec.SMPP.smppRAWReceivedEventArgs(SequenceNumber, CommandID, CommandStatus, Payload)});
							}
						}
				}
		}
		
		/// <summary>
		/// This handler must hand a CommandStatus back to the control. So, unlike the
		/// fire-and-forget handlers, all subscribers share one args object and each one is awaited
		/// before the next runs.
		/// </summary>
		private void MessageReceivedEvent(System.Object Sender, System.String Destination, System.Int32 DTON, System.Int32 DNPI, System.String Originator, System.Int32 OTON, System.Int32 ONPI, System.String Content, TEncodingEnum Encoding, System.String UserDataHeader, System.String ServiceType, System.String ExtendedParameters, ref System.Int32 CommandStatus)
		{
			// A single args object for all handlers, seeded with the control's CommandStatus. Each
			// handler sees the value left by the one before it.
			var e = new smppMessageReceivedEventArgs(Destination, DTON, DNPI, Originator, OTON, ONPI, Content, (EncodingEnum) Encoding, UserDataHeader, ServiceType, ExtendedParameters, CommandStatus);
			System.Delegate handlers = OnSmppMessageReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						// invoked tells apart a failure to post, which falls back to a direct
						// call, from a failure inside the handler, which must not cause a second
						// run.
						bool invoked = false;
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							var asyncResult = invoker.BeginInvoke(sd, new object[]{this, e});
							invoked = true;
							// EndInvoke blocks until the handler has finished on the target's
							// thread, which makes its CommandStatus readable below. It rethrows
							// what the handler threw, and the handler is not run a second time.
							invoker.EndInvoke(asyncResult);
							}
						catch
							{
							// Rethrowing leaves the loop, so later handlers do not run and
							// CommandStatus is not copied back; the exception propagates to the
							// control that raised the event.
							if (invoked) throw;
							sd.DynamicInvoke(new object[]{this, e});
							}
						}
				}
			// The last writer wins. If the control passes 0, the first handler sets 8 and the
			// second leaves it alone, 8 goes back. With no subscribers, the control's own value is
			// returned unchanged.
			CommandStatus = e.CommandStatus;
		}
		
		private void SubmitResponseAsyncReceivedEvent(System.Object Sender, System.UInt32 SequenceNumber, System.Int32 Status, System.String MessageID)
		{
			System.Delegate handlers = OnSmppSubmitResponseAsyncReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							invoker.BeginInvoke(sd, new object[]{this, new meldetec.SMPP.smppSubmitResponseAsyncReceivedEventArgs(SequenceNumber, Status, MessageID)});
							}
						catch
							{
							sd.DynamicInvoke(new object[]{this, new meldetec.SMPP.smppSubmitResponseAsyncReceivedEventArgs(SequenceNumber, Status, MessageID)});
							}
						}
				}
		}
		
		/// <summary>
		/// Uses the same awaited, shared-args scheme as MessageReceivedEvent, so status-report
		/// handlers can also choose the CommandStatus returned to the control.
		/// </summary>
		private void StatusReportReceivedEvent(System.Object Sender, System.String MessageID, System.String Destination, System.Int32 DTON, System.Int32 DNPI, System.String Originator, System.Int32 OTON, System.Int32 ONPI, System.Int32 MessageState, System.Int32 NetworkErrorCode, System.String Content, System.String ExtendedParameters, ref System.Int32 CommandStatus)
		{
			var e = new smppStatusReportReceivedEventArgs(MessageID, Destination, DTON, DNPI, Originator, OTON, ONPI, MessageState, NetworkErrorCode, Content, ExtendedParameters, CommandStatus);
			System.Delegate handlers = OnSmppStatusReportReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						bool invoked = false;
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							var asyncResult = invoker.BeginInvoke(sd, new object[]{this, e});
							invoked = true;
							// Waits for the handler to complete so its CommandStatus is in place
							// before it is copied back; what the handler threw is rethrown.
							invoker.EndInvoke(asyncResult);
							}
						catch
							{
							// Only a failure that happens before the post falls back to a direct
							// call.
							if (invoked) throw;
							sd.DynamicInvoke(new object[]{this, e});
							}
						}
				}
			// Copied back even when there are no subscribers, in which case it equals the value
			// the control passed in.
			CommandStatus = e.CommandStatus;
		}
		
		/// <summary>
		/// Posted without waiting; FinalDate and the other values pass through unchanged.
		/// </summary>
		private void QueryResponseReceivedEvent(System.Object Sender, System.UInt32 SequenceNumber, System.String MessageID, System.DateTime FinalDate, System.Int32 MessageState, System.Int32 NetworkErrorCode)
		{
			System.Delegate handlers = OnSmppQueryResponseReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							invoker.BeginInvoke(sd, new object[]{this, new meldetec.SMPP.smppQueryResponseReceivedEventArgs(SequenceNumber, MessageID, FinalDate, MessageState, NetworkErrorCode)});
							}
						catch
							{
							sd.DynamicInvoke(new object[]{this, new meldetec.SMPP.smppQueryResponseReceivedEventArgs(SequenceNumber, MessageID, FinalDate, MessageState, NetworkErrorCode)});
							}
						}
				}
		}
		
		/// <summary>
		/// The control's MessageState becomes the Status property of the args.
		/// </summary>
		private void CancelResponseReceivedEvent(System.Object Sender, System.UInt32 SequenceNumber, System.Int32 MessageState)
		{
			System.Delegate handlers = OnSmppCancelResponseReceived;
			if (handlers != null)
				{
				var _iinvoker = handlers.GetInvocationList();
				if (_iinvoker != null)
					for (var _i = 0; _i < _iinvoker.Length; _i++) 
						{
						var sd = _iinvoker[_i];
						try
							{
							var invoker = (ISynchronizeInvoke) sd.Target;
							invoker.BeginInvoke(sd, new object[]{this, new meldetec.SMPP.smppCancelResponseReceivedEventArgs(SequenceNumber, MessageState)});
							}
						catch
							{
							sd.DynamicInvoke(new object[]{this, new meldetec.SMPP.smppCancelResponseReceivedEventArgs(SequenceNumber, MessageState)});
							}
						}
				}
		}
		
		/// <summary>
		/// Runs the handlers directly on the calling thread, with no ISynchronizeInvoke posting,
		/// because the ref values must be settled before this returns.
		/// </summary>
		private void TraceProtocolCallback(System.Object Sender, System.String aFromAddress, System.String aToAddress, ref System.UInt32 CommandID, ref System.UInt32 SequenceNumber, ref System.String PDU)
		{
			smppTraceProtocolCallback handlers = OnSmppTraceProtocol;
			if (handlers != null)
				{
				var e = new meldetec.SMPP.smppTraceProtocolCallbackArgs(aFromAddress, aToAddress, CommandID, SequenceNumber, PDU);
				// A multicast call runs the handlers in subscription order against the same args.
				// An exception stops the chain and skips the copy-back below.
				handlers(this, e);
				// Writes back what the handlers set, so a handler can change the CommandID,
				// SequenceNumber and PDU the control continues with. With no handlers, the ref
				// values stay as given.
				CommandID = e.CommandID;
				SequenceNumber = e.SequenceNumber;
				PDU = e.PDU;
				}
		}
		
		/// <summary>
		/// Each property reaches the control through the protected accessors; nothing is cached in
		/// this component.
		/// </summary>
		public bool Connected
		{
			get
			{
				return GetConnected();
			}
		}
		
		public int KeepAliveInterval
		{
			get
			{
				return GetKeepAliveInterval();
			}
			set
			{
				SetKeepAliveInterval(value);
			}
		}
		
		public int ResponseTimeOut
		{
			get
			{
				return GetResponseTimeOut();
			}
			set
			{
				SetResponseTimeOut(value);
			}
		}
		
		public bool ImmediateResponse
		{
			get
			{
				return GetImmediateResponse();
			}
			set
			{
				SetImmediateResponse(value);
			}
		}
		
		public int ThrottleRate
		{
			get
			{
				return GetThrottleRate();
			}
			set
			{
				SetThrottleRate(value);
			}
		}
	}
}
