/*
 * Defines the two EventArgs types that SMSCclientCIMD2 builds when it re-raises received messages
 * and status reports. Each is filled once through its constructor and exposes only getters, so its
 * values cannot change after construction. Both are COM-visible with fixed Guids and
 * ClassInterfaceType.None, so COM clients see them only through their interfaces.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.CIMD2
{
  #region cimd2MessageReceivedEventArgs

  /// <exclude/>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("31548FA8-B4E3-4085-AB8B-0C0530A58E16")]
  public class cimd2MessageReceivedEventArgs : EventArgs, ICimd2MessageReceivedEventArgs
  {
    private string FDestination;
    private string FOriginator;
    private string FContent;
    /// <summary>
    /// Holds the public EncodingEnum; the dispatcher converts from TEncodingEnum before
    /// constructing this object.
    /// </summary>
    private EncodingEnum FEncoding;
    private string FUserDataHeader;
    /// <summary>
    /// The timestamp is stored exactly as passed in, with no time-zone conversion here.
    /// </summary>
    private DateTime FTimeStamp;
    private string FExtendedParameters;

    /// <exclude/>
    public cimd2MessageReceivedEventArgs(string aDestination, string aOriginator, string aContent, EncodingEnum aEncoding, string aUserDataHeader, DateTime aTimeStamp, string aExtendedParameters)
    {
      // Fields are assigned one-to-one in parameter order. No argument is checked, so null strings
      // pass through to the getters.
      FDestination = aDestination;
      FOriginator = aOriginator;
      FContent = aContent;
      FEncoding = aEncoding;
      FUserDataHeader = aUserDataHeader;
      FTimeStamp = aTimeStamp;
      FExtendedParameters = aExtendedParameters;
    }

    /// <exclude/>
    public string Destination { get { return FDestination; } }

    /// <exclude/>
    public string Originator { get { return FOriginator; } }

    /// <exclude/>
    public string Content { get { return FContent; } }

    /// <exclude/>
    public EncodingEnum Encoding { get { return FEncoding; } }

    /// <exclude/>
    public string UserDataHeader { get { return FUserDataHeader; } }

    /// <exclude/>
    public DateTime TimeStamp { get { return FTimeStamp; } }

    /// <exclude/>
    public string ExtendedParameters { get { return FExtendedParameters; } }

  }

  #endregion

  #region cimd2StatusReportReceivedEventArgs

  /// <exclude/>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [Guid("F271C15C-F669-4876-8B61-EB27A0C5B727")]
  public class cimd2StatusReportReceivedEventArgs : EventArgs, ICimd2StatusReportReceivedEventArgs
  {
    /// <summary>
    /// MessageTimeStamp and TimeStamp come from separate constructor arguments, and neither is
    /// derived from the other.
    /// </summary>
    private DateTime FMessageTimeStamp;
    private string FDestination;
    private int FStatusCode;
    private int FStatusErrorCode;
    private DateTime FTimeStamp;

    /// <exclude/>
    public cimd2StatusReportReceivedEventArgs(DateTime aMessageTimeStamp, string aDestination, int aStatusCode, int aStatusErrorCode, DateTime aTimeStamp)
    {
      // Status and error codes are plain ints copied unchanged; this class gives their values no
      // meaning.
      FMessageTimeStamp = aMessageTimeStamp;
      FDestination = aDestination;
      FStatusCode = aStatusCode;
      FStatusErrorCode = aStatusErrorCode;
      FTimeStamp = aTimeStamp;
    }



    /// <exclude/>
    public DateTime MessageTimeStamp { get { return FMessageTimeStamp; } }

    /// <exclude/>
    public string Destination { get { return FDestination; } }

    /// <exclude/>
    public int StatusCode { get { return FStatusCode; } }

    /// <exclude/>
    public int StatusErrorCode { get { return FStatusErrorCode; } }

    /// <exclude/>
    public DateTime TimeStamp { get { return FTimeStamp; } }

  }

  #endregion
}
