// STAND-IN: a small CIMD2 SMSC for the 003 tests and example, not a real SMS centre.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Smsc
{
    /// <summary>
    /// Answers login (01), submit (03) and alive (40). A submit asking for a status report (056)
    /// gets a 23 report for its time stamp; a submit to the own number comes back as a 20
    /// delivery from its sender.
    /// </summary>
    public class Cimd2Smsc : StandInServer
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        public volatile Dictionary<string, string> LastSubmit;

        public Cimd2Smsc(int port, string password, string ownNumber) : base(port, password, ownNumber) { }

        protected override void Serve(Stream stream)
        {
            int packet = 0;
            var frame = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0) return;
                if (b == 2) frame.Clear();
                else if (b != 3) { frame.Add((byte)b); continue; }
                else
                {
                    string[] parts = Latin1.GetString(frame.ToArray()).Split('\t');
                    int code = int.Parse(parts[0].Substring(0, 2));
                    string number = parts[0].Substring(3);
                    var p = parts.Skip(1).Take(parts.Length - 2).Where(x => x.Length > 3)
                        .ToDictionary(x => x.Substring(0, 3), x => x.Substring(4));
                    Handle(stream, code, number, p, ref packet);
                }
            }
        }

        void Handle(Stream stream, int code, string number, Dictionary<string, string> p, ref int packet)
        {
            string value;
            switch (code)
            {
                case 1:
                    Send(stream, 51, number, p.TryGetValue("011", out value) && value == Password ? new string[0] : new[] { "900:100" });
                    break;
                case 40:
                    Send(stream, 90, number);
                    break;
                case 3:
                    LastSubmit = p;
                    string time = TimeOfDay(DateTime.Now), destination = p["021"];
                    Send(stream, 53, number, "021:" + destination, "060:" + time);
                    if (p.ContainsKey("056"))
                        Send(stream, 23, (packet += 2).ToString("D3"), "021:" + destination, "060:" + time,
                            "061:4", "062:0", "063:" + TimeOfDay(DateTime.Now));
                    if (destination == OwnNumber)
                    {
                        // An alphanumeric sender comes back in 027, as it came in.
                        string sender = p.TryGetValue("023", out value) ? "023:" + value : "027:" + p["027"];
                        var delivery = new List<string> { "021:" + destination, sender };
                        delivery.AddRange(new[] { "030", "032", "033", "034" }.Where(p.ContainsKey).Select(k => k + ":" + p[k]));
                        delivery.Add("060:" + TimeOfDay(DateTime.Now));
                        Send(stream, 20, (packet += 2).ToString("D3"), delivery.ToArray());
                    }
                    break;
            }
        }

        static void Send(Stream stream, int code, string number, params string[] parameters)
        {
            var text = new StringBuilder("\u0002" + code.ToString("D2") + ":" + number + "\t");
            foreach (string parameter in parameters) text.Append(parameter).Append('\t');
            byte[] body = Latin1.GetBytes(text.ToString());
            int sum = body.Sum(x => (int)x) & 0xFF;
            byte[] frame = body.Concat(Latin1.GetBytes(sum.ToString("X2") + "\u0003")).ToArray();
            lock (stream) stream.Write(frame, 0, frame.Length);
        }
    }
}
