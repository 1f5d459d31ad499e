/*
 * Declares the COM-facing surface for the UCP client's events. It holds a dispatch-only event sink
 * interface whose methods COM clients bind to by fixed DispIds, a read-only argument interface for
 * each event, and two families of delegates. The internal delegates carry each event's fields as
 * separate parameters. The public delegates wrap the same fields in one argument object whose
 * interface exposes them as properties. The public keep-alive enum takes its values from the
 * internal one, so the two can be cast into each other without remapping.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.UCP
{
    /// <summary>
    /// Because the interface is dispatch-only, clients call these handlers by the DispId numbers
    /// below rather than by method order, so renumbering or reusing a DispId breaks late-bound
    /// callers that are already compiled. The Guid identifies the interface to COM and must stay
    /// fixed for the same reason.
    /// </summary>
    [ComVisible(true)]
    [Guid("7AFB7311-B0CF-45a3-83AA-DB7EDFB284C1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISMSCclientUCPEventsDisp
    {
        [DispId(2000)]
        void OnTcpDisconnected(object sender, tcpDisconnectedEventArgs e);
        [DispId(2001)]
        void OnUcpMessageReceived(object sender, ucpMessageReceivedEventArgs e);
        [DispId(2002)]
        void OnUcpSubmitResponseAsyncReceived(object sender, ucpSubmitResponseAsyncReceivedEventArgs e);
        [DispId(2003)]
        void OnUcpStatusReportReceived(object sender, ucpStatusReportReceivedEventArgs e);
        [DispId(2004)]
        void OnUcpQueryResponseReceived(object sender, ucpQueryResponseReceivedEventArgs e);
        [DispId(2005)]
        void OnUcpDeleteResponseReceived(object sender, ucpDeleteResponseReceivedEventArgs e);
        /// <summary>
        /// The DispIds run from 2000 to 2005 and then jump to 2007, so 2006 is not assigned in this
        /// interface.
        /// </summary>
        [DispId(2007)]
        void OnUcpTraceProtocol(object sender, ucpTraceProtocolCallbackArgs e);
    };

    /// <summary>
    /// Each argument interface exposes only getters, so COM clients can read the event data but not
    /// change it; the trace argument interface further down is the exception.
    /// </summary>
    [ComVisible(true), Guid("EBC1C3A7-D6FF-4218-95B1-0E7C8BFFEA27")]
    public interface IUcpDeleteResponseReceivedEventArgs
    {
        uint TransactionNumber { get; }
        int ErrorCode { get; }
        string SystemMessage { get; }
    }

    [ComVisible(true), Guid("74538579-B402-4634-A2BF-02CABA77F248")]
    public interface IUcpMessageReceivedEventArgs
    {
        string Destination { get; }
        string Originator { get; }
        string Content { get; }
        EncodingEnum Encoding { get; }
        string UserDataHeader { get; }
        System.DateTime TimeStamp { get; }
    }

    [ComVisible(true), Guid("676194D5-EC05-4bb2-9573-BE8C492EFF95")]
    public interface IUcpQueryResponseReceivedEventArgs
    {
        uint TransactionNumber { get; }
        int ErrorCode { get; }
        string SystemMessage { get; }
    }

    [ComVisible(true), Guid("31CC1552-CE01-415f-9CBD-6D2E6885D468")]
    public interface IUcpStatusReportReceivedEventArgs
    {
        System.DateTime DeliveryTimeStamp { get; }
        string Destination { get; }
        string Originator { get; }
        int DeliveryStatus { get; }
        int ReasonCode { get; }
        string Content { get; }
        System.DateTime TimeStamp { get; }
    }

    [ComVisible(true), Guid("3F612EA9-41BE-4b56-A4EE-92EE23A10C48")]
    public interface IUcpSubmitResponseAsyncReceivedEventArgs
    {
        uint TransactionNumber { get; }
        int Status { get; }
        string SystemMessage { get; }
        System.DateTime TimeStamp { get; }
    }

    [ComVisible(true), Guid("1D3ADD87-6A34-4f46-ABDA-12ED83BCBEFB")]
    public interface IUcpTraceProtocolCallbackArgs
    {
        string FromAddress { get; }
        string ToAddress { get; }

        /// <summary>
        /// Operation, OperationType and PDU have setters, mirroring the ref parameters of
        /// TTraceProtocolCallback, while FromAddress and ToAddress stay read-only.
        /// </summary>
        int Operation { get; set; }
        int OperationType { get; set; }
        string PDU { get; set; }
    }

    [ComVisible(true)]
    public enum ucpKeepAliveOperationEnum
    {
        /// <summary>
        /// Each member takes the internal enum's value, so aoSMTAlert is 0 and aoPhantomCallInput
        /// is 1 in both enums, and a cast between them keeps the meaning. Reordering the internal
        /// enum changes these public values too.
        /// </summary>
        aoSMTAlert = TKeepAliveOperationUCPEnum.aoSMTAlert,
        aoPhantomCallInput = TKeepAliveOperationUCPEnum.aoPhantomCallInput
    }

    internal enum TKeepAliveOperationUCPEnum
    {
        aoSMTAlert,
        aoPhantomCallInput
    }

    /// <summary>
    /// By declaration order, rtPositive is 0 and rtNegative is 1.
    /// </summary>
    internal enum TUCPResponseType
    {
        rtPositive,
        rtNegative
    };

    internal delegate void TDeleteResponseReceivedEvent(object Sender, uint TransactionNumber, int ErrorCode, string SystemMessage);
    /// <summary>
    /// Here Encoding is the internal TEncodingEnum, whereas the public message argument interface
    /// exposes EncodingEnum.
    /// </summary>
    internal delegate void TMessageReceivedEvent(object Sender, string Destination, string Originator, string Content, TEncodingEnum Encoding, string UserDataHeader, System.DateTime TimeStamp);

    internal delegate void TQueryResponseReceivedEvent(object Sender, uint TransactionNumber, int ErrorCode, string SystemMessage);
    internal delegate void TStatusReportReceivedEvent(object Sender, System.DateTime DeliveryTimeStamp, string Destination, string Originator, int DeliveryStatus, int ReasonCode, string Content, System.DateTime TimeStamp);

    internal delegate void TSubmitResponseAsyncReceivedEvent(object Sender, uint TransactionNumber, int Status, string SystemMessage, System.DateTime TimeStamp);
    
    /// <summary>
    /// TransactionNumber, Operation, OperationType and PDU are passed by ref, so a handler can
    /// overwrite them. The public trace arguments expose all of these except TransactionNumber.
    /// </summary>
    internal delegate void TTraceProtocolCallback(object Sender, string FromAddress, string ToAddress, ref int TransactionNumber, ref int Operation, ref int OperationType, ref string PDU);

    /// <summary>
    /// Each public delegate takes a sender plus a single argument object in place of the flat
    /// parameter lists of the internal delegates.
    /// </summary>
    public delegate void ucpDeleteResponseReceivedEvent(object Sender, ucpDeleteResponseReceivedEventArgs e);

    public delegate void ucpMessageReceivedEvent(object Sender, ucpMessageReceivedEventArgs e);

    public delegate void ucpQueryResponseReceivedEvent(object Sender, ucpQueryResponseReceivedEventArgs e);

    public delegate void ucpStatusReportReceivedEvent(object Sender, ucpStatusReportReceivedEventArgs e);

    public delegate void ucpSubmitResponseAsyncReceivedEvent(object Sender, ucpSubmitResponseAsyncReceivedEventArgs e);

    public delegate void ucpTraceProtocolCallback(object Sender, ucpTraceProtocolCallbackArgs e);

}
