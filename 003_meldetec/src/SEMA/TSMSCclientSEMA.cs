/*
 * Implements the SEMA variant of the SMSC client. Requests are built as TSMSCmessageSEMA objects
 * on the shared TCP client and passed to base-class Internal* methods, which send them and return
 * error codes. InitializeSession has no login step: it stores the originator, TON and NPI, opens
 * the session, then sends a delivery request (the same message KeepAlive sends) and sets
 * rsLoggedIn only if that succeeds. Submits are either synchronous, returning the message ID and
 * timestamp from the response, or asynchronous, returning an operation reference that later comes
 * back through OnSubmitResponseAsyncReceived. Incoming deliveries and status reports are decoded
 * and forwarded to event subscribers, and both directions share the periodic content-replacement
 * countdown.
 */
namespace meldetec.SEMA
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

//********************************************
// Client class to access SEMA SMSC services
//********************************************

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TSMSCclientSEMA : TSMSCclient
	{
		//****************************** Fields ******************************
private string FOriginator;
/// <summary>
/// TON and NPI for the stored originator. They are set by InitializeSession and encoded into each
/// delivery request.
/// </summary>
private int FTON;
private int FNPI;
/// <summary>
/// Not set in the constructor, so it starts at 0 and the first asynchronous submit gets reference
/// 0.
/// </summary>
private uint FSendOperationReference;

private TMessageReceivedEvent FOnMessageReceived;
private TSubmitResponseAsyncReceivedEvent FOnSubmitResponseAsyncReceived;
private TStatusReportReceivedEvent FOnStatusReportReceived;
		
		/// <summary>
		/// Hands out references under a lock on this, so concurrent async submits get distinct
		/// values. After uint.MaxValue the next value is 1, so 0 is issued only once.
		/// </summary>
		private uint GetOperationReference()
		{
			uint res;
			System.Threading.Monitor.Enter(this);
			try
			{
				res = FSendOperationReference;
				if (FSendOperationReference == uint.MaxValue)
				{
					FSendOperationReference = 1;
				}
				else
					FSendOperationReference++;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
			return res;
		}


		//****************************** Methods *****************************

		protected internal override TSMSCmessage NewMessage(TTCPClient aTCPClient)
		{
			// The message is created without a connection, and the TCP client is assigned
			// afterwards through the Client property.
			TSMSCmessage res = new TSMSCmessageSEMA(null);
			res.Client = aTCPClient;
			return res;
		}


		protected override int GetProtLicenseID()
		{
			return 1; //protSEMA
		}


		/// <summary>
		/// Encodes the originator, TON and NPI fields. Before InitializeSession has stored them,
		/// they are null and 0.
		/// </summary>
		protected internal override int RequestDelivery()
		{
			TSMSCmessageSEMA lMsg = new TSMSCmessageSEMA(FTCPClient);
			lMsg.EncodeRequestDeliveryMsg(FOriginator, FTON, FNPI);
			TSMSCmessage lRespMsg = null;
			return InternalRequestDelivery(lMsg, ref lRespMsg); 
		}

		/// <summary>
		/// For SEMA, a delivery request doubles as the keep-alive.
		/// </summary>
		protected internal override int KeepAlive()
		{
			return RequestDelivery();
  		}


		/// <summary>
		/// Only the error code is returned, and the response message is dropped.
		/// </summary>
		protected internal int Login(string UserID, string Password)
		{
			TSMSCmessageSEMA lMsg = new TSMSCmessageSEMA(FTCPClient);
			lMsg.EncodeLoginMsg(UserID, Password);
			TSMSCmessage lRespMsg = null;
			return InternalLogin(lMsg, ref lRespMsg);
		}


		protected internal override bool MessageReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnMessageReceived != null)
			{
				string lOAdC = null;
				Int32 lOTON = 0;
				Int32 lONPI = 0;
				string lDAdC = null;
                Int32 lDTON = 0;
                Int32 lDNPI = 0;
				string lContent = null;
				TEncodingEnum lEncoding = default(TEncodingEnum);
				string lUserDataHeader = null;
				DateTime lTimeStamp = default(DateTime);
             	((TSMSCmessageSEMA) rMessage).DecodeReceiveMsg(ref lOAdC, ref lOTON, ref lONPI, ref lDAdC, ref lDTON, ref lDNPI, ref lContent, 
					ref lEncoding, ref lUserDataHeader, ref lTimeStamp);

                // The right side is always zero, so the replacement fires when FakeMsgInCount hits
                // zero and the counter is then rearmed. Otherwise the counter is decremented but
                // never taken below zero.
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

                FOnMessageReceived(this, lOAdC, lOTON, lONPI, lDAdC, lDTON, lDNPI, lContent, lEncoding, lUserDataHeader, lTimeStamp);
				res = true;
			}
			return res;
		}


		/// <summary>
		/// The response is decoded even when no handler is attached. The result is true only if a
		/// handler was invoked with the operation reference, SMSC result, message ID and timestamp.
		/// </summary>
		protected internal override bool SubmitResponseReceived(TSMSCmessage rMessage)
		{
			TSMSCmessageSEMA lMsgSEMA = (TSMSCmessageSEMA)rMessage;
			bool res = false;
			lMsgSEMA.DecodeSubmitRspMsg();
			if (FOnSubmitResponseAsyncReceived != null)
			{
				FOnSubmitResponseAsyncReceived(this, lMsgSEMA.GetMessageOperationReference(), lMsgSEMA.SMSCresult, lMsgSEMA.FMessageID, lMsgSEMA.FTimeStamp);
				res = true;
			}

			return res;
		}		



		/// <summary>
		/// All eleven decoded values are forwarded, and the handler is skipped when there are no
		/// subscribers.
		/// </summary>
		protected internal override bool StatusReportReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnStatusReportReceived != null)
			{
				string lMessageID = null;
				DateTime lTimeStamp = default(DateTime);
                string lDestination = null;
                Int32 lDTON = 0;
                Int32 lDNPI = 0;
                string lInfo = null;
				int lStatus = 0;
				int lError = 0;
                Int32 lBMOperationID = 0;
                Int32 lBMNrResponses = 0;
                DateTime lDischargeTime = default(DateTime);
                ((TSMSCmessageSEMA) rMessage).DecodeStatusReportMsg(ref lMessageID, ref lTimeStamp, ref lDestination, ref lDTON, ref lDNPI, ref lInfo,
					ref lStatus, ref lError, ref lBMOperationID, ref lBMNrResponses, ref lDischargeTime);
				FOnStatusReportReceived(this, lMessageID, lTimeStamp, lDestination, lDTON, lDNPI, lInfo, lStatus, lError, lBMOperationID, lBMNrResponses, lDischargeTime);
				res = true;
			}
			return res;
		}
		
		//****************************** Events ******************************
		public event TMessageReceivedEvent OnMessageReceived
		{
			add { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Combine(FOnMessageReceived, value); }
			remove { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Remove(FOnMessageReceived, value); }
		}
		/// <summary>
		/// Handlers of this event receive the operation reference that SubmitMessageAsync returned,
		/// which lets them match responses to submits.
		/// </summary>
		public event TSubmitResponseAsyncReceivedEvent OnSubmitResponseAsyncReceived
		{
			add { FOnSubmitResponseAsyncReceived = (TSubmitResponseAsyncReceivedEvent) Delegate.Combine(FOnSubmitResponseAsyncReceived, value); }
			remove { FOnSubmitResponseAsyncReceived = (TSubmitResponseAsyncReceivedEvent) Delegate.Remove(FOnSubmitResponseAsyncReceived, value); }
		}
		public event TStatusReportReceivedEvent OnStatusReportReceived
		{
			add { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Combine(FOnStatusReportReceived, value); }
			remove { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Remove(FOnStatusReportReceived, value); }
		}

		//******************************* Client protocol specific methods ********************

		protected internal TSMSCclientSEMA(Component aOwner = null)
			: base(aOwner)
		{
		}


		/// <summary>
		/// The fields must be stored before InternalInitializeSession and KeepAlive, because the
		/// delivery request sent by KeepAlive encodes them.
		/// </summary>
		protected internal int InitializeSession(string Originator, int TON, int NPI)
		{
			FOriginator = Originator;
			FTON = TON;
			FNPI = NPI;
			int lErrorCode = InternalInitializeSession();
			if (FConnectionState == TConnectionStateEnum.rsInitialized)
			{
				lErrorCode = KeepAlive();
				if (lErrorCode == ErrorCodes.NoError)
					FConnectionState = TConnectionStateEnum.rsLoggedIn;
			}

			return lErrorCode;
		}


		protected internal int SubmitMessage(
			string Destination, 
			string Originator,
			int OTON, 
			int ONPI,
			string Content,
			TEncodingEnum Encoding, 
			string UserDataHeader,
			int Options, 
			out string MessageID, 
			out System.DateTime TimeStamp )
		{
            // The outgoing countdown runs before encoding, so the replaced content, 7-bit encoding
            // and empty header are what the SMSC receives.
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


			TSMSCmessageSEMA lMsg = new TSMSCmessageSEMA(FTCPClient);
			// The synchronous submit encodes a fixed operation reference of 1 rather than drawing
			// one from GetOperationReference.
			lMsg.EncodeSubmitMsg(1, Destination, Originator, OTON, ONPI, Content, Encoding, UserDataHeader, Options);
			TSMSCmessage lRespMsg = null;
			int errorCode = InternalSubmitMessage(lMsg, ref lRespMsg);
			if (errorCode == ErrorCodes.NoError)
			{
				// On success, the message ID and timestamp come from the response. On failure,
				// they are returned as an empty string and MinValue.
				MessageID = ((TSMSCmessageSEMA) lRespMsg).FMessageID;
				TimeStamp = ((TSMSCmessageSEMA) lRespMsg).FTimeStamp;
			}
			else
			{
				MessageID = "";
				TimeStamp = System.DateTime.MinValue;
			}
			return errorCode;
		}

		
		/// <summary>
		/// The submit returns as soon as InternalSubmitMessageAsync has dealt with the message, and
		/// the SMSC result arrives later through SubmitResponseReceived.
		/// </summary>
		protected internal int SubmitMessageAsync(
			string Destination, 
			string Originator,
			int OTON, 
			int ONPI,
			string Content,
			TEncodingEnum Encoding, 
			string UserDataHeader,
			int Options, 
			out uint OperationReference)
		{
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

			TSMSCmessageSEMA lMsg = new TSMSCmessageSEMA(FTCPClient);
			// Each async submit draws a fresh reference from the locked counter.
			lMsg.EncodeSubmitMsg(GetOperationReference(), 
				Destination, Originator, OTON, ONPI, Content, Encoding, UserDataHeader, Options);
			int errorCode = InternalSubmitMessageAsync(lMsg);
			// The reference is read back from the encoded message, so the caller gets the value
			// that was actually sent, whatever the error code.
			OperationReference = lMsg.GetMessageOperationReference();
			return errorCode;
      	}

	}
}
