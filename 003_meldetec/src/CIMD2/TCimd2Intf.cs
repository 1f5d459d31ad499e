/*
 * Declares the CIMD2 event delegates in two shapes: internal ones passing each field as its own
 * parameter, and public ones taking a sender and an args object.
 */
using System;

namespace meldetec.CIMD2
{
    #region Event declarations
    /// <summary>
    /// Fields follow ICimd2MessageReceivedEventArgs order, but Encoding is the internal
    /// TEncodingEnum, whose values 0 to 6 match EncodingEnum's by name and number.
    /// </summary>
    delegate void TMessageReceivedEvent(Object Sender, String Destination, String Originator, String Content, TEncodingEnum Encoding, 
	     String UserDataHeader, DateTime TimeStamp, String ExtendedParameters);
    delegate void TStatusReportReceivedEvent(Object Sender, DateTime MessageTimeStamp, String Destination, Int32 StatusCode, Int32 StatusErrorCode, 
			DateTime TimeStamp);

    public delegate void cimd2MessageReceivedEvent(Object Sender, cimd2MessageReceivedEventArgs e);
    public delegate void cimd2StatusReportReceivedEvent(Object Sender, cimd2StatusReportReceivedEventArgs e);
    #endregion
}
