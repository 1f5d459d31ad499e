using System.Runtime.InteropServices;
using System.Threading;

namespace meldetec 
{
	/// <summary>
	/// Wraps a background thread with Delphi-style start, terminate and wait operations.
	/// </summary>
	/// <remarks>
	/// <para>This feature is for internal use only.</para>
	/// </remarks> 
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TThread
	{
		private Thread FThread;
		private bool FTerminated;

		private void InternalExecute()
		{
			Execute();
		}

		public TThread(bool Suspended) 
		{
			FThread = new Thread(new ThreadStart(this.InternalExecute));
			FThread.IsBackground = true;
			FTerminated = false;
			if (!Suspended)
				FThread.Start();
		}

		public virtual void Free()
		{
		}

		public virtual void Execute()
		{
		}

		public void Resume()
		{
			FThread.Start();
		}

		public void Terminate()
		{
			FTerminated = true;
		}
		public uint WaitFor()
		{
			uint result = 0;
			while (!Terminated)
				;
			return result;
		}

		public bool Terminated 
		{
			get 
			{ 
				return FTerminated; 
			} 
		}
	}
}
