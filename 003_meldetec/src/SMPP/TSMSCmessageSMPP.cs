/*
 * Builds and parses SMPP protocol data units in the byte buffer Contents inherited from
 * TSMSCmessage. Each Encode method empties the buffer, appends a 16-byte header whose length is
 * zero, appends the body fields in protocol order and then writes the real length into the first
 * four bytes. Each Decode method calls GetHeader, which rewinds to offset 0 and leaves the
 * position at the body, then reads fields in the order the matching encoder writes them. Settings
 * without a parameter of their own travel in an ExtendedParameters string as ParamDictionary keys
 * starting with smpp.; decoders fill these keys and encoders read them back, so a decoded message
 * can be encoded again with its esm_class, data coding, priority and raw TLVs.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;

namespace meldetec.SMPP
{
    /// <summary>
    /// The order of bytes on the wire comes from the sequence of Add and Get calls in each method,
    /// not from any field layout of this class.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TSMSCmessageSMPP : TSMSCmessage
    {
        /// <summary>
        /// Message id the SMSC returned in a submit response; DecodeSubmitRspMsg sets it, and Reset
        /// leaves it as it is.
        /// </summary>
        protected internal string FMessageID;
        /// <summary>
        /// Size of the SMPP header, four 4-byte fields. The same value 16 (0x10) is also ORed into
        /// the data coding byte for the direct display option.
        /// </summary>
        internal const int CHEADERSIZE = 16;
        internal const int CPACK_NONE = 0;
        /// <summary>
        /// All four packing bits: CPACK_ALL_OUT (bits 0 and 1) and CPACK_ALL_IN (bits 2 and 3)
        /// together make this mask. The encoders pack 7-bit text together with its header when
        /// EncodingOptions has any of these bits set.
        /// </summary>
        internal const int CPACK_ALL = 15;
        internal const int CPACK_ALL_OUT = 3;
        internal const int CPACK_UDH_OUT = 2;
        internal const int CPACK_ALL_IN = 12;
        internal const int CPACK_UDH_IN = 8;
        /// <summary>
        /// Command ids for data_sm (0x103) and submit_multi (0x21), the same values the methods
        /// below test as hex literals.
        /// </summary>
        internal const int smpp_data_sm = 259;
        internal const int smpp_submit_multi = 33;
        /// <summary>
        /// Reads the next name:value pair from receipt text such as "id:7 sub:001", with pos
        /// 1-based and moved past the pair. The name is the trimmed text up to the next colon, so
        /// it may contain spaces, as in "done date". The value runs to the next space, except for
        /// text, which takes the rest. Trace: pos 1 gives id and 7 and leaves pos 5, and the next
        /// call gives sub and 001. It returns false once no colon follows at an index above 0. For
        /// null or used-up text it returns false and leaves field and value as they were.
        /// </summary>
        protected internal bool GetFieldValue(string text, ref int pos, ref string field, ref string value)
        {
            int c;
            string s;
            bool ret;
            ret = false;
            if (pos - 1 < ((text != null) ? text.Length : 0))
            {
                // The scan always starts at the 1-based pos, so the part before it is never looked
                // at again.
                s = Utils.Copy(text, pos - 1, (text != null) ? text.Length : 0);
                c = s.IndexOf(':');
                if (c > 0)
                {
                    field = Utils.Trim(Utils.Copy(s, 0, c));
                    // pos now points, 1-based, at the colon; the value offsets below are counted
                    // from there.
                    pos = pos + c;
                    s = Utils.Copy(s, c + 1, (s != null) ? s.Length : 0);
                    ret = true;
                }
                else
                {
                    field = "";
                    ret = false;
                }
                if (field != "")
                {
                    // Everything after "text:" becomes the value, including any later name:value
                    // pairs.
                    if (Utils.Lowercase(field) == "text")
                    {
                        value = Utils.Trim(Utils.Copy(s, 0, (s != null) ? s.Length : 0));
                    }
                    else
                    {
                        c = s.IndexOf(' ');
                        if (c > 0)
                        {
                            s = Utils.Copy(s, 0, c);
                            // Leaves pos on the space that separates the pairs; the next call
                            // trims that space off the following name.
                            pos = pos + (c + 1);
                            value = Utils.Trim(Utils.Copy(s, 0, (s != null) ? s.Length : 0));
                        }
                        else if (field != "")
                        {
                            value = Utils.Trim(Utils.Copy(s, 0, (s != null) ? s.Length : 0));
                        }
                    }
                }
                else
                {
                    value = "";
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads one tag-length-value entry at pos: a 2-byte tag and a 2-byte length, each read
        /// most significant byte first, then the value. At least four bytes must remain, so null,
        /// empty or a trailing piece of up to three bytes returns false and ends the caller's loop.
        /// Example: bytes 04 27 00 01 02 at pos 0 give Tag 0x427, Value {02} and pos 5.
        /// </summary>
        protected internal bool GetTLV(byte[] TLVs, ref int pos, ref int Tag, ref byte[] Value)
        {
            int length;
            bool ret;
            ret = false;
            if (pos <= ((TLVs != null) ? TLVs.Length : 0) - 4)
            {
                Tag = TLVs[pos] * 256 + TLVs[pos + 1];
                pos = pos + 2;
                length = TLVs[pos] * 256 + TLVs[pos + 1];
                pos = pos + 2;
                // A length that runs past the array is cut to the bytes that remain, so a
                // truncated last entry still returns its partial value and the Copy stays inside
                // the array.
                if (length > TLVs.Length - pos)
                {
                    length = TLVs.Length - pos;
                }
                Utils.SetLength(ref Value, length);
                Value = Utils.Copy(TLVs, pos, length);
                pos = pos + length;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Walks all entries with GetTLV and stores tags 0x501 and 0x1383 as hex under
        /// smpp.tlv.ussd_service_op and smpp.tlv.its_session_info, the keys EncodeTLVs reads. Other
        /// tags are passed over here; DecodeReceiveMsg scans the same bytes again for the tags it
        /// needs. The result counts the entries stored, and a repeated tag is counted each time.
        /// </summary>
        protected internal int DecodeTLVs(byte[] TLVs, ParamDictionary ep, string include, string exclude)
        {

            int idata = 0;
            byte[] bdata = null;
            int result = 0;
            int pos = 0;

            // A null TLVs array makes the first GetTLV call return false, so the result is 0 and
            // ep is not touched.
            while (GetTLV(TLVs, ref pos, ref idata, ref bdata))
            {
                switch (idata)
                {
                    case 0x501:
                        ep.Set("smpp.tlv.ussd_service_op", ExtractSM.BinToHexStr(bdata));
                        result++;
                        break;
                    case 0x1383:
                        ep.Set("smpp.tlv.its_session_info", ExtractSM.BinToHexStr(bdata));
                        result++;
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Appends known TLVs as hex text to TLVs: tag, 2-byte length, then the value stored in ep,
        /// which is already hex. Example: ussd_service_op "01" adds "0501000101", that is 05 01 00
        /// 01 01. The length part is fixed at one byte for ussd_service_op and two for
        /// its_session_info, so the stored hex must hold exactly that many bytes. A null TLVs
        /// string starts out empty because C# concatenation treats null as "". Returns the number
        /// of entries appended; callers convert the text only when it is above 0.
        /// </summary>
        protected internal int EncodeTLVs(ParamDictionary ep, ref string TLVs, string include, string exclude)
        {
            int result = 0;

            if (ep.IsDefined("smpp.tlv.ussd_service_op"))
            {
                TLVs = TLVs + "05010001" + ep.Get("smpp.tlv.ussd_service_op", "");
                result++;
            }

            if (ep.IsDefined("smpp.tlv.its_session_info"))
            {
                TLVs = TLVs + "13830002" + ep.Get("smpp.tlv.its_session_info", "");
                result++;
            }

            return result;
        }

        /// <summary>
        /// Parses the two characters starting at the 1-based position Pos, so GetDatePart("0003",
        /// 3) gives 3. Any exception, such as a short, null or non-numeric string, gives 0. When a
        /// caller builds a DateTime with 0 as month or day, the constructor throws and the caller's
        /// own catch handles it.
        /// </summary>
        protected internal int GetDatePart(string TimeStr, int Pos)
        {
            int result;
            try
            {
                result = int.Parse(TimeStr.Substring(Pos - 1, 2));
            }
            catch
            {
                result = 00;
            }
            return result;
        }

        /// <summary>
        /// Parses an SMPP time string of twelve digits YYMMDDhhmmss followed by tenths, two offset
        /// digits and a final character, which is R for a relative period. An absolute string
        /// becomes a DateTime from the first twelve digits; tenths, offset and sign are ignored. A
        /// relative string is the reverse of DateTimeToUTCTimeStrRel: the month digits are ignored
        /// and the days become the day of January, so "000003120000000R" gives the fourth day at
        /// 12:00. Any parse or range failure returns DateTime.MinValue with Relative false.
        /// </summary>
        protected internal DateTime TimeStrToDateTime(string TimeStr, ref bool Relative)
        {

            DateTime result;
            try
            {
                // The last character decides the mode. An empty or null string already throws here
                // and ends in the catch below.
                Relative = TimeStr.Substring(((TimeStr != null) ? TimeStr.Length : 0) - 1, 1).ToUpper() == "R";
                if (Relative)
                {
                    // Days are capped at 30 so that 1 plus days never passes 31, the last day of
                    // January; years are added to the base year 2000.
                    result = new DateTime(2000 + GetDatePart(TimeStr, 1), 1, 1 + Math.Min(GetDatePart(TimeStr, 5), 30),
                        GetDatePart(TimeStr, 7), GetDatePart(TimeStr, 9), GetDatePart(TimeStr, 11), 00);
                }
                else
                {
                    result = new DateTime(2000 + GetDatePart(TimeStr, 1), GetDatePart(TimeStr, 3), GetDatePart(TimeStr, 5),
                        GetDatePart(TimeStr, 7), GetDatePart(TimeStr, 9), GetDatePart(TimeStr, 11), 0);
                }
            }
            catch
            {
                Relative = false;
                result = DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// Formats DateTime as an absolute SMPP time: two digits each for year, month, day, hour,
        /// minute and second, one digit for tenths, then the local UTC offset in quarter hours and
        /// its sign. Only the whole hours of the offset are used, because the hours are multiplied
        /// by 4. Example: 14:30:45.678 at +1 hour ends in 1430456 followed by 04+, 16 characters in
        /// all.
        /// </summary>
        protected internal string DateTimeToUTCTimeStrAbs(DateTime DateTime)
        {
            TimeZone TimeZone;
            int tz;
            string result = "";
            // Year modulo 100 keeps two digits, so both 1999 and 2099 give 99.
            result += (DateTime.Year % 100).ToString("00");
            result += (DateTime.Month).ToString("00");
            result += (DateTime.Day).ToString("00");
            result += (DateTime.Hour).ToString("00");
            result += (DateTime.Minute).ToString("00");
            result += (DateTime.Second).ToString("00");
            result += (DateTime.Millisecond / 100).ToString("0");
            TimeZone = TimeZone.CurrentTimeZone;
            // The offset already holds the daylight delta during daylight saving.
            tz = TimeZone.GetUtcOffset(DateTime).Hours * 4;
            if (tz >= 0)
            {
                result += tz.ToString("00");
                result = result + "+";
            }
            else
            {
                // The digits carry no minus sign; the direction goes into the last character, so
                // -5 hours gives 20-.
                result += (-tz).ToString("00");
                result = result + "-";
            }
            return result;
        }

        /// <summary>
        /// Encodes a period held as a DateTime counted from the start of the base year used by
        /// TimeStrToDateTime. The day minus one gives the days, hour, minute and second are copied,
        /// and years, months and tenths are written as zero. A value on the fourth day at 12:00
        /// becomes "000003120000000R", which TimeStrToDateTime turns back into the same value.
        /// Values before the base, DateTime.MinValue among them, give an all-zero relative period.
        /// </summary>
        protected internal string DateTimeToUTCTimeStrRel(DateTime DateTime)
        {
            string result;
            if (DateTime.Compare(DateTime, new DateTime(2000, 1, 1, 00, 0, 0)) >= 0)
            {
                result = "";
                result += "00";
                result += "00";
                result += Math.Min(DateTime.Day - 1, 31).ToString("00");
                result += (DateTime.Hour).ToString("00");
                result += (DateTime.Minute).ToString("00");
                result += (DateTime.Second).ToString("00");
                result += "0";
                result += "00";
                result += "R";
            }
            else
            {
                result = "000000000000000R";
            }
            return result;
        }

        /// <summary>
        /// Writes the four header fields in SMPP order, length, command id, status and sequence
        /// number, each as a 4-byte word through the byte-swapping AddLongWord.
        /// </summary>
        protected internal void AddHeader(TMsgHeaderSMPP Header)
        {
            AddLongWord(Header.command_length);
            AddLongWord(Header.command_id);
            AddLongWord(Header.command_status);
            AddLongWord(Header.sequence_number);
        }

        /// <summary>
        /// Same layout from separate values; the encoders pass 0 as the length and overwrite it
        /// once the body is complete.
        /// </summary>
        protected internal void AddHeader(uint command_length, uint command_id, uint command_status, uint sequence_number)
        {
            AddLongWord(command_length);
            AddLongWord(command_id);
            AddLongWord(command_status);
            AddLongWord(sequence_number);
        }
        /// <summary>
        /// Swaps the byte order before the base class stores the word, and GetWord swaps it back
        /// after reading, so 16-bit fields such as TLV tags and lengths read back as written.
        /// </summary>
        protected internal override void AddWord(ushort w)
        {
            base.AddWord(Utils.ChangeByteOrderWord(w));
        }

        /// <summary>
        /// 32-bit counterpart of AddWord, used for the four header fields.
        /// </summary>
        protected internal override void AddLongWord(uint lw)
        {
            base.AddLongWord(Utils.ChangeByteOrderLongWord(lw));
        }

        /// <summary>
        /// Writes s as an ANSI string followed by one zero byte, the C-octet string form SMPP uses.
        /// An empty string becomes just the terminator, which the decoders here compare against ""
        /// to mean not present.
        /// </summary>
        protected internal void AddCString(string s)
        {
            AddAnsiString(s);
            AddByte(0);
        }

        /// <summary>
        /// Writes an entry in the layout GetTLV reads; a null Value gives length 0 and no value
        /// bytes. Tag and length are cast to 16 bits, so larger numbers keep only their low 16
        /// bits.
        /// </summary>
        protected internal void AddTLV(int Tag, byte[] Value)
        {

            AddWord((ushort)Tag);
            AddWord((ushort)((Value != null) ? Value.Length : 0));
            AddByteDynArray(Value);
        }

        /// <summary>
        /// Always rewinds pos to 0 before reading, so it can be called again for another header
        /// field at any time. On return pos is 16, the start of the body, which is why each decoder
        /// reads its first body field right after the call.
        /// </summary>
        protected internal TMsgHeaderSMPP GetHeader(ref int pos)
        {
            pos = 0;
            TMsgHeaderSMPP result;

            result.command_length = GetLongWord(ref pos);
            result.command_id = GetLongWord(ref pos);
            result.command_status = GetLongWord(ref pos);
            result.sequence_number = GetLongWord(ref pos);

            return result;
        }

        /// <summary>
        /// Reads a 16-bit word and undoes the swap that AddWord applies.
        /// </summary>
        protected internal override ushort GetWord(ref int pos)
        {
            ushort w = base.GetWord(ref pos);
            return Utils.ChangeByteOrderWord(w);
        }

        /// <summary>
        /// 32-bit counterpart of GetWord, used by GetHeader for all four fields.
        /// </summary>
        protected internal override uint GetLongWord(ref int pos)
        {
            uint lw = base.GetLongWord(ref pos);
            return Utils.ChangeByteOrderLongWord(lw);
        }

        /// <summary>
        /// Reads bytes up to the next zero byte as an ANSI string, the counterpart of AddCString.
        /// </summary>
        protected internal string GetCString(ref int pos)
        {
            return GetAnsiStringCharDelimited(ref pos, (char)0);
        }

        /// <summary>
        /// Passes aTCPClient to the base constructor; no SMPP-specific state is set up here.
        /// </summary>
        protected internal TSMSCmessageSMPP(TTCPClient aTCPClient) : base(aTCPClient)
        {
        }

        /// <summary>
        /// Only calls the base Reset; FMessageID is not cleared.
        /// </summary>
        protected internal override void Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// Replaces Contents with the bytes of the hex string PDU, then hands CommandID,
        /// CommandStatus and SequenceNumber, each byte-swapped, to InsertChunk at offsets 4, 8 and
        /// 12. The length at offset 0 is not recomputed here and stays as PDU holds it, so PDU has
        /// to contain a full 16-byte header.
        /// </summary>
        protected internal void Update(uint CommandID, uint CommandStatus, uint SequenceNumber, string PDU)
        {

            Contents = ExtractSM.HexStrToBin(PDU);
            InsertChunk(BitConverter.GetBytes(Utils.ChangeByteOrderLongWord(CommandID)), 4, 4);
            InsertChunk(BitConverter.GetBytes(Utils.ChangeByteOrderLongWord(CommandStatus)), 4, 8);
            InsertChunk(BitConverter.GetBytes(Utils.ChangeByteOrderLongWord(SequenceNumber)), 4, 12);
        }

        protected internal override int GetHeaderSize()
        {
            return CHEADERSIZE;
        }
        /// <summary>
        /// Total PDU length from the first header word, which includes the header. A local position
        /// is used, so reading the size does not disturb a decode in progress.
        /// </summary>
        protected internal override int GetMessageSize()
        {

            int pos = 0;
            return (int)GetHeader(ref pos).command_length;
        }
        /// <summary>
        /// Responses are the request id with the top bit set. submit_multi counts as a submit and
        /// data_sm as a deliver, whose response answers a submit. Ids not listed map to mtUnknown.
        /// </summary>
        protected internal override TReceiveMessageTypeEnum GetMessageType()
        {

            int pos = 0;
            TReceiveMessageTypeEnum ret;
            switch (GetHeader(ref pos).command_id)
            {
                // Bind requests for receiver (1), transmitter (2) and transceiver (9) all count as
                // a login.
                case 0x00000001:
                case 0x00000002:
                case 0x00000009:
                    ret = TReceiveMessageTypeEnum.mtLogin;
                    break;
                case 0x80000001:
                case 0x80000002:
                case 0x80000009:
                    ret = TReceiveMessageTypeEnum.mtLoginRsp;
                    break;
                case 0x00000006:
                    ret = TReceiveMessageTypeEnum.mtLogout;
                    break;
                case 0x80000006:
                    ret = TReceiveMessageTypeEnum.mtLogoutRsp;
                    break;
                case 0x00000004:
                    ret = TReceiveMessageTypeEnum.mtSubmit;
                    break;
                case 0x00000005:
                    ret = TReceiveMessageTypeEnum.mtDeliver;
                    break;
                case 0x00000015:
                    ret = TReceiveMessageTypeEnum.mtAlive;
                    break;
                case 0x00000021:
                    ret = TReceiveMessageTypeEnum.mtSubmit;
                    break;
                case 0x80000004:
                    ret = TReceiveMessageTypeEnum.mtSubmitRsp;
                    break;
                case 0x80000005:
                    ret = TReceiveMessageTypeEnum.mtDeliverRsp;
                    break;
                case 0x80000021:
                    ret = TReceiveMessageTypeEnum.mtSubmitRsp;
                    break;
                case 0x00000103:
                    ret = TReceiveMessageTypeEnum.mtDeliver;
                    break;
                case 0x80000103:
                    ret = TReceiveMessageTypeEnum.mtSubmitRsp;
                    break;
                // Query (3) and cancel (8) are listed only as responses; requests with those ids
                // fall to mtUnknown.
                case 0x80000003:
                    ret = TReceiveMessageTypeEnum.mtQueryRsp;
                    break;
                case 0x80000008:
                    ret = TReceiveMessageTypeEnum.mtDeleteRsp;
                    break;
                case 0x80000015:
                    ret = TReceiveMessageTypeEnum.mtAliveRsp;
                    break;
                // generic_nack has the response bit set on command id 0.
                case 0x80000000:
                    ret = TReceiveMessageTypeEnum.mtNack;
                    break;
                default:
                    ret = TReceiveMessageTypeEnum.mtUnknown;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Each of these getters reads one header field through GetHeader with its own position, so
        /// they can be called at any time after Contents is filled.
        /// </summary>
        protected internal uint GetMessageSequenceNumber()
        {
            int pos = 0;
            return GetHeader(ref pos).sequence_number;
        }
        /// <summary>
        /// Command ids with the top bit set, such as responses and generic_nack, become negative
        /// when cast to int.
        /// </summary>
        protected internal int GetMessageCommandID()
        {

            int pos = 0;
            return (int)GetHeader(ref pos).command_id;
        }
        protected internal int GetMessageCommandStatus()
        {

            int pos = 0;
            return (int)GetHeader(ref pos).command_status;
        }

        /// <summary>
        /// EncodeResponseMsg copies the request's sequence number into the response, so a request
        /// and its response report the same id here.
        /// </summary>
        protected internal override int GetMessageID()
        {

            return (int)GetMessageSequenceNumber();
        }

        /// <summary>
        /// Builds a bind PDU. The command id follows BindMode, with transceiver also used for any
        /// other value. The body is system id, password, system type, interface version, address
        /// TON and NPI, and the address range from smpp.address-range, or an empty string when that
        /// key is absent. ProtocolVersion, TON and NPI are cast to bytes, so only their low eight
        /// bits are sent.
        /// </summary>
        protected internal void EncodeLoginMsg(uint SequenceNumber, string SystemID, string Password, int TON, int NPI,
            string SystemType, TBindModeSMPPEnum BindMode, int ProtocolVersion, string ExtendedParameters)
        {

            uint command_length, command_id, command_status, sequence_number;
            ParamDictionary ep = new ParamDictionary(ExtendedParameters);
            command_length = 0;
            switch ((int)BindMode)
            {
                case (int)TBindModeSMPPEnum.bmTransceiver:
                    command_id = 0x00000009;
                    break;
                case (int)TBindModeSMPPEnum.bmTransmitter:
                    command_id = 0x00000002;
                    break;
                case (int)TBindModeSMPPEnum.bmReceiver:
                    command_id = 0x00000001;
                    break;
                default:
                    command_id = 0x00000009;
                    break;
            }
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            // Emptying Contents first makes the Add calls start at offset 0, so the header lands
            // at the front of the buffer.
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(SystemID);
            AddCString(Password);
            AddCString(SystemType);
            AddByte((byte)ProtocolVersion);
            AddByte((byte)TON);
            AddByte((byte)NPI);
            if (ep.IsDefined("smpp.address-range"))
            {
                AddCString(ep.Get("smpp.address-range", ""));
            }
            else
            {
                AddCString("");
            }
            // Writes the final length into bytes 0 to 3. The length is byte-swapped and split with
            // BitConverter, which on a little-endian host yields the most significant byte first,
            // the form GetMessageSize reads back. A 40-byte PDU gets 00 00 00 28. This has to
            // follow the last Add call, because bytes appended later are not counted.
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        /// <summary>
        /// Reads a received bind PDU in the field order EncodeLoginMsg writes. An unrecognised
        /// command id is reported as bmTransmitter. SMSCresult takes the header status. A non-empty
        /// address range comes back as smpp.address-range in ExtendedParameters, the key
        /// EncodeLoginMsg reads; with an empty range ExtendedParameters holds no keys.
        /// </summary>
        protected internal void DecodeLoginMsg(ref string SystemID, ref string Password, ref int TON, ref int NPI,
            ref string SystemType, ref TBindModeSMPPEnum BindMode, ref int ProtocolVersion, ref string ExtendedParameters)
        {
            int pos = 0;
            ParamDictionary ep = new ParamDictionary("");
            switch (GetHeader(ref pos).command_id)
            {
                case 0x00000001:
                    BindMode = TBindModeSMPPEnum.bmReceiver;
                    break;
                case 0x00000002:
                    BindMode = TBindModeSMPPEnum.bmTransmitter;
                    break;
                case 0x00000009:
                    BindMode = TBindModeSMPPEnum.bmTransceiver;
                    break;
                default:
                    BindMode = TBindModeSMPPEnum.bmTransmitter;
                    break;
            }
            // This second GetHeader call rewinds and reads the header again, which leaves pos at
            // 16, so the body reads below still start at the system id.
            SMSCresult = (int)GetHeader(ref pos).command_status;
            SystemID = GetCString(ref pos);
            Password = GetCString(ref pos);
            SystemType = GetCString(ref pos);
            ProtocolVersion = GetByte(ref pos);
            TON = GetByte(ref pos);
            NPI = GetByte(ref pos);
            // An empty range is not stored, so encoding this result again writes an empty range
            // through the encoder's default.
            string range = GetCString(ref pos);
            if (range != "")
            {
                ep.Set("smpp.address-range", range);
            }
            ExtendedParameters = ep.AsString();
            ep = null;
        }

        /// <summary>
        /// Builds the bind response that matches BindMode, with the given status and, when
        /// MCIdentifier is not empty, the system id as body. For a BindMode outside the three
        /// listed, the command id is 0. With an empty MCIdentifier the PDU is the 16-byte header
        /// only.
        /// </summary>
        protected internal void EncodeLoginRespMsg(uint SequenceNumber, TBindModeSMPPEnum BindMode, int CommandStatus, string MCIdentifier)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            switch ((int)BindMode)
            {
                case (int)TBindModeSMPPEnum.bmTransceiver:
                    command_id = 0x80000009;
                    break;
                case (int)TBindModeSMPPEnum.bmTransmitter:
                    command_id = 0x80000002;
                    break;
                case (int)TBindModeSMPPEnum.bmReceiver:
                    command_id = 0x80000001;
                    break;
                default:
                    command_id = 0;
                    break;
            }
            command_status = (uint)CommandStatus;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            if (MCIdentifier != "")
            {
                AddCString(MCIdentifier);
            }
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        /// <summary>
        /// Only the header status is taken from a bind response; the body is not read.
        /// </summary>
        protected internal override void DecodeLoginRspMsg()
        {
            int pos = 0;
            SMSCresult = (int)GetHeader(ref pos).command_status;
        }

        /// <summary>
        /// An unbind PDU is header only, so its length is written directly as 16 and needs no later
        /// update.
        /// </summary>
        protected internal void EncodeLogoutMsg(uint SequenceNumber)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0x10;
            command_id = 0x6;
            command_status = 0x0;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
        }
        /// <summary>
        /// Takes only the status, since an unbind carries no body.
        /// </summary>
        protected internal void DecodeLogoutMsg()
        {

            int pos = 0;
            SMSCresult = (int)GetHeader(ref pos).command_status;
        }
        /// <summary>
        /// Header-only unbind response; the length written afterwards comes to 16.
        /// </summary>
        protected internal void EncodeLogoutRespMsg(uint SequenceNumber, uint CommandStatus)
        {

            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            command_id = 0x80000006;
            command_status = CommandStatus;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        protected internal override void DecodeLogoutRspMsg()
        {
            int pos = 0;
            SMSCresult = (int)GetHeader(ref pos).command_status;
        }

        /// <summary>
        /// Builds a submit_sm. Fields are appended in SMPP order because DecodeSubmitMsg and the
        /// peer read them by position: service type, source and destination address, esm_class,
        /// protocol id, priority, delivery and validity times, registered delivery, replace flag,
        /// data coding, default message id, sm_length and short message. Raw TLVs from smpp.tlvs
        /// follow, then those EncodeTLVs builds. ExtendedParameters can replace the service type,
        /// esm_class, priority and data coding; hex that does not parse keeps the computed value,
        /// and for priority the value 0.
        /// </summary>
        protected internal void EncodeSubmitMsg(uint SequenceNumber, string Destination, int DTON, int DNPI,
            string Originator, int OTON, int ONPI, string Content, TEncodingEnum Encoding, string UserDataHeader, int Options,
            DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int EncodingOptions, int ProtocolID, string ExtendedParameters
        )
        {
            uint command_length, command_id, command_status, sequence_number;
            byte[] udh;
            byte[] ud = null;
            int ud_len = 0;
            int dcs;
            int esmclass;
            string tlvs = null;
            // CheckForNull lets a null ExtendedParameters reach ParamDictionary; with no keys
            // every default below applies.
            ParamDictionary ep = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));
            command_length = 0;
            command_id = 0x00000004;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            if (ep.IsDefined("smpp.service-type"))
            {
                ServiceType = ep.Get("smpp.service-type", "");
            }
            AddCString(ServiceType);
            AddByte((byte)OTON);
            AddByte((byte)ONPI);
            // Alphanumeric senders are converted to the SMSC character set, with ISO-8859-1 as the
            // default table, before they are written; numeric ones go out as given.
            if (IsAlphaNumeric(Originator))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Originator, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Originator);
            }
            // TON and NPI are cast to single bytes.
            AddByte((byte)DTON);
            AddByte((byte)DNPI);
            AddCString(Destination);
            // 0x40 marks a short message that starts with a user data header. A hex smpp.esm-class
            // replaces the whole byte, including that bit.
            if (String.IsNullOrEmpty(UserDataHeader))
            {
                esmclass = 0;
            }
            else
            {
                esmclass = 0x40;
            }
            if (ep.IsDefined("smpp.esm-class"))
            {
                esmclass = Utils.HexToIntDef(ep.Get("smpp.esm-class", ""), esmclass);
            }
            AddByte((byte)esmclass);
            AddByte((byte)ProtocolID);
            if (ep.IsDefined("smpp.priority_flag"))
            {
                AddByte((byte)Utils.HexToIntDef(ep.Get("smpp.priority_flag", ""), 0));
            }
            else
            {
                AddByte(0);
            }
            // An absolute time wins when both absolute and relative options are set.
            // DateTime.MinValue, or neither option, writes an empty string, which means no time.
            if (IsOptionSet(Options, TSubmitOptionEnum.soDeliveryTimeAbsolute) && !DeliveryTime.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrAbs(DeliveryTime));
            }
            else if (IsOptionSet(Options, TSubmitOptionEnum.soDeliveryTimeRelative) && !DeliveryTime.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrRel(DeliveryTime));
            }
            else
            {
                AddCString("");
            }
            // Validity period follows the same rules as the delivery time.
            if (IsOptionSet(Options, TSubmitOptionEnum.soValidityPeriodAbsolute) && !ValidityPeriod.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrAbs(ValidityPeriod));
            }
            else if (IsOptionSet(Options, TSubmitOptionEnum.soValidityPeriodRelative) && !ValidityPeriod.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrRel(ValidityPeriod));
            }
            else
            {
                AddCString("");
            }
            // Registered delivery is 1 when a status report is requested and 0 otherwise;
            // replace_if_present is 1 only when the key holds exactly "1".
            if (IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport))
            {
                AddByte(0x01);
            }
            else
            {
                AddByte(0x00);
            }
            if (ep.IsDefined("smpp.replace_if_present") && ep.Get("smpp.replace_if_present", "") == "1")
            {
                AddByte(0x01);
            }
            else
            {
                AddByte(0x00);
            }
            // Data coding starts from the base value for the encoding, and an encoding not listed
            // leaves 0. Display and class options are then ORed in: etUCS2Text with
            // soMessageClass1 gives 0x08 | 0xF1 = 0xF9, soDirectDisplay adds 0x10 and soZeroSMS
            // adds 0xC0. A hex smpp.dcs replaces the result entirely.
            dcs = 0;
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    dcs = 0x00;
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    dcs = 0x04;
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    dcs = 0x08;
                    break;
                case (int)TEncodingEnum.etISO88591:
                    dcs = 0x03;
                    break;
                case (int)TEncodingEnum.etISO88595:
                    dcs = 0x06;
                    break;
                case (int)TEncodingEnum.etISO88598:
                    dcs = 0x07;
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    dcs = 0xF5;
                    break;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
            {
                dcs = dcs | CHEADERSIZE;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
            {
                dcs = dcs | 0xF0;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
            {
                dcs = dcs | 0xF1;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
            {
                dcs = dcs | 0xF2;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
            {
                dcs = dcs | 0xF3;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soZeroSMS))
            {
                dcs = dcs | 0xC0;
            }
            if (ep.IsDefined("smpp.dcs"))
            {
                dcs = Utils.HexToIntDef(ep.Get("smpp.dcs", ""), dcs);
            }
            AddByte((byte)dcs);
            // The default message id is always 0.
            AddByte(0x00);
            // UserDataHeader is hex text; BinCompose joins its bytes with the content below.
            udh = ExtractSM.HexStrToBin(UserDataHeader);
            // Content is converted by encoding. 7-bit text goes through the GSM converter with the
            // ISO-8859-1 table when bit 0x20 is set, ROMAN8 when bit 0x40 is set, and otherwise
            // the GSM table, with 0x20 checked first. Binary and hex encodings expect Content as
            // hex text, UCS-2 is turned into wide bytes, and ISO-8859-5 and -8 go to StrToBin
            // without conversion.
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    if ((EncodingOptions & 0x20) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else if ((EncodingOptions & 0x40) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ROMAN8, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    ud = ExtractSM.WideStringToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88591:
                    Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88595:
                case (int)TEncodingEnum.etISO88598:
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
            }
            // Header and text are packed together only for 7-bit text with a packing bit set; in
            // every other case they are composed as separate runs.
            if (((EncodingOptions & CPACK_ALL) != 0) && (Encoding == TEncodingEnum.et7BitText))
            {
                ud = ExtractSM.BinCompose(udh, ud, true, ref ud_len);
            }
            else
            {
                ud = ExtractSM.BinCompose(udh, ud, false, ref ud_len);
            }
            // sm_length is the length of the composed array, header included, cast to one byte.
            AddByte((byte)((ud != null) ? ud.Length : 0));
            AddByteDynArray(ud);

            // Raw TLVs from the hex text in smpp.tlvs go in first; those built by EncodeTLVs
            // follow only when it reports at least one.
            AddByteDynArray(ExtractSM.HexStrToBin(ep.Get("smpp.tlvs", "")));
            if (EncodeTLVs(ep, ref tlvs, "", "") > 0)
            {
                AddByteDynArray(ExtractSM.HexStrToBin(tlvs));
            }

            //el length:
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];

            ep = null;

        }

        /// <summary>
        /// Builds a data_sm. After the addresses come three single bytes: a fixed 0 in the
        /// esm_class position, the registered delivery flag, and a byte built from the direct
        /// display and message class options, which DecodeReceiveMsg reads back as data coding.
        /// Data, as hex, goes into TLV 0x424, whose value DecodeReceiveMsg uses as content; an
        /// empty Data adds no such TLV. Raw and extra TLVs follow as in EncodeSubmitMsg.
        /// ServiceType is written as passed, and smpp.service-type is not looked at.
        /// </summary>
        protected internal void EncodeDataMsg(uint SequenceNumber, string Destination, int DTON, int DNPI,
            string Originator, int OTON, int ONPI, string Data, int Options, string ServiceType, int EncodingOptions, string ExtendedParameters
        )
        {
            uint command_length, command_id, command_status, sequence_number;
            int esmclass;
            ParamDictionary ep = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));
            command_length = 0;
            command_id = 0x00000103;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(ServiceType);
            AddByte((byte)OTON);
            AddByte((byte)ONPI);
            if (IsAlphaNumeric(Originator))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Originator, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Originator);
            }
            AddByte((byte)DTON);
            AddByte((byte)DNPI);
            AddCString(Destination);
            // Fixed 0 written where data_sm places esm_class.
            AddByte(0);
            if (IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport))
            {
                AddByte(0x01);
            }
            else
            {
                AddByte(0x00);
            }
            // Class options are ORed the same way as the data coding in EncodeSubmitMsg, so
            // soMessageClass2 gives 0xF2 and soDirectDisplay adds 0x10.
            esmclass = 0;
            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
            {
                esmclass = esmclass | CHEADERSIZE;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
            {
                esmclass = esmclass | 0xF0;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
            {
                esmclass = esmclass | 0xF1;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
            {
                esmclass = esmclass | 0xF2;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
            {
                esmclass = esmclass | 0xF3;
            }
            AddByte((byte)esmclass);
            if (!string.IsNullOrEmpty(Data))
            {
                // The payload goes in before the other TLVs, so it is the first entry
                // DecodeReceiveMsg finds.
                AddTLV(0x424, ExtractSM.HexStrToBin(Data));
            }
            AddByteDynArray(ExtractSM.HexStrToBin(ep.Get("smpp.tlvs", "")));
            string tlvs = null;
            if (EncodeTLVs(ep, ref tlvs, "", "") > 0)
            {
                AddByteDynArray(ExtractSM.HexStrToBin(tlvs));
            }
            //el length:
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];

            ep = null;
        }

        /// <summary>
        /// Builds a submit_multi with the field order and overrides of EncodeSubmitMsg, except that
        /// a counted list replaces the single destination and the priority byte is always 0.
        /// DestinationsList splits Destinations into entries. An entry starting with @ is written
        /// as a distribution list name (flag 2) without the @. Any other entry is written as an SME
        /// address (flag 1) with its own TON and NPI, or DTON and DNPI where SplitNumber returns
        /// -1. The count goes before the entries as one byte.
        /// </summary>
        protected internal void EncodeSubmitMultiMsg(uint SequenceNumber, string Destinations, int DTON, int DNPI,
            string Originator, int OTON, int ONPI, string Content, TEncodingEnum Encoding, string UserDataHeader, int Options,
            DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int EncodingOptions, int ProtocolID, string ExtendedParameters
        )
        {
            uint command_length, command_id, command_status, sequence_number;
            byte[] udh;
            byte[] ud = null;
            int ud_len = 0;
            int i = 0;
            int dcs;
            int esmclass;
            string token = null;
            string tlvs = null;
            int di = 0, ni = 0;
            DestinationsList info;
            ParamDictionary ep = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));
            command_length = 0;
            command_id = 0x00000021;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            if (ep.IsDefined("smpp.service-type"))
            {
                ServiceType = ep.Get("smpp.service-type", "");
            }
            AddCString(ServiceType);
            AddByte((byte)OTON);
            AddByte((byte)ONPI);
            if (IsAlphaNumeric(Originator))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Originator, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Originator);
            }
            info = new DestinationsList(Destinations);
            // The number of destinations is cast to one byte.
            AddByte((byte)info.Count);
            for (i = 0; i < info.Count; i++)
            {
                // SplitNumber returns the address text in token and the per-entry TON and NPI in
                // di and ni, with -1 where the entry sets none.
                info.SplitNumber(info[i], ref token, ref di, ref ni);
                if (token[0] != '@')
                {
                    AddByte(0x01);
                    if (di != -1)
                    {
                        AddByte((byte)di);
                    }
                    else
                    {
                        AddByte((byte)DTON);
                    }
                    if (ni != -1)
                    {
                        AddByte((byte)ni);
                    }
                    else
                    {
                        AddByte((byte)DNPI);
                    }
                    AddCString(token);
                }
                else
                {
                    AddByte(0x02);
                    // Drops the leading @, so "@list1" is written as "list1".
                    token = Utils.Copy(token, 1, ((token != null) ? token.Length : 0) - 1);
                    AddCString(token);
                }
            }
            // esm_class, protocol id and the options below follow the same rules as in
            // EncodeSubmitMsg.
            if (String.IsNullOrEmpty(UserDataHeader))
            {
                esmclass = 0;
            }
            else
            {
                esmclass = 0x40;
            }
            if (ep.IsDefined("smpp.esm-class"))
            {
                esmclass = Utils.HexToIntDef(ep.Get("smpp.esm-class", ""), esmclass);
            }
            AddByte((byte)esmclass);
            AddByte((byte)ProtocolID);
            AddByte(0);//priority flag
            if (IsOptionSet(Options, TSubmitOptionEnum.soDeliveryTimeAbsolute) && !DeliveryTime.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrAbs(DeliveryTime));
            }
            else if (IsOptionSet(Options, TSubmitOptionEnum.soDeliveryTimeRelative) && !DeliveryTime.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrRel(DeliveryTime));
            }
            else
            {
                AddCString("");
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soValidityPeriodAbsolute) && !ValidityPeriod.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrAbs(ValidityPeriod));
            }
            else if (IsOptionSet(Options, TSubmitOptionEnum.soValidityPeriodRelative) && !ValidityPeriod.Equals(DateTime.MinValue))
            {
                AddCString(DateTimeToUTCTimeStrRel(ValidityPeriod));
            }
            else
            {
                AddCString("");
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport))
            {
                AddByte(0x01);
            }
            else
            {
                AddByte(0x00);
            }
            if (ep.IsDefined("smpp.replace_if_present") && ep.Get("smpp.replace_if_present", "") == "1")
            {
                AddByte(0x01);
            }
            else
            {
                AddByte(0x00);
            }
            dcs = 0;
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    dcs = 0x00;
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    dcs = 0x04;
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    dcs = 0x08;
                    break;
                case (int)TEncodingEnum.etISO88591:
                    dcs = 0x03;
                    break;
                case (int)TEncodingEnum.etISO88595:
                    dcs = 0x06;
                    break;
                case (int)TEncodingEnum.etISO88598:
                    dcs = 0x07;
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    dcs = 0xF5;
                    break;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
            {
                dcs = dcs | CHEADERSIZE;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
            {
                dcs = dcs | 0xF0;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
            {
                dcs = dcs | 0xF1;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
            {
                dcs = dcs | 0xF2;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
            {
                dcs = dcs | 0xF3;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soZeroSMS))
            {
                dcs = dcs | 0xC0;
            }
            if (ep.IsDefined("smpp.dcs"))
            {
                dcs = Utils.HexToIntDef(ep.Get("smpp.dcs", ""), dcs);
            }
            AddByte((byte)dcs);
            AddByte(0x00);
            udh = ExtractSM.HexStrToBin(UserDataHeader);
            // Here ISO-8859-5 and -8 are converted with the ISO-8859-1 table before StrToBin.
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    if ((EncodingOptions & 0x20) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else if ((EncodingOptions & 0x40) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ROMAN8, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    ud = ExtractSM.WideStringToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88591:
                    Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88595:
                case (int)TEncodingEnum.etISO88598:
                    Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
            }
            if (((EncodingOptions & CPACK_ALL) != 0) && (Encoding == TEncodingEnum.et7BitText))
            {
                //pack it together
                ud = ExtractSM.BinCompose(udh, ud, true, ref ud_len);
            }
            else
            {
                //keep it separate
                ud = ExtractSM.BinCompose(udh, ud, false, ref ud_len);
            }
            AddByte((byte)((ud != null) ? ud.Length : 0));
            AddByteDynArray(ud);

            AddByteDynArray(ExtractSM.HexStrToBin(ep.Get("smpp.tlvs", "")));
            if (EncodeTLVs(ep, ref tlvs, "", "") > 0)
            {
                AddByteDynArray(ExtractSM.HexStrToBin(tlvs));
            }

            //el length:
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];

            ep = null;

        }

        protected internal void DecodeSubmitMsg(ref string Destination, ref int DTON, ref int DNPI,
            ref string Originator, ref int OTON, ref int ONPI, ref string Content, ref TEncodingEnum Encoding, ref int Options,
            ref DateTime DeliveryTime, ref DateTime ValidityPeriod, int EncodingOptions, ref string UserDataHeader,
            ref string ExtendedParameters
        )
        {
            Options = 0;
            bool handleMulti;
            int pos = 0, l, i;
            byte[] ud = null;
            byte[] udh, tlvsBin, header = null;
            bool relative = false;
            TReceiveMessageTypeEnum messageType;
            string timestr;
            string validitystr;
            bool is16bitudh = false;
            ParamDictionary ep = new ParamDictionary("");
            ValidityPeriod = DateTime.Now;
            DeliveryTime = DateTime.Now;
            handleMulti = GetHeader(ref pos).command_id == 0x00000021; // submit_multi only has distribut. list instead of destination
            GetCString(ref pos); //service-type ignored
            OTON = GetByte(ref pos);
            ONPI = GetByte(ref pos);
            Originator = GetCString(ref pos);
            string addr;
            int ton, npi;
            if (handleMulti)
            {
                Destination = "";
                l = GetByte(ref pos);
                // Each entry starts with a flag byte: 1 is followed by TON, NPI and the address,
                // anything else by a list name only. Two SME addresses give, for example,
                // "123:1:1;456:1:1;".
                while (l > 0)
                {
                    i = GetByte(ref pos);
                    if (i == 0x01)
                    {
                        ton = GetByte(ref pos);
                        npi = GetByte(ref pos);
                        addr = GetCString(ref pos);
                        Destination = Destination + addr + ":" + ton + ":" + npi + ";";
                    }
                    else
                    {
                        addr = GetCString(ref pos);
                        Destination = Destination + "@" + addr + ";";
                    }
                    l--;
                }
            }
            else
            {
                DTON = GetByte(ref pos);
                DNPI = GetByte(ref pos);
                Destination = GetCString(ref pos);
            }
            // esm_class bit 0x04 or 0x20 marks a delivery receipt, which only changes how Content
            // is filled at the end; bit 0x40 is passed to BinSplit as is16bitudh.
            i = GetByte(ref pos);
            if ((i & 0x04) != 0 || (i & 0x20) != 0 )
            {
                messageType = TReceiveMessageTypeEnum.mtStatusReport;
            }
            else
            {
                messageType = TReceiveMessageTypeEnum.mtSubmit;
            }
            if ((i & 0x40) != 0)
            {
                is16bitudh = true;
            }
            else
            {
                is16bitudh = false;
            }
            // Protocol id and priority are stored as two hex digits only when nonzero; an absent
            // priority key makes EncodeSubmitMsg write 0 again.
            i = GetByte(ref pos);
            if (i != 0)
            {
                ep.Set("smpp.protocol_id", Utils.IntToHex(i, 2));
            }
            i = GetByte(ref pos);
            if (i != 0)
            {
                ep.Set("smpp.priority_flag", Utils.IntToHex(i, 2));
            }
            // relative is shared by both times; each TimeStrToDateTime call sets it before it is
            // read.
            timestr = GetCString(ref pos);
            if (timestr != "")
            {
                DeliveryTime = TimeStrToDateTime(timestr, ref relative);
                if (relative)
                {
                    SetOption(ref Options, TSubmitOptionEnum.soDeliveryTimeRelative);
                }
                else
                {
                    SetOption(ref Options, TSubmitOptionEnum.soDeliveryTimeAbsolute);
                }
            }
            validitystr = GetCString(ref pos);
            if (validitystr != "")
            {
                ValidityPeriod = TimeStrToDateTime(validitystr, ref relative);
                if (relative)
                {
                    SetOption(ref Options, TSubmitOptionEnum.soValidityPeriodRelative);
                }
                else
                {
                    SetOption(ref Options, TSubmitOptionEnum.soValidityPeriodAbsolute);
                }
            }
            // Any nonzero registered delivery byte sets soRequestStatusReport.
            if (GetByte(ref pos) != 0)
            {
                SetOption(ref Options, TSubmitOptionEnum.soRequestStatusReport);
            }
            // Any nonzero replace byte is stored as "1", the only value EncodeSubmitMsg accepts.
            if (GetByte(ref pos) != 0)
            {
                ep.Set("smpp.replace_if_present", "1");
            }
            i = GetByte(ref pos);
            bool dcs_not_standard = false;
            // The ISO-8859 values are matched exactly and first, since their bits overlap the
            // 8-bit and hex masks; the rest go by first match. Any value not equal to the tested
            // mask is also kept raw in smpp.dcs so that it can be sent back unchanged.
            if (i == 0x03)
            {
                Encoding = TEncodingEnum.etISO88591;
            }
            else if (i == 0x06)
            {
                Encoding = TEncodingEnum.etISO88595;
            }
            else if (i == 0x07)
            {
                Encoding = TEncodingEnum.etISO88598;
            }
            else if ((i & 0x02) == 0x02)
            {
                Encoding = TEncodingEnum.et8BitHexadecimal;
                if ((i & 0x02) != i) { dcs_not_standard = true; }
            }
            else if ((i & 0x04) == 0x04)
            {
                Encoding = TEncodingEnum.et8BitHexadecimal;
                if ((i & 0x04) != i) { dcs_not_standard = true; }
            }
            else if ((i & 0x08) == 0x08)
            {
                Encoding = TEncodingEnum.etUCS2Text;
                if ((i & 0x08) != i) { dcs_not_standard = true; }
            }
            else if ((i & 0x03) == 0x03)
            {
                Encoding = TEncodingEnum.etISO88591;
                if ((i & 0x03) != i) { dcs_not_standard = true; }
            }
            else if ((i & 0x06) == 0x06)
            {
                Encoding = TEncodingEnum.etISO88595;
                if ((i & 0x06) != i) { dcs_not_standard = true; }
            }
            else if ((i & 0x07) == 0x07)
            {
                Encoding = TEncodingEnum.etISO88598;
                if ((i & 0x07) != i) { dcs_not_standard = true; }
            }
            else
            {
                Encoding = TEncodingEnum.et7BitText;
            }
            // For 0x18 the 0x08 test picks UCS-2, and because 0x18 differs from 0x08 smpp.dcs
            // becomes "18". For exactly 0x08 no key is stored and an encoder works out 0x08 again
            // from the encoding.
            if (dcs_not_standard) { ep.Set("smpp.dcs",Utils.IntToHex(i,2)); }


            // The upper four bits give the display and class options: 0x1 there sets
            // soDirectDisplay, and 0xF with low bits 0 to 3 sets message class 0 to 3. Example:
            // 0xF1 sets soMessageClass1, and the encoding tests above leave it as 7-bit text.
            if ((i & 240) == CHEADERSIZE)
            {
                SetOption(ref Options, TSubmitOptionEnum.soDirectDisplay);
            }
            if (((i & 240) == 240) && ((i & CPACK_ALL) == 0))
            {
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass0);
            }
            if (((i & 240) == 240) && ((i & CPACK_ALL) == 1))
            {
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass1);
            }
            if (((i & 240) == 240) && ((i & CPACK_ALL) == 2))
            {
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass2);
            }
            if (((i & 240) == 240) && ((i & CPACK_ALL) == 3))
            {
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass3);
            }
            // Skips the default message id.
            GetByte(ref pos);
            // sm_length is cut to the bytes left, and never below 0, so a short PDU yields a
            // shorter message without reading past the end.
            l = GetByte(ref pos);
            if (l > ((Contents != null) ? Contents.Length : 0) - pos)
            {
                l = Math.Max(((Contents != null) ? Contents.Length : 0) - pos, 0);
            }
            udh = GetByteDynArray(ref pos, l);
            // Everything after the short message is taken as TLVs; the raw bytes go into
            // smpp.tlvs, and DecodeTLVs also stores the known ones under their own keys.
            tlvsBin = GetByteDynArray(ref pos, ((Contents != null) ? Contents.Length : 0) - pos);
            if (((tlvsBin != null) ? tlvsBin.Length : 0) > 0) ep.Set("smpp.tlvs", ExtractSM.BinToHexStr(tlvsBin));
            DecodeTLVs(tlvsBin, ep, "", "");

            // BinSplit divides the short message into header and text, given the 16-bit flag from
            // esm_class and the sm_length l.
            ExtractSM.BinSplit(udh, false, is16bitudh, l, ref header, ref ud);

            UserDataHeader = ExtractSM.BinToHexStr(header);
            // Content is converted back with the same choice of table as the encoders; 8-bit
            // binary and hex come back as hex text.
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    if ((EncodingOptions & 0x20) != 0)
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(ud), EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    }
                    else if ((EncodingOptions & 0x40) != 0)
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(ud), EncodeGSM.CENC_DEF_ROMAN8, TGSMAlphabet.gsmaExtended);
                    }
                    else
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(ud), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
                    }
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    Content = ExtractSM.BinToHexStr(ud);
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    Content = ExtractSM.BinToWideString(ud);
                    break;
                case (int)TEncodingEnum.etISO88591:
                    Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(ud), EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    break;
                case (int)TEncodingEnum.etISO88595:
                case (int)TEncodingEnum.etISO88598:
                    Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(ud), EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    Content = ExtractSM.BinToHexStr(ud);
                    break;
            }
            // For a delivery receipt the converted text is replaced by the raw bytes read as a
            // string.
            if (messageType == TReceiveMessageTypeEnum.mtStatusReport)
            {
                Content = ExtractSM.BinToStr(ud);
            }
            ExtendedParameters = ep.AsString();
            ep = null;
        }

        /// <summary>
        /// Builds submit_sm_resp, or submit_multi_resp when SubmitMulti is set, with MessageID as
        /// the body. SequenceNumber has to be the request's, so that the peer can pair the response
        /// with its request.
        /// </summary>
        protected internal void EncodeSubmitMessageRespMsg(uint SequenceNumber, uint CommandStatus, string MessageID, bool SubmitMulti)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            if (SubmitMulti)
            {
                command_id = 0x80000021;
            }
            else
            {
                command_id = 0x80000004;
            }
            command_status = CommandStatus;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(MessageID);
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        /// <summary>
        /// Reads the status and the message id the SMSC assigned; FMessageID keeps the id for later
        /// reads.
        /// </summary>
        protected internal override void DecodeSubmitRspMsg()
        {
            int pos = 0;
            SMSCresult = (int)GetHeader(ref pos).command_status;
            FMessageID = GetCString(ref pos);
        }

        /// <summary>
        /// Builds a deliver_sm in submit order, with protocol id, priority, both times and the
        /// replace flag fixed at zero or empty. esm_class is 0x40 when UserDataHeader is not empty.
        /// Data coding is built as in EncodeSubmitMsg but without the soZeroSMS bit. Only smpp.dcs
        /// and smpp.tlvs are taken from ExtendedParameters, and ServiceType is written as passed.
        /// </summary>
        protected internal void EncodeDeliverMsg(uint SequenceNumber, string Destination, int DTON, int DNPI,
            string Originator, int OTON, int ONPI, string Content, TEncodingEnum Encoding, string UserDataHeader, int Options,
            string ServiceType, string ExtendedParameters, int EncodingOptions
        )
        {
            uint command_length, command_id, command_status, sequence_number;
            byte[] udh;
            byte[] ud = null;
            int ud_len = 0;
            int dcs;
            ParamDictionary ep = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));
            command_length = 0;
            command_id = 0x00000005;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(ServiceType);
            AddByte((byte)OTON);
            AddByte((byte)ONPI);
            if (IsAlphaNumeric(Originator))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Originator, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Originator);
            }
            AddByte((byte)DTON);
            AddByte((byte)DNPI);
            AddCString(Destination);
            if (UserDataHeader != "")
            {
                AddByte(0x40);
            }
            else
            {
                AddByte(0x00);
            }
            // Protocol id and priority, then empty delivery and validity times.
            AddByte(0x00);
            AddByte(0x00);
            AddCString("");
            AddCString("");
            if (IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport))
            {
                AddByte(0x1);
            }
            else
            {
                AddByte(0x0);
            }
            // replace_if_present is always 0 here.
            AddByte(0x0);
            dcs = 0;
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    dcs = 0x00;
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    dcs = 0x04;
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    dcs = 0x08;
                    break;
                case (int)TEncodingEnum.etISO88591:
                    dcs = 0x03;
                    break;
                case (int)TEncodingEnum.etISO88595:
                    dcs = 0x06;
                    break;
                case (int)TEncodingEnum.etISO88598:
                    dcs = 0x07;
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    dcs = 0xF5;
                    break;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
            {
                dcs = dcs | CHEADERSIZE;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
            {
                dcs = dcs | 0xF0;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
            {
                dcs = dcs | 0xF1;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
            {
                dcs = dcs | 0xF2;
            }
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
            {
                dcs = dcs | 0xF3;
            }
            if (ep.IsDefined("smpp.dcs"))
            {
                dcs = Utils.HexToIntDef(ep.Get("smpp.dcs", ""), dcs);
            }
            AddByte((byte)dcs);
            AddByte(0x00);
            udh = ExtractSM.HexStrToBin(UserDataHeader);
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    if ((EncodingOptions & 0x20) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else if ((EncodingOptions & 0x40) != 0)
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ROMAN8, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    else
                    {
                        Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
                        ud = ExtractSM.StrToBin(Content);
                    }
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    ud = ExtractSM.WideStringToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88591:
                    Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.etISO88595:
                case (int)TEncodingEnum.etISO88598:
                    Content = EncodeGSM.UnicodeToSMSCEncoding(Content, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    ud = ExtractSM.StrToBin(Content);
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    ud = ExtractSM.HexStrToBin(Content);
                    break;
            }
            if (((EncodingOptions & CPACK_ALL) != 0) && (Encoding == TEncodingEnum.et7BitText))
            {
                //pack it together
                ud = ExtractSM.BinCompose(udh, ud, true, ref ud_len);
            }
            else
            {
                //keep it separated
                ud = ExtractSM.BinCompose(udh, ud, false, ref ud_len);
            }
            // sm_length counts the composed header and text together.
            AddByte((byte)((ud != null) ? ud.Length : 0));
            AddByteDynArray(ud);
            AddByteDynArray(ExtractSM.HexStrToBin(ep.Get("smpp.tlvs", "")));
            ep = null;
            //el length:
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        /// <summary>
        /// Parses an incoming deliver_sm, data_sm or submit_multi and recognises delivery receipts.
        /// Fields that data_sm lacks are skipped, and its content comes from TLV 0x424. After the
        /// body, the TLVs are scanned for receipted message id (0x1E), network error (0x423),
        /// payload (0x424) and message state (0x427). The decoded Content is then parsed as receipt
        /// text, where stat and err override the TLV values and id fills MessageID only when no TLV
        /// gave one. A message with a receipt bit in esm_class, or with all three text fields,
        /// becomes a status report, and its sender and recipient are swapped.
        /// </summary>
        protected internal void DecodeReceiveMsg(ref TReceiveMessageTypeEnum MessageType, ref string MessageID,
            ref string Destination, ref int DTON, ref int DNPI, ref string Originator, ref int OTON, ref int ONPI, ref string Content,
            ref TEncodingEnum Encoding, ref string UserDataHeader, ref string ServiceType, ref string ExtendedParameters, ref int MessageState, ref int NetworkErrorCode,
            ref DateTime DoneDate, int EncodingOptions
        )
        {
            int pos = 0, l, tag = 0, j;
            byte[] tlvs, val = null, udh = null, udts = null;
            bool is16bitudh;
            string fieldName = null, val2 = null;
            int tsc = 0;
            ParamDictionary ep = new ParamDictionary("");
            // Values returned when neither the TLVs nor the text supply one: empty id, state 0,
            // error -1 and no done date.
            MessageID = "";
            MessageState = 0;
            NetworkErrorCode = -1;
            DoneDate = DateTime.MinValue;
            // Each GetHeader call rewinds, so pos is 16 after the second call and the body starts
            // at the service type.
            bool data_sm = GetHeader(ref pos).command_id == 0x00000103;
            bool submit_multi = GetHeader(ref pos).command_id == 0x00000021;
            ServiceType = GetCString(ref pos);
            // A non-empty service type is kept under the same key EncodeSubmitMsg reads.
            if (ServiceType != "") ep.Set("smpp.service-type", ServiceType);
            OTON = GetByte(ref pos);
            ONPI = GetByte(ref pos);
            Originator = GetCString(ref pos);
            // For submit_multi the destination list is skipped, and Destination and its TON and NPI
            // are left as passed in.
            if (submit_multi)
            {
                for (l = GetByte(ref pos); l > 0; l--)
                {
                    // An SME address (1) has TON and NPI before it; a distribution list name has not.
                    if (GetByte(ref pos) == 0x01) pos += 2;
                    GetCString(ref pos);
                }
            }
            else
            {
                DTON = GetByte(ref pos);
                DNPI = GetByte(ref pos);
                Destination = GetCString(ref pos);
            }
            l = GetByte(ref pos);
            // The esm_class is stored in hex, as EncodeSubmitMsg reads smpp.esm-class.
            if (l != 0) ep.Set("smpp.esm-class", Utils.IntToHex(l, 2));
            // Bit 0x04 or 0x20 makes it a status report straight away; otherwise the text scan
            // below can still promote it.
            if ((l & 0x04) != 0 || (l & 0x20) != 0)
            {
                MessageType = TReceiveMessageTypeEnum.mtStatusReport;
            }
            else
            {
                MessageType = TReceiveMessageTypeEnum.mtDeliver;
            }
            // Bit 0x40 is passed to BinSplit as is16bitudh.
            if ((l & 0x40) != 0)
            {
                is16bitudh = true;
            }
            else
            {
                is16bitudh = false;
            }
            // deliver_sm and submit_multi carry protocol id, priority and two time strings here,
            // which data_sm lacks; all are read and dropped.
            if (!data_sm)
            {
                GetByte(ref pos);
                GetByte(ref pos);
                GetCString(ref pos);//time current
                GetCString(ref pos);//validity
            }
            // Registered delivery, present in both forms, is skipped; replace_if_present follows
            // only outside data_sm.
            GetByte(ref pos);
            if (!data_sm)
            {
                GetByte(ref pos);
            }
            l = GetByte(ref pos);
            bool dcs_not_standard = false;
            // The ISO-8859 values are matched exactly and first, since their bits overlap the
            // 8-bit and hex masks; the rest go by first match. Values that are not an exact mask
            // are kept raw in smpp.dcs.
            if (l == 0x03)
            {
                Encoding = TEncodingEnum.etISO88591;
            }
            else if (l == 0x06)
            {
                Encoding = TEncodingEnum.etISO88595;
            }
            else if (l == 0x07)
            {
                Encoding = TEncodingEnum.etISO88598;
            }
            else if ((l & 0x02) == 0x02)
            {
                Encoding = TEncodingEnum.et8BitHexadecimal;
                if ((l & 0x02) != l) { dcs_not_standard = true; }
            }
            else if ((l & 0x04) == 0x04)
            {
                Encoding = TEncodingEnum.et8BitHexadecimal;
                if ((l & 0x04) != l) { dcs_not_standard = true; }
            }
            else if ((l & 0x08) == 0x08)
            {
                Encoding = TEncodingEnum.etUCS2Text;
                if ((l & 0x08) != l) { dcs_not_standard = true; }
            }
            else
            {
                Encoding = TEncodingEnum.et7BitText;
            }
            if (dcs_not_standard) { ep.Set("smpp.dcs", Utils.IntToHex(l, 2)); }
            // deliver_sm carries sm_default_msg_id, sm_length and the short message. A length
            // beyond the remaining bytes sets smpp.content-malformed and is cut to what is left.
            // tsc holds this length until it is reused as a counter below.
            if (!data_sm)
            {
                GetByte(ref pos);
                tsc = GetByte(ref pos);
                if (tsc > ((Contents != null) ? Contents.Length : 0) - pos)
                {
                    ep.Set("smpp.content-malformed", "1");
                    tsc = ((Contents != null) ? Contents.Length : 0) - pos;
                }
                udts = GetByteDynArray(ref pos, tsc);
            }
            // The rest of the PDU is TLVs. They are kept raw in smpp.tlvs, DecodeTLVs stores the
            // known keys, and the loop below scans them again from a fresh position.
            tlvs = GetByteDynArray(ref pos, ((Contents != null) ? Contents.Length : 0) - pos);
            if (((tlvs != null) ? tlvs.Length : 0) > 0) ep.Set("smpp.tlvs", ExtractSM.BinToHexStr(tlvs));
            DecodeTLVs(tlvs, ep, "", "");
            pos = 0;
            while (GetTLV(tlvs, ref pos, ref tag, ref val))
            {
                switch (tag)
                {
                    // Receipted message id: the last byte is dropped, matching the zero byte
                    // EncodeDeliverStatusReport appends.
                    case 0x01E:
                        if (((val != null) ? val.Length : 0) > 0)
                        {
                            MessageID = ExtractSM.BinToStr(Utils.Copy(val, 0, val.Length - 1));
                        }
                        break;
                    // Network error: three bytes read as one big-endian number, so 01 00 05 from
                    // EncodeDeliverStatusReport gives 65541. A receipt text with err:005 later
                    // replaces this with 5.
                    case 0x423:
                        if (((val != null) ? val.Length : 0) >= 3)
                        {
                            NetworkErrorCode = val[0] * 256 * 256 + val[1] * 256 + val[2];
                        }
                        break;
                    // The payload is used only when the short message was empty, so a deliver_sm
                    // that has both keeps its short message.
                    case 0x424:
                        if (((udts != null) ? udts.Length : 0) == 0)
                        {
                            udts = Utils.Copy(val, 0, (val != null) ? val.Length : 0);
                        }
                        break;
                    // Message state is the first byte; a stat field in the text replaces it later.
                    case 0x427:
                        if (((val != null) ? val.Length : 0) >= 1)
                        {
                            MessageState = val[0];
                        }
                        break;
                }
            }
            // If BinSplit throws, content and header become empty, the raw TLVs are removed and
            // smpp.content-malformed is set, so the caller still receives the address fields.
            try
            {
                ExtractSM.BinSplit(udts, false, is16bitudh, tsc, ref udh, ref udts);
            }
            catch
            {
                ep.Set("smpp.content-malformed", "1");
                ep.Delete("smpp.tlvs");
                udts = new byte[0];
                udh = new byte[0];
            }
            UserDataHeader = ExtractSM.BinToHexStr(udh);
            // Same conversion per encoding as DecodeSubmitMsg; here ISO-8859-1, -5 and -8 share
            // the ISO-8859-1 table.
            switch ((int)Encoding)
            {
                case (int)TEncodingEnum.et7BitText:
                    if ((EncodingOptions & 0x20) != 0)
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(udts), EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    }
                    else if ((EncodingOptions & 0x40) != 0)
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(udts), EncodeGSM.CENC_DEF_ROMAN8, TGSMAlphabet.gsmaExtended);
                    }
                    else
                    {
                        Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(udts), EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended);
                    }
                    break;
                case (int)TEncodingEnum.et8BitBinary:
                    Content = ExtractSM.BinToHexStr(udts);
                    break;
                case (int)TEncodingEnum.etUCS2Text:
                    Content = ExtractSM.BinToWideString(udts);
                    break;
                case (int)TEncodingEnum.etISO88591:
                case (int)TEncodingEnum.etISO88595:
                case (int)TEncodingEnum.etISO88598:
                    Content = EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(udts), EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended);
                    break;
                case (int)TEncodingEnum.et8BitHexadecimal:
                    Content = ExtractSM.BinToHexStr(udts);
                    break;
            }
            if (MessageType == TReceiveMessageTypeEnum.mtStatusReport)
            {
                Content = ExtractSM.BinToStr(udts);
            }
            // j is the 1-based scan position for GetFieldValue. tsc now counts down the three
            // receipt fields id, stat and err. An id is not counted when a TLV already supplied
            // MessageID, so in that case tsc stays above 0.
            j = 1;
            tsc = 3;
            while (GetFieldValue(Content, ref j, ref fieldName, ref val2))
            {
                // Upper-case names are compared exactly and other cases through Lowercase; in both
                // branches the first id found is kept.
                if (fieldName == "ID" || fieldName == "MSGID")
                {
                    if (MessageID == "")
                    {
                        MessageID = val2;
                        tsc--;
                    }
                }
                else if (Utils.Lowercase(fieldName) == "id" || Utils.Lowercase(fieldName) == "msgid")
                {
                    if (MessageID == "")
                    {
                        MessageID = val2;
                        tsc--;
                    }
                }
                else if (Utils.Lowercase(fieldName) == "stat" || Utils.Lowercase(fieldName) == "state")
                {
                    // Receipt state words map to 1 to 8 in the order of the ST table in
                    // EncodeDeliverStatusReport; any other word becomes 7, the same as UNKNOWN.
                    if (val2 == "ENROUTE")
                    {
                        MessageState = 1;
                    }
                    else if (val2 == "DELIVRD")
                    {
                        MessageState = 2;
                    }
                    else if (val2 == "EXPIRED")
                    {
                        MessageState = 3;
                    }
                    else if (val2 == "DELETED")
                    {
                        MessageState = 4;
                    }
                    else if (val2 == "UNDELIV")
                    {
                        MessageState = 5;
                    }
                    else if (val2 == "ACCEPTD")
                    {
                        MessageState = 6;
                    }
                    else if (val2 == "UNKNOWN")
                    {
                        MessageState = 7;
                    }
                    else if (val2 == "REJECTD")
                    {
                        MessageState = 8;
                    }
                    else
                    {
                        MessageState = 7;
                    }
                    tsc--;
                }
                else if (fieldName == "err")
                {
                    NetworkErrorCode = Utils.StrToIntDef(val2, -1);
                    tsc--;
                }
                else if (fieldName == "done date")
                {
                    try
                    {
                        if (((val2 != null) ? val2.Length : 0) == 10)
                        {
                            DoneDate = new DateTime(2000 + GetDatePart(val2, 1), GetDatePart(val2, 3), GetDatePart(val2, 5),
                                GetDatePart(val2, 7), GetDatePart(val2, 9), 0, 0);
                        }
                        else if (((val2 != null) ? val2.Length : 0) == 12)
                        {
                            try
                            {
                                DoneDate = new DateTime(2000 + GetDatePart(val2, 1), GetDatePart(val2, 3), GetDatePart(val2, 5),
                                    GetDatePart(val2, 7), GetDatePart(val2, 9), GetDatePart(val2, 11), 0);
                            }
                            catch
                            {
                                DoneDate = new DateTime(2000 + GetDatePart(val2, 3), GetDatePart(val2, 5), GetDatePart(val2, 7),
                                    GetDatePart(val2, 9), GetDatePart(val2, 11), 0, 0);
                            }
                        }
                    }
                    catch
                    {
                        DoneDate = DateTime.MinValue;
                    }
                }
            }
            // All three fields found makes it a status report even without the esm_class bits.
            if (tsc == 0)
            {
                MessageType = TReceiveMessageTypeEnum.mtStatusReport;
            }
            // For a receipt, sender and recipient swap places along with their TON and NPI, with
            // val2 and tsc as temporaries. For submit_multi the value swapped in as Originator is
            // the Destination passed in.
            if (MessageType == TReceiveMessageTypeEnum.mtStatusReport)
            {
                val2 = Destination;
                Destination = Originator;
                Originator = val2;
                tsc = DTON;
                DTON = OTON;
                OTON = tsc;
                tsc = DNPI;
                DNPI = ONPI;
                ONPI = tsc;
            }
            ExtendedParameters = ep.AsString();
            ep = null;
        }

        /// <summary>
        /// Builds a deliver_sm delivery receipt and writes it twice. The first copy is GSM-encoded
        /// short message text of the form id, sub, dlvrd, submit date, done date, stat, err, text.
        /// The second is TLVs for message id, network error, payload and state, followed by raw
        /// TLVs from smpp.tlvs; DecodeReceiveMsg reads both copies. MessageState outside 1 to 8
        /// throws before Contents is touched, because it indexes ST.
        /// </summary>
        protected internal void EncodeDeliverStatusReport(uint SequenceNumber, string Destination, int DTON, int DNPI,
            string Originator, int OTON, int ONPI,
            TSMPPReportType ReportType, string ServiceType, string MessageID, int SubmittedCount,
            int DeliveredCount, DateTime SubmitDate, DateTime DoneDate, TSMPPMessageState MessageState,
            int NetworkErrorCode, string SRText, int EncodingOptions, string ExtendedParameters)
        {

            uint command_length, command_id, command_status, sequence_number;
            byte[] udh, val = null;
            byte[] ud;
            int ud_len = 0;
            string st;
            int i;
            string[] ST = new string[] { "ENROUTE", "DELIVRD", "EXPIRED", "DELETED", "UNDELIV", "ACCEPTD", "UNKNOWN", "REJECTD" };
            ParamDictionary ep = new ParamDictionary(Utils.CheckForNull(ExtendedParameters));
            if ((int)MessageState < 1 || (int)MessageState > 8)
            {
                throw new ParamDictionaryException("Bad MessageState syntax");
            }
            command_length = 0;
            command_id = 0x00000005;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(ServiceType);
            AddByte((byte)OTON);
            AddByte((byte)ONPI);
            if (IsAlphaNumeric(Originator))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Originator, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Originator);
            }
            AddByte((byte)DTON);
            AddByte((byte)DNPI);
            // The destination gets the same alphanumeric conversion as the originator.
            if (IsAlphaNumeric(Destination))
            {
                AddCString(EncodeGSM.UnicodeToSMSCEncoding(Destination, EncodeGSM.CENC_DEF_ISO88591, TGSMAlphabet.gsmaExtended));
            }
            else
            {
                AddCString(Destination);
            }
            // esm_class 0x04 marks a final report and 0x20 an intermediate one, the two bits
            // DecodeReceiveMsg tests.
            switch (ReportType)
            {
                case TSMPPReportType.rtFinal:
                    i = 0x04;
                    break;
                case TSMPPReportType.rtIntermediate:
                    i = 0x20;
                    break;
                default:
                    i = 0x00;
                    break;
            }
            AddByte((byte)i);
            // Protocol id and priority 0, empty times, registered delivery fixed at 1, then
            // replace flag, data coding and default message id all 0.
            AddByte(0x00);
            AddByte(0x00);
            AddCString("");//time current
            AddCString("");//validity
            AddByte(0x01);
            AddByte(0x00);
            AddByte(0x00);
            AddByte(0x00);
            // Counts are zero-padded to three digits, so 5 becomes "005". Dates use yyMMddHHmm,
            // the 10-character form DecodeReceiveMsg parses, and SRText is copied with a count of
            // 20.
            st = "";
            st = st + "id:" + MessageID + " ";
            st = st + "sub:" + string.Format("{0:000}", SubmittedCount) + " ";
            st = st + "dlvrd:" + string.Format("{0:000}", DeliveredCount) + " ";
            st = st + "submit date:" + SubmitDate.ToString("yyMMddHHmm") + " ";
            st = st + "done date:" + DoneDate.ToString("yyMMddHHmm") + " ";
            // ST is indexed by state minus one, so state 2 writes DELIVRD.
            st = st + "stat:" + ST[(int)MessageState - 1] + " ";
            st = st + "err:" + string.Format("{0:000}", NetworkErrorCode) + " ";
            st = st + "text:" + Utils.Copy(SRText, 0, 20);
            // The text is always GSM-encoded with data coding 0, whatever EncodingOptions holds.
            ud = ExtractSM.StrToBin(EncodeGSM.UnicodeToSMSCEncoding(st, EncodeGSM.CENC_DEF_GSM, TGSMAlphabet.gsmaExtended));
            udh = new byte[0];
            // There is no user data header; the composed length goes into sm_length.
            ud = ExtractSM.BinCompose(udh, ud, false, ref ud_len);
            AddByte((byte)((ud != null) ? ud.Length : 0));
            AddByteDynArray(ud);
            //TLV message_id, std_err, text :
            AddTLV(0x01E, ExtractSM.StrToBin(MessageID + (char)0));
            Utils.SetLength(ref val, 3);
            // The first byte is fixed at 1. The two code bytes follow most significant first, as
            // the decoder reads them.
            val[0] = 1;
            val[1] = (byte)(NetworkErrorCode >> 8);
            val[2] = (byte)NetworkErrorCode;
            AddTLV(0x423, val);
            AddTLV(0x424, ExtractSM.StrToBin(st + (char)0));
            // val is cut to one byte and reused for the state value.
            Utils.SetLength(ref val, 1);
            val[0] = (byte)MessageState;
            AddTLV(0x427, val);
            // Extra raw TLVs from smpp.tlvs come after the four written above.
            AddByteDynArray(ExtractSM.HexStrToBin(ep.Get("smpp.tlvs", "")));
            //el length:
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
            ep = null;
        }

        /// <summary>
        /// Builds query_sm with MessageID and a source address of TON 0, NPI 0 and empty text.
        /// </summary>
        protected internal void EncodeQueryMsg(uint SequenceNumber, string MessageID)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            command_id = 0x00000003;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString(MessageID);
            AddByte(0);
            AddByte(0);
            AddCString("");
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }

        /// <summary>
        /// Reads query_sm_resp: message id, final date, then state and error code as one byte each.
        /// The defaults are set before the status check, so an error response returns them
        /// unchanged.
        /// </summary>
        protected internal void DecodeQueryRspMsg(ref string MessageID, ref DateTime DoneDate,
            ref int MessageState, ref int NetworkErrorCode)
        {
            int pos = 0;
            MessageID = "";
            MessageState = 0;
            NetworkErrorCode = -1;
            DoneDate = DateTime.MinValue;
            SMSCresult = (int)GetHeader(ref pos).command_status;
            // An error response carries no body.
            if (pos >= Contents.Length)
                return;
            MessageID = GetCString(ref pos);
            string DoneDateStr = GetCString(ref pos);
            bool relative = false;
            try
            {
                // An empty final date makes TimeStrToDateTime fail inside its own catch and return
                // DateTime.MinValue, with no exception reaching this try.
                DoneDate = TimeStrToDateTime(DoneDateStr, ref relative);
            }
            catch
            {
                DoneDate = DateTime.MinValue;
            }
            MessageState = GetByte(ref pos);
            NetworkErrorCode = GetByte(ref pos);
        }
        /// <summary>
        /// Builds cancel_sm: empty service type, MessageID, then source and destination addresses,
        /// each as TON 0, NPI 0 and empty text.
        /// </summary>
        protected internal void EncodeCancelMsg(uint SequenceNumber, string MessageID)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            command_id = 0x00000008;
            command_status = 0x00000000;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddCString("");
            AddCString(MessageID);
            AddByte(0);
            AddByte(0);
            AddCString("");
            AddByte(0);
            AddByte(0);
            AddCString("");
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }
        /// <summary>
        /// Returns only the header status, since a cancel response has no body.
        /// </summary>
        protected internal void DecodeCancelRspMsg(ref int CommandStatus)
        {
            int pos = 0;
            CommandStatus = (int)GetHeader(ref pos).command_status;
        }

        /// <summary>
        /// enquire_link is header only, so its length is written directly as 16.
        /// </summary>
        protected internal void EncodeAliveMsg(uint SequenceNumber)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0x10;
            command_id = 0x15;
            command_status = 0x0;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
        }
        /// <summary>
        /// Any enquire_link response counts as success; the header status is not read.
        /// </summary>
        protected internal override void DecodeAliveRspMsg()
        {
            SMSCresult = 0;
        }
        /// <summary>
        /// Builds a PDU from the given header values and a hex body; the body bytes go in as given
        /// and the length is written over the header afterwards.
        /// </summary>
        protected internal void EncodeRAWMsg(uint CommandID, uint CommandStatus, uint SequenceNumber, string Payload)
        {
            uint command_length, command_id, command_status, sequence_number;
            command_length = 0;
            command_id = CommandID;
            command_status = CommandStatus;
            sequence_number = SequenceNumber;
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            AddByteDynArray(ExtractSM.HexStrToBin(Payload));
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }
        /// <summary>
        /// Response with status 0.
        /// </summary>
        protected internal override void EncodeResponseMsg(TSMSCmessage SMSCMsg)
        {
            EncodeResponseMsg(SMSCMsg, 0);
        }

        /// <summary>
        /// Builds the response to SMSCMsg from its command id with the top bit set and its sequence
        /// number, so a request 0x00000005 is answered with 0x80000005 and the same sequence.
        /// Messages that GetMessageType reports as mtDeliver, namely deliver_sm and data_sm, get an
        /// empty message id string; all others are header only. SMSCMsg has to be a
        /// TSMSCmessageSMPP, or the cast throws InvalidCastException.
        /// </summary>
        protected internal void EncodeResponseMsg(TSMSCmessage SMSCMsg, int CommandStatus)
        {
            int pos = 0;

            uint command_length = 0x00000000;
            uint command_id = 0x80000000 | ((TSMSCmessageSMPP)SMSCMsg).GetHeader(ref pos).command_id;
            uint command_status = (uint)CommandStatus;
            // pos is reused here without harm, because GetHeader rewinds it first.
            uint sequence_number = ((TSMSCmessageSMPP)SMSCMsg).GetHeader(ref pos).sequence_number;
            bool cstring;
            switch (((TSMSCmessageSMPP)SMSCMsg).GetMessageType())
            {
                case TReceiveMessageTypeEnum.mtDeliver:
                case TReceiveMessageTypeEnum.mtStatusReport:
                    cstring = true;
                    break;
                default:
                    cstring = false;
                    break;
            }
            Utils.SetLength(ref Contents, 0);
            AddHeader(command_length, command_id, command_status, sequence_number);
            if (cstring)
            {
                AddCString("");
            }
            Contents[0] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[0];
            Contents[1] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[1];
            Contents[2] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[2];
            Contents[3] = BitConverter.GetBytes(Utils.ChangeByteOrderLongWord((uint)((Contents != null) ? Contents.Length : 0)))[3];
        }
        /// <summary>
        /// Reads two digits at Pos and passes Pos to Utils.Copy without subtracting one, unlike
        /// GetDatePart; text that is not a number gives 0.
        /// </summary>
        private ushort GetTimeStrPart(string TimeStr, int Pos)
        {
            return (ushort)Utils.StrToIntDef(Utils.Copy(TimeStr, Pos, 2), 0);
        }
    }
}
