/*
 * Builds and parses CIMD2 frames in the inherited Contents byte buffer. ReadMessage fills Contents
 * from the TCP client, GetMessageType classifies the frame by its header code, and the matching
 * Decode method walks the header with GetHeader and then each numbered parameter with GetParam.
 * Each Encode method clears Contents and appends start byte, header, parameters, checksum text and
 * end byte in that order, so the checksum covers everything written before it. Message text passes
 * through two parallel escape tables, times travel as twelve-digit strings, and parameter 30
 * carries both the body encoding and several option flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace meldetec.CIMD2
{
    /// <summary>
    /// A frame is stx, a header "CC:NNN" and a tab, zero or more parameters "PPP:value" each ending
    /// in a tab, two checksum characters, and etx. An instance holds one frame at a time, so
    /// encoding a new message discards the previous Contents.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TSMSCmessageCIMD2 : TSMSCmessage
    {
        /// <summary>
        /// Set by the parameterless DecodeSubmitRspMsg from parameter 60; nothing else in this
        /// class assigns it.
        /// </summary>
        protected internal DateTime FTimeStamp;

        /// <summary>
        /// stx and etx mark the frame ends for ReadMessage and the encoders, and tab ends the
        /// header and every parameter. lf is also used as the parameter number 10 in
        /// EncodeLoginMsg.
        /// </summary>
        internal const int stx = 2;
        internal const int etx = 3;
        internal const int tab = 9;
        internal const int cr = 13;
        internal const int lf = 10;

        /// <summary>
        /// ecASCII and ecCIMD2 are parallel by index, 60 entries each: ecASCII[i] is written as
        /// ecCIMD2[i], so index 11 turns '@' into "_Oa". Eight characters appear twice in ecASCII;
        /// encoding uses the first index, so the entries from index 52 on serve only decoding,
        /// where a lone "{" comes back as the character at ecASCII[52].
        /// </summary>
        internal static readonly char[] ecASCII = new char[] {'|', '^', '\u20AC', '{', '}', '[', ']', '~', '\\', '_', 
			'\u00A3', '@', '\u00C4', '\u00D6', '\u00D1', '\u00DC', '\u00A7', '\u00E4', '\u00F6', '\u00F1', 
			'\u00FC', '\u00DF', '\u0394', '\u03A6', '\u0393', '\u039B', '\u03A9', '\u03A0', '\u03A8', '\u03A3', 
			'\u0398', '\u039E', '\u0022', '\u00A5', '\u00E8', '\u00E9', '\u00F9', '\u00EC', '\u00F2', '\u00C7', 
			'\u00D8', '\u00F8', '\u00C5', '\u00E5', '\u001B', '\u00C6', '\u00E6', '\u00C9', '\u00A4', '\u00A1', 
			'\u00BF', '\u00E0', '\u00E4', '\u00F6', '\u00E5', '\u00FC', '\u00C4', '\u00D6', '\u00C5', '\u00DC'};

        /// <summary>
        /// Order matters for DecodeFromCIMD2, which takes the first entry that matches: the longer
        /// "_XX..." sequences sit before the bare "_XX" at index 44. If "_XX" came first, "_XX("
        /// would decode to the index-44 character followed by a literal '('.
        /// </summary>
        internal static readonly string[] ecCIMD2 = new string[] {"_XX_!!", "_XX_gl", "_XXe", "_XX(", "_XX)", "_XX<", "_XX>", 
			"_XX=", "_XX/", "_--", "_L-", "_Oa", "_A\"", "_O\"", "_N~", "_U\"", "_so", "_a\"", "_o\"", "_n~", 
			"_u\"", "_ss", "_gd", "_gf", "_gg", "_gl", "_go", "_gp", "_gi", "_gs", "_gt", "_gx", "_qq", "_Y-", 
			"_e`", "_e\'", "_u`", "_i`", "_o`", "_C,", "_O/", "_o/", "_A*", "_a*", "_XX", "_AE", "_ae", "_E\'", 
			"_ox", "_!!", "_??", "_a`", "{", "|", "}", "~", "[", "\\", "]", "^"};

        /// <summary>
        /// Adds every byte of Contents and keeps the low 8 bits, for example bytes summing to 0x1A3
        /// give 0xA3. Encoders call it after the last parameter and before appending the checksum
        /// text and etx, so it covers stx, the header and all parameters with their tabs. An empty
        /// or null buffer gives 0.
        /// </summary>
        protected internal int CalculateCheckSum()
        {
            int result;
            int sum = 0;
            for (int iIdx = 0; iIdx < ((Contents != null) ? (Contents.Length) : (0)); iIdx++)
            {
                sum += Contents[iIdx];
            }

            result = sum & 255;
            return result;
        }

        /// <summary>
        /// Reads the twelve-digit form DateTimeToTimeStrCIMD2 writes, year, month, day, hour,
        /// minute and second in two-digit pairs starting at 1-based positions 1, 3, 5, 7, 9 and 11,
        /// and adds 2000 to the year. Milliseconds are always 0. An empty string gives
        /// DateTime.MinValue. A pair that does not parse counts as 0, and the DateTime constructor
        /// throws ArgumentOutOfRangeException for a zero month or day.
        /// </summary>
        protected internal DateTime TimeStrToDateTimeCIMD2(string ATimeStr)
        {
            DateTime result;
            if (ATimeStr == "")
            {
                result = DateTime.MinValue;
            }
            else
            {
                result = new DateTime(2000 + GetFromText(1, ATimeStr), GetFromText(3, ATimeStr), GetFromText(5, ATimeStr), GetFromText(7, ATimeStr), GetFromText(9, ATimeStr), GetFromText(11, ATimeStr), 0);
            }

            return result;
        }

        /// <summary>
        /// A relative time is an integer from 0 to 255 coded as the GSM 03.40 relative validity
        /// period; it is returned as that period after 2000-01-01, the form SMPP's relative times
        /// take.
        /// </summary>
        protected internal DateTime RelativeTimeToDateTimeCIMD2(string ATimeStr)
        {
            // A value that does not parse counts as 0, which yields five minutes.
            int period = Utils.StrToIntDef(ATimeStr, 0);
            DateTime origin = new DateTime(2000, 1, 1);
            // Five-minute steps: 0 gives 5 minutes, 143 gives 720 minutes, that is 12 hours.
            if (period <= 143)
                return origin.AddMinutes((period + 1) * 5);
            // Half-hour steps after the first 12 hours: 144 gives 12 h 30 min and 167 gives 24 h.
            if (period <= 167)
                return origin.AddMinutes(12 * 60 + (period - 143) * 30);
            // Whole days: 168 gives 2 days, 196 gives 30 days.
            if (period <= 196)
                return origin.AddDays(period - 166);
            // Whole weeks for everything above 196: 197 gives 5 weeks, 255 gives 63 weeks. A
            // negative value takes the first branch instead, so -1 gives zero minutes.
            return origin.AddDays((period - 192) * 7);
        }

        /// <summary>
        /// Writes the fields as two digits each, with the year reduced modulo 100.
        /// TimeStrToDateTimeCIMD2 adds 2000 back, so only years 2000 to 2099 read back unchanged.
        /// </summary>
        protected internal string DateTimeToTimeStrCIMD2(DateTime DateTime)
        {
            string result;
            string dstStr;

            dstStr = "";
            dstStr = dstStr + (DateTime.Year % 100).ToString("00");
            dstStr = dstStr + DateTime.Month.ToString("00");
            dstStr = dstStr + DateTime.Day.ToString("00");
            dstStr = dstStr + DateTime.Hour.ToString("00");
            dstStr = dstStr + DateTime.Minute.ToString("00");
            result = dstStr + DateTime.Second.ToString("00");
            return result;
        }

        /// <summary>
        /// Code 3 with number 7 gives "03:007" and a tab. A number above 999 just widens its field,
        /// which GetHeader still reads because it stops at the tab, but the code is read back as
        /// exactly two characters, so it must stay within 0 to 99.
        /// </summary>
        protected internal void AddHeader(int Code, int Number)
        {
            AddAnsiString(Code.ToString("D2"));
            AddAnsiString(":");
            AddAnsiString(Number.ToString("D3"));
            AddByte(tab);
        }

        /// <summary>
        /// AddParam(21, "123") gives "021:123" and a tab. The value may contain ':' but not a tab,
        /// because GetParam ends the value at the first tab.
        /// </summary>
        protected internal void AddParam(int Number, string Param)
        {
            AddAnsiString(Number.ToString("D3"));
            AddAnsiString(":");
            AddAnsiString(Param);
            AddByte(tab);
        }

        protected internal void AddStringParam(int Number, string Param)
        {
            AddParam(Number, Param);
        }

        /// <summary>
        /// The integer is written as decimal text through Utils.IntToStr, so readers parse it back
        /// with Utils.StrToIntDef.
        /// </summary>
        protected internal void AddIntegerParam(int Number, int Param)
        {
            AddParam(Number, Utils.IntToStr(Param));
        }

        /// <summary>
        /// Always restarts at position 0, so it can be called at any time, and callers hand the
        /// resulting pos straight to GetParam. The two GetByte calls step over stx and then the ':'
        /// between code and number. Code or Number becomes -1 when its text is not numeric.
        /// </summary>
        protected internal void GetHeader(ref int pos, ref int Code, ref int Number)
        {
            string str;

            pos = 0;
            GetByte(ref pos);
            str = GetAnsiString(ref pos, 2);
            Code = Utils.StrToIntDef(str, -1);
            GetByte(ref pos);
            str = GetAnsiStringCharDelimited(ref pos, '\t');
            Number = Utils.StrToIntDef(str, -1);
        }

        /// <summary>
        /// Returns false, and sets Number to -1, when the text before the next ':' is not a number;
        /// every decode loop treats that as the end of the parameter list. The value runs from pos
        /// up to the next tab or the end of Contents, and pos++ then steps over that tab so the
        /// next call starts at the following parameter number.
        /// </summary>
        protected internal bool GetParam(ref int pos, ref int Number, ref string Param)
        {
            bool result;
            string str;

            str = GetAnsiStringCharDelimited(ref pos, ':');
            Number = Utils.StrToIntDef(str, -1);
            result = Number != -1;
            if (result)
            {
                int iPos;

                iPos = pos;
                while (true)
                {
                    if (iPos >= ((Contents != null) ? (Contents.Length) : (0)))
                        break;

                    if (Contents[iPos] == tab)
                        break;

                    iPos++;
                }

                Param = GetAnsiString(ref pos, iPos - pos);
                pos++;
            }

            return result;
        }

        /// <summary>
        /// Replaces each character with the sequence at its first index in ecASCII and copies all
        /// other characters unchanged, so "a@b" becomes "a_Oab". A null or empty text gives "".
        /// </summary>
        protected internal string EncodeForCIMD2(string Text)
        {
            string result;
            result = "";

            bool found;

            for (int ic1 = 1; ic1 <= (Text != null ? (Text.Length) : (0)); ic1++)
            {
                found = false;

                int ic2;
                ic2 = 0;
                while (true)
                {
                    if (Text[ic1 - 1] == ecASCII[ic2])
                    {
                        result = result + ecCIMD2[ic2];
                        found = true;
                        break;
                    }

                    ic2++;
                    if (ic2 == ((ecASCII != null) ? (ecASCII.Length) : (0)))
                        break;
                }

                if (!found)
                    result = result + new string(Text[ic1 - 1], 1);
            }
            return result;
        }

        /// <summary>
        /// Scans left to right and at each position tries the table entries in order, so "a_Oab"
        /// decodes as 'a', then "_Oa" to '@' with i advanced by 3, then 'b'. A position that no
        /// entry matches is copied as one character.
        /// </summary>
        protected internal string DecodeFromCIMD2(string Text)
        {
            string result;

            int i;
            int ic;
            int icCount;
            string srcStr;

            srcStr = Text;
            icCount = (ecCIMD2 != null) ? (ecCIMD2.Length) : (0);
            // Each sequence of the text is decoded once, from left to right, with the first table
            // entry that starts there, so a character that one entry gives is not decoded again.
            result = "";
            i = 0;
            while (i < srcStr.Length)
            {
                for (ic = 0; ic < icCount; ic++)
                    if (string.CompareOrdinal(srcStr, i, ecCIMD2[ic], 0, ecCIMD2[ic].Length) == 0)
                        break;
                if (ic < icCount)
                {
                    result = result + new string(ecASCII[ic], 1);
                    i = i + ecCIMD2[ic].Length;
                }
                else
                    result = result + new string(srcStr[i++], 1);
            }

            return result;
        }

        /// <summary>
        /// Reads one byte at a time into Contents and returns false on any socket error, a receive
        /// of zero or fewer bytes, or a frame too long for the buffer. On success Contents holds
        /// exactly one frame from stx through etx.
        /// </summary>
        protected internal override bool ReadMessage(TTCPClient aTCPClient)
        {
            byte[] buffer = null;
            int numBytes;
            int i;

            bool result = false;
            Client = aTCPClient;
            // A frame, stx and etx included, must fit in 1024 bytes; a longer one hits the guard
            // below and the read fails.
            Utils.SetLength(ref Contents, 1024);
            Utils.SetLength(ref buffer, 1);
            i = 0;
            // Every byte before stx is stored in Contents[0] and then overwritten, so any noise
            // before a frame is dropped.
            do
            {
                numBytes = aTCPClient.ReceiveBuf(ref buffer, 1, System.Net.Sockets.SocketFlags.None);
                Contents[0] = buffer[0];
                if (Client.LastError != 0)
                    return result;

                if (numBytes <= 0)
                    return result;

            }
            while (Contents[0] != stx);

            // The frame body is stored from index 1 on, after the stx kept at index 0.
            i++;
            do
            {
                // Stops before writing past the 1024-byte buffer.
                if (i >= Contents.Length)
                    return result;

                numBytes = aTCPClient.ReceiveBuf(ref buffer, 1, System.Net.Sockets.SocketFlags.None);
                Contents[i] = buffer[0];
                if (Client.LastError != 0)
                    return result;

                if (numBytes <= 0)
                    return result;

                i++;
            }
            while (Contents[i - 1] != etx);

            // Trims the buffer to the bytes actually received, so later scans by GetParam and
            // CalculateCheckSum stop at etx. The checksum is not checked here.
            Utils.SetLength(ref Contents, i);
            return true;
        }

        /// <summary>
        /// Maps the two-digit header code to a message kind. Both 70 and 73 map to mtDeliverRsp;
        /// these are the codes EncodeResponseMsg produces for 20 and 23. A header that fails to
        /// parse gives code -1 and therefore mtUnknown.
        /// </summary>
        protected internal override TReceiveMessageTypeEnum GetMessageType()
        {
            TReceiveMessageTypeEnum result;
            int pos = 0, code = 0, number = 0;

            GetHeader(ref pos, ref code, ref number);
            switch (code)
            {
                case 1:
                    result = TReceiveMessageTypeEnum.mtLogin;
                    break;

                case 2:
                    result = TReceiveMessageTypeEnum.mtLogout;
                    break;

                case 3:
                    result = TReceiveMessageTypeEnum.mtSubmit;
                    break;

                case 51:
                    result = TReceiveMessageTypeEnum.mtLoginRsp;
                    break;

                case 52:
                    result = TReceiveMessageTypeEnum.mtLogoutRsp;
                    break;

                case 53:
                    result = TReceiveMessageTypeEnum.mtSubmitRsp;
                    break;

                case 55:
                    result = TReceiveMessageTypeEnum.mtRequestDeliveryRsp;
                    break;

                default:
                    switch (code)
                    {
                        case 20:
                            result = TReceiveMessageTypeEnum.mtDeliver;
                            break;

                        case 23:
                            result = TReceiveMessageTypeEnum.mtStatusReport;
                            break;

                        case 40:
                            result = TReceiveMessageTypeEnum.mtAlive;
                            break;

                        case 70:
                            result = TReceiveMessageTypeEnum.mtDeliverRsp;
                            break;

                        case 73:
                            result = TReceiveMessageTypeEnum.mtDeliverRsp;
                            break;

                        case 90:
                            result = TReceiveMessageTypeEnum.mtAliveRsp;
                            break;

                        case 98:
                            result = TReceiveMessageTypeEnum.mtGeneralError;
                            break;

                        case 99:
                            result = TReceiveMessageTypeEnum.mtNack;
                            break;

                        default:
                            result = TReceiveMessageTypeEnum.mtUnknown;
                            break;

                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// The header number is cast to uint, so the -1 that GetHeader gives for an unparseable
        /// number becomes 4294967295 in C#'s default unchecked context.
        /// </summary>
        protected internal uint GetHeaderTransactionNumber()
        {
            uint result;
            int pos = 0, code = 0, number = 0;

            GetHeader(ref pos, ref code, ref number);
            result = (uint)number;
            return result;
        }

        /// <summary>
        /// The transaction number is read from the header, the same value
        /// GetHeaderTransactionNumber returns.
        /// </summary>
        protected internal uint GetMessageTransactionNumber()
        {
            uint result;

            result = GetHeaderTransactionNumber();
            return result;
        }

        protected internal TSMSCmessageCIMD2(TTCPClient aTCPClient) : base(aTCPClient)
        {
        }

        protected internal override void Reset()
        {
        }

        /// <summary>
        /// Writes no parameters and no checksum: the frame is stx, header, the bytes
        /// ExtractSM.HexStrToBin makes from Payload, and etx, exactly in that order.
        /// </summary>
        protected internal void EncodeRAWMsg(int TransactionNumber, int Code, string Payload)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(Code, TransactionNumber);
            AddByteDynArray(ExtractSM.HexStrToBin(Payload));
            AddByte(etx);
        } // TSMSCmessageCIMD2.EncodeRAWMsg

        /// <summary>
        /// Fills only Code and TransactionNumber from the header.
        /// </summary>
        protected internal void DecodeRAWMsg(ref int TransactionNumber, ref int Code, ref string Payload)
        {
            int pos = 0;

            GetHeader(ref pos, ref Code, ref TransactionNumber);
        } // TSMSCmessageCIMD2.DecodeRAWMsg

        /// <summary>
        /// lf is 10, so the user identity goes out as parameter 010 and the password as 011. These
        /// are the two numbers DecodeLoginMsg reads.
        /// </summary>
        protected internal void EncodeLoginMsg(uint PacketNumber, string UserIdentity, string Password)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(1, (int)PacketNumber);
            AddStringParam(lf, UserIdentity);
            AddStringParam(11, Password);
            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        } // TSMSCmessageCIMD2.EncodeLoginMsg

        /// <summary>
        /// An output whose parameter is missing keeps the value passed in. A repeated parameter
        /// overwrites the earlier one.
        /// </summary>
        protected internal void DecodeLoginMsg(ref string UserIdentity, ref string Password)
        {
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;

            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;

                switch (number)
                {
                    case 10:
                        UserIdentity = param;
                        break;
                    case 11:
                        Password = param;
                        break;
                }
            }
        } // TSMSCmessageCIMD2.DecodeLoginMsg

        /// <summary>
        /// Parameters 900 and 901 are added only for a nonzero error, so a success reply is header
        /// and checksum alone, which DecodeLoginRspMsg reads as SMSCresult 0.
        /// </summary>
        protected internal void EncodeLoginRespMsg(uint PacketNumber, uint ErrorCode, string ErrorMessage)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(51, (int)PacketNumber);
            if (ErrorCode != 0)
            {
                AddIntegerParam(900, (int)ErrorCode);
                AddStringParam(901, ErrorMessage);
            }

            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        } // TSMSCmessageCIMD2.EncodeLoginRespMsg

        /// <summary>
        /// Builds a submit frame (code 3) with destination 21, originator 23 or 27, coding value
        /// 30, user data header 32, body 33 or 34, and optional 56, 64 and 65. Parameters whose
        /// string is empty are left out, except the destination.
        /// </summary>
        protected internal void EncodeSubmitMsg(uint PacketNumber, string Destination, string Originator,
	        string Content, TEncodingEnum Encoding, string UserDataHeader, int Options, string TariffClass,
	        string ServiceDescription, string ExtendedParameters)
        {
            byte Data7Bits;
            ParamDictionary aDictionary = new ParamDictionary(ExtendedParameters);
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(3, (int)PacketNumber);
            AddStringParam(21, Destination);
            // An originator that IsAlphaNumeric accepts goes out as parameter 27, any other as 23.
            // Either way an empty originator is left out.
            if (IsAlphaNumeric(Originator))
            {
                if (Originator != "")
                    AddStringParam(27, Originator);
            }
            else
            {
                if (Originator != "")
                    AddStringParam(23, Originator);
            }

            // Base coding value per encoding: 7-bit text 0, 8-bit 4, UCS2 8. Bits 2 and 3 of this
            // value are what the decoders use to recover the encoding. An encoding not listed
            // keeps 0.
            Data7Bits = 0;
            switch (Encoding)
            {
                case TEncodingEnum.et7BitText:
                    Data7Bits = 0;
                    break;
                case TEncodingEnum.et8BitHexadecimal:
                    Data7Bits = 4;
                    break;
                case TEncodingEnum.etUCS2Text:
                    Data7Bits = 8;
                    break;
                case TEncodingEnum.etReserved:
                    Data7Bits = 3;
                    break;
                case TEncodingEnum.etSmartMessaging:
                    Data7Bits = 6;
                    break;
                case TEncodingEnum.etWAPPushOrMMS:
                    Data7Bits = 7;
                    break;
                case TEncodingEnum.etReservedSM:
                    Data7Bits = 245;
                    break;
            }

            // Options are ORed onto the base value, for example UCS2 with class 1 gives 8 | 241 =
            // 249. Setting two class options merges their bits: class 1 and class 2 together give
            // 243, which the decoders read back as class 3.
            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
                Data7Bits |= 16;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
                Data7Bits |= 240;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
                Data7Bits |= 241;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
                Data7Bits |= 242;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
                Data7Bits |= 243;

            // Parameter 30 is sent only when nonzero, so plain 7-bit text with no options carries
            // no 30.
            if (Data7Bits != 0)
                AddIntegerParam(30, Data7Bits);
            if (UserDataHeader != "")
                AddStringParam(32, UserDataHeader);

            // 7-bit text is escaped into parameter 33. UCS2 text is turned into hex and sent as
            // 34. 8-bit and the other listed encodings send Content unchanged as 34. Any other
            // encoding gets no body parameter at all.
            if (!(Encoding == TEncodingEnum.etUCS2Text))
            {
                if (Encoding == TEncodingEnum.et8BitHexadecimal)
                {
                    AddStringParam(34, Content);
                }
                else
                {
                    if (Encoding == TEncodingEnum.et7BitText)
                    {
                        AddStringParam(33, EncodeForCIMD2(Content));
                    }
                    else if (Encoding == TEncodingEnum.etWAPPushOrMMS || Encoding == TEncodingEnum.etReserved ||
                        Encoding == TEncodingEnum.etSmartMessaging || Encoding == TEncodingEnum.etReservedSM)
                    {
                        AddStringParam(34, Content);
                    }
                }
            }
            else
            {
                AddStringParam(34, ExtractSM.WideStringToHexStr(Content));
            }

                
            // Requests a status report by sending parameter 56 with the value 63.
            if (IsOptionSet(Options, TSubmitOptionEnum.soRequestStatusReport))
                AddIntegerParam(56, 63);
            if (TariffClass != "")
                AddStringParam(64, TariffClass);
            if (ServiceDescription != "")
                AddStringParam(65, ServiceDescription);

            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
            aDictionary = null;
        }

        /// <summary>
        /// Reads a submit frame back into the caller's variables and rebuilds Options from
        /// parameters 30 and 50 to 56. Destination, Originator and ExtendedParameters keep their
        /// incoming values unless a parameter sets them.
        /// </summary>
        protected internal void DecodeSubmitMsg(ref string Destination, ref string Originator, ref string Content,
	        ref TEncodingEnum Encoding, ref string UserDataHeader, ref int Options, ref DateTime DeliveryTime,
	        ref DateTime ValidityPeriod, ref string ExtendedParameters)
        {
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            int data7Bits;
            string hexStr = null;
            
            // Defaults used when a parameter is absent: no options, empty user data header, and
            // the current time for both the validity period and the delivery time.
            data7Bits = 0;
            Options = 0;
            UserDataHeader = "";
            ValidityPeriod = DateTime.Now;
            DeliveryTime = DateTime.Now;
            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;
                
                switch (number)
                {
                    case 21:
                        Destination = param;
                        break;
                    case 23:
                        Originator = param;
                        break;
                    case 27:
                        Originator = param;
                        break;
                    case 30:
                        data7Bits = Utils.StrToIntDef(param, -1);
                        break;
                    case 32:
                        UserDataHeader = param;
                        break;
                    case 33:
                        Encoding = TEncodingEnum.et7BitText;
                        // The 7-bit body is unescaped here, so Content ends up as plain text, not
                        // CIMD2 sequences.
                        hexStr = DecodeFromCIMD2(param);
                        break;
                    case 34:
                        Encoding = TEncodingEnum.et8BitHexadecimal;
                        hexStr = param;
                        break;
                    case 50:
                        // Parameters 50 and 53 hold a relative code and 51 and 54 an absolute
                        // twelve-digit time. Each sets the matching option flag, so callers can
                        // tell which form was used.
                        ValidityPeriod = RelativeTimeToDateTimeCIMD2(param);
                        SetOption(ref Options, TSubmitOptionEnum.soValidityPeriodRelative);
                        break;
                    case 51:
                        ValidityPeriod = TimeStrToDateTimeCIMD2(param);
                        SetOption(ref Options, TSubmitOptionEnum.soValidityPeriodAbsolute);
                        break;
                    case 53:
                        DeliveryTime = RelativeTimeToDateTimeCIMD2(param);
                        SetOption(ref Options, TSubmitOptionEnum.soDeliveryTimeRelative);
                        break;
                    case 54:
                        DeliveryTime = TimeStrToDateTimeCIMD2(param);
                        SetOption(ref Options, TSubmitOptionEnum.soDeliveryTimeAbsolute);
                        break;
                    case 56:
                        SetOption(ref Options, TSubmitOptionEnum.soRequestStatusReport);
                        break;
                }
            }
            // Bits 2 and 3 select the encoding, for example 249 gives (249 >> 2) & 3 = 2, which is
            // UCS2. The value 3 leaves the encoding set by parameter 33 or 34, and so does an
            // unparseable 30, because -1 also yields 3.
            if (data7Bits != 0)
            {
                switch ((data7Bits >> 2) & 3)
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

                // The UCS2 body arrives as hex and is turned back into text. Every other encoding
                // keeps the body string as received.
                if (Encoding == TEncodingEnum.etUCS2Text)
                {
                    Content = ExtractSM.HexStrToWideString(hexStr);
                }
                else
                {
                    Content = hexStr;
                }
            }
            else
            {
                // With no parameter 30, or the value 0, the encoding is reported as 7-bit text
                // even when the body came in parameter 34.
                Encoding = TEncodingEnum.et7BitText;
                Content = hexStr;
            }

            // Bit 16 means direct display. Every value from 240 to 243 also has bit 16 set, so any
            // message-class value sets soDirectDisplay as well.
            if ((data7Bits & 16) == 16)
                SetOption(ref Options, TSubmitOptionEnum.soDirectDisplay);
            // The class is the low two bits of a value in the 0xF0 group; an unparseable value (-1)
            // has none.
            if (data7Bits > 0 && (data7Bits & 243) == 240)
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass0);
            if (data7Bits > 0 && (data7Bits & 243) == 241)
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass1);
            if (data7Bits > 0 && (data7Bits & 243) == 242)
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass2);
            if (data7Bits > 0 && (data7Bits & 243) == 243)
                SetOption(ref Options, TSubmitOptionEnum.soMessageClass3);
        } // TSMSCmessageCIMD2.DecodeSubmitMsg

        /// <summary>
        /// Builds the submit reply (code 53), echoing the destination and stamping parameter 60
        /// with TimeStamp; the error parameters are added only for a nonzero ErrorCode.
        /// </summary>
        protected internal void EncodeSubmitMessageRespMsg(uint PacketNumber, string Destination, DateTime TimeStamp,
	        uint ErrorCode, string ErrorMessage)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(53, (int)PacketNumber);
            AddStringParam(21, Destination);
            AddStringParam(60, DateTimeToTimeStrCIMD2(TimeStamp));
            if (ErrorCode != 0)
            {
                AddIntegerParam(900, (int)ErrorCode);
                AddStringParam(901, ErrorMessage);
            }

            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        } // TSMSCmessageCIMD2.EncodeSubmitMessageRespMsg

        /// <summary>
        /// ErrorCode is reset to 0, so a reply without parameter 900 reads as success. Parameter
        /// 900 sets both the inherited SMSCresult and ErrorCode, and a negative value wraps when
        /// cast to uint. TimeStamp and the strings keep their incoming values when their parameters
        /// are absent.
        /// </summary>
        protected internal void DecodeSubmitRspMsg(ref string Destination, ref DateTime TimeStamp, ref uint ErrorCode,
                                                   ref string ErrorMessage)
        {
            ErrorCode = 0;
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            
            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;

                switch (number)
                {
                    case 21:
                        Destination = param;
                        break;
                    case 60:
                        TimeStamp = TimeStrToDateTimeCIMD2(param);
                        break;
                    case 900:
                        SMSCresult = Utils.StrToIntDef(param, 0);
                        ErrorCode = (uint)SMSCresult;
                        break;
                    case 901:
                        ErrorMessage = param;
                        break;
                }
            }
        } // TSMSCmessageCIMD2.DecodeSubmitRspMsg

        /// <summary>
        /// Builds a deliver frame (code 20) with the same destination, originator, coding and body
        /// rules as EncodeSubmitMsg, then adds TimeStamp as parameter 60. It has none of the
        /// status-report, tariff or service parameters.
        /// </summary>
        protected internal void EncodeDeliverMsg(uint PacketNumber, string Destination, string Originator,
	        string Content, TEncodingEnum Encoding, string UserDataHeader, int Options, DateTime TimeStamp,
	        string ExtendedParameters)
        {
            byte Data7Bits;
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(20, (int)PacketNumber);
            AddStringParam(21, Destination);
            if (IsAlphaNumeric(Originator))
            {
                if (Originator != "")
                    AddStringParam(27, Originator);
            }
            else
            {
                if (Originator != "")
                    AddStringParam(23, Originator);
            }

            // Uses the same coding table as EncodeSubmitMsg, so DecodeReceiveMsg recovers the
            // encoding from bits 2 and 3 the same way.
            Data7Bits = 0;
            switch (Encoding)
            {
                case TEncodingEnum.et7BitText:
                    Data7Bits = 0;
                    break;
                case TEncodingEnum.et8BitHexadecimal:
                    Data7Bits = 4;
                    break;
                case TEncodingEnum.etUCS2Text:
                    Data7Bits = 8;
                    break;
                case TEncodingEnum.etReserved:
                    Data7Bits = 3;
                    break;
                case TEncodingEnum.etSmartMessaging:
                    Data7Bits = 6;
                    break;
                case TEncodingEnum.etWAPPushOrMMS:
                    Data7Bits = 7;
                    break;
                case TEncodingEnum.etReservedSM:
                    Data7Bits = 245;
                    break;
            }

            if (IsOptionSet(Options, TSubmitOptionEnum.soDirectDisplay))
                Data7Bits |= 16;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass0))
                Data7Bits |= 240;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass1))
                Data7Bits |= 241;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass2))
                Data7Bits |= 242;
            if (IsOptionSet(Options, TSubmitOptionEnum.soMessageClass3))
                Data7Bits |= 243;

            if (Data7Bits != 0)
                AddIntegerParam(30, Data7Bits);
            if (UserDataHeader != "")
                AddStringParam(32, UserDataHeader);

            if (!(Encoding == TEncodingEnum.etUCS2Text))
            {
                if (Encoding == TEncodingEnum.et8BitHexadecimal)
                {
                    AddStringParam(34, Content);
                }
                else
                {
                    if (Encoding == TEncodingEnum.et7BitText)
                    {
                        AddStringParam(33, EncodeForCIMD2(Content));
                    }
                    else if (Encoding == TEncodingEnum.etWAPPushOrMMS || Encoding == TEncodingEnum.etReserved ||
                        Encoding == TEncodingEnum.etSmartMessaging || Encoding == TEncodingEnum.etReservedSM)
                    {
                        AddStringParam(34, Content);
                    }
                }
            }
            else
            {
                AddStringParam(34, ExtractSM.WideStringToHexStr(Content));    
            }


            AddStringParam(60, DateTimeToTimeStrCIMD2(TimeStamp));

            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        }

        /// <summary>
        /// Builds a status report (code 23): destination 21, the original message time 60, status
        /// 61, status error 62 and the report time 63, in the same order DecodeStatusReportMsg
        /// reads them.
        /// </summary>
        protected internal void EncodeStatusReportMsg(uint PacketNumber, DateTime MessageTimeStamp, string Destination,
	        int StatusCode, int StatusErrorCode, DateTime TimeStamp, string ExtendedParameters)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(23, (int)PacketNumber);
            AddStringParam(21, Destination);
            AddStringParam(60, DateTimeToTimeStrCIMD2(MessageTimeStamp));
            AddStringParam(61, Utils.IntToStr(StatusCode));
            AddStringParam(62, Utils.IntToStr(StatusErrorCode));
            AddStringParam(63, DateTimeToTimeStrCIMD2(TimeStamp));
            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        }

        /// <summary>
        /// An alive frame (code 40) has no parameters, only header and checksum.
        /// </summary>
        protected internal void EncodeAliveMsg(uint PacketNumber)
        {
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            AddHeader(40, (int)PacketNumber);
            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        }

        /// <summary>
        /// Answers the message in SMSCMsg by reading its header and echoing its transaction number
        /// with no parameters. SMSCMsg must be a TSMSCmessageCIMD2, or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected internal override void EncodeResponseMsg(TSMSCmessage SMSCMsg)
        {
            int pos = 0, code = 0, number = 0;

            ((TSMSCmessageCIMD2)SMSCMsg).GetHeader(ref pos, ref code, ref number);
            Utils.SetLength(ref Contents, 0);
            AddByte(stx);
            // Request codes below 50 get 50 added: 1 becomes 51, 3 becomes 53, 20 becomes 70, 23
            // becomes 73, 40 becomes 90. A code of 50 or more is echoed unchanged, and an unparsed
            // header (-1) gives 49.
            if (code < 50)
                AddHeader(code + 50, number);
            else
                AddHeader(code, number);
            AddAnsiString(Utils.IntToHex(CalculateCheckSum(), 2));
            AddByte(etx);
        } // TSMSCmessageCIMD2.EncodeResponseMsg

        /// <summary>
        /// Reads a delivered message. Unlike DecodeSubmitMsg, it uses -1 to mean no parameter 30,
        /// so an explicit 0 still selects 7-bit text, while an absent 30 leaves the encoding set by
        /// 33 or 34, or the caller's value.
        /// </summary>
        protected internal void DecodeReceiveMsg(ref string Destination, ref string Originator, ref string Content,
	        ref TEncodingEnum Encoding, ref string UserDataHeader, ref DateTime TimeStamp, ref string ExtendedParameters)
        {
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            int data7Bits;
            string hexStr = null;

            GetHeader(ref pos, ref code, ref number);
            data7Bits = -1;
            UserDataHeader = "";
            ExtendedParameters = "";
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;

                switch (number)
                {
                    case 21:
                        Destination = param;
                        break;
                    case 23:
                    case 27:
                        Originator = param;
                        break;
                    case 26:
                        // Parameter 26 is kept as a single "cimd2.imsi=" entry; a second 26
                        // replaces the first.
                        ExtendedParameters = "cimd2.imsi=" + param;
                        break;
                    case 30:
                        data7Bits = Utils.StrToIntDef(param, -1);
                        break;
                    case 32:
                        UserDataHeader = param;
                        break;
                    case 33:
                        Encoding = TEncodingEnum.et7BitText;
                        hexStr = DecodeFromCIMD2(param);
                        break;
                    case 34:
                        Encoding = TEncodingEnum.et8BitHexadecimal;
                        hexStr = param;
                        break;
                    case 60:
                        TimeStamp = TimeStrToDateTimeCIMD2(param);
                        break;
                }
            }
            // The encoding comes from bits 2 and 3 as in DecodeSubmitMsg, and the value 3 leaves
            // it unchanged.
            if (data7Bits != -1)
            {
                switch ((data7Bits >> 2) & 3)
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
            }

            // Only a UCS2 body is converted from hex to text; a 7-bit body was already unescaped
            // at parameter 33.
            if (Encoding == TEncodingEnum.etUCS2Text)
            {
                Content = ExtractSM.HexStrToWideString(hexStr);
                
            }
            else
            {
                Content = hexStr;
            }
        }

        /// <summary>
        /// StatusErrorCode defaults to -1 when parameter 62 is absent, and status values that do
        /// not parse also become -1. MessageTimeStamp, Destination, StatusCode and TimeStamp keep
        /// their incoming values unless their parameters appear.
        /// </summary>
        protected internal void DecodeStatusReportMsg(ref DateTime MessageTimeStamp, ref string Destination,
	        ref int StatusCode, ref int StatusErrorCode, ref DateTime TimeStamp)
        {
            StatusErrorCode = -1;
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            
            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;

                switch (number)
                {
                    case 21:
                        Destination = param;
                        break;
                    case 60:
                        MessageTimeStamp = TimeStrToDateTimeCIMD2(param);
                        break;
                    case 61:
                        StatusCode = Utils.StrToIntDef(param, -1);
                        break;
                    case 62:
                        StatusErrorCode = Utils.StrToIntDef(param, -1);
                        break;
                    case 63:
                        TimeStamp = TimeStrToDateTimeCIMD2(param);
                        break;
                }
            }
        }

        /// <summary>
        /// SMSCresult starts at 0, and the last parameter 900 sets it; an unparseable 900 also
        /// gives 0, the same as success.
        /// </summary>
        protected internal override void DecodeLoginRspMsg()
        {
            SMSCresult = 0;
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            
            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;
                
                if (number != 900)
                    continue;

                SMSCresult = Utils.StrToIntDef(param, 0);
            }
        } // TSMSCmessageCIMD2.DecodeLoginRspMsg

        /// <summary>
        /// Fills the inherited SMSCresult from 900 and FTimeStamp from 60; without 900 the result
        /// stays 0.
        /// </summary>
        protected internal override void DecodeSubmitRspMsg()
        {
            SMSCresult = 0;
            int pos = 0;
            int code = 0;
            int number = 0;
            string param = null;
            
            GetHeader(ref pos, ref code, ref number);
            while (true)
            {
                if (!GetParam(ref pos, ref number, ref param))
                    break;
                
                switch (number)
                {
                    case 60:
                        FTimeStamp = TimeStrToDateTimeCIMD2(param);
                        break;
                    case 900:
                        SMSCresult = Utils.StrToIntDef(param, 0);
                        break;
                }
            }
        } // TSMSCmessageCIMD2.DecodeSubmitRspMsg

        /// <summary>
        /// An alive reply carries nothing to check, so the result is always 0.
        /// </summary>
        protected internal override void DecodeAliveRspMsg()
        {
            SMSCresult = 0;
        }

        /// <summary>
        /// pos is counted from 1 and passed to Utils.Copy as pos - 1, taking a two-character field.
        /// Text that does not parse becomes 0, and the result is narrowed to ushort.
        /// </summary>
        private ushort GetFromText(int pos, string ATimeStr)
        {
            return (ushort)Utils.StrToIntDef(Utils.Copy(ATimeStr, pos - 1, 2), 0);
        }
    }
} // namespace meldetec.CIMD2
