/*
 * Holds one SMSC protocol message as a growing byte array, with helpers that append fields when
 * encoding and read them back at a moving position when decoding. Append methods extend Contents
 * at its end; Get methods take a ref position and advance it past what they read, so a decoder
 * calls them in field order. ReadMessage fills Contents from a TTCPClient: it reads GetHeaderSize
 * bytes, asks GetMessageSize for the full length, then reads the remainder. The size, class, type,
 * encode and decode methods are virtual; here they return fixed defaults or do nothing, and
 * DecodeRAW and the response decoders only set SMSCresult to 0.
 */
namespace meldetec
{
    using System;
    using System.Text;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    // ----------------------------------------------------------
    // TSMSCmessage Class declaration
    // ----------------------------------------------------------
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class TSMSCmessage
    {
        /// <summary>
        /// Set by the constructor and again by ReadMessage; Receive reads LastError from this
        /// field, not from its own client argument, which is why ReadMessage assigns it first.
        /// </summary>
        protected internal TTCPClient Client; // TCP client object
        /// <summary>
        /// Null until something is appended or read; the Get methods index into it directly.
        /// </summary>
        protected internal byte[] Contents; // SMSC message binary data to send or received
        /// <summary>
        /// The base decode methods set it to 0; other values are left to subclasses.
        /// </summary>
        protected internal int SMSCresult; // The result of the SMSC operation
        /// <summary>
        /// Returns true as soon as any character is not '+' or a digit. Examples: "+4917" gives
        /// false, "A1" gives true, and null or "" gives false because the loop never runs.
        /// </summary>
        protected internal bool IsAlphaNumeric(string S)
        {
            bool functionReturnValue = default;
            int i;
            functionReturnValue = false;
            int SmartForEachHelper0 = (S != null ? S.Length : 0);
            for (i = 1; i <= SmartForEachHelper0; i++)
            {
                char c = S[i - 1];
                if (!(c == '+' || (c >= '0' && c <= '9')))
                {
                    functionReturnValue = true;
                    break;
                }
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Tests one flag bit in an int option set. Example: Option 5 (binary 101) with a flag
        /// whose value is 4 gives true, with a flag whose value is 2 gives false.
        /// </summary>
        protected internal bool IsOptionSet(int Option, TSubmitOptionEnum InQuestion)
        {
            return !((Option & (int)InQuestion) == 0);
        }
        protected internal bool SetOption(ref int Option, TSubmitOptionEnum Value)
        {
            bool functionReturnValue = default;
            // ORs the flag into Option in place, so setting the same flag twice leaves Option
            // unchanged.
            Option = Option | (int)Value;
            return functionReturnValue;
        }
        /// <summary>
        /// Appends the first ChunkSize bytes of Chunk at the end of Contents; a null Chunk adds
        /// nothing. Example: 6 bytes of Contents plus a 3-byte chunk gives a chunk at offsets 6 to
        /// 8.
        /// </summary>
        protected internal void AddChunk(byte[] Chunk, int ChunkSize)
        {
            if (Chunk == null)
            {
                return;
            }
            // A null Contents counts as length 0, so the first chunk starts at offset 0.
            int CurrentPos = (Contents != null ? Contents.Length : 0);
            Utils.SetLength(ref Contents, CurrentPos + ChunkSize);
            System.Buffer.BlockCopy(Chunk, 0, Contents, CurrentPos, ChunkSize);
        }
        /// <summary>
        /// Overwrites bytes starting at Position, extending Contents only when the write would run
        /// past its end. Example: length 10, Position 8 and ChunkSize 4 need length 12; Position 2
        /// with the same chunk keeps length 10.
        /// </summary>
        protected internal void InsertChunk(byte[] Chunk, int ChunkSize, int Position)
        {
            if (Position + ChunkSize > (Contents != null ? Contents.Length : 0))
            {
                Utils.SetLength(ref Contents, Position + ChunkSize);
            }
            System.Buffer.BlockCopy(Chunk, 0, Contents, Position, ChunkSize);
        }
        protected internal void AddAnsiChar(byte c)
        {
            AddChunk(BitConverter.GetBytes((UInt16)c), (int)1);
        }
        /// <summary>
        /// Appends a single byte, the same way AddAnsiChar does.
        /// </summary>
        protected internal void AddByte(byte b)
        {
            AddChunk(BitConverter.GetBytes((UInt16)b), (int)1);
        }
        /// <summary>
        /// BitConverter emits bytes in the machine's byte order (see BitConverter.IsLittleEndian);
        /// GetWord reads them back the same way.
        /// </summary>
        protected internal virtual void AddWord(ushort w)
        {
            AddChunk(BitConverter.GetBytes(w), (int)2);
        }
        /// <summary>
        /// Four bytes, following the same byte-order rule as AddWord.
        /// </summary>
        protected internal virtual void AddLongWord(uint lw)
        {
            AddChunk(BitConverter.GetBytes(lw), (int)4);
        }
        protected internal void AddAnsiString(string s)
        {
            if (s == null)
            {
                return;
            }
            // ASCII encoding yields one byte per char, replacing chars outside ASCII with '?', so
            // s.Length equals the byte count; a null string is skipped above.
            AddChunk(Encoding.ASCII.GetBytes(s), (int)(s != null ? s.Length : 0));
        }
        protected internal void AddByteDynArray(byte[] a)
        {
            // A null array is passed on and stopped by AddChunk's null check, so it appends
            // nothing.
            AddChunk(a, (int)(a != null ? a.Length : 0));
        }
        /// <summary>
        /// Copies ChunkSize bytes from Contents at pos into Chunk and advances pos; a null Chunk
        /// returns without moving pos.
        /// </summary>
        protected internal void GetChunk(ref int pos, ref byte[] Chunk, int ChunkSize)
        {
            if (Chunk == null)
            {
                return;
            }
            Utils.SetLength(ref Chunk, ChunkSize);
            System.Buffer.BlockCopy(Contents, pos, Chunk, 0, ChunkSize);
            pos = pos + ChunkSize;
        }
        /// <summary>
        /// Reads one byte and advances pos by 1; reading past the end of Contents throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected internal byte GetAnsiChar(ref int pos)
        {
            byte functionReturnValue = default;
            functionReturnValue = Contents[pos];
            pos = pos + 1;
            return functionReturnValue;
        }
        protected internal byte GetByte(ref int pos)
        {
            byte functionReturnValue = default;
            functionReturnValue = Contents[pos];
            pos = pos + 1;
            return functionReturnValue;
        }
        /// <summary>
        /// Reads two bytes in machine byte order and advances pos by 2, the reverse of AddWord.
        /// </summary>
        protected internal virtual UInt16 GetWord(ref int pos)
        {
            UInt16 functionReturnValue = default;
            functionReturnValue = (UInt16)BitConverter.ToInt16(Contents, pos);
            pos = pos + 2;
            return functionReturnValue;
        }
        protected internal virtual UInt32 GetLongWord(ref int pos)
        {
            UInt32 functionReturnValue = default;
            functionReturnValue = (UInt32)BitConverter.ToInt32(Contents, pos);
            pos = pos + 4;
            return functionReturnValue;
        }
        /// <summary>
        /// Copies up to len bytes from pos as chars, stopping early at the end of Contents, and
        /// advances pos only by the number actually read. Example: Contents of length 5, pos 3, len
        /// 4 reads bytes 3 and 4, returns two chars and leaves pos at 5.
        /// </summary>
        protected internal string GetAnsiString(ref int pos, int len)
        {
            string functionReturnValue = default;
            int i;
            int rest;
            functionReturnValue = "";
            i = pos;
            rest = pos + len;
            while (i < Math.Min(rest, Contents != null ? Contents.Length : 0))
            {
                // Each byte becomes the char with the same code, so values 128 to 255 map to the
                // code points U+0080 to U+00FF rather than being decoded.
                functionReturnValue = functionReturnValue + new string((char)Contents[i], 1);
                pos = pos + 1;
                i = i + 1;
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Reads bytes up to the delimiter, returns the text before it and leaves pos just past it.
        /// Example: Contents holding "01/02", pos 0 and '/' return "01" with pos 3; without a
        /// delimiter the rest is returned and pos ends at the length.
        /// </summary>
        protected internal string GetAnsiStringCharDelimited(ref int pos, char delimiter)
        {
            string functionReturnValue = default;
            int i;
            functionReturnValue = "";
            i = pos;
            while (i < (Contents != null ? Contents.Length : 0))
            {
                // pos moves before the delimiter test, which is what steps it over the delimiter
                // itself.
                pos = pos + 1;
                if (Contents[i] == delimiter)
                    break;
                functionReturnValue = functionReturnValue + new string((char)Contents[i], 1);
                i = i + 1;
            }

            return functionReturnValue;
        }
        protected internal byte[] GetByteDynArray(ref int pos, int len)
        {
            byte[] functionReturnValue = default;
            Utils.SetLength(ref functionReturnValue, len);
            GetChunk(ref pos, ref functionReturnValue, len);
            return functionReturnValue;
        }
        /// <summary>
        /// The base size is 0, so the base ReadMessage asks Receive for zero bytes twice and
        /// succeeds without reading from the socket.
        /// </summary>
        protected internal virtual int GetHeaderSize()
        {
            return (int)0;
        }
        protected internal virtual int GetMessageSize()
        {
            return (int)0;
        }
        protected internal virtual TReceiveMessageClassEnum GetMessageClass()
        {
            return TReceiveMessageClassEnum.mtMessage;
        }
        protected internal virtual TReceiveMessageTypeEnum GetMessageType()
        {
            return TReceiveMessageTypeEnum.mtUnknown;
        }
        /// <summary>
        /// -1 marks "no message ID" in the base class.
        /// </summary>
        protected internal virtual int GetMessageID()
        {
            return (int)-1;
        }
        /// <summary>
        /// Returns true only if both the header and the rest of the message arrive in full.
        /// Example: a header size of 10 and message size of 30 read 10 bytes, then 20 more stored
        /// at offset 10.
        /// </summary>
        protected internal virtual bool ReadMessage(TTCPClient aTCPClient)
        {
            bool functionReturnValue = default;
            int Length;
            byte[] Head = default;
            byte[] Body = default;
            functionReturnValue = false;
            Client = aTCPClient;
            Utils.SetLength(ref Head, GetHeaderSize());
            if (!Receive(ref Head, GetHeaderSize(), aTCPClient))
            {
                return functionReturnValue;
            }
            // The header is placed in Contents before GetMessageSize is consulted, so an override
            // that derives the length from header bytes finds them there.
            Utils.SetLength(ref Contents, GetHeaderSize());
            System.Buffer.BlockCopy(Head, 0, Contents, 0, GetHeaderSize());
            // A declared size smaller than the header is rejected, so Length below can never be
            // negative.
            if (GetMessageSize() < GetHeaderSize())
            {
                return functionReturnValue;
            }
            Utils.SetLength(ref Body, GetMessageSize());
            Length = GetMessageSize() - GetHeaderSize();
            // Only Length bytes are received into Body; it is sized for the whole message, but
            // only its front part is copied into Contents.
            if (!Receive(ref Body, Length, aTCPClient))
            {
                return functionReturnValue;
            }
            Utils.SetLength(ref Contents, GetMessageSize());
            System.Buffer.BlockCopy(Body, 0, Contents, GetHeaderSize(), Length);
            functionReturnValue = true;
            return functionReturnValue;
        }
		// ------------------------------------------------------
        /// <summary>
        /// TSMSCmessage constructor
        /// </summary>
        protected internal TSMSCmessage(TTCPClient aTCPClient)
		{
            // Only the client is set; Contents stays null until an append or ReadMessage fills it.
            Client = aTCPClient;
        }
        protected internal virtual void Reset()
        {
        }
        protected internal virtual void EncodeLoginMsg()
        {
        }
        protected internal virtual void EncodeLogoutMsg()
        {
        }
        protected internal virtual void EncodeSubmitMsg()
        {
        }
        protected internal virtual void EncodeRequestDeliveryMsg()
        {
        }
        protected internal virtual void EncodeAliveMsg()
        {
        }
        protected internal virtual void EncodeResponseMsg(TSMSCmessage SMSCMsg)
        {
        }
        protected internal virtual void DecodeRAW()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeReceiveMsg()
        {
        }
        protected internal virtual void DecodeStatusReportMsg()
        {
        }
        protected internal virtual void DecodeRequestDeliveryRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeAliveRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeSubmitRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeLoginRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeLogoutRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeQueryRspMsg()
        {
            SMSCresult = 0;
        }
        protected internal virtual void DecodeDeleteRspMsg()
        {
            SMSCresult = 0;
        }
        /// <summary>
        /// Loops because one ReceiveBuf call may return fewer bytes than requested; a zero-length
        /// request succeeds at once.
        /// </summary>
        private bool Receive(ref byte[] aBuffer, int aLength, TTCPClient aTCPClient)
        {
            int BytesReceived;
            int TotBytesReceived;
            byte[] Buffer = default;
            bool functionReturnValue = default;
            if (aLength == 0)
            {
                functionReturnValue = true;
                return functionReturnValue;
            }
            functionReturnValue = false;
            TotBytesReceived = 0;
            Utils.SetLength(ref Buffer, aLength);
            while (TotBytesReceived < aLength)
            {
                // Asks only for the bytes still missing, so the total never goes past aLength.
                BytesReceived = aTCPClient.ReceiveBuf(ref Buffer, aLength - TotBytesReceived, SocketFlags.None);
                // Stops on a client error or a zero or negative count; the result then stays false
                // unless the full length had already arrived.
                if (Client.LastError != (int)0)
                    break;
                if (BytesReceived <= 0)
                    break;
                System.Buffer.BlockCopy(Buffer, 0, aBuffer, TotBytesReceived, BytesReceived);
                TotBytesReceived = TotBytesReceived + BytesReceived;
                // SMSC message read succesfull?
                if (TotBytesReceived == aLength)
                {
                    functionReturnValue = true;
                }
            }

            return functionReturnValue;
        }
    }
}
