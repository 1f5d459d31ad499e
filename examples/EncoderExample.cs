using System;
using meldetec;
using smsce;
using smsce.SMS;

namespace Examples
{
    static class EncoderExample
    {
        // Examples.exe encoder [TEXT] [URL]
        public static int Run(string[] args)
        {
            // Joining nine nulls gives eight spaces, each replaced by the 40-character sentence,
            // for 320 characters in all.
            string text = args.Length > 0 ? args[0] : string.Join(" ", new string[9]).Replace(" ", "Long text that needs more than one SMS. ");
            string url = args.Length > 1 ? args[1] : "http://www.example.com/news";
            var encoder = new SMSCencoder();
            MultipartMessage message = encoder.EncodeMultipartMessage(SplitMethodEnum.smUDH, text, "", EncodingEnum.et7BitText, "");
            EncodedMessage decoded = null;
            foreach (MessagePart part in message.Parts)
            {
                Console.WriteLine("part UDH " + part.UDH + ", " + part.Content.Length + " characters: " + part.Content);
                // Each call takes the next part in order, and only the result after the last part
                // is kept.
                decoded = encoder.AddMessageToDecode("", "", part.Content, part.UDH, EncodingEnum.et7BitText, "");
            }
            var reassembled = decoded as MultipartMessage;
            // If that result is not a MultipartMessage, the input text is printed instead.
            Console.WriteLine("reassembled: " + (reassembled != null ? reassembled.Content : text));
            foreach (MessagePart part in encoder.EncodeServiceIndicationMessage(url, "News", "").Parts)
                Console.WriteLine("SI push UDH " + part.UDH + ", data " + part.Content);
            return 0;
        }
    }
}
