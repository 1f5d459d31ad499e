using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace meldetec
{
	/// <summary>
	/// Base of the TCP client and server sockets: owns the socket and its stream, and keeps the
	/// last error of an operation (0 after a good one).
	/// </summary>
	/// <remarks>
	/// <para>This feature is for internal use only.</para>
	/// </remarks>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TIPSocket
	{
		/// <exclude />
		public class MetaClass
		{
			protected internal MetaClass() { }
			public virtual Type ActualType { get { return typeof(TIPSocket); } }
			internal virtual object @new() { return new TIPSocket(); }
			internal static readonly MetaClass instance = new MetaClass();
		}

		/// <summary>
		/// The TLS versions of a client or server that no protocol list names.
		/// </summary>
		internal const System.Security.Authentication.SslProtocols DefaultTLSProtocols =
			System.Security.Authentication.SslProtocols.Tls12 | System.Security.Authentication.SslProtocols.Tls13;

		internal const int EC_NETWORKERROR = ErrorCodes.ErrNetwork;
		internal const int EC_TLSGENERALERROR = -6;
		internal const int EC_AUTHENTICATIONERROR = -7;

		protected internal Socket FSocket;
		protected internal Stream FStream;
		protected internal int FLastError;
		protected internal int FTimeout;
		protected internal int FKeepAlive;
		protected internal string FLocalHost = "";
		protected internal string FLocalPort = "";
		protected internal string FRemoteHost = "";
		protected internal string FRemotePort = "";
		protected internal TSocketDomain FDomain = TSocketDomain.pfInet;
		protected internal TSocketType FProtocol = TSocketType.stStream;
		private bool FActive;

		public virtual MetaClass GetMetaClass() { return MetaClass.instance; }

		/// <summary>
		/// Creates the socket; Active tells whether that worked.
		/// </summary>
		internal virtual void Open()
		{
			if (FActive)
				return;
			try
			{
				FSocket = new Socket(FDomain == TSocketDomain.pfUnix ? AddressFamily.Unix : AddressFamily.InterNetwork,
					FProtocol == TSocketType.stStream ? SocketType.Stream : SocketType.Dgram, ProtocolType.Unspecified);
				FActive = true;
				FLastError = 0;
			}
			catch (SocketException e)
			{
				FLastError = e.ErrorCode;
			}
		}

		internal virtual void Close()
		{
			FActive = false;
			try
			{
				if (FStream != null)
					FStream.Close();
				if (FSocket != null)
					FSocket.Close();
			}
			catch
			{ }
			FStream = null;
			FSocket = null;
		}

		protected bool Bind()
		{
			if (!FActive)
				return false;
			try
			{
				FSocket.Bind(GetSocketAddr(FLocalHost, FLocalPort));
				return true;
			}
			catch (SocketException e)
			{
				FLastError = e.ErrorCode;
				return false;
			}
		}

		/// <summary>
		/// An empty host is any local address; an empty port is 0 (any free port).
		/// </summary>
		protected EndPoint GetSocketAddr(string host, string port)
		{
			IPAddress address;
			if (host == "")
				address = IPAddress.Any;
			else if (!IPAddress.TryParse(host, out address))
				address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork);
			return new IPEndPoint(address, port == "" ? 0 : int.Parse(port));
		}

		protected bool ValidateServerCertificatePolicy(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			return errors == SslPolicyErrors.None;
		}

		protected bool ValidateServerCertificateNoChecks(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			return true;
		}

		protected bool ValidateClientCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			return true;
		}

		/// <summary>
		/// A failed send, on a socket that is closed or broken, sets LastError as a failed receive does.
		/// </summary>
		public void SendBuf(byte[] buffer, int count, SocketFlags flags)
		{
			try
			{
				FStream.Write(buffer, 0, count);
			}
			catch (Exception)
			{
				FLastError = EC_NETWORKERROR;
			}
		}

		/// <summary>
		/// Blocks until data arrives; returns the byte count, or 0 or less once the peer or this
		/// side has closed, with LastError set.
		/// </summary>
		public int ReceiveBuf(ref byte[] buffer, int count, SocketFlags flags)
		{
			try
			{
				int received = FStream.Read(buffer, 0, count);
				FLastError = received > 0 ? 0 : EC_NETWORKERROR;
				return received;
			}
			catch (Exception)
			{
				FLastError = EC_NETWORKERROR;
				return -1;
			}
		}

		public bool Active
		{
			get { return FActive; }
			set { if (value) FActive = true; else Close(); }
		}

		public int LastError
		{
			get { return FLastError; }
		}

		public string LocalHost
		{
			get { return FLocalHost; }
			set { FLocalHost = value; }
		}

		public string LocalPort
		{
			get { return FLocalPort; }
			set { FLocalPort = value; }
		}

		public string RemoteHost
		{
			get { return FRemoteHost; }
			set { FRemoteHost = value; }
		}

		public string RemotePort
		{
			get { return FRemotePort; }
			set { FRemotePort = value; }
		}
	}
}
