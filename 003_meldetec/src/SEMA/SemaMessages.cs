/*
 * Builds and parses the binary frames of a message protocol on top of the Contents buffer of
 * TSMSCmessage. Every frame starts with a 10-byte header: a 4-byte operation reference, a type
 * byte (1 marks a response), an operation code, an unused word and the body length. Each encoder
 * clears Contents, writes the header with length 0, appends fields through the base Add methods
 * and then patches bytes 8 and 9 with the body length. Decoders walk the body from offset
 * HEADERSIZE with a running offset that each Get call advances. GetHeader re-reads the header from
 * Contents on every call, and GetMessageClass and GetMessageType use it to route incoming frames.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
	/// <summary>
	/// Header fields as GetHeader reads them; DataSize is the byte count after the 10-byte header.
	/// </summary>
	internal struct TMsgHeaderSEMA
	{
		internal int OpRef;
		internal byte MessageType;
		internal byte Operation;
		internal int Unused;
		internal int DataSize;
	}

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TSMSCmessageSEMA:TSMSCmessage
	{
		protected internal string FMessageID;
		protected internal DateTime FTimeStamp;
		/// <summary>
		/// 4 + 1 + 1 + 2 + 2 bytes, the sizes AddHeader writes.
		/// </summary>
		internal const int HEADERSIZE=10;
		/// <summary>
		/// Reads two-digit fields at 1-based positions 1, 3, 5, 7, 9 and 11 as year (added to
		/// 2000), month, day, hour, minute and second; empty input, or a value the DateTime
		/// constructor rejects such as month "00", yields DateTime.MinValue.
		/// </summary>
		protected internal DateTime TimeStrToDateTime(string ATimeStr)
		{
			try
			{
				if(ATimeStr=="")
					return DateTime.MinValue;
				else
					return new System.DateTime(
						2000+GetFromText(1,ATimeStr),
						GetFromText(3,ATimeStr),
						GetFromText(5,ATimeStr),
						GetFromText(7,ATimeStr),
						GetFromText(9,ATimeStr),
						GetFromText(11,ATimeStr),0);
			}
			catch
			{
				return DateTime.MinValue;
			}
		}
		protected internal void AddHeader(int OpRef,byte MessageType,byte Operation,ushort DataSize)
		{
			base.AddLongWord((uint)OpRef);
			AddByte(MessageType);
			AddByte(Operation);
			base.AddWord(0);
			base.AddWord(DataSize);
		}
		protected internal override int GetHeaderSize()
		{
			return HEADERSIZE;
		}
		protected internal override int GetMessageSize()
		{
			// Needs Contents to hold at least the header already, since GetHeader reads it from
			// there.
			return GetHeaderSize()+GetHeader().DataSize;
		}
		protected internal override TReceiveMessageClassEnum GetMessageClass()
		{
			TReceiveMessageClassEnum Result;
			if(GetHeader().MessageType==1)
				Result=TReceiveMessageClassEnum.mtResponse;
			else
				Result=TReceiveMessageClassEnum.mtMessage;
			return Result;
		}
		protected internal override TReceiveMessageTypeEnum GetMessageType()
		{
			// Responses map operation 0 to submit and 11 to request-delivery, the codes
			// EncodeSubmitMsg and EncodeRequestDeliveryMsg send; incoming messages map 4 to status
			// report and 9 to deliver; any other code is unknown.
			TReceiveMessageTypeEnum Result;
			if(GetMessageClass()==TReceiveMessageClassEnum.mtResponse)
			{
				switch(GetHeader().Operation)
				{
					case 0:
						Result=TReceiveMessageTypeEnum.mtSubmitRsp;
						break;
					case 11:
						Result=TReceiveMessageTypeEnum.mtRequestDeliveryRsp;
						break;
					default:
						Result=TReceiveMessageTypeEnum.mtUnknown;
						break;
				}
			}
			else
			{
				switch(GetHeader().Operation)
				{
					case 4:
						Result=TReceiveMessageTypeEnum.mtStatusReport;
						break;
					case 9:
						Result=TReceiveMessageTypeEnum.mtDeliver;
						break;
					default:
						Result=TReceiveMessageTypeEnum.mtUnknown;
						break;
				}
			}
			return Result;
		}
		protected internal uint GetMessageOperationReference()
		{
			return (uint)GetHeader().OpRef;
		}
		protected internal override int GetMessageID()
		{
			return (int)GetMessageOperationReference();
		}
		protected internal TMsgHeaderSEMA GetHeader()
		{
			// Starts at offset 0 on each call; the unused word is read only to move past it.
			int pos=0;
			TMsgHeaderSEMA Result=default(TMsgHeaderSEMA);
			Result.OpRef=(int)base.GetLongWord(ref pos);
			Result.MessageType=GetByte(ref pos);
			Result.Operation=GetByte(ref pos);
			base.GetWord(ref pos);
			Result.DataSize=GetWord(ref pos);
			return Result;
		}
		protected internal void EncodeLoginMsg(string UserIdentity,string Password)
		{
			Utils.SetLength(ref base.Contents,0);
			// Operation 13 with a fixed reference of 1; the size is patched at the end.
			AddHeader(1,0,13,0);
			// Only the identity carries a length byte, so the password fills the rest of the body.
			AddByte((byte)(UserIdentity != null? UserIdentity.Length:0));
			AddAnsiString(UserIdentity);
			AddAnsiString(Password);
			// Bytes 8 and 9 get the first two bytes BitConverter returns for the body length,
			// which on a little-endian host are its low and high bytes.
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal void EncodeSubmitMsg(uint  OperationReference,string Destination,string Originator,int OTON,int ONPI,string Content,TEncodingEnum Encoding,string UserDataHeader,int Options)
		{
			byte[] CompoundSM=null;
			int DataSize=default(int),UDHeaderSize=default(int);
			byte DataCodingScheme=0;
			Utils.SetLength(ref base.Contents,0);
			AddHeader((int)OperationReference,0,0,0);//Code Submit opcode
			AddByte((byte)(Destination != null? Destination.Length:0));
			AddAnsiString(Destination);
			AddByte(2);
			AddLongWord(0);
			AddByte(1);
			// The address length counts the TON and NPI hex digits written before the number,
			// hence +2.
			AddByte((byte)((Originator != null?Originator.Length:0)+2));
			// TON is sent offset by 8 as one hex digit, so TON 1 goes out as "9"; the decoders
			// subtract the 8 again.
			AddAnsiString(Utils.IntToHex(OTON+8,1));
			AddAnsiString(Utils.IntToHex(ONPI,1));
			AddAnsiString(Originator);
			AddByte(0);
			// Base data coding value for each encoding; the option flags below are OR-ed onto it.
			switch(Encoding)
			{
				case TEncodingEnum.et7BitText:
					DataCodingScheme=0;
					break;
				case TEncodingEnum.et8BitHexadecimal:
					DataCodingScheme=4;
					break;
				case TEncodingEnum.etUCS2Text:
					DataCodingScheme=8;
					break;
				case TEncodingEnum.etVCard:
					DataCodingScheme=3;
					break;
				case TEncodingEnum.etVCalendar:
					DataCodingScheme=6;
					break;
				case TEncodingEnum.etVBookmark:
					DataCodingScheme=7;
					break;
				case TEncodingEnum.etWAPPushOrMMS:
					DataCodingScheme=245;
					break;
			}
			if(IsOptionSet(Options,TSubmitOptionEnum.soDirectDisplay))
				DataCodingScheme=(byte)(DataCodingScheme | 0x10);
			if(IsOptionSet(Options,TSubmitOptionEnum.soMessageClass0))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf0);
			if(IsOptionSet(Options,TSubmitOptionEnum.soMessageClass1))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf1);
			if(IsOptionSet(Options,TSubmitOptionEnum.soMessageClass2))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf2);
			if(IsOptionSet(Options,TSubmitOptionEnum.soMessageClass3))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf3);
			AddByte(DataCodingScheme);
			if(IsOptionSet(Options,TSubmitOptionEnum.soRequestStatusReport))
				AddByte(0x3f);
			else
				AddByte(0);
			AddByte(0);//ValidityPeriod hard-coded to none
			// 2 flags a user data header, the same bit DecodeReceiveMsg tests.
			if(UserDataHeader!="")
				AddByte(2);
			else
				AddByte(0);
			byte[] UserHeader=ExtractSM.HexStrToBin(UserDataHeader);
			switch(Encoding)
			{
				// For 7-bit text DataSize ends as the septet count from BinCompose and
				// UDHeaderSize as the packed byte length; for the other encodings both are the
				// byte count.
				case TEncodingEnum.et7BitText:
					CompoundSM=ExtractSM.StrToBin(EncodeGSM.UnicodeToSMSCEncoding(Content,EncodeGSM.CENC_DEF_GSM,meldetec.TGSMAlphabet.gsmaExtended));
					CompoundSM=ExtractSM.BinCompose(UserHeader,CompoundSM,true,ref DataSize);
					UDHeaderSize=CompoundSM != null? CompoundSM.Length:0;
					break;
				case TEncodingEnum.et8BitHexadecimal:
				case TEncodingEnum.etWAPPushOrMMS:
				case TEncodingEnum.etVCard:
				case TEncodingEnum.etVCalendar:
				case TEncodingEnum.etVBookmark:
					CompoundSM=ExtractSM.HexStrToBin(Content);
					CompoundSM=ExtractSM.BinCompose(UserHeader,CompoundSM,false,ref DataSize);
					UDHeaderSize=DataSize;
					break;
				case TEncodingEnum.etUCS2Text:
					CompoundSM=ExtractSM.WideStringToBin(Content);
					CompoundSM=ExtractSM.BinCompose(UserHeader,CompoundSM,false,ref DataSize);
					UDHeaderSize=DataSize;
					break;
			}
			// Septet or byte count first, then the byte length, the order DecodeReceiveMsg reads
			// them back in.
			AddByte((byte)DataSize);
			AddByte((byte)UDHeaderSize);
			AddByteDynArray(CompoundSM);
			// The closing zero word is appended before the patch, so it is counted in the body
			// length.
			base.AddWord(0);
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal void EncodeRequestDeliveryMsg(string Originator,int TON,int NPI)
		{
			Utils.SetLength(ref base.Contents,0);
			AddHeader(1,0,11,0);
			// Same TON/NPI digit layout as the submit originator.
			AddByte((byte)((Originator != null? Originator.Length:0)+2));
			AddAnsiString(Utils.IntToHex(TON+8,1));
			AddAnsiString(Utils.IntToHex(NPI,1));
			AddAnsiString(Originator);
			AddByte(1);
			AddByte(0);
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal override void EncodeResponseMsg(TSMSCmessage SMSCMsg)
		{
			int OpRef;
			int Operation;
			// The reply echoes the received reference and operation, uses type 1 so
			// GetMessageClass sees a response, and carries a one-byte body of 0.
			OpRef=((TSMSCmessageSEMA)SMSCMsg).GetHeader().OpRef;
			Operation=((TSMSCmessageSEMA)SMSCMsg).GetHeader().Operation;
			Utils.SetLength(ref base.Contents,0);
			AddHeader(OpRef,1,(byte)Operation,1);
			AddByte(0);
		}
		protected internal void DecodeReceiveMsg(ref string Destination,ref int DTON,ref int DNPI,ref string Originator,ref int OTON,ref int ONPI,ref string Content,ref TEncodingEnum Encoding,ref string UserDataHeader,ref DateTime TimeStamp)
		{
			byte DestinationAddressSize,OriginatorAddressSize,DataCodingScheme,UDHeading,UDHeaderSize,UserDataLength;
			int NextOffSet=default(int);
			byte[] UserData,SMUDH=null;
			NextOffSet=HEADERSIZE;
			DestinationAddressSize=GetByte(ref NextOffSet);
			// The address size includes the two digits, so the number text is size - 2 chars; TON
			// comes back by removing the 8 that EncodeSubmitMsg adds.
			DTON=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0)-8;
			DNPI=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0);
			Destination=GetAnsiString(ref NextOffSet,(int)DestinationAddressSize-2);
			NextOffSet=NextOffSet+4;//Protocol Id. and User data settings.
			OriginatorAddressSize=GetByte(ref NextOffSet);
			OTON=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0)-8;
			ONPI=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0);
			Originator=GetAnsiString(ref NextOffSet,(int)OriginatorAddressSize-2);
			DataCodingScheme=GetByte(ref NextOffSet);
			// Bits 2-3 of the coding value pick the alphabet: 8 gives (8>>2)&3 = 2, UCS2; 4 gives
			// 1, 8-bit; 0 and 3 give 7-bit.
			switch((DataCodingScheme >> 2)&3)
			{
				case 0:
					Encoding=TEncodingEnum.et7BitText;break;
				case 1:
					Encoding=TEncodingEnum.et8BitHexadecimal;break;
				case 2:
					Encoding=TEncodingEnum.etUCS2Text;break;
				default:
					Encoding=TEncodingEnum.et7BitText;break;
			}
			NextOffSet++;
			UDHeading=GetByte(ref NextOffSet);
			bool HeaderPresent=(UDHeading & 2)>0;
			// The first count byte is passed to BinSplit as the character count and the second
			// sets how many bytes to read, the same order EncodeSubmitMsg writes them in.
			UDHeaderSize=GetByte(ref  NextOffSet);
			UserDataLength=GetByte(ref  NextOffSet);
			UserData=GetByteDynArray(ref  NextOffSet,
				(int)UserDataLength);
			byte[] UserDataHdr=null;
			// Only 7-bit text is unpacked from septets; the other encodings are split at the
			// header's byte length.
			ExtractSM.BinSplit(UserData,Encoding==TEncodingEnum.et7BitText,
				HeaderPresent , (int)UDHeaderSize , ref  UserDataHdr , ref  UserData);
			UserDataHeader=ExtractSM.BinToHexStr(UserDataHdr);

			switch(Encoding)
			{
				case TEncodingEnum.et7BitText:
					Content=EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(UserData),EncodeGSM.CENC_DEF_GSM,meldetec.TGSMAlphabet.gsmaExtended);
					break;
				case TEncodingEnum.et8BitHexadecimal:
					Content=ExtractSM.BinToHexStr(UserData);
					break;
				case TEncodingEnum.etUCS2Text:
					Content=ExtractSM.BinToWideString(UserData);
					break;
			}
		}
		protected internal void DecodeStatusReportMsg(ref string MessageID,ref DateTime MessageTimeStamp,ref string Destination,ref int DTON,ref int DNPI,ref string Originator,ref int OTON,ref int ONPI,ref int MessageStatus,ref int DeliveryFailureReason, ref DateTime TimeStamp)
		{
			byte DestinationAddressSize,OriginatorAddressSize;
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			DestinationAddressSize=GetByte(ref NextOffSet);
			DTON=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0)-8;
			DNPI=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0);
			Destination=GetAnsiString(ref NextOffSet,(int)DestinationAddressSize-2);
			NextOffSet++;//Status
			NextOffSet+=4;//Message Reference
			// The message ID is the 4-byte value written as decimal text.
			MessageID=Utils.IntToStr((int)base.GetLongWord(ref NextOffSet));
			// The time fields are 14 chars long, but TimeStrToDateTime reads only the first 12.
			MessageTimeStamp=TimeStrToDateTime(GetAnsiString(ref NextOffSet,14));
			MessageStatus=GetByte(ref NextOffSet);
			TimeStamp=TimeStrToDateTime(GetAnsiString(ref NextOffSet,14));
			// A failure reason byte follows only for status 1 or 6; otherwise -1 is reported and
			// no byte is read, so the originator address starts right after the timestamp.
			if(MessageStatus==1||MessageStatus==6)
				DeliveryFailureReason=GetByte(ref NextOffSet);
			else
				DeliveryFailureReason=-1;
			OriginatorAddressSize=GetByte(ref NextOffSet);
			OTON=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0)-8;
			ONPI=(int)Utils.HexToIntDef(GetAnsiString(ref NextOffSet,1),0);
			Originator=GetAnsiString(ref NextOffSet,(int)OriginatorAddressSize-2);
		}
		protected internal override void  DecodeRequestDeliveryRspMsg()
		{
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			SMSCresult=GetByte(ref NextOffSet);
		}
		protected internal override void DecodeSubmitRspMsg()
		{
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			SMSCresult=GetByte(ref NextOffSet);
			// Result 0 is followed by a 4-byte message ID and a 14-char timestamp; any other
			// result sets the ID to empty and the time to MinValue.
			if(SMSCresult==0)
			{
				this.FMessageID=Utils.IntToStr((int)base.GetLongWord(ref NextOffSet));
				FTimeStamp=TimeStrToDateTime(GetAnsiString(ref NextOffSet,14));
			}
			else
			{
				this.FMessageID="";
				FTimeStamp=DateTime.MinValue;
			}
		}
		protected internal TSMSCmessageSEMA(TTCPClient aTCPClient):base(aTCPClient)
		{}
		/// <summary>
		/// pos is 1-based, so pos-1 is passed as the start; a pair that does not parse becomes 0.
		/// </summary>
		private ushort GetFromText(int pos,string ATimeStr)
		{
			return (ushort)Utils.StrToIntDef(Utils.Copy(ATimeStr,pos-1,2),0);
		}
	}
}
