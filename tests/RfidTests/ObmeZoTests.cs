using System;
using System.Reflection;
using System.Threading;
using ObmeZo;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The passive reader's commands through ObmeZo's drivers against the reader stand-in.
    /// </summary>
    public class ObmeZoTests
    {
        /// <summary>
        /// Each tag is 24 hex digits, which is 12 bytes, the length that Identify6B's reply is
        /// expected to report.
        /// </summary>
        const string Tag1 = "E20000000000000000000001", Tag2 = "E20000000000000000000002";

        static string Hex(string id)
        {
            // A round trip through Passive's converters gives the same spacing and case as
            // reply.Data, so tag text can be compared directly.
            return new Passive().ByteArrayToHexString(new Passive().HexStringToByteArray(id));
        }

        static PassiveNet ConnectNet(ReaderProcess reader, Replies replies)
        {
            // The handler is attached before Connect, and the driver is returned as soon as
            // Connect returns, with no wait for a connected event.
            PassiveNet net = new PassiveNet();
            net.RfidReceived += replies.Add;
            net.Connect("127.0.0.1", reader.Port);
            return net;
        }

        static PassiveAsynNet ConnectAsyn(ReaderProcess reader, Replies replies)
        {
            PassiveAsynNet asyn = new PassiveAsynNet();
            // The asynchronous driver's Connect does not block until connected, so the test waits
            // up to 5 s for RfidConnected before any command is sent.
            ManualResetEvent connected = new ManualResetEvent(false);
            asyn.RfidConnected += (sender, e) => connected.Set();
            asyn.RfidDisConnected += (sender, e) => { };
            asyn.RfidReceived += replies.Add;
            asyn.Connect("127.0.0.1", reader.Port);
            Assert.True(connected.WaitOne(5000));
            return asyn;
        }

        static PassiveCom OpenCom(ReaderProcess reader, Replies replies)
        {
            // The baud rate is 9600, the same rate FormHost.Ini writes for the window.
            PassiveCom com = new PassiveCom(reader.SerialPortName(), 9600);
            com.RfidReceived += replies.Add;
            com.Open();
            return com;
        }

        /// <summary>
        /// Runs the commands through PassiveNet, PassiveAsynNet and PassiveCom in turn, each joined
        /// to the port with these handlers and with none for RfidConnected or RfidDisConnected.
        /// </summary>
        static void WithEachDriver(ReaderProcess reader, int port, Action<dynamic> commands, params Action<string, int, int, int, int, string>[] handlers)
        {
            PassiveNet net = new PassiveNet();
            // Using the Invoke method group turns each Action into a new delegate of the event's
            // own type, which a plain Action cannot be assigned as.
            foreach (var handler in handlers) net.RfidReceived += handler.Invoke;
            net.Connect("127.0.0.1", port);
            // The commands take a dynamic argument, so the same method names bind at run time on
            // each of the three driver classes.
            commands(net);
            net.Close();
            PassiveAsynNet asyn = new PassiveAsynNet();
            foreach (var handler in handlers) asyn.RfidReceived += handler.Invoke;
            asyn.Connect("127.0.0.1", port);
            // With no RfidConnected handler, the flag is polled instead: up to 100 × 50 ms, which
            // is 5 s.
            for (int i = 0; i < 100 && !asyn.isconnected; i++) Thread.Sleep(50);
            commands(asyn);
            asyn.Close();
            PassiveCom com = new PassiveCom(reader.SerialPortName(port), 9600);
            foreach (var handler in handlers) com.RfidReceived += handler.Invoke;
            com.Open();
            commands(com);
            com.Close();
        }

        [Fact]
        public void InformationComesBackAsTheReadersText()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                Replies replies = new Replies();
                PassiveNet net = ConnectNet(reader, replies);
                // GetInformation is expected to return 1; its reply then arrives through the
                // event.
                Assert.Equal(1, net.GetInformation());
                Reply reply = replies.Next();
                Assert.Equal(Passive.INFO_GET, reply.Cid);
                Assert.Equal(112, reply.Len);
                Assert.StartsWith("0A 20 20 ", reply.Data);
                // Both PassiveNet tests clear IsActive before Close.
                net.IsActive = false;
                net.Close();
            }
        }

        [Fact]
        public void Identify6BAnd6CReturnTheTagsInTurn()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1, Tag2))
            {
                Replies replies = new Replies();
                PassiveNet net = ConnectNet(reader, replies);
                net.Identify6B(1);
                Reply reply = replies.Next();
                Assert.Equal(new[] { Passive.CARD_IDEN_6B, Passive.SUCCEED, 12 }, new[] { reply.Cid, reply.Rtn, reply.Len });
                Assert.Equal(Hex(Tag1), reply.Data);
                net.Identify6C(1);
                reply = replies.Next();
                Assert.Equal(Passive.CARD_IDEN_6C, reply.Cid);
                Assert.Equal(Hex(Tag2), reply.Data);
                net.Identify6C(1);
                Assert.Equal(Hex(Tag1), replies.Next().Data);
                net.IsActive = false;
                net.Close();
            }
        }

        [Fact]
        public void TagMemoryWrittenIsReadBackFor6BAnd6C()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1))
            {
                Replies replies = new Replies();
                PassiveAsynNet asyn = ConnectAsyn(reader, replies);
                // Each write is followed by a read with the same arguments, and the read must
                // return exactly the bytes written.
                asyn.Write6B(1, 0, 3, new byte[] { 0x61, 0x62, 0x63 });
                Assert.Equal(new[] { Passive.CARD_SET_6B, Passive.SUCCEED }, Cid(replies.Next()));
                asyn.Read6B(1, 0, 3);
                Reply reply = replies.Next();
                Assert.Equal(new[] { Passive.CARD_GET_6B, Passive.SUCCEED }, Cid(reply));
                Assert.Equal("61 62 63 ", reply.Data);
                asyn.Write6C(1, 3, 0, 4, new byte[] { 0x11, 0x22, 0x33, 0x44 });
                Assert.Equal(new[] { Passive.CARD_SET_6C, Passive.SUCCEED }, Cid(replies.Next()));
                asyn.Read6C(1, 3, 0, 4);
                reply = replies.Next();
                Assert.Equal(new[] { Passive.CARD_GET_6C, Passive.SUCCEED }, Cid(reply));
                Assert.Equal("11 22 33 44 ", reply.Data);
                asyn.Close();
            }
        }

        static int[] Cid(Reply reply)
        {
            // Only the command and return code are compared, so one expected array can state both.
            return new[] { reply.Cid, reply.Rtn };
        }

        /// <summary>
        /// A timeout report: rtn 0 and no data, under the command and address that were pending.
        /// </summary>
        static void AssertTimedOut(Reply reply, int cid, int address)
        {
            Assert.Equal(new[] { cid, 0, address, 0 }, new[] { reply.Cid, reply.Rtn, reply.Address, reply.Len });
            Assert.Equal("", reply.Data);
        }

        [Fact]
        public void ParametersSetAreTheParametersGot()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                Replies replies = new Replies();
                PassiveAsynNet asyn = ConnectAsyn(reader, replies);
                // The 21 bytes go out with SetParameters and must come back unchanged, both as Len
                // and as hex text.
                byte[] parameters = { 0, 10, 0, 2, 0, 1, 10, 20, 1, 30, 1, 2, 1, 1, 0, 1, 2, 3, 4, 5, 6 };
                asyn.SetParameters(1, parameters);
                Assert.Equal(new[] { Passive.PARA_SET, Passive.SUCCEED }, Cid(replies.Next()));
                asyn.GetParameters(1);
                Reply reply = replies.Next();
                Assert.Equal(new[] { Passive.PARA_GET, Passive.SUCCEED, 21 }, new[] { reply.Cid, reply.Rtn, reply.Len });
                Assert.Equal(new Passive().ByteArrayToHexString(parameters), reply.Data);
                asyn.Close();
            }
        }

        [Fact]
        public void GpoIsAcknowledged()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                Replies replies = new Replies();
                PassiveAsynNet asyn = ConnectAsyn(reader, replies);
                asyn.SetGPO(1, 2, 1);
                Assert.Equal(new[] { Passive.GPO_SET, Passive.SUCCEED }, Cid(replies.Next()));
                asyn.Close();
            }
        }

        [Fact]
        public void AnUnansweredCommandTimesOutOverBothNetworkDrivers()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1))
            {
                // Another address gets no answer: after about a second each driver reports rtn 0
                // with no data.
                Replies replies = new Replies();
                // The same Replies collector is shared by both drivers, because each timeout
                // report is taken before the next driver connects.
                PassiveNet net = ConnectNet(reader, replies);
                net.Identify6C(9);
                AssertTimedOut(replies.Next(), Passive.CARD_IDEN_6C, 9);
                net.IsActive = false;
                net.Close();
                PassiveAsynNet asyn = ConnectAsyn(reader, replies);
                asyn.Identify6C(9);
                AssertTimedOut(replies.Next(), Passive.CARD_IDEN_6C, 9);
                asyn.Close();
            }
        }

        [Fact]
        public void RepliesInPartsAfterAStrayByteReachEachDriver()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1))
            using (SplittingRelay relay = new SplittingRelay(reader.Port))
            {
                Replies replies = new Replies();
                WithEachDriver(reader, relay.Port, driver =>
                {
                    driver.GetInformation();
                    Assert.StartsWith("0A 20 20 ", replies.Next().Data);
                    driver.Write6C(1, 3, 0, 4, new byte[] { 0x11, 0x22, 0x33, 0x44 });
                    Assert.Equal(new[] { Passive.CARD_SET_6C, Passive.SUCCEED }, Cid(replies.Next()));
                    driver.Read6C(1, 3, 0, 4);
                    Assert.Equal("11 22 33 44 ", replies.Next().Data);
                    driver.GetParameters(1);
                    Assert.Equal(21, replies.Next().Len);
                    // Only the serial driver is given the converter command here, which returns 44
                    // bytes.
                    if (driver is PassiveCom)
                    {
                        driver.GetConverter();
                        Assert.Equal(44, replies.Next().Len);
                    }
                }, replies.Add);
            }
        }

        [Fact]
        public void RepliesAreParsedAfterAHandlerThrows()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                Replies replies = new Replies();
                bool thrown = false;
                // The throwing handler is attached ahead of replies.Add. When it throws, the rest
                // of the multicast invocation does not run, so that reply may never reach the
                // collector.
                WithEachDriver(reader, reader.Port, driver =>
                {
                    // The flag is reset for each driver, so every driver meets exactly one
                    // throwing handler.
                    thrown = false;
                    driver.SetGPO(1, 2, 1);
                    // The reply whose handler threw is raised again or times out.
                    while (replies.Next(1500) != null) { }
                    driver.GetParameters(1);
                    // A matching reply here shows that the driver still parses input after the
                    // handler fault.
                    Assert.Equal(new[] { Passive.PARA_GET, Passive.SUCCEED }, Cid(replies.Next()));
                }, (attribute, address, cid, rtn, len, data) => { if (!thrown) { thrown = true; throw new InvalidOperationException(); } }, replies.Add);
            }
        }

        [Fact]
        public void ACommandSentWhileTheLastReplyIsHandledGetsItsOwnReply()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                // Each reply is handled for 300 ms after Add, and the next command goes meanwhile.
                Replies replies = new Replies();
                // replies.Add runs before the sleeping handler, so the test sees each reply while
                // the driver is still inside its handlers.
                WithEachDriver(reader, reader.Port, driver =>
                {
                    driver.SetGPO(1, 2, 1);
                    Assert.Equal(Passive.GPO_SET, replies.Next().Cid);
                    // This command is sent while the GPO reply's handlers are still sleeping, and
                    // it must get its own PARA_GET reply, not a stale one.
                    driver.GetParameters(1);
                    Assert.Equal(new[] { Passive.PARA_GET, Passive.SUCCEED }, Cid(replies.Next()));
                }, replies.Add, (attribute, address, cid, rtn, len, data) => Thread.Sleep(300));
            }
        }

        [Fact]
        public void ClosingPassiveNetEndsItsReceiveThread()
        {
            PassiveNet net = new PassiveNet();
            // The thread is read through reflection before Close, so the test keeps hold of it
            // whatever Close does to the field. No Connect is made first.
            Thread receiving = (Thread)typeof(PassiveNet).GetField("ThreadA", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(net);
            net.Close();
            // Joining for up to 2 s shows the thread ends after Close alone.
            Assert.True(receiving.Join(2000));
        }

        [Fact]
        public void WorkModeActiveMakesTheReaderReportTagsUnasked()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1, Tag2))
            {
                Replies replies = new Replies();
                PassiveAsynNet asyn = ConnectAsyn(reader, replies);
                byte[] parameters = new byte[21];
                // The test expects a first parameter byte of 1 to switch the reader into reporting
                // tags on its own.
                parameters[0] = 1;
                asyn.SetParameters(1, parameters);
                Assert.Equal(Passive.PARA_SET, replies.Next().Cid);
                Reply first = replies.Next(), second = replies.Next();
                // Unasked reports carry the AUTOREAD return code, not SUCCEED.
                Assert.Equal(new[] { Passive.CARD_IDEN_6C, Passive.AUTOREAD }, Cid(first));
                Assert.Equal(Hex(Tag1), first.Data);
                Assert.Equal(Hex(Tag2), second.Data);
                asyn.Close();
            }
        }

        [Fact]
        public void AfterSetAddressTheNewAddressAnswersAndTheOldTimesOut()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1))
            {
                Replies replies = new Replies();
                PassiveCom com = OpenCom(reader, replies);
                com.SetAddress(1, 5);
                Reply reply = replies.Next();
                // The acknowledgement already carries the new address, 5.
                Assert.Equal(new[] { Passive.ADDR_SET, Passive.SUCCEED, 5 }, new[] { reply.Cid, reply.Rtn, reply.Address });
                com.Identify6C(5);
                Assert.Equal(Hex(Tag1), replies.Next().Data);
                com.Identify6C(1);
                // No answer: after about a second the driver reports rtn 0 with no data.
                AssertTimedOut(replies.Next(), Passive.CARD_IDEN_6C, 1);
                com.Close();
            }
        }

        [Fact]
        public void ConverterBytesSetAreTheBytesGot()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            {
                Replies replies = new Replies();
                PassiveCom com = OpenCom(reader, replies);
                // The bytes 1 to 44 make any lost, moved or changed byte show in the read-back
                // text.
                byte[] converter = new byte[44];
                for (int i = 0; i < converter.Length; i++) converter[i] = (byte)(i + 1);
                com.SetConverter(converter);
                Reply reply = replies.Next();
                // The set reply is checked against the literal command 0x10 with return 0 and no
                // data. The get reply below comes under the same command and carries the 44 bytes.
                Assert.Equal(new[] { 0x10, 0, 0 }, new[] { reply.Cid, reply.Rtn, reply.Len });
                com.GetConverter();
                reply = replies.Next();
                Assert.Equal(new[] { 0x10, 44 }, new[] { reply.Cid, reply.Len });
                Assert.Equal(new Passive().ByteArrayToHexString(converter), reply.Data);
                com.Close();
            }
        }
    }
}
