using System;
using System.Linq;
using System.Runtime.InteropServices;
using meldetec;

namespace smsce.SMS
{
	/// <summary>
	/// <p>Concrate type for concatenated messages.</p>
	/// </summary>
	[ClassInterface(ClassInterfaceType.None),
	 Guid("D1EE6689-9004-473d-9D27-D733E796D7A5"),
	 ComVisible(true)]
	public class MultipartMessage : EncodedMessage, IMultipartMessage
	{
		private SplitMethodEnum FMethod;
		private string FContent;
		private string FUDH;
		private EncodingEnum FEncoding;
		private bool FReference8Bit;
		private int FEncodingOptions;

		/// <summary>
		/// Returns if an split needed to send aContent in aEncoding + aUDH data.
		/// (Content is already encoded!)
		/// </summary>
		private bool IsSplitNeeded (string aUDH, string aContent, EncodingEnum aEncoding)
		{
			// The UDH is hex, so two characters make one octet.
			int udhl = (aUDH == null ? 0 : aUDH.Length) / 2;
			int conl = aContent == null ? 0 : aContent.Length;

			switch (aEncoding) {
			case EncodingEnum.et7BitText:
			case EncodingEnum.et8BitText:
			case EncodingEnum.etASCIIText:
			case EncodingEnum.etEMSText:
				// Septets are packed into octets, for example 160 characters times 7 / 8 gives 140
				// octets.
				conl = (int)System.Math.Ceiling ((aContent == null ? 0 : aContent.Length) * 7 / 8d);
				break;
			case EncodingEnum.et8BitHexadecimal:
			case EncodingEnum.etWAPClientBookmarks:
				conl = (aContent == null ? 0 : aContent.Length) / 2;
				break;
			case EncodingEnum.etUCS2Text:
				conl = (aContent == null ? 0 : aContent.Length) * 2;
				break;
			}

			// 140 octets is the user data limit of one SMS, and the UDH is counted against it.
			return (conl + udhl) > 140;
		}

		private string GetPayloadUDH(int aPartNO, string aUDH)
		{
			string m_udh = "";
			// Several UDHs can be given separated by ';', one per part. A single UDH applies to
			// every part. When no entry exists for a part, it gets no UDH.
			string[] aiUDH = aUDH.Split (";".ToCharArray ());
			if (aiUDH.Length == 1) {
				m_udh = aiUDH[0];
			} else if (aiUDH.Length > aPartNO) {
				m_udh = aiUDH[aPartNO];
			}
			return m_udh;
		}

		private string GetMultipartUDH(int aID, int aCount, int aPartNO, bool aReference8Bit, string aUDH)
		{
			String result = "";

			if (this.Reference8Bit) {
				// The information element is id 00, length 03, then the reference, the count and
				// the part number.
				result = result + "" + "00" + "03" + ((aID)).ToString("x2") + ((aCount)).ToString("x2") + ((aPartNO)).ToString("x2");
			} else {
			    // The information element is id 08, length 04, then the 16-bit reference, the
			    // count and the part number.
			    result = result + "" + "08" + "04" + ((aID)).ToString("x4") + ((aCount)).ToString("x2") + ((aPartNO)).ToString("x2");
			}

			String sourceUDH = this.GetPayloadUDH(aPartNO - 1, aUDH);
		    // The caller's own length octet is dropped, its elements are appended, and a new total
		    // length octet is written in front.
		    result = result + Utils.Copy(sourceUDH, 2, ((sourceUDH == null ? 0 : sourceUDH.Length) - 2));
		    return (result.Length/2).ToString("x2") + result;
		}

		/// <summary>
		/// Shortens a part of the encoded text that starts at start so that it does not end in an
		/// escape (at most two are dropped): an escaped character always stays in one part.
		/// </summary>
		private static int KeepEscapesWhole(string content, int start, int length)
		{
			for (int i = 0; i < 2 && start + length <= content.Length && content[start + length - 1] == 0x1b; i++)
				length--;
			return length;
		}

		/// <summary>
		/// The characters of the encoded content, from start, that one part holds beside a header of
		/// udhl octets.
		/// </summary>
		private int PartLength(string content, int start, int udhl)
		{
			switch (Encoding) {
			case EncodingEnum.et8BitHexadecimal :
			case EncodingEnum.etWAPClientBookmarks :
				return 280 - (udhl * 2);
			case EncodingEnum.etUCS2Text :
				return (140 - udhl) / 2;
			case EncodingEnum.etISO88591 :
			case EncodingEnum.etISO88595 :
			case EncodingEnum.etISO88598 :
				// one octet a character
				return 140 - udhl;
			default :
				// 7-bit packing fits 8/7 as many characters as octets, for example
				// (140 - 6) * 8 / 7 = 153; an escaped character is never split.
				return KeepEscapesWhole(content, start, (140 - udhl) * 8 / 7);
			}
		}

		private String GetMultipartSAR(int aID, int aCount, int aPartNO)
		{
			// example: 020C0002 5F6F 020E0001 02 020F0001 01
			string result = "020c0002" + aID.ToString ("x4");
			// Each entry is tag, two-byte length, then value. Count and number are one byte each,
			// so values above 255 do not fit.
			result += "020e" + "0001" + aCount.ToString ("x2");
			result += "020f" + "0001" + aPartNO.ToString ("x2");
			return result;
		}

		/// <summary>
		/// Creates a message from the given content and splits it into parts with the given method.
		/// </summary>
		protected internal MultipartMessage (SMSCencoder Owner, SplitMethodEnum aSplitMethod,
			string aContent, string aUDH, EncodingEnum aEncoding, bool aReference8Bit, string ExtendedParameters) : base(Owner)
		{
			ParamDictionary m_pair = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));

			FEncodingOptions = 0;
			// encoding option specified by application
			if (m_pair.IsDefined ("smpp.smsc-encoding")) {
				// The options are bit flags for UnicodeToSMSCEncoding. IA5 (0x10) is used when no
				// encoding is named, and an unrecognised name sets no flag.
				if (Utils.Lowercase (m_pair.Get ("smpp.smsc-encoding", "")) == "ia5") FEncodingOptions |= 0x10;
				else if (Utils.Lowercase (m_pair.Get ("smpp.smsc-encoding", "")) == "iso-8859-1") FEncodingOptions |= 0x20;
				else if (Utils.Lowercase(m_pair.Get ("smpp.smsc-encoding", "")) == "hp-roman-8") FEncodingOptions |= 0x40;
			} else {
				FEncodingOptions |= 0x10;
			}

			// Content keeps the caller's text; ToParts splits its SMSC-encoded form.
			FContent = aContent ?? "";

			if (aUDH != null) FUDH = aUDH;
			else FUDH = "";

			FMethod = aSplitMethod;
			FEncoding = aEncoding;
			FReference8Bit = aReference8Bit;

			// Parts are built as soon as the message is constructed. Any later change to
			// Reference8Bit rebuilds them.
			ToParts();

			m_pair = null;
		}

		/// <summary>
		/// Creates a message with the given number of empty parts, to be filled and assembled.
		/// </summary>
		protected internal MultipartMessage (SMSCencoder Owner, int aPartsNO, EncodingEnum aEncoding) : base(Owner)
		{
			FEncoding = aEncoding;
			FParts.Clear();
			for (int i = 0; i < aPartsNO; i++) {
				// The empty parts are placeholders that ClassifyAndComplete overwrites by index.
				FParts.Add(new MessagePart("", ""));
			}
		}

		/// <summary>
		/// "Compile" itself.
		/// </summary>
		protected internal override void ToParts()
		{
			FParts.Clear ();
			string Content = FContent;
			switch (FEncoding) {
				case EncodingEnum.et7BitText:
				case EncodingEnum.et8BitText:
				case EncodingEnum.etASCIIText:
				case EncodingEnum.etEMSText:
					// smsc specific encoding needed..
					Content = EncodeGSM.UnicodeToSMSCEncoding(FContent, FEncodingOptions, TGSMAlphabet.gsmaExtended);
					break;
			}
			// Only the first part's UDH decides whether a split is needed.
			if (IsSplitNeeded (GetPayloadUDH (0, FUDH), Content, this.Encoding)) {
				int messageID;
				int realContentLength;
				switch (FMethod) {
					case SplitMethodEnum.smUDH :
						if (Reference8Bit) {
							// GSM 03.40, 8 bit reference
							messageID = FOwner.Get8BitMessageID ();
						} else {
							// GSM 03.40, 16 bit reference
							messageID = FOwner.Get16BitMessageID ();
						}

						int partNO =0;
						int originalLength = 0;
						int actualLength = 0;

						// First calculate total payload size.
						partNO = 0;
						while (true) {
							String pureUDH = GetPayloadUDH (partNO, FUDH);
							// A count of 0 is used only to measure the header size. The real count
							// is known only after this loop.
							String fullUDH = GetMultipartUDH (messageID, 0, partNO + 1, Reference8Bit, pureUDH);
							originalLength = (fullUDH == null ? 0 : fullUDH.Length) / 2;
							// measured as the parts are cut below
							realContentLength = PartLength(Content, actualLength, originalLength);

							actualLength += realContentLength;
							partNO++;

							// The loop always produces at least one part, and runs until the
							// summed capacity covers the content.
							if (actualLength >= Content.Length) break;
						}

						// OK, now build content parts
						actualLength = 0;
						for (int i = 0; i <= partNO - 1; i++) {
							string pureUDH = GetPayloadUDH(i, FUDH);
							string fullUDH = GetMultipartUDH (messageID, partNO, i + 1, Reference8Bit, pureUDH);

							originalLength = (fullUDH == null ? 0 : fullUDH.Length) / 2;
							realContentLength = PartLength(Content, actualLength, originalLength);

							// refine segments
							string EMIParams = "";
							string Segment = Utils.Copy (Content, actualLength, realContentLength);
							actualLength += realContentLength;

							switch (FEncoding) {
								case EncodingEnum.et7BitText :
								case EncodingEnum.et8BitText :
								case EncodingEnum.etASCIIText :
								case EncodingEnum.etEMSText :
									Segment = EncodeGSM.SMSCEncodingToUnicode(Segment, FEncodingOptions, TGSMAlphabet.gsmaExtended);
						    		break;
							}

							FParts.Add (new MessagePart(fullUDH, Segment, EMIParams));
						}
						break;
					case SplitMethodEnum.smSMPPsar :
						// We will take segments as we will pass them to SMSC.
						messageID = FOwner.Get16BitMessageID ();

						// First calculate total payload size.
						int currentPartNumber = 0;
						int currentMessageContentStart = 0;
						int udhl = 0;
						while (true) {
							string pureUDH = GetPayloadUDH (currentPartNumber, FUDH);
							string fullUDH = GetMultipartUDH (messageID, 0, currentPartNumber + 1, Reference8Bit, pureUDH);

							udhl = (fullUDH == null ? 0 : fullUDH.Length) / 2;

							// measured as the parts are cut below
							currentMessageContentStart += PartLength(Content, currentMessageContentStart, udhl);
							currentPartNumber++;

							if (currentMessageContentStart >= Content.Length) break;
						}

						// OK, now build content parts
						currentMessageContentStart = 0;
						// The loop runs over all currentPartNumber parts.
						int partCount = currentPartNumber - 1;
						for (int i = 0; i <= partCount; i++) {
							string pureUDH = GetPayloadUDH(i, FUDH);
							string fullUDH = pureUDH;
							// udhl stays the header measured above, which already counted the
							// concatenation header and the caller's elements.

							// Part order travels in SAR TLVs, not in the UDH, so the UDH here
							// holds only the caller's elements.
							string EMIParams = "smpp.tlvs=" + GetMultipartSAR (messageID, currentPartNumber, i + 1);
							int segmentLength = PartLength(Content, currentMessageContentStart, udhl);
							string Segment = Utils.Copy (Content, currentMessageContentStart, segmentLength);
							currentMessageContentStart += segmentLength;

							switch (FEncoding) {
								case EncodingEnum.et7BitText :
								case EncodingEnum.et8BitText :
								case EncodingEnum.etASCIIText :
								case EncodingEnum.etEMSText :
									Segment = EncodeGSM.SMSCEncodingToUnicode(Segment, FEncodingOptions, TGSMAlphabet.gsmaExtended);
							    		break;
							}

							FParts.Add (new MessagePart(fullUDH, Segment, EMIParams));
						}
						break;
					case SplitMethodEnum.smSMPPpayload :
						// Segment payload limitations according to the specs.
						switch (Encoding) {
							case EncodingEnum.et8BitHexadecimal :
							case EncodingEnum.etWAPClientBookmarks :
								realContentLength = 131070;
								break;
							case EncodingEnum.etUCS2Text :
								realContentLength = 32767;
								break;
							default :
								realContentLength = 65535;
								break;
						}

						// First calculate total payload size.
						currentPartNumber =  Content.Length / realContentLength;
						// Any remainder adds a part, for example 70000 characters with a 65535
						// limit gives 2 parts.
						if ((Content.Length % realContentLength) > 0) currentPartNumber++;

						// OK, now build content parts
						partCount = currentPartNumber - 1;
						for (int i = 0; i <= partCount; i++) {
							string Segment = Utils.Copy (Content, i * realContentLength, realContentLength);

							// The tag is followed by a 4-hex-digit length and then the payload
							// bytes in hex.
							string EMIParams = "smpp.tlvs=" + "0424";
							byte[] payload = null;

							switch (Encoding) {
								case EncodingEnum.et7BitText:
								case EncodingEnum.et8BitText:
								case EncodingEnum.etASCIIText:
								case EncodingEnum.etEMSText:
									payload = ExtractSM.StrToBin(Segment);
						    		break;
								case EncodingEnum.etUCS2Text :
									payload = ExtractSM.WideStringToBin(Segment);
						    		break;
								case EncodingEnum.et8BitHexadecimal:
								case EncodingEnum.etWAPClientBookmarks:
									payload = ExtractSM.HexStrToBin(Segment);
						    		break;
							}

							EMIParams += (Enumerable.Count(payload)).ToString ("X4");
							for (int j = 0; j < payload.Length; j++) {
								EMIParams += payload[j].ToString ("X2");
							}

							// The content is empty because the whole segment travels in EMIParams.
							FParts.Add (new MessagePart (GetPayloadUDH (i, FUDH), "", EMIParams));
						}

						break;
				}
			} else {
				// No segmentation, no special needs, short message
				string Segment = Content;
				switch (FEncoding) {
					case EncodingEnum.et7BitText :
					case EncodingEnum.et8BitText :
					case EncodingEnum.etASCIIText :
					case EncodingEnum.etEMSText :
						Segment = EncodeGSM.SMSCEncodingToUnicode(Segment, FEncodingOptions, TGSMAlphabet.gsmaExtended);
				    		break;
				}

				FParts.Add (new MessagePart(GetPayloadUDH (0, FUDH), Segment));
			}
		}

		/// <summary>
		/// Parses into more high level fields.
		/// </summary>
		protected internal override void FromParts()
		{
			// The content is concatenated in list order, and only the UDH of the first part is
			// kept.
			FContent = "";
			for (int i = 0; i < FParts.Count; i++) {
				FContent += FParts[i].Content;
			}

			if (FParts[0].UDH != null) FUDH = FParts[0].UDH;
			else FUDH = "";
		}

		/// <summary>
		/// Changes the Reference8Bit property of the MultipartMessage Object.
		/// </summary>
		protected internal void SetReference8Bit(bool value)
		{
			FReference8Bit = value;
			// Setting this property rebuilds all parts and consumes a new message ID.
			ToParts();
		}

		/// <summary>
		/// Returns the individual MessagePart Objects inside the MultipartMessage Object.
		/// </summary>
		public MessagePart[] Parts
		{
			get { return GetMessageParts(); }
		}

		/// <summary>
		/// Returns the SMS concatenation method used in this MultipartMessage.
		/// </summary>
		public SplitMethodEnum Method
		{
			get { return FMethod; }
		}

		/// <summary>
		/// Returns the SMS Content used in this MultipartMessage.
		/// </summary>
		public string Content
		{
			get { return FContent; }
		}

		/// <summary>
		/// Returns the SMS UDH (User Data Header) used in this MultipartMessage.
		/// </summary>
		public string UDH
		{
			get { return FUDH; }
		}

		/// <summary>
		/// Returns the content encoding used in this MultipartMessage.
		/// </summary>
		public EncodingEnum Encoding
		{
			get { return FEncoding; }
		}

		/// <summary>
		/// If the value is <list type="bullet"><item><term>TRUE</term><description>Uses only 8 bit reference numbers.</description></item>
		/// <item><term>FALSE</term><description>Uses 16 bit reference numbers.</description></item></list>
		/// </summary>
		public bool Reference8Bit
		{
			get { return FReference8Bit; }
			set { SetReference8Bit(value); }
		}
	}
}
