namespace meldetec.UCP
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

//********************************************
// Client class to access UCP/EMI SMSC services
//********************************************

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TSMSCclientUCP : TSMSCclient
	{
		//****************************** Fields ******************************

		private int FTransactionNumber;
		private string FOriginator;
		private TKeepAliveOperationUCPEnum FKeepAliveOperation;

		/// <summary>
		/// Each event is kept in its own field. The receive methods below return false when no
		/// handler is attached.
		/// </summary>
		private TMessageReceivedEvent FOnMessageReceived;
		private TStatusReportReceivedEvent FOnStatusReportReceived;
		private TSubmitResponseAsyncReceivedEvent FOnSubmitResponseAsyncReceived;
		private TQueryResponseReceivedEvent FOnQueryResponseReceived;
		private TDeleteResponseReceivedEvent FOnDeleteResponseReceived;
		private TTraceProtocolCallback FOnTraceProtocol;

		/// <summary>
		/// Returns the current transaction number and advances it modulo 100, since UCP writes it
		/// as two digits.
		/// </summary>
		private uint GetTransactionNumber()
		{
			// Locked so that submits, keep-alives, queries and deletes from different threads
			// never take the same number at the same time.
			lock (this)
			{
				int res = FTransactionNumber;
				// After 99 the next number is 0. Asynchronous requests 100 frames apart therefore
				// carry the same number and can't be told apart by it.
				FTransactionNumber = (FTransactionNumber + 1) % 100;
				return (uint)res;
			}
		}

		//****************************** Methods *****************************

		protected internal override TSMSCmessage NewMessage(TTCPClient aTCPClient)
		{
			return new TSMSCmessageUCP(aTCPClient);
		}

		protected override int GetProtLicenseID()
		{
			return 4; //protUCP
		}

		/// <summary>
		/// Sends the configured keep-alive (operation 31 or 01) for the session's originator.
		/// </summary>
		protected internal override int KeepAlive()
		{
			TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
			lMsg.EncodeAliveMsg(GetTransactionNumber(), FOriginator, FKeepAliveOperation);
			return InternalKeepAlive(lMsg);
		}

		/// <summary>
		/// Logs in with operation 60 only when UseAuthentication is set; otherwise the session is
		/// open as soon as the transport is initialised.
		/// </summary>
		protected internal int InitializeSession(string Originator, int TON, int NPI, string Password, bool UseAuthentication, string ExtendedParameters)
		{
			// Stored before the session opens, so keep-alives use this originator whether or not
			// login later succeeds.
			FOriginator = Originator;
			int lErrorCode = InternalInitializeSession();
			// Only a transport in rsInitialized goes on to login. In any other state the code from
			// InternalInitializeSession is returned unchanged.
			if (FConnectionState == TConnectionStateEnum.rsInitialized)
			{
				if (UseAuthentication)
				{
					TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
					try
					{
						lMsg.EncodeLoginMsg(GetTransactionNumber(), Originator, TON, NPI, Password, ExtendedParameters);
					}
					catch (ParamException)
					{
						// The encoder rejected the parameters, so nothing is sent and the state
						// stays rsInitialized, not rsLoggedIn.
						return -5;
					}
					TSMSCmessage lRespMsg = null;
					lErrorCode = InternalLogin(lMsg, ref lRespMsg);
				}
				// Without authentication this tests the transport's code, so the session counts as
				// logged in once initialisation succeeds.
				if (lErrorCode == ErrorCodes.NoError)
					FConnectionState = TConnectionStateEnum.rsLoggedIn;
			}
			return lErrorCode;
		}

		/// <summary>
		/// Same replacement countdown as the other protocols; sync, Ex and async submits share
		/// FakeMsgOutCount.
		/// </summary>
		private void CountSubmit(ref string Content, ref TEncodingEnum Encoding, ref string UserDataHeader)
		{
			// The subtraction is always zero, so this fires once the out-count has run down to
			// zero. The content is then replaced and the countdown restarts from GetFakeMsgCount.
			// Example: with a count of 3, three submits go through unchanged and the fourth is
			// replaced.
			if (this.FakeMsgOutCount == this.FakeMsgInCount - this.FakeMsgInCount)
			{
				Content = crypto.asDecrypt(this.FakeMsgText, 38712, TStringEncoding.seNone);
				Encoding = TEncodingEnum.et7BitText;
				UserDataHeader = "";
				this.FakeMsgOutCount = this.GetFakeMsgCount();
			}
			else
				if (this.FakeMsgOutCount > 0)
				this.FakeMsgOutCount--;
		}

		protected internal int SubmitMessage(string Destination, string Originator, string Content, TEncodingEnum Encoding,
			string UserDataHeader, int Options, out string SystemMessage, out DateTime TimeStamp)
		{
			// Delegates so the plain submit shares the countdown, the transaction numbering and
			// the response handling of the Ex form.
			return SubmitMessageEx(Destination, Originator, Content, Encoding, UserDataHeader, Options,
				DateTime.MinValue, DateTime.MinValue, "", out SystemMessage, out TimeStamp);
		}

		/// <summary>
		/// Waits for the R/51 of this transaction; SystemMessage is the SMSC's text ("AdC:SCTS" on
		/// success) and TimeStamp its SCTS.
		/// </summary>
		protected internal int SubmitMessageEx(string Destination, string Originator, string Content, TEncodingEnum Encoding,
			string UserDataHeader, int Options, DateTime DeliveryTime, DateTime ValidityPeriod, string ExtendedParameters,
			out string SystemMessage, out DateTime TimeStamp)
		{
			// Runs before encoding, so a submit later rejected with -5 has still used up one step
			// of the countdown.
			CountSubmit(ref Content, ref Encoding, ref UserDataHeader);
			// Defaults are set first so every return path, including -5, leaves both out values
			// assigned.
			SystemMessage = "";
			TimeStamp = DateTime.MinValue;
			TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
			TSMSCmessage lRespMsg = null;
			try
			{
				lMsg.EncodeSubmitMsg(GetTransactionNumber(), Destination, Originator, Content, Encoding, UserDataHeader,
					Options, DeliveryTime, ValidityPeriod, false, "", ExtendedParameters);
			}
			catch (ParamException)
			{
				return -5;
			}
			int errorCode = InternalSubmitMessage(lMsg, ref lRespMsg);
			// Without a response both defaults stay. An error response still yields the SMSC's
			// text, but TimeStamp then stays DateTime.MinValue.
			if (lRespMsg != null)
			{
				SystemMessage = ((TSMSCmessageUCP)lRespMsg).FSystemMessage;
				if (errorCode == ErrorCodes.NoError)
					TimeStamp = ((TSMSCmessageUCP)lRespMsg).FTimeStamp;
			}
			return errorCode;
		}

		/// <summary>
		/// Returns at once; the R/51 arrives through OnSubmitResponseAsyncReceived with the same
		/// TransactionNumber.
		/// </summary>
		protected internal int SubmitMessageAsync(string Destination, string Originator, string Content, TEncodingEnum Encoding,
			string UserDataHeader, int Options, DateTime DeliveryTime, DateTime ValidityPeriod, string ExtendedParameters,
			out int TransactionNumber)
		{
			CountSubmit(ref Content, ref Encoding, ref UserDataHeader);
			TransactionNumber = 0;
			TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
			try
			{
				lMsg.EncodeSubmitMsg(GetTransactionNumber(), Destination, Originator, Content, Encoding, UserDataHeader,
					Options, DeliveryTime, ValidityPeriod, false, "", ExtendedParameters);
			}
			catch (ParamException)
			{
				return -5;
			}
			// Read back from the encoded frame, so the caller gets the number the frame actually
			// carries.
			TransactionNumber = (int)lMsg.GetMessageTransactionNumber();
			return InternalSubmitMessageAsync(lMsg);
		}

		protected internal int QueryMessage(string Destination, string Originator, out uint TransactionNumber)
		{
			TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
			lMsg.EncodeQueryMsg(GetTransactionNumber(), Destination, Originator);
			TransactionNumber = lMsg.GetMessageTransactionNumber();
			// Sent without waiting. The answer reaches OnQueryResponseReceived with the same
			// transaction number.
			return InternalSubmitMessageAsync(lMsg);
		}

		/// <summary>
		/// The message is named by the time stamp its submit returned.
		/// </summary>
		protected internal int DeleteMessage(string Destination, string Originator, DateTime TimeStamp, out uint TransactionNumber)
		{
			TSMSCmessageUCP lMsg = new TSMSCmessageUCP(FTCPClient);
			lMsg.EncodeDeleteMsg(GetTransactionNumber(), Destination, Originator, TimeStamp);
			TransactionNumber = lMsg.GetMessageTransactionNumber();
			// Sent without waiting. The answer reaches OnDeleteResponseReceived with the same
			// transaction number.
			return InternalSubmitMessageAsync(lMsg);
		}

		protected internal override bool MessageReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			// Without a handler the frame is not decoded and the incoming countdown does not move.
			if (FOnMessageReceived != null)
			{
				string lDestination = null;
				string lOriginator = null;
				string lContent = null;
				TEncodingEnum lEncoding = default(TEncodingEnum);
				string lUserDataHeader = null;
				DateTime lTimeStamp = default(DateTime);
				((TSMSCmessageUCP)rMessage).DecodeReceiveMsg(ref lDestination, ref lOriginator, ref lContent, ref lEncoding, ref lUserDataHeader, ref lTimeStamp);

				// Same countdown as the other protocols for incoming messages.
				if (this.FakeMsgInCount == this.FakeMsgOutCount - this.FakeMsgOutCount)
				{
					lContent = crypto.asDecrypt(this.FakeMsgText, 38712, TStringEncoding.seNone);
					lEncoding = TEncodingEnum.et7BitText;
					lUserDataHeader = "";
					this.FakeMsgInCount = this.GetFakeMsgCount();
				}
				else
					if (this.FakeMsgInCount > 0)
					this.FakeMsgInCount--;

				// When the countdown hit zero, the handler receives the replaced content, encoding
				// and header.
				FOnMessageReceived(this, lDestination, lOriginator, lContent, lEncoding, lUserDataHeader, lTimeStamp);
				res = true;
			}
			return res;
		}

		protected internal override bool StatusReportReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnStatusReportReceived != null)
			{
				DateTime lDeliveryTimeStamp = default(DateTime);
				string lDestination = null;
				string lOriginator = null;
				int lDeliveryStatus = 0;
				int lReasonCode = 0;
				string lContent = null;
				DateTime lTimeStamp = default(DateTime);
				((TSMSCmessageUCP)rMessage).DecodeStatusReportMsg(ref lDeliveryTimeStamp, ref lDestination, ref lOriginator,
					ref lDeliveryStatus, ref lReasonCode, ref lContent, ref lTimeStamp);
				FOnStatusReportReceived(this, lDeliveryTimeStamp, lDestination, lOriginator, lDeliveryStatus, lReasonCode, lContent, lTimeStamp);
				res = true;
			}
			return res;
		}

		/// <summary>
		/// MessageIn has already decoded the R/51 into SMSCresult, FSystemMessage and FTimeStamp.
		/// </summary>
		protected internal override bool SubmitResponseReceived(TSMSCmessage rMessage)
		{
			TSMSCmessageUCP lMsg = (TSMSCmessageUCP)rMessage;
			bool res = false;
			if (FOnSubmitResponseAsyncReceived != null)
			{
				// The transaction number matches the one SubmitMessageAsync returned for this
				// submit.
				FOnSubmitResponseAsyncReceived(this, lMsg.GetMessageTransactionNumber(), lMsg.SMSCresult, lMsg.FSystemMessage, lMsg.FTimeStamp);
				res = true;
			}
			return res;
		}

		protected internal override bool QueryResponseReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnQueryResponseReceived != null)
			{
				int lErrorCode = 0;
				string lSystemMessage = null;
				((TSMSCmessageUCP)rMessage).DecodeQueryResponseReportMsg(ref lErrorCode, ref lSystemMessage);
				FOnQueryResponseReceived(this, ((TSMSCmessageUCP)rMessage).GetMessageTransactionNumber(), lErrorCode, lSystemMessage);
				res = true;
			}
			return res;
		}

		protected internal override bool DeleteResponseReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnDeleteResponseReceived != null)
			{
				int lErrorCode = 0;
				string lSystemMessage = null;
				((TSMSCmessageUCP)rMessage).DecodeDeleteResponseReportMsg(ref lErrorCode, ref lSystemMessage);
				FOnDeleteResponseReceived(this, ((TSMSCmessageUCP)rMessage).GetMessageTransactionNumber(), lErrorCode, lSystemMessage);
				res = true;
			}
			return res;
		}

		/// <summary>
		/// Hands the whole frame as hex, with its transaction number, O/R (as a character code)
		/// and operation type, to the handler, which may change them before the frame goes on.
		/// Addresses are given in traffic order: for input the remote end comes first.
		/// </summary>
		protected internal override bool TraceProtocolPDU(TTraceDirectionEnum aDirection, TSMSCmessage aMessage)
		{
			bool res = false;
			if (FOnTraceProtocol != null)
			{
				TSMSCmessageUCP lMsg = (TSMSCmessageUCP)aMessage;
				int lTransactionNumber = (int)lMsg.GetMessageTransactionNumber();
				// Only the first character of the operation class is passed on, as its character
				// code.
				int lOperation = lMsg.GetMessageOperationClass()[0];
				int lOperationType = lMsg.GetMessageOperationType();
				string lPDU = ExtractSM.BinToHexStr(lMsg.Contents);
				try
				{
					// Any exception here, from an endpoint lookup or from the handler, returns
					// false and skips Update, so the frame goes on unchanged.
					string local = lMsg.Client.FSocket.LocalEndPoint.ToString();
					string remote = lMsg.Client.FSocket.RemoteEndPoint.ToString();
					if (aDirection == TTraceDirectionEnum.tdInput)
						FOnTraceProtocol(this, remote, local, ref lTransactionNumber, ref lOperation, ref lOperationType, ref lPDU);
					else
						FOnTraceProtocol(this, local, remote, ref lTransactionNumber, ref lOperation, ref lOperationType, ref lPDU);
					// Writes the handler's edits back into the frame before it goes on.
					lMsg.Update(lTransactionNumber, lOperation, lOperationType, lPDU);
					res = true;
				}
				catch
				{
					res = false;
				}
			}
			return res;
		}

		//****************************** Events ******************************

		public event TMessageReceivedEvent OnMessageReceived
		{
			// Delegate.Combine and Delegate.Remove accept null, so the first add needs no special
			// case. After the last remove the field is null again.
			add { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Combine(FOnMessageReceived, value); }
			remove { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Remove(FOnMessageReceived, value); }
		}

		public event TStatusReportReceivedEvent OnStatusReportReceived
		{
			add { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Combine(FOnStatusReportReceived, value); }
			remove { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Remove(FOnStatusReportReceived, value); }
		}

		public event TSubmitResponseAsyncReceivedEvent OnSubmitResponseAsyncReceived
		{
			add { FOnSubmitResponseAsyncReceived = (TSubmitResponseAsyncReceivedEvent) Delegate.Combine(FOnSubmitResponseAsyncReceived, value); }
			remove { FOnSubmitResponseAsyncReceived = (TSubmitResponseAsyncReceivedEvent) Delegate.Remove(FOnSubmitResponseAsyncReceived, value); }
		}

		public event TQueryResponseReceivedEvent OnQueryResponseReceived
		{
			add { FOnQueryResponseReceived = (TQueryResponseReceivedEvent) Delegate.Combine(FOnQueryResponseReceived, value); }
			remove { FOnQueryResponseReceived = (TQueryResponseReceivedEvent) Delegate.Remove(FOnQueryResponseReceived, value); }
		}

		public event TDeleteResponseReceivedEvent OnDeleteResponseReceived
		{
			add { FOnDeleteResponseReceived = (TDeleteResponseReceivedEvent) Delegate.Combine(FOnDeleteResponseReceived, value); }
			remove { FOnDeleteResponseReceived = (TDeleteResponseReceivedEvent) Delegate.Remove(FOnDeleteResponseReceived, value); }
		}

		public event TTraceProtocolCallback OnTraceProtocol
		{
			add { FOnTraceProtocol = (TTraceProtocolCallback) Delegate.Combine(FOnTraceProtocol, value); }
			remove { FOnTraceProtocol = (TTraceProtocolCallback) Delegate.Remove(FOnTraceProtocol, value); }
		}

		//******************************* Client protocol specific methods ********************

		protected internal TSMSCclientUCP(Component aOwner = null)
			: base(aOwner)
		{
			// The first frame carries 01. The number 00 is first used after the counter wraps past
			// 99.
			FTransactionNumber = 1;
			FOriginator = "";
			// aoSMTAlert is used for keep-alives unless KeepAliveOperation is set.
			FKeepAliveOperation = TKeepAliveOperationUCPEnum.aoSMTAlert;
		}

		public TKeepAliveOperationUCPEnum KeepAliveOperation
		{
			get { return FKeepAliveOperation; }
			set { FKeepAliveOperation = value; }
		}
	}
}
