/*
 * Declares the SMPP event delegates twice: internal forms with one parameter per field, and public
 * forms taking a sender and an args object. Each internal form lists its fields in the property
 * order of its args interface.
 */
using System;

namespace meldetec.SMPP
{
    #region Event declarations
    /// <summary>
    /// CommandStatus is ref, so a value a handler assigns is seen by the invoker once the call
    /// returns.
    /// </summary>
    delegate void TMessageReceivedEvent(Object Sender, String Destination, Int32 DTON, Int32 DNPI, 
        String Originator, Int32 OTON, Int32 ONPI,
     String Content, TEncodingEnum Encoding, String UserDataHeader, String ServiceType, String ExtendedParameters, ref Int32 CommandStatus);

    delegate void TSubmitResponseAsyncReceivedEvent(Object Sender, uint SequenceNumber, Int32 Status, String MessageID);

    /// <summary>
    /// Ends in ref CommandStatus like the message delegate, so handlers can set the status here
    /// too.
    /// </summary>
    delegate void TStatusReportReceivedEvent(Object Sender, String MessageID, String Destination, Int32 DTON, Int32 DNPI, String Originator, Int32 OTON,
	 Int32 ONPI, Int32 MessageState, Int32 NetworkErrorCode, String Content, String ExtendedParameters, ref Int32 CommandStatus);


    delegate void TQueryResponseReceivedEvent(Object Sender, uint SequenceNumber, String MessageID, 
        DateTime FinalDate, Int32 MessageState, Int32 NetworkErrorCode);


    /// <summary>
    /// Unlike the message and status report delegates, CommandStatus is passed by value here, and
    /// the args interface names it Status.
    /// </summary>
    delegate void TCancelResponseReceivedEvent(Object Sender, uint SequenceNumber, Int32 CommandStatus);


    delegate void TRAWReceivedEvent(Object Sender, uint SequenceNumber, Int32 CommandID, Int32 CommandStatus, String Payload);


    /// <summary>
    /// command_id, sequence_number and PDU are ref, so a handler can replace them in place; the two
    /// addresses are inputs only.
    /// </summary>
    delegate void TTraceProtocolCallback(Object Sender, String FromAddress, String ToAddress, ref uint command_id,
        ref uint sequence_number, ref String PDU);


    public delegate void smppMessageReceivedEvent(object sender, smppMessageReceivedEventArgs e);
    public delegate void smppSubmitResponseAsyncReceivedEvent(Object sender, smppSubmitResponseAsyncReceivedEventArgs e);
    public delegate void smppStatusReportReceivedEvent(Object sender, smppStatusReportReceivedEventArgs e);
    public delegate void smppQueryResponseReceivedEvent(Object Sender, smppQueryResponseReceivedEventArgs e);
    public delegate void smppCancelResponseReceivedEvent(Object Sender, smppCancelResponseReceivedEventArgs e);
    public delegate void smppRAWReceivedEvent(Object sender, smppRAWReceivedEventArgs e);
    public delegate void smppTraceProtocolCallback(Object Sender, smppTraceProtocolCallbackArgs e);
	
    #endregion
}
