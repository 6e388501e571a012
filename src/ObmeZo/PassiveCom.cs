/*
 * Drives the same command set over a serial port. Public methods build frames with Passive, and
 * SendData writes them after recording the pending command and clearing the driver's input buffer.
 * The port's receive handler appends incoming bytes to altCard. A background worker started by the
 * constructor moves them into altCardBuffer, parses them with InputManage and counts the timeout
 * every 50 ms, raising RfidReceived with the port name as attribute. altCardLock guards altCard
 * between the two threads, sendLock keeps sending apart from parsing and timeout counting, and
 * IsActive restarts or stops the worker.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace ObmeZo
{
    public class PassiveCom : SerialPort
    {
        #region field
        /// <summary>
        /// A timeout is reported with the pending address and mark, rtn 0, len 0 and empty data.
        /// </summary>
        public delegate void RfidReceivedEventHandler(String attribute, int  address, int cid, int rtn, int len, String data);

        private RfidReceivedEventHandler rfidReceived = delegate { };

        /// <summary>
        /// Worker running ThreadProc; each ThreadStart replaces it and ThreadStop aborts it.
        /// </summary>
        private Thread ThreadA;

        private Passive psv = new Passive();

        private String strAttribute = "";

        /// <summary>
        /// Filled by sp_DataReceived on the port's event thread and drained by the worker into
        /// altCardBuffer, which only the worker parses.
        /// </summary>
        private ArrayList altCard = new ArrayList();

        private ArrayList altCardBuffer = new ArrayList();

        /// <summary>
        /// Set while InputManage runs; the worker checks it before each pass, and the finally
        /// around the call clears it.
        /// </summary>
        private Boolean blnManageflag = false;

        private int sendAddress = 0;

        private int sendMark = 0;

        /// <summary>
        /// Expected data length of the pending read or identify reply; the parser waits for 7 +
        /// sendLength bytes.
        /// </summary>
        private int sendLength = 0;

        /// <summary>
        /// Worker iterations since the command was sent; the 21st raises the timeout.
        /// </summary>
        private int sendCount = 0;
        #endregion

        /// <summary>
        /// True while sp_DataReceived is reading, so the worker waits for the read to finish before
        /// draining altCard.
        /// </summary>
        private Boolean blnCanAddBuffflag = false;

        /// <summary>
        /// Held while the receive handler appends to altCard and while the worker copies and
        /// replaces it, so no byte appended in between is lost.
        /// </summary>
        private object altCardLock = new object();

        /// <summary>
        /// Held while a command is recorded and sent, and while the worker parses or counts a
        /// timeout, so a command sent meanwhile is recorded after that pass's SendInit.
        /// </summary>
        private object sendLock = new object();
        #region event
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
        ///@param portName:com名称；
        ///@param baudRate:rud波特率
        public PassiveCom(String portName,int baudRate)
        {
            // The port is configured but not opened here, and Write and Read need an open port. A
            // threshold of 1 raises DataReceived once any byte arrives, and both timeouts are 1000
            // ms. The worker starts at once, so it runs before the port opens.
            this.PortName = portName;
            this.BaudRate = baudRate;
            this.Parity = Parity.None;
            this.DataBits = 8;
            this.ReceivedBytesThreshold = 1;
            this.Handshake = Handshake.None;
            this.Parity = Parity.None;
            this.ReadTimeout = 1000;
            this.WriteTimeout = 1000;
            this.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
            this.ThreadStart();
            // The port name is the attribute reported with every event.
            strAttribute = this.PortName;
        }

        ///@param buffer:数据区；
        ///@param length:数据长度
        private void SendData(byte[] buffer,int address, int mark,int length)
        {
            // Recording comes before the write, so the reply is parsed under the new mark.
            // DiscardInBuffer drops bytes still in the driver, but bytes already copied to altCard
            // stay. A write that throws makes the caller return SNDERROR, while the recorded
            // command later times out.
            lock (sendLock)
            {
                sendAddress = address;
                sendMark = mark;
                sendCount = 0;
                sendLength = length;
                this.DiscardInBuffer();
                this.Write(buffer, 0, buffer.Length);
            }
        }

        private void SendTimeOut()
        {
            // Counts only while a command is pending. Each call follows a 50 ms sleep plus any
            // parse time, so the 21st call comes about 1.05 s or more after SendData.
            if (sendMark != 0) sendCount++;

            if(sendCount> 20)
            {
                rfidReceived(strAttribute, sendAddress,sendMark, 0, 0, "");
                SendInit();
            }
        }

        private void SendInit()
        {
            // Clears the pending command, sets the address to ADDR_PUB and replaces both lists,
            // dropping unparsed bytes; once sendMark is 0 the worker's calls stop counting.
            sendCount = 0;
            sendMark = 0;
            sendAddress = Passive.ADDR_PUB;
            altCard = new ArrayList();
            altCardBuffer = new ArrayList();
        }
        #endregion
        #region serial
        /// <summary>
        /// Write-only: true aborts any running worker and starts a fresh one, false only aborts it.
        /// Buffers and the pending command are left as they are.
        /// </summary>
        public Boolean IsActive
        {
            set
            {
                if (value)
                {
                    ThreadStop();
                    ThreadStart();
                }
                else
                {
                    ThreadStop();
                }
            }
        }

        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {

                // The flag is raised before the read and lowered after the append, so the worker
                // skips draining meanwhile. Read returns up to 2048 available bytes and may wait
                // up to ReadTimeout; an exception clears the flag and drops that read.
                blnCanAddBuffflag = true;
                byte[] buffer = new byte[2048];
                int bytes = Read(buffer, 0, buffer.Length);

                lock (altCardLock)
                {
                    for (int i = 0; i < bytes; i++)
                    {
                        altCard.Add(buffer[i]);
                    }
                }
                blnCanAddBuffflag = false;

            }
            catch
            {
                blnCanAddBuffflag =false ;
            }
        }
        #endregion
        #region thread
        /// <summary>
        /// 启动线程
        /// </summary>
        /// 调用方式：调用该类的构造函数里边，自动启动
        private bool ThreadStart()
        {
            // Background, so it does not keep the process alive.
            ThreadA = new Thread(new ThreadStart(ThreadProc));
            if (ThreadA == null)
            {
                return false;
            }
            ThreadA.IsBackground = true;
            ThreadA.Start();
            return true;
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        private void ThreadStop()
        {
            // Nothing to do if no worker was started or it has ended. Abort raises
            // ThreadAbortException in the worker, and the 200 ms sleep gives it time to unwind
            // before a new worker starts.
            if (ThreadA == null || ThreadA.ThreadState == System.Threading.ThreadState.Stopped)
            {
                return;
            }
            ThreadA.Abort();
            Thread.Sleep(200);
        }

        /// <summary>
        /// 线程主体
        /// </summary>
        /// 调用方式：由ThreadStart调用
        private void ThreadProc()
        {
            // Each iteration drains and parses if bytes wait, no parse runs and no read is in
            // progress, then sleeps 50 ms, then counts one timeout step. The catch keeps the loop
            // going after a handler throws, but an abort is rethrown after it and ends the thread.
            while (true)
            {
                try
                {
                    if (altCard.Count >= 1 && blnManageflag == false && blnCanAddBuffflag ==false )
                    {
                        lock (altCardLock)
                        {
                            //将检索值整理成有效值
                            for (int i = 0; i < altCard.Count; i++)
                            {
                                if (altCard[i] != null)
                                {
                                    altCardBuffer.Add((byte)altCard[i]);
                                }
                            }
                            altCard = new ArrayList();//清除原有的数据
                        }
                        // A handler that throws, or an abort by IsActive, still clears the flag.
                        lock (sendLock)
                        {
                            try { InputManage(); } finally { blnManageflag = false; }
                        }
                    }
                    System.Threading.Thread.Sleep(50);

                    // Runs every iteration, even when nothing was parsed; sendLock keeps it from
                    // counting while SendData is recording.
                    lock (sendLock) SendTimeOut();

                }
                catch
                {

                }
            }
        }
        #endregion

        /// <summary>
        /// Called only from the worker under sendLock, so SendData cannot change sendMark or
        /// sendLength mid-parse. Frames are read from the front while six or more bytes remain, and
        /// two-byte fields are little-endian: 0x02 at [3] and 0x01 at [4] give cid 0x0102.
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
                if (sendMark > 0)
                {
                    if (sendMark == Passive.INFO_GET)
                    {
                        // Bytes before INFO_SOI_RCV are dropped one by one; all 112 bytes must be
                        // present before bytes 1 and 2 are compared with INFO_RTN, and a mismatch
                        // drops only that start byte.
                        if ((byte)altCardBuffer[0] != Passive.INFO_SOI_RCV)
                        {
                            altCardBuffer.RemoveAt(0);
                            continue;
                        }
                        else
                        {
                            if (altCardBuffer.Count < 112 )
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
                                cid = Passive.INFO_GET;
                                length = 0X70;
                                rtn = Passive.SUCCEED;
                                byte[] buf = new byte[length];
                                for (int i = 0; i <  buf.Length; i++)
                                {
                                    buf[i] = (byte)altCardBuffer[i]; 
                                }
                                rfidReceived(strAttribute, address, cid , rtn, length, psv.ByteArrayToHexString(buf));
                            }
                        }
                    }
                    else
                    {
                        // Before the switch, break leaves the while loop and keeps the partial
                        // frame for the next pass; sizes waited for are 27 for PARA_GET, 19 for
                        // identify, 51 for CNVT_GET and 7 for the rest.
                        if ( altCardBuffer.Count < 7)
                        {
                            break;
                        }

                        if (sendMark == Passive.PARA_GET && altCardBuffer.Count<27)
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

                        if (sendMark == Passive.CNVT_GET && altCardBuffer.Count<51)
                        {
                            break;
                        }

                        // Within the switch, break only ends the switch, so SendInit below runs
                        // whether an event was raised or a checksum failed; return ends the method
                        // with the bytes kept and the flag cleared by the worker's finally.
                        switch (sendMark)
                        {
                            case Passive.PARA_GET://查询参数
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
                                // On a failed checksum no event is raised, and SendInit clears
                                // sendMark, so this command will not time out either.
                                if (psv.Checksum(altCardBuffer, length) == false)
                                {
                                    break;
                                }
                                cid = (byte)altCardBuffer[4] * 256 + (byte)altCardBuffer[3];
                                rtn = Passive.SUCCEED;
                                length = 21;
                                data = psv.GetData(altCardBuffer, 5, 21);
                                rfidReceived(strAttribute, address, cid, rtn, length, data);
                                break;

                            case Passive.CNVT_SET://设置转换器
                            case Passive.CNVT_GET://查询转换器
                                if ((byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    //错误信息回复数据头
                                    altCardBuffer.RemoveAt(0);
                                    continue;
                                }
                                // The length byte at offset 5 sets the frame size to 7 + length,
                                // so 44 needs 51 bytes; over 80, the first 5 bytes are dropped and
                                // the search resumes. cid and rtn are single bytes here, at
                                // offsets 3 and 4.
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
                                // Status replies to write and set commands are 7 bytes with no
                                // data; after bytes before RCV_SOI are dropped, cid is bytes 3 and
                                // 4, and the result at offset 5 passes through unchanged.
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
                                while (altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                                {
                                    //错误信息回复数据头
                                    altCardBuffer.RemoveAt(0);
                                }
                                // Frame size comes from the length SendData recorded, so
                                // Identify6C (12) needs 19 bytes and Read6C with length 4 needs
                                // 11. AUTOREAD or SUCCEED gives SUCCEED with sendLength bytes from
                                // offset 6; any other result gives FAIL and no data.
                                length = 7 + sendLength;
                                if (altCardBuffer.Count < length)
                                {
                                    return;
                                }
                                address = (byte)altCardBuffer[2] * 256 + (byte)altCardBuffer[1];
                                if (psv.Checksum(altCardBuffer, length) == true )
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
                    while( altCardBuffer.Count > 0 && (byte)altCardBuffer[0] != Passive.RCV_SOI)
                    {
                        altCardBuffer.RemoveAt(0);
                    }

                    // With nothing pending, frames are taken as 19 bytes; an identify result that
                    // succeeded is reported as AUTOREAD with 12 bytes from offset 6, and anything
                    // else, including a failed checksum, is dropped by SendInit.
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
                // Reached after a pass that handled a reply or found a bad checksum; a pass that
                // dropped a stray byte goes on, and one still short of a whole reply returns. It
                // clears sendMark and both buffers, so the loop ends with one reply handled per
                // request.
                SendInit();
            }
            // Reached when under 6 bytes remain or a partial frame broke the loop; the return
            // paths skip this line.
            blnManageflag = false;
        }

        #region function

        /// <summary>
        /// Each method returns SNDERROR if the frame cannot be built or written and SUCCEED once it
        /// is written; the outcome comes through RfidReceived. Send one command at a time, since
        /// each SendData overwrites the pending one.
        /// </summary>
        public  int GetInformation()
        {
            try
            {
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
                // 12 is the identify reply's data length, and the parser reports that many bytes.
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
                // length sizes both the request and the expected reply, 7 + length bytes.
                SendData(psv.Read6B(address, state, length), address, Passive.CARD_GET_6B, length);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int Write6B(int address, int state,int length,byte[] data)
        {
            try
            {
                // 0 here because write replies are fixed 7-byte status frames.
                SendData(psv.Write6B(address,state,length,data), address, Passive.CARD_SET_6B, 0);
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

        public int Read6C(int address,int mem, int state, int length)
        {
            try
            {
                SendData(psv.Read6C(address,mem, state, length), address, Passive.CARD_GET_6C, length);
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
                SendData(psv.Write6C(address, mem,state, length, data), address, Passive.CARD_SET_6C, 0);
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
                // 21 is recorded, but the PARA_GET parser uses its own fixed 27-byte frame and 21
                // data bytes.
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

        public int GetConverter()
        {
            try
            {
                // Converter commands go to ADDR_PUB with sendLength 0; the reply states its own
                // data length at offset 5.
                SendData(psv.GetConverter(), Passive.ADDR_PUB, Passive.CNVT_GET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        public int  SetConverter(byte [] para)
        {
            try
            {
                // The reply is parsed like GetConverter's, except the parser does not wait for the
                // 51-byte minimum.
                SendData(psv.SetConverter(para), Passive.ADDR_PUB, Passive.CNVT_SET, 0);
            }
            catch
            {
                return Passive.SNDERROR;
            }
            return Passive.SUCCEED;
        }

        #endregion

    }
}
