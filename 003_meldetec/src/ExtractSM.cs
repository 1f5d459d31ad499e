/*
 * Converts between text, hex strings and byte arrays, and splits or joins a short message's user
 * data header and body. Hex strings use two digits per byte, wide strings map to big-endian 16-bit
 * units, and plain strings map one char to one byte. BinSplit and BinCompose work around EncodeGSM
 * in opposite directions: they count the header's length in 7-bit septets so packed text starts
 * after it, and BinCompose returns through CharNo the length value the message field needs.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal static class ExtractSM
	{
		/// <summary>
		/// Reads byte pairs high byte first, so {0x12,0x34} gives the char 0x1234; an odd trailing
		/// byte is dropped and null gives an empty string.
		/// </summary>
		private static string BigEndianToWideString(byte[] ba)
		{
			int UpperBound;
			char UniChar;
			string ws;
			UpperBound=((ba != null ? ba.Length : 0)/2)-1;
			ws="";
			for(int i=0;i<=UpperBound;i++)//Decode to widestring in Big-Endian order
			{
				UniChar=(char)ba[i*2+1];
				UniChar=(char)(UniChar+(ba[i*2]<<8));
				ws+= new String(UniChar,1);
			}
			return ws;
		}
		private static byte[] WideStringToBigEndian(string ws)
		{
			int UpperBound = (ws != null? ws.Length:0)-1;//Dynamic string: can contain 0 chars
			char UniChar;
			byte[] ba=null;
			Utils.SetLength(ref ba,(UpperBound+1)*2);
			for(int i=0;i<=UpperBound;i++)//Encode to big-endian byte array from widestring
			{
				UniChar=ws[i];
				// High byte first, mirroring BigEndianToWideString, so 'A' (0x0041) becomes 00 41.
				ba[i*2]=(byte)(UniChar>>8);
				ba[i*2+1]=(byte)UniChar;
			}
			return ba;
		}
		public static string HexStrToWideString(string hs)
		{
			return ExtractSM.BigEndianToWideString(ExtractSM.HexStrToBin(hs));
		}
		public static string WideStringToHexStr(string ws)
		{
			return ExtractSM.BinToHexStr(ExtractSM.WideStringToBigEndian(ws));
		}
		public static string BinToWideString(byte[] ba)
		{
			return ExtractSM.BigEndianToWideString(ba);
		}
		public static byte[] WideStringToBin(string ws)
		{
			return ExtractSM.WideStringToBigEndian(ws);
		}
		public static string StrToHexStr(string s)
		{
			string hs;
			int UpperBound = (s != null? s.Length:0)-1;//Dynamic string: can contain 0 chars
			hs="";
			for(int i=0;i<=UpperBound;i++)
			{
				hs=hs+Utils.IntToHex(s[i],2);
			}
			return hs;
		}
		/// <summary>
		/// Each two-digit pair becomes one char with that code; a trailing odd digit is dropped,
		/// and 0 is passed as the fallback for a pair that does not parse.
		/// </summary>
		public static string HexStrToStr(string hs)
		{
			string s;
			int UpperBound = (hs != null? hs.Length:0)/2;//Dynamic string: can contain 0 chars
			s="";
			for(int i=1;i<=UpperBound;i++)
			{
                s = s + new String((char)Utils.HexToIntDef(hs.Substring(i * 2 - 2, 2), 0), 1);
			}
			return s;
		}
		public static byte[] HexStrToBin(string hs)
		{
			byte[] bin=null;
			int UpperBound = (hs != null? hs.Length:0)/2;//Dynamic string: can contain 0 chars
			Utils.SetLength(ref bin,0);
			for(int i=1;i<=UpperBound;i++)
			{
				Utils.SetLength(ref bin,bin.Length+1);
				bin[i-1]=(byte)Utils.HexToIntDef(hs.Substring((i-1)*2,2),0);
			}
			return bin;
		}
		public static string BinToHexStr(byte[] bs)
		{
			string hs=null;
			int UpperBound = (bs != null? bs.Length:0) - 1;//Dynamic array: can contain 0 bytes
			Utils.SetLength(ref hs,0);
			for(int i=0;i<=UpperBound;i++)
			{
				hs=hs+Utils.IntToHex(bs[i],2);
			}
			return hs;
		}
		/// <summary>
		/// Maps each byte to the char with the same code, while StrToBin encodes through code page
		/// 1252, so a round trip keeps a byte only where that page maps it to the same code.
		/// </summary>
		public static string BinToStr(byte[] bs)
		{
			string s;
			int UpperBound = (bs != null? bs.Length:0) - 1;//Dynamic array: can contain 0 bytes
			s="";
			for(int i=0;i<=UpperBound;i++)
			{
                s = s + new String((char)bs[i], 1);
			}
			return s;
		}
		public static byte[] StrToBin(string s)
		{
            return Encoding.GetEncoding(1252).GetBytes(s);
		}
		/// <summary>
		/// SMUDH is written only when HeaderPresent; CharNo is the septet count to unpack and must
		/// include the header's septets.
		/// </summary>
		public static void BinSplit(byte[] SMInput,bool Packed7bit,bool HeaderPresent,int CharNo,ref byte[] SMUDH,ref byte[] SM)
		{
			int UDHLength;
			int UDHBitLength;
			string s;
			SM=ExtractSM.StrToBin("");
			int InputLength = SMInput != null? SMInput.Length:0;
			if(InputLength==0)
				return;
			if(HeaderPresent)
			{
				// The first byte counts the bytes after it, so the header is that value plus one,
				// clamped to the input length.
				UDHLength=Math.Min(SMInput[0]+1,InputLength);
				Utils.SetLength(ref SMUDH,UDHLength);
				Array.Copy(SMInput,0,SMUDH,0,UDHLength);
			}
			else
				UDHLength=0;
			if(Packed7bit)
			{
				// Header bits are rounded up to whole septets: a 6-byte header is 48 bits, 48/7 =
				// 6 remainder 6, so 7 septets are removed from the unpacked text.
				if((UDHLength*8)%7==0)
					UDHBitLength=(UDHLength*8)/7;
				else
					UDHBitLength=((UDHLength*8)/7)+1;
				// Unpacks the whole input, header included, and then drops the header's septets
				// from the front of the text.
				s=EncodeGSM.UnpackFromGSM(SMInput,CharNo,TGSMAlphabet.gsmaExtended);
				s=s.Remove(0,Math.Min(UDHBitLength,s.Length));
				Utils.SetLength(ref SM,(s != null? s.Length:0));
				SM=ExtractSM.StrToBin(s.Substring(0,(s != null? s.Length:0)));
			}
			else
			{
				Utils.SetLength(ref SM,InputLength - UDHLength);
				Array.Copy(SMInput,UDHLength,SM,0,InputLength - UDHLength);
			}
		}
		//---------------------------------------------------------------------------
		public static byte[] BinCompose(byte[] SMUDH,byte[] SM,bool PackTo7bit,ref int CharNo)
		{
			byte[] SMComposed=null;
			int UDHLength=(SMUDH != null? SMUDH.Length:0);
			int SMLength=(SM != null? SM.Length:0);
			int UDHBitLength;
			int NullFillBits;
			string s=null;
			byte[] packed=null;
			Utils.SetLength(ref SMComposed,UDHLength);
			for(int i=0;i<UDHLength;i++)
				SMComposed[i]=SMUDH[i];
			if(PackTo7bit)
			{
				//SM Is not converted to string by  StrToBin so I must do it manually here.
				Utils.SetLength(ref s,SMLength);
				s="";
				for(int i=0;i<SMLength;i++)
					s+= new String((char)SM[i],1);
				if(UDHLength*8%7==0)
				{
					NullFillBits=0;
					UDHBitLength=(UDHLength*8/7);
				}
				else
				{
					// Fill bits pad the header to a septet boundary: for a 6-byte header (48+7)%7
					// = 6, giving 1 fill bit, and (48+7)/7 = 7 septets, that is 49 bits.
					NullFillBits=7-(UDHLength*8+7)%7;
					UDHBitLength=(UDHLength*8+7)/7;
				}
				packed=EncodeGSM.PackToGSM(s,ref CharNo,NullFillBits,TGSMAlphabet.gsmaExtended);
				// Adds the header's septets to the count PackToGSM returns through CharNo, giving
				// the total septet length.
				CharNo=CharNo+UDHBitLength;
				Utils.SetLength(ref SMComposed,UDHLength+(packed != null? packed.Length:0));
				for(int i=0;i<(packed != null? packed.Length:0);i++)
					SMComposed[UDHLength+i]=packed[i];
			}
			else
			{
				Utils.SetLength(ref SMComposed,UDHLength+SMLength);
				for(int i=0;i<SMLength;i++)
					SMComposed[UDHLength+i]=SM[i];
				// For 8-bit data the length is counted in bytes, header included.
				CharNo=SMComposed.Length;
			}
			return SMComposed;
		}
	}
}
