/*
 * Sends command frames to a device over TCP and turns its byte replies into RfidReceived events.
 * Each public command builds its frame with Passive and hands it to SendData, which records the
 * pending command (address, mark, expected data length), arms a 50 ms one-shot timer and sends.
 * Incoming hex datagrams become bytes in altCard. InputReceived moves them to altCardBuffer, and
 * InputManage parses them by the rules of the pending command, raising an event per reply and then
 * resetting through SendInit. If 21 ticks pass with no reply, a timeout event is raised instead;
 * with nothing pending, only successful identify frames are reported. sendLock keeps recording,
 * parsing and timeout counting from overlapping.
 */
using System;
using System.Collections;
using TcpCSFramework;

namespace ObmeZo
{

    public class PassiveAsynNet : tcpclient
    {
        #region field
				/// <summary>
				/// Connect and disconnect notifications both forward the sender and args the base
				/// client passes in.
				/// </summary>
				public delegate void RfidConnectedHandler(object sender
								, System.EventArgs e);

				public delegate void RfidDisConnectedHandler(object sender
								, System.EventArgs e);

        /// <summary>
        /// attribute is the remote address text, address the device address, cid the command code
        /// from the reply (or the pending mark on timeout), rtn the result code, len the count of
        /// data bytes and data the text built from them.
        /// </summary>
        public delegate void RfidReceivedEventHandler(String attribute, int  address, int cid, int rtn, int len, String data);

        /// <summary>
        /// Each handler field starts as an empty delegate, so raising it with no subscribers needs
        /// no null check.
        /// </summary>
        private RfidConnectedHandler rfidConnected = delegate { };

				private RfidDisConnectedHandler rfidDisConnected = delegate { };

        private RfidReceivedEventHandler rfidReceived = delegate { };

        /// <summary>
        /// Builds every outgoing frame and provides the hex conversion, checksum and data
        /// extraction used on replies.
        /// </summary>
        private Passive psv = new Passive();

        private String strAttribute = "";

        /// <summary>
        /// Bytes from datagrams wait here until InputReceived moves them to altCardBuffer, which
        /// holds the bytes being parsed; SendInit replaces both.
        /// </summary>
        private System.Collections.ArrayList altCard = new System.Collections.ArrayList();

        private System.Collections.ArrayList altCardBuffer = new System.Collections.ArrayList();

        /// <summary>
        /// True while InputManage runs; a datagram arriving then only queues its bytes in altCard,
        /// and they are parsed after the next datagram.
        /// </summary>
        private Boolean blnManageflag = false;

        /// <summary>
        /// Together with the three fields below, describes the one pending command; sendMark 0
        /// means none is pending.
        /// </summary>
        private int sendAddress = 0;

        private int sendMark = 0;

        /// <summary>
        /// Expected data length of a read or identify reply, whose frame is then 7 + sendLength
        /// bytes; identify commands pass 12, giving 19.
        /// </summary>
        private int sendLength = 0;

        /// <summary>
        /// Raised once per tick by SendTimeOut; the 21st tick raises the timeout event.
        /// </summary>
        private int sendCount = 0;

        // SendData starts it and SendInit stops it, so SendTimeOut is called every 50 ms only
        // while a command is pending, one call at a time as in PassiveNet's worker.
        private System.Threading.Timer tmrTimeOut = null;

        // Held while a command is recorded and sent and while a datagram is parsed or a timeout
        // counted, so a command sent meanwhile is recorded after that pass's SendInit.
        private object sendLock = new object();
        #endregion

        #region event

        public event RfidConnectedHandler RfidConnected
        {
            add
            {
                rfidConnected += value;
            }
            remove
            {
                rfidConnected -= value;
            }
        }

        /// <summary>
        /// The remote address is stored as the attribute passed with every later RfidReceived
        /// event.
        /// </summary>
        public void  ConnectedServer(object sender 
														, TcpCSFramework.NetEventArgs e)
        {
        		strAttribute = IPEndPoint.Address.ToString();
            rfidConnected(sender, e);
        }

				public event RfidDisConnectedHandler RfidDisConnected
				{
						add
						{
								rfidDisConnected += value;
						}
						remove
						{
								rfidDisConnected -= value;
						}
				}

				/// <summary>
				/// Forwards the disconnect unchanged; the pending command and buffers are left as
				/// they are, so a command in flight still ends by timeout.
				/// </summary>
				public void DisConnectedServer(object sender
				, TcpCSFramework.NetEventArgs e)
				{
						rfidDisConnected(sender, e);
				}

        public event RfidReceivedEventHandler RfidReceived
        {
            add
            {
                rfidReceived += value;
            }
            remove
            {
                rfidReceived -= value;
            }
        }
        #endregion

        #region function
        /// <summary>
        /// Hooks the base client's receive, connect and disconnect events. The timer is created
        /// with no due time, so it stays idle until SendData arms it.
        /// </summary>
        public PassiveAsynNet()
        {
            receivedDatagram += new TcpCSFramework.NetEvent(Received);
						connectedServer += new TcpCSFramework.NetEvent(ConnectedServer);
						disconnectedServer += new TcpCSFramework.NetEvent(DisConnectedServer);
            tmrTimeOut = new System.Threading.Timer(TimeOutTick);
		}

				///@param buffer:数据区；
				///@param length:数据长度
				private void SendData(byte[] buffer, int address, int mark, int length)
        {
            // State is recorded before Send, so a reply that comes back at once is parsed under
            // the new mark; Received's parse waits on the lock until then. Zeroing sendCount and
            // arming for 50 ms restarts the timeout for each command.
            lock (sendLock)
            {
                sendAddress = address;
                sendMark = mark;
                sendCount = 0;
                sendLength = length;
                tmrTimeOut.Change(50, System.Threading.Timeout.Infinite);
                Send(buffer);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is one-shot, so ticks never overlap; it is
        /// rearmed only while sendMark is still set, so a stop from SendInit is not undone.
        /// </summary>
        private void TimeOutTick(object state)
        {
            // The next tick is set only once this one returns. An exception thrown on a timer
            // thread ends the process.
            try
            {
                lock (sendLock) SendTimeOut();
                if (sendMark != 0) tmrTimeOut.Change(50, System.Threading.Timeout.Infinite);
            }
            catch { }
        }

        private void SendTimeOut()
        {
            // Counting happens only while a command is pending; with sendMark 0 the count stays at
            // 0.
            if (sendMark != 0) sendCount++;

            // Passing 20 means the 21st tick fires, about 1.05 s after SendData plus the time each
            // tick takes.
            if (sendCount > 20)
            {
                // The timeout event carries the pending address and mark as address and cid, with
                // rtn 0, len 0 and empty data.
                rfidReceived(this.strAttribute, sendAddress, sendMark, 0, 0, "");
                SendInit();
            }
        }

        private void SendInit()
        {
            // Stops the timer first, then clears the pending command and sets the address to
            // ADDR_PUB; replacing both lists drops any bytes not yet parsed.
            tmrTimeOut.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            sendCount = 0;
            sendMark = 0;
            sendAddress = Passive.ADDR_PUB;
            altCard = new ArrayList();
            altCardBuffer = new ArrayList();
        }
        #endregion

        #region Received
        void Received(object sender, TcpCSFramework.NetEventArgs e)
        {
            // The datagram arrives as hex text and is converted back to bytes before being queued.
            byte[] buffer = psv.HexStringToByteArray(e.client.datagram);
            altCard.AddRange(buffer);
            InputReceived();
        }


        private void InputReceived()
        {
        try
        {
            // The pass is skipped while blnManageflag is set; otherwise every queued non-null byte
            // is appended behind any partial frame left in altCardBuffer by an earlier pass.
            if (this.altCard.Count >= 0 && this.blnManageflag == false)
            {
                //将检索值整理成有效值
                for (int i = 0; i < this.altCard.Count; i++)
                {
                    if (this.altCard[i] != null)
                    {
                        this.altCardBuffer.Add((byte)this.altCard[i]);
                    }
                }
                this.altCard = new ArrayList();//清除原有的数据
                // A handler that throws still clears the flag.
                lock (sendLock)
                {
                    try { this.InputManage(); } finally { this.blnManageflag = false; }
                }
            }
            }

            catch
            {

            }
        }

        /// <summary>
        /// Walks altCardBuffer from the front while at least 6 bytes remain. Two-byte fields are
        /// little-endian: 0x34 at [1] and 0x12 at [2] give address 0x1234. A return leaves
        /// blnManageflag set, and the caller's finally clears it.
        /// </summary>
        private void InputManage()
        {
            int length = 0;
            int address = 0;
            int cid = 0;
            int rtn = 0;
            String data = "";
            blnManageflag = true;

            while (altCardBuffer.Count >= 6)
            {
                // With a command pending, the reply is read by that command's rules; otherwise the
                // else branch handles unsolicited frames.
                if (sendMark > 0)
                {
                    if (sendMark == Passive.INFO_GET)
                    {
                        // Bytes before INFO_SOI_RCV are dropped one at a time. All 112 bytes must
                        // be buffered before bytes 1 and 2 are compared with INFO_RTN, and a
                        // mismatch drops only that start byte.
                        if ((byte)altCardBuffer[0] != Passive.INFO_SOI_RCV)
                        {
                            altCardBuffer.RemoveAt(0);
                            continue;
                        }
                        else
                        {
                            if (altCardBuffer.Count < 112)
                            {
                                break;
                            }
                            address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                            if (address != Passive.INFO_RTN)
                            {
                                altCardBuffer.RemoveRange(0, 1);
                                continue;
                            }
                            else
                            {
                                // The full 0x70 = 112 bytes, header included, are passed as hex
                                // text with rtn SUCCEED.
                                cid = Passive.INFO_GET;
                                length = 0X70;
                                rtn = Passive.SUCCEED;
                                byte[] buf = new byte[length];
                                for (int i = 0; i < buf.Length; i++)
                                {
                                    buf[i] = (byte)altCardBuffer[i];
                                }
                                rfidReceived(strAttribute, address, cid, rtn, length, psv.ByteArrayToHexString(buf));
                            }
                        }
                    }
                    else
                    {
                        // These breaks leave the while loop, not a switch, so a short buffer keeps
                        // its bytes and SendInit does not run. Sizes waited for: PARA_GET 27,
                        // identify 19, CNVT_GET 51, the rest 7.
                        if (altCardBuffer.Count < 7)
                        {
                            break;
                        }

                        if (sendMark == Passive.PARA_GET && altCardBuffer.Count < 27)
                        {
                            break;
                        }

                        if (sendMark == Passive.CARD_IDEN_6B && altCardBuffer.Count < 19)
                        {
                            break;
                        }

                        if (sendMark == Passive.CARD_IDEN_6C && altCardBuffer.Count < 19)
                        {
                            break;
                        }

                        if (sendMark == Passive.CNVT_GET && altCardBuffer.Count < 51)
                        {
                            break;
                        }

                        // Inside the switch, break ends only the switch and reaches SendInit
                        // below; continue retries after dropping bytes; return leaves with the
                        // partial frame kept.
                        switch (sendMark)
                        {
                            case Passive.PARA_GET://查询参数
                                // A parameter reply starts with byte 1 rather than RCV_SOI.
                                if ((byte)altCardBuffer[0] != 1)
                                {
                                    //参数查询数据头
                                    altCardBuffer.RemoveAt(0);
                                    continue;
                                }
                                length = 27;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                // A bad checksum ends the switch, so SendInit drops the buffer and
                                // the pending command with no event, and no timeout follows
                                // either.
                                if (psv.Checksum(altCardBuffer, length) == false)
                                {
                                    break;
                                }
                                // cid is bytes 3 and 4; data is the 21 bytes from offset 5.
                                cid = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];
                                rtn = Passive.SUCCEED;
                                length = 21;
                                data = psv.GetData(altCardBuffer, 5, 21);
                                rfidReceived(strAttribute, address, cid, rtn, length, data);
                                break;

                            case Passive.CNVT_SET://设置转换器
                            case Passive.CNVT_GET://查询转换器
                                // Converter replies give their own data length at offset 5; over
                                // 80, the first 5 bytes are dropped and the search resumes. The
                                // frame is 7 + that length, so 10 needs 17 bytes. cid and rtn are
                                // the single bytes at offsets 3 and 4.
                                if ((byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    //错误信息回复数据头
                                    altCardBuffer.RemoveAt(0);
                                    continue;
                                }
                                if ((byte)altCardBuffer[5] > 80)
                                {
                                    altCardBuffer.RemoveRange(0, 5);
                                    continue;
                                }
                                length = 7 + (byte)altCardBuffer[5];

                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                if (psv.Checksum(altCardBuffer, length) == false)
                                {
                                    break;
                                }
                                cid = (byte)altCardBuffer[3];
                                rtn = (byte)altCardBuffer[4];
                                length = (byte)altCardBuffer[5];
                                data = psv.GetData(altCardBuffer, 6, (byte)altCardBuffer[5]);
                                rfidReceived(strAttribute, address, cid, rtn, length, data);
                                break;
                            case Passive.CARD_SET_6B://数据写入
                            case Passive.CARD_SET_6C://数据写入
                            case Passive.GPO_SET://GPO 调节
                            case Passive.PARA_SET://参数写入
                            case Passive.ADDR_SET://设置地址
                                // Write and set replies are fixed 7-byte frames with no data;
                                // after bytes before RCV_SOI are dropped, cid is bytes 3 and 4,
                                // and the device's result byte at offset 5 is passed on as rtn.
                                while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    //错误信息回复数据头
                                    altCardBuffer.RemoveAt(0);
                                }
                                length = 7;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                if (psv.Checksum(altCardBuffer, length) == false)
                                {
                                    break;
                                }
                                cid = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];
                                rtn = (byte)altCardBuffer[5];
                                length = 0;
                                data = "";
                                rfidReceived(strAttribute, address, cid, rtn, length, data);
                                break;

                            case Passive.CARD_IDEN_6B://唯一识别
                            case Passive.CARD_GET_6B://数据读取
                            case Passive.CARD_IDEN_6C://唯一识别
                            case Passive.CARD_GET_6C://数据读取
                                // These replies carry sendLength data bytes from offset 6, so
                                // Read6B with length 8 waits for 15 bytes. AUTOREAD and SUCCEED
                                // both map to SUCCEED with data; any other result goes out as FAIL
                                // with no data. A bad checksum raises nothing.
                                while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    //错误信息回复数据头
                                    altCardBuffer.RemoveAt(0);
                                }
                                length = 7 + sendLength;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                if (psv.Checksum(altCardBuffer, length) == true)
                                {
                                    cid = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];
                                    rtn = (byte)altCardBuffer[5];
                                    if (rtn == Passive.AUTOREAD || rtn == Passive.SUCCEED)
                                    {
                                        //成功
                                        rtn = Passive.SUCCEED;

                                        length = sendLength;

                                        data = psv.GetData(altCardBuffer, 6, length);
                                        rfidReceived(strAttribute, address, cid, rtn, length, data);
                                    }
                                    else
                                    {
                                        //失败
                                        rtn = Passive.FAIL;
                                        length = 0;
                                        data = "";
                                        rfidReceived(strAttribute, address, cid, rtn, length, data);
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
                else
                {
                    //错误信息回复数据头
                    while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                    {
                        altCardBuffer.RemoveAt(0);
                    }

                    // Unsolicited frames are taken as 19 bytes. Only identify results that
                    // succeeded are reported, as AUTOREAD with 12 bytes from offset 6; others are
                    // dropped by the SendInit below. A short buffer breaks the loop and keeps its
                    // bytes.
                    length = 19;
                    if (altCardBuffer.Count < length)
                    {
                        break;
                    }
                    address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                    if (psv.Checksum(altCardBuffer, length) == true)
                    {
                        cid = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];
                        rtn = (byte)altCardBuffer[5];
                        if ((cid == Passive.CARD_IDEN_6C || cid == Passive.CARD_IDEN_6B) && (rtn == Passive.AUTOREAD || rtn == Passive.SUCCEED))
                        {
                            //成功
                            rtn = Passive.AUTOREAD;
                            length = 12;
                            data = psv.GetData(altCardBuffer, 6, length);
                            rfidReceived(strAttribute, address, cid, rtn, length, data);
                        }
                    }
                }
                // A pass that handled a reply or found a bad checksum ends here, which resets the
                // pending command and empties both buffers; a pass that dropped a stray byte goes
                // on, and one still short of a whole reply returns.
                SendInit();
            }
            // Reached when fewer than 6 bytes remain or a short frame broke the loop.
            blnManageflag = false;
        }

        #endregion

        /// <summary>
        /// Each command method returns SNDERROR if building or sending the frame throws, and
        /// SUCCEED once it is sent; the reply or timeout arrives later through RfidReceived. Only
        /// the last command sent is tracked.
        /// </summary>
        public int GetInformation()
        {
            try
            {
                // Sent to ADDR_INFO with sendLength 0; the parser waits for a fixed 112-byte reply
                // instead.
                SendData(psv.GetInformation(), Passive.ADDR_INFO, Passive.INFO_GET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Identify6B(int address)
        {
            try
            {
                // 12 is the data length of an identify reply, giving the 19-byte frame the parser
                // waits for.
                SendData(psv.Identify6B(address), address, Passive.CARD_IDEN_6B, 12);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Read6B(int address, int state, int length)
        {
            try
            {
                // The requested length is also the reply's data length, so the parser waits for 7
                // + length bytes.
                SendData(psv.Read6B(address, state, length), address, Passive.CARD_GET_6B, length);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Write6B(int address, int state, int length, byte[] data)
        {
            try
            {
                // Write commands pass 0 because their reply is a fixed 7-byte status frame.
                SendData(psv.Write6B(address, state, length, data), address, Passive.CARD_SET_6B, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Identify6C(int address)
        {
            try
            {
                SendData(psv.Identify6C(address), address, Passive.CARD_IDEN_6C, 12);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Read6C(int address, int mem, int state, int length)
        {
            try
            {
                SendData(psv.Read6C(address, mem, state, length), address, Passive.CARD_GET_6C, length);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Write6C(int address, int mem, int state, int length, byte[] data)
        {
            try
            {
                SendData(psv.Write6C(address, mem, state, length, data), address, Passive.CARD_SET_6C, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int GetParameters(int address)
        {
            try
            {
                // 21 matches the data bytes the PARA_GET parser takes from offset 5; its 27-byte
                // frame size is fixed in the parser.
                SendData(psv.GetParameters(address), address, Passive.PARA_GET, 21);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;

        }

        public int SetParameters(int address, byte[] para)
        {
            try
            {
                SendData(psv.SetParameters(address, para), address, Passive.PARA_SET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int SetAddress(int address, int paraAddr)
        {
            try
            {
                // The command goes to the current address, and its reply is parsed as a 7-byte
                // status frame.
                SendData(psv.SetAddress(address, paraAddr), address, Passive.ADDR_SET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;

        }

        public int SetGPO(int address, int position, int action)
        {
            try
            {
                // The reply is parsed like the other set commands, with the device's result at
                // offset 5 as rtn.
                SendData(psv.SetGPO(address, position, action), address, Passive.GPO_SET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }
    }
}
