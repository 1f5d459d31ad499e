/*
 * Lets one thread wait, keyed by an integer id, for another thread to hand over an SMSC message.
 * It also opens a TCP client connection that can be wrapped in TLS. A caller first registers an id
 * with TEventPool.ResetEvent and then blocks in WaitFor; a producer calls SetEvent with the same
 * id to store the message and wake the waiter, and WaitFor then removes the entry and hands it out
 * through its ref parameter. All pool access goes through one lock object, and Clear or SetAll
 * wakes every pending waiter at once. TCustomTCPClient extends TIPSocket.Open with a bind and a
 * connect, records failures as a code in FLastError and closes the socket.
 */
namespace meldetec
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;
    
    /// <summary>
    /// Pairs a manual-reset wait handle with the message delivered to it; TEventPool writes
    /// FMessage directly before it signals the handle.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class TEvent
    {
        internal ManualResetEvent FManualResetEvent;
        internal TSMSCmessage FMessage;
        
        /// <summary>
        /// EventAttributes and ManualReset are not read, and the handle is always manual-reset.
        /// Once set, it stays signalled until ResetEvent, so every later WaitFor on it returns at
        /// once.
        /// </summary>
        public TEvent(object EventAttributes, bool ManualReset, bool InitialState, TSMSCmessage SMSCMessage)
        {
            FManualResetEvent = new ManualResetEvent(InitialState);
            FMessage = SMSCMessage;
        }
        
        public void SetEvent()
        {
            FManualResetEvent.Set();
        }
        
        public void ResetEvent()
        {
            FManualResetEvent.Reset();
        }
        
        /// <summary>
        /// Returns wrSignaled when the handle is set within the timeout and wrTimeout otherwise; a
        /// Milliseconds of -1 waits without limit, as WaitOne defines.
        /// </summary>
        public TWaitResult WaitFor(int Milliseconds)
        {
            TWaitResult result;
            if (FManualResetEvent.WaitOne(Milliseconds, false))
            {
                result = TWaitResult.wrSignaled;
            }
            else
            {
                result = TWaitResult.wrTimeout;
            }
            return result;
        }
        
        public TSMSCmessage Message
        {
            get
            {
                return FMessage;
            }
        }
    }
    
    /// <summary>
    /// Maps ids to pending events; an id belongs to one wait from ResetEvent until WaitFor removes
    /// it.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class TEventPool
    {
        private Dictionary<int, TEvent> FEvents;
        private object FLock = new object();
        
        public TEventPool()
        {
            FEvents = new Dictionary<int, TEvent>();
        }
        
        /// <summary>
        /// Wakes every waiter before emptying the map, so those waiters find their id gone and
        /// WaitFor returns wrAbandoned. SetAll takes the same lock again, which Monitor allows on
        /// the owning thread.
        /// </summary>
        public void Clear()
        {
            lock (FLock)
            {
                SetAll();
                FEvents.Clear();
            }
        }
        
        /// <summary>
        /// Registers a new, unsignalled event for id. Dictionary.Add throws ArgumentException if
        /// the id is still pending, so an id must not be reused before its WaitFor has removed it;
        /// the finally block releases the lock in that case too.
        /// </summary>
        public void ResetEvent(int id)
        {
            object lockObject;
            bool lockTaken = default(bool);
            lockObject = FLock;
try {			
            Monitor.Enter(lockObject, ref lockTaken);
			FEvents.Add(id, new TEvent(null, true, false, null));                        
            }
            finally
            {     
            if (lockTaken)
                {        
                Monitor.Exit(lockObject);         
                }    
            }
        }
        
        /// <summary>
        /// Delivers Message to the waiter on id. An id that is not registered, or that WaitFor or
        /// Clear has already removed, is ignored, so a late reply is dropped. The message is stored
        /// before the handle is set, so the woken waiter reads it.
        /// </summary>
        public void SetEvent(int id, TSMSCmessage Message)
        {
            object lockObject;
            bool lockTaken = default(bool);
            lockObject = FLock;
try {			
            Monitor.Enter(lockObject, ref lockTaken);
			if (FEvents.ContainsKey(id))
			{
				FEvents[id].FMessage = Message;
				FEvents[id].SetEvent();
			}
            }
            finally
            {     
            if (lockTaken)
                {        
                Monitor.Exit(lockObject);         
                }    
            }
        }
        
        /// <summary>
        /// Signals every pending event without storing a message, so a waiter woken this way gets
        /// whatever FMessage holds, which is null for events created by ResetEvent.
        /// </summary>
        public void SetAll()
        {
            bool lockTaken = default(bool);
            object lockObject;
            lockObject = FLock;    
try {			    
                Monitor.Enter(lockObject, ref lockTaken);
            foreach (TEvent item in FEvents.Values)
            {
                item.SetEvent();
            }
            }
            finally
            {     
            if (lockTaken)
                {        
                Monitor.Exit(lockObject);         
                }    
            }
        }

        /// <summary>
        /// Looks up the entry under the lock, waits, then removes the entry and hands it out
        /// through e. Example: after ResetEvent(7), a WaitFor(7, 5000, ref e) that sees SetEvent(7,
        /// m) on another thread returns wrSignaled with e.Message equal to m. With no SetEvent
        /// within 5000 ms it returns wrTimeout, but it still removes the entry and sets e. When the
        /// result is wrAbandoned, e is left untouched.
        /// </summary>
        public TWaitResult WaitFor(int id, int Milliseconds, ref TEvent e)
        {
            TWaitResult result;
            TEvent item;
            // Taken under the lock; an event that a Clear has already removed is abandoned.
            lock (FLock)
                if (!FEvents.TryGetValue(id, out item))
                    return TWaitResult.wrAbandoned;
            // The wait runs without holding FLock; holding it here would block SetEvent on the
            // same lock until the timeout ran out.
            result = item.WaitFor(Milliseconds);
            Object lockObject = FLock;
            bool lockTaken = default(bool);
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                // A Clear during the wait removes the id, which turns even a signalled result into
                // wrAbandoned.
                if (FEvents.ContainsKey(id))
                {
                    e = FEvents[id];
                    FEvents.Remove(id);
                }
                else
                {
                    result = TWaitResult.wrAbandoned;
                }
                // The waited event is out of the pool now, so nothing sets it again.
                item.FManualResetEvent.Close();
            
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                    
                }
            }
            return result;
        }
        

    }

    /// <summary>
    /// TCP client built on TIPSocket; Connected reports FConnected, which Open sets only after a
    /// bind or connect succeeds.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class TCustomTCPClient : TIPSocket
    {
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        public new class MetaClass : TIPSocket.MetaClass
        {
            internal static readonly MetaClass instance = new MetaClass();
            public override Type ActualType 
            { 
                get { return typeof(TCustomTCPClient); }
            }
            internal override object @new()
            {
                return new TCustomTCPClient();
            }
            protected internal MetaClass()
            {
            }
            public static MetaClass Instance
            {
                get
                {
                    return instance;
                }
            }
        }

        protected internal bool FConnected;
        protected internal bool FTLSEnabled;
        protected internal bool FTLSChecks;
        protected internal string FTLSCNName;
        protected internal System.Security.Authentication.SslProtocols FTLSProtocols;
        
        /// <summary>
        /// By default TLS is off, certificate checks are on, the name used for authentication is
        /// empty and the protocols come from DefaultTLSProtocols.
        /// </summary>
        public TCustomTCPClient()
        {
            FConnected = false;
            FTLSEnabled = false;
            FTLSChecks = true;
            FTLSCNName = "";
            FTLSProtocols = DefaultTLSProtocols;
        }
        
        /// <summary>
        /// Does nothing beyond base.Open when the socket is not Active afterwards or is already
        /// connected. A bind is tried only if a local host or port is set, and a connect only if a
        /// remote host or port is set; with neither set, FConnected stays false. Each attempt
        /// clears FLastError first, so afterwards it holds only the code of this call's failure.
        /// </summary>
        internal override void Open()
        {
            System.Net.Sockets.SocketException error;
            System.Net.EndPoint localAddress;
            System.Net.EndPoint remoteAddress;
            base.Open();
            if (this.Active)
            {
                if (!FConnected)
                {
                    FLastError = 0;
                    if (FLocalHost != "" || FLocalPort != "")
                    {
                        try
                        {
                            localAddress = this.GetSocketAddr(FLocalHost, FLocalPort);
                            // A bind failure closes the socket and returns before any connect,
                            // leaving the socket error code in FLastError.
                            FSocket.Bind(localAddress);
                            FConnected = true;
                        }
                        catch (System.Net.Sockets.SocketException bindError) 
                        {
                            error = bindError;
                            FConnected = false;
                            FLastError = error.ErrorCode;
                            Close();
                            return;
                        }
                    }
                    if (FRemoteHost != "" || FRemotePort != "")
                    {
                        try
                        {
                            remoteAddress = this.GetSocketAddr(FRemoteHost, FRemotePort);
                            FSocket.Connect(remoteAddress);
                            // The TLS stream wraps this plain NetworkStream, so all later reads
                            // and writes go through TLS. TLSEnabled, TLSChecks, TLSCNName and
                            // TLSProtocols are read only here, so they must be set before Open.
                            FStream = new System.Net.Sockets.NetworkStream(FSocket);
                            // Reads never time out, and writes time out after FTimeout seconds (a
                            // value of 30 gives 30000 ms). The handshake authenticates as a client
                            // against TLSCNName, with no client certificates and no revocation
                            // check. TLSChecks selects which validation callback judges the server
                            // certificate.
                            if (this.TLSEnabled)
                            {
                                if (this.TLSChecks)
                                {
                                    FStream = new System.Net.Security.SslStream(FStream, false, new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificatePolicy));
                                } else
                                {
                                    FStream = new System.Net.Security.SslStream(FStream, false, new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificateNoChecks));
                                };
                                ((System.Net.Security.SslStream) FStream).ReadTimeout = -1;
                                ((System.Net.Security.SslStream) FStream).WriteTimeout = FTimeout * 1000;
                                ((System.Net.Security.SslStream) FStream).AuthenticateAsClient(FTLSCNName, new System.Security.Cryptography.X509Certificates.X509CertificateCollection(), FTLSProtocols, false);
                            };
                            // Reached only when the connect succeeded and, if TLS is enabled, the
                            // handshake did too.
                            FConnected = true;
                        }
                        catch (System.IO.IOException) 
                        {                    
                            // Each catch maps the failure to a code and closes the connection. An
                            // IOException from the stream layer gives EC_TLSGENERALERROR, a failed
                            // handshake gives EC_AUTHENTICATIONERROR, socket errors keep their own
                            // ErrorCode, and anything else gives EC_NETWORKERROR.
                            FConnected = false;
                            FLastError = EC_TLSGENERALERROR;
                            Close();
                        }
                        catch (System.Security.Authentication.AuthenticationException) 
                        {                    
                            FConnected = false;
                            FLastError = EC_AUTHENTICATIONERROR;
                            Close();
                        }
                        catch (System.Net.Sockets.SocketException connectError) 
                        {
                            error = connectError;
                            FConnected = false;
                            FLastError = error.ErrorCode;
                            Close();
                        }
                        catch (System.ArgumentException) 
                        {                    
                            FConnected = false;
                            FLastError = EC_NETWORKERROR;
                            Close();
                        }
                        catch (System.Exception) 
                        {                    
                            FConnected = false;
                            FLastError = EC_NETWORKERROR;
                            Close();
                        };
                    }
                }
            }
        }
        
        /// <summary>
        /// Shuts down both directions only while connected and ignores any error from Shutdown,
        /// then lets the base class close.
        /// </summary>
        internal override void Close()
        {
            if (FConnected)
            {
                try
                {
                    FSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                }
                catch 
                {}
                FConnected = false;
            }
            base.Close();
        }
        
        /// <summary>
        /// Reports the outcome instead of throwing; when it returns false, FLastError holds the
        /// reason.
        /// </summary>
        public bool Connect()
        {
            Open();
            return FConnected;
        }
        
        public void Disconnect()
        {
            Close();
        }
        
        public override TIPSocket.MetaClass GetMetaClass() {
            return TCustomTCPClient.MetaClass.instance;
        }
        
        public bool Connected
        {
            get
            {
                return FConnected;
            }
        }
        
        public bool TLSEnabled
        {
            get
            {
                return FTLSEnabled;
            }
            set
            {
                FTLSEnabled = value;
            }
        }
        
        public bool TLSChecks
        {
            get
            {
                return FTLSChecks;
            }
            set
            {
                FTLSChecks = value;
            }
        }
        
        public string TLSCNName
        {
            get
            {
                return FTLSCNName;
            }
            set
            {
                FTLSCNName = value;
            }
        }
        
        public System.Security.Authentication.SslProtocols TLSProtocols
        {
            get
            {
                return FTLSProtocols;
            }
            set
            {
                FTLSProtocols = value;
            }
        }
    }
}
