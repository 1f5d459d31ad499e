/*
 * Converts text between Unicode strings and strings that carry one code per char, using a default
 * and an extended translation table for each of three encodings, and packs or unpacks such code
 * strings as 7-bit groups in a byte array. SetUpTranslationTable puts the two tables of the chosen
 * encoding at page 0 and page 1 of a small lookup, and an escape code (27) before a code selects
 * page 1 for that one code only. UnicodeToSMSCEncoding finds each character's index with
 * LookupChar and writes it as a char, with an escape in front when it was found only on page 1.
 * SMSCEncodingToUnicode reverses this by indexing the tables directly. PackToGSM and UnpackFromGSM
 * move the low 7 bits of each code into and out of a continuous bit stream, and the hex wrappers
 * chain them with ExtractSM's hex conversion. All tables are built once in the static constructor,
 * and the methods here only read them.
 */
using System.Runtime.InteropServices;


namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal static class EncodeGSM
    {
        /// <summary>
        /// Default page for CENC_DEF_GSM: 128 entries, where the index is the 7-bit code and the
        /// entry is the Unicode character it stands for; slot 27, the escape code, holds a space.
        /// </summary>
        internal static readonly char[] cttIA5default;
        /// <summary>
        /// Extended page for CENC_DEF_GSM, reached by one escape before a code: nine slots carry
        /// characters (^ { } \ [ ~ ] | €) and every other slot holds a space, so an escape followed
        /// by an unassigned code decodes to a space.
        /// </summary>
        internal static readonly char[] cttIA5extended;
        /// <summary>
        /// Default page for CENC_DEF_ISO88591: 256 entries where each assigned entry equals its own
        /// index, so those codes pass through unchanged; codes 0–31 other than 10 and 13, and codes
        /// 127–160, hold '\0'.
        /// </summary>
        internal static readonly char[] cttISO88591default;
        /// <summary>
        /// Extended page for CENC_DEF_ISO88591; its 128 entries have the same contents as
        /// cttIA5extended but sit in a separate array.
        /// </summary>
        internal static readonly char[] cttISO88591extended;
        /// <summary>
        /// Default page for CENC_DEF_ROMAN8: 256 entries with letters, digits and most ASCII
        /// punctuation at their ASCII index, '[', '\', ']', '^', '`' and '{' to '~' left as '\0',
        /// and a set of accented letters and symbols in the 180–222 range.
        /// </summary>
        internal static readonly char[] cttRoman8default;
        /// <summary>
        /// Extended page for CENC_DEF_ROMAN8: 256 entries, all '\0' except '[', '\', ']', '^' at
        /// 91–94, '€' at 101 and '{', '|', '}', '~' at 123–126, so in this encoding those
        /// characters cost an escape.
        /// </summary>
        internal static readonly char[] cttRoman8extended;
        /// <summary>
        /// Encoding selectors; the conversion methods compare Encoding with these by equality, so a
        /// value that combines two of them matches none and leaves the lookup table unfilled.
        /// </summary>
        internal const int CENC_DEF_GSM = 16;
        internal const int CENC_DEF_ISO88591 = 32;
        internal const int CENC_DEF_ROMAN8 = 64;
        /// <summary>
        /// Code that moves the next code onto the extended page (page 1).
        /// </summary>
        internal const int escape = 27;

        /// <summary>
        /// Fills a two-page lookup with page 0 as the default table and page 1 as the extended one.
        /// The outer array is allocated only when ctt is null, so an array the caller already holds
        /// is reused and its two slots are overwritten. The return value is always true, and the
        /// callers here ignore it.
        /// </summary>
        private static bool SetUpTranslationTable(ref char[][] ctt, char[] @base, char[] extended)
        {
            checked
            {
                if (ctt == null)
                {
                    ctt = new char[2][];
                }
                ctt[0] = @base;
                ctt[1] = extended;
                return true;
            }
        }

        public static string SMSCEncodingToUnicode(string s, int Encoding, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)]TGSMAlphabet Alphabet)
        {
            checked
            {
                char[][] table = default(char[][]);
                int i;
                int c;
                int length;
                if (Encoding == CENC_DEF_GSM)
                {
                    SetUpTranslationTable(ref table, cttIA5default, cttIA5extended);
                }
                else if (Encoding == CENC_DEF_ISO88591)
                {
                    SetUpTranslationTable(ref table, cttISO88591default, cttISO88591extended);
                }
                else if (Encoding == CENC_DEF_ROMAN8)
                {
                    SetUpTranslationTable(ref table, cttRoman8default, cttRoman8extended);
                }
                // i is the highest page an escape may select: 0 turns escape handling off, and 1
                // allows a single escape.
                switch (Alphabet)
                {
                    case TGSMAlphabet.gsmaDefault:
                        i = 0;
                        break;
                    case TGSMAlphabet.gsmaExtended:
                        i = 1;
                        break;
                    default:
                        i = 1;
                        break;
                }
                // c is the page used for the next code; it goes back to 0 after every decoded
                // code, so an escape only affects the code right after it.
                c = 0;
                string sCharconv = "";
                // A null string decodes like an empty one and gives an empty result rather than
                // null.
                if (s != null)
                {
                    length = s.Length;
                }
                else
                {
                    length = 0;
                }
                // x runs 1-based over the input, so s[x - 1] is the current code.
                for (int x = 1; x <= length; x++)
                {
                    char ch = s[x - 1];
                    if (ch == EncodeGSM.escape && c < i)
                    {
                        c++;
                    }
                    else if (ch != EncodeGSM.escape || i == 0)
                    {
                        int tableLength = (table[c] != null) ? table[c].Length : 0;
                        // Codes past the end of the current page become '?': for CENC_DEF_GSM that
                        // is any code of 128 or more, and after an escape with CENC_DEF_ISO88591
                        // it is any code of 128 or more, because that extended page has only 128
                        // slots.
                        if (ch <= tableLength - 1)
                        {
                            // The table entry is appended as it is, so with the ISO and Roman8
                            // tables an unassigned code produces a '\0' character rather than '?'.
                            sCharconv += new string(table[c][ch], 1);
                        }
                        else
                        {
                            sCharconv += "?";
                        }
                        // Returning to page 0 after each decoded code limits an escape to one
                        // code.
                        if (c > 0)
                        {
                            c = 0;
                        }
                    }
                }
                return sCharconv;
            }
        }

        public static string UnicodeToSMSCEncoding(string s, int Encoding, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)] TGSMAlphabet Alphabet)
        {
            checked
            {
                char[][] table = default(char[][]);
                int dec;
                int i;
                int page;
                int length;
                int count;
                char c;
                char ch;
                // LookupChar sets this on every call, so when the search loop exits it holds the
                // result for the last page tried.
                bool found = default(bool);
                string sCharconv = "";
                if (Encoding == CENC_DEF_GSM)
                {
                    SetUpTranslationTable(ref table, cttIA5default, cttIA5extended);
                }
                else if (Encoding == CENC_DEF_ISO88591)
                {
                    SetUpTranslationTable(ref table, cttISO88591default, cttISO88591extended);
                }
                else if (Encoding == CENC_DEF_ROMAN8)
                {
                    SetUpTranslationTable(ref table, cttRoman8default, cttRoman8extended);
                }
                // dec is the highest page the search may reach: 0 for gsmaDefault and 1 otherwise.
                switch (Alphabet)
                {
                    case TGSMAlphabet.gsmaDefault:
                        dec = 0;
                        break;
                    case TGSMAlphabet.gsmaExtended:
                        dec = 1;
                        break;
                    default:
                        dec = 1;
                        break;
                }
                // Null input is treated as empty and returns an empty string.
                if (s != null)
                {
                    count = s.Length;
                }
                else
                {
                    count = 0;
                }
                for (int x = 1; x <= count; x++)
                {
                    // Each character starts its search on the default page, so a character present
                    // on both pages never gets an escape.
                    page = 0;
                    c = s[x - 1];
                    while (true)
                    {
                        // LookupChar returns the index as a char, or '\0' with found false when
                        // the character is not on that page.
                        ch = EncodeGSM.LookupChar(page, c, ref found, table);
                        // page is advanced before the checks, so after the loop it is one more
                        // than the page where the search stopped: 1 for a default-page hit and 2
                        // for an extended-page hit.
                        page++;
                        if (found)
                        {
                            break;
                        }
                        // Stops once every page up to dec has been tried; with dec 0 only the
                        // default page is searched.
                        if (page > dec)
                        {
                            break;
                        }
                    }
                    // An index of 0 is accepted only for CENC_DEF_GSM, whose slot 0 holds a real
                    // character ('@'); for the other encodings an index of 0 is written as '?'.
                    if (found && (ch != '\0' || Encoding == CENC_DEF_GSM))
                    {
                        // Writes page - 1 escapes. A page 0 hit gives page 1 and length -1, so the
                        // loop is skipped. A page 1 hit gives page 2 and length 0, so the loop
                        // runs once.
                        length = page - 2;
                        for (i = 0; i <= length; i++)
                        {
                            sCharconv += "\u001B";
                        }
                        // The index itself becomes the output char. For example, '€' at index 101
                        // of the GSM extended page is written after its escape as char 101 ('e').
                        // With CENC_DEF_ROMAN8, '[' is missing from the default page, so it comes
                        // out as an escape plus code 91.
                        sCharconv += ch.ToString();
                    }
                    else
                    {
                        sCharconv += "?";
                    }
                }
                return sCharconv;
            }
        }

        /// <summary>
        /// Packs the low 7 bits of each char of s into a byte array, least significant bits first,
        /// with the first code starting Offset bits into byte 0. Offset is a bit position, and the
        /// shift arithmetic assumes it lies from 0 to 7. Example: "AB" (65, 66) at Offset 0 packs
        /// to {0x41, 0x21}. 'A' fills bits 0–6 of byte 0, bit 0 of 'B' becomes bit 7 of byte 0
        /// (zero here), and its other six bits, 66 &gt;&gt; 1 = 33, land in byte 1.
        /// </summary>
        public static byte[] PackToGSM(string s, ref int CharNo, [Optional, DefaultParameterValue(0)]int Offset, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)] TGSMAlphabet Alphabet)
        {
            // CharNo is set before the empty check, so it is 0 for null input and equals the
            // character count otherwise.
            CharNo = (s == null) ? 0 : s.Length;
            byte[] gs = default(byte[]);
            // Buffer size is ceil((Offset + length * 7) / 8) bytes: the septets start Offset bits
            // into byte 0.
            Utils.SetLength(ref gs, (Offset + CharNo * 7 + 7) / 8);
            int i = 0;
            int ix = 1;
            int shift = Offset;
            int relbits;
            int abits;
            // Byte 0 is cleared before the first code is ORed into it at bit Offset.
            if (Offset != 0)
            {
                gs[0] = 0;
            }
            // The sized buffer is discarded here, so callers get null rather than an empty array
            // for empty or null text.
            if (s == null || s.Length == 0)
            {
                gs = null;
                return gs;
            }
            do
            {
                // relbits is how many bits of the current byte are free above shift, and also how
                // far the code must be shifted right to get the part that spills into the next
                // byte.
                relbits = 8 - shift;
                // Only the low 7 bits of each char are kept, so codes above 127 from the ISO or
                // Roman8 tables lose their top bit; for example, 200 packs as 72.
                abits = s[ix - 1] & 127;
                // The cast to byte keeps only the bits that fit in this byte; the bits above them
                // go to the next byte in the step below.
                gs[i] = (byte)(gs[i] | abits << shift);
                int gsLength = (gs != null) ? gs.Length : 0;
                // The last byte has no successor. When the buffer is sized as above, the last code
                // fits wholly within it, so relbits is at least 7 there and the bits that would
                // spill are zero.
                if (i < gsLength - 1)
                {
                    gs[i + 1] = (byte)(gs[i + 1] | abits >> relbits);
                }
                // Each code moves the bit position 7 forward within a byte, cycling 0 → 7 → 6 → 5
                // … → 1 → 0.
                shift = (shift + 7) % 8;
                ix++;
                // A shift of 7 means the code just written ended at bit 6 of the current byte,
                // leaving bit 7 for the next code, so the byte index stays. Any other value means
                // the code crossed into, or exactly filled up to, the end of the byte.
                if (shift != 7)
                {
                    i++;
                }
            }
            while (ix <= s.Length);
            return gs;
        }

        /// <summary>
        /// Unpacks 7-bit codes from gs, least significant bits first and starting at bit 0, and
        /// returns them as one char per code. It shifts the input bytes in place, so the caller's
        /// array no longer holds the packed data afterwards. The loop decodes every full 7-bit
        /// group in the array, and the result length is then settled by CharNo or by a trailing
        /// carriage return.
        /// </summary>
        public static string UnpackFromGSM(byte[] gs, int CharNo, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)] TGSMAlphabet Alphabet)
        {
            int i = 0;
            // bits is how many bits of gs[i] are already consumed; it starts at 7 because the
            // first code is taken from byte 0 before the loop.
            int bits = 7;
            int relbits;
            string sCharconv = "";

            int length;
            if (gs != null)
            {
                length = gs.Length;
            }
            else
            {
                length = 0;
            }
            // At least two bytes are needed unless exactly one character is expected. A single
            // byte, or an empty or null array, gives null when CharNo is anything other than 1.
            if (length - 1 > 0 || CharNo == 1)
            {
                // The first code is bits 0–6 of byte 0; for example, 0x41 ('A') from {0x41, 0x21}.
                char char_ = (char)(gs[i] & 127);
                sCharconv += new string(char_, 1);
            }
            else
            {
                sCharconv = "";
                return null;
            }
            // Each pass shifts the unread bits of gs[i] down and tops them up from gs[i + 1], so
            // gs[i] & 127 is always the next code.
            do
            {
                // relbits is how many low bits of the next byte are needed to complete the next
                // code.
                relbits = 8 - bits;
                // Drops the bits already consumed and leaves the rest of the byte at the bottom.
                gs[i] = (byte)((uint)gs[i] >> bits);
                if (i < gs.Length - 1)
                {
                    // Brings the low bits of the next byte in above them, and the cast to byte
                    // discards whatever does not fit. With {0x41, 0x21}: 0x41 >> 7 = 0, then 0x21
                    // << 1 = 0x42, which is the second code 'B'. When bits is 0 the shift is by 8
                    // and nothing is added, because the code lies wholly in the current byte.
                    gs[i] = (byte)(gs[i] | gs[i + 1] << relbits);
                }
                // On the last byte, fewer than 7 unread bits remain once more than one bit was
                // consumed, so decoding stops there. When bits is 1 or 0, the remaining 7 bits
                // still form a code.
                if (i == gs.Length - 1 && bits > 1)
                {
                    break;
                }
                // The bit position moves on by 7 modulo 8 as in PackToGSM, and the byte index
                // advances unless the position became 7.
                bits = (bits + 7) % 8;
                char char_2 = (char)(gs[i] & 127);
                sCharconv += new string(char_2, 1);
                if (bits != 7)
                {
                    i++;
                }
            }
            while (i <= gs.Length - 1);
            // A full 7-byte block decodes to 8 codes, the last one made from the 7 spare bits of
            // byte 6, so the loop can return one code more than was packed. A trailing carriage
            // return is removed and CharNo is not applied in that case; otherwise the length is
            // set from CharNo through Utils.SetLength.
            if (sCharconv[sCharconv.Length - 1] == '\r')
            {
                sCharconv = sCharconv.Remove(sCharconv.Length - 1, 1);
            }
            else
            {
                Utils.SetLength(ref sCharconv, CharNo);
            }
            return sCharconv;
        }

        /// <summary>
        /// Turns a hex string into text through ExtractSM.HexStrToStr and packs it from bit 0 with
        /// PackToGSM. CharNo receives the character count of the decoded text, and empty text gives
        /// null.
        /// </summary>
        public static byte[] HexStrToGSM(string hs, ref int CharNo, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)] TGSMAlphabet Alphabet)
        {
            byte[] result = EncodeGSM.PackToGSM(ExtractSM.HexStrToStr(hs), ref CharNo, 0, TGSMAlphabet.gsmaExtended);
            return result;
        }

        /// <summary>
        /// Unpacks gs with UnpackFromGSM and renders the resulting characters as hex through
        /// ExtractSM.StrToHexStr. The unpack step changes gs in place, so a second call with the
        /// same array sees different bytes.
        /// </summary>
        public static string GSMToHexStr(byte[] gs, int CharNo, [Optional, DefaultParameterValue(TGSMAlphabet.gsmaExtended)] TGSMAlphabet Alphabet)
        {
            string result = ExtractSM.StrToHexStr(EncodeGSM.UnpackFromGSM(gs, CharNo, TGSMAlphabet.gsmaExtended));
            return result;
        }

        /// <summary>
        /// Finds character c on page table of ctt and returns its index as a char, setting found.
        /// The scan runs from the last slot down, so when a character sits in several slots the
        /// highest index wins. It returns '\0' with found false when c is absent. ctt must be
        /// non-null and have an entry at index table.
        /// </summary>
        private static char LookupChar(int table, char c, ref bool found, char[][] ctt)
        {
            checked
            {
                found = false;
                char result;
                // A space returns code 32 on any page without scanning. This keeps it out of the
                // many space-filled slots of the extended tables and matches slot 32 of every
                // default table.
                if (c == ' ')
                {
                    result = ' ';
                    found = true;
                    return result;
                }
                result = '\0';
                // A null page counts as empty, so nothing is found on it.
                int length = (ctt[table] != null) ? ctt[table].Length : 0;
                for (int i = length - 1; i >= 0; i--)
                {
                    if (ctt[table][i] == c)
                    {
                        // The loop index is the code; for example, 'Δ' at slot 16 of cttIA5default
                        // returns (char)16.
                        result = (char)((ushort)i);
                        found = true;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Number of bytes needed to hold s as 7-bit codes from bit 0, rounded up. Eight characters
        /// need 56 / 8 = 7 bytes; nine need 63 bits, which is 7 whole bytes plus a remainder, so 8.
        /// Null counts as length 0. The checked context throws OverflowException when length * 7
        /// exceeds int.MaxValue.
        /// </summary>
        private static int PackedLength(string s)
        {
            checked
            {
                int length = (s != null) ? s.Length : 0;
                int result = length * 7 / 8;
                if (length * 7 % 8 != 0)
                {
                    result++;
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the six lookup tables once, before the class is first used. Each array is filled
        /// slot by slot and then assigned to its readonly field, and the local is reused for the
        /// next table.
        /// </summary>
        static EncodeGSM()
        {
            // The index is the 7-bit code, and 128 slots cover every value 7 bits can hold.
            char[] array = new char[128];
            array[0] = '@';
            array[1] = '£';
            array[2] = '$';
            array[3] = '¥';
            array[4] = 'è';
            array[5] = 'é';
            array[6] = 'ù';
            array[7] = 'ì';
            array[8] = 'ò';
            array[9] = 'Ç';
            array[10] = '\n';
            array[11] = 'Ø';
            array[12] = 'ø';
            array[13] = '\r';
            array[14] = 'Å';
            array[15] = 'å';
            array[16] = 'Δ';
            array[17] = '_';
            array[18] = 'Φ';
            array[19] = 'Γ';
            array[20] = 'Λ';
            array[21] = 'Ω';
            array[22] = 'Π';
            array[23] = 'Ψ';
            array[24] = 'Σ';
            array[25] = 'Θ';
            array[26] = 'Ξ';
            // Slot 27 is the escape code and stores a space here. It is only reached when decoding
            // with gsmaDefault, because gsmaExtended consumes 27 as an escape.
            array[27] = ' ';
            array[28] = 'Æ';
            array[29] = 'æ';
            array[30] = 'ß';
            array[31] = 'É';
            array[32] = ' ';
            array[33] = '!';
            array[34] = '"';
            array[35] = '#';
            array[36] = '¤';
            array[37] = '%';
            array[38] = '&';
            array[39] = '\'';
            array[40] = '(';
            array[41] = ')';
            array[42] = '*';
            array[43] = '+';
            array[44] = ',';
            array[45] = '-';
            array[46] = '.';
            array[47] = '/';
            array[48] = '0';
            array[49] = '1';
            array[50] = '2';
            array[51] = '3';
            array[52] = '4';
            array[53] = '5';
            array[54] = '6';
            array[55] = '7';
            array[56] = '8';
            array[57] = '9';
            array[58] = ':';
            array[59] = ';';
            array[60] = '<';
            array[61] = '=';
            array[62] = '>';
            array[63] = '?';
            array[64] = '¡';
            array[65] = 'A';
            array[66] = 'B';
            array[67] = 'C';
            array[68] = 'D';
            array[69] = 'E';
            array[70] = 'F';
            array[71] = 'G';
            array[72] = 'H';
            array[73] = 'I';
            array[74] = 'J';
            array[75] = 'K';
            array[76] = 'L';
            array[77] = 'M';
            array[78] = 'N';
            array[79] = 'O';
            array[80] = 'P';
            array[81] = 'Q';
            array[82] = 'R';
            array[83] = 'S';
            array[84] = 'T';
            array[85] = 'U';
            array[86] = 'V';
            array[87] = 'W';
            array[88] = 'X';
            array[89] = 'Y';
            array[90] = 'Z';
            array[91] = 'Ä';
            array[92] = 'Ö';
            array[93] = 'Ñ';
            array[94] = 'Ü';
            array[95] = '§';
            array[96] = '¿';
            array[97] = 'a';
            array[98] = 'b';
            array[99] = 'c';
            array[100] = 'd';
            array[101] = 'e';
            array[102] = 'f';
            array[103] = 'g';
            array[104] = 'h';
            array[105] = 'i';
            array[106] = 'j';
            array[107] = 'k';
            array[108] = 'l';
            array[109] = 'm';
            array[110] = 'n';
            array[111] = 'o';
            array[112] = 'p';
            array[113] = 'q';
            array[114] = 'r';
            array[115] = 's';
            array[116] = 't';
            array[117] = 'u';
            array[118] = 'v';
            array[119] = 'w';
            array[120] = 'x';
            array[121] = 'y';
            array[122] = 'z';
            array[123] = 'ä';
            array[124] = 'ö';
            array[125] = 'ñ';
            array[126] = 'ü';
            array[127] = 'à';
            EncodeGSM.cttIA5default = array;

            // Unassigned extended slots hold a space, which is what an escape followed by such a
            // code decodes to.
            array = new char[128];
            array[0] = ' ';
            array[1] = ' ';
            array[2] = ' ';
            array[3] = ' ';
            array[4] = ' ';
            array[5] = ' ';
            array[6] = ' ';
            array[7] = ' ';
            array[8] = ' ';
            array[9] = ' ';
            array[10] = ' ';
            array[11] = ' ';
            array[12] = ' ';
            array[13] = ' ';
            array[14] = ' ';
            array[15] = ' ';
            array[16] = ' ';
            array[17] = ' ';
            array[18] = ' ';
            array[19] = ' ';
            array[20] = '^';
            array[21] = ' ';
            array[22] = ' ';
            array[23] = ' ';
            array[24] = ' ';
            array[25] = ' ';
            array[26] = ' ';
            array[27] = ' ';
            array[28] = ' ';
            array[29] = ' ';
            array[30] = ' ';
            array[31] = ' ';
            array[32] = ' ';
            array[33] = ' ';
            array[34] = ' ';
            array[35] = ' ';
            array[36] = ' ';
            array[37] = ' ';
            array[38] = ' ';
            array[39] = ' ';
            array[40] = '{';
            array[41] = '}';
            array[42] = ' ';
            array[43] = ' ';
            array[44] = ' ';
            array[45] = ' ';
            array[46] = ' ';
            array[47] = '\\';
            array[48] = ' ';
            array[49] = ' ';
            array[50] = ' ';
            array[51] = ' ';
            array[52] = ' ';
            array[53] = ' ';
            array[54] = ' ';
            array[55] = ' ';
            array[56] = ' ';
            array[57] = ' ';
            array[58] = ' ';
            array[59] = ' ';
            array[60] = '[';
            array[61] = '~';
            array[62] = ']';
            array[63] = ' ';
            array[64] = '|';
            array[65] = ' ';
            array[66] = ' ';
            array[67] = ' ';
            array[68] = ' ';
            array[69] = ' ';
            array[70] = ' ';
            array[71] = ' ';
            array[72] = ' ';
            array[73] = ' ';
            array[74] = ' ';
            array[75] = ' ';
            array[76] = ' ';
            array[77] = ' ';
            array[78] = ' ';
            array[79] = ' ';
            array[80] = ' ';
            array[81] = ' ';
            array[82] = ' ';
            array[83] = ' ';
            array[84] = ' ';
            array[85] = ' ';
            array[86] = ' ';
            array[87] = ' ';
            array[88] = ' ';
            array[89] = ' ';
            array[90] = ' ';
            array[91] = ' ';
            array[92] = ' ';
            array[93] = ' ';
            array[94] = ' ';
            array[95] = ' ';
            array[96] = ' ';
            array[97] = ' ';
            array[98] = ' ';
            array[99] = ' ';
            array[100] = ' ';
            // Code 101 on this page is '€'; UnicodeToSMSCEncoding writes it as an escape plus char
            // 101.
            array[101] = '€';
            array[102] = ' ';
            array[103] = ' ';
            array[104] = ' ';
            array[105] = ' ';
            array[106] = ' ';
            array[107] = ' ';
            array[108] = ' ';
            array[109] = ' ';
            array[110] = ' ';
            array[111] = ' ';
            array[112] = ' ';
            array[113] = ' ';
            array[114] = ' ';
            array[115] = ' ';
            array[116] = ' ';
            array[117] = ' ';
            array[118] = ' ';
            array[119] = ' ';
            array[120] = ' ';
            array[121] = ' ';
            array[122] = ' ';
            array[123] = ' ';
            array[124] = ' ';
            array[125] = ' ';
            array[126] = ' ';
            array[127] = ' ';
            EncodeGSM.cttIA5extended = array;

            // 256 slots map any 8-bit code, and decoding a code of 256 or more gives '?'.
            array = new char[256];
            // Control codes other than line feed (10) and carriage return (13) are '\0'.
            array[0] = '\0';
            array[1] = '\0';
            array[2] = '\0';
            array[3] = '\0';
            array[4] = '\0';
            array[5] = '\0';
            array[6] = '\0';
            array[7] = '\0';
            array[8] = '\0';
            array[9] = '\0';
            array[10] = '\n';
            array[11] = '\0';
            array[12] = '\0';
            array[13] = '\r';
            array[14] = '\0';
            array[15] = '\0';
            array[16] = '\0';
            array[17] = '\0';
            array[18] = '\0';
            array[19] = '\0';
            array[20] = '\0';
            array[21] = '\0';
            array[22] = '\0';
            array[23] = '\0';
            array[24] = '\0';
            array[25] = '\0';
            array[26] = '\0';
            array[27] = '\0';
            array[28] = '\0';
            array[29] = '\0';
            array[30] = '\0';
            array[31] = '\0';
            array[32] = ' ';
            array[33] = '!';
            array[34] = '"';
            array[35] = '#';
            array[36] = '$';
            array[37] = '%';
            array[38] = '&';
            array[39] = '\'';
            array[40] = '(';
            array[41] = ')';
            array[42] = '*';
            array[43] = '+';
            array[44] = ',';
            array[45] = '-';
            array[46] = '.';
            array[47] = '/';
            array[48] = '0';
            array[49] = '1';
            array[50] = '2';
            array[51] = '3';
            array[52] = '4';
            array[53] = '5';
            array[54] = '6';
            array[55] = '7';
            array[56] = '8';
            array[57] = '9';
            array[58] = ':';
            array[59] = ';';
            array[60] = '<';
            array[61] = '=';
            array[62] = '>';
            array[63] = '?';
            array[64] = '@';
            array[65] = 'A';
            array[66] = 'B';
            array[67] = 'C';
            array[68] = 'D';
            array[69] = 'E';
            array[70] = 'F';
            array[71] = 'G';
            array[72] = 'H';
            array[73] = 'I';
            array[74] = 'J';
            array[75] = 'K';
            array[76] = 'L';
            array[77] = 'M';
            array[78] = 'N';
            array[79] = 'O';
            array[80] = 'P';
            array[81] = 'Q';
            array[82] = 'R';
            array[83] = 'S';
            array[84] = 'T';
            array[85] = 'U';
            array[86] = 'V';
            array[87] = 'W';
            array[88] = 'X';
            array[89] = 'Y';
            array[90] = 'Z';
            array[91] = '[';
            array[92] = '\\';
            array[93] = ']';
            array[94] = '^';
            array[95] = '_';
            array[96] = '`';
            array[97] = 'a';
            array[98] = 'b';
            array[99] = 'c';
            array[100] = 'd';
            array[101] = 'e';
            array[102] = 'f';
            array[103] = 'g';
            array[104] = 'h';
            array[105] = 'i';
            array[106] = 'j';
            array[107] = 'k';
            array[108] = 'l';
            array[109] = 'm';
            array[110] = 'n';
            array[111] = 'o';
            array[112] = 'p';
            array[113] = 'q';
            array[114] = 'r';
            array[115] = 's';
            array[116] = 't';
            array[117] = 'u';
            array[118] = 'v';
            array[119] = 'w';
            array[120] = 'x';
            array[121] = 'y';
            array[122] = 'z';
            array[123] = '{';
            array[124] = '|';
            array[125] = '}';
            array[126] = '~';
            // Codes 127 to 160 hold '\0'; from 161 on, every entry again equals its index.
            array[127] = '\0';
            array[128] = '\0';
            array[129] = '\0';
            array[130] = '\0';
            array[131] = '\0';
            array[132] = '\0';
            array[133] = '\0';
            array[134] = '\0';
            array[135] = '\0';
            array[136] = '\0';
            array[137] = '\0';
            array[138] = '\0';
            array[139] = '\0';
            array[140] = '\0';
            array[141] = '\0';
            array[142] = '\0';
            array[143] = '\0';
            array[144] = '\0';
            array[145] = '\0';
            array[146] = '\0';
            array[147] = '\0';
            array[148] = '\0';
            array[149] = '\0';
            array[150] = '\0';
            array[151] = '\0';
            array[152] = '\0';
            array[153] = '\0';
            array[154] = '\0';
            array[155] = '\0';
            array[156] = '\0';
            array[157] = '\0';
            array[158] = '\0';
            array[159] = '\0';
            array[160] = '\0';
            array[161] = '¡';
            array[162] = '¢';
            array[163] = '£';
            array[164] = '¤';
            array[165] = '¥';
            array[166] = '¦';
            array[167] = '§';
            array[168] = '¨';
            array[169] = '©';
            array[170] = 'ª';
            array[171] = '«';
            array[172] = '¬';
            array[173] = '\u00AD';
            array[174] = '®';
            array[175] = '¯';
            array[176] = '°';
            array[177] = '±';
            array[178] = '²';
            array[179] = '³';
            array[180] = '´';
            array[181] = 'µ';
            array[182] = '¶';
            array[183] = '·';
            array[184] = '¸';
            array[185] = '¹';
            array[186] = 'º';
            array[187] = '»';
            array[188] = '¼';
            array[189] = '½';
            array[190] = '¾';
            array[191] = '¿';
            array[192] = 'À';
            array[193] = 'Á';
            array[194] = 'Â';
            array[195] = 'Ã';
            array[196] = 'Ä';
            array[197] = 'Å';
            array[198] = 'Æ';
            array[199] = 'Ç';
            array[200] = 'È';
            array[201] = 'É';
            array[202] = 'Ê';
            array[203] = 'Ë';
            array[204] = 'Ì';
            array[205] = 'Í';
            array[206] = 'Î';
            array[207] = 'Ï';
            array[208] = 'Ð';
            array[209] = 'Ñ';
            array[210] = 'Ò';
            array[211] = 'Ó';
            array[212] = 'Ô';
            array[213] = 'Õ';
            array[214] = 'Ö';
            array[215] = '×';
            array[216] = 'Ø';
            array[217] = 'Ù';
            array[218] = 'Ú';
            array[219] = 'Û';
            array[220] = 'Ü';
            array[221] = 'Ý';
            array[222] = 'Þ';
            array[223] = 'ß';
            array[224] = 'à';
            array[225] = 'á';
            array[226] = 'â';
            array[227] = 'ã';
            array[228] = 'ä';
            array[229] = 'å';
            array[230] = 'æ';
            array[231] = 'ç';
            array[232] = 'è';
            array[233] = 'é';
            array[234] = 'ê';
            array[235] = 'ë';
            array[236] = 'ì';
            array[237] = 'í';
            array[238] = 'î';
            array[239] = 'ï';
            array[240] = 'ð';
            array[241] = 'ñ';
            array[242] = 'ò';
            array[243] = 'ó';
            array[244] = 'ô';
            array[245] = 'õ';
            array[246] = 'ö';
            array[247] = '÷';
            array[248] = 'ø';
            array[249] = 'ù';
            array[250] = 'ú';
            array[251] = 'û';
            array[252] = 'ü';
            array[253] = 'ý';
            array[254] = 'þ';
            array[255] = 'ÿ';
            EncodeGSM.cttISO88591default = array;

            // These contents match cttIA5extended, so '€' takes an escape in this encoding as
            // well. '[', '\', ']', '^', '{', '|', '}' and '~' are already found on the default
            // page and never reach this page when encoding.
            array = new char[128];
            array[0] = ' ';
            array[1] = ' ';
            array[2] = ' ';
            array[3] = ' ';
            array[4] = ' ';
            array[5] = ' ';
            array[6] = ' ';
            array[7] = ' ';
            array[8] = ' ';
            array[9] = ' ';
            array[10] = ' ';
            array[11] = ' ';
            array[12] = ' ';
            array[13] = ' ';
            array[14] = ' ';
            array[15] = ' ';
            array[16] = ' ';
            array[17] = ' ';
            array[18] = ' ';
            array[19] = ' ';
            array[20] = '^';
            array[21] = ' ';
            array[22] = ' ';
            array[23] = ' ';
            array[24] = ' ';
            array[25] = ' ';
            array[26] = ' ';
            array[27] = ' ';
            array[28] = ' ';
            array[29] = ' ';
            array[30] = ' ';
            array[31] = ' ';
            array[32] = ' ';
            array[33] = ' ';
            array[34] = ' ';
            array[35] = ' ';
            array[36] = ' ';
            array[37] = ' ';
            array[38] = ' ';
            array[39] = ' ';
            array[40] = '{';
            array[41] = '}';
            array[42] = ' ';
            array[43] = ' ';
            array[44] = ' ';
            array[45] = ' ';
            array[46] = ' ';
            array[47] = '\\';
            array[48] = ' ';
            array[49] = ' ';
            array[50] = ' ';
            array[51] = ' ';
            array[52] = ' ';
            array[53] = ' ';
            array[54] = ' ';
            array[55] = ' ';
            array[56] = ' ';
            array[57] = ' ';
            array[58] = ' ';
            array[59] = ' ';
            array[60] = '[';
            array[61] = '~';
            array[62] = ']';
            array[63] = ' ';
            array[64] = '|';
            array[65] = ' ';
            array[66] = ' ';
            array[67] = ' ';
            array[68] = ' ';
            array[69] = ' ';
            array[70] = ' ';
            array[71] = ' ';
            array[72] = ' ';
            array[73] = ' ';
            array[74] = ' ';
            array[75] = ' ';
            array[76] = ' ';
            array[77] = ' ';
            array[78] = ' ';
            array[79] = ' ';
            array[80] = ' ';
            array[81] = ' ';
            array[82] = ' ';
            array[83] = ' ';
            array[84] = ' ';
            array[85] = ' ';
            array[86] = ' ';
            array[87] = ' ';
            array[88] = ' ';
            array[89] = ' ';
            array[90] = ' ';
            array[91] = ' ';
            array[92] = ' ';
            array[93] = ' ';
            array[94] = ' ';
            array[95] = ' ';
            array[96] = ' ';
            array[97] = ' ';
            array[98] = ' ';
            array[99] = ' ';
            array[100] = ' ';
            array[101] = '€';
            array[102] = ' ';
            array[103] = ' ';
            array[104] = ' ';
            array[105] = ' ';
            array[106] = ' ';
            array[107] = ' ';
            array[108] = ' ';
            array[109] = ' ';
            array[110] = ' ';
            array[111] = ' ';
            array[112] = ' ';
            array[113] = ' ';
            array[114] = ' ';
            array[115] = ' ';
            array[116] = ' ';
            array[117] = ' ';
            array[118] = ' ';
            array[119] = ' ';
            array[120] = ' ';
            array[121] = ' ';
            array[122] = ' ';
            array[123] = ' ';
            array[124] = ' ';
            array[125] = ' ';
            array[126] = ' ';
            array[127] = ' ';
            EncodeGSM.cttISO88591extended = array;

            // Letters, digits and most punctuation sit at their ASCII index, so they encode
            // without an escape.
            array = new char[256];
            array[0] = '\0';
            array[1] = '\0';
            array[2] = '\0';
            array[3] = '\0';
            array[4] = '\0';
            array[5] = '\0';
            array[6] = '\0';
            array[7] = '\0';
            array[8] = '\0';
            array[9] = '\0';
            array[10] = '\n';
            array[11] = '\0';
            array[12] = '\0';
            array[13] = '\r';
            array[14] = '\0';
            array[15] = '\0';
            array[16] = '\0';
            array[17] = '\0';
            array[18] = '\0';
            array[19] = '\0';
            array[20] = '\0';
            array[21] = '\0';
            array[22] = '\0';
            array[23] = '\0';
            array[24] = '\0';
            array[25] = '\0';
            array[26] = '\0';
            array[27] = '\0';
            array[28] = '\0';
            array[29] = '\0';
            array[30] = '\0';
            array[31] = '\0';
            array[32] = ' ';
            array[33] = '!';
            array[34] = '"';
            array[35] = '#';
            array[36] = '$';
            array[37] = '%';
            array[38] = '&';
            array[39] = '\'';
            array[40] = '(';
            array[41] = ')';
            array[42] = '*';
            array[43] = '+';
            array[44] = ',';
            array[45] = '-';
            array[46] = '.';
            array[47] = '/';
            array[48] = '0';
            array[49] = '1';
            array[50] = '2';
            array[51] = '3';
            array[52] = '4';
            array[53] = '5';
            array[54] = '6';
            array[55] = '7';
            array[56] = '8';
            array[57] = '9';
            array[58] = ':';
            array[59] = ';';
            array[60] = '<';
            array[61] = '=';
            array[62] = '>';
            array[63] = '?';
            array[64] = '@';
            array[65] = 'A';
            array[66] = 'B';
            array[67] = 'C';
            array[68] = 'D';
            array[69] = 'E';
            array[70] = 'F';
            array[71] = 'G';
            array[72] = 'H';
            array[73] = 'I';
            array[74] = 'J';
            array[75] = 'K';
            array[76] = 'L';
            array[77] = 'M';
            array[78] = 'N';
            array[79] = 'O';
            array[80] = 'P';
            array[81] = 'Q';
            array[82] = 'R';
            array[83] = 'S';
            array[84] = 'T';
            array[85] = 'U';
            array[86] = 'V';
            array[87] = 'W';
            array[88] = 'X';
            array[89] = 'Y';
            array[90] = 'Z';
            // '[', '\', ']' and '^' are left '\0' here; they are found on cttRoman8extended
            // instead and cost an escape.
            array[91] = '\0';
            array[92] = '\0';
            array[93] = '\0';
            array[94] = '\0';
            array[95] = '_';
            array[96] = '\0';
            array[97] = 'a';
            array[98] = 'b';
            array[99] = 'c';
            array[100] = 'd';
            array[101] = 'e';
            array[102] = 'f';
            array[103] = 'g';
            array[104] = 'h';
            array[105] = 'i';
            array[106] = 'j';
            array[107] = 'k';
            array[108] = 'l';
            array[109] = 'm';
            array[110] = 'n';
            array[111] = 'o';
            array[112] = 'p';
            array[113] = 'q';
            array[114] = 'r';
            array[115] = 's';
            array[116] = 't';
            array[117] = 'u';
            array[118] = 'v';
            array[119] = 'w';
            array[120] = 'x';
            array[121] = 'y';
            array[122] = 'z';
            array[123] = '\0';
            array[124] = '\0';
            array[125] = '\0';
            array[126] = '\0';
            array[127] = '\0';
            array[128] = '\0';
            array[129] = '\0';
            array[130] = '\0';
            array[131] = '\0';
            array[132] = '\0';
            array[133] = '\0';
            array[134] = '\0';
            array[135] = '\0';
            array[136] = '\0';
            array[137] = '\0';
            array[138] = '\0';
            array[139] = '\0';
            array[140] = '\0';
            array[141] = '\0';
            array[142] = '\0';
            array[143] = '\0';
            array[144] = '\0';
            array[145] = '\0';
            array[146] = '\0';
            array[147] = '\0';
            array[148] = '\0';
            array[149] = '\0';
            array[150] = '\0';
            array[151] = '\0';
            array[152] = '\0';
            array[153] = '\0';
            array[154] = '\0';
            array[155] = '\0';
            array[156] = '\0';
            array[157] = '\0';
            array[158] = '\0';
            array[159] = '\0';
            array[160] = '\0';
            array[161] = '\0';
            array[162] = '\0';
            array[163] = '\0';
            array[164] = '\0';
            array[165] = '\0';
            array[166] = '\0';
            array[167] = '\0';
            array[168] = '\0';
            array[169] = '\0';
            array[170] = '\0';
            array[171] = '\0';
            array[172] = '\0';
            array[173] = '\0';
            array[174] = '\0';
            array[175] = '\0';
            array[176] = '\0';
            array[177] = '\0';
            array[178] = '\0';
            array[179] = '\0';
            // The accented letters and symbols sit at different positions than in the ISO table;
            // for example, 'é' is at 197 rather than 233.
            array[180] = 'Ç';
            array[181] = '\0';
            array[182] = 'Ñ';
            array[183] = 'ñ';
            array[184] = '¡';
            array[185] = '¿';
            array[186] = '¤';
            array[187] = '£';
            array[188] = '¥';
            array[189] = '§';
            array[190] = '\0';
            array[191] = '\0';
            array[192] = '\0';
            array[193] = '\0';
            array[194] = '\0';
            array[195] = '\0';
            array[196] = '\0';
            array[197] = 'é';
            array[198] = '\0';
            array[199] = '\0';
            array[200] = 'à';
            array[201] = 'è';
            array[202] = 'ò';
            array[203] = 'ù';
            array[204] = 'ä';
            array[205] = '\0';
            array[206] = 'ö';
            array[207] = 'ü';
            array[208] = 'Å';
            array[209] = '\0';
            array[210] = 'Ø';
            array[211] = 'Æ';
            array[212] = 'å';
            array[213] = '\0';
            array[214] = 'ø';
            array[215] = 'æ';
            array[216] = 'Ä';
            array[217] = 'ì';
            array[218] = 'Ö';
            array[219] = 'Ü';
            array[220] = 'É';
            array[221] = '\0';
            array[222] = 'ß';
            array[223] = '\0';
            array[224] = '\0';
            array[225] = '\0';
            array[226] = '\0';
            array[227] = '\0';
            array[228] = '\0';
            array[229] = '\0';
            array[230] = '\0';
            array[231] = '\0';
            array[232] = '\0';
            array[233] = '\0';
            array[234] = '\0';
            array[235] = '\0';
            array[236] = '\0';
            array[237] = '\0';
            array[238] = '\0';
            array[239] = '\0';
            array[240] = '\0';
            array[241] = '\0';
            array[242] = '\0';
            array[243] = '\0';
            array[244] = '\0';
            array[245] = '\0';
            array[246] = '\0';
            array[247] = '\0';
            array[248] = '\0';
            array[249] = '\0';
            array[250] = '\0';
            array[251] = '\0';
            array[252] = '\0';
            array[253] = '\0';
            array[254] = '\0';
            array[255] = '\0';
            EncodeGSM.cttRoman8default = array;

            // This extended page is 256 slots of '\0' except nine characters, so an unassigned
            // slot decodes to '\0' rather than to a space as on the other two extended pages.
            array = new char[256];
            array[0] = '\0';
            array[1] = '\0';
            array[2] = '\0';
            array[3] = '\0';
            array[4] = '\0';
            array[5] = '\0';
            array[6] = '\0';
            array[7] = '\0';
            array[8] = '\0';
            array[9] = '\0';
            array[10] = '\0';
            array[11] = '\0';
            array[12] = '\0';
            array[13] = '\0';
            array[14] = '\0';
            array[15] = '\0';
            array[16] = '\0';
            array[17] = '\0';
            array[18] = '\0';
            array[19] = '\0';
            array[20] = '\0';
            array[21] = '\0';
            array[22] = '\0';
            array[23] = '\0';
            array[24] = '\0';
            array[25] = '\0';
            array[26] = '\0';
            array[27] = '\0';
            array[28] = '\0';
            array[29] = '\0';
            array[30] = '\0';
            array[31] = '\0';
            array[32] = '\0';
            array[33] = '\0';
            array[34] = '\0';
            array[35] = '\0';
            array[36] = '\0';
            array[37] = '\0';
            array[38] = '\0';
            array[39] = '\0';
            array[40] = '\0';
            array[41] = '\0';
            array[42] = '\0';
            array[43] = '\0';
            array[44] = '\0';
            array[45] = '\0';
            array[46] = '\0';
            array[47] = '\0';
            array[48] = '\0';
            array[49] = '\0';
            array[50] = '\0';
            array[51] = '\0';
            array[52] = '\0';
            array[53] = '\0';
            array[54] = '\0';
            array[55] = '\0';
            array[56] = '\0';
            array[57] = '\0';
            array[58] = '\0';
            array[59] = '\0';
            array[60] = '\0';
            array[61] = '\0';
            array[62] = '\0';
            array[63] = '\0';
            array[64] = '\0';
            array[65] = '\0';
            array[66] = '\0';
            array[67] = '\0';
            array[68] = '\0';
            array[69] = '\0';
            array[70] = '\0';
            array[71] = '\0';
            array[72] = '\0';
            array[73] = '\0';
            array[74] = '\0';
            array[75] = '\0';
            array[76] = '\0';
            array[77] = '\0';
            array[78] = '\0';
            array[79] = '\0';
            array[80] = '\0';
            array[81] = '\0';
            array[82] = '\0';
            array[83] = '\0';
            array[84] = '\0';
            array[85] = '\0';
            array[86] = '\0';
            array[87] = '\0';
            array[88] = '\0';
            array[89] = '\0';
            array[90] = '\0';
            array[91] = '[';
            array[92] = '\\';
            array[93] = ']';
            array[94] = '^';
            array[95] = '\0';
            array[96] = '\0';
            array[97] = '\0';
            array[98] = '\0';
            array[99] = '\0';
            array[100] = '\0';
            array[101] = '€';
            array[102] = '\0';
            array[103] = '\0';
            array[104] = '\0';
            array[105] = '\0';
            array[106] = '\0';
            array[107] = '\0';
            array[108] = '\0';
            array[109] = '\0';
            array[110] = '\0';
            array[111] = '\0';
            array[112] = '\0';
            array[113] = '\0';
            array[114] = '\0';
            array[115] = '\0';
            array[116] = '\0';
            array[117] = '\0';
            array[118] = '\0';
            array[119] = '\0';
            array[120] = '\0';
            array[121] = '\0';
            array[122] = '\0';
            array[123] = '{';
            array[124] = '|';
            array[125] = '}';
            array[126] = '~';
            array[127] = '\0';
            array[128] = '\0';
            array[129] = '\0';
            array[130] = '\0';
            array[131] = '\0';
            array[132] = '\0';
            array[133] = '\0';
            array[134] = '\0';
            array[135] = '\0';
            array[136] = '\0';
            array[137] = '\0';
            array[138] = '\0';
            array[139] = '\0';
            array[140] = '\0';
            array[141] = '\0';
            array[142] = '\0';
            array[143] = '\0';
            array[144] = '\0';
            array[145] = '\0';
            array[146] = '\0';
            array[147] = '\0';
            array[148] = '\0';
            array[149] = '\0';
            array[150] = '\0';
            array[151] = '\0';
            array[152] = '\0';
            array[153] = '\0';
            array[154] = '\0';
            array[155] = '\0';
            array[156] = '\0';
            array[157] = '\0';
            array[158] = '\0';
            array[159] = '\0';
            array[160] = '\0';
            array[161] = '\0';
            array[162] = '\0';
            array[163] = '\0';
            array[164] = '\0';
            array[165] = '\0';
            array[166] = '\0';
            array[167] = '\0';
            array[168] = '\0';
            array[169] = '\0';
            array[170] = '\0';
            array[171] = '\0';
            array[172] = '\0';
            array[173] = '\0';
            array[174] = '\0';
            array[175] = '\0';
            array[176] = '\0';
            array[177] = '\0';
            array[178] = '\0';
            array[179] = '\0';
            array[180] = '\0';
            array[181] = '\0';
            array[182] = '\0';
            array[183] = '\0';
            array[184] = '\0';
            array[185] = '\0';
            array[186] = '\0';
            array[187] = '\0';
            array[188] = '\0';
            array[189] = '\0';
            array[190] = '\0';
            array[191] = '\0';
            array[192] = '\0';
            array[193] = '\0';
            array[194] = '\0';
            array[195] = '\0';
            array[196] = '\0';
            array[197] = '\0';
            array[198] = '\0';
            array[199] = '\0';
            array[200] = '\0';
            array[201] = '\0';
            array[202] = '\0';
            array[203] = '\0';
            array[204] = '\0';
            array[205] = '\0';
            array[206] = '\0';
            array[207] = '\0';
            array[208] = '\0';
            array[209] = '\0';
            array[210] = '\0';
            array[211] = '\0';
            array[212] = '\0';
            array[213] = '\0';
            array[214] = '\0';
            array[215] = '\0';
            array[216] = '\0';
            array[217] = '\0';
            array[218] = '\0';
            array[219] = '\0';
            array[220] = '\0';
            array[221] = '\0';
            array[222] = '\0';
            array[223] = '\0';
            array[224] = '\0';
            array[225] = '\0';
            array[226] = '\0';
            array[227] = '\0';
            array[228] = '\0';
            array[229] = '\0';
            array[230] = '\0';
            array[231] = '\0';
            array[232] = '\0';
            array[233] = '\0';
            array[234] = '\0';
            array[235] = '\0';
            array[236] = '\0';
            array[237] = '\0';
            array[238] = '\0';
            array[239] = '\0';
            array[240] = '\0';
            array[241] = '\0';
            array[242] = '\0';
            array[243] = '\0';
            array[244] = '\0';
            array[245] = '\0';
            array[246] = '\0';
            array[247] = '\0';
            array[248] = '\0';
            array[249] = '\0';
            array[250] = '\0';
            array[251] = '\0';
            array[252] = '\0';
            array[253] = '\0';
            array[254] = '\0';
            array[255] = '\0';
            EncodeGSM.cttRoman8extended = array;
        }
    }
}
