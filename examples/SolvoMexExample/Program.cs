/*
 * Drives the active reader through the same Replies.Send loop as the passive example, but learns
 * the reader's address as it goes. Remember is subscribed after Print on RfidReceived and copies
 * the address field of every reply into the static address. The lambdas read that field when Send
 * invokes them, not when they are created, so each command goes to whatever address the latest
 * reply came from. GetAddress is sent first, to the public address, so that the commands after it
 * use the address the reader reports.
 */
using System;
using System.Threading;
using SolvoMex;

namespace Examples
{
    /// <summary>
    /// Sends each SolvoMex command once to the active reader and prints the replies.
    /// SolvoMexExample.exe com PORTNAME | net HOST PORT | asyn HOST PORT
    /// </summary>
    class Program
    {
        /// <summary>
        /// Static so the static handler Remember and the command lambdas share one value; it starts
        /// as PUB_ADDRESS until the first reply arrives.
        /// </summary>
        static int address = Active.PUB_ADDRESS;

        /// <summary>
        /// Matches the RfidReceived handler signature and ignores all but the sender's address.
        /// Every reply overwrites the field, including replies to commands that do not concern the
        /// address.
        /// </summary>
        static void Remember(string attribute, int from, int cid, int rtn, int len, string data)
        {
            // For example, if GetAddress is answered from 0x0005, GetInformation's reply then sets
            // address, and GetCardNo is sent to that address.
            address = from;
        }

        static int Main(string[] args)
        {
            dynamic reader;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "com":
                    ActiveCom com = new ActiveCom(args[1], 9600);
                    com.RfidReceived += Replies.Print;
                    com.RfidReceived += Remember;
                    com.Open();
                    reader = com;
                    break;
                case "net":
                    ActiveNet net = new ActiveNet();
                    net.RfidReceived += Replies.Print;
                    net.RfidReceived += Remember;
                    net.Connect(args[1], int.Parse(args[2]));
                    reader = net;
                    break;
                case "asyn":
                    ActiveAsynNet asyn = new ActiveAsynNet();
                    asyn.RfidReceived += Replies.Print;
                    asyn.RfidReceived += Remember;
                    asyn.RfidConnected += Replies.OnConnected;
                    asyn.RfidDisConnected += Replies.OnDisConnected;
                    asyn.Connect(args[1], int.Parse(args[2]));
                    // The asyn transport sends nothing until OnConnected sets Replies.Connected;
                    // after 3000 ms without it Main returns 1.
                    if (!Replies.Connected.WaitOne(3000)) return 1;
                    reader = asyn;
                    break;
                default:
                    Console.Error.WriteLine("usage: SolvoMexExample.exe com PORTNAME | net HOST PORT | asyn HOST PORT");
                    return 2;
            }
            // The address the reader answers from is used for every later command.
            Replies.Send("GetAddress", () => reader.GetAddress());
            Replies.Send("GetInformation", () => reader.GetInformation());
            Replies.Send("GetCardNo", () => reader.GetCardNo(address));
            Replies.Send("GetMultCardNo", () => reader.GetMultCardNo(address, 2));
            Replies.Send("SetCard", () => reader.SetCard(address, new byte[] { 0x12, 0x34, 0x56, 0x78 }, new byte[] { 0x01 }));
            Replies.Send("GetCard", () => reader.GetCard(address));
            Replies.Send("SetParameters", () => reader.SetParameters(address, new byte[] { 0x01, 0x02, 0x03 }));
            Replies.Send("GetParameters", () => reader.GetParameters(address));
            Replies.Send("SetSenior", () => reader.SetSenior(address, new byte[] { 0x04, 0x05 }));
            Replies.Send("GetSenior", () => reader.GetSenior(address));
            Replies.Send("SetCanbus", () => reader.SetCanbus(address, new byte[] { 0x00, 0x00, 0x01, 0x00 }));
            Replies.Send("GetCanbus", () => reader.GetCanbus(address));
            Replies.Send("SetTcpip", () => reader.SetTcpip(address, new byte[] { 127, 0, 0, 1 }));
            Replies.Send("GetTcpip", () => reader.GetTcpip(address));
            Replies.Send("SetSyris", () => reader.SetSyris(address, new byte[] { 0x07 }));
            Replies.Send("GetSyris", () => reader.GetSyris(address));
            // The reader is given the address it already answered from, so the commands after this
            // still reach it.
            Replies.Send("SetAddress", () => reader.SetAddress(address, address));
            Replies.Send("SetRemoteAlarm", () => reader.SetRemoteAlarm(address, (byte)1));
            // The converter commands are sent only over the serial link.
            if (args[0] == "com")
            {
                Replies.Send("SetConverter", () => reader.SetConverter(new byte[] { 0x00, 0x01 }));
                Replies.Send("GetConverter", () => reader.GetConverter());
            }
            reader.Close();
            return 0;
        }
    }
}
