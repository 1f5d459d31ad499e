using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using smsce.SMS;
using meldetec;
using System.Collections.Generic;

namespace smsce
{
	/// <summary>
	/// Represents an entry in the stored message queue.
	/// </summary>
	struct PartEntry
	{
		/// <summary>
		/// Content stays null until this part has arrived. AddMessageToDecode uses that null to
		/// detect missing parts.
		/// </summary>
		internal string Content;
		internal string UDH;
	}

	/// <summary>
	/// Represents an item in the stored message queue.
	/// </summary>
	class CacheEntry
	{
		public CacheEntry(int count)
		{
			// The array length is fixed by the part count of the first part that arrives for a
			// key. Later parts with a higher number are rejected.
			Parts = new PartEntry[count];
		}

		internal PartEntry[] Parts;
	}

	/// <summary>
	/// The <see cref="SMSCencoder"/> class implements basic operations for encoding and
	/// decoding messages and generating Service Indication (WBXML) messages.
	/// Use this class to parse and encode text messages and additionaly WAP-Related
	/// content.
	/// </summary>
	[Guid("DDE6EDF7-1779-40b4-BB13-460AC5B2EF06"),
	 ClassInterface(ClassInterfaceType.None),
	 DesignTimeVisible(true),
	 ToolboxItem(true),
	 ToolboxBitmap (typeof(SMSCencoder), "SMSCencoder"),
	 Description("SMS content encoder of SMSC client .NET library."),
	 ComVisible(true)]
	public class SMSCencoder : Component, ISMSCencoder
	{
		/// <summary>
		/// The key is the reference number plus the non-empty destination and originator. Each
		/// value is a CacheEntry, removed once it is assembled.
		/// </summary>
		private Dictionary<string, object> insplitted;	// Stored MT message entries, holded within the object, pending assembly

		private int F8BitMessageID;
		private int F16BitMessageID;

		/// <summary>
		/// Default message ID assignments: 16 bit id
		/// </summary>
		internal const bool D8BITREFERENCE = false;

		/// <summary>
		/// Refines a raw stored message queue to process it for output.
		/// </summary>
		private EncodedMessage ClassifyAndComplete(CacheEntry ce, EncodingEnum Encoding)
		{
			// A queue with exactly one part is passed through without assembly. Any other count is
			// concatenated in part order.
			EncodedMessage Result = null;

			// Is it a simple message, or a multipart concatenation payload?
			if (Enumerable.Count(ce.Parts) != 1) {
				// Multipart message
				MultipartMessage mpm = new MultipartMessage(this, Enumerable.Count(ce.Parts), Encoding);
				for (int i = 0; i < Enumerable.Count(ce.Parts); i++) {
					// The UDH and content are copied index for index, so the part numbers received
					// decide the concatenation order.
					mpm.FParts[i].FUDH = ce.Parts[i].UDH;
					mpm.FParts[i].FContent = ce.Parts[i].Content;
				}
				mpm.FromParts();
				Result = mpm;
			} else {
				// Simple message
				Result = new NoDecodingNeededMessage(this);
			}

			return Result;
		}


		/// <summary>
		/// Returns the next available 8-bit Message ID.
		/// </summary>
		protected internal int Get8BitMessageID()
		{
			// The ID counts 0..255 and then wraps to 0. Values read after 256 messages therefore
			// repeat.
			int Result = F8BitMessageID;
			if (F8BitMessageID == 255) {
				F8BitMessageID = 0;
			} else {
				F8BitMessageID++;
			}

			return Result;
		}

		/// <summary>
		/// Returns the next available 16-bit Message ID.
		/// </summary>
		protected internal int Get16BitMessageID()
		{
			// The ID wraps from 65535 to 0, which keeps it within the four hex digits used by the
			// 16-bit reference.
			int Result = F16BitMessageID;
			if (F16BitMessageID == 65535) {
				F16BitMessageID = 0;
			} else {
				F16BitMessageID++;
			}

			return Result;
		}

		/// <summary>
		/// Constructor for the SMSCencoder class.
		/// </summary>
		public SMSCencoder()
		{
			insplitted = new Dictionary<string, object>();
		}

		/// <summary>
		/// <p>Parse one mobile terminated message part or a whole mobile terminated
		/// message.</p>
		/// </summary>
		/// <param name="Destination">This field should be the ultimate destination of the message. This should
		/// typically be the cellular number of the recipient phone. If used, the Destination field must
		/// accompany the message parts with exactly the same field. This field is usually routing data
		/// to route the message across several networks and reach the final recipient phone.
		/// If your solutions contains at most one message provider and one message recipient network this
		/// field can be empty in all message parts.</param>
		/// <param name="Originator">This field should be used to identify the origin of the message. This field should follow standard cellular
		/// phone number conventions. This must be the same in all message parts to send the same
		/// message.</param>
		/// <param name="Content">Message content.</param>
		/// <param name="UDH">Hexadecimal data of UDH field.</param>
		/// <param name="Encoding">Message content encoding.</param>
		/// <param name="ExtendedParameters">Some protocols like SIM Toolkit or SMPP require additional
		/// properties to be defined around the typical attributes of a Message Part.</param>
		public EncodedMessage AddMessageToDecode(string Destination, string Originator, string Content,
			string UDH, EncodingEnum Encoding, string ExtendedParameters)
		{
			// process emi encapsulated params
			string m_key;
			bool m_complete = false;
			bool m_allparts;
			EncodedMessage m_result = null;
			string m_udh = "";
			int m_partnumber = 1;
			int m_partcount = 1;
			int sarReferenceNumber = 0;
			// A UDH of at most 4 hex characters (2 octets) with no extended parameters cannot hold
			// a concatenation element. It is passed through at once.
			if (((UDH == null ? 0 : UDH.Length) <= 4) && (ExtendedParameters == "")) {
				// no decoding needed
				return new NoDecodingNeededMessage (this);
			}

			ParamDictionary m_pair = new ParamDictionary(ExtendedParameters);
			if (m_pair.IsDefined ("smpp.tlvs")) {
				byte[] TLVs = ExtractSM.HexStrToBin (m_pair.Get ("smpp.tlvs", ""));
				int pos = 0;
				int sarCount = 0;
				int tag = 0;
				byte[] b = null;
				// SAR values from SMPP TLVs take priority. Decoding counts as complete only when
				// all three SAR tags were found.
				while (ReadTLV(TLVs, ref pos, ref tag, ref b)) {
					switch (tag) {
					case 0x020C:
						if (b != null && b.Length >= 2) {
							// The reference number is big-endian across two bytes, for example 5F
							// 6F gives 0x5F6F = 24431.
							sarReferenceNumber = b[0] * 0x100 + b[1];
							sarCount++;
						}
						break;
					case 0x020E:
						if (b != null && b.Length >= 1) {
							m_partcount = b[0];
							sarCount++;
						}
						break;
					case 0x020F:
						if (b != null && b.Length >= 1) {
							m_partnumber = b[0];
							sarCount++;
						}
						break;
					}
				}
				m_complete = (sarCount == 3);
			}

			// clean up..
			m_pair = null;

			// correction pattern 1 (SMPP 3specification)
			if (!m_complete) {
				// The first UDH octet is the header length. The loop walks information elements as
				// id, length, data, all in hex pairs, up to the header end; the elements other than
				// the concatenation element are kept.
				int len = Utils.HexToIntDef (Utils.Copy (UDH, 0, 2), -1);
				int ofs = 2;
				while (ofs < len * 2) {
					int lead = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 0, 2), -1);
					int size = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 2, 2), -1);

					// Element id 00 is concatenation with an 8-bit reference. The bytes are laid
					// out as ref, count, number, for example "0003" "2A" "03" "01" is part 1 of 3
					// with reference 42.
					if (lead == 0) {
						// it's concatenation (8 bit ref)
						sarReferenceNumber = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 4, 2), 0);
						m_partcount = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 6, 2), 0);
						m_partnumber = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 8, 2), 0);
						m_complete = true;
						ofs += (size + 2) * 2;
						continue;
					}

					// Element id 08 has a two-byte reference, so count and number sit two hex
					// characters further on than for id 00.
					if (lead == 8) {
						// it's concatenation (16 bit ref)
						sarReferenceNumber = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 4, 4), 0);
						m_partcount = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 8, 2), 0);
						m_partnumber = Utils.HexToIntDef (Utils.Copy (UDH, ofs + 10, 2), 0);
						m_complete = true;
						ofs += (size + 2) * 2;
						continue;
					}

					// Elements that are not concatenation elements are collected so the UDH can be
					// rebuilt without them.
					m_udh += Utils.Copy (UDH, ofs, (size + 2) * 2);
					ofs += (size + 2) * 2;
				}
			}

			// part number and count must describe a valid position
			if (m_partcount < 1 || m_partnumber < 1 || m_partnumber > m_partcount) {
				// A count or number of 0, or a number above the count, cannot be placed in a
				// queue. Such input is passed through undecoded.
				return new NoDecodingNeededMessage (this);
			}

			// construct cache key
			m_key = Utils.IntToStr (sarReferenceNumber);
			// Empty destination or originator fields are left out of the key, so parts must agree
			// on them to meet in the same queue.
			if (Destination != "") m_key = m_key + "_" + Destination;
			if (Originator != "") m_key = m_key + "_" + Originator;

			// get queue
			CacheEntry m_queue;
			if (insplitted.ContainsKey (m_key)) {
				m_queue = ((CacheEntry)(insplitted[m_key]));
				// The queue was sized by an earlier part. A higher part number would index past
				// the array.
				if (m_partnumber > m_queue.Parts.Length) {
					return new NoDecodingNeededMessage (this);
				}
			} else {
				m_queue = new CacheEntry (m_partcount);
				insplitted[m_key] = m_queue;
			}

			// associate content and UDH
			if (m_udh.Length > 0) {
				// The length octet is put back in front of the remaining elements, for example 6
				// hex characters give the prefix "03".
				m_queue.Parts [m_partnumber - 1].UDH = (m_udh.Length / 2).ToString ("x2") + m_udh;
			} else {
				m_queue.Parts [m_partnumber - 1].UDH = "";
			}

			// A duplicate part number overwrites the earlier content in that slot.
			m_queue.Parts [m_partnumber - 1].Content = Content;

			// check for message completeness
			m_allparts = true;

			for (int i = 0; i < Enumerable.Count (m_queue.Parts); i++) {
				if (m_queue.Parts [i].Content == null) {
					m_allparts = false;
					break;
				}
			}

			// A queue is assembled when every slot is filled. It is also assembled when no
			// concatenation data was found, so that case never waits for more parts.
			if ((m_allparts) || (!m_allparts && !m_complete)) {
				// refine segments
				m_result = ClassifyAndComplete (m_queue, Encoding);

				// queue processed - remove it
				if (m_result != null) insplitted.Remove (m_key);
			} else {
				// A null result means more parts are still expected and stay cached under the key.
				m_result = null;
			}

			return m_result;
		}

		/// <summary>
		/// Construct a <see cref="MultipartMessage"/> from any length content that
		/// will be encoded using the given <see cref="EncodingEnum"/>.
		/// </summary>
		/// <param name="Method">Split method to use to send the message.</param>
		/// <param name="Content">Message content.</param>
		/// <param name="UDH">Hexadecimal data of UDH field.</param>
		/// <param name="Encoding">Message content encoding.</param>
		/// <param name="ExtendedParameters">Some protocols like SIM Toolkit or SMPP require additional
		/// properties to be defined around the typical attributes of a Message Part.</param>
		public MultipartMessage EncodeMultipartMessage(SplitMethodEnum Method, string Content,
			string UDH, EncodingEnum Encoding, string ExtendedParameters)
		{
			return new MultipartMessage(this, Method, Content, UDH, Encoding, false, ExtendedParameters);
		}

		/// <summary>
		/// Encodes a HREF, an optional title and an optional SIID to Service Indication (WBXML) format.
		/// SIID is an arbitrary non-printable ISO/IEC 8859-1 (ISO Latin 1) string which is at maximum 28 octets long. This SIID MUST
		/// can be used to specifiaclly identify the sender of the message.
		/// </summary>
		public WAP.ServiceIndicationMessage EncodeServiceIndicationMessage(string HREF, string Title, string SIID)
		{
			return new WAP.ServiceIndicationMessage(this, HREF, Title, SIID);
		}

		private bool ReadTLV(byte[] TLVs, ref int pos, ref int Tag, ref byte[] Value)
		{
			int size;
			bool result = false;
			// At least 4 bytes are needed for the tag and length, both big-endian 16-bit values.
			if (pos >= 0 && pos + 4 <= (TLVs == null ? 0 : TLVs.Length)) {
				Tag = TLVs[pos] * 0x100 + TLVs[pos + 1];
				pos += 2;
				size = TLVs[pos] * 0x100 + TLVs[pos + 1];
				pos += 2;
				// A declared length past the buffer end moves pos to the end, so the caller's loop
				// stops instead of reading the same TLV again.
				if (pos + size > TLVs.Length) {
					pos = TLVs.Length;
					return false;
				}
				Utils.SetLength(ref Value, size);
				Value = Utils.Copy (TLVs, pos, size);
				pos += size;
				result = true;
			}
			return result;
		}
	}
}
