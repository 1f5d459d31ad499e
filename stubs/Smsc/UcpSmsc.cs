// STAND-IN: a small UCP/EMI SMSC for the 003 tests and example, not a real SMS centre.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Smsc
{
    /// <summary>
    /// Reads frames STX TT/LLLLL/O|R/OT/fields.../CC ETX. Answers login (60, checks the
    /// password), submit (51, acked with AdC:SCTS), query (55), delete (56, by the submit's SCTS)
    /// and the keep-alives (31, 01). A submit asking for a notification gets a status report (53);
    /// one to the own number comes back as a delivery (52) from its sender.
    /// </summary>
    public class UcpSmsc : StandInServer
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        readonly List<string[]> held = new List<string[]>();
        int nextTransaction = 50;
        public volatile string[] LastSubmit;

        public UcpSmsc(int port, string password, string ownNumber) : base(port, password, ownNumber) { }

        protected override void Serve(Stream stream)
        {
            var frame = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0) return;
                if (b == 2) frame.Clear();
                else if (b != 3) frame.Add((byte)b);
                else
                {
                    // TT, LLLLL, O|R, OT, then the fields (index 1 is the first), the checksum last
                    string[] parts = Latin1.GetString(frame.ToArray()).Split('/');
                    if (parts[2] == "O")
                        Handle(stream, parts[0], parts[3], new[] { "" }.Concat(parts.Skip(4).Take(parts.Length - 5)).ToArray());
                }
            }
        }

        static string Field(string[] f, int i) { return i < f.Length ? f[i] : ""; }

        void Handle(Stream stream, string trn, string ot, string[] f)
        {
            string now = DateTime.Now.ToString("ddMMyyHHmmss");
            switch (ot)
            {
                case "60":
                    if (Field(f, 5) == Hex(Password)) Send(stream, trn, "R", ot, "A", "");
                    else Send(stream, trn, "R", ot, "N", "01", "Bad login");
                    break;
                case "31":
                case "01":
                    Send(stream, trn, "R", ot, "A", "");
                    break;
                case "51":
                    LastSubmit = f;
                    string recipient = Field(f, 1);
                    lock (held) held.Add(new[] { recipient, now });
                    Send(stream, trn, "R", ot, "A", "", recipient + ":" + now);
                    if (Field(f, 4) == "1")
                        Send(stream, Next(), "O", "53", Fields(1, recipient, 2, Field(f, 2), 15, now, 16, "0", 17, "000",
                            18, DateTime.Now.ToString("ddMMyyHHmmss"), 19, "3", 21, Hex("Delivered")));
                    if (recipient == OwnNumber)
                        Send(stream, Next(), "O", "52", Fields(1, recipient, 2, Field(f, 2), 15, now, 19, Field(f, 19),
                            20, Field(f, 20), 21, Field(f, 21), 29, Field(f, 29), 31, Field(f, 31)));
                    break;
                case "55":
                    int count;
                    lock (held) count = held.Count(m => m[0] == Field(f, 1));
                    if (count > 0) Send(stream, trn, "R", ot, "A", "", count + " held");
                    else Send(stream, trn, "R", ot, "N", "05", "no msg");
                    break;
                case "56":
                    string stamp = Unhex(Field(f, 21));
                    int removed;
                    lock (held) removed = held.RemoveAll(m => m[0] == Field(f, 1) && stamp != "" && m[1].StartsWith(stamp));
                    if (removed > 0) Send(stream, trn, "R", ot, "A", "", removed + " deleted");
                    else Send(stream, trn, "R", ot, "N", "05", "no msg");
                    break;
            }
        }

        /// <summary>
        /// Pushes a delivery to a client's inbound port, as a 52 or in the short form 01, and
        /// serves that connection.
        /// </summary>
        public void PushDelivery(int port, string originator, string recipient, string text, bool shortForm = false)
        {
            ConnectTo(port, stream =>
            {
                if (shortForm) Send(stream, Next(), "O", "01", recipient, originator, "", "3", Hex(text));
                else Send(stream, Next(), "O", "52", Fields(1, recipient, 2, originator,
                    15, DateTime.Now.ToString("ddMMyyHHmmss"), 19, "3", 21, Hex(text)));
            });
        }

        string Next() { lock (held) return (nextTransaction = (nextTransaction + 1) % 100).ToString("D2"); }

        // The 33 fields of a 5x operation, with the given (position, value) pairs filled in.
        static string[] Fields(params object[] pairs)
        {
            var fields = Enumerable.Repeat("", 33).ToArray();
            for (int i = 0; i < pairs.Length; i += 2) fields[(int)pairs[i] - 1] = (string)pairs[i + 1];
            return fields;
        }

        static string Hex(string text) { return string.Concat(Latin1.GetBytes(text).Select(b => b.ToString("X2"))); }

        static string Unhex(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return Latin1.GetString(bytes);
        }

        static void Send(Stream stream, string trn, string or, string ot, params string[] fields)
        {
            string tail = "/" + or + "/" + ot + "/" + string.Concat(fields.Select(x => x + "/"));
            // LLLLL counts TT through the checksum: 2 + 1 + 5 + tail + 2
            string body = trn + "/" + (10 + tail.Length).ToString("D5") + tail;
            int sum = Latin1.GetBytes(body).Sum(x => (int)x) & 0xFF;
            byte[] frame = Latin1.GetBytes("\u0002" + body + sum.ToString("X2") + "\u0003");
            lock (stream) stream.Write(frame, 0, frame.Length);
        }
    }
}
