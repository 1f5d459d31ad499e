using System.Runtime.InteropServices;

namespace meldetec
{
	/// <summary>
	/// The TCP client socket a protocol client connects with.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TTCPClient : TCustomTCPClient
	{
	}

	/// <summary>
	/// The TCP server socket that inbound mode listens on.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TTCPServer : TCustomTCPServer
	{
	}
}
