using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using IdentityGuardAuthServiceV12API;
using Xunit;

namespace Tests.AuthService
{
    public class ContractSerializationTests
    {
        /// <summary>
        /// Every serializer here takes this as its default namespace, so elements without a
        /// namespace of their own land in it and the root name can be compared in full.
        /// </summary>
        const string Ns = "http://IdentityGuardAuthServiceV12API";

        static string Serialize<T>(T value)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T), Ns).Serialize(writer, value);
            return writer.ToString();
        }

        static T Deserialize<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T), Ns).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void RequestRoundTripKeepsValuesAndNamespace()
        {
            var request = new GenericAuthenticateParmsEx
            {
                ApplicationName = "app",
                serialNumber = "123",
                ChallengeSize = 4,
                tokenSets = new[] { "a", "b" },
                tokenProtectedOfflineOTPClientSecret = new byte[] { 1, 2, 3, 4 },
                transactionDetails = new[] { new NameValue() },
            };
            string xml = Serialize(request);
            XElement root = XDocument.Parse(xml).Root;
            XNamespace ns = Ns;
            Assert.Equal(ns + "GenericAuthenticateParmsEx", root.Name);
            // A byte array goes out as base64: the bytes 01 02 03 04 become "AQIDBA==".
            Assert.Equal("AQIDBA==", root.Element(ns + "tokenProtectedOfflineOTPClientSecret").Value);

            var back = Deserialize<GenericAuthenticateParmsEx>(xml);
            Assert.Equal("app", back.ApplicationName);
            Assert.Equal("123", back.serialNumber);
            Assert.Equal(4, back.ChallengeSize);
            Assert.Equal(new[] { "a", "b" }, back.tokenSets);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, back.tokenProtectedOfflineOTPClientSecret);
            Assert.Single(back.transactionDetails);
        }

        [Fact]
        public void UnsetNullableValuesCarryNoValueAndReadBackAsNull()
        {
            string xml = Serialize(new GenericAuthenticateParmsEx { ApplicationName = "app" });
            XNamespace ns = Ns;
            XElement size = XDocument.Parse(xml).Root.Element(ns + "ChallengeSize");
            // An unset nullable may be left out or written as an empty element; either form must
            // read back as null.
            Assert.True(size == null || size.IsEmpty);
            var back = Deserialize<GenericAuthenticateParmsEx>(xml);
            Assert.Null(back.ChallengeSize);
            Assert.Null(back.SecurityLevel);
            Assert.Null(back.tokenSets);
        }

        [Fact]
        public void ArrayOfNullableValuesUsesItsDeclaredItemName()
        {
            var request = new GenericAuthenticateParmsEx { AuthTypesRequiringPVN = new AuthenticationTypeEx?[] { new AuthenticationTypeEx() } };
            XNamespace ns = Ns;
            XElement list = XDocument.Parse(Serialize(request)).Root.Element(ns + "AuthTypesRequiringPVN");
            // Items must be named after the enum type, not after its nullable wrapper.
            Assert.Equal(ns + "AuthenticationTypeEx", Assert.Single(list.Elements()).Name);
            Assert.Single(Deserialize<GenericAuthenticateParmsEx>(Serialize(request)).AuthTypesRequiringPVN);
        }

        [Fact]
        public void ResponseReadsFromTheServiceXml()
        {
            // Array items in this XML are named "string" and carry the default namespace.
            var response = Deserialize<GenericAuthenticateResponseEx>(
                "<GenericAuthenticateResponseEx xmlns=\"" + Ns + "\"><group>staff</group><userName>alice</userName>" +
                "<AccessGroups><string>g1</string></AccessGroups></GenericAuthenticateResponseEx>");
            Assert.Equal("staff", response.group);
            Assert.Equal("alice", response.userName);
            Assert.Equal(new[] { "g1" }, response.AccessGroups);
        }
    }
}
