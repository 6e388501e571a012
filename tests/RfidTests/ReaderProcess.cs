using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RfidTests
{
    /// <summary>
    /// The reader stand-in started for one test on a free port, with a socat pseudo-terminal for
    /// the serial drivers on demand.
    /// </summary>
    sealed class ReaderProcess : IDisposable
    {
        public readonly int Port;
        readonly string arguments;
        Process reader;
        Process socat;

        public ReaderProcess(string mode, params string[] tags)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            arguments = string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReaderStub.exe"), mode, Port.ToString() }.Concat(tags));
            Start();
        }

        /// <summary>
        /// Starts the stand-in and returns once it listens.
        /// </summary>
        public void Start()
        {
            ManualResetEvent listening = new ManualResetEvent(false);
            reader = Run("mono", arguments, line => { if (line != null && line.Contains("listening")) listening.Set(); });
            if (!listening.WaitOne(20000)) throw new TimeoutException("The reader stand-in did not start.");
        }

        /// <summary>
        /// Ends the stand-in, which closes the connection it serves.
        /// </summary>
        public void Stop()
        {
            if (!reader.HasExited) reader.Kill();
            reader.WaitForExit();
        }

        /// <summary>
        /// A pseudo-terminal linked to the stand-in, for PassiveCom and ActiveCom.
        /// </summary>
        public string SerialPortName()
        {
            return SerialPortName(Port);
        }

        /// <summary>
        /// A pseudo-terminal linked to another TCP port, such as a relay in front of the stand-in.
        /// </summary>
        public string SerialPortName(int port)
        {
            string link = "/tmp/ttyRFID" + port;
            // A socat that was killed leaves its link behind, pointing at a pseudo-terminal that
            // may since belong to another test.
            File.Delete(link);
            socat = Run("socat", "pty,raw,echo=0,link=" + link + " tcp:127.0.0.1:" + port, line => { });
            for (int i = 0; i < 200 && !File.Exists(link); i++) Thread.Sleep(50);
            return link;
        }

        static Process Run(string file, string args, Action<string> output)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            Process process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => output(e.Data);
            process.BeginOutputReadLine();
            return process;
        }

        public void Dispose()
        {
            if (socat != null && !socat.HasExited) socat.Kill();
            Stop();
        }
    }

    /// <summary>
    /// Relays the stand-in one connection at a time and sends each chunk of its replies after a
    /// stray byte, with the last byte 200 ms later, as a reader's reply may come over a slow link.
    /// </summary>
    sealed class SplittingRelay : IDisposable
    {
        public readonly int Port;
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public SplittingRelay(int readerPort)
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread relay = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket client = listener.AcceptSocket();
                        Socket reader = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        reader.Connect(IPAddress.Loopback, readerPort);
                        new Thread(() => Pump(client, reader, false)) { IsBackground = true }.Start();
                        Pump(reader, client, true);
                    }
                }
                catch { }
            });
            relay.IsBackground = true;
            relay.Start();
        }

        static void Pump(Socket from, Socket to, bool split)
        {
            byte[] buffer = new byte[2048];
            try
            {
                int n;
                while ((n = from.Receive(buffer)) > 0)
                {
                    if (split)
                    {
                        to.Send(new byte[] { 0x00 });
                        to.Send(buffer, n - 1, SocketFlags.None);
                        Thread.Sleep(200);
                        to.Send(buffer, n - 1, 1, SocketFlags.None);
                    }
                    else to.Send(buffer, n, SocketFlags.None);
                }
            }
            catch { }
            from.Close();
            to.Close();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// The RfidReceived arguments of one reply.
    /// </summary>
    class Reply
    {
        public string Attribute, Data;
        public int Address, Cid, Rtn, Len;
    }

    /// <summary>
    /// Collects the replies a driver raises, for a test to take in order.
    /// </summary>
    class Replies
    {
        readonly System.Collections.Concurrent.BlockingCollection<Reply> queue = new System.Collections.Concurrent.BlockingCollection<Reply>();

        public void Add(string attribute, int address, int cid, int rtn, int len, string data)
        {
            queue.Add(new Reply { Attribute = attribute, Address = address, Cid = cid, Rtn = rtn, Len = len, Data = data });
        }

        /// <summary>
        /// The next reply, or null when none comes within the time. The passive drivers raise
        /// RfidReceived before they clear the pending command, so the next command waits a little.
        /// </summary>
        public Reply Next(int milliseconds = 5000)
        {
            Reply reply;
            if (!queue.TryTake(out reply, milliseconds)) return null;
            Thread.Sleep(100);
            return reply;
        }
    }
}
