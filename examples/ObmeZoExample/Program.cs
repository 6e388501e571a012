/*
 * Picks a transport from the first argument, hooks Replies.Print to the reader's RfidReceived
 * event, then runs a fixed list of commands through Replies.Send, which waits for a reply after
 * each one. The reader is held as dynamic so one command list serves all three transport types; a
 * call a type lacks fails only at run time. Exit code 0 means the list ran, 1 means the asyn link
 * did not come up in time, and 2 means the arguments were not recognised.
 */
using System;
using ObmeZo;

namespace Examples
{
    /// <summary>
    /// Sends each ObmeZo command once to the passive reader and prints the replies. Commands go to
    /// the broadcast address until SetAddress gives the reader address 1.
    /// ObmeZoExample.exe com PORTNAME | net HOST PORT | asyn HOST PORT
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            dynamic reader;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "com":
                    PassiveCom com = new PassiveCom(args[1], 9600);
                    com.RfidReceived += Replies.Print;
                    com.Open();
                    reader = com;
                    break;
                case "net":
                    PassiveNet net = new PassiveNet();
                    net.RfidReceived += Replies.Print;
                    net.Connect(args[1], int.Parse(args[2]));
                    reader = net;
                    break;
                case "asyn":
                    PassiveAsynNet asyn = new PassiveAsynNet();
                    asyn.RfidReceived += Replies.Print;
                    asyn.RfidConnected += Replies.OnConnected;
                    asyn.RfidDisConnected += Replies.OnDisConnected;
                    asyn.Connect(args[1], int.Parse(args[2]));
                    // Commands start only after OnConnected has set Replies.Connected; if that
                    // takes longer than 3000 ms, Main returns 1 at once.
                    if (!Replies.Connected.WaitOne(3000)) return 1;
                    reader = asyn;
                    break;
                default:
                    Console.Error.WriteLine("usage: ObmeZoExample.exe com PORTNAME | net HOST PORT | asyn HOST PORT");
                    return 2;
            }
            // Nothing reassigns address, so every addressed command goes to ADDR_PUB, SetAddress
            // included.
            int address = Passive.ADDR_PUB;
            // data.Length (4) is the length for both the 6B and the 6C pairs, and each read uses
            // the same position arguments as its write, so each read asks for exactly the bytes
            // just written.
            byte[] data = { 0x11, 0x22, 0x33, 0x44 };
            // Work mode 0 (command) keeps the reader from reporting tags unasked.
            byte[] parameters = { 0, 10, 0, 0, 0, 1, 10, 20, 1, 30, 1, 2, 1, 1, 0, 1, 2, 3, 4, 5, 6 };
            // Send resets its reply event before it invokes the lambda, so the wait counts only
            // replies raised after that point.
            Replies.Send("GetInformation", () => reader.GetInformation());
            Replies.Send("Identify6B", () => reader.Identify6B(address));
            Replies.Send("Identify6C", () => reader.Identify6C(address));
            Replies.Send("Write6B", () => reader.Write6B(address, 0, data.Length, data));
            Replies.Send("Read6B", () => reader.Read6B(address, 0, data.Length));
            Replies.Send("Write6C", () => reader.Write6C(address, 3, 0, data.Length, data));
            Replies.Send("Read6C", () => reader.Read6C(address, 3, 0, data.Length));
            Replies.Send("SetParameters", () => reader.SetParameters(address, parameters));
            Replies.Send("GetParameters", () => reader.GetParameters(address));
            Replies.Send("SetAddress", () => reader.SetAddress(address, 1));
            Replies.Send("SetGPO", () => reader.SetGPO(1, 1, 1));
            // Only the serial reader is sent SetConverter and GetConverter; the two network cases
            // skip them.
            if (args[0] == "com")
            {
                Replies.Send("SetConverter", () => reader.SetConverter(new byte[44]));
                Replies.Send("GetConverter", () => reader.GetConverter());
            }
            reader.Close();
            return 0;
        }
    }
}
