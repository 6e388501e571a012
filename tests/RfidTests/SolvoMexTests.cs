/*
 * Drives the SolvoMex active-reader drivers against a ReaderProcess started in "active" mode:
 * ActiveNet over a socket, ActiveAsynNet through its asynchronous client, and ActiveCom over a
 * socat pseudo-terminal linked to the reader's port. Each test subscribes a Replies queue to
 * RfidReceived before connecting, sends commands, and takes the raised replies in order, checking
 * their Cid, Len, Rtn, Address and Data. Data arrives as hex text with a space after each byte,
 * such as "01 02 ". One test plays the reader itself with a TcpListener to send hand-made frames,
 * and TcpCSFrameworkTests checks the asynchronous client's connect and disconnect events.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SolvoMex;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The active reader's commands through SolvoMex's drivers against the reader stand-in.
    /// </summary>
    public class SolvoMexTests
    {
        /// <summary>
        /// Subscribes before Connect so a reply arriving right after the connection is not missed.
        /// replies.Add matches the RfidReceived signature and is passed as a method group.
        /// </summary>
        static ActiveNet ConnectNet(int port, Replies replies)
        {
            ActiveNet net = new ActiveNet();
            net.RfidReceived += replies.Add;
            net.Connect("127.0.0.1", port);
            return net;
        }

        /// <summary>
        /// Shared with TcpCSFrameworkTests. All handlers are attached before Connect, and the
        /// method fails the test unless RfidConnected fires within 5 s. The caller keeps
        /// disconnected to watch for RfidDisConnected.
        /// </summary>
        internal static ActiveAsynNet ConnectAsyn(ReaderProcess reader, Replies replies, ManualResetEvent disconnected)
        {
            ActiveAsynNet asyn = new ActiveAsynNet();
            ManualResetEvent connected = new ManualResetEvent(false);
            asyn.RfidConnected += (sender, e) => connected.Set();
            asyn.RfidDisConnected += (sender, e) => disconnected.Set();
            asyn.RfidReceived += replies.Add;
            asyn.Connect("127.0.0.1", reader.Port);
            Assert.True(connected.WaitOne(5000));
            return asyn;
        }

        [Fact]
        public void InformationComesBackAsTheVersionText()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                Replies replies = new Replies();
                ActiveNet net = ConnectNet(reader.Port, replies);
                net.GetInformation();
                Reply reply = replies.Next();
                Assert.Equal(0xB0, reply.Cid);
                // Data is hex text, so it is turned back into bytes and read as ASCII to find the
                // version.
                Assert.Contains("V1.0", System.Text.Encoding.ASCII.GetString(new Active().HexStringToByteArray(reply.Data)));
                net.IsActive = false;
                net.Close();
            }
        }

        [Fact]
        public void CardNumbersComeOneOrSeveralAtATime()
        {
            using (ReaderProcess reader = new ReaderProcess("active", "0102030405", "A1A2A3A4A5"))
            {
                Replies replies = new Replies();
                ActiveNet net = ConnectNet(reader.Port, replies);
                // The 1 is the reader's address, as the address test below shows; the reply
                // carries the five bytes of the first tag.
                net.GetCardNo(1);
                Reply reply = replies.Next();
                Assert.Equal(new[] { 0xB1, 5 }, new[] { reply.Cid, reply.Len });
                Assert.Equal("01 02 03 04 05 ", reply.Data);
                // The multi-card reply holds both tags in one Data string, the A1 tag first.
                net.GetMultCardNo(1, 2);
                reply = replies.Next();
                Assert.Equal(0xB2, reply.Cid);
                Assert.Equal("A1 A2 A3 A4 A5 01 02 03 04 05 ", reply.Data);
                net.IsActive = false;
                net.Close();
            }
        }

        [Fact]
        public void AFrameWithABadChecksumRaisesNothingAndTheNextGoodOneArrives()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Replies replies = new Replies();
            // Connecting before AcceptSocket works because the started listener queues the
            // connection; the accepted socket then acts as the reader.
            ActiveNet net = ConnectNet(((IPEndPoint)listener.LocalEndpoint).Port, replies);
            using (Socket reader = listener.AcceptSocket())
            {
                byte[] good = { 0xCC, 0x01, 0x00, 0xB3, 0x00, 0x02, 0x01, 0x00, 0x7D };
                // bad is a copy of good with only its final byte changed, and it is sent first.
                byte[] bad = (byte[])good.Clone();
                bad[8] = 0x7E;
                reader.Send(bad);
                reader.Send(good);
                Reply reply = replies.Next();
                Assert.Equal("01 00 ", reply.Data);
                // The short wait shows the bad frame raised nothing, neither before nor after the
                // good one.
                Assert.Null(replies.Next(500));
            }
            net.IsActive = false;
            net.Close();
            listener.Stop();
        }

        [Fact]
        public void RepliesAreParsedAfterAHandlerFails()
        {
            using (ReaderProcess reader = new ReaderProcess("active", "0102"))
            {
                // The frame whose handler threw is raised again before the next reply, over the
                // socket and over the asynchronous client, which has no connection handlers here.
                Replies replies = new Replies();
                bool thrown = false;
                // Throws on its first call only. Because it is subscribed ahead of replies.Add,
                // that throw ends the raise before the queue sees the frame, as multicast delegate
                // invocation stops at a throwing handler.
                ActiveNet.RfidReceivedEventHandler throwOnce = (attribute, address, cid, rtn, len, data) => { if (!thrown) { thrown = true; throw new InvalidOperationException(); } };
                ActiveNet net = new ActiveNet();
                net.RfidReceived += throwOnce;
                net.RfidReceived += replies.Add;
                net.Connect("127.0.0.1", reader.Port);
                net.GetAddress();
                Assert.Equal(0xB3, replies.Next().Cid);
                net.GetCardNo(1);
                Assert.Equal(0xB1, replies.Next().Cid);
                net.Close();
                // Reset so the asynchronous client's first raise throws too.
                thrown = false;
                ActiveAsynNet asyn = new ActiveAsynNet();
                // Passing Invoke as a method group lets the ActiveNet delegate subscribe to
                // ActiveAsynNet's event. The loop below polls IsConnected for up to 100 × 50 ms =
                // 5 s, as no RfidConnected handler is attached.
                asyn.RfidReceived += throwOnce.Invoke;
                asyn.RfidReceived += replies.Add;
                asyn.Connect("127.0.0.1", reader.Port);
                for (int i = 0; i < 100 && !asyn.IsConnected; i++) Thread.Sleep(50);
                asyn.GetAddress();
                // The 300 ms wait shows the address reply whose handler threw has not reached the
                // queue yet.
                Assert.Null(replies.Next(300));
                asyn.GetCardNo(1);
                Assert.Equal(0xB3, replies.Next().Cid);
                Assert.Equal(0xB1, replies.Next().Cid);
                asyn.Close();
                // A worker stopped by IsActive inside a handler leaves the new one parsing.
                ManualResetEvent entered = new ManualResetEvent(false);
                ActiveCom com = new ActiveCom(reader.SerialPortName(), 9600);
                // The first raise signals entered and then blocks its handler for 5 s, so IsActive
                // is set while that handler is still running.
                com.RfidReceived += (attribute, address, cid, rtn, len, data) => { if (!entered.WaitOne(0)) { entered.Set(); Thread.Sleep(5000); } };
                com.RfidReceived += replies.Add;
                com.Open();
                com.GetAddress();
                Assert.True(entered.WaitOne(5000));
                com.IsActive = true;
                com.GetCardNo(1);
                Assert.Equal(0xB3, replies.Next().Cid);
                Assert.Equal(0xB1, replies.Next().Cid);
                com.Close();
            }
        }

        [Fact]
        public void ACommandThatCannotBeSentFailsAndClosingEndsThePolling()
        {
            ActiveNet net = new ActiveNet();
            // Without Connect the command cannot go out and GetCardNo returns Active.FAIL. The
            // same holds below for an unconnected ActiveAsynNet and for ActiveCom on a path no
            // pseudo-terminal is linked at.
            Assert.Equal(Active.FAIL, net.GetCardNo(1));
            // ThreadA is not public, so it is read by reflection. Join returning within 2 s shows
            // Close ended that thread even though the driver never connected.
            Thread polling = (Thread)typeof(ActiveNet).GetField("ThreadA", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(net);
            net.Close();
            Assert.True(polling.Join(2000));
            Assert.Equal(Active.FAIL, new ActiveAsynNet().GetCardNo(1));
            ActiveCom com = new ActiveCom("/tmp/ttyRFIDnone", 9600);
            Assert.Equal(Active.FAIL, com.GetCardNo(1));
            com.IsActive = false;
        }

        [Fact]
        public void CardSetIsTheCardGot()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                Replies replies = new Replies();
                ActiveAsynNet asyn = ConnectAsyn(reader, replies, new ManualResetEvent(false));
                // The set reply has Cid 0xB1. The Get reply data is 02 followed by the three bytes
                // from both arrays.
                asyn.SetCard(1, new byte[] { 0x12, 0x34 }, new byte[] { 0x56 });
                Assert.Equal(0xB1, replies.Next().Cid);
                asyn.GetCard(1);
                Reply reply = replies.Next();
                Assert.Equal(0xB4, reply.Cid);
                Assert.Equal("02 12 34 56 ", reply.Data);
                asyn.Close();
            }
        }

        [Fact]
        public void EachParameterBlockSetIsTheBlockGot()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                Replies replies = new Replies();
                ActiveAsynNet asyn = ConnectAsyn(reader, replies, new ManualResetEvent(false));
                byte[] para = { 0x01, 0x02, 0x03 };
                // All five Set calls go out without waiting, and their replies come back in the
                // same order with Cids 0x80, 0xB5, 0xB8, 0xB9 and 0xBA and no data.
                asyn.SetParameters(1, para);
                asyn.SetSenior(1, new byte[] { 0x04 });
                asyn.SetCanbus(1, new byte[] { 0x05, 0x06 });
                asyn.SetTcpip(1, new byte[] { 127, 0, 0, 1 });
                asyn.SetSyris(1, new byte[] { 0x07 });
                foreach (int cid in new[] { 0x80, 0xB5, 0xB8, 0xB9, 0xBA })
                {
                    Reply reply = replies.Next();
                    Assert.Equal(new[] { cid, 0 }, new[] { reply.Cid, reply.Len });
                }
                asyn.GetParameters(1);
                Assert.Equal("01 02 03 ", replies.Next().Data);
                asyn.GetSenior(1);
                Assert.Equal("04 ", replies.Next().Data);
                asyn.GetCanbus(1);
                Assert.Equal("05 06 ", replies.Next().Data);
                asyn.GetTcpip(1);
                // The TCP/IP bytes 127, 0, 0, 1 come back as hex, so 127 shows as 7F.
                Assert.Equal("7F 00 00 01 ", replies.Next().Data);
                asyn.GetSyris(1);
                Assert.Equal("07 ", replies.Next().Data);
                asyn.Close();
            }
        }

        [Fact]
        public void AddressGotIsTheReadersAndAnAddressSetTakesEffect()
        {
            using (ReaderProcess reader = new ReaderProcess("active", "0102"))
            {
                Replies replies = new Replies();
                ActiveAsynNet asyn = ConnectAsyn(reader, replies, new ManualResetEvent(false));
                asyn.GetAddress();
                Assert.Equal("01 00 ", replies.Next().Data);
                // 0x0107 is 263, and the reply already carries it as Address. A GetCardNo to the
                // old address 1 then gets no answer within 500 ms, while one to 0x0107 returns the
                // tag 0102.
                asyn.SetAddress(1, 0x0107);
                Reply reply = replies.Next();
                Assert.Equal(new[] { 0xB3, 0x0107 }, new[] { reply.Cid, reply.Address });
                asyn.GetCardNo(1);
                Assert.Null(replies.Next(500));
                asyn.GetCardNo(0x0107);
                Assert.Equal("01 02 ", replies.Next().Data);
                asyn.Close();
            }
        }

        [Fact]
        public void RemoteAlarmIsAcknowledged()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                Replies replies = new Replies();
                ActiveAsynNet asyn = ConnectAsyn(reader, replies, new ManualResetEvent(false));
                asyn.SetRemoteAlarm(1, 1);
                Reply reply = replies.Next();
                // The alarm is acknowledged with return code 0 and no data.
                Assert.Equal(new[] { 0xC0, 0, 0 }, new[] { reply.Cid, reply.Rtn, reply.Len });
                asyn.Close();
            }
        }

        [Fact]
        public void ConverterBytesSetAreTheBytesGotOverSerial()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                Replies replies = new Replies();
                // SerialPortName starts socat, linking a pseudo-terminal under /tmp to the
                // reader's TCP port, so ActiveCom's serial traffic reaches the same reader.
                ActiveCom com = new ActiveCom(reader.SerialPortName(), 9600);
                com.RfidReceived += replies.Add;
                com.Open();
                com.SetConverter(new byte[] { 0x01, 0x02 });
                // Both the set and get replies carry Cid 0x10; the get reply holds the two bytes
                // that were set.
                Assert.Equal(0x10, replies.Next().Cid);
                com.GetConverter();
                Reply reply = replies.Next();
                Assert.Equal(new[] { 0x10, 2 }, new[] { reply.Cid, reply.Len });
                Assert.Equal("01 02 ", reply.Data);
                com.Close();
            }
        }
    }

    /// <summary>
    /// TcpCSFramework's tcpclient under the AsynNet drivers.
    /// </summary>
    public class TcpCSFrameworkTests
    {
        [Fact]
        public void ConnectRaisesRfidConnectedAndTheReaderClosingRaisesRfidDisConnected()
        {
            using (ReaderProcess reader = new ReaderProcess("active"))
            {
                ManualResetEvent disconnected = new ManualResetEvent(false);
                ActiveAsynNet asyn = SolvoMexTests.ConnectAsyn(reader, new Replies(), disconnected);
                Assert.True(asyn.IsConnected);
                // Stop kills the reader process, which closes the connection the client holds.
                // RfidDisConnected must then follow within 5 s and IsConnected turn false. Dispose
                // calls Stop again, which skips Kill once the process has exited and only waits
                // for it.
                reader.Stop();
                Assert.True(disconnected.WaitOne(5000));
                Assert.False(asyn.IsConnected);
            }
        }
    }
}
