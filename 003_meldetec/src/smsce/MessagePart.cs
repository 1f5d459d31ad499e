using System;
using System.Runtime.InteropServices;

namespace smsce
{
	/// <summary>
	/// <p>This Object represents one of possibly more parts of an <see cref="EncodedMessage"/> Object.</p>
	///
	/// <p>Why one SMS message could be represented by more MessagePart Objects?
	/// A raw SMS message is limited in it's content length (usually 140 octets).
	/// In case of e-mail or fax gateways the original message' content could be longer
	/// than this limit. In this case GSM 03.40 standard defines a method to split one longer
	/// message into several shorter ones. To let the receiving GSM devices know that these
	/// shorter messages should be interpreted as parts of one, longer message these messages
	/// must contain special control information inside their UDH (User Data Header) tags. A GSM 03.40
	/// standard compatible device would concatenate any number of message contents with the same message ID
	/// and reconstruct the original, longer message.
	/// The <see cref="SMSCencoder"/> class reconstructs the original message contents from the
	/// UDH (User Data Header) and Content properties of the parts.</p>
	/// </summary>
	[ComVisible(true)]
	public class MessagePart : IMessagePart
	{
		/// <summary>
		/// Holds the <see cref="UDH"/> property.
		/// </summary>
		protected internal string FUDH;

		/// <summary>
		/// Holds the <see cref="Content"/> property.
		/// </summary>
		protected internal string FContent;

		/// <summary>
		/// Holds the <see cref="ExtendedParameters"/> property.
		/// </summary>
		protected internal string FExtendedParameters;

		/// <summary>
		/// Internal protected constructor.
		/// </summary>
		/// <param name="aUDH">The associated UDH.</param>
		/// <param name="aContent">The associated content.</param>
		protected internal MessagePart(string aUDH, string aContent)
		{
			// Fields are set directly and not through the properties, because the properties have
			// getters only. ClassifyAndComplete relies on the internal access to write FUDH and
			// FContent after construction.
			FUDH = aUDH;
			FContent = aContent;
			// Extended parameters default to an empty string, not null, so callers can compare
			// with "" without a null check.
			FExtendedParameters = "";
		}

		/// <summary>
		/// Internal protected constructor.
		/// </summary>
		/// <param name="aUDH">The associated UDH.</param>
		/// <param name="aContent">The associated content.</param>
		/// <param name="aExtendedParameters">The associated extended parameters.</param>
		protected internal MessagePart(string aUDH, string aContent, string aExtendedParameters)
		{
			// All three values are stored as given. A null argument stays null here.
			FUDH = aUDH;
			FContent = aContent;
			FExtendedParameters = aExtendedParameters;
		}

		/// <summary>
		/// Associated UDH of this MessagePart. UDH property is required by the low level
		/// protocol to route the message in GSM network.
		/// </summary>
		public string UDH
		{
			get { return FUDH; }
		}

		/// <summary>
		/// Associated content of this MessagePart.
		/// </summary>
		public string Content
		{
			// Holds text as the parts produced by ToParts store it. For text encodings that is
			// Unicode, converted back from the SMSC encoding.
			get { return FContent; }
		}

		/// <summary>
		/// Some protocols like SIM Toolkit or SMPP defines additional parameters
		/// these additional parameters are represented by the ExtendedParameters property.
		/// </summary>
		public string ExtendedParameters
		{
			get { return FExtendedParameters; }
		}
	}
}
