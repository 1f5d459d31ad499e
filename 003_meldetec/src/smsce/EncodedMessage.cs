using System;
using System.Collections.Generic;
using meldetec;

namespace smsce
{
	/// <summary>
	/// <p>Abstract Class for implementing an encoder message model.</p>
	/// <p>Any SMS message is constructed from one (or more) parts of raw message data.
	/// This class is the common ancestor of the messages. EncodedMessage is the base class of which
	/// the <see cref="NoDecodingNeededMessage"/> and <see cref="smsce.SMS.MultipartMessage"/> inherits from.</p>
	/// </summary>
	public abstract class EncodedMessage
	{
		/// <summary>
		/// This class works closely with it's owner <see cref="SMSCencoder"/> object.
		/// All public properties and methods of EncodedMessage Objects access their Owners
		/// to implement their defined behaviour.
		/// </summary>
		protected SMSCencoder FOwner;

		/// <summary>
		/// Internal stored MessagePart Objects.
		/// </summary>
		protected internal List<MessagePart> FParts;


		/// <summary>
		/// Abstract method. Converts this message to its raw encoded parts. After that one can access
		/// the Parts through the Parts interface of this object.
		/// </summary>
		protected internal abstract void ToParts();

		/// <summary>
		/// Abstract method. Constructs the message back from its parts.
		/// </summary>
		protected internal abstract void FromParts ();

		private string ByteArrayToHexString(Byte [] buffer)
		{
			// A null buffer gives an empty string rather than an exception.
			String str = "";
			if (buffer != null)
				foreach (Byte b in buffer) str += b.ToString("x2");

			return str;
		}

		/// <summary>
		/// Returns the parts of the message as a newly constructed array.
		/// </summary>
		protected MessagePart[] GetMessageParts()
		{
			// Returns a copy, so callers cannot add or remove parts in FParts through the returned
			// array.
			return FParts.ToArray();
		}

		/// <summary>
		/// Returns the HexDump of the referenced got back bytestream in string. This method
		/// works like the delphi SMSCBinBinToHexStr funtion.
		/// </summary>
		/// <param name="buffer">The buffer to be hex dumped.</param>
		/// <returns></returns>
		protected string HexDump(Byte[] buffer)
		{
			// The length argument -1 means the whole buffer. The two-argument overload ignores the
			// length anyway.
			return HexDump(buffer, -1);
		}

		/// <summary>
		/// Returns the HexDump of the whole referenced bytestream in string. This method
		/// works like the delpy SMSCBinBinToHexStr funtion.
		/// </summary>
		protected string HexDump(Byte[] buffer, int l)
		{
			// Each byte becomes two lowercase hex digits, for example {0x0A, 0xFF} gives "0aff".
			return ByteArrayToHexString (buffer);
		}

		/// <summary/>
		protected internal EncodedMessage(SMSCencoder Owner)
		{
			FOwner = Owner;
			// Every message starts with an empty part list. Subclasses fill it in ToParts or in
			// their own constructors.
			FParts = new List<MessagePart> ();
		}
	}
}
