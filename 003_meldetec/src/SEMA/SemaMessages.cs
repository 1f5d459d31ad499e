using System;
using System.Text;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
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
		internal const int HEADERSIZE=10;
		protected internal DateTime TimeStrToDateTime(string ATimeStr)
		{
			TSMSCmessageSEMA thiss=this;
			try
			{
				if(ATimeStr=="")
					return DateTime.MinValue;
				else
					return new System.DateTime(
						2000+z(1,ATimeStr),
						(int)z(3,ATimeStr),
						(int)z(5,ATimeStr),
						(int)z(7,ATimeStr),
						(int)z(9,ATimeStr),
						(int)z(11,ATimeStr),0);
			}
			catch
			{
				return DateTime.MinValue;
			}
		}
		protected internal void AddHeader(int OpRef,byte MessageType,byte Operation,ushort DataSize)
		{
			TSMSCmessageSEMA thiss=this;
			base.AddLongWord((uint)OpRef);
			thiss.AddByte(MessageType);
			thiss.AddByte(Operation);
			base.AddWord(0);
			base.AddWord(DataSize);
		}
		protected internal override int GetHeaderSize()
		{
			return HEADERSIZE;
		}
		protected internal override int GetMessageSize()
		{
			TSMSCmessageSEMA thiss=this;
			return thiss.GetHeaderSize()+thiss.GetHeader().DataSize;
		}
		protected internal override TReceiveMessageClassEnum GetMessageClass()
		{
			TSMSCmessageSEMA thiss=this;
			TReceiveMessageClassEnum Result;
			if(thiss.GetHeader().MessageType==1)
				Result=TReceiveMessageClassEnum.mtResponse;
			else
				Result=TReceiveMessageClassEnum.mtMessage;
			return Result;
		}
		protected internal override TReceiveMessageTypeEnum GetMessageType()
		{
			TSMSCmessageSEMA thiss=this;
			TReceiveMessageTypeEnum Result;
			if(thiss.GetMessageClass()==TReceiveMessageClassEnum.mtResponse)
			{
				switch(thiss.GetHeader().Operation)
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
				switch(thiss.GetHeader().Operation)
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
			TSMSCmessageSEMA thiss=this;
			return (uint)thiss.GetHeader().OpRef;
		}
		protected internal override int GetMessageID()
		{
			TSMSCmessageSEMA thiss=this;
			return (int)thiss.GetMessageOperationReference();
		}
		protected internal TMsgHeaderSEMA GetHeader()
		{
			TSMSCmessageSEMA thiss=this;
			int pos=0;
			TMsgHeaderSEMA Result=default(TMsgHeaderSEMA);
			Result.OpRef=(int)base.GetLongWord(ref pos);
			Result.MessageType=thiss.GetByte(ref pos);
			Result.Operation=thiss.GetByte(ref pos);
			base.GetWord(ref pos);
			Result.DataSize=GetWord(ref pos);
			return Result;
		}
		protected internal void EncodeLoginMsg(string UserIdentity,string Password)
		{
			TSMSCmessageSEMA thiss=this;
			Utils.SetLength(ref base.Contents,0);
			thiss.AddHeader(1,0,13,0);
			thiss.AddByte((byte)(UserIdentity != null? UserIdentity.Length:0));
			thiss.AddAnsiString(UserIdentity);
			thiss.AddAnsiString(Password);
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal void EncodeSubmitMsg(uint  OperationReference,string Destination,string Originator,int OTON,int ONPI,string Content,TEncodingEnum Encoding,string UserDataHeader,int Options)
		{
			byte[] CompoundSM=null;
			int DataSize=default(int),UDHeaderSize=default(int);
			byte DataCodingScheme=0;
			TSMSCmessageSEMA thiss=this;
			Utils.SetLength(ref base.Contents,0);
			thiss.AddHeader((int)OperationReference,0,0,0);//Code Submit opcode
			thiss.AddByte((byte)(Destination != null? Destination.Length:0));
			thiss.AddAnsiString(Destination);
			thiss.AddByte(2);
			thiss.AddLongWord(0);
			thiss.AddByte(1);
			thiss.AddByte((byte)((Originator != null?Originator.Length:0)+2));
			thiss.AddAnsiString(Utils.IntToHex(OTON+8,1));
			thiss.AddAnsiString(Utils.IntToHex(ONPI,1));
			thiss.AddAnsiString(Originator);
			thiss.AddByte(0);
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
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soDirectDisplay))
				DataCodingScheme=(byte)(DataCodingScheme | 0x10);
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soMessageClass0))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf0);
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soMessageClass1))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf1);
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soMessageClass2))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf2);
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soMessageClass3))
				DataCodingScheme=(byte)(DataCodingScheme | 0xf3);
			thiss.AddByte(DataCodingScheme);
			if(thiss.IsOptionSet(Options,TSubmitOptionEnum.soRequestStatusReport))
				thiss.AddByte(0x3f);
			else
				thiss.AddByte(0);
			thiss.AddByte(0);//ValidityPeriod hard-coded to none
			if(UserDataHeader!="")
				thiss.AddByte(2);
			else
				thiss.AddByte(0);
			byte[] UserHeader=ExtractSM.HexStrToBin(UserDataHeader);
			switch(Encoding)
			{
				case TEncodingEnum.et7BitText:
					CompoundSM=ExtractSM.StrToBin(EncodeGSM.UnicodeToSMSCEncoding(Content,16,meldetec.TGSMAlphabet.gsmaExtended));
					CompoundSM=ExtractSM.BinCompose(UserHeader,CompoundSM,true,ref DataSize);
					UDHeaderSize=CompoundSM != null? ((Array)CompoundSM).Length:0;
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
			thiss.AddByte((byte)DataSize);
			thiss.AddByte((byte)UDHeaderSize);
			thiss.AddByteDynArray(CompoundSM);
			base.AddWord(0);
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal void EncodeRequestDeliveryMsg(string Originator,int TON,int NPI)
		{
			TSMSCmessageSEMA thiss=this;
			Utils.SetLength(ref base.Contents,0);
			thiss.AddHeader(1,0,11,0);
			thiss.AddByte((byte)((Originator != null? Originator.Length:0)+2));
			thiss.AddAnsiString(Utils.IntToHex(TON+8,1));
			thiss.AddAnsiString(Utils.IntToHex(NPI,1));
			thiss.AddAnsiString(Originator);
			thiss.AddByte(1);
			thiss.AddByte(0);
			base.Contents[8]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[0]);
			base.Contents[9]=(byte)(BitConverter.GetBytes((base.Contents != null? base.Contents.Length:0)-HEADERSIZE)[1]);
		}
		protected internal override void EncodeResponseMsg(TSMSCmessage SMSCMsg)
		{
			TSMSCmessageSEMA thiss=this;
			int OpRef;
			int Operation;
			OpRef=((TSMSCmessageSEMA)SMSCMsg).GetHeader().OpRef;
			Operation=((TSMSCmessageSEMA)SMSCMsg).GetHeader().Operation;
			Utils.SetLength(ref base.Contents,0);
			thiss.AddHeader(OpRef,1,(byte)Operation,1);
			thiss.AddByte(0);
		}
		protected internal void DecodeReceiveMsg(ref string Destination,ref int DTON,ref int DNPI,ref string Originator,ref int OTON,ref int ONPI,ref string Content,ref TEncodingEnum Encoding,ref string UserDataHeader,ref DateTime TimeStamp)
		{
			TSMSCmessageSEMA thiss=this;
			byte DestinationAddressSize,OriginatorAddressSize,DataCodingScheme,UDHeading,UDHeaderSize,UserDataLength;
			int NextOffSet=default(int);
			byte[] UserData,SMUDH=null;
			NextOffSet=HEADERSIZE;
			DestinationAddressSize=thiss.GetByte(ref NextOffSet);
			DTON=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0)-8;
			DNPI=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0);
			Destination=thiss.GetAnsiString(ref NextOffSet,(int)DestinationAddressSize-2);
			NextOffSet=NextOffSet+4;//Protocol Id. and User data settings.
			OriginatorAddressSize=thiss.GetByte(ref NextOffSet);
			OTON=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0)-8;
			ONPI=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0);
			Originator=thiss.GetAnsiString(ref NextOffSet,(int)OriginatorAddressSize-2);
			DataCodingScheme=thiss.GetByte(ref NextOffSet);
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
			UDHeading=thiss.GetByte(ref NextOffSet);
			bool HeaderPresent=(bool)((byte)(UDHeading & 2)>0);
			UDHeaderSize=thiss.GetByte(ref  NextOffSet);
			UserDataLength=thiss.GetByte(ref  NextOffSet);
			UserData=thiss.GetByteDynArray(ref  NextOffSet,
				(int)UserDataLength);
			byte[] UserDataHdr=null;
			ExtractSM.BinSplit(UserData,Encoding==TEncodingEnum.et7BitText,
				HeaderPresent , (int)UDHeaderSize , ref  UserDataHdr , ref  UserData);
			UserDataHeader=ExtractSM.BinToHexStr(UserDataHdr);

			switch(Encoding)
			{
				case TEncodingEnum.et7BitText:
					Content=EncodeGSM.SMSCEncodingToUnicode(ExtractSM.BinToStr(UserData),16,meldetec.TGSMAlphabet.gsmaExtended);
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
			TSMSCmessageSEMA thiss=this;
			byte DestinationAddressSize,OriginatorAddressSize;
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			DestinationAddressSize=thiss.GetByte(ref NextOffSet);
			DTON=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0)-8;
			DNPI=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0);
			Destination=thiss.GetAnsiString(ref NextOffSet,(int)DestinationAddressSize-2);
			NextOffSet++;//Status
			NextOffSet+=4;//Message Reference
			MessageID=Utils.IntToStr((int)base.GetLongWord(ref NextOffSet));
			MessageTimeStamp=thiss.TimeStrToDateTime(thiss.GetAnsiString(ref NextOffSet,14));
			MessageStatus=thiss.GetByte(ref NextOffSet);
			TimeStamp=thiss.TimeStrToDateTime(thiss.GetAnsiString(ref NextOffSet,14));
			if(MessageStatus==1||MessageStatus==6)
				DeliveryFailureReason=thiss.GetByte(ref NextOffSet);
			else
				DeliveryFailureReason=-1;
			OriginatorAddressSize=thiss.GetByte(ref NextOffSet);
			OTON=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0)-8;
			ONPI=(int)Utils.HexToIntDef(thiss.GetAnsiString(ref NextOffSet,1),0);
			Originator=thiss.GetAnsiString(ref NextOffSet,(int)OriginatorAddressSize-2);
		}
		protected internal override void  DecodeRequestDeliveryRspMsg()
		{
			TSMSCmessageSEMA thiss=this;
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			SMSCresult=thiss.GetByte(ref NextOffSet);
		}
		protected internal override void DecodeSubmitRspMsg()
		{
			TSMSCmessageSEMA thiss=this;
			int NextOffSet=default(int);
			NextOffSet=HEADERSIZE;
			SMSCresult=thiss.GetByte(ref NextOffSet);
			if(SMSCresult==0)
			{
				this.FMessageID=Utils.IntToStr((int)base.GetLongWord(ref NextOffSet));
				FTimeStamp=thiss.TimeStrToDateTime(thiss.GetAnsiString(ref NextOffSet,14));
			}
			else
			{
				this.FMessageID="";
				FTimeStamp=DateTime.MinValue;
			}
		}
		protected internal TSMSCmessageSEMA(TTCPClient aTCPClient):base(aTCPClient)
		{}
		private ushort z(int pos,string ATimeStr)
		{
			return (ushort)Utils.StrToIntDef(Utils.Copy(ATimeStr,pos-1,2),0);
		}
	}
}
