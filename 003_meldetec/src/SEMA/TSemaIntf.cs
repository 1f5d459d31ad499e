/*
 * Declares the SEMA event delegates twice over: internal forms that take each field as a separate
 * parameter, and public forms that take a sender plus one args object.
 */
using System;
namespace meldetec.SEMA
{
    #region Event declarations

    /// <summary>
    /// Same fields and order as ISemaMessageReceivedEventArgs, but Encoding is the internal
    /// TEncodingEnum rather than the public EncodingEnum.
    /// </summary>
    delegate void TMessageReceivedEvent(Object Sender, String Destination, Int32 DTON, Int32 DNPI, String Originator, Int32 OTON, Int32 ONPI,
	 String Content, TEncodingEnum Encoding, String UserDataHeader, DateTime TimeStamp);
    delegate void TSubmitResponseAsyncReceivedEvent(Object Sender, UInt32 OperationReference, Int32 Status, String MessageID, DateTime TimeStamp);
    delegate void TStatusReportReceivedEvent(Object Sender, String MessageID, DateTime MessageTimeStamp, String Destination, Int32 DTON,
			Int32 DNPI, String Originator, Int32 OTON, Int32 ONPI, Int32 MessageStatus, Int32 DeliveryFailureReason, DateTime TimeStamp);

    public delegate void semaMessageReceivedEvent(object sender, semaMessageReceivedEventArgs e);
    public delegate void semaSubmitResponseAsyncReceivedEvent(Object Sender, semaSubmitResponseAsyncReceivedEventArgs e);
    public delegate void semaStatusReportReceivedEvent(Object Sender, semaStatusReportReceivedEventArgs e);
    #endregion
}
