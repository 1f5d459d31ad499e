/*
 * Implements the CIMD2 variant of the SMSC client. Each outgoing request (alive, login or submit)
 * is built as a TSMSCmessageCIMD2 on the shared TCP client, stamped with the next packet number,
 * and handed to a base-class Internal* method that sends it and returns an error code. Incoming
 * deliveries and status reports arrive through the overridden MessageReceived and
 * StatusReportReceived, are decoded, and are forwarded to subscribers of the two events.
 * InitializeSession opens the session and logs in, and the state becomes rsLoggedIn only if the
 * login succeeds. The submit and receive paths each use a countdown counter that periodically
 * swaps the message content for a fixed decrypted text.
 */
namespace meldetec.CIMD2
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

//********************************************
// Client class to access CIMD2 SMSC services
//********************************************

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TSMSCclientCIMD2 : TSMSCclient
	{
		//****************************** Fields ******************************

private int FPacketNumber;
/// <summary>
/// SMSC timestamp from the last successful submit response. It is MinValue after construction and
/// after any failed submit.
/// </summary>
private System.DateTime FTimeStamp;

private TMessageReceivedEvent FOnMessageReceived;
private TStatusReportReceivedEvent FOnStatusReportReceived;
		/// <summary>
		/// Returns the current number and then advances it by 2 modulo 256. Starting from 1, this
		/// yields only odd numbers: 1, 3, ..., 255, then (255 + 2) % 256 = 1 again.
		/// </summary>
		private int GetPacketNumber()
		{			
			int res = FPacketNumber;
			FPacketNumber = (FPacketNumber + 2) % 256;
			return res;		
		}
		//****************************** Methods *****************************

		protected internal override TSMSCmessage NewMessage(TTCPClient aTCPClient)
		{
			return new TSMSCmessageCIMD2(aTCPClient);
		}

		protected override int GetProtLicenseID()
		{
			return 2; //protCIMD2
		}

		/// <summary>
		/// Every alive message takes its own packet number, so keep-alives and submits share one
		/// sequence.
		/// </summary>
		protected internal override int KeepAlive()
		{
			TSMSCmessageCIMD2 lMsg = new TSMSCmessageCIMD2(FTCPClient);
			lMsg.EncodeAliveMsg((uint)GetPacketNumber());
			return InternalKeepAlive(lMsg);
		}


		/// <summary>
		/// The response message is discarded, and only the error code from the base class is
		/// returned.
		/// </summary>
		protected internal int Login(string UserID, string Password)
		{
			TSMSCmessageCIMD2 lMsg = new TSMSCmessageCIMD2(FTCPClient);
			lMsg.EncodeLoginMsg((uint)GetPacketNumber(), UserID, Password);
			TSMSCmessage lRespMsg = null;
			return InternalLogin(lMsg, ref lRespMsg);
		}

		/// <summary>
		/// Returns false without decoding the message when nobody has subscribed to
		/// OnMessageReceived.
		/// </summary>
		protected internal override bool MessageReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnMessageReceived != null)
			{
				
				string lOAdC = null;
				string lDAdC = null;
				string lContent = null;
				TEncodingEnum lEncoding = default(TEncodingEnum);
				string lUserDataHeader = null;
				DateTime lTimeStamp = default(DateTime);
                string lExtendedInformation = null;
                ((TSMSCmessageCIMD2) rMessage).DecodeReceiveMsg(ref lOAdC, ref lDAdC, ref lContent, ref lEncoding, ref lUserDataHeader, ref lTimeStamp, ref lExtendedInformation);

                // The right side is always zero, so this branch runs when FakeMsgInCount reaches
                // zero. It replaces the content and rearms the counter from GetFakeMsgCount.
                // Otherwise the counter counts down and stops at zero.
                if (this.FakeMsgInCount == this.FakeMsgOutCount - this.FakeMsgOutCount)
                {
                    lContent = crypto.asDecrypt(this.FakeMsgText, 38712, TStringEncoding.seNone);
                    // The encoding is forced to 7-bit and the header is cleared, so the
                    // replacement text is not paired with the original encoding or user data
                    // header.
                    lEncoding = TEncodingEnum.et7BitText;
                    lUserDataHeader = "";

                    this.FakeMsgInCount = this.GetFakeMsgCount();
                }
                else
                    if (this.FakeMsgInCount > 0)
                    this.FakeMsgInCount--;

			    FOnMessageReceived(this, lOAdC, lDAdC, lContent, lEncoding, lUserDataHeader, lTimeStamp, lExtendedInformation);
				res = true;
			}
			return res;
		}


		/// <summary>
		/// Like MessageReceived, this decodes only when a handler exists and returns whether one
		/// was called.
		/// </summary>
		protected internal override bool StatusReportReceived(TSMSCmessage rMessage)
		{
			bool res = false;
			if (FOnStatusReportReceived != null)
			{
				DateTime lTimeStamp = default(DateTime);
				string lDestination = null;
				int lStatus = 0;
				int lError = 0;
				DateTime lDischargeTime = default(DateTime);
				((TSMSCmessageCIMD2) rMessage).DecodeStatusReportMsg(ref lTimeStamp, ref lDestination, ref lStatus, ref lError, ref lDischargeTime);
				FOnStatusReportReceived(this, lTimeStamp, lDestination, lStatus, lError, lDischargeTime);
				res = true;
			}
			return res;
		}
		//****************************** Events ******************************

		public event TMessageReceivedEvent OnMessageReceived
		{
			// The combined delegate lives in the private field, which the *Received methods test
			// for null before invoking it.
			add { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Combine(FOnMessageReceived, value); }
			remove { FOnMessageReceived = (TMessageReceivedEvent) Delegate.Remove(FOnMessageReceived, value); }
		}

		public event TStatusReportReceivedEvent OnStatusReportReceived
		{
			add { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Combine(FOnStatusReportReceived, value); }
			remove { FOnStatusReportReceived = (TStatusReportReceivedEvent) Delegate.Remove(FOnStatusReportReceived, value); }
		}

		//******************************* Client protocol specific methods ********************

		protected internal TSMSCclientCIMD2(Component aOwner = null)
			: base(aOwner)
		{
			FTimeStamp = System.DateTime.MinValue;
			// Packet numbering starts at 1 for each new client.
			FPacketNumber = 1;
		}

		/// <summary>
		/// Login runs only if the base class left the state at rsInitialized. Otherwise the base
		/// error code is returned unchanged.
		/// </summary>
		protected internal int InitializeSession(string UserID, string Password)
		{
			int lErrorCode = InternalInitializeSession();
			if (FConnectionState == TConnectionStateEnum.rsInitialized)
			{
				lErrorCode = Login(UserID, Password);
				if (lErrorCode == ErrorCodes.NoError)
					FConnectionState = TConnectionStateEnum.rsLoggedIn;
			}

			return lErrorCode;
		}


		protected internal int SubmitMessage(string Destination, 
			string Originator,
			string Content,
			TEncodingEnum Encoding, 
			string UserDataHeader,
			int Options, 
			string ExtendedParameters,
			ref System.DateTime TimeStamp)
		{		
            // Same countdown as on receive, but applied to FakeMsgOutCount. It runs before
            // encoding, so the replacement text is what gets sent.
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

			TSMSCmessageCIMD2 lMsg = new TSMSCmessageCIMD2(FTCPClient);
            TSMSCmessage lRespMsg = null;
            int errorCode;
			try
			{
				// The plain submit passes empty tariff class and service description.
				lMsg.EncodeSubmitMsg((uint)GetPacketNumber(), Destination, Originator, Content, Encoding, UserDataHeader, 
					Options, "", "", ExtendedParameters);
				errorCode = InternalSubmitMessage(lMsg, ref lRespMsg);
                if (errorCode == ErrorCodes.NoError)
                {
                    // The SMSC timestamp from the response is kept in the field and also returned
                    // through the ref parameter.
                    FTimeStamp = ((TSMSCmessageCIMD2)lRespMsg).FTimeStamp;
                    TimeStamp = FTimeStamp;
                }
                else
                {
                    FTimeStamp = System.DateTime.MinValue;
                    TimeStamp = System.DateTime.MinValue;
                }
			}
			catch (ParamException)
			{
				// A ParamException maps to -5. Because the exception skips the assignments above,
				// neither TimeStamp nor FTimeStamp is changed.
				errorCode = -5;
			}
            return errorCode;
        }

		/// <summary>
		/// Identical to SubmitMessage except that the tariff class and service description are
		/// passed to the encoder.
		/// </summary>
		protected internal int SubmitMessageEx(string Destination,
			string Originator,
			string Content,
			TEncodingEnum Encoding, 
			string UserDataHeader,
			int Options, 
			string TariffClass,
			string ServiceDescription,
            string ExtendedParameters,
			ref System.DateTime TimeStamp)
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

            TSMSCmessageCIMD2 lMsg = new TSMSCmessageCIMD2(FTCPClient);
            TSMSCmessage lRespMsg = null;
            int errorCode;
            try
			{
                lMsg.EncodeSubmitMsg((uint)GetPacketNumber(), Destination, Originator, Content, Encoding, UserDataHeader,
					Options, TariffClass, ServiceDescription, ExtendedParameters);
				errorCode = InternalSubmitMessage(lMsg, ref lRespMsg);
				if (errorCode == ErrorCodes.NoError)
				{
					FTimeStamp = ((TSMSCmessageCIMD2) lRespMsg).FTimeStamp;
					TimeStamp = FTimeStamp;
				}
				else
				{
					FTimeStamp = System.DateTime.MinValue;
					TimeStamp = System.DateTime.MinValue;
				}
			}
			catch (ParamException)
			{
				errorCode = -5;
			}
			return errorCode;
		}

	}
}
