/*
 * Defines the COM-visible argument objects that SMSCclientSMPP hands to its event subscribers, one
 * class per event kind. Each one captures its values in the constructor and exposes them through
 * properties, most of which are read-only. The writable ones carry values back: CommandStatus on
 * the message and status-report args, and CommandID, SequenceNumber and PDU on the trace args. The
 * component copies these into the control's ref parameters after the handlers return.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
	/// <summary>
	/// The Guid gives each args class a fixed COM identity. ClassInterfaceType.None means COM
	/// clients reach it only through the interface it implements.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 Guid("874c09cb-1edf-4285-8b77-1a51b0ef3d8f"),
       ComVisible(true)]
	public class smppRAWReceivedEventArgs : System.EventArgs, ISmppRAWReceivedEventArgs
	{
		/// <summary>
		/// The sequence number is stored as Int32 and converted both ways by casts. In the default
		/// unchecked context every bit survives: 3000000000 is stored as -1294967296 and read back
		/// as 3000000000.
		/// </summary>
		private Int32 FSequenceNumber;
		private Int32 FCommandID;
		private Int32 FCommandStatus;
		private String FPayload;

		public smppRAWReceivedEventArgs(UInt32 aSequenceNumber, Int32 aCommandID, Int32 aCommandStatus, String aPayload)
		{
			FSequenceNumber = (Int32) aSequenceNumber;
			FCommandID = aCommandID;
			FCommandStatus = aCommandStatus;
			FPayload = aPayload;
		}
		
		public UInt32 SequenceNumber
		{
			get { return (UInt32) FSequenceNumber; }
		}
		public Int32 CommandID
		{
			get { return FCommandID; }
		}
		public Int32 CommandStatus
		{
			get { return FCommandStatus; }
		}
		public String Payload
		{
			get { return FPayload; }
		}
	}

	/// <summary>
	/// Built once per incoming message and shared by all handlers of one dispatch, so a value one
	/// handler sets is seen by the next.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 ComVisible(true),
	 Guid("22011F72-C9BA-4811-94A8-BBF9C21AFD87")]
	public class smppMessageReceivedEventArgs : System.EventArgs, ISmppMessageReceivedEventArgs
	{
		private String FDestination;
		private Int32 FDTON;
		private Int32 FDNPI;
		private String FOriginator;
		private Int32 FOTON;
		private Int32 FONPI;
		private String FContent;
		private EncodingEnum FEncoding;
		private String FUserDataHeader;
		private String FServiceType;
		private String FExtendedParameters;
		/// <summary>
		/// Seeded with the control's value. It is the only field handlers can change, and the one
		/// the component passes back.
		/// </summary>
		private Int32 FCommandStatus;

		public smppMessageReceivedEventArgs(String aDestination, Int32 aDTON, Int32 aDNPI, String aOriginator, Int32 aOTON, Int32 aONPI, String aContent, EncodingEnum aEncoding, String aUserDataHeader, String aServiceType, String aExtendedParameters, Int32 aCommandStatus)
		{
			FDestination = aDestination;
			FDTON = aDTON;
			FDNPI = aDNPI;
			FOriginator = aOriginator;
			FOTON = aOTON;
			FONPI = aONPI;
			FContent = aContent;
			FEncoding = aEncoding;
			FUserDataHeader = aUserDataHeader;
			FServiceType = aServiceType;
			FExtendedParameters = aExtendedParameters;
			FCommandStatus = aCommandStatus;
		}

		public String Destination
		{
			get { return FDestination; }
		}
		public Int32 DTON
		{
			get { return FDTON; }
		}
		public Int32 DNPI
		{
			get { return FDNPI; }
		}
		public String Originator
		{
			get { return FOriginator; }
		}
		public Int32 OTON
		{
			get { return FOTON; }
		}
		public Int32 ONPI
		{
			get { return FONPI; }
		}
		public String Content
		{
			get { return FContent; }
		}
		public EncodingEnum Encoding
		{
			get { return FEncoding; }
		}
		public String UserDataHeader
		{
			get { return FUserDataHeader; }
		}
		public String ServiceType
		{
			get { return FServiceType; }
		}
		public String ExtendedParameters
		{
			get { return FExtendedParameters; }
		}
		public Int32 CommandStatus
		{
			get { return FCommandStatus; }
			// The setter is how a handler chooses the status; the component copies the final value
			// back once all handlers have finished.
			set { FCommandStatus = value; }
		}
	}

	/// <summary>
	/// Read-only throughout: a submit response reaches subscribers with nothing returned to the
	/// control.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 Guid("B4B16F53-2397-4bce-BC6D-C09F5A1FB7A3"),
	 ComVisible(true)]
	public class smppSubmitResponseAsyncReceivedEventArgs : System.EventArgs, ISmppSubmitResponseAsyncReceivedEventArgs
	{
		private UInt32 FSequenceNumber;
		private Int32 FStatus;
		private String FMessageID;

		public smppSubmitResponseAsyncReceivedEventArgs(UInt32 aSequenceNumber, Int32 aStatus, String aMessageID)
		{
			FSequenceNumber = aSequenceNumber;
			FStatus = aStatus;
			FMessageID = aMessageID;
		}

		public UInt32 SequenceNumber
		{
			get { return FSequenceNumber; }
		}
		public Int32 Status
		{
			get { return FStatus; }
		}
		public String MessageID
		{
			get { return FMessageID; }
		}
	}

	/// <summary>
	/// Mirrors smppMessageReceivedEventArgs: one object is shared across the handlers, and
	/// CommandStatus is its only writable value.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 ComVisible(true),
	 Guid("F9DF992B-AC01-4b16-AA5C-DE6202EF8D2F")]
	public class smppStatusReportReceivedEventArgs : System.EventArgs, ISmppStatusReportReceivedEventArgs
	{
		private String FMessageID;
		private String FDestination;
		private Int32 FDTON;
		private Int32 FDNPI;
		private String FOriginator;
		private Int32 FOTON;
		private Int32 FONPI;
		private Int32 FMessageState;
		private Int32 FNetworkErrorCode;
		private String FContent;
		private String FExtendedParameters;
		private Int32 FCommandStatus;

		public smppStatusReportReceivedEventArgs(String aMessageID, String aDestination, Int32 aDTON, Int32 aDNPI, String aOriginator, Int32 aOTON, Int32 aONPI, Int32 aMessageState, Int32 aNetworkErrorCode, String aContent, String aExtendedParameters, Int32 aCommandStatus)
		{
			FMessageID = aMessageID;
			FDestination = aDestination;
			FDTON = aDTON;
			FDNPI = aDNPI;
			FOriginator = aOriginator;
			FOTON = aOTON;
			FONPI = aONPI;
			FMessageState = aMessageState;
			FNetworkErrorCode = aNetworkErrorCode;
			FContent = aContent;
			FExtendedParameters = aExtendedParameters;
			FCommandStatus = aCommandStatus;
		}

		public String MessageID
		{
			get { return FMessageID; }
		}
		public String Destination
		{
			get { return FDestination; }
		}
		public Int32 DTON
		{
			get { return FDTON; }
		}
		public Int32 DNPI
		{
			get { return FDNPI; }
		}
		public String Originator
		{
			get { return FOriginator; }
		}
		public Int32 OTON
		{
			get { return FOTON; }
		}
		public Int32 ONPI
		{
			get { return FONPI; }
		}
		public Int32 MessageState
		{
			get { return FMessageState; }
		}
		public Int32 NetworkErrorCode
		{
			get { return FNetworkErrorCode; }
		}
		public String Content
		{
			get { return FContent; }
		}
		public String ExtendedParameters
		{
			get { return FExtendedParameters; }
		}
		public Int32 CommandStatus
		{
			get { return FCommandStatus; }
			// Whatever the last handler leaves here becomes the CommandStatus that the component
			// returns to the control.
			set { FCommandStatus = value; }
		}
	}

	/// <summary>
	/// FinalDate is kept exactly as given; no conversion happens here.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
       ComVisible(true),
	 ClassInterface(ClassInterfaceType.None),
	 Guid("9A3DC572-5584-4813-97FB-AA04DC59D490")]
	public class smppQueryResponseReceivedEventArgs : System.EventArgs, ISmppQueryResponseReceivedEventArgs
	{
		private UInt32 FSequenceNumber;
		private String FMessageID;
		private DateTime FFinalDate;
		private Int32 FMessageState;
		private Int32 FNetworkErrorCode;

		public smppQueryResponseReceivedEventArgs(UInt32 aSequenceNumber, String aMessageID, DateTime aFinalDate, Int32 aMessageState, Int32 aNetworkErrorCode)
		{
			FSequenceNumber = aSequenceNumber;
			FMessageID = aMessageID;
			FFinalDate = aFinalDate;
			FMessageState = aMessageState;
			FNetworkErrorCode = aNetworkErrorCode;
		}

		public UInt32 SequenceNumber
		{
			get { return FSequenceNumber; }
		}
		public String MessageID
		{
			get { return FMessageID; }
		}
		public DateTime FinalDate
		{
			get { return FFinalDate; }
		}
		public Int32 MessageState
		{
			get { return FMessageState; }
		}
		public Int32 NetworkErrorCode
		{
			get { return FNetworkErrorCode; }
		}
	}

	/// <summary>
	/// SMSCclientSMPP fills Status from the control's MessageState for a cancel response.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
       ComVisible(true),
	 Guid("D4C44856-1C75-41b4-9818-946B2766705C"),
	 ClassInterface(ClassInterfaceType.None)]
	public class smppCancelResponseReceivedEventArgs : System.EventArgs, ISmppCancelResponseReceivedEventArgs
	{
		private UInt32 FSequenceNumber;
		private Int32 FStatus;

		public smppCancelResponseReceivedEventArgs(UInt32 aSequenceNumber, Int32 aStatus)
		{
			FSequenceNumber = aSequenceNumber;
			FStatus = aStatus;
		}

		public UInt32 SequenceNumber
		{
			get { return FSequenceNumber; }
		}
		public Int32 Status
		{
			get { return FStatus; }
		}
	}

	/// <summary>
	/// Unlike the other args, three fields are writable here. The component copies them back into
	/// the control's ref parameters, so a handler's change replaces the traced values.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),
	 ClassInterface(ClassInterfaceType.None),
	 ComVisible(true),
	 Guid("571129ED-7B3A-4d37-A32C-07AD13C5FD7E")]
	public class smppTraceProtocolCallbackArgs : System.EventArgs, ISmppTraceProtocolCallbackArgs
	{
		private String FFromAddress;
		private String FToAddress;
		private UInt32 FCommandID;
		private UInt32 FSequenceNumber;
		private String FPDU;

		public smppTraceProtocolCallbackArgs(String aFromAddress, String aToAddress, UInt32 aCommandID, UInt32 aSequenceNumber, String aPDU)
		{
			FFromAddress = aFromAddress;
			FToAddress = aToAddress;
			FCommandID = aCommandID;
			FSequenceNumber = aSequenceNumber;
			FPDU = aPDU;
		}

		/// <summary>
		/// FromAddress and ToAddress are read-only; the component copies back only the three
		/// writable fields.
		/// </summary>
		public String FromAddress
		{
			get { return FFromAddress; }
		}
		public String ToAddress
		{
			get { return FToAddress; }
		}
		public UInt32 CommandID
		{
			set { FCommandID = value; }
			get { return FCommandID; }
		}
		public UInt32 SequenceNumber
		{
			set { FSequenceNumber = value; }
			get { return FSequenceNumber; }
		}
		/// <summary>
		/// Whatever string a handler sets here, null included, is what the component passes back to
		/// the control as the PDU.
		/// </summary>
		public String PDU
		{
			set { FPDU = value; }
			get { return FPDU; }
		}
	}
}
