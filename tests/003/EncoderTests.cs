using System;
using System.Linq;
using meldetec;
using smsce;
using smsce.SMS;
using Xunit;

namespace Tests.Meldetec
{
    public class EncoderSplitTests
    {
        static MessagePart[] Split(SplitMethodEnum method, string content, string udh = "", EncodingEnum encoding = EncodingEnum.et7BitText)
        {
            return new SMSCencoder().EncodeMultipartMessage(method, content, udh, encoding, "").Parts;
        }

        [Fact]
        public void UdhSplitWith16And8BitReferences()
        {
            var message = new SMSCencoder().EncodeMultipartMessage(SplitMethodEnum.smUDH, new string('a', 200), "", EncodingEnum.et7BitText, "");
            // A 200-character text needs two parts; each header ends in the part count 02 and the
            // part number.
            Assert.Equal(new[] { "06080400000201", "06080400000202" }, message.Parts.Select(p => p.UDH));
            // 160 septets minus the 7-octet header (56 bits, 8 septets) leaves 152; 152 + 48 =
            // 200.
            Assert.Equal(new[] { 152, 48 }, message.Parts.Select(p => p.Content.Length));
            // Setting this re-splits the parts: a 6-octet header takes 7 septets, leaving 153. The
            // pattern accepts any reference byte.
            message.Reference8Bit = true;
            Assert.Matches("^050003[0-9a-f]{2}0201$", message.Parts[0].UDH);
            Assert.Matches("^050003[0-9a-f]{2}0202$", message.Parts[1].UDH);
            Assert.Equal(new[] { 153, 47 }, message.Parts.Select(p => p.Content.Length));
            var single = Split(SplitMethodEnum.smUDH, new string('a', 160));
            // 160 characters fit in one message, which then gets no concatenation header.
            Assert.Equal("", Assert.Single(single).UDH);
        }

        [Fact]
        public void CapacityFollowsTheEncoding()
        {
            // UCS2 takes two octets per character: the 133 octets left after the header hold 66
            // characters.
            Assert.Equal(new[] { 66, 34 }, Split(SplitMethodEnum.smUDH, new string('中', 100), "", EncodingEnum.etUCS2Text).Select(p => p.Content.Length));
            // This content is hex, two digits per octet: 300 digits are 150 octets, split 133 +
            // 17, so 266 + 34 digits.
            Assert.Equal(new[] { 266, 34 }, Split(SplitMethodEnum.smUDH, new string('A', 300), "", EncodingEnum.etWAPPushOrMMS).Select(p => p.Content.Length));
            foreach (var iso in new[] { EncodingEnum.etISO88591, EncodingEnum.etISO88595, EncodingEnum.etISO88598 })
            {
                var message = new SMSCencoder().EncodeMultipartMessage(SplitMethodEnum.smUDH, new string('a', 141), "", iso, "");
                // ISO text takes one octet per character: 140 - 7 = 133, and 134 with the 8-bit
                // reference; the SAR split also gives 133.
                Assert.Equal(new[] { 133, 8 }, message.Parts.Select(p => p.Content.Length));
                Assert.EndsWith("0201", message.Parts[0].UDH);
                message.Reference8Bit = true;
                Assert.Equal(new[] { 134, 7 }, message.Parts.Select(p => p.Content.Length));
                Assert.Equal(new[] { 133, 8 }, Split(SplitMethodEnum.smSMPPsar, new string('a', 141), "", iso).Select(p => p.Content.Length));
            }
        }

        [Fact]
        public void SarAndPayloadSplitsCarryTheirTlvs()
        {
            var sar = Split(SplitMethodEnum.smSMPPsar, new string('a', 200));
            Assert.Equal(new[] { "", "" }, sar.Select(p => p.UDH));
            // The SAR split puts no header in the text, yet its parts keep the same 152
            // characters.
            Assert.Equal(new[] { 152, 48 }, sar.Select(p => p.Content.Length));
            // Each part carries the SMPP SAR TLVs: reference (020c, two octets), total parts
            // (020e) and part number (020f).
            Assert.Matches("^smpp.tlvs=020c0002[0-9a-f]{4}020e000102020f000101$", sar[0].ExtendedParameters);
            Assert.EndsWith("020f000102", sar[1].ExtendedParameters);
            var payload = Assert.Single(Split(SplitMethodEnum.smSMPPpayload, new string('a', 200)));
            Assert.Equal("", payload.Content);
            // The payload split sends the whole text in one message_payload TLV (0424) of length
            // 00C8 = 200, each 'a' written as 61, and leaves the content empty.
            Assert.Equal("smpp.tlvs=042400C8" + string.Concat(Enumerable.Repeat("61", 200)), payload.ExtendedParameters);
        }

        [Fact]
        public void SarPartsWithACallerUdhKeepEveryCharacter()
        {
            string text = string.Concat(Enumerable.Range(0, 400).Select(i => (char)('a' + i % 26)));
            // A caller header is repeated on every SAR part, and no character may be lost at the
            // part boundaries.
            var parts = Split(SplitMethodEnum.smSMPPsar, text, "0605040b8423f0");
            Assert.All(parts, p => Assert.Equal("0605040b8423f0", p.UDH));
            Assert.Equal(text, string.Concat(parts.Select(p => p.Content)));
        }

        [Fact]
        public void CallerUdhFollowsTheConcatenationElementAndShortMessagesTakeTheFirstUdh()
        {
            // The caller header's own length octet (06) is dropped; its element follows the
            // concatenation element under one new length, 0c = 12 octets.
            Assert.Equal("0c0804000002010504" + "0b8423f0", Split(SplitMethodEnum.smUDH, new string('a', 200), "0605040b8423f0")[0].UDH);
            // A text that fits one message takes only the first of the ';'-separated headers.
            Assert.Equal("050003aa0101", Assert.Single(Split(SplitMethodEnum.smUDH, "short", "050003aa0101;050003aa0102")).UDH);
        }

        [Fact]
        public void AnEscapedCharacterIsNeverSplit()
        {
            // '€' is escaped and takes two septets: 151 + 2 = 153 exceeds 152, so it moves whole
            // to the second part.
            string text = new string('a', 151) + "€" + new string('b', 151);
            var parts = Split(SplitMethodEnum.smUDH, text);
            Assert.Equal(new string('a', 151), parts[0].Content);
            Assert.StartsWith("€", parts[1].Content);
            Assert.Equal(text, string.Concat(parts.Select(p => p.Content)));
            text = new string('a', 151) + "€€€€€";
            // The five '€' take ten septets, all of them in the second part.
            Assert.Equal(new[] { new string('a', 151), "€€€€€" }, Split(SplitMethodEnum.smSMPPsar, text).Select(p => p.Content));
        }

        [Fact]
        public void ContentIsTheCallersTextForEveryEncoding()
        {
            // Content holds the caller's text, not its encoded form.
            Assert.Equal("@€", new SMSCencoder().EncodeMultipartMessage(SplitMethodEnum.smUDH, "@€", "", EncodingEnum.et7BitText, "").Content);
            var iso = new SMSCencoder().EncodeMultipartMessage(SplitMethodEnum.smUDH, "Grüße", "", EncodingEnum.etISO88591, "");
            Assert.Equal("Grüße", iso.Content);
            Assert.Equal("Grüße", Assert.Single(iso.Parts).Content);
        }
    }

    public class EncoderReassemblyTests
    {
        [Fact]
        public void PartsReassembleInPartOrderWithTheirEncoding()
        {
            var encoder = new SMSCencoder();
            // Null means the message is still incomplete; the call that adds the last part returns
            // the whole message.
            Assert.Null(encoder.AddMessageToDecode("", "", "Hello ", "050003420201", EncodingEnum.et7BitText, ""));
            var text = Assert.IsType<MultipartMessage>(encoder.AddMessageToDecode("", "", "World", "050003420202", EncodingEnum.et7BitText, ""));
            Assert.Equal("Hello World", text.Content);
            // Part 2 arrives first; the parts are still joined by part number, so 3031 comes
            // before 4142.
            Assert.Null(encoder.AddMessageToDecode("1", "2", "4142", "0608041234020201", EncodingEnum.et8BitHexadecimal, ""));
            var hex = Assert.IsType<MultipartMessage>(encoder.AddMessageToDecode("1", "2", "3031", "0608041234020101", EncodingEnum.et8BitHexadecimal, ""));
            Assert.Equal("30314142", hex.Content);
            Assert.Equal(EncodingEnum.et8BitHexadecimal, hex.Encoding);
        }

        [Fact]
        public void SarTlvsReassembleAndACallerUdhIsKept()
        {
            var encoder = new SMSCencoder();
            Assert.Null(encoder.AddMessageToDecode("", "", "A", "", EncodingEnum.et7BitText, "smpp.tlvs=020c00020102020e000102020f000101"));
            // With no header, the SAR TLVs supply the reference, the part count and the part
            // number.
            Assert.Equal("AB", ((MultipartMessage)encoder.AddMessageToDecode("", "", "B", "", EncodingEnum.et7BitText, "smpp.tlvs=020c00020102020e000102020f000102")).Content);
            Assert.Null(encoder.AddMessageToDecode("", "", "x", "0c08040001020105040b8423f0", EncodingEnum.et7BitText, ""));
            var kept = (MultipartMessage)encoder.AddMessageToDecode("", "", "y", "0c08040001020205040b8423f0", EncodingEnum.et7BitText, "");
            // The concatenation element is removed, and the caller's element is kept under a new
            // length octet.
            Assert.Equal("0605040b8423f0", kept.UDH);
            // A text with no concatenation data is returned at once.
            Assert.IsType<NoDecodingNeededMessage>(encoder.AddMessageToDecode("", "", "plain", "", EncodingEnum.et7BitText, ""));
        }
    }

    public class ServiceIndicationTests
    {
        [Fact]
        public void ServiceIndicationIsOnePushPart()
        {
            var part = Assert.Single(new SMSCencoder().EncodeServiceIndicationMessage("http://www.a.com", "T", "").Parts);
            Assert.Equal("0605040b8423f0", part.UDH);
            Assert.Equal("900601ae02056a0045c60d03612e636f6d0008010354000101", part.Content);
            // No title is an empty one.
            Assert.Equal("900601ae02056a0045c60d03612e636f6d00080103000101",
                new SMSCencoder().EncodeServiceIndicationMessage("http://www.a.com", null, "").Parts[0].Content);
        }

        [Fact]
        public void HrefWithoutAKnownPrefixGetsThePlainHrefTokenAndLongOnesSplit()
        {
            var part = Assert.Single(new SMSCencoder().EncodeServiceIndicationMessage("www.a.com", "T", "").Parts);
            Assert.StartsWith("900601ae02056a0045c60b03", part.Content);
            var parts = new SMSCencoder().EncodeServiceIndicationMessage("http://www.a.com/" + new string('x', 200), "T", "").Parts;
            Assert.Equal(2, parts.Length);
            // 256 hex digits are 128 octets: 140 minus the 12-octet header (its length octet 0b
            // plus 11).
            Assert.Equal(256, parts[0].Content.Length);
            // The header is the port element followed by a concatenation element; only the shape
            // of its reference is matched.
            Assert.Matches("^0b05040b8423f00003[0-9]{2}0201$", parts[0].UDH);
            Assert.EndsWith("0202", parts[1].UDH);
        }
    }

    public class GsmPackingTests
    {
        [Fact]
        public void PackingBehindAUdhAndUnpackingKeepEverySeptet()
        {
            int count = 0;
            Assert.Equal("82C221B1683C2201", ExtractSM.BinToHexStr(EncodeGSM.PackToGSM("ABCDEFGH", ref count, 1)));
            // Seven septets fill 49 bits, so seven octets; the count of 7 keeps the last seven
            // bits from being read as an eighth character.
            Assert.Equal("1234567", EncodeGSM.UnpackFromGSM(ExtractSM.HexStrToBin("31D98C56B3DD00"), 7));
        }
    }
}
