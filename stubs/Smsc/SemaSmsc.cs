// STAND-IN: a small SEMA SMSC for the 003 tests and example, not a real SMS centre.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Smsc
{
    /// <summary>
    /// Reads the 10-byte little-endian header (operation reference, type, operation, 2 spare
    /// bytes, body length). Answers request delivery (11) and submit (0) with a fresh message id
    /// and the time of receipt; a submit asking for a report gets a status report (4), and one to
    /// the own number comes back as a delivery (9) from its sender.
    /// </summary>
    public class SemaSmsc : StandInServer
    {
        uint nextMessageId = 1000;
        uint nextOperation = 100;
        /// <summary>The operations (9 delivery, 4 status report) the client acknowledged, in order.</summary>
        public readonly BlockingCollection<byte> Acknowledged = new BlockingCollection<byte>();

        public SemaSmsc(int port, string password, string ownNumber) : base(port, password, ownNumber) { }

        protected override void Serve(Stream stream)
        {
            while (true)
            {
                byte[] header = ReadExactly(stream, 10);
                uint opRef = BitConverter.ToUInt32(header, 0);
                byte type = header[4], operation = header[5];
                byte[] body = ReadExactly(stream, BitConverter.ToUInt16(header, 8));
                if (type == 1 && (operation == 9 || operation == 4)) Acknowledged.Add(operation);
                if (type != 0) continue;
                if (operation == 11)
                    Send(stream, opRef, 1, 11, new byte[] { 0 });
                else if (operation == 0)
                    Submit(stream, opRef, body);
            }
        }

        void Submit(Stream stream, uint opRef, byte[] b)
        {
            int pos = 0;
            string destination = Ascii(b, 1, b[0]);
            pos = 1 + b[0] + 6;
            int originatorLength = b[pos];
            string originatorType = Ascii(b, pos + 1, 2), originator = Ascii(b, pos + 3, originatorLength - 2);
            pos += 1 + originatorLength + 1;
            byte dcs = b[pos], report = b[pos + 1], udhFlag = b[pos + 3], septets = b[pos + 4], octets = b[pos + 5];
            byte[] data = b.Skip(pos + 6).Take(octets).ToArray();

            DateTime received = DateTime.Now;
            uint messageId = nextMessageId++;
            var reply = new List<byte> { 0 };
            reply.AddRange(BitConverter.GetBytes(messageId));
            reply.AddRange(Encoding.ASCII.GetBytes(TimeOfDay(received) + "00"));
            Send(stream, opRef, 1, 0, reply.ToArray());

            if (report == 0x3F)
            {
                var statusReport = new List<byte>(Address("91", destination)) { 0, 0, 0, 0, 0 };
                statusReport.AddRange(BitConverter.GetBytes(messageId));
                statusReport.AddRange(Encoding.ASCII.GetBytes(TimeOfDay(received) + "00"));
                statusReport.Add(0);
                statusReport.AddRange(Encoding.ASCII.GetBytes(TimeOfDay(DateTime.Now) + "00"));
                statusReport.AddRange(Address(originatorType, originator));
                Send(stream, nextOperation++, 0, 4, statusReport.ToArray());
            }
            if (destination == OwnNumber)
            {
                var delivery = new List<byte>(Address("91", destination)) { 0, 0, 0, 0 };
                delivery.AddRange(Address(originatorType, originator));
                delivery.AddRange(new byte[] { dcs, 0, udhFlag, septets, octets });
                delivery.AddRange(data);
                Send(stream, nextOperation++, 0, 9, delivery.ToArray());
            }
        }

        static string Ascii(byte[] b, int start, int count) { return Encoding.ASCII.GetString(b, start, count); }

        // [length + 2] [TON + 8 as a hex digit] [NPI as a hex digit] digits
        static byte[] Address(string type, string number)
        {
            return new[] { (byte)(number.Length + 2) }.Concat(Encoding.ASCII.GetBytes(type + number)).ToArray();
        }

        static void Send(Stream stream, uint opRef, byte type, byte operation, byte[] body)
        {
            var frame = new List<byte>(BitConverter.GetBytes(opRef)) { type, operation, 0, 0 };
            frame.AddRange(BitConverter.GetBytes((ushort)body.Length));
            frame.AddRange(body);
            lock (stream) stream.Write(frame.ToArray(), 0, frame.Count);
        }
    }
}
