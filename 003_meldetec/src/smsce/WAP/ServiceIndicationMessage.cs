/*
 * Builds a WAP Service Indication push as hex text and splits it into message parts. The
 * constructor stores the link, title and id and calls ToParts. ToParts puts a push header in front
 * of the WBXML document from ToWBXML and IndicationToWBXML, then stores it as one part, or as
 * several numbered parts when the hex text is long. Parts exposes the result through
 * GetMessageParts.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace smsce.WAP
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[Guid("B246B127-C217-48f4-8388-5F72950F40B0")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ServiceIndicationMessage : smsce.EncodedMessage, IServiceIndicationMessage
	{
		public smsce.MessagePart[] Parts 
		{
			get
			{
				return GetMessageParts();
			}
		}

		private string FHREF;
		public string HREF{get{return FHREF;}}
		private string FTitle;
		public string Title{get{return FTitle;}}
		private string FSIID;
		public string SIID{get{return FSIID;}}
		private string ToWBXML()
		{
			StringBuilder WBXML=new StringBuilder();
			WBXML.Append("02"+ //WBXML 1.x
				"056a"+ //SI 1.0 public identifier, UTF-8 charset
				"0045"); //empty string table, <si>
			WBXML.Append(IndicationToWBXML());
			WBXML.Append("01");
			return WBXML.ToString();
		}

		/// <summary>
		/// Strings are written inline as 03, their UTF-8 bytes in hex, then a 00 terminator; si-id
		/// and href are left out when null or empty, while the title is always written, as empty
		/// text when null.
		/// </summary>
		private string IndicationToWBXML()
		{
			StringBuilder WBXML=new StringBuilder();
			WBXML.Append("c6"); //<indication
			if(FSIID!=null&&FSIID.Length>0)
			{
				WBXML.Append("11");//<indication si-id
				WBXML.Append("03"); //STR
				try
				{WBXML.Append(HexDump(System.Text.Encoding.UTF8.GetBytes(FSIID)));}
				catch
				{WBXML.Append(HexDump(System.Text.Encoding.ASCII.GetBytes(FSIID)));}
				WBXML.Append("00");//'\0'	STR
			}
			if(FHREF!=null&&FHREF.Length>0)
			{
				string Href=FHREF;
				if(Href.StartsWith("http://www."))
				{
					//http://www.
					WBXML.Append("0d");
					Href=Href.Substring(11);
				}
				else if(Href.StartsWith("https://www."))
				{
					//https://www.
					WBXML.Append("0f");
					Href=Href.Substring(12);
				}
				else if(Href.StartsWith("http://"))
				{
					//http://
					WBXML.Append("0c");
					Href=Href.Substring(7);
				}
				else if(Href.StartsWith("https://"))
				{
					//https://
					WBXML.Append("0e");
					Href=Href.Substring(8);
				}
				else
					WBXML.Append("0b");//href with no known prefix
				WBXML.Append("03"); //STR
				try
				{WBXML.Append(HexDump(System.Text.Encoding.UTF8.GetBytes(Href)));}
				catch
				{WBXML.Append(HexDump(System.Text.Encoding.ASCII.GetBytes(Href)));}
				WBXML.Append("00");//'\0'	STR
			}
			WBXML.Append("08");//action="signal-high"
			WBXML.Append("01");//END of attributes
			WBXML.Append("03");//STR
			byte[] Title;
			try
			{Title=System.Text.Encoding.UTF8.GetBytes(this.Title ?? "");}
			catch
			{Title=System.Text.Encoding.Default.GetBytes(this.Title ?? "");}
			WBXML.Append(HexDump(Title));
			WBXML.Append("00");//'\0'
			WBXML.Append("01"); //</indication>
			return WBXML.ToString();
		}

		protected internal ServiceIndicationMessage(smsce.SMSCencoder Owner, string aHREF, string aTitle, string aSIID):base(Owner)
		{
			this.FHREF=aHREF;
			this.FTitle=aTitle;
			this.FSIID=aSIID;
			this.ToParts();
		}

		protected internal override void ToParts()
		{
			this.FParts.Clear();
			// UDHI part
			string UDH="05040b8423f0";
			// Data part
			StringBuilder Data=new StringBuilder();
			Data.Append("900601ae");//WSP push PDU header
			Data.Append(ToWBXML());
			//Here partitioning must occur
			ArrayList WBXMLParts=new ArrayList();
			// Text over 266 hex chars is cut into 0x100-char chunks (128 bytes), so 600 chars give
			// chunks of 256, 256 and 88.
			if(Data.Length>266)
			{
				int i=0;
				do
				{
					if(i+0x100<Data.Length)
						WBXMLParts.Add(Data.ToString().Substring(i,0x100));
					else
						WBXMLParts.Add(Data.ToString().Substring(i));
					i+=0x100;
				}
				while(i<Data.Length);
				// The part count and part index each take two hex digits, so there can be at most
				// 255 parts.
				if(WBXMLParts.Count>0xff)
					//we're out of partitioning scheme
					throw new Exception("meldetec: Rsulting message too big.");
				else
				{
					//partitioning scheme is set
					int pCount=WBXMLParts.Count;
					string pCountHex=pCount.ToString("x2");
					Random TheRandom=new Random();
					// Next's upper bound is exclusive, so the reference runs from 10 to 98 and
					// always has two decimal digits; every part of one message shares it.
					int pID=TheRandom.Next(10,99);
					int j;
					for(j=0;j<=(WBXMLParts.Count-1);)
					{
						// Each part header adds the shared reference, the part count and the
						// 1-based part index, e.g. count "03" with indexes "01" to "03" for three
						// parts.
						string pMessageUDH=string.Format("0b{0}0003{1}{2}{3}",
							UDH,//UDHI part
							pID.ToString().PadLeft(2,'0'),
							pCountHex,
							(j+1).ToString("x2"));
						string pMessageData=WBXMLParts[j].ToString();
						this.FParts.Add(new smsce.MessagePart(pMessageUDH,pMessageData));
						j+=1;
					}
				}
			}
			else
				this.FParts.Add(new smsce.MessagePart("06"+UDH,Data.ToString()));
		}

		protected internal override void FromParts()
		{
			int i;
			string WBXML="";
			for(i=0;i<=(this.FParts.Count-1);)
			{
				// Joins the part contents in FParts order.
				WBXML+=FParts[i].Content;
				i+=1;
			}
		}
	}
}
