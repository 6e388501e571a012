// Stand-in for the reader device: the active (SolvoMex) or the passive (ObmeZo) RFID reader.
// mono ReaderStub.exe passive|active PORT TAG...
// Listens on 127.0.0.1:PORT and serves one connection after another with shared state; TAG are
// tag IDs in hex. Each request's checksum and address are checked and a reply is computed from the
// state: stored parameters, converter bytes, tag memory, the address (1 at start) and the tags.
// For serial: socat pty,raw,echo=0,link=/tmp/ttyRFID tcp:127.0.0.1:PORT
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ReaderStub
{
    abstract class Reader
    {
        public int Address = 1;
        readonly List<byte[]> tags;
        int nextTag = 0;

        protected Reader(List<byte[]> tags)
        {
            this.tags = tags;
        }

        protected bool HasTags
        {
            get { return tags.Count > 0; }
        }

        /// <summary>
        /// The tags in turn, one more each call.
        /// </summary>
        protected byte[] NextTag()
        {
            return tags[nextTag++ % tags.Count];
        }

        /// <summary>
        /// Length of the request at the start of buf: 0 while more bytes are needed to tell, -1 for
        /// a request this reader does not know.
        /// </summary>
        public abstract int RequestLength(List<byte> buf);

        /// <summary>
        /// The reply to a whole request whose checksum is right, or null for none.
        /// </summary>
        public abstract byte[] Answer(byte[] request);

        /// <summary>
        /// What the reader sends unasked about once a second, or null.
        /// </summary>
        public virtual byte[] Report()
        {
            return null;
        }

        public static byte Checksum(IEnumerable<byte> bytes)
        {
            return (byte)(256 - bytes.Sum(b => b) % 256);
        }

        /// <summary>
        /// header, then body, then the checksum.
        /// </summary>
        public static byte[] Frame(params byte[][] parts)
        {
            List<byte> frame = parts.SelectMany(p => p).ToList();
            frame.Add(Checksum(frame));
            return frame.ToArray();
        }

        protected byte[] Head(byte start, params byte[] rest)
        {
            return new[] { start, (byte)(Address % 256), (byte)(Address / 256) }.Concat(rest).ToArray();
        }

        protected bool ForMe(byte[] request)
        {
            int address = request[1] + request[2] * 256;
            return address == Address || address == 0xFFFF;
        }
    }

    /// <summary>
    /// The passive UHF reader, as ObmeZo's parsers expect it.
    /// </summary>
    class PassiveReader : Reader
    {
        byte[] parameters = new byte[21];
        byte[] converter = new byte[44];
        readonly Dictionary<byte, byte[]> memory = new Dictionary<byte, byte[]> { { 0x07, new byte[256] }, { 0x08, new byte[512] } };

        public PassiveReader(List<byte[]> tags) : base(tags) { }

        public override int RequestLength(List<byte> buf)
        {
            if (buf.Count < 6) return 0;
            switch (buf[3] * 256 + buf[4])
            {
                case 0x8020: case 0x0107: case 0x0108: case 0x8230: return 6;
                case 0x0207: case 0x8C70: case 0x8720: return 8;
                case 0x0208: return 9;
                case 0x0307: return buf.Count < 7 ? 0 : 8 + buf[6];
                case 0x0308: return buf.Count < 8 ? 0 : 9 + buf[7] * 2;
                case 0x8130: return 27;
                case 0x1022: return 7;
                case 0x1021: return 7 + buf[5];
                default: return -1;
            }
        }

        public override byte[] Answer(byte[] r)
        {
            int address = r[1] + r[2] * 256;
            byte c1 = r[3], c2 = r[4];
            if (c1 == 0x80 && c2 == 0x20)
            {
                if (address != 0xBBAA && !ForMe(r)) return null;
                string text = "\n  Passive reader stand-in V1.0 Address:" + Address;
                return Encoding.ASCII.GetBytes(text.PadRight(112));
            }
            if (!ForMe(r)) return null;
            switch (c1)
            {
                case 0x01:
                    if (!HasTags) return Frame(Head(0xCC, c1, c2, 0x00), new byte[12]);
                    return Frame(Head(0xCC, c1, c2, 0x01), Id(NextTag()));
                case 0x02:
                    int count = c2 == 0x07 ? r[6] : r[7] * 2;
                    return Frame(Head(0xCC, c1, c2, 0x01), memory[c2].Take(count).ToArray());
                case 0x03:
                    byte[] data = c2 == 0x07 ? r.Skip(7).Take(r[6]).ToArray() : r.Skip(8).Take(r[7] * 2).ToArray();
                    data.CopyTo(memory[c2], 0);
                    return Frame(Head(0xCC, c1, c2, 0x01));
                case 0x82:
                    return Frame(Head(0x01, c1, c2), parameters);
                case 0x81:
                    parameters = r.Skip(5).Take(21).ToArray();
                    return Frame(Head(0xCC, c1, c2, 0x01));
                case 0x8C:
                    Address = r[5] + r[6] * 256;
                    return Frame(Head(0xCC, c1, c2, 0x01));
                case 0x87:
                    return Frame(Head(0xCC, c1, c2, 0x01));
                case 0x10:
                    if (c2 == 0x22) return Frame(new byte[] { 0xCC, 0xFF, 0xFF, 0x10, 0x22, (byte)converter.Length }, converter);
                    converter = r.Skip(6).Take(r[5]).ToArray();
                    return Frame(new byte[] { 0xCC, 0xFF, 0xFF, 0x10, 0x00, 0x00 });
            }
            return null;
        }

        /// <summary>
        /// In work mode 1 (Active) the reader reports the next tag unasked.
        /// </summary>
        public override byte[] Report()
        {
            if (parameters[0] != 1 || !HasTags) return null;
            return Frame(Head(0xCC, 0x01, 0x08, 0x0D), Id(NextTag()));
        }

        static byte[] Id(byte[] tag)
        {
            byte[] id = new byte[12];
            Array.Copy(tag, id, Math.Min(12, tag.Length));
            return id;
        }
    }

    /// <summary>
    /// The active reader, as SolvoMex's parsers expect it.
    /// </summary>
    class ActiveReader : Reader
    {
        readonly Dictionary<byte, byte[]> stored = new Dictionary<byte, byte[]>();

        public ActiveReader(List<byte[]> tags) : base(tags) { }

        public override int RequestLength(List<byte> buf)
        {
            return buf.Count < 6 ? 0 : 7 + buf[5];
        }

        public override byte[] Answer(byte[] r)
        {
            if (!ForMe(r)) return null;
            byte c1 = r[3];
            byte[] payload = r.Skip(6).Take(r[5]).ToArray();
            byte[] reply;
            if (r[4] == 0x21)
            {
                if (c1 == 0xB3) Address = payload[0] + payload[1] * 256;
                // SetCard's B1 21 is read back by GetCard under B4.
                stored[c1 == 0xB1 ? (byte)0xB4 : c1] = payload;
                reply = new byte[0];
            }
            else if (r[4] == 0x22)
            {
                switch (c1)
                {
                    case 0xB0: reply = Encoding.ASCII.GetBytes("Active reader stand-in V1.0"); break;
                    case 0xB1: reply = HasTags ? NextTag() : new byte[0]; break;
                    case 0xB2:
                        List<byte> ids = new List<byte>();
                        for (int i = 0; HasTags && i < payload[0]; i++) ids.AddRange(NextTag());
                        reply = ids.ToArray();
                        break;
                    case 0xB3: reply = new[] { (byte)(Address % 256), (byte)(Address / 256) }; break;
                    default: reply = stored.ContainsKey(c1) ? stored[c1] : new byte[0]; break;
                }
            }
            else return null;
            return Frame(Head(0xCC, c1, 0x00, (byte)reply.Length), reply);
        }
    }

    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2 || (args[0] != "passive" && args[0] != "active"))
            {
                Console.Error.WriteLine("usage: ReaderStub.exe passive|active PORT TAG...");
                return 2;
            }
            List<byte[]> tags = args.Skip(2).Select(Hex).ToList();
            Reader reader = args[0] == "passive" ? (Reader)new PassiveReader(tags) : new ActiveReader(tags);
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine(args[0] + " reader listening on 127.0.0.1:" + args[1]);
            while (true)
            {
                using (Socket client = listener.AcceptSocket())
                {
                    Console.WriteLine("connected");
                    Serve(reader, client);
                    Console.WriteLine("disconnected");
                }
            }
        }

        static void Serve(Reader reader, Socket client)
        {
            List<byte> pending = new List<byte>();
            byte[] chunk = new byte[2048];
            DateTime nextReport = DateTime.Now.AddSeconds(1);
            try
            {
                while (true)
                {
                    if (client.Poll(100000, SelectMode.SelectRead))
                    {
                        int count = client.Receive(chunk);
                        if (count == 0) return;
                        pending.AddRange(chunk.Take(count));
                        HandleRequests(reader, client, pending);
                    }
                    if (DateTime.Now >= nextReport)
                    {
                        nextReport = DateTime.Now.AddSeconds(1);
                        Send(client, reader.Report());
                    }
                }
            }
            catch (SocketException) { }
        }

        /// <summary>
        /// Answers every whole request in pending; bytes that start no request are dropped.
        /// </summary>
        static void HandleRequests(Reader reader, Socket client, List<byte> pending)
        {
            while (pending.Count > 0)
            {
                if (pending[0] != 0x7C)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                int length = reader.RequestLength(pending);
                if (length < 0)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                if (length == 0 || pending.Count < length) return;
                byte[] request = pending.Take(length).ToArray();
                pending.RemoveRange(0, length);
                Console.WriteLine("<- " + BitConverter.ToString(request));
                if (Reader.Checksum(request.Take(length - 1)) != request[length - 1]) continue;
                Send(client, reader.Answer(request));
            }
        }

        static void Send(Socket client, byte[] reply)
        {
            if (reply == null) return;
            Console.WriteLine("-> " + BitConverter.ToString(reply));
            client.Send(reply);
        }

        static byte[] Hex(string text)
        {
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
