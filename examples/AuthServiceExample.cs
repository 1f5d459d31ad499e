using System;
using System.IO;
using System.Xml.Serialization;
using IdentityGuardAuthServiceV12API;

namespace Examples
{
    static class AuthServiceExample
    {
        /// <summary>
        /// Both serializers use this namespace. The response XML below declares the same xmlns,
        /// without which Deserialize rejects the root element.
        /// </summary>
        const string Namespace = "http://IdentityGuardAuthServiceV12API";

        public static int Run(string[] args)
        {
            var request = new GenericAuthenticateParmsEx
            {
                ApplicationName = "example-app",
                serialNumber = "12345-67890",
                ChallengeSize = 4,
                tokenSets = new[] { "default", "backup" },
                tokenProtectedOfflineOTPClientSecret = new byte[] { 1, 2, 3, 4 },
            };
            var writer = new StringWriter();
            new XmlSerializer(typeof(GenericAuthenticateParmsEx), Namespace).Serialize(writer, request);
            Console.WriteLine(writer);

            string xml = "<GenericAuthenticateResponseEx xmlns=\"" + Namespace + "\">" +
                "<group>staff</group><userName>alice</userName></GenericAuthenticateResponseEx>";
            var response = (GenericAuthenticateResponseEx)new XmlSerializer(typeof(GenericAuthenticateResponseEx), Namespace)
                .Deserialize(new StringReader(xml));
            Console.WriteLine("group: " + response.group);
            Console.WriteLine("userName: " + response.userName);
            return 0;
        }
    }
}
