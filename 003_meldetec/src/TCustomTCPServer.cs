/*
 * Provides a server socket that binds and listens on Open, then hands each accepted connection to
 * a TCustomTCPClient as a ready stream. Accept blocks, wraps the connection in a NetworkStream,
 * switches to TLS whenever the configured certificate file exists, sets timeouts and fills the
 * client's fields. Close clears the listening flag so a later Open can listen again.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace meldetec
{
  /// <summary>
  /// Lightweight TCP/IP server class for sockets independed application protocols.
  /// </summary>
  internal class TCustomTCPServer : TIPSocket
  {
    /// <exclude />
    public class MetaClass : TIPSocket.MetaClass {
      protected internal MetaClass() { /*NOP*/ }
      public static TCustomTCPServer.MetaClass Instance { get { return instance; } }
      public override Type ActualType { get { return typeof(TCustomTCPServer); } }
      internal override object @new() { return new TCustomTCPServer(); }
      internal static readonly TCustomTCPServer.MetaClass instance = new TCustomTCPServer.MetaClass();
    }

    private bool FListening;
    private string FTLSCertFile;
    private string FTLSCertPassword;
    private SslProtocols FTLSProtocols;
		private X509Certificate FCertificate;

    internal const int SOMAXCONN = 5;

    /// <summary>
    /// Listens only when the socket is active and not yet listening. A second call returns true
    /// without calling Socket.Listen again. Any exception leaves the flag false, so the call
    /// returns false.
    /// </summary>
    protected bool Listen(int backlog = 5)
    {
      if (Active && !FListening)
		    try {
			    FSocket.Listen(backlog);
			    FListening = true;
		    } catch {
          /*NOP*/;
		    }
      return FListening;
	  }

  	public TCustomTCPServer() {
      FListening = false;
      FTLSCertFile = "";
      FTLSCertPassword = "";
      FTLSProtocols = DefaultTLSProtocols;
      return;
    }

    internal override void Open()
    {
		  base.Open();
		  // The && short-circuits, so Listen runs only after a successful Bind.
		  if (Bind() && Listen(SOMAXCONN))
        return;
	  }

    internal override void Close()
    {
      FListening = false;
      base.Close();
    }

    public bool Accept() {
      TCustomTCPClient ltmp_socket = new TCustomTCPClient();
      try {
		    return Accept(ltmp_socket);
      } finally
		  {
		  }
    }

    public bool Accept(TCustomTCPClient ClientSocket) {
	    Socket lhandle;
	    Stream lstream;
	    try {
		    // Blocks until a client connects. Any exception returns false and leaves ClientSocket
		    // untouched.
		    lhandle = FSocket.Accept();
	    } catch {
		    return false;
	    }
	  lstream = new NetworkStream(lhandle);
    if (File.Exists(FTLSCertFile))
    {
      // The certificate is loaded from the file again on every accept, so a replaced file takes
      // effect for the next connection.
      FCertificate = new X509Certificate2(FTLSCertFile, FTLSCertPassword);
      lstream = new SslStream(lstream, leaveInnerStreamOpen: false, userCertificateValidationCallback: new RemoteCertificateValidationCallback(ValidateClientCertificate));
      try
      {
        (lstream as SslStream).AuthenticateAsServer(FCertificate, false, FTLSProtocols, false);
      }
      catch
      {
        // A failed TLS handshake closes both the stream and the socket and returns false, so
        // ClientSocket is never handed that connection.
        lstream.Close();
        lhandle.Close();
        return false;
      }
    }
    // FKeepAlive and FTimeout are in seconds. For example, 30 becomes 30000 ms, while 0 becomes
    // -1, which means the stream has no timeout.
    if (FKeepAlive != 0) 
      lstream.ReadTimeout = FKeepAlive * 1000;
    else
      lstream.ReadTimeout = -1;
	  if (FTimeout != 0)
      lstream.WriteTimeout = FTimeout * 1000;
	  else
      lstream.WriteTimeout = -1;
	  // The client is marked active and connected only once the stream is ready. It then receives
	  // the socket, the stream, and the server's domain and protocol.
	  ClientSocket.Active = true;
	  ClientSocket.FConnected = true;
	  ClientSocket.FSocket = lhandle;
	  ClientSocket.FStream = lstream;
	  ClientSocket.FDomain = FDomain;
	  ClientSocket.FProtocol = FProtocol;
	  ClientSocket.FRemoteHost = (lhandle.RemoteEndPoint as System.Net.IPEndPoint).Address.ToString();
	  ClientSocket.FRemotePort = (lhandle.RemoteEndPoint as System.Net.IPEndPoint).Port.ToString();
	  return true;
  }

    public override TIPSocket.MetaClass GetMetaClass() { return TCustomTCPServer.MetaClass.instance; }

    // properties: ------------------------------------------------------------- 
    public bool Listening
    {
      get { return FListening; }
    }

    public string TLSCertFile 
    { 
      get { return FTLSCertFile; }
      set { FTLSCertFile = value; }
    }

    public string TLSCertPassword
    {
      get { return FTLSCertPassword; }
      set { FTLSCertPassword = value; }
    }

    public SslProtocols TLSProtocols
    {
      get { return FTLSProtocols; }
      set { FTLSProtocols = value; }
    }

	}
}
