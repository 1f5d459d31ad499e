using System.Runtime.InteropServices;
namespace smsce
{
	/// <summary>
	/// <p>This message type is an artificial message
	/// for the developers whom handling raw SMS messages they had self encoded.</p>
	/// <p>Why we need raw SMS messages?
	/// Midlevel GSM 03.40 encoded-decoded SMS messages are not designed to carry any additional
	/// information inside the UDH field. In some communication forms we can need these data. One
	/// of these protocols is the SMPP v3.3 protocol. To implement
	/// a SMPP v3.3 gateway we need to take some mid- and low-level SMS encoder/decoder functions.
	/// In other situations one may implement another decoder facility which translates the
	/// raw presented SMS messages into another, higher presentation layer. To support these solutions
	/// the SMSCencoder class will return NoDecodingNeededMessage object references whenever it
	/// parse a series of message parts which content is simple and doesn't contain special
	/// concatenation data. Even it contains UDH data!</p>
	/// <p>When a MessagePart sequence doesn't need serial assembly this class is returned.</p>
	/// </summary>
	[ComVisible(true)]
	public class NoDecodingNeededMessage : EncodedMessage, INotInterestingMessage
	{
		/// <summary>
		/// This type carries no parts of its own to encode, so there is nothing to compile.
		/// </summary>
		protected internal override void ToParts()
		{
		}

		/// <summary>
		/// There is nothing to assemble, because the parts are not concatenation data.
		/// </summary>
		protected internal override void FromParts()
		{
		}

		protected internal NoDecodingNeededMessage(SMSCencoder Owner) : base (Owner)
		{
		}
	}
}
