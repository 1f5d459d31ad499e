/*
 * Holds one protocol session over TCP and moves messages between the caller, the socket and three
 * kinds of worker thread. tcpConnect opens the link and starts a receive thread that feeds
 * MessageIn. InitializeSession may start the keep-alive thread, and InitializeInbound starts an
 * accept thread whose receive threads use the same dispatch. A request that expects an answer goes
 * through MessageOutAndWait, which blocks the caller on a per-ID event in FResponseEvents until
 * MessageIn signals it. Every send is serialized by FLock, and most operations return -2 when
 * FConnectionState is not the one they need.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace meldetec
{
	/// <summary>
	/// TSMSCclient is a non-visual component that implements the SMSC protocol
	/// as a client (External Entity). It encapsulates all the protocol details.
	/// </summary>
	[DesignTimeVisible(false), ToolboxItem(false)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tcp", Justification = "Original library wanted it this way")]
	internal abstract class TSMSCclient : Component
	{
		protected internal TReceiveThread FReceiveThread;
		protected internal TKeepAliveThread FKeepAliveThread;
		protected internal TEvent FAliveMsgEvent;
		protected internal TEvent FAliveIntervalEvent;
		/// <summary>
		/// Per-message-ID events that pair each request sent by MessageOutAndWait with the answer
		/// MessageIn decodes.
		/// </summary>
		protected internal TEventPool FResponseEvents;
		protected internal TTCPServer FTcpServer;
		protected internal TServerThread FServerThread;
		/// <summary>
		/// Receive threads of accepted inbound connections; each one removes itself when its read
		/// fails.
		/// </summary>
		protected internal ArrayList  FInboundThreads;
		protected internal TTcpDisconnectedEvent FOnTcpDisconnected;
		/// <summary>
		/// Keep-alive period in seconds, which the keep-alive thread multiplies by 1000 for its
		/// wait; 0 means no keep-alive thread runs.
		/// </summary>
		protected internal int FKeepAliveInterval;
		/// <summary>
		/// Seconds to wait for an answer. It is also copied into the TCP client at connect time and
		/// is the keep-alive thread's limit on a late alive answer.
		/// </summary>
		protected internal int FResponseTimeOut;
		protected internal bool FImmediateResponse;
		protected internal int FLastSubmitTime;
		protected internal TTCPClient FTCPClient;
		protected internal TConnectionStateEnum FConnectionState;
		/// <summary>
		/// At 0 or below there is no pause before a submit; otherwise each submit first calls
		/// Utils.Sleep(1000000 / FThrottleRate).
		/// </summary>
		protected internal int FThrottleRate;
		//Fake Messag Count to Send or Receive from outer world
		protected internal int FakeMsgInCount;
		protected internal int FakeMsgOutCount;
		protected internal string FakeMsgText;

		/// <summary>
		/// Arabic-Indic digits U+0660 to U+0669, in the same order as FLatinChars so ConvertWtoS
		/// can map them by index.
		/// </summary>
		private static readonly char[] FArabicChars = 
		{
			'\u0660', '\u0661', '\u0662', '\u0663', '\u0664',
			'\u0665', '\u0666', '\u0667', '\u0668', '\u0669'
		};

		private static readonly char[] FLatinChars = 
		{
			'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'
		};

		/// <summary>
		/// Subclasses build a protocol-specific message bound to the given connection; receive
		/// threads call this once per read and senders once per request.
		/// </summary>
		protected internal abstract TSMSCmessage NewMessage(TTCPClient aTCPClient);

		/// <summary>
		/// The keep-alive thread calls this after each quiet interval; any non-zero result makes
		/// that thread report a disconnect with reason -1 and close the link.
		/// </summary>
		protected internal abstract int KeepAlive();

		/// <summary>
		/// Called from a receive thread for each message read. Answers to login, logout, submit and
		/// delivery requests are decoded and set in FResponseEvents under their message ID, which
		/// wakes the caller blocked in MessageOutAndWait. Unsolicited types go to DoReceivedEvent
		/// and unknown ones to the raw report.
		/// </summary>
		protected internal void MessageIn(TSMSCmessage aMessage)
		{
            // Incoming traffic signals the interval event, so the keep-alive thread's wait ends
            // early and it starts a new full interval instead of sending an alive message.
            DifuseKeepAlive();
            DoTraceCallback(TTraceDirectionEnum.tdInput, aMessage);
			switch (aMessage.GetMessageType()) 
			{
				case TReceiveMessageTypeEnum.mtLoginRsp:
				{
					aMessage.DecodeLoginRspMsg();
					FResponseEvents.SetEvent(aMessage.GetMessageID(), aMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtLogoutRsp:
				{
					aMessage.DecodeLogoutRspMsg();
					FResponseEvents.SetEvent(aMessage.GetMessageID(), aMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtSubmitRsp:
				{
					aMessage.DecodeSubmitRspMsg();
					FResponseEvents.SetEvent(aMessage.GetMessageID(), aMessage);
					// A submit answer also reaches Received, where SubmitResponseReceived gets it.
					DoReceivedEvent(aMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtAliveRsp:
				{
					// The keep-alive may have been stopped while its answer was on the way.
					if (FKeepAliveThread != null)
						FKeepAliveThread.MarkResponse();
					aMessage.DecodeAliveRspMsg();
					FAliveMsgEvent.SetEvent();
					break;
				}
				case TReceiveMessageTypeEnum.mtRequestDeliveryRsp:
				{
					// A delivery request is also the keep-alive of protocols that have no alive
					// message of their own.
					if (FKeepAliveThread != null)
						FKeepAliveThread.MarkResponse();
					aMessage.DecodeRequestDeliveryRspMsg();
					FResponseEvents.SetEvent(aMessage.GetMessageID(), aMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtLogout:
				case TReceiveMessageTypeEnum.mtDeliver:
				case TReceiveMessageTypeEnum.mtStatusReport:
				case TReceiveMessageTypeEnum.mtAlive:
				case TReceiveMessageTypeEnum.mtQueryRsp:
				case TReceiveMessageTypeEnum.mtDeleteRsp:
				{
					DoReceivedEvent(aMessage);
					break;
				}
				default:
				{
					DoRAWEvent(aMessage);
					break;
				}
			}
		}

		/// <summary>
		/// Sends without waiting for an answer. The lock stops whole messages from interleaving
		/// when the caller, the keep-alive thread and receive threads (through Response) send at
		/// the same time; a send exception reaches the caller after the lock is released.
		/// </summary>
		protected internal void MessageOut(TSMSCmessage aMessage)
		{
			object lockObject = FLock;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockObject, ref lockTaken) ;
				DifuseKeepAlive();
				DoTraceCallback(TTraceDirectionEnum.tdOutput, aMessage);
				// A null Contents is sent with length 0.
				aMessage.Client.SendBuf(aMessage.Contents, aMessage.Contents == null ? 0 : aMessage.Contents.Length, SocketFlags.None);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(lockObject) ;
			}
		}

		/// <summary>
		/// Sends, then blocks for the answer with the same message ID. It returns the answer's
		/// SMSCresult and sets rMessage. It returns -1 if nothing arrives within FResponseTimeOut
		/// seconds (10 gives a 10000 ms wait), or -4 if the event is signaled without a message of
		/// that ID; SetAll on disconnect and session end also signals these events.
		/// </summary>
		protected internal int MessageOutAndWait(TSMSCmessage aMessage, ref TSMSCmessage rMessage)
		{
			TEvent tEvent = null;
			int result;
			object lockObject = FLock;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockObject, ref lockTaken) ;
				DifuseKeepAlive();
				DoTraceCallback(TTraceDirectionEnum.tdOutput, aMessage);
				// The event is reset before the send and under the lock, so an answer that arrives
				// before WaitFor starts finds it still signaled instead of being cleared.
				FResponseEvents.ResetEvent(aMessage.GetMessageID());
				aMessage.Client.SendBuf(aMessage.Contents, aMessage.Contents == null ? 0 : aMessage.Contents.Length, SocketFlags.None);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(lockObject) ;
			}

			// The wait happens outside the lock, so other threads can send while this caller
			// waits.
			if (FResponseEvents.WaitFor(aMessage.GetMessageID(), FResponseTimeOut * 1000, ref tEvent) == TWaitResult.wrSignaled) 
			{
				if (tEvent.Message != null && aMessage.GetMessageID() == tEvent.Message.GetMessageID()) 
				{
					rMessage = tEvent.Message;
					result = tEvent.Message.SMSCresult;
				}
				else
					result = -4;
			}
			else
				result = -1;

			return result;
		}

		protected internal void DoRAWEvent(TSMSCmessage aMessage)
		{
			ReceivedRAWReport(aMessage);
		}

		protected internal void DoReceivedEvent(TSMSCmessage aMessage)
		{
			object msg = aMessage;
			Received(ref msg);
		}

		/// <summary>
		/// The receive thread, the keep-alive thread and tcpDisconnect all call this; the state
		/// check lets only the first one report, so OnTcpDisconnected fires once per connection.
		/// </summary>
		protected internal void DoDisconnectedEvent(int Reason)
		{
            if (FConnectionState == TConnectionStateEnum.rsNotConnected)
                return;
			FConnectionState = TConnectionStateEnum.rsNotConnected;
			object reasonObject = Reason;
			Disconnected(ref reasonObject);
		}

		protected internal void DoDroppedEvent(TReceiveThread Thread)
		{
			object threadObject = Thread;
			Dropped(ref threadObject);
		}

		protected internal void DoTraceCallback(TTraceDirectionEnum aDirection, TSMSCmessage aMessage)
		{
			TraceProtocolPDU(aDirection, aMessage);
		}

		/// <summary>
		/// Deliveries, status reports, alive and logout messages are acknowledged. With
		/// ImmediateResponse on, the acknowledgement goes before the handler runs; otherwise it
		/// goes after the handler, and only if the handler returned true. Alive messages count as
		/// handled, so they are always acknowledged; submit, query and delete answers get no
		/// acknowledgement.
		/// </summary>
		protected internal void Received(ref object Msg)
		{
			TSMSCmessage mMessage = Msg as TSMSCmessage;

			bool Result = false;
			TReceiveMessageTypeEnum msgType = mMessage.GetMessageType();
			if (msgType != TReceiveMessageTypeEnum.mtDeliver &&
				msgType != TReceiveMessageTypeEnum.mtStatusReport &&
				msgType != TReceiveMessageTypeEnum.mtAlive &&
				msgType != TReceiveMessageTypeEnum.mtLogout) 
			{
			}
			else
				if (FImmediateResponse) 
				Response(mMessage);

			switch (mMessage.GetMessageType()) 
			{
				case TReceiveMessageTypeEnum.mtDeliver:
				{
					Result = MessageReceived(mMessage);
					break;
				}
				case  TReceiveMessageTypeEnum.mtStatusReport:
				{
					Result = StatusReportReceived(mMessage);
					break;
				}
				case  TReceiveMessageTypeEnum.mtAlive:
				{
					Result = true;
					break;
				}
				case TReceiveMessageTypeEnum.mtLogout:
				{
					Result = LogoutReceived(mMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtSubmitRsp:
				{
					Result = SubmitResponseReceived(mMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtQueryRsp:
				{
					Result = QueryResponseReceived(mMessage);
					break;
				}
				case TReceiveMessageTypeEnum.mtDeleteRsp:
				{
					Result = DeleteResponseReceived(mMessage);
					break;
				}
			}

			if (msgType != TReceiveMessageTypeEnum.mtDeliver &&
				msgType != TReceiveMessageTypeEnum.mtStatusReport &&
				msgType != TReceiveMessageTypeEnum.mtAlive &&
				msgType != TReceiveMessageTypeEnum.mtLogout) 
			{
			}
			else
				if (Result && !FImmediateResponse) 
				Response(mMessage);
		}

		protected internal void Disconnected(ref object Msg)
		{
			if (FOnTcpDisconnected != null)
				FOnTcpDisconnected(this, (int) Msg);
		}

		/// <summary>
		/// Releases a dropped inbound receive thread, which has already removed itself from
		/// FInboundThreads.
		/// </summary>
		protected internal void Dropped(ref object Msg)
		{
            ((TReceiveThread)Msg).Free();
		}

		protected internal bool GetConnected()
		{
			return (FConnectionState != TConnectionStateEnum.rsNotConnected);
		}

		/// <summary>
		/// Negative values are ignored and values above 600 are stored as 600, so 900 becomes 600.
		/// </summary>
		protected internal void SetKeepAliveInterval(int aKeepAliveInterval)
		{
			if (aKeepAliveInterval >= 0 && FKeepAliveInterval != aKeepAliveInterval) 
			{
				int oldKeepAliveInterval = FKeepAliveInterval;
				if (aKeepAliveInterval > 600) 
					FKeepAliveInterval = 600;
				else
					FKeepAliveInterval = aKeepAliveInterval;

				// A live session (initialized or logged in) stops its keep-alive at 0 and starts
				// it when the interval leaves 0; other changes are read by the running thread.
				if (FConnectionState >= TConnectionStateEnum.rsInitialized) 
				{
					if (aKeepAliveInterval == 0) 
					{
						FKeepAliveThread.Terminate();
						// Waking the interval wait lets the stopped thread see Terminated at once
						// instead of after a full interval.
						FAliveIntervalEvent.SetEvent();
						FKeepAliveThread = null;
					}
					else if (oldKeepAliveInterval == 0)
						FKeepAliveThread = new TKeepAliveThread(this);
				}
			}
		}

		protected internal void SetResponseTimeOut(int aResponseTimeOut)
		{
			// Follows the same rules as the interval: negatives are ignored and the cap is 600
			// seconds. A connected TCP client keeps the timeout it was given at connect time.
			if (aResponseTimeOut >= 0 && FResponseTimeOut != aResponseTimeOut) 
			{
				if (aResponseTimeOut > 600) 
					FResponseTimeOut = 600;
				else
					FResponseTimeOut = aResponseTimeOut;
			}
		}

        /// <summary>
        /// Serializes the sends in MessageOut and MessageOutAndWait.
        /// </summary>
        private object FLock = new object();

		protected internal TSMSCclient(Component aOwner)
		{
			FTCPClient = null;
			FTcpServer = null;
			FServerThread = null;
			// The server thread adds to it while the inbound receive threads remove themselves.
			FInboundThreads = ArrayList.Synchronized(new ArrayList());

			FAliveMsgEvent = new TEvent(null, true, false, null);
			FAliveIntervalEvent = new TEvent(null, true, false, null);
			FResponseEvents = new TEventPool();
			FAliveMsgEvent.SetEvent();
			FAliveIntervalEvent.SetEvent();
			// Defaults are a 10-second keep-alive, a 10-second response timeout, no throttle and
			// deferred acknowledgements.
			FKeepAliveInterval = 10;
			FResponseTimeOut = 10;
			FImmediateResponse = false;
			FThrottleRate = 0;
			FConnectionState = TConnectionStateEnum.rsNotConnected;
			FLastSubmitTime = 0;

		    // If the serial check passes and shares a bit with GetProtLicenseID, both fake counts
		    // are -1; otherwise each gets a random value. Because the base GetProtLicenseID
		    // returns 0, the mask test fails unless a subclass returns a matching bit.
		    ushort ProtectMask = 0;
            TLicenseInfo LicenseInfo = new TLicenseInfo();
            if (LicenseInfo.VerifySerial(1, ref ProtectMask) && (GetProtLicenseID() & ProtectMask) > 0)
            {
                FakeMsgInCount = FakeMsgOutCount = -1;
            }
            else
            {
                Utils.Randomize();
                // The two counts are drawn independently, and each one calls GetFakeMsgCount anew.
                FakeMsgInCount = Utils.RandomInRange(2) * GetFakeMsgCount();
                FakeMsgOutCount = Utils.RandomInRange(2) * GetFakeMsgCount();
            }
            FakeMsgText = "";
        }

		/// <summary>
		/// Teardown runs in this order: the inbound server first, so no new connections are added,
		/// then the inbound threads, the main receive thread and the keep-alive thread, and last
		/// SetAll to release any caller still waiting for an answer.
		/// </summary>
		~TSMSCclient()
		{
			FinalizeInbound();
			int i;
			TReceiveThread tmpThread;
			// Walks the list backward because each pass removes the entry it just read.
			for (i = FInboundThreads.Count - 1; i >= 0; i--) 
			{
				tmpThread = (TReceiveThread) FInboundThreads[i];
				FInboundThreads.Remove(tmpThread);
				if (tmpThread.Client.Connected) 
				{
					// Terminate comes before Close, so the thread, whose read fails when the
					// socket closes, sees Terminated and skips its drop handling.
					tmpThread.Terminate();
					tmpThread.Client.Close();
					tmpThread.WaitFor();
					tmpThread = null;
				}
			}

			if (FReceiveThread != null) 
			{
				FReceiveThread.Terminate();
				FTCPClient.Close();
				FReceiveThread.WaitFor();
				FReceiveThread.Free();
				FReceiveThread = null;
			}
			if (FKeepAliveThread != null) 
			{
				FKeepAliveThread.Terminate();
				// Both events are set to wake the keep-alive thread from whichever wait it is in.
				FAliveIntervalEvent.SetEvent();
				FAliveMsgEvent.SetEvent();
				FKeepAliveThread.WaitFor();
				FKeepAliveThread.Free();
				FKeepAliveThread = null;
			}
			FResponseEvents.SetAll();
			FTCPClient = null;
			FInboundThreads = null;
			FAliveMsgEvent = null;
			FAliveIntervalEvent = null;
			FResponseEvents = null;
		}

		/// <summary>
		/// Adds 2 to Utils.RandomInRange(5).
		/// </summary>
		protected internal int GetFakeMsgCount()
		{
			return 2 + Utils.RandomInRange(5);
		}
    
		/// <summary>
		/// Replaces each Arabic-Indic digit with the Latin digit at the same index and copies every
		/// other character; null or empty text gives "". For example, U+0663, U+0660 and 'x' become
		/// "30x". The ten digits are distinct, so at most one matches per character.
		/// </summary>
		protected internal string ConvertWtoS(string text)
		{
			int i, j;
			bool found;
			string Result = "";

				for (i = 0; i < ((text == null ? 0 : text.Length));  i++)
				{
					found = false;
					char[] charTable = FArabicChars;
					int lastIndex;
					
					if (charTable != null)
						lastIndex = charTable.Length - 1;
					else
						lastIndex = -1;

					for (j = 0; j <= lastIndex; j++)
					{
						if (text[i] == FArabicChars[j])
						{
							Result = Result + FLatinChars[j];
							found = true;
						}
					}
					if (!found)
					{
						Result = Result + text[i];
					}
				}

			return Result;
		}

		/// <summary>
		/// Sets both threads' Terminated flags before closing the socket, so the receive thread
		/// treats its failed read as a requested stop and raises no disconnect event; the caller
		/// reports the disconnect. It then waits for both threads.
		/// </summary>
		protected internal void InternalDisconnect()
		{
			if (FReceiveThread != null)
				FReceiveThread.Terminate();
			if (FKeepAliveThread != null)
				FKeepAliveThread.Terminate();
			FTCPClient.Disconnect();
			if (FReceiveThread != null)
				FReceiveThread.WaitFor();
			if (FKeepAliveThread != null)
				FKeepAliveThread.WaitFor();
		}

		/// <summary>
		/// Restarts the keep-alive interval. It is called on every send and receive, so alive
		/// messages go out only after a full interval with no traffic.
		/// </summary>
		protected internal void DifuseKeepAlive()
		{
			FAliveIntervalEvent.SetEvent();
		}

		/// <summary>
		/// Sends an alive message without waiting: 0 when sent, -4 if the send throws, -2 unless
		/// logged in. MessageIn matches the answer through MarkResponse, not this method.
		/// </summary>
		protected internal int InternalKeepAlive(TSMSCmessage sMessage)
		{
			int result;
			if (FConnectionState == TConnectionStateEnum.rsLoggedIn) 
			{
				try 
				{
					MessageOut(sMessage);
					result = 0;
				}
				catch 
				{
					result = -4;
				}
			}
			else
				result = -2;

			return result;
		}

		protected internal int InternalRequestDelivery(TSMSCmessage sMessage, ref TSMSCmessage rMessage)
		{
			return MessageOutAndWait(sMessage, ref rMessage);
		}

		protected internal int InternalLogin(TSMSCmessage sMessage, ref TSMSCmessage rMessage)
		{
			return MessageOutAndWait(sMessage, ref rMessage);
		}

		protected internal int InternalLogout(TSMSCmessage sMessage, ref TSMSCmessage rMessage)
		{
			return MessageOutAndWait(sMessage, ref rMessage);
		}

		/// <summary>
		/// Works only from rsConnected, otherwise returns -2. It starts the keep-alive thread (its
		/// constructor resumes it) unless the interval is 0, and clears FResponseEvents.
		/// </summary>
		protected internal int InternalInitializeSession()
		{
			int result;
			if (FConnectionState == TConnectionStateEnum.rsConnected) 
			{
				if (FKeepAliveInterval != 0)
					FKeepAliveThread = new TKeepAliveThread(this);
				FConnectionState = TConnectionStateEnum.rsInitialized;
				FResponseEvents.Clear();
				result = 0;
			}
			else
				result = -2;

			return result;
		}

		/// <summary>
		/// Works only from rsLoggedIn, otherwise returns -2. It releases every waiting sender with
		/// SetAll, stops the keep-alive thread by setting Terminated and waking both of its events,
		/// then moves the state back to rsConnected.
		/// </summary>
		protected internal int InternalFinalizeSession()
		{
			int result;
			if (FConnectionState == TConnectionStateEnum.rsLoggedIn) 
			{
				FResponseEvents.SetAll();
				if (FKeepAliveThread != null) 
				{
					FKeepAliveThread.Terminate();
					FAliveIntervalEvent.SetEvent();
					FAliveMsgEvent.SetEvent();
					FKeepAliveThread.WaitFor();
					FKeepAliveThread.Free();
					FKeepAliveThread = null;
				}
				FConnectionState = TConnectionStateEnum.rsConnected;
				result = 0;
			}
			else
				result = -2;

			return result;
		}

		/// <summary>
		/// Needs rsLoggedIn, otherwise returns -2. The message is first bound to the main
		/// connection, and a positive ThrottleRate pauses before the send; a rate of 4 passes
		/// 250000 to Utils.Sleep.
		/// </summary>
		protected internal int InternalSubmitMessage(TSMSCmessage sMessage, ref TSMSCmessage rMessage)
		{
			sMessage.Client = FTCPClient;

			int result;
			if (FConnectionState == TConnectionStateEnum.rsLoggedIn) 
			{
				if (FThrottleRate > 0)
					Utils.Sleep(1000000 / FThrottleRate);

				return MessageOutAndWait(sMessage, ref rMessage);
			}
			else
				result = -2;

			return result;
		}

		/// <summary>
		/// Uses the same state check and throttle as InternalSubmitMessage but does not wait: 0
		/// once sent, -4 if sending throws. Any answer arrives later through MessageIn and
		/// Received.
		/// </summary>
		protected internal int InternalSubmitMessageAsync(TSMSCmessage sMessage)
		{
			sMessage.Client = FTCPClient;

			int result;
			if (FConnectionState == TConnectionStateEnum.rsLoggedIn) 
			{
				try 
				{
					if (FThrottleRate > 0)
						Utils.Sleep(1000000 / FThrottleRate);

					MessageOut(sMessage);
					result = 0;
				}
				catch 
				{
					result = -4;
				}
			}
			else
				result = -2;

			return result;
		}

		/// <summary>
		/// Sends a delivery request on the main connection and waits for its answer; only the
		/// result code is returned, and the answer message is dropped.
		/// </summary>
		protected internal virtual int RequestDelivery()
		{
			TSMSCmessage msg = NewMessage(FTCPClient);
			msg.EncodeRequestDeliveryMsg();
			TSMSCmessage responseMessage = null;
			return InternalRequestDelivery(msg, ref responseMessage);
		}

		protected internal virtual void Response(TSMSCmessage aMessage)
		{
			// The acknowledgement is built in a message of its own, so the received one keeps its
			// contents for the events that read it after an immediate response.
			TSMSCmessage rMessage = NewMessage(aMessage.Client);
			rMessage.EncodeResponseMsg(aMessage);
			MessageOut(rMessage);
		}

		/// <summary>
		/// These virtual hooks return false by default, and in Received a false result means no
		/// deferred acknowledgement is sent.
		/// </summary>
		protected internal virtual bool ReceivedRAWReport(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool MessageReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool SubmitResponseReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool StatusReportReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool QueryResponseReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool DeleteResponseReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool LogoutReceived(TSMSCmessage aMessage)
		{
			return false;
		}

		protected internal virtual bool TraceProtocolPDU(TTraceDirectionEnum aDirection, TSMSCmessage aMessage)
		{
			return false;
		}

		/// <summary>
		/// Returns -2 if the inbound server is already running, 0 once the server is open and its
		/// accept thread has started, or the server's LastError if opening throws.
		/// </summary>
		protected internal virtual int InitializeInbound(string LocalHost, int LocalPort)
		{
			int result;
			if (IsServer())
			{
				result = -2;
				return result;
			}
			FTcpServer = new TTCPServer() ;
            FTcpServer.LocalHost = "";
			FTcpServer.LocalPort = Utils.IntToStr(LocalPort);

			try 
			{
				FTcpServer.Open();
				// The accept thread starts itself in its constructor and adds one receive thread
				// per accepted connection to FInboundThreads.
				FServerThread = new TServerThread(this);
				result = 0;
			}
			catch 
			{
				result = FTcpServer.LastError;
			}
			return result;
		}

		/// <summary>
		/// Closing the server after setting Terminated lets a blocked Accept return, so the accept
		/// thread can leave its loop.
		/// </summary>
		protected internal virtual void FinalizeInbound()
		{
			if (IsServer()) 
			{
				FServerThread.Terminate();
				FTcpServer.Close();
				FServerThread.WaitFor();
				FServerThread.Free();
			}
			if (FTcpServer != null)
				FTcpServer = null;
			FServerThread = null;
			FTcpServer = null;
		}

		protected internal virtual int InitializeSession()
		{
			return InternalInitializeSession();
		}

		protected internal virtual int FinalizeSession()
		{
			return InternalFinalizeSession();
		}

		/// <summary>
		/// InitializeInbound and FinalizeInbound use this to tell whether the inbound server is
		/// running.
		/// </summary>
		protected internal bool IsServer()
		{
			return (FServerThread != null);
		}

        /// <summary>
        /// Subclasses return their license bits; the base value 0 never matches the serial mask.
        /// </summary>
        protected virtual int GetProtLicenseID()
        {
            return 0;
        }

		/// <summary>
		/// Opens the main connection. It returns -5 if ExtendedParameters cannot be parsed (checked
		/// before the state), -2 if already connected, the TCP client's LastError if the connect
		/// fails, or 0.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "paramDictionary")]
		public int tcpConnect(string RemoteHost, int RemotePort, string ExtendedParameters)
		{
			ParamDictionary paramDictionary;
			try
			{
				paramDictionary = new ParamDictionary(ExtendedParameters);
			}
			catch (ParamException) 
			{
				return -5;
			}

			int result;
			if (FConnectionState == TConnectionStateEnum.rsNotConnected) 
			{
				FTCPClient = new TTCPClient();
				FTCPClient.LocalHost = paramDictionary.Get("tcp.localhost", "");
				FTCPClient.LocalPort = paramDictionary.Get("tcp.localport", "");
				FTCPClient.LocalHost = paramDictionary.Get("tcp.localhost", "");
				FTCPClient.RemoteHost = RemoteHost;
				FTCPClient.RemotePort = Utils.IntToStr(RemotePort);
				FTCPClient.FTimeout = FResponseTimeOut;
				// TLS is turned on only when tls.enabled is "1", and checks are turned off only
				// when tls.checks is "0"; when a key is absent, the default in the else branch
				// applies.
				if (paramDictionary.IsDefined("tls.enabled")) 
				{
					FTCPClient.TLSEnabled = Utils.Lowercase(paramDictionary.Get("tls.enabled", "")) == "1";
				}
				else
					FTCPClient.TLSEnabled = false;

				if (paramDictionary.IsDefined("tls.checks")) 
				{
					FTCPClient.TLSChecks = Utils.Lowercase(paramDictionary.Get("tls.checks", "")) != "0";
				}
				else
					FTCPClient.TLSChecks = true;

				// Each protocol token is found by substring in the lowercased value, so
				// "TLS11,tls12" gives Tls11 | Tls12. A value with no known token leaves None,
				// while an absent key keeps the socket default.
				if (paramDictionary.IsDefined("tls.protocols")) 
				{
					FTCPClient.TLSProtocols = SslProtocols.None;
					if (Utils.Lowercase(paramDictionary.Get("tls.protocols", "")).IndexOf("ssl20") != -1)
					{
						FTCPClient.TLSProtocols = FTCPClient.TLSProtocols | SslProtocols.Ssl2;
					}
					if (Utils.Lowercase(paramDictionary.Get("tls.protocols", "")).IndexOf("ssl30") != -1)
					{
						FTCPClient.TLSProtocols = FTCPClient.TLSProtocols | SslProtocols.Ssl3;
					}
					if (Utils.Lowercase(paramDictionary.Get("tls.protocols", "")).IndexOf("tls10") != -1)
					{
						FTCPClient.TLSProtocols = FTCPClient.TLSProtocols | SslProtocols.Tls ;
					}
					if (Utils.Lowercase(paramDictionary.Get("tls.protocols", "")).IndexOf("tls11") != -1)
					{
						FTCPClient.TLSProtocols = FTCPClient.TLSProtocols | SslProtocols.Tls11 ;
					}
					if (Utils.Lowercase(paramDictionary.Get("tls.protocols", "")).IndexOf("tls12") != -1)
					{
						FTCPClient.TLSProtocols = FTCPClient.TLSProtocols | SslProtocols.Tls12 ;
					}
				}
				else
					FTCPClient.TLSProtocols = TIPSocket.DefaultTLSProtocols;

				if (FTCPClient.Connect()) 
				{
					result = 0;
					// The receive thread is created suspended and resumed only after the state is
					// rsConnected, so a read that fails at once still passes DoDisconnectedEvent's
					// state check.
					FReceiveThread = new TReceiveThread(this, null);
					FConnectionState = TConnectionStateEnum.rsConnected;
				}
				else
					result = FTCPClient.LastError;
			}
			else
				result = -2;
					paramDictionary = null;

			if (result == 0)
				FReceiveThread.Resume();
			return result;
		}

		public void tcpDisconnect()
		{
			// Returns -2 and does nothing when not logged in. It runs first so waiting senders and
			// the keep-alive thread are released before the socket closes.
			InternalFinalizeSession();
			InternalDisconnect();
			// The state drops here rather than when the receive thread notices the closed
			// socket, so Connected is false and tcpConnect works as soon as this returns.
			DoDisconnectedEvent(0);
		}

		public event TTcpDisconnectedEvent OnTcpDisconnected
		{
			add
			{
				FOnTcpDisconnected = Delegate.Combine(FOnTcpDisconnected, value) as TTcpDisconnectedEvent;
			}
			remove
			{
				FOnTcpDisconnected = Delegate.Remove(FOnTcpDisconnected, value) as TTcpDisconnectedEvent;
			}
		}

		/// <summary>
		/// True in every state except rsNotConnected.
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
				return FKeepAliveInterval;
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
				return FResponseTimeOut;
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
				return FImmediateResponse;
			}
			set 
			{
				FImmediateResponse = value;
			}
		}

		public int ThrottleRate 
		{
			get 
			{
				return FThrottleRate;
			}
			set 
			{
				FThrottleRate = value;
			}
		}
	}
}
