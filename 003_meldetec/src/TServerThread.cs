using System.Runtime.InteropServices;

namespace meldetec 
{
	/// <summary>
	/// Accepts inbound connections and starts a receive thread for each of them.
	/// </summary>
	/// <remarks>
	/// <para>This feature is for internal use only.</para>
	/// </remarks> 
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TServerThread : TThread 
	{
		private TSMSCclient Owner;

		public TServerThread(TSMSCclient aOwner) : base(true)
		{
			Owner = aOwner;
			Resume();
		}

		~TServerThread()
		{
		}

		public override void Execute()
		{
			base.Execute();

			while (!Terminated) 
			{
				if (!Terminated) 
				{
					try 
					{
						TTCPClient aClient = new TTCPClient();
						Owner.FTcpServer.Accept(aClient);
						aClient.FTimeout = Owner.ResponseTimeOut;
						TReceiveThread tmpThread = new TReceiveThread(Owner, aClient);
						Owner.FInboundThreads.Add(tmpThread);
						tmpThread.Resume () ;
					}
					finally 
					{
					}
				}
			}
		}
	}
}
