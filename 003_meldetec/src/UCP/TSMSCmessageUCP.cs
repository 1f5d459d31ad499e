/*
 * Builds and parses UCP (EMI) frames in the byte buffer Contents inherited from TSMSCmessage. A
 * frame is STX, a 14-character header, slash-terminated parameters, a two-digit hex checksum and
 * ETX. Most Encode methods follow one order: clear Contents, write STX and the header with a 00000
 * length placeholder, append parameters, patch the length with UpdateLength, then append the
 * checksum from CheckSum and ETX. Decode methods first run GetHeader, which leaves a cursor at
 * offset 15, then walk the fields with GetParam in a fixed positional order, so every skipped
 * field still needs its own GetParam call. Message text and the extended-service (XSer) field
 * travel as hex strings converted through ExtractSM and EncodeGSM.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.UCP
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal class TSMSCmessageUCP
		: TSMSCmessage
	{
		/// <summary>
		/// Set only by the parameterless DecodeSubmitRspMsg, from the time text after the colon in
		/// a positive acknowledgement's system message; left untouched when that text is empty.
		/// </summary>
		protected internal DateTime FTimeStamp;
		/// <summary>
		/// Whole system message of the last submit response decoded by the parameterless
		/// DecodeSubmitRspMsg, including any colon-separated time.
		/// </summary>
		protected internal string FSystemMessage;
		/// <summary>
		/// ASCII STX opens every frame at Contents[0], the one byte CheckSum leaves out.
		/// </summary>
		internal const int stx = 0x2;
		internal const int etx = 0x3;
		/// <summary>
		/// ASCII '/', written after every header field and every parameter including the last, and
		/// the byte GetParam scans for to find a field's end.
		/// </summary>
		internal const int sep = 0x2F;
		/// <summary>
		/// STX plus "TT/LLLLL/O/OT/" is 1 + 14 = 15 bytes, which is where GetHeader leaves its
		/// cursor.
		/// </summary>
		internal const int HEADERSIZE = 15;
		/// <summary>
		/// Sums every byte from index 1 to the end and keeps the low 8 bits, so STX is excluded but
		/// the length digits are included. Callers must therefore run UpdateLength first, then
		/// append the result as two hex characters before ETX; bytes summing to 0x3A5 give "A5".
		/// </summary>
		protected internal int CheckSum()
		{
			int result;
			var sum_ = 0;
			int n = ((this.Contents != null)?this.Contents.Length:0) - 1;
			for ( result = 1; result <= n; result++ ) sum_ += this.Contents[result];

			return sum_ & 0xFF;
		}

		/// <summary>
		/// Reads a ddMMyyHHmm or ddMMyyHHmmss string by fixed positions 1, 3, 5, 7, 9 and 11
		/// through GetFromText and adds 2000 to the two-digit year. An empty string gives
		/// DateTime.MinValue. Pieces that StrToIntDef cannot parse become 0, and a 0 day or month
		/// makes the DateTime constructor throw ArgumentOutOfRangeException.
		/// </summary>
		protected internal DateTime TimeStrToDateTimeUCP(string ATimeStr)
		{
			DateTime result;
			if ( ATimeStr == "" ) result = DateTime.MinValue;
			else result = new DateTime(2000 + GetFromText(5, ATimeStr), GetFromText(3, ATimeStr), GetFromText(1, ATimeStr), GetFromText(7, ATimeStr), GetFromText(9, ATimeStr), GetFromText(11, ATimeStr), 0);

			return result;
		}

		/// <summary>
		/// Gives 10 characters (ddMMyyHHmm) or, with Seconds, 12 (ddMMyyHHmmss). The submit
		/// delivery and validity fields use the short form; the SCTS-style stamps and SubstVars use
		/// the long one.
		/// </summary>
		protected internal string DateTimeToTimeStrUCP(DateTime ADateTime, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Seconds)
		{
			string result;
			if ( Seconds ) result = ADateTime.ToString("ddMMyyHHmmss");
			else result = ADateTime.ToString("ddMMyyHHmm");

			return result;
		}

        /// <summary>
        /// Packs the originator text through ExtractSM.BinCompose and prefixes its hex with two hex
        /// digits giving the number of hex characters that follow. Five packed bytes therefore give
        /// "0A" plus ten hex digits. Callers flag such originators with OTOA 5039.
        /// </summary>
        protected internal string EncodeAlphaNumericOriginator(string Originator)
        {
            int udhl = default;
            byte[] bin = ExtractSM.BinCompose(null, ExtractSM.StrToBin(Originator), true, ref udhl);
            int n = 2 * (((bin != null) ? bin.Length : 0));
            return Utils.IntToHex(n, 2) + ExtractSM.BinToHexStr(bin);
        }

        /// <summary>
        /// Reverses the packing. The first byte is taken as a septet count, capped at what the
        /// remaining hex can hold, and BinSplit unpacks the bytes after it; characters are then
        /// collected up to the first zero byte. Example: a 12-character input leaves 10 hex digits,
        /// so the cap is 10 / 2 * 8 / 7 = 5 septets, which also clamps the 0x0A written by
        /// EncodeAlphaNumericOriginator.
        /// </summary>
        protected internal string DecodeAlphaNumericOriginator(string Originator)
        {
            byte[] bin = ExtractSM.HexStrToBin(Originator);
            byte[] pdu = default, data = default;
            int septets = bin[0];
            if (septets > (((Originator != null) ? Originator.Length : 0) - 2) / 2 * 8 / 7) septets = ((((Originator != null) ? Originator.Length : 0) - 2) / 2 * 8 / 7);
            ExtractSM.BinSplit(Utils.Copy(bin, 1, ((bin != null) ? bin.Length : 0) - 1), true, false, septets, ref pdu, ref data);
            int i;
            string result = "";
            int n = ((data != null) ? data.Length : 0) - 1;
            for (i = 0; i <= n; i++)
            {
                // A zero byte ends the text, so padding left by the unpacking is dropped.
                if (data[i] == 0) break;
                result += new string((Char)data[i], 1);
            }

            return result;
        }

        /// <summary>
        /// Turns a dotted four-part host into twelve digits, each part zero-padded to three,
        /// followed by the port padded to four. Parts 1, 2, 3 and 4 with port 80 give
        /// "0010020030040080". An empty Host yields an empty string. Fewer than four parts, or a
        /// non-numeric part, makes the indexing or int.Parse throw.
        /// </summary>
        protected internal string EncodeHostPort(string Host, int Port)
        {
            string[] host;
            string result = "";
            host = Host.Split('.');
            if (Host != "")
            {
                result = PadNumber(int.Parse(host[0]), 3, '0') + PadNumber(int.Parse(host[1]), 3, '0') + PadNumber(int.Parse(host[2]), 3, '0') + PadNumber(int.Parse(host[3]), 3, '0');
                result += PadNumber(Port, 4, '0');
            }

            return result;
        }
		
		/// <summary>
		/// Replaces only the {scts} token, with the current local time in 12-digit form; all other
		/// text passes through unchanged.
		/// </summary>
		protected internal string SubstVars(string source)
		{
			return source.Replace("{scts}", DateTimeToTimeStrUCP(DateTime.Now, true));
		}

		/// <summary>
		/// Reads one XSer entry at the 1-based cursor pos: two hex digits for the type TT, two for
		/// the data length DL in bytes, then 2 * DL hex digits decoded into DD. It advances pos
		/// past the whole entry. Once fewer than two characters remain, it returns false and leaves
		/// the outputs alone. Example: "020118" read from pos 1 gives TT 2, DL 1, DD {0x18} and
		/// leaves pos at 7.
		/// </summary>
		protected internal bool GetTypeOfService(string xser, ref int pos, ref int TT, ref byte[] DD)
		{
			int DL;
			bool result = false;
			if ( pos < (xser != null?xser.Length:0) )
			{
				TT = Convert.ToInt32(Utils.HexToIntDef(Utils.Copy(xser, pos - 1, 2), 0));
				pos += 2;
				DL = Convert.ToInt32(Utils.HexToIntDef(Utils.Copy(xser, pos - 1, 2), 0));
				pos += 2;
				DD = ExtractSM.HexStrToBin(Utils.Copy(xser, pos - 1, 2 * DL));
				pos += 2 * DL;
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Writes the header that follows STX: two-digit TRN, the 00000 placeholder that
		/// UpdateLength later overwrites, the O/R character and a two-digit OT, each followed by
		/// '/'. TRN and OT must stay within 0..99, since a third digit would move the length digits
		/// away from offsets 4..8.
		/// </summary>
		protected internal void AddHeader(int trn, char o_r, int ot)
		{
			AddAnsiString(trn.ToString("D2"));
            AddByte(sep);
            AddAnsiString("00000");
            AddByte(sep);
            AddByte((byte)o_r);
            AddByte(sep);
			AddAnsiString(ot.ToString("D2"));
            AddByte(sep);
		}

		/// <summary>
		/// Overwrites Contents[4..8], the placeholder from AddHeader, with len as five digits.
		/// Encoders pass Contents.Length + 1 because the buffer then holds STX plus everything up
		/// to the last '/'. Dropping STX and adding the two checksum characters still to come gives
		/// Length - 1 + 2; a 40-byte buffer yields "00041".
		/// </summary>
		protected internal void UpdateLength(int len)
		{
			string numstr = len.ToString("D5");
			this.Contents[4] = (byte)numstr[0];
			this.Contents[5] = (byte)numstr[1];
			this.Contents[6] = (byte)numstr[2];
			this.Contents[7] = (byte)numstr[3];
			this.Contents[8] = (byte)numstr[4];
		}

		/// <summary>
		/// Even an empty Param adds its separator, so blank fields keep every later field at its
		/// position.
		/// </summary>
		protected internal void AddParam(string Param)
		{
			AddAnsiString(Param);
            AddByte(sep);
		}

        protected internal void AddStringParam(string Param)
        {
            AddParam(Param);
        }

        protected internal void AddIntegerParam(int Param)
        {
            AddParam(Utils.IntToStr(Param));
        }
		
		/// <summary>
		/// Parses the header from offset 0. GetByte steps over STX and each separator, and
		/// GetAnsiString reads the fixed-width fields and advances pos, which ends at 15, the first
		/// parameter. A non-numeric TRN, LEN or OT comes back as -1. The skipped separator bytes
		/// are not checked.
		/// </summary>
		protected internal void GetHeader(ref int pos, ref int trn, ref int len, ref char o_r, ref int ot)
		{
            string str_ = default;

            pos = 0;
            _ = GetByte(ref pos);
            str_ = GetAnsiString(ref pos, 2);
            trn = Convert.ToInt32(Utils.StrToIntDef(str_, -1));
            _ = GetByte(ref pos);
            str_ = GetAnsiString(ref pos, 5);
            len = Convert.ToInt32(Utils.StrToIntDef(str_, -1));
            _ = GetByte(ref pos);
            o_r = Convert.ToChar(GetByte(ref pos));
            _ = GetByte(ref pos);
            str_ = GetAnsiString(ref pos, 2);
            ot = Convert.ToInt32(Utils.StrToIntDef(str_, -1));
            _ = GetByte(ref pos);
		}

		/// <summary>
		/// Scans from pos for the next '/' or the end of Contents, returns the text in between and
		/// moves pos one past the separator. Two adjacent separators give an empty string. At the
		/// end of the buffer the text runs to the last byte and pos moves one beyond it, so later
		/// calls read zero characters.
		/// </summary>
		protected internal void GetParam(ref int pos, ref string Param)
		{
			var sep_ = pos;
			while (true)
            {
                if (sep_ >= ((this.Contents != null) ? this.Contents.Length : 0)) break;
                if (this.Contents[sep_] == sep) break;
                sep_++;
            }
            Param = GetAnsiString(ref pos, sep_ - pos);
            pos = pos + 1;
		}

		/// <summary>
		/// Any value other than rtPositive or rtNegative yields the default char '\0'.
		/// </summary>
		protected internal char GetResponseId(TUCPResponseType ResponseType)
		{
			char result = default;
			switch ( ResponseType )
            {
                case TUCPResponseType.rtPositive:
                    result = 'A';
                    break;
                case TUCPResponseType.rtNegative:
                    result = 'N';
                    break;
			}

			return result;
		}

        protected internal override int GetHeaderSize()
        {
            return HEADERSIZE;
        }

		/// <summary>
		/// An unparseable TRN of -1 becomes 4294967295 after the cast to uint; GetMessageID casts
		/// it back to -1.
		/// </summary>
		protected internal uint GetHeaderTransactionNumber() {
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);

            return (uint)trn_;
		}

		/// <summary>
		/// LEN counts from the TRN through the checksum, so adding STX and ETX gives the whole
		/// frame size: a header with LEN 00041 means 43 bytes.
		/// </summary>
		protected internal override int GetMessageSize()
		{
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);

            return len_ + 2;
		}

		/// <summary>
		/// Only an 'R' in the O/R field counts as a response; 'O' and any other character are
		/// treated as a message.
		/// </summary>
		protected internal override TReceiveMessageClassEnum GetMessageClass() {
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
            TReceiveMessageClassEnum result;
            if (o_r_ == 'R') result = TReceiveMessageClassEnum.mtResponse;
            else result = TReceiveMessageClassEnum.mtMessage;

            return result;
		}

		/// <summary>
		/// Maps OT per direction. For responses: 51 submit, 52 and 53 both deliver, 55 query, 56
		/// delete, 60 login, and 01 or 31 alive. For messages: 01 and 52 are deliveries, 53 a
		/// status report, 31 an alive, 60 a login, and 57 and 58 map to the query and delete
		/// response types. Anything else is mtUnknown. The header is parsed here and again inside
		/// GetMessageClass.
		/// </summary>
		protected internal override TReceiveMessageTypeEnum GetMessageType()
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;

			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);

            TReceiveMessageTypeEnum result;
			if ( this.GetMessageClass() == TReceiveMessageClassEnum.mtResponse )
			{
				switch ( ot_ )
				{
					case 51:
						result = TReceiveMessageTypeEnum.mtSubmitRsp;
						break;
					case 52:
						result = TReceiveMessageTypeEnum.mtDeliverRsp;
						break;
					case 53:
						result = TReceiveMessageTypeEnum.mtDeliverRsp;
						break;
					case 55:
						result = TReceiveMessageTypeEnum.mtQueryRsp;
						break;
					case 56:
						result = TReceiveMessageTypeEnum.mtDeleteRsp;
						break;
					case 60:
						result = TReceiveMessageTypeEnum.mtLoginRsp;
						break;
					default:
						result = ((ot_ == 01) | (ot_ == 31))?TReceiveMessageTypeEnum.mtAliveRsp:TReceiveMessageTypeEnum.mtUnknown;
						break;
				}
			}
			else
			{
				switch ( ot_ )
				{
					case 51:
						result = TReceiveMessageTypeEnum.mtSubmit;
						break;
					case 52:
						result = TReceiveMessageTypeEnum.mtDeliver;
						break;
					case 53:
						result = TReceiveMessageTypeEnum.mtStatusReport;
						break;
					case 57:
						result = TReceiveMessageTypeEnum.mtQueryRsp;
						break;
					case 58:
						result = TReceiveMessageTypeEnum.mtDeleteRsp;
						break;
					case 60:
						result = TReceiveMessageTypeEnum.mtLogin;
						break;
					case 01:
						result = TReceiveMessageTypeEnum.mtDeliver;
						break;
					case 31:
						result = TReceiveMessageTypeEnum.mtAlive;
						break;
					default:
						result = TReceiveMessageTypeEnum.mtUnknown;
						break;
				}
			}
			return result;
		}

		protected internal uint GetMessageTransactionNumber()
		{
			return GetHeaderTransactionNumber();
		}

		protected internal override int GetMessageID()
		{
			return (int)GetHeaderTransactionNumber();
		}

		/// <summary>
		/// Returns the O/R character as a one-letter string, "O" or "R" for well-formed frames.
		/// </summary>
		protected internal string GetMessageOperationClass()
		{
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);

            return new string(o_r_, 1);
		}

		protected internal int GetMessageOperationType()
        {
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);

            return ot_;
		}

		protected internal TSMSCmessageUCP(TTCPClient aTCPClient) : base(aTCPClient)
		{
		}

        /// <summary>
        /// Rebuilds a frame from the hex PDU. After the PDU is loaded into Contents, the TRN digits
        /// go to offset 1, the first byte of BitConverter.GetBytes(Operation) to the O/R slot at
        /// offset 10, and two OT digits to offset 12. That first byte is the low byte on
        /// little-endian platforms, so Operation is a character code such as 'O'. The last three
        /// bytes, which in a complete frame are the old checksum and ETX, are then cut and replaced
        /// by a fresh length, checksum and ETX.
        /// </summary>
        protected internal void Update(int TransactionNumber, int Operation, int OperationType, string PDU)
        {
            this.Contents = ExtractSM.HexStrToBin(PDU);
            InsertChunk(System.Text.Encoding.ASCII.GetBytes(TransactionNumber.ToString("D2")), 2, 1);
            InsertChunk(BitConverter.GetBytes(Operation), 1, 10);
            InsertChunk(System.Text.Encoding.ASCII.GetBytes(OperationType.ToString("D2")), 2, 12);
            Utils.SetLength(ref this.Contents, ((this.Contents != null)?this.Contents.Length:0) - 3);
            UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
            AddAnsiString(Utils.IntToHex(CheckSum(), 2));
            AddByte(etx);
        }

		/// <summary>
		/// Builds an OT 60 login with twelve parameters: Originator, TON, NPI, the fixed "1", the
		/// password as hex, an empty field, "0100", three empty fields, the ucp.opid value (empty
		/// when absent) and a final empty field. DecodeLoginMsg reads the same positions back.
		/// </summary>
		protected internal void EncodeLoginMsg(uint TransactionNumber, string Originator, int TON, int NPI, string Password, string ExtendedParameters)
		{
			ParamDictionary parameters = new ParamDictionary(ExtendedParameters);

			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 60);
			AddStringParam(Originator);
			AddIntegerParam(TON);
			AddIntegerParam(NPI);
			AddStringParam("1");
			AddStringParam(ExtractSM.StrToHexStr(Password));
			AddStringParam("");
			AddStringParam("0100");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam(parameters.Get("ucp.opid", ""));
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
            AddByte(etx);

            parameters = (ParamDictionary)null;
		}

		/// <summary>
		/// A positive reply carries the system message after "A". A negative one carries the error
		/// code as at least two digits, then the system message. Any other response type writes
		/// only the id field.
		/// </summary>
		protected internal void EncodeLoginRespMsg(uint TransactionNumber, TUCPResponseType ResponseType, uint ErrorCode, string SystemMessage)
		{
			Utils.SetLength(ref this.Contents, 0);
            AddByte(stx);
			AddHeader((int)TransactionNumber, 'R', 60);
			AddParam(new string(GetResponseId(ResponseType), 1));

			switch ( ResponseType )
			{
				case TUCPResponseType.rtPositive:
					AddStringParam(SystemMessage);
					break;
				case TUCPResponseType.rtNegative:
					AddStringParam(ErrorCode.ToString("D2"));
					AddStringParam(SystemMessage);
					break;
			}

			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
            AddByte(etx);
		}

        /// <summary>
        /// Reads the fields in the order EncodeLoginMsg writes them. The fourth field is skipped,
        /// the fifth is decoded from hex into Password, and the remaining seven reads only move the
        /// cursor. A non-numeric TON or NPI becomes -1. ExtendedParameters is not assigned.
        /// </summary>
        protected internal void DecodeLoginMsg(ref string Originator, ref int TON, ref int NPI, ref string Password, ref string ExtendedParameters)
        {
            int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            string param_ = default;
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
            GetParam(ref pos_, ref Originator);
            GetParam(ref pos_, ref param_);
            TON = Convert.ToInt32(Utils.StrToIntDef(param_, -1));
            GetParam(ref pos_, ref param_);
            NPI = Convert.ToInt32(Utils.StrToIntDef(param_, -1));
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            Password = ExtractSM.HexStrToStr(param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
            GetParam(ref pos_, ref param_);
        }

		/// <summary>
		/// Builds an OT 51 submit in the fixed 31-field positional layout, writing unused fields
		/// empty so later fields keep their positions. Options bits drive the notification,
		/// delivery-time, validity and message-class fields. Encoding chooses MT, the bit count and
		/// the text form, and together with UserDataHeader it feeds the XSer field.
		/// ExtendedParameters values ucp.lpid, ucp.rpid, ucp.pr, ucp.otoa and ucp.xser are copied
		/// into their fields when present.
		/// </summary>
		protected internal void EncodeSubmitMsg(uint TransactionNumber, string Destination, string Originator, string Content, 
			TEncodingEnum Encoding, string UserDataHeader, int Options, DateTime DeliveryTime, DateTime ValidityPeriod, 
			bool IsServer, string NAdC, string ExtendedParameters) {
			int dcs = default;
			string msg_ = default, bits_ = default, pidi_ = default, dcss_ = default;
			int service ;
			ParamDictionary parameters = new ParamDictionary(ExtendedParameters);

			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 51);
			AddStringParam(Destination);
			// Alphanumeric originators are packed here and flagged further down with OTOA 5039.
			if ( IsAlphaNumeric(Originator) ) AddStringParam(EncodeAlphaNumericOriginator(Originator));
			else AddStringParam(Originator);
			AddStringParam("");
			// A status-report request writes "1" in this field and the notification type "7" two
			// fields later.
			if ( IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport) ) AddStringParam("1");
			else AddStringParam("");
			
            if ( IsServer ) AddStringParam(NAdC);
            else AddStringParam("");
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport) ) AddStringParam("7");
			else AddStringParam("");
			
            // "0539" is written whenever IsServer is true, and for clients only when a status
            // report is requested.
            if ( ( !IsServer) ? IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport) : true ) AddStringParam("0539");
			else AddStringParam("");
			
            AddStringParam("");
			AddStringParam("");
			AddStringParam(parameters.Get("ucp.lpid", ""));
			
            // The deferred-delivery pair is filled only when the absolute-delivery option is set
            // and DeliveryTime is not MinValue. Otherwise both fields stay empty, keeping later
            // positions aligned.
            if ( ( ( IsOptionSet(Options, TSubmitOptionEnum.soDeliveryTimeAbsolute) ) ? !DeliveryTime.Equals(DateTime.MinValue) : false ) )
			{
				AddStringParam("1");
				AddStringParam(DateTimeToTimeStrUCP(DeliveryTime, false));
			}
			else
			{
				AddStringParam("");
				AddStringParam("");
			}
			
            if ( ( ( IsOptionSet(Options, TSubmitOptionEnum.soValidityPeriodAbsolute) ) ? !ValidityPeriod.Equals(DateTime.MinValue) : false ) )
			{
				AddStringParam(DateTimeToTimeStrUCP(ValidityPeriod, false));
			}
			else
			{
                // A bare separator is an empty validity field, the same as AddStringParam("").
                AddByte(sep);
			}
			AddStringParam(parameters.Get("ucp.rpid", ""));
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			
            // MT 3 carries GSM-encoded text as hex with an empty bit count. MT 4 carries hex data
            // with NB = hex length / 2 * 8, so 140 hex characters give "560". An encoding outside
            // these cases leaves dcs at 0 and msg_ and bits_ null.
            switch ( Encoding )
			{
				case TEncodingEnum.et7BitText:
					dcs = 0x03;
					bits_ = "";
					msg_ = ExtractSM.StrToHexStr(EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended));
                    break;
				case TEncodingEnum.et8BitHexadecimal:
				case TEncodingEnum.etWAPPushOrMMS:
				    dcs = 0x04;
					msg_ = Content;
					bits_ = Utils.IntToStr(((msg_ != null)?msg_.Length:0) / 2 * 8);
					break;
				case TEncodingEnum.etUCS2Text:
				    dcs = 0x04;
					msg_ = ExtractSM.WideStringToHexStr(Content);
					bits_ = Utils.IntToStr(((msg_ != null)?msg_.Length:0) / 2 * 8);
                    break;
				// The ISO-8859 texts go out as 8-bit data, converted as the SMPP encoder does.
				case TEncodingEnum.etISO88591:
				case TEncodingEnum.etISO88595:
				case TEncodingEnum.etISO88598:
				    dcs = 0x04;
					// Only ISO-8859-1 goes through the GSM converter; for 8859-5 and 8859-8 the
					// Content string is hex-encoded directly.
					msg_ = ExtractSM.StrToHexStr(Encoding == TEncodingEnum.etISO88591 ? EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended) : Content);
					bits_ = Utils.IntToStr(((msg_ != null)?msg_.Length:0) / 2 * 8);
                    break;
			}

			AddIntegerParam(dcs);
			AddStringParam(bits_);
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam(parameters.Get("ucp.pr", ""));
			
            // For encodings other than the three listed, pidi_ stays null.
            switch ( Encoding )
			{
				case TEncodingEnum.et7BitText:
					pidi_ = "0";
					break;
				case TEncodingEnum.et8BitHexadecimal:
					pidi_ = "1";
					break;
				case TEncodingEnum.etUCS2Text:
					pidi_ = "1";
					break;
			}

			AddStringParam(pidi_);

			// The class field starts from the MT value: 3 gives "1" and 4 gives "0". The option
			// checks below run class 0 to class 3, so when several are set the highest wins; class
			// 1 and class 2 together give "2".
			switch ( dcs )
			{
				case 0x03:
					dcss_ = "1";
					break;
				case 0x04:
					dcss_ = "0";
					break;
			}

			if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0) )
                dcss_ = "0";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1) )
                dcss_ = "1";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2) )
                dcss_ = "2";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3) )
                dcss_ = "3";
			AddStringParam(dcss_);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			
            // OTOA is chosen in priority order: an explicit ucp.otoa, then 5039 for alphanumeric
            // originators, then 1139 for originators longer than five characters, otherwise empty.
            if ( parameters.IsDefined("ucp.otoa") ) AddStringParam(parameters.Get("ucp.otoa", ""));
            else if ( IsAlphaNumeric(Originator) ) AddStringParam("5039");
			else
			{
				if ( (( Originator != null )?Originator.Length:0) > 5 ) AddStringParam("1139");
                else AddStringParam("");
			}
			AddStringParam("");
			
            // A type 01 XSer entry is "01", the UDH length in bytes as two hex digits, then the
            // UDH itself; a 12-character UDH gives "0106" plus the UDH. An empty UDH adds no
            // entry.
            if ( UserDataHeader != "" ) msg_ = "01" + Utils.IntToHex(((UserDataHeader != null)?UserDataHeader.Length:0) / 2, 2) + UserDataHeader;
            else msg_ = "";
			
            // Value byte of the type 02 entry: 0, 4 or 8 for 7-bit, 8-bit and UCS2, and fixed
            // values for enum ordinals 3 to 6. Direct display ORs in 0x10, and the message-class
            // options OR in 0xF0 to 0xF3. Example: UCS2 with direct display gives 0x18, written as
            // "020118", which DecodeSubmitMsg reads back as UCS2 plus direct display.
            service = 0;
			switch ( (int)Encoding )
			{
				case (int)TEncodingEnum.et7BitText:
					service = 0;
					break;
				case (int)TEncodingEnum.et8BitHexadecimal:
					service = 4;
					break;
				case (int)TEncodingEnum.etUCS2Text:
					service = 8;
					break;
				case 3:
					service = 3;
					break;
				case 4:
					service = 6;
					break;
				case 5:
					service = 7;
					break;
				case 6:
					service = 0xF5;
					break;
			}

			if ( IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay) )
				service = service | 0x10;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0) )
				service = service | 0xF0;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1) )
				service = service | 0xF1;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2) )
				service = service | 0xF2;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3) )
				service = service | 0xF3;
			msg_ = msg_ + "0201" + Utils.IntToHex(service, 2);
			// ucp.xser is appended verbatim after the type 02 entry, so it must already be TT DL
			// DD hex.
			msg_ += parameters.Get("ucp.xser", "");
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);

			parameters = (ParamDictionary)null;
		}

		/// <summary>
		/// Decodes an OT 51 submit using the same 31-field layout. It stores the raw frame as hex
		/// under ucp.pdu and returns the updated parameter string in ExtendedParameters. Options is
		/// reset to 0 and rebuilt from the notification, delivery, validity and class fields and
		/// from the XSer type 02 byte. Encoding is not reset, so without a type 02 entry the
		/// caller's value decides how the message text is converted.
		/// </summary>
		protected internal void DecodeSubmitMsg(ref string Destination, ref string Originator, ref string Content, 
			ref TEncodingEnum Encoding, ref string UserDataHeader, ref int Options, ref DateTime DeliveryTime, 
			ref DateTime ValidityPeriod, ref string ExtendedParameters)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            string param_ = default, xser = default, contents = default;
			int service_ = default;

			byte[] data_ = default;
			ParamDictionary parameters = new ParamDictionary(ExtendedParameters);

            parameters.Set("ucp.pdu", ExtractSM.BinToHexStr(this.Contents));
			Options = 0;
			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref Destination);
			GetParam(ref pos_, ref Originator);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			// Any non-empty value in the fourth field counts as a status-report request.
			if ( param_ != "" ) SetOption(ref Options, TSubmitOptionEnum.soRequestStatusReport);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			// A non-empty eleventh field sets absolute delivery, and the next field is parsed into
			// DeliveryTime, which is MinValue when that field is empty.
			if ( param_ != "" ) SetOption(ref Options, TSubmitOptionEnum.soDeliveryTimeAbsolute);
			GetParam(ref pos_, ref param_);
			DeliveryTime = TimeStrToDateTimeUCP(param_);
			GetParam(ref pos_, ref param_);
			if ( param_ != "" ) SetOption(ref Options, TSubmitOptionEnum.soValidityPeriodAbsolute);
			ValidityPeriod = TimeStrToDateTimeUCP(param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			// After the six reads above, param_ holds MT, which must be non-empty because its
			// first character is read. MT 2 puts the numeric text straight into Content. MT 3 and
			// 4 park the hex text in xser until the XSer field settles the encoding. Any other MT
			// reads nothing here.
			xser = "";

			switch ( param_[0] )
			{
				case '2':
					GetParam(ref pos_, ref param_);
					GetParam(ref pos_, ref param_);
					Content = param_;
					break;
				case '3':
					GetParam(ref pos_, ref param_);
					GetParam(ref pos_, ref xser);
					break;
				case '4':
					GetParam(ref pos_, ref param_);
					GetParam(ref pos_, ref xser);
					break;
			}

			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			// This fourth read is the message-class field; only "0" to "3" set an option.
			GetParam(ref pos_, ref param_);
			
            if ( param_ == "0" )
				SetOption(ref Options, TSubmitOptionEnum.soMessageClass0);
			
            if ( param_ == "1" )
				SetOption(ref Options, TSubmitOptionEnum.soMessageClass1);
			
            if ( param_ == "2" )
				SetOption(ref Options, TSubmitOptionEnum.soMessageClass2);
			
            if ( param_ == "3" )
				SetOption(ref Options, TSubmitOptionEnum.soMessageClass3);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			// The fourth read here lands on OTOA, whose 5039 value marks a packed alphanumeric
			// originator.
			GetParam(ref pos_, ref param_);
			
            if ( param_ == "5039" )
				Originator = DecodeAlphaNumericOriginator(Originator);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref contents);
			// XSer is walked with a 1-based cursor. Type 01 becomes the UDH hex. For type 02, bits
			// 2-3 pick the encoding (0 7-bit, 1 8-bit, 2 UCS2) and bit 0x10 sets direct display.
			// Other types are skipped. Example: byte 0x04 gives (4 >> 2) & 3 = 1, 8-bit.
			pos_ = 1;
			while (true)
			{
				if ( !GetTypeOfService(contents, ref pos_, ref service_, ref data_) )
                    break;

				switch ( service_ )
				{
					case 0x01:
						UserDataHeader = ExtractSM.BinToHexStr(data_);
						break;
					case 0x02:
						switch ( (data_[0] >> 2 & 0x03) )
						{
							case 0:
								Encoding = TEncodingEnum.et7BitText;
								break;
							case 1:
								Encoding = TEncodingEnum.et8BitHexadecimal;
								break;
							case 2:
								Encoding = TEncodingEnum.etUCS2Text;
								break;
						}

						if ( (data_[0] & 0x10) == 0x10 ) SetOption(ref Options, TSubmitOptionEnum.soDirectDisplay);
			
                        break;
				}
			}

			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			
            // Conversion waits until XSer is read. 7-bit hex is GSM-decoded only when xser is
            // non-empty, which keeps an MT 2 numeric Content. 8-bit keeps the hex as is, and UCS2
            // hex is turned into a wide string.
            switch ( Encoding )
			{
				case TEncodingEnum.et7BitText:
					if ( xser != "" ) Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.HexStrToStr(xser), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
					break;
				case TEncodingEnum.et8BitHexadecimal:
					Content = xser;
					break;
				case TEncodingEnum.etUCS2Text:
					Content = ExtractSM.HexStrToWideString(xser);
					break;
			}
            ExtendedParameters = parameters.AsString();
			parameters = (ParamDictionary)null;
		}

		/// <summary>
		/// A positive reply has an empty field, then "Destination:" and the 12-digit timestamp. A
		/// negative reply has the error code in at least two digits, then an empty field.
		/// </summary>
		protected internal void EncodeSubmitMessageRespMsg(uint TransactionNumber, TUCPResponseType ResponseType, uint ErrorCode, string Destination, 
			DateTime TimeStamp)
		{
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'R', 51);
			AddParam(new string(GetResponseId(ResponseType), 1));
			
            switch ( ResponseType )
			{
				case TUCPResponseType.rtPositive:
					AddStringParam("");
					AddStringParam(Destination + ":" + DateTimeToTimeStrUCP(TimeStamp, true));
					break;
				case TUCPResponseType.rtNegative:
					AddStringParam(ErrorCode.ToString("D2"));
                    AddStringParam("");
					break;
			}

			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
            AddByte(etx);
		}
	
		/// <summary>
		/// An "A" first field skips one field and splits the next (the system message) at its
		/// colon; non-empty text after the colon is parsed into TimeStamp. Any other first field is
		/// treated as negative, with ErrorCode 0 when the code is not numeric. TimeStamp is
		/// untouched when no time is found.
		/// </summary>
		protected internal void DecodeSubmitRspMsg(ref TUCPResponseType ResponseType, ref uint ErrorCode, ref DateTime TimeStamp, 
			ref string SystemMessage)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
			string param_ = default;
			string msg_ = default;
			string time_ = default;

			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref param_);
			
            if ( param_ == "A" ) {
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				SplitSystemMessage(param_, out msg_, out time_);
				if ( time_ != "" ) TimeStamp = TimeStrToDateTimeUCP(time_);
				SystemMessage = param_;
				ErrorCode = 0;
				ResponseType = TUCPResponseType.rtPositive;
			} else {
				GetParam(ref pos_, ref param_);
				ErrorCode = (uint)Utils.StrToIntDef(param_, 0);
				GetParam(ref pos_, ref param_);
				SystemMessage = param_;
				ResponseType = TUCPResponseType.rtNegative;
			}
		}

		/// <summary>
		/// Builds an OT 52 deliver in the same layout as a submit, with fewer options. Originator
		/// may carry an "OTOA:OAdC" prefix that SplitOriginator separates; "5039:Name" gives OTOA
		/// 5039 and OAdC "Name". An explicit OTOA takes priority over the 5039 and 1139 defaults.
		/// </summary>
		protected internal void EncodeDeliverMessage(uint TransactionNumber, string Destination, string Originator, string Text, 
			TEncodingEnum Encoding, string UserDataHeader, int Options)
		{
            int dcs_, service;
            string msg_, bits_, dcss_ = default, pidi_ = default, otoa_ = default, oadc_ = default;
            bool otoa_present_ = default;
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 52);
			SplitOriginator(Originator, out otoa_present_, out otoa_, out oadc_);
			AddStringParam(Destination);
			if ( IsAlphaNumeric(oadc_) ) AddStringParam(EncodeAlphaNumericOriginator(oadc_));
			else AddStringParam(oadc_);
			AddStringParam("");
			if ( IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport) ) AddStringParam("1");
			else AddStringParam("");
			AddStringParam("");
			if ( IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport) ) AddStringParam("7");
			else AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");

			// Every encoding other than 8-bit and UCS2 goes out as GSM 7-bit text with MT 3.
			switch ( Encoding )
			{
				case TEncodingEnum.et8BitHexadecimal:
				    dcs_ = 0x04;
					msg_ = Text;
					bits_ = Utils.IntToStr(((msg_ != null) ? msg_.Length : 0) / 2 * 8);
					break;
				case TEncodingEnum.etUCS2Text:
					dcs_ = 0x04;
					msg_ = ExtractSM.WideStringToHexStr(Text);
					bits_ = Utils.IntToStr(((msg_ != null) ? msg_.Length : 0) / 2 * 8);
					break;
				default:
					dcs_ = 0x03;
					bits_ = "";
					msg_ = ExtractSM.StrToHexStr(EncodeGSM.UnicodeToSMSCEncoding(Text, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended));
					break;
			}
			AddIntegerParam(dcs_);
			AddStringParam(bits_);
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			
            switch ( Encoding )
			{
				case TEncodingEnum.et7BitText:
					pidi_ = "0";
					break;
				case TEncodingEnum.et8BitHexadecimal:
					pidi_ = "1";
					break;
				case TEncodingEnum.etUCS2Text:
					pidi_ = "1";
					break;
			}

			AddStringParam(pidi_);

			switch ( dcs_ )
			{
				case 0x03:
					dcss_ = "1";
					break;
				case 0x04:
					dcss_ = "0";
					break;
			}

			if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0) )
				dcss_ = "0";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1) )
				dcss_ = "1";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2) )
				dcss_ = "2";
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3) )
				dcss_ = "3";
			AddStringParam(dcss_);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			
            if ( otoa_present_ )
				AddStringParam(otoa_);
			else if ( IsAlphaNumeric(oadc_) )
				AddStringParam("5039");
			else
			{
				if ( (oadc_ != null ? oadc_.Length : 0) > 5 )
					AddStringParam("1139");
				else AddStringParam("");
			}

			AddStringParam("");

			
            if ( UserDataHeader != "" ) msg_ = "01" + Utils.IntToHex((( UserDataHeader != null)?UserDataHeader.Length:0)/2, 2) + UserDataHeader;
			else msg_ = "";
			service = 0;

			// The service byte starts from the encoding as in EncodeSubmitMsg, but here the
			// message-class options OR in 0x00, 0x10, 0x20 or 0x30.
			switch ( (int)Encoding )
			{
				case (int)TEncodingEnum.et7BitText:
					service = 0;
					break;
				case (int)TEncodingEnum.et8BitHexadecimal:
					service = 4;
					break;
				case (int)TEncodingEnum.etUCS2Text:
					service = 8;
					break;
				case 3:
					service = 3;
					break;
				case 4:
					service = 6;
					break;
				case 5:
					service = 7;
					break;
			}
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay) )
				service = service | 0x10;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0) )
				service = service | 0x00;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1) )
				service = service | 0x10;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2) )
				service = service | 0x20;
			
            if ( IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3) )
				service = service | 0x30;
			msg_ = msg_ + "0201" + Utils.IntToHex(service, 2);
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);
		}

		/// <summary>
		/// Decodes an incoming OT 01 or 5x message. Encoding is set to 7-bit and UserDataHeader to
		/// empty first, so they keep those values when no XSer entries arrive.
		/// </summary>
		protected internal void DecodeReceiveMsg(ref string Destination, ref string Originator, ref string Content, 
			ref TEncodingEnum Encoding, ref string UserDataHeader, ref DateTime TimeStamp)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            string param_ = default;
			string xser = default, contents = default;            
			int service_ = default; byte[] data_ = default;

			Encoding = TEncodingEnum.et7BitText;
			UserDataHeader = "";
			
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			
            // The OT 01 short form has AdC, OAdC, AC and MT before the text. MT 2 is taken
            // verbatim and MT 3 is GSM-decoded from hex right away. Since this form has no
            // timestamp, the local reception time is used.
            if ( ot_ == 1 )
			{
				GetParam(ref pos_, ref Destination);
				GetParam(ref pos_, ref Originator);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);

				switch ( param_[0] )
				{
					case '2':
						GetParam(ref pos_, ref param_);
						Content = param_;
						break;
					case '3':
						GetParam(ref pos_, ref param_);
						Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.HexStrToStr(param_), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
						break;
				}

				TimeStamp = DateTime.Now;
			}
			else
			{
				GetParam(ref pos_, ref Destination);
				GetParam(ref pos_, ref Originator);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				// The thirteen reads after the originator land on the fifteenth field, the
				// service-centre timestamp.
				TimeStamp = TimeStrToDateTimeUCP(param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				xser = "";

				// MT 4 sets 8-bit at once, so its hex is kept as is even without an XSer type 02
				// entry.
				switch ( param_[0] )
				{
					case '2':
						GetParam(ref pos_, ref param_);
						GetParam(ref pos_, ref param_);
						Content = param_;
						break;
					case '3':
						GetParam(ref pos_, ref param_);
						GetParam(ref pos_, ref xser);
						break;
					case '4':
						GetParam(ref pos_, ref param_);
						Encoding = TEncodingEnum.et8BitHexadecimal;
						GetParam(ref pos_, ref xser);
						break;
				}

				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				// OTOA 5039 marks an alphanumeric originator, which arrives packed.
				if ( param_ == "5039" )
					Originator = DecodeAlphaNumericOriginator(Originator);
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref contents);
				pos_ = 1;
				while (true)
				{
					if ( !GetTypeOfService(contents, ref pos_, ref service_, ref data_) )
                        break;

					switch ( service_ )
					{
						case 0x01:
							UserDataHeader = ExtractSM.BinToHexStr(data_);
							break;
						case 0x02:
							switch ( (data_[0] >> 2 & 0x03) )
							{
								case 0:
									Encoding = TEncodingEnum.et7BitText;
									break;
								case 1:
									Encoding = TEncodingEnum.et8BitHexadecimal;
									break;
								case 2:
									Encoding = TEncodingEnum.etUCS2Text;
									break;
							}
							break;
					}
				}

				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				
                switch ( Encoding )
				{
					case TEncodingEnum.et7BitText:
						if ( xser != "" ) Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.HexStrToStr(xser), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
						break;
					case TEncodingEnum.et8BitHexadecimal:
						Content = xser;
						break;
					case TEncodingEnum.etUCS2Text:
						Content = ExtractSM.HexStrToWideString(xser);
						break;
				}
			}
		}
		
		/// <summary>
		/// Builds an OT 53 status report with fields 3 to 14 empty. These are followed by the
		/// 12-digit TimeStamp, delivery status, reason code, 12-digit delivery time and the text as
		/// GSM 7-bit hex with MT 3. Next come "0" and "1" in the two class-related fields, OTOA
		/// chosen as for deliveries, and XSer "020100". Originator may carry an "OTOA:" prefix.
		/// </summary>
		protected internal void EncodeDeliverStatusReport(uint TransactionNumber, DateTime DeliveryTimeStamp, string Destination, 
			string Originator, int DeliveryStatus, int ReasonCode, string Text, DateTime TimeStamp)
		{
			int dcs_, service;
            string msg_, bits_, otoa_ = default, oadc_ = default;
            bool otoa_present_ = default;
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 53);
			SplitReportOriginator(Originator, out otoa_present_, out otoa_, out oadc_);
			AddStringParam(Destination);
			if ( IsAlphaNumeric(oadc_) ) AddStringParam(EncodeAlphaNumericOriginator(oadc_));
			else AddStringParam(oadc_);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam(DateTimeToTimeStrUCP(TimeStamp, true));
			AddStringParam(Utils.IntToStr(DeliveryStatus));
			AddStringParam(Utils.IntToStr(ReasonCode));
			AddStringParam(DateTimeToTimeStrUCP(DeliveryTimeStamp, true));
			dcs_ = 0x03;
			bits_ = "";
			msg_ = ExtractSM.StrToHexStr(EncodeGSM.UnicodeToSMSCEncoding(Text, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended));
			AddIntegerParam(dcs_);
			AddStringParam(bits_);
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("0");
			AddStringParam("1");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			
            if ( otoa_present_ )
				AddStringParam(otoa_);
			else if ( IsAlphaNumeric(oadc_) ) 
				AddStringParam("5039");
			else
			{
				if ( (oadc_ != null ? oadc_.Length : 0) > 5 )
					AddStringParam("1139");
				else AddStringParam("");
			}
			AddStringParam("");
			service = 0;
			// Service 0 makes XSer "020100", a single type 02 entry declaring 7-bit text.
			msg_ = "0201" + Utils.IntToHex(service, 2);
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);
		}

		/// <summary>
		/// Decodes an OT 53 report, storing the first field in Originator and the second in
		/// Destination. After thirteen reads, the fifteenth field gives TimeStamp. The next three
		/// are delivery status and reason code (-1 when not numeric) and the delivery time. Text
		/// handling follows DecodeReceiveMsg, except that UDH entries are ignored and the encoding
		/// is a local starting at 7-bit.
		/// </summary>
		protected internal void DecodeStatusReportMsg(ref DateTime DeliveryTimeStamp, ref string Destination, ref string Originator, 
			ref int DeliveryStatus, ref int ReasonCode, ref string Content, ref DateTime TimeStamp)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;
			string param_ = default;
			string xser = default, contents = default;
			
            int service_ = default;
			byte[] data_ = default;
			TEncodingEnum Encoding = TEncodingEnum.et7BitText;
			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref Originator);
			GetParam(ref pos_, ref Destination);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			TimeStamp = TimeStrToDateTimeUCP(param_);
			GetParam(ref pos_, ref param_);
			DeliveryStatus = Convert.ToInt32(Utils.StrToIntDef(param_, -1));
			GetParam(ref pos_, ref param_);
			ReasonCode = Convert.ToInt32(Utils.StrToIntDef(param_, -1));
			GetParam(ref pos_, ref param_);
			DeliveryTimeStamp = TimeStrToDateTimeUCP(param_);
			GetParam(ref pos_, ref param_);
			xser = "";

			switch ( param_[0] )
			{
				case '2':
					GetParam(ref pos_, ref param_);
					GetParam(ref pos_, ref param_);
					Content = param_;
					break;
				case '3':
					GetParam(ref pos_, ref param_);
					GetParam(ref pos_, ref xser);
					break;
				case '4':
					GetParam(ref pos_, ref param_);
					Encoding = TEncodingEnum.et8BitHexadecimal;
					GetParam(ref pos_, ref xser);
					break;
			}

			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			
            GetParam(ref pos_, ref contents);
			pos_ = 1;
			while (true)
			{
				if ( !GetTypeOfService(contents, ref pos_, ref service_, ref data_) )
                    break;

				switch ( service_ )
				{
					case 0x01:
						break;
					case 0x02:
						switch ( (data_[0] >> 2 & 0x03) )
						{
							case 0:
								Encoding = TEncodingEnum.et7BitText;
								break;
							case 1:
								Encoding = TEncodingEnum.et8BitHexadecimal;
								break;
							case 2:
								Encoding = TEncodingEnum.etUCS2Text;
								break;
						}
						break;
				}
			}

			GetParam(ref pos_, ref param_);
			GetParam(ref pos_, ref param_);
			switch ( Encoding )
			{
				case TEncodingEnum.et7BitText:
					if ( xser != "" ) Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.HexStrToStr(xser), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
					break;
				case TEncodingEnum.et8BitHexadecimal:
					Content = xser;
					break;
				case TEncodingEnum.etUCS2Text:
					Content = ExtractSM.HexStrToWideString(xser);
					break;
			}
		}
		
		/// <summary>
		/// The SMT-alert form sends OT 31 with Originator as the address and "0539". Any other
		/// option sends an OT 01 with an empty recipient, Originator, MT 3 and the hex of
		/// "keep-alive" from ExtractSM.StrToHexStr.
		/// </summary>
		protected internal void EncodeAliveMsg(uint TransactionNumber, string Originator, 
            TKeepAliveOperationUCPEnum KeepAliveOperation)
		{

            if ( KeepAliveOperation == TKeepAliveOperationUCPEnum.aoSMTAlert )
            {
    			Utils.SetLength(ref this.Contents, 0);
	    		AddByte(stx);
		    	AddHeader((int)TransactionNumber, 'O', 31);
			    AddParam(Originator);
    			AddParam("0539");
		    	UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
    			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
	    		AddByte(etx);
		    }
            else
            {
                Utils.SetLength(ref this.Contents, 0);
		    	AddByte(stx);
		    	AddHeader((int)TransactionNumber, 'O', 01);
			    AddStringParam("");
			    AddStringParam(Originator);
			    AddStringParam("");
			    AddStringParam("3");
			    AddStringParam(ExtractSM.StrToHexStr("keep-alive"));
		    	UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
    			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
	    		AddByte(etx);
            }
		}

		/// <summary>
		/// Builds an OT 55 query with the recipient and originator first and every other field
		/// empty.
		/// </summary>
		protected internal void EncodeQueryMsg(uint TransactionNumber, string Destination,
			string Originator)
		{
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 55);
			AddParam(Destination);
			AddParam(Originator);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);
		}

        /// <summary>
        /// Builds an OT 56 delete whose MT 3 text is TimeStamp in 10-digit form, GSM-encoded and
        /// then hex-encoded.
        /// </summary>
        protected internal void EncodeDeleteMsg(uint TransactionNumber, string Destination,
			string Originator, DateTime TimeStamp)
		{
            string content = DateTimeToTimeStrUCP(TimeStamp, false);
			string msg_ = ExtractSM.StrToHexStr(EncodeGSM.UnicodeToSMSCEncoding(content, EncodeGSM.CENC_DEF_GSM, 
				TGSMAlphabet.gsmaExtended));
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, 'O', 56);
			AddParam(Destination);
			AddParam(Originator);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("3");
			AddStringParam("");
			AddStringParam(msg_);
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			AddStringParam("");
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);
		}

		/// <summary>
		/// After the header, an "A" skips one field and sets ErrorCode 0, while an "N" reads the
		/// error code (0 when not numeric). The next field becomes SystemMessage. Any other first
		/// field leaves ErrorCode unchanged and makes the second field the system message.
		/// </summary>
		protected internal void DecodeQueryResponseReportMsg(ref int ErrorCode, ref string SystemMessage)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            string param_ = default;

            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
            GetParam(ref pos_, ref param_);

            switch (param_)
            {
                case "A":
                    GetParam(ref pos_, ref param_);
                    ErrorCode = 0;
                break;

                case "N":
                    GetParam(ref pos_, ref param_);
                    ErrorCode = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
                break;
			}
            
            GetParam(ref pos_, ref param_);
            SystemMessage = param_;
		}

		/// <summary>
		/// Same field walk as DecodeQueryResponseReportMsg, applied to delete responses.
		/// </summary>
		protected internal void DecodeDeleteResponseReportMsg(ref int ErrorCode, ref string SystemMessage)
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
            char o_r_ = default;
            string param_ = default;

            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
            GetParam(ref pos_, ref param_);

            switch (param_)
            {
                case "A":
                    GetParam(ref pos_, ref param_);
                    ErrorCode = 0;
                break;

                case "N":
                    GetParam(ref pos_, ref param_);
                    ErrorCode = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
                break;
			}
            
            GetParam(ref pos_, ref param_);
            SystemMessage = param_;
		}

		/// <summary>
		/// SMSCresult is 0 unless the first field is "N", in which case the next field's error code
		/// is used; an unparseable code also gives 0.
		/// </summary>
		protected internal override void DecodeLoginRspMsg()
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;
			string param_ = default;
			
			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref param_);
			
            SMSCresult = 0;
			if ( param_ == "N" )
			{
				GetParam(ref pos_, ref param_);
                SMSCresult = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
			}
		}

		/// <summary>
		/// Same rule as DecodeLoginRspMsg: 0 unless "N" is followed by an error code.
		/// </summary>
		protected internal override void DecodeAliveRspMsg()
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;
			string param_ = default;
			
            GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref param_);
			
            SMSCresult = 0;
			if ( param_ == "N" )
			{
				GetParam(ref pos_, ref param_);
				SMSCresult = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
			}
		}

		/// <summary>
		/// Stores the outcome in SMSCresult, FSystemMessage and FTimeStamp instead of out
		/// parameters, and splits with SplitSystemMessageAtColon.
		/// </summary>
		protected internal override void DecodeSubmitRspMsg()
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;
			string param_ = default;
			string msg_ = default, time_ = default;
			
			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref param_);
			
            if ( param_ == "A" ) {
				GetParam(ref pos_, ref param_);
				GetParam(ref pos_, ref param_);
				SplitSystemMessageAtColon(param_, out msg_, out time_);
				if ( time_ != "" ) FTimeStamp = TimeStrToDateTimeUCP(time_);
				FSystemMessage = param_;
				SMSCresult = 0;
			} else {
				GetParam(ref pos_, ref param_);
				SMSCresult = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
				GetParam(ref pos_, ref param_);
				FSystemMessage = param_;
			}
		}

		/// <summary>
		/// Same rule as DecodeLoginRspMsg for query responses.
		/// </summary>
		protected internal override void DecodeQueryRspMsg()
		{
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;
			string param_ = default;
			
			GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			GetParam(ref pos_, ref param_);
			
            SMSCresult = 0;
			if ( param_ == "N" )
			{
				GetParam(ref pos_, ref param_);
				SMSCresult = Convert.ToInt32(Utils.StrToIntDef(param_, 0));
			}
		}

		/// <summary>
		/// Convert.ToChar on a byte gives the char with the same code, so the whole frame, STX and
		/// ETX included, becomes a string one character per byte.
		/// </summary>
		protected internal string GetAsString()
		{
			int i;

		string result = "";
			int n = ((this.Contents != null)?this.Contents.Length:0) - 1;
			for ( i = 0; i <= n; i++ ) result += new string(Convert.ToChar(this.Contents[i]), 1);
			
            return result;
		}

		/// <summary>
		/// Only the first character of OperationClass is used. The payload bytes go between the
		/// header and ETX. UpdateLength and CheckSum are not run, so LEN keeps the 00000
		/// placeholder and any checksum must come from Payload.
		/// </summary>
		protected internal void EncodeRAWMsg(uint TransactionNumber, string OperationClass, int OperationType, 
			string Payload)
		{
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader((int)TransactionNumber, OperationClass[0], OperationType);
			AddByteDynArray(ExtractSM.HexStrToBin(Payload));
			AddByte(etx);
		}

		protected internal override void EncodeResponseMsg(TSMSCmessage SMSCMsg)
		{
            EncodeResponseMsg(SMSCMsg, "");
        }

		/// <summary>
		/// Acknowledges a received frame: TRN and OT are copied from SMSCMsg's header, and the
		/// reply carries 'R', "A", an extra empty field for every OT except 01, then ResponseSM
		/// with {scts} substituted. SMSCMsg must be a TSMSCmessageUCP, or the cast throws
		/// InvalidCastException.
		/// </summary>
		protected internal void EncodeResponseMsg(TSMSCmessage SMSCMsg, string ResponseSM)
        {
			int pos_ = default, trn_ = default, len_ = default, ot_ = default;
			char o_r_ = default;

			((TSMSCmessageUCP)SMSCMsg).GetHeader(ref pos_, ref trn_, ref len_, ref o_r_, ref ot_);
			Utils.SetLength(ref this.Contents, 0);
			AddByte(stx);
			AddHeader(trn_, 'R', ot_);
			AddParam("A");
			
            if ( ot_ != 0x01 )
				AddParam("");
			AddParam(SubstVars(ResponseSM));
			UpdateLength(((this.Contents != null)?this.Contents.Length:0)+1);
			AddAnsiString(Utils.IntToHex(CheckSum(), 2));
			AddByte(etx);
		}

		/// <summary>
		/// Reads two characters from the 1-based position pos, giving 0 when they are not numeric;
		/// pos 5 over a ddMMyy string reads the year.
		/// </summary>
		private ushort GetFromText(int pos, string ATimeStr)
		{
			return (ushort)Utils.StrToIntDef(Utils.Copy(ATimeStr, pos - 1, 2), 0);
		}

		/// <summary>
		/// Left-pads with fillchar up to width; 7 with width 3 gives "007", and longer values are
		/// returned unchanged.
		/// </summary>
		private string PadNumber(int value, int width, char fillchar)
		{
			string result = Utils.IntToStr(value);
            while (result.Length < width) result = result.Insert(0, new string(fillchar, 1));
            return result;
		}

		/// <summary>
		/// Splits at the colon located by Utils.Position. When the result is not positive, both
		/// parts are empty, and callers leave TimeStamp as it was.
		/// </summary>
		private void SplitSystemMessage(string param, out string p1, out string p2)
		{
			int i = Utils.Position(":", param);
			if ( i > 0 )
			{
				p1 = Utils.Copy(param, 1, i - 1);
				p2 = Utils.Copy(param, i + 1, (param != null ? param.Length : 0));
			}
			else
			{
				p1 = "";
				p2 = "";
			}
		}

		/// <summary>
		/// Text before the colon becomes OTOA and text after it OAdC. Without a colon, OTOA is
		/// empty, OTOAPresent is false and the whole string is OAdC.
		/// </summary>
		private void SplitOriginator(string Originator, out bool OTOAPresent, out string OTOA, out string OAdC)
		{
			int i = Utils.Position(":", Originator);
			if ( i > 0 )
			{
				OTOA = Utils.Copy(Originator, 1, i - 1);
				OTOAPresent = true;
				OAdC = Utils.Copy(Originator, i + 1, (Originator != null ? Originator.Length : 0));
			}
			else
			{
				OTOA = "";
				OTOAPresent = false;
				OAdC = Originator;
			}
		}
		
		/// <summary>
		/// Same split as SplitOriginator, used for status-report originators.
		/// </summary>
		private void SplitReportOriginator(string Originator, out bool OTOAPresent, out string OTOA, out string OAdC)
		{
			int i = Utils.Position(":", Originator);
			if ( i > 0 )
			{
				OTOA = Utils.Copy(Originator, 1, i - 1);
				OTOAPresent = true;
				OAdC = Utils.Copy(Originator, i + 1, (Originator != null ? Originator.Length : 0));
			}
			else
			{
				OTOA = "";
				OTOAPresent = false;
				OAdC = Originator;
			}
		}
		
		/// <summary>
		/// Uses the zero-based string.IndexOf; a colon at index 0, or none at all, gives two empty
		/// parts.
		/// </summary>
		private void SplitSystemMessageAtColon(string param, out string p1, out string p2)
		{
			int i = param.IndexOf(':');
			if ( i > 0 )
			{
				p1 = Utils.Copy(param, 1, i - 1);
				p2 = Utils.Copy(param, i + 1, (param != null ? param.Length : 0));
			}
			else
			{
				p1 = "";
				p2 = "";
			}
		}
	}
}
