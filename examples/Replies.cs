using System;
using System.Threading;

namespace Examples
{
    /// <summary>
    /// Prints every RfidReceived and lets the example wait for the reply to each command.
    /// </summary>
    static class Replies
    {
        static readonly AutoResetEvent replied = new AutoResetEvent(false);
        public static readonly ManualResetEvent Connected = new ManualResetEvent(false);

        public static void Print(string attribute, int address, int cid, int rtn, int len, string data)
        {
            Console.WriteLine("  attribute={0} address=0x{1:X4} cid=0x{2:X2} rtn={3} len={4} data={5}", attribute, address, cid, rtn, len, data);
            replied.Set();
        }

        public static void OnConnected(object sender, EventArgs e)
        {
            Console.WriteLine("connected");
            Connected.Set();
        }

        public static void OnDisConnected(object sender, EventArgs e)
        {
            Console.WriteLine("disconnected");
        }

        /// <summary>
        /// Sends one command and waits up to two seconds for its reply.
        /// </summary>
        public static void Send(string name, Func<int> command)
        {
            replied.Reset();
            Console.WriteLine(name);
            int result = command();
            if (!replied.WaitOne(2000)) Console.WriteLine("  no reply, the command returned " + result);
            // Lets a reply in several parts arrive whole before the next command.
            Thread.Sleep(100);
        }
    }
}
