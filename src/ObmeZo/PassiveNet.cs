/*
 * A TCP socket that sends reader commands built by Passive and raises RfidReceived for each reply
 * it parses. A public command method passes its frame to SendData, which records the command code,
 * target address and expected data length as the pending command. A background thread started by
 * the constructor polls the socket every 50 ms, appends bytes to altCard, and InputReceived moves
 * them to altCardBuffer, where InputManage picks the frame layout from the pending command. With
 * no command pending, only 19-byte identify frames are reported, as automatic reads. After more
 * than twenty polls without a consumed reply, SendTimeOut reports the command with result 0 and
 * clears the pending state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;

namespace ObmeZo
{
    /// <summary>
    /// Inherits Socket, so callers connect and close it directly; the base constructor fixes it to
    /// IPv4 TCP.
    /// </summary>
    public class PassiveNet : Socket    // 樞紐读卡器调用类
    {
        public delegate void RfidReceivedEventHandler(string attribute, int address, int cid, int rtn, int len, string data);
        /// <summary>
        /// Starts as an empty delegate so the receive thread can invoke it with no null check; the
        /// Synchronized accessors lock the instance while handlers change.
        /// </summary>
        private RfidReceivedEventHandler rfidReceived = delegate { };
        public event RfidReceivedEventHandler RfidReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                rfidReceived += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                rfidReceived -= value;
            }
        }

        private Thread ThreadA = null;           // 线程定义
        private Passive psv = new Passive();
        /// <summary>
        /// Remote IP address as text, refreshed before each parse pass and passed as the attribute
        /// of every event.
        /// </summary>
        private string strAttribute = "";
        /// <summary>
        /// Holds partial frames between passes until one is consumed or SendInit replaces both
        /// lists.
        /// </summary>
        private ArrayList altCard = new ArrayList();
        private ArrayList altCardBuffer = new ArrayList();
        /// <summary>
        /// Set while InputManage runs; InputReceived skips its pass while it is set.
        /// </summary>
        private bool blnManageflag = false;
        private int sendAddress = 0;
        /// <summary>
        /// Pending command: sendMark is its code (0 for none), sendAddress its target, sendLength
        /// the data bytes expected back, sendCount the polls since it was sent.
        /// </summary>
        private int sendMark = 0;
        private int sendLength = 0;
        private int sendCount = 0;
        // Held while a command is recorded and sent and while the receive thread parses or counts
        // a timeout, so a command sent meanwhile is recorded after that pass's SendInit.
        private object sendLock = new object();

        public PassiveNet()
            : base(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
        {
            UseOnlyOverlappedIO = true;
            // 500 ms bounds blocking Send and Receive calls. The receive thread starts here,
            // before the caller connects.
            ReceiveTimeout = 500;
            SendTimeout = 500;
            ThreadStart(); // 开启线程
        }

        ~PassiveNet()
        {
            Dispose(true);
        }

        /// <summary>
        /// Records the pending command before checking Connected, so a frame that is not sent still
        /// leaves its command pending. An exception from Send propagates to the public method,
        /// which returns SNDERROR.
        /// </summary>
        private void SendData(byte[] buffer, int address, int mark, int length)
        {
            lock (sendLock)
            {
                sendAddress = address;
                sendMark = mark;
                sendCount = 0;
                sendLength = length;
                if (!Connected) return;
                Send(buffer, buffer.Length, SocketFlags.None);
            }
        }

        private void SendTimeOut()
        {
            // Counts only while a command is pending; the receive thread calls this after each
            // 50 ms poll.
            if (sendMark != 0) sendCount++;
            // Passes 20 on the 21st poll, about 1.05 s of sleeps plus read time; the event carries
            // the pending address and command with result 0, length 0 and empty data.
            if (sendCount > 20)
            {
                rfidReceived(strAttribute, sendAddress, sendMark, 0, 0, "");
                SendInit();
            }
        }

        /// <summary>
        /// Replacing both lists drops any bytes received after a consumed frame, and empties
        /// altCardBuffer so InputManage's loop ends.
        /// </summary>
        private void SendInit()
        {
            sendCount = 0;
            sendMark = 0;
            sendAddress = Passive.ADDR_PUB;
            altCard = new ArrayList();
            altCardBuffer = new ArrayList();
        }

        /// <summary>
        /// Write-only: true stops any running thread and starts a fresh one, false only stops it.
        /// </summary>
        public bool IsActive // 线程开关
        {
            set
            {
                if (value)
                {
                    ThreadStop();
                    ThreadStart();
                }
                else
                    ThreadStop();
            }
        }

        private bool ThreadStart()                // 开启线程
        {
            ThreadA = new Thread(ThreadProc);
            if (ThreadA == null)
                return false;
            else
            {
                // A background thread does not keep the process running.
                ThreadA.IsBackground = true;
                ThreadA.Start();
                return true;
            }
        }

        private void ThreadStop()                // 关闭线程
        {
            if (ThreadA != null && ThreadA.ThreadState != ThreadState.Stopped)
            {
                ThreadA.Abort();
                // Gives the aborted thread time to end before a new one starts.
                Thread.Sleep(200);
            }
        }

        private void ThreadProc()             // 线程
        {
            while (true)
            {
                try
                {
                    // Reads only when Available reports data, up to 2048 bytes per poll; more is
                    // picked up on later polls.
                    if (Available > 0)   // 接收处理
                    {
                        byte[] buffer = new Byte[2048];
                        int n = Receive(buffer, buffer.Length, SocketFlags.None);
                        for (int i = 0; i < n; i++)
                            altCard.Add(buffer[i]);
                    }
                    // Runs every poll even with no new bytes, so data kept in altCardBuffer is
                    // tried again.
                    InputReceived();
                    Thread.Sleep(50);
                    lock (sendLock) SendTimeOut();
                }
                catch (ObjectDisposedException)
                {
                    // The socket is closed: the thread ends and no longer holds it.
                    return;
                }
                catch
                {
                    // Any other exception also skips that poll's timeout count; the loop retries
                    // after 50 ms.
                    Thread.Sleep(50);
                }
            }
        }

        private void InputReceived()
        {
            try
            {
                if ((altCard.Count >= 0) && !blnManageflag)
                {
                    // An exception here skips the pass and leaves bytes in altCard for the next
                    // one.
                    strAttribute = ((IPEndPoint)RemoteEndPoint).Address.ToString();
                    for (int i = 0; i < altCard.Count; i++)
                    {
                        if (altCard[i] != null)
                        {
                            altCardBuffer.Add((byte)altCard[i]);
                        }
                    }
                    // A fresh list keeps the moved bytes from being copied twice.
                    altCard = new ArrayList();
                    // A handler that throws, or an abort by IsActive, still clears the flag.
                    lock (sendLock)
                    {
                        try { InputManage(); } finally { blnManageflag = false; }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Parses the frame layout expected for the pending command; a frame is reported only after
        /// its checksum matches, except the INFO_GET block, which is not checked.
        /// </summary>
        private void InputManage()
        {
            int address = 0;
            int mark = 0;
            int rtn = 0;
            int length = 0;
            string data = "";

            blnManageflag = true;
            // Each pass either drops leading bytes and goes on, waits for more data by breaking out
            // or returning, or consumes a frame.
            while (altCardBuffer.Count >= 6)
            {
                // sendMark changes only through the SendInit at the loop's end, which also empties
                // the buffer, so each call consumes at most one frame.
                if (sendMark > 0)
                {
                    if (sendMark == Passive.INFO_GET)  // 读取参数
                    {
                        if ((byte)altCardBuffer[0] != Passive.INFO_SOI_RCV)
                        {
                            altCardBuffer.RemoveAt(0);
                            continue;
                        }
                        else
                        {
                            // Breaking out waits for the whole 112-byte block.
                            if (altCardBuffer.Count < 112) break;
                            // Bytes 1 and 2, low byte first, must equal INFO_RTN; otherwise the
                            // start byte is dropped and the scan resumes.
                            address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                            if (address != Passive.INFO_RTN)
                            {
                                altCardBuffer.RemoveRange(0, 1);
                                continue;
                            }
                            else
                            {
                                mark = Passive.INFO_GET;
                                length = 112;
                                rtn = Passive.SUCCEED;
                                byte[] strData = new byte[length];
                                for (int j = 0; j < strData.Length; j++)
                                {
                                    strData[j] = (byte)altCardBuffer[j];
                                }
                                // The whole block, start byte included, is reported with address
                                // INFO_RTN and length 112.
                                rfidReceived(strAttribute, address, mark, rtn, length, psv.ByteArrayToHexString(strData));
                            }
                        }
                    }
                    else
                    {
                        // 获取标签信号
                        if (altCardBuffer.Count < 7) break;
                        // These breaks leave the while loop, so parsing waits for more bytes: 27
                        // for parameters, 19 for identify replies (six header bytes, twelve data
                        // bytes, a checksum), 51 for converter reads.
                        if ((sendMark == Passive.PARA_GET) && (altCardBuffer.Count < 27)) break;
                        if ((sendMark == Passive.CARD_IDEN_6B) && (altCardBuffer.Count < 19)) break;
                        if ((sendMark == Passive.CARD_IDEN_6C) && (altCardBuffer.Count < 19)) break;
                        if ((sendMark == Passive.CNVT_GET) && (altCardBuffer.Count < 51)) break;
                        switch (sendMark)
                        {
                            case Passive.PARA_GET:
                                // Parameter replies start with byte 1, not RCV_SOI.
                                if ((byte)altCardBuffer[0] != 1)
                                {
                                    altCardBuffer.RemoveAt(0);
                                    continue;
                                }
                                length = 27;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];       //address
                                if (psv.Checksum(altCardBuffer, length))    // Checksum
                                {
                                    mark = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];      // Mark
                                    rtn = Passive.SUCCEED;              // Return
                                    // Data is bytes 5 to 25, 27 minus six framing bytes = 21,
                                    // matching the sendLength GetParameters records.
                                    length -= 6;
                                    data = psv.GetData(altCardBuffer, 5, length); // Data
                                    rfidReceived(strAttribute, address, mark, rtn, length, data);
                                }
                                break;
                            case Passive.CNVT_SET:
                            case Passive.CNVT_GET:
                                if ((byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    altCardBuffer.RemoveAt(0);
                                    continue;
                                }
                                // Byte 5 is the data length; above 80, five bytes are dropped and
                                // the scan resumes.
                                if ((byte)altCardBuffer[5] > 80)
                                {
                                    altCardBuffer.RemoveRange(0, 5);
                                    continue;
                                }
                                // Six header bytes, the data and a checksum: byte 5 = 4 gives 11
                                // bytes, data at 6 to 9.
                                length = 7 + (byte)altCardBuffer[5];
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                if (psv.Checksum(altCardBuffer, length))    // Checksum
                                {
                                    mark = (byte)altCardBuffer[3];          // Mark
                                    length = (byte)altCardBuffer[4];        // Record Length
                                    rtn = (byte)altCardBuffer[5];       // Data Bytes
                                    data = psv.GetData(altCardBuffer, 6, (byte)altCardBuffer[5]); // Data
                                    // The mark is byte 3 alone, byte 4 goes in the rtn slot and
                                    // the data length in the len slot; address stays 0 because
                                    // this case never reads bytes 1 and 2.
                                    rfidReceived(strAttribute, address, mark, length, rtn, data);
                                }
                                break;
                            case Passive.CARD_IDEN_6B:
                            case Passive.CARD_IDEN_6C:
                            case Passive.CARD_GET_6B:
                            case Passive.CARD_GET_6C:
                                // Skipping can empty the list, and the length check then returns.
                                while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    altCardBuffer.RemoveAt(0);
                                };
                                // Seven plus the length recorded at send time: 12 for identify
                                // gives 19.
                                length = 7 + sendLength;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                if (psv.Checksum(altCardBuffer, length))    // Checksum
                                {
                                    mark = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];      // Mark
                                    rtn = (byte)altCardBuffer[5];       // Return
                                    // AUTOREAD and SUCCEED both become SUCCEED with data; any
                                    // other return byte, after a matching checksum, is reported as
                                    // FAIL with no data.
                                    if ((rtn == Passive.AUTOREAD) || (rtn == Passive.SUCCEED))
                                    {
                                        rtn = Passive.SUCCEED;
                                        length = sendLength;
                                        data = psv.GetData(altCardBuffer, 6, length); // Data
                                        rfidReceived(strAttribute, address, mark, rtn, length, data);
                                    }
                                    else
                                    {
                                        rtn = Passive.FAIL;
                                        length = 0;
                                        data = "";
                                        rfidReceived(strAttribute, address, mark, rtn, length, data);
                                    }
                                }
                                break;
                            case Passive.CARD_SET_6B:
                            case Passive.CARD_SET_6C:
                            case Passive.GPO_SET:
                            case Passive.PARA_SET:
                            case Passive.ADDR_SET:
                                while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    altCardBuffer.RemoveAt(0);
                                };
                                // Write and setting replies are seven bytes with no data; the
                                // return byte passes through unchanged.
                                length = 7;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                if (psv.Checksum(altCardBuffer, length))    // Checksum
                                {
                                    mark = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];      // Mark
                                    rtn = (byte)altCardBuffer[5];             // Return
                                    length = 0;
                                    data = "";
                                    rfidReceived(strAttribute, address, mark, rtn, length, data);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // 信号交换激活
                    while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                    {
                        altCardBuffer.RemoveAt(0);
                    };
                    // With nothing pending, only 19-byte frames are tried; identify frames
                    // returning AUTOREAD or SUCCEED are reported as AUTOREAD with 12 data bytes,
                    // and other frames are consumed without an event.
                    length = 19;
                    if (altCardBuffer.Count < length)
                    {
                        // Unlike the returns above, this break still reaches the flag reset below.
                        break;
                    }
                    address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                    if (psv.Checksum(altCardBuffer, length))//电子讯签验
                    {
                        mark = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];//指令码
                        rtn = (byte)altCardBuffer[5];			// 返回码                            
                        if (((mark == Passive.CARD_IDEN_6B) || (mark == Passive.CARD_IDEN_6C)) && ((rtn == Passive.AUTOREAD) || (rtn == Passive.SUCCEED)))
                        {
                            rtn = Passive.AUTOREAD;
                            length = 12;
                            data = psv.GetData(altCardBuffer, 6, length);// 数据
                            rfidReceived(strAttribute, address, mark, rtn, length, data);
                        }
                    }
                }
                // Runs after a pass that handled a frame or found a bad checksum, so such a pass
                // ends the pending command; a pass that dropped a byte goes on, and one still
                // short of a whole reply returns.
                SendInit();
            }
            // The return paths skip this line; InputReceived's finally clears the flag for them.
            blnManageflag = false;
        }

        // *****************************************************

        public int GetInformation()
        {
            try
            {
                // ADDR_INFO becomes the pending address used by a timeout event, and INFO_GET
                // makes the reply parse as a 112-byte block.
                SendData(psv.GetInformation(), Passive.ADDR_INFO, Passive.INFO_GET, 0);
            }
            catch
            {
                // Send failures come back as SNDERROR; SUCCEED only means the bytes were handed to
                // the socket.
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Identify6B(int address)
        {
            try
            {
                // 12 is the data length expected back, giving the 19-byte frame InputManage waits
                // for.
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
                // length is both the count requested and the data length expected in the reply.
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
                // Write replies carry no data, so the expected length is 0.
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
                // length is recorded in bytes as given, while Passive.Read6C sends it as a word
                // count.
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
                // 21 is the data length of the 27-byte parameter reply.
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
                // Parameter, address and GPO settings, like writes, expect a seven-byte reply with
                // no data.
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
