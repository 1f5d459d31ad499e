/*
 * Declares the COM-visible interfaces of the encoder. These cover a message part with header,
 * content and extended parameters, an encoder that returns multipart and service indication
 * messages, and the shapes of those results. Each result exposes its output as an array of
 * MessagePart.
 */
using System;
using System.Runtime.InteropServices;

namespace smsce
{
    [ComVisible(true), Guid("71963ADF-9189-4da1-8EF5-127ECA242497")]
    public interface IMessagePart
    {
        string UDH { get; }
        string Content { get; }
        string ExtendedParameters { get; }
    }

    [ComVisible(true), Guid("F4CE4F7E-F828-4059-B726-AE85A8803053")]
    public interface ISMSCencoder
    {
        EncodedMessage AddMessageToDecode(string Destination, string Originator, string Content, string UDH, meldetec.EncodingEnum Encoding, string ExtendedParameters);
        /// <summary>
        /// Method selects one of the SplitMethodEnum values, and Content, UDH, Encoding and
        /// ExtendedParameters are passed alongside it.
        /// </summary>
        SMS.MultipartMessage EncodeMultipartMessage(SMS.SplitMethodEnum Method, string Content, string UDH, meldetec.EncodingEnum Encoding, string ExtendedParameters);
        WAP.ServiceIndicationMessage EncodeServiceIndicationMessage(string HREF, string Title, string SIID);
    }

}

namespace smsce.SMS
{
    [ComVisible(true), Guid("619CCCF6-DCE9-483c-969E-69DE2FABC3FD")]
    public interface IMultipartMessage
    {
        MessagePart[] Parts { get; }
        string Content { get; }
        string UDH { get; }
        meldetec.EncodingEnum Encoding { get; }
        /// <summary>
        /// Reference8Bit is the only settable member of this interface.
        /// </summary>
        bool Reference8Bit { get; set; }
    }

    [ComVisible(true)]
    public enum SplitMethodEnum
    {
        /// <summary>
        /// The values are explicit, so COM clients passing 0, 1 or 2 keep the same meaning even if
        /// the members are reordered.
        /// </summary>
        smUDH = 0,
        smSMPPsar = 1,
        smSMPPpayload = 2
    }
}

namespace smsce.WAP
{
    [ComVisible(true), Guid("9C58B546-389C-4db8-9295-4F93A7669A3B")]
    public interface IServiceIndicationMessage
    {
        MessagePart[] Parts { get; }
        string HREF { get; }
        string Title { get; }
        string SIID { get; }
    }

}
