/*
 * Carries the data of received messages, submit responses, status reports, query and delete
 * responses and protocol traces from the code that raises these events to their handlers,
 * including COM clients. Each class copies its constructor arguments into private fields and
 * exposes them through getters, so a handler reads exactly what the raiser passed, nulls included,
 * since nothing is checked or converted. The values are fixed once built, except in the trace
 * class, whose transaction number, operation, operation type and PDU can be changed after
 * construction. Each class has its own fixed GUID and no generated class interface, so COM callers
 * reach the data only through the interface the class implements.
 */
using System;
using System.Runtime.InteropServices;
// Attributes to expose the class in COM

namespace meldetec.UCP
	{	[ClassInterface(ClassInterfaceType.None)]
	[Guid("076827E9-66B8-4d2e-9C9C-5167CF5EC427")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpMessageReceivedEventArgs : EventArgs, IUcpMessageReceivedEventArgs
	{		
		/// <summary>
		/// These fields are written only by the constructor and have no setters, so an instance
		/// keeps the values it was raised with for every handler that receives it.
		/// </summary>
		string FDestination;
		string FOriginator;
		string FContent;
		EncodingEnum FEncoding;
		string FUserDataHeader;
		DateTime FTimeStamp;
		
		/// <summary>
		/// Stores each argument unchanged, so a null content or user data header stays null and
		/// reaches handlers through the matching property.
		/// </summary>
		public ucpMessageReceivedEventArgs(string aDestination, string aOriginator, string aContent, EncodingEnum aEncoding, string aUserDataHeader, DateTime aTimeStamp)
		{
			FDestination = aDestination;
			FOriginator = aOriginator;
			FContent = aContent;
			FEncoding = aEncoding;
			FUserDataHeader = aUserDataHeader;
			FTimeStamp = aTimeStamp;
		}
		
		public string Destination
		{
			get
			{
				return FDestination;
			}
		}
		
		public string Originator
		{
			get
			{
				return FOriginator;
			}
		}
		
		public string Content
		{
			get
			{
				return FContent;
			}
		}
		
		public EncodingEnum Encoding
		{
			get
			{
				return FEncoding;
			}
		}
		
		public string UserDataHeader
		{
			get
			{
				return FUserDataHeader;
			}
		}
		
		/// <summary>
		/// The DateTime is kept exactly as the raiser supplied it; its kind is not converted to
		/// local or UTC here.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return FTimeStamp;
			}
		}
	}
	
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients read
	/// these values only through IUcpSubmitResponseAsyncReceivedEventArgs; the GUID must stay the
	/// same for registered clients to keep finding the class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("BB6B0011-8B24-4965-B723-CD250C512A39")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpSubmitResponseAsyncReceivedEventArgs : EventArgs, IUcpSubmitResponseAsyncReceivedEventArgs
	{		
		/// <summary>
		/// Held as uint here but as int in the trace arguments, so matching the two needs a cast,
		/// and values above 2147483647 change sign when cast to int.
		/// </summary>
		uint FTransactionNumber;
		int FStatus;
		string FSystemMessage;
		DateTime FTimeStamp;
		
		public ucpSubmitResponseAsyncReceivedEventArgs(uint aTransactionNumber, int aStatus, string aSystemMessage, DateTime aTimeStamp)
		{
			FTransactionNumber = aTransactionNumber;
			FStatus = aStatus;
			FSystemMessage = aSystemMessage;
			FTimeStamp = aTimeStamp;
		}
		
		public uint TransactionNumber
		{
			get
			{
				return FTransactionNumber;
			}
		}
		
		/// <summary>
		/// Status is passed through as a plain int with no range check.
		/// </summary>
		public int Status
		{
			get
			{
				return FStatus;
			}
		}
		
		public string SystemMessage
		{
			get
			{
				return FSystemMessage;
			}
		}
		
		public DateTime TimeStamp
		{
			get
			{
				return FTimeStamp;
			}
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("01C1EB15-C1A9-4024-A3B9-25D3085C85E7")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpStatusReportReceivedEventArgs : EventArgs, IUcpStatusReportReceivedEventArgs
	{		
		DateTime FDeliveryTimeStamp;
		string FDestination;
		string FOriginator;
		int FDeliveryStatus;
		int FReasonCode;
		string FContent;
		DateTime FTimeStamp;
		
		/// <summary>
		/// Two times are kept apart: the delivery time given for the report and the TimeStamp of
		/// the event itself; neither is derived from the other.
		/// </summary>
		public ucpStatusReportReceivedEventArgs(DateTime aDeliveryTimeStamp, string aDestination, string aOriginator, int aDeliveryStatus, int aReasonCode, string aContent, DateTime aTimeStamp)
		{
			FDeliveryTimeStamp = aDeliveryTimeStamp;
			FDestination = aDestination;
			FOriginator = aOriginator;
			FDeliveryStatus = aDeliveryStatus;
			FReasonCode = aReasonCode;
			FContent = aContent;
			FTimeStamp = aTimeStamp;
		}
		
		public DateTime DeliveryTimeStamp
		{
			get
			{
				return FDeliveryTimeStamp;
			}
		}
		
		public string Destination
		{
			get
			{
				return FDestination;
			}
		}
		
		public string Originator
		{
			get
			{
				return FOriginator;
			}
		}
		
		public int DeliveryStatus
		{
			get
			{
				return FDeliveryStatus;
			}
		}
		
		public int ReasonCode
		{
			get
			{
				return FReasonCode;
			}
		}
		
		public string Content
		{
			get
			{
				return FContent;
			}
		}
		
		public DateTime TimeStamp
		{
			get
			{
				return FTimeStamp;
			}
		}
	}
	
	/// <summary>
	/// Query and delete response arguments carry the same three values but are separate types with
	/// their own GUIDs and interfaces, so a handler for one cannot be given the other.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A74A1F10-552B-4011-BD63-FF8F043A0373")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpQueryResponseReceivedEventArgs : EventArgs, IUcpQueryResponseReceivedEventArgs
	{		
		uint FTransactionNumber;
		int FErrorCode;
		string FSystemMessage;
		
		public ucpQueryResponseReceivedEventArgs(uint aTransactionNumber, int aErrorCode, string aSystemMessage)
		{
			FTransactionNumber = aTransactionNumber;
			FErrorCode = aErrorCode;
			FSystemMessage = aSystemMessage;
		}
		
		public uint TransactionNumber
		{
			get
			{
				return FTransactionNumber;
			}
		}
		
		public int ErrorCode
		{
			get
			{
				return FErrorCode;
			}
		}
		
		public string SystemMessage
		{
			get
			{
				return FSystemMessage;
			}
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7A165F35-3F54-4023-9092-407A4AEAA3B0")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpDeleteResponseReceivedEventArgs : EventArgs, IUcpDeleteResponseReceivedEventArgs
	{		
		uint FTransactionNumber;
		int FErrorCode;
		string FSystemMessage;
		
		public ucpDeleteResponseReceivedEventArgs(uint aTransactionNumber, int aErrorCode, string aSystemMessage)
		{
			FTransactionNumber = aTransactionNumber;
			FErrorCode = aErrorCode;
			FSystemMessage = aSystemMessage;
		}
		
		public uint TransactionNumber
		{
			get
			{
				return FTransactionNumber;
			}
		}
		
		public int ErrorCode
		{
			get
			{
				return FErrorCode;
			}
		}
		
		public string SystemMessage
		{
			get
			{
				return FSystemMessage;
			}
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E3BBFF09-9970-4457-85F0-6B59579EE1B5")]
	[ComVisible(true)]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class ucpTraceProtocolCallbackArgs : EventArgs, IUcpTraceProtocolCallbackArgs
	{		
		string FFromAddress;
		string FToAddress;
		int FTransactionNumber;
		int FOperation;
		int FOperationType;
		string FPDU;
		
		/// <summary>
		/// Stores all six values as given; the from and to addresses can only be read afterwards.
		/// </summary>
		public ucpTraceProtocolCallbackArgs(string aFromAddress, string aToAddress, int aTransactionNumber, int aOperation, int aOperationType, string aPDU)
		{
			FFromAddress = aFromAddress;
			FToAddress = aToAddress;
			FTransactionNumber = aTransactionNumber;
			FOperation = aOperation;
			FOperationType = aOperationType;
			FPDU = aPDU;
		}
		
		public string FromAddress
		{
			get
			{
				return FFromAddress;
			}
		}
		
		public string ToAddress
		{
			get
			{
				return FToAddress;
			}
		}
		
		/// <summary>
		/// Any code holding this instance can overwrite the value, and every later reader of the
		/// same instance sees the new one.
		/// </summary>
		public int TransactionNumber
		{
			get
			{
				return FTransactionNumber;
			}
			set
			{
				FTransactionNumber = value;
			}
		}
		
		public int Operation
		{
			get
			{
				return FOperation;
			}
			set
			{
				FOperation = value;
			}
		}
		
		public int OperationType
		{
			get
			{
				return FOperationType;
			}
			set
			{
				FOperationType = value;
			}
		}
		
		public string PDU
		{
			get
			{
				return FPDU;
			}
			set
			{
				FPDU = value;
			}
		}
	}
}
