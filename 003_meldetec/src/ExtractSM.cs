using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal static class ExtractSM
	{
		private static string BigEndianToWideString(byte[] ba)
		{
			int UpperBound;
			char UniChar;
			string ExtractSM_BigEndianToWideString_result;
			string ws;
			byte[] _ba = ba;
			int _ba_DimSize = System.Convert.ToInt32( ba != null ? _ba.Length : 0);
			UpperBound=(_ba_DimSize/2)-1;
			ws="";
			int CounterUpper_i=UpperBound;
			for(int i=0;i<=CounterUpper_i;i++)//Decode to widestring in Big-Endian order
			{
				UniChar=(char)(byte)ba[i*2+1];
				UniChar=(char)((char)UniChar+(((byte)(ba[i*2]))<<8));
				ws+= new String((char)UniChar,1);
			}
			ExtractSM_BigEndianToWideString_result=ws;
			return ExtractSM_BigEndianToWideString_result;
		}
		private static byte[] WideStringToBigEndian(string ws)
		{
			byte[] ExtractSM_WideStringToBigEndian_result;
			string _ws = ws;
			int _ws_UpperBound = System.Convert.ToInt32((_ws != null? _ws.Length:0)-1);//Dynamic string: can contain 0 chars
			int i;
			char UniChar;
			byte[] ba=null;
			Utils.SetLength(ref ba,(_ws_UpperBound+1)*2);
			_ws = ws;
			_ws_UpperBound = System.Convert.ToInt32((_ws != null? _ws.Length:0)-1);//Dynamic string: can contain 0 chars
			int CounterUpper_i=_ws_UpperBound;
			for(int i0=0;i0<=CounterUpper_i;i0++)//Encode to big-endian byte array from widestring
			{
				UniChar=(char)ws[i0];
				ba[i0*2]=(byte)((uint)UniChar>>8);
				ba[i0*2+1]=(byte)UniChar;
			}
			ExtractSM_WideStringToBigEndian_result=ba;
			return ExtractSM_WideStringToBigEndian_result;
		}
		public static string HexStrToWideString(string hs)
		{
			string ExtractSM_HexStrToWideString_result;
			ExtractSM_HexStrToWideString_result=ExtractSM.BigEndianToWideString(ExtractSM.HexStrToBin(hs));
			return ExtractSM_HexStrToWideString_result;
		}
		public static string WideStringToHexStr(string ws)
		{
			string ExtractSM_WideStringToHexStr_result;
			ExtractSM_WideStringToHexStr_result=ExtractSM.BinToHexStr(ExtractSM.WideStringToBigEndian(ws));
			return ExtractSM_WideStringToHexStr_result;
		}
		public static string BinToWideString(byte[] ba)
		{
			string ExtractSM_BinToWideString_result;
			ExtractSM_BinToWideString_result=ExtractSM.BigEndianToWideString(ba);
			return ExtractSM_BinToWideString_result;
		}
		public static byte[] WideStringToBin(string ws)
		{
			byte[] ExtractSM_WideStringToBin_result;
			ExtractSM_WideStringToBin_result=ExtractSM.WideStringToBigEndian(ws);
			return ExtractSM_WideStringToBin_result;
		}
		public static string StrToHexStr(string s)
		{
			int i;
			string hs;
			string _s = s;
			int _s_UpperBound = System.Convert.ToInt32((_s != null? _s.Length:0)-1);//Dynamic string: can contain 0 chars
			hs="";
			int CounterUpper_i=_s_UpperBound;
			for(int i0=0;i0<=CounterUpper_i;i0++)
			{
				hs=hs+Utils.IntToHex((int)s[i0],2);
			}
			return hs;
		}
		public static string HexStrToStr(string hs)
		{
			string ExtractSM_HexStrToStr_result;
			int i;
			string s;
			string _hs = hs;
			int _hs_UpperBound = System.Convert.ToInt32((_hs != null? _hs.Length:0)/2);//Dynamic string: can contain 0 chars
			s="";
			int CounterUpper_i=_hs_UpperBound;
			for(int i0=1;i0<=CounterUpper_i;i0++)
			{
                s = s + new String((char)((ushort)Utils.HexToIntDef(hs.Substring(i0 * 2 - 2, 2), 0)), 1);
			}
			ExtractSM_HexStrToStr_result=s;
			return ExtractSM_HexStrToStr_result;
		}
		public static byte[] HexStrToBin(string hs)
		{
			byte[] ExtractSM_HexStrToBin_result=null;
			string _hs = hs;
			int _hs_UpperBound = System.Convert.ToInt32((_hs != null? _hs.Length:0)/2);//Dynamic string: can contain 0 chars
			int i;
			Utils.SetLength(ref ExtractSM_HexStrToBin_result,0);
			int CounterUpper_i=_hs_UpperBound;
			for(int i0=1;i0<=CounterUpper_i;i0++)
			{
				byte[] _ExtractSM_HexStrToBin_result = ExtractSM_HexStrToBin_result;
				int _ExtractSM_HexStrToBin_result_DimSize = System.Convert.ToInt32( _ExtractSM_HexStrToBin_result != null? _ExtractSM_HexStrToBin_result.Length:0);
				Utils.SetLength(ref ExtractSM_HexStrToBin_result,_ExtractSM_HexStrToBin_result_DimSize+1);
				ExtractSM_HexStrToBin_result[i0-1]=(byte)(byte)Utils.HexToIntDef(hs.Substring((i0-1)*2,2),0);
			}
			return ExtractSM_HexStrToBin_result;
		}
		public static string BinToHexStr(byte[] bs)
		{
			string ExtractSM_BinToHexStr_result=null;
			int i;
			byte[] _bs = bs;
			int _bs_UpperBound = System.Convert.ToInt32((_bs != null? _bs.Length:0) - 1);//Dynamic array: can contain 0 bytes
			Utils.SetLength(ref ExtractSM_BinToHexStr_result,0);
			int CounterUpper_i=_bs_UpperBound;
			for(int i0=0;i0<=CounterUpper_i;i0++)
			{
				ExtractSM_BinToHexStr_result=ExtractSM_BinToHexStr_result+Utils.IntToHex((int)bs[i0],2);
			}
			return ExtractSM_BinToHexStr_result;
		}
		public static string BinToStr(byte[] bs)
		{
			string ExtractSM_BinToStr_result;
			int i;
			string s;
			byte[] _bs = bs;
			int _bs_UpperBound = System.Convert.ToInt32( (bs != null? _bs.Length:0) - 1);//Dynamic array: can contain 0 bytes
			s="";
			int CounterUpper_i=_bs_UpperBound;
			for(int i0=0;i0<=CounterUpper_i;i0++)
			{
                s = s + new String((char)((ushort)bs[i0]), 1);
			}
			ExtractSM_BinToStr_result=s;
			return ExtractSM_BinToStr_result;
		}
		public static byte[] StrToBin(string s)
		{
            return Encoding.GetEncoding(1252).GetBytes(s);
		}
		public static void BinSplit(byte[] SMInput,bool Packed7bit,bool HeaderPresent,int CharNo,ref byte[] SMUDH,ref byte[] SM)
		{
			int UDHLength;
			int UDHBitLength;
			string s;
			SM=ExtractSM.StrToBin("");
			byte[] _SMInput = SMInput;
			int _SMInput_DimSize = System.Convert.ToInt32((_SMInput != null? _SMInput.Length:0));
			if(_SMInput_DimSize==0)
				return;
			if((bool)HeaderPresent)
			{
				UDHLength=Math.Min(SMInput[0]+1,_SMInput_DimSize);
				Utils.SetLength(ref SMUDH,UDHLength);
				Array.Copy(SMInput,0,SMUDH,0,UDHLength);
			}
			else
				UDHLength=0;
			if((bool)Packed7bit)
			{
				if((UDHLength*8)%7==0)
					UDHBitLength=(UDHLength*8)/7;
				else
					UDHBitLength=((UDHLength*8)/7)+1;
				s=EncodeGSM.UnpackFromGSM(SMInput,CharNo,TGSMAlphabet.gsmaExtended);
				s=s.Remove(0,Math.Min(UDHBitLength,s.Length));
				Utils.SetLength(ref SM,(s != null? s.Length:0));
				SM=ExtractSM.StrToBin(s.Substring(0,(s != null? s.Length:0)));
			}
			else
			{
				Utils.SetLength(ref SM,(SMInput != null? ((Array)SMInput).Length:0) - UDHLength);
				Array.Copy(SMInput,UDHLength,SM,0,(SMInput != null? ((Array)SMInput).Length:0) - UDHLength);
			}
		}
		//---------------------------------------------------------------------------
		public static byte[] BinCompose(byte[] SMUDH,byte[] SM,bool PackTo7bit,ref int CharNo)
		{
			byte[] SMComposed=null;
			int i;
			int UDHLength=(SMUDH != null? ((Array)SMUDH).Length:0);
			int UDHBitLength;
			int NullFillBits;
			string s=null;
			byte[] tmp=null;
			Utils.SetLength(ref SMComposed,UDHLength);
			int CounterUpper_i=UDHLength-1;
			for(int i0=0;i0<=CounterUpper_i;i0++)
				SMComposed[i0]=SMUDH[i0];
			if((bool)PackTo7bit)
			{
				//SM Is not converted to string by  StrToBin so I must do it manually here.
				Utils.SetLength(ref s,(SM != null? ((Array)SM).Length:0));
				s="";
				int Counter2_Upper_i=(SM != null? ((Array)SM).Length:0) - 1;
				for(int i1=0;i1<=Counter2_Upper_i;i1++)
					s+= new String((char)SM[i1],1);
				if((int)UDHLength*8%7==0)
				{
					NullFillBits=0;
					UDHBitLength=((int)UDHLength*8/7);
				}
				else
				{
					NullFillBits=7-((int)UDHLength*8+7)%7;
					UDHBitLength=((int)UDHLength*8+7)/7;
				}
				tmp=EncodeGSM.PackToGSM(s,ref CharNo,NullFillBits,TGSMAlphabet.gsmaExtended);
				CharNo=CharNo+UDHBitLength;
				Utils.SetLength(ref SMComposed,UDHLength+(tmp != null? ((Array)tmp).Length:0));
				int CounterUpper_i0=(tmp != null? ((Array)tmp).Length:0) - 1;
				for(int i2=0;i2<=CounterUpper_i0;i2++)
					SMComposed[UDHLength+i2]=tmp[i2];
			}
			else
			{
				Utils.SetLength(ref SMComposed,UDHLength+(SM != null? ((Array)SM).Length:0));
				int CounterUpper_i1=(SM != null? ((Array)SM).Length:0) - 1;
				for(int i3=0;i3<=CounterUpper_i1;i3++)
					SMComposed[UDHLength+i3]=SM[i3];
				CharNo=(int)(SMComposed != null ? ((Array)SMComposed).Length:0);
			}
			return SMComposed;
		}
	}
}
