// Stand-in for System.IO.Ports.SerialPort, compiled into SolvoMex and ObmeZo away from Windows.
// Mono's own SerialPort throws NotImplementedException when ReceivedBytesThreshold is set, never
// raises DataReceived and cannot open a pseudo-terminal. This one holds only the members that
// ActiveCom and PassiveCom use: Open() opens PortName as a file (the pseudo-terminal that socat
// links to the reader stand-in), a background thread reads it into a buffer and raises
// DataReceived while at least ReceivedBytesThreshold bytes wait. Parity and Handshake stay
// System's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public Handshake Handshake { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public event SerialDataReceivedEventHandler DataReceived;

        private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);
        [DllImport("libc")]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        private readonly Queue<byte> input = new Queue<byte>();
        private int fd = -1;
        private Thread reader;

        public SerialPort()
        {
            ReceivedBytesThreshold = 1;
            ReadTimeout = -1;
            WriteTimeout = -1;
        }

        public bool IsOpen
        {
            get { return fd >= 0; }
        }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The port is already open.");
            int handle = open(PortName, O_RDWR | O_NOCTTY);
            if (handle < 0) throw new IOException("Cannot open " + PortName + " (errno " + Marshal.GetLastWin32Error() + ").");
            fd = handle;
            reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start(handle);
        }

        public void Close()
        {
            int handle = fd;
            if (handle < 0) return;
            fd = -1;
            // The reader polls in short steps and ends once fd no longer names its handle.
            if (reader != Thread.CurrentThread) reader.Join();
            close(handle);
            DiscardInBuffer();
        }

        private void ReadLoop(object state)
        {
            int handle = (int)state;
            PollFd[] fds = { new PollFd { fd = handle, events = POLLIN } };
            byte[] chunk = new byte[2048];
            while (fd == handle)
            {
                if (poll(fds, 1, 50) <= 0 || fd != handle) continue;
                int count = (int)read(handle, chunk, (IntPtr)chunk.Length);
                if (count <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                int waiting;
                lock (input)
                {
                    for (int i = 0; i < count; i++) input.Enqueue(chunk[i]);
                    waiting = input.Count;
                    Monitor.PulseAll(input);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null && waiting >= ReceivedBytesThreshold)
                    handler(this, new SerialDataReceivedEventArgs());
            }
        }

        /// <summary>
        /// Takes up to count waiting bytes; with none, waits up to ReadTimeout for the first.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            lock (input)
            {
                if (input.Count == 0 && !Monitor.Wait(input, ReadTimeout))
                    throw new TimeoutException();
                int n = 0;
                while (n < count && input.Count > 0) buffer[offset + n++] = input.Dequeue();
                return n;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            for (int done = 0; done < count; )
            {
                int n = (int)write(fd, data, (IntPtr)(count - done));
                if (n < 0) throw new IOException("Write to " + PortName + " failed.");
                done += n;
                Array.Copy(data, n, data, 0, count - done);
            }
        }

        public void DiscardInBuffer()
        {
            lock (input) input.Clear();
        }
    }
}
