/*
 * Defines three read-only EventArgs types for SEMA: received messages, status reports and
 * responses to asynchronous submits. Each constructor copies its arguments into private fields
 * one-to-one, and the classes offer getters only, so an instance never changes after creation. All
 * three are COM-visible with fixed Guids and ClassInterfaceType.None, so COM clients use each one
 * only through the interface it implements.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
  #region semaMessageReceivedEventArgs/// <exclude/>
  /// <summary>
  /// Unlike the CIMD2 message type, this one carries no ExtendedParameters. Instead it adds a pair
  /// of int fields after each of the two address strings.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("C05F6D16-6056-4ae5-84A7-E04D254FCC40")]
  public class semaMessageReceivedEventArgs : EventArgs, ISemaMessageReceivedEventArgs
  {
    private string FDestination;
    /// <summary>
    /// DTON, DNPI, OTON and ONPI are stored as raw ints, with no range or consistency check.
    /// </summary>
    private int FDTON;
    private int FDNPI;
    private string FOriginator;
    private int FOTON;
    private int FONPI;
    private string FContent;
    private EncodingEnum FEncoding;
    private string FUserDataHeader;
    private DateTime FTimeStamp;

    /// <exclude/>
    public semaMessageReceivedEventArgs(string aDestination, int aDTON, int aDNPI,
                                        string aOriginator, int aOTON, int aONPI, 
                                        string aContent, EncodingEnum aEncoding, string aUserDataHeader, DateTime aTimeStamp)
    {
      // No argument is validated, so null strings and any int values reach the getters exactly as
      // given.
      FDestination = aDestination;
      FDTON = aDTON;
      FDNPI = aDNPI;
      FOriginator = aOriginator;
      FOTON = aOTON;
      FONPI = aONPI;
      FContent = aContent;
      FEncoding = aEncoding;
      FUserDataHeader = aUserDataHeader;
      FTimeStamp = aTimeStamp;
    }



    /// <exclude/>
    public string Destination { get { return FDestination; } }
    /// <exclude/>
    public int DTON { get { return FDTON; } }
    /// <exclude/>
    public int DNPI { get { return FDNPI; } }
    /// <exclude/>
    public string Originator { get { return FOriginator; } }
    /// <exclude/>
    public int OTON { get { return FOTON; } }
    /// <exclude/>
    public int ONPI { get { return FONPI; } }
    /// <exclude/>
    public string Content { get { return FContent; } }
    /// <exclude/>
    public EncodingEnum Encoding { get { return FEncoding; } }
    /// <exclude/>
    public string UserDataHeader { get { return FUserDataHeader; } }
    /// <exclude/>
    public DateTime TimeStamp { get { return FTimeStamp; } }
  }

  #endregion

  #region semaStatusReportReceivedEventArgs /// <exclude/>
  /// <summary>
  /// This is the largest of the three types, with eleven fields, including a MessageID that the
  /// message-received type lacks.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("97F45C62-D7AB-44e6-B765-92F6C885F363")]
  public class semaStatusReportReceivedEventArgs : EventArgs, ISemaStatusReportReceivedEventArgs
  {
    /// <summary>
    /// MessageID is kept as a string, so its format is whatever the caller provides.
    /// </summary>
    private string FMessageID;
    private DateTime FMessageTimeStamp;
    private string FDestination;
    private int FDTON;
    private int FDNPI;
    private string FOriginator;
    private int FOTON;
    private int FONPI;
    /// <summary>
    /// MessageStatus and DeliveryFailureReason are copied unchanged, and this class does not relate
    /// one to the other.
    /// </summary>
    private int FMessageStatus;
    private int FDeliveryFailureReason;
    /// <summary>
    /// TimeStamp is a separate argument from MessageTimeStamp; the two are never compared or
    /// derived from each other here.
    /// </summary>
    private DateTime FTimeStamp;

    /// <exclude/>
    public semaStatusReportReceivedEventArgs(string aMessageID, DateTime aMessageTimeStamp, string aDestination, int aDTON, int aDNPI, string aOriginator, int aOTON, int aONPI, int aMessageStatus, int aDeliveryFailureReason, DateTime aTimeStamp)
    {
      FMessageID = aMessageID;
      FMessageTimeStamp = aMessageTimeStamp;
      FDestination = aDestination;
      FDTON = aDTON;
      FDNPI = aDNPI;
      FOriginator = aOriginator;
      FOTON = aOTON;
      FONPI = aONPI;
      FMessageStatus = aMessageStatus;
      FDeliveryFailureReason = aDeliveryFailureReason;
      FTimeStamp = aTimeStamp;
    }


    /// <exclude/>
    public string MessageID { get { return FMessageID; } }
    /// <exclude/>
    public DateTime MessageTimeStamp { get { return FMessageTimeStamp; } }
    /// <exclude/>
    public string Destination { get { return FDestination; } }
    /// <exclude/>
    public int DTON { get { return FDTON; } }
    /// <exclude/>
    public int DNPI { get { return FDNPI; } }
    /// <exclude/>
    public string Originator { get { return FOriginator; } }
    /// <exclude/>
    public int OTON { get { return FOTON; } }
    /// <exclude/>
    public int ONPI { get { return FONPI; } }
    /// <exclude/>
    public int MessageStatus { get { return FMessageStatus; } }
    /// <exclude/>
    public int DeliveryFailureReason { get { return FDeliveryFailureReason; } }
    /// <exclude/>
    public DateTime TimeStamp { get { return FTimeStamp; } }

  }
  #endregion

  #region semaSubmitResponseAsyncReceivedEventArgs /// <exclude/>
  /// <summary>
  /// The answer to an asynchronous submit; OperationReference is the value the submit returned.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("15a6851b-d88f-4378-a444-c19b32315170")]
  public class semaSubmitResponseAsyncReceivedEventArgs : EventArgs, ISemaSubmitResponseAsyncReceivedEventArgs
  {
    /// <summary>
    /// The reference is kept as UInt32, so a value such as 3000000000 (above Int32.MaxValue)
    /// survives intact. Casting it to int would give -1294967296.
    /// </summary>
    private UInt32 FOperationReference;
    /// <summary>
    /// Status is an int copied unchanged; its codes are not interpreted here.
    /// </summary>
    private int FStatus;
    private string FMessageID;
    private DateTime FTimeStamp;

    /// <exclude/>
    public semaSubmitResponseAsyncReceivedEventArgs(UInt32 aOperationReference, int aStatus, string aMessageID, DateTime aTimeStamp)
    {
      // Fields are assigned in parameter order, and nothing is checked.
      FOperationReference = aOperationReference;
      FStatus = aStatus;
      FMessageID = aMessageID;
      FTimeStamp = aTimeStamp;
    }

    /// <exclude/>
    public UInt32 OperationReference { get { return FOperationReference; } }
    /// <exclude/>
    public int Status { get { return FStatus; } }
    /// <exclude/>
    public string MessageID { get { return FMessageID; } }
    /// <exclude/>
    public DateTime TimeStamp { get { return FTimeStamp; } }
  }

  #endregion
}
