/*
 * Wraps a TSMSCclientCIMD2 instance as a component that is visible to the designer and to COM.
 * Public calls and properties pass straight through to the wrapped object. Its three events are
 * caught by private handlers and re-raised to this component's own subscribers. The constructor
 * wires those handlers, so each event a subscriber sees carries this component as sender and a
 * newly built EventArgs object. Each re-raise walks the invocation list and posts to subscribers
 * whose target implements ISynchronizeInvoke; it calls the rest directly on the thread that raised
 * the inner event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace meldetec.CIMD2
{
  [ClassInterface(ClassInterfaceType.None)]
  [ToolboxBitmap(typeof(SMSCclientCIMD2), "SMSCclientCIMD2")]
  [ComVisible(true)]
  [ComSourceInterfaces(typeof(ISMSCclientCIMD2EventsDisp),typeof(ISMSCclientCIMD2Events))]
  [DesignTimeVisible(true)]
  [ToolboxItem(true)]
  [Description("CIMD2 protocol component of SMSC client .NET library.")]
  [Guid("1CD3CC9A-F4F5-4b26-9375-36016351922F")]
  public class SMSCclientCIMD2 : Component, ISMSCclientCIMD2
  {
    /// <summary>
    /// The wrapped protocol object is created once in the constructor and never reassigned, so
    /// every member below dereferences it without a check.
    /// </summary>
    TSMSCclientCIMD2 FControl;
    /// <summary>
    /// These are the subscriber chains behind the explicit event accessors; each is null while
    /// nobody is subscribed.
    /// </summary>
    tcpDisconnectedEvent FOnTcpDisconnected;
    cimd2MessageReceivedEvent FOnCimd2MessageReceived;
    cimd2StatusReportReceivedEvent FOnCimd2StatusReportReceived;

    /// <summary>
    /// The Sender from the wrapped object is dropped, and subscribers get this component instead.
    /// </summary>
    private void tcpDisconnectedEvent(Object Sender, int Reason)
    {
      // Read once, so a handler removed on another thread meanwhile cannot leave it null.
      System.Delegate handlers = FOnTcpDisconnected;
      if (handlers != null)
      {
        Delegate[] invkList = handlers.GetInvocationList();
        foreach (Delegate singleCast in invkList)
        {

          try
          {
            // When the target does not implement ISynchronizeInvoke, syncInvoke is null and the
            // call below throws, which sends control to the catch. This includes static handlers,
            // whose Target is null.
            ISynchronizeInvoke syncInvoke = singleCast.Target as ISynchronizeInvoke;
            // BeginInvoke queues the handler on the target's own thread and returns at once, so
            // the handler may run after this method has returned.
            syncInvoke.BeginInvoke(singleCast, new object[] { this, new tcpDisconnectedEventArgs(Reason) });
          }
          catch
          {
            // This fallback runs the handler synchronously on the raising thread. An exception
            // thrown by the handler is not caught here and ends the loop for the remaining
            // subscribers.
            singleCast.DynamicInvoke(new object[] { this, new tcpDisconnectedEventArgs(Reason) });
          }

        }
      }
    }

    private void MessageReceivedEvent(Object Sender, string Destination, string Originator, string Content, TEncodingEnum Encoding, string UserDataHeader, DateTime TimeStamp, string ExtendedParameters)
    {
      System.Delegate handlers = FOnCimd2MessageReceived;
      if (handlers != null)
      {
        Delegate[] invkList = handlers.GetInvocationList();
          foreach (Delegate singleCast in invkList)
          {

            try
            {
              ISynchronizeInvoke syncInvoke = singleCast.Target as ISynchronizeInvoke;
              // (EncodingEnum)Encoding converts by underlying numeric value, so the public
              // EncodingEnum and the inner TEncodingEnum must keep matching members and values.
              syncInvoke.BeginInvoke(singleCast, new object[] { this, new cimd2MessageReceivedEventArgs(Destination, Originator, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp, ExtendedParameters) });
            }
            catch
            {
              singleCast.DynamicInvoke(new object[] { this, new cimd2MessageReceivedEventArgs(Destination, Originator, Content, (EncodingEnum)Encoding, UserDataHeader, TimeStamp, ExtendedParameters) });              
            }

          }
        }
      }

    private void StatusReportReceivedEvent(Object Sender, DateTime MessageTimeStamp, string Destination, int StatusCode, int StatusErrorCode, DateTime TimeStamp)
    {
      System.Delegate handlers = FOnCimd2StatusReportReceived;
      if (handlers != null)
      {
        Delegate[] invkList = handlers.GetInvocationList();
        foreach (Delegate singleCast in invkList)
        {

          try
          {
            ISynchronizeInvoke syncInvoke = singleCast.Target as ISynchronizeInvoke;
            syncInvoke.BeginInvoke(singleCast, new object[] { this, new cimd2StatusReportReceivedEventArgs(MessageTimeStamp, Destination, StatusCode, StatusErrorCode, TimeStamp) });
          }
          catch
          {
            singleCast.DynamicInvoke(new object[] { this, new cimd2StatusReportReceivedEventArgs(MessageTimeStamp, Destination, StatusCode, StatusErrorCode, TimeStamp) });
          }

        }
      }
    }

    /// <summary>
    /// These protected accessors sit behind the public properties at the end of the class. Each
    /// reads or writes the inner object directly, with no caching or validation.
    /// </summary>
    protected bool GetConnected()
    {
      return FControl.Connected;
    }

    protected int GetKeepAliveInterval()
    {
      return FControl.KeepAliveInterval;
    }
    protected void SetKeepAliveInterval(int Value)
    {
      FControl.KeepAliveInterval = Value;
    }

    protected int GetResponseTimeOut()
    {
      return FControl.ResponseTimeOut;
    }
    protected void SetResponseTimeOut(int Value)
    {
      FControl.ResponseTimeOut = Value;
    }

    protected bool GetImmediateResponse()
    {
      return FControl.ImmediateResponse;
    }
    protected void SetImmediateResponse(bool Value)
    {
      FControl.ImmediateResponse = Value;
    }
    /// <summary>
    /// Handlers are attached right after the inner object is created, before any connect call can
    /// make it raise events.
    /// </summary>
    public SMSCclientCIMD2()
    {
      FControl = new TSMSCclientCIMD2();
      FControl.OnTcpDisconnected += new TTcpDisconnectedEvent(tcpDisconnectedEvent);
      FControl.OnMessageReceived += new TMessageReceivedEvent(MessageReceivedEvent);
      FControl.OnStatusReportReceived += new TStatusReportReceivedEvent(StatusReportReceivedEvent);
    }

   /// <summary>
   /// Returns the inner object's int result unchanged; no result code is interpreted here.
   /// </summary>
   public int tcpConnect(string RemoteHost, int RemotePort) { return FControl.tcpConnect(RemoteHost.CheckForNull(), RemotePort, ""); }
   public void tcpDisconnect() { FControl.tcpDisconnect(); }

   public int cimd2InitializeSession(string UserID, string Password) { return FControl.InitializeSession(UserID.CheckForNull(), Password.CheckForNull()); }

   public int cimd2SubmitMessage(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, string ExtendedParameters, out DateTime TimeStamp) 
   {
     // An out parameter must be assigned before it can be passed by ref. The caller sees
     // DateTime.MinValue if SubmitMessage leaves the value unchanged.
     TimeStamp = DateTime.MinValue;
     return FControl.SubmitMessage(Destination.CheckForNull(), Originator.CheckForNull(), Content.CheckForNull(), (TEncodingEnum)Encoding, UserDataHeader.CheckForNull(), Options, ExtendedParameters, ref TimeStamp); 
   }

   /// <exclude/>
   public int cimd2SubmitMessageEx(string Destination, string Originator, string Content, EncodingEnum Encoding, string UserDataHeader, int Options, string TariffClass, string ServiceDescription, string ExtendedParameters, out DateTime TimeStamp) 
   {
     // Works like cimd2SubmitMessage but also forwards TariffClass and ServiceDescription to
     // SubmitMessageEx.
     TimeStamp = DateTime.MinValue;
     return FControl.SubmitMessageEx(Destination.CheckForNull(), Originator.CheckForNull(), Content.CheckForNull(), (TEncodingEnum)Encoding, UserDataHeader.CheckForNull(), Options, TariffClass.CheckForNull(), ServiceDescription.CheckForNull(), ExtendedParameters.CheckForNull(), ref TimeStamp); 
   }

    /// <summary>
    /// These are explicit accessors over private delegate fields, so the dispatch methods can go
    /// through the invocation list one subscriber at a time. The accessors hold the component's lock.
    /// </summary>
    public event tcpDisconnectedEvent OnTcpDisconnected { add { lock (this) FOnTcpDisconnected = Delegate.Combine(FOnTcpDisconnected, value) as tcpDisconnectedEvent; } remove { lock (this) FOnTcpDisconnected = Delegate.Remove(FOnTcpDisconnected, value) as tcpDisconnectedEvent; } }
    public event cimd2MessageReceivedEvent OnCimd2MessageReceived { add { lock (this) FOnCimd2MessageReceived = Delegate.Combine(FOnCimd2MessageReceived, value) as cimd2MessageReceivedEvent; } remove { lock (this) FOnCimd2MessageReceived = Delegate.Remove(FOnCimd2MessageReceived, value) as cimd2MessageReceivedEvent; } }
    public event cimd2StatusReportReceivedEvent OnCimd2StatusReportReceived { add { lock (this) FOnCimd2StatusReportReceived = Delegate.Combine(FOnCimd2StatusReportReceived, value) as cimd2StatusReportReceivedEvent; } remove { lock (this) FOnCimd2StatusReportReceived = Delegate.Remove(FOnCimd2StatusReportReceived, value) as cimd2StatusReportReceivedEvent; } }

    /// <summary>
    /// The value is read live from the inner object on each access, and there is no setter.
    /// </summary>
    public bool Connected { get { return GetConnected(); } }
    public int KeepAliveInterval { get { return GetKeepAliveInterval(); } set { SetKeepAliveInterval(value); } }
    public int ResponseTimeOut { get { return GetResponseTimeOut(); } set { SetResponseTimeOut(value); } }
    public bool ImmediateResponse { get { return GetImmediateResponse(); } set { SetImmediateResponse(value); } }
  }
}
