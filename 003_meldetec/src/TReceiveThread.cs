/*
 * Runs a read loop over one TCP connection: each pass gets a fresh message from the owning client,
 * fills it from the socket and passes it to MessageIn. When a read fails, the loop ends, and the
 * cleanup depends on whether the connection is the client's own link or one accepted by the
 * inbound server.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace meldetec 
{
	/// <summary>
	/// Reads incoming messages from a connection and hands them to the owning client.
	/// </summary>
	/// <remarks>
	/// <para>This feature is for internal use only.</para>
	/// </remarks> 
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TReceiveThread : TThread 
	{
		internal TSMSCclient Owner;
		internal TTCPClient Client;
		internal bool ServerThread;

		public TReceiveThread(TSMSCclient aOwner, TTCPClient aTCPClient = null)
			: base(true)
		{
			Owner = aOwner;
			// With no connection given, the thread reads the client's own link, so FTCPClient must
			// already be set; tcpConnect sets it before it creates this thread.
			if (aTCPClient == null) 
			{
				Client = Owner.FTCPClient;
				ServerThread = false;
			}
			else 
			{
				Client = aTCPClient;
				ServerThread = true;
			}
		}

		~TReceiveThread()
		{
		}

		public override void Execute()
		{
			base.Execute();

			while (!Terminated) 
			{
				TSMSCmessage msg = Owner.NewMessage(Client);
				if (msg.ReadMessage(Client))
					Owner.MessageIn(msg) ;
				else 
				{
					// If Terminated is already set, the owner closed the socket on purpose
					// (InternalDisconnect or the finalizer), so the failed read is not reported a
					// second time.
					if (!Terminated)
					{
						if (ServerThread) 
						{
							Client = null;
							Terminate();
							Owner.FInboundThreads.Remove(this);
							Owner.DoDroppedEvent(this);
						}
						else 
						{
							if (Owner.FKeepAliveThread != null)
								Owner.FKeepAliveThread.Terminate();
							Terminate();
							Owner.FAliveIntervalEvent.SetEvent();
							Owner.FAliveMsgEvent.SetEvent();
							Owner.FResponseEvents.SetAll();
							Client.Disconnect();
							Owner.DoDisconnectedEvent(Client.LastError);
						}
					}
				}
			}
		}
	}
}
