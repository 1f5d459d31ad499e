using System.Runtime.InteropServices;

namespace meldetec 
{
	/// <summary>
	/// Sends keep-alive messages at the configured interval and drops the
	/// connection when no answer arrives in time.
	/// </summary>
	/// <remarks>
	/// <para>This feature is for internal use only.</para>
	/// </remarks> 
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TKeepAliveThread : TThread 
	{
		private TSMSCclient Owner;
		private int FLastKeepAlive;
		private int FLastKeepAliveRsp;

		public TKeepAliveThread(TSMSCclient aOwner) : base(true)
		{
			Owner = aOwner;
			Resume();
		}

		public override void Execute()
		{
			base.Execute();
			bool TimeOut = false; 
			// Both start now, so a response marked before the first keep-alive (a session's own
			// delivery request) is not read as a late one.
			FLastKeepAlive = FLastKeepAliveRsp = Utils.GetTickCount();
			
			while (!Terminated) 
			{
				Owner.FAliveIntervalEvent.ResetEvent();
				if (Owner.FAliveIntervalEvent.WaitFor(Owner.FKeepAliveInterval * 1000) != TWaitResult.wrSignaled)
				{
					int tdif = FLastKeepAliveRsp - FLastKeepAlive ;
					TimeOut =  tdif < 0 || ( (tdif / 1000) >= Owner.FResponseTimeOut) ;  
					if (!Terminated) 
					{
						// Taken before the keep-alive goes out, so a fast answer is never older
						// than the request it answers.
						FLastKeepAlive = Utils.GetTickCount();
						if (TimeOut || (Owner.KeepAlive() != 0 )) 
						{
							TSMSCclient aOwner = Owner;
							Owner.DoDisconnectedEvent(-1);
							if (aOwner.FReceiveThread != null) 
							{
								aOwner.FReceiveThread.Terminate();
								aOwner.FReceiveThread.WaitFor();
							}
							Terminate();
							Owner.FTCPClient.Disconnect();
						}
					}
				}
			}
		}

		public void MarkResponse()
		{
			FLastKeepAliveRsp = Utils.GetTickCount();
		}
	}
}
