/*
 * Turns a serial port into a command channel for a device that speaks the frame format built by
 * Active. Each public command asks Active for a frame and writes it, and the return value only
 * says whether the write happened. Replies come back separately. The port's DataReceived handler
 * appends raw bytes to rcvBuffer under rcvLock. A background thread polls every 50 ms, moves those
 * bytes into mngBuffer and runs InputManage, which cuts out whole frames and raises RfidReceived
 * on that thread. The constructor starts the thread but does not open the port, so commands return
 * Active.FAIL until Open() has been called.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SolvoMex
{
    public class ActiveCom : SerialPort
    {
        #region 全局变量

        /// <summary>
        /// 这个代理对RFD自定义串口事件
        /// </summary>
        public delegate void RfidReceivedEventHandler(string attribute, int address, int cid, int rtn, int len, string data);
        //引发事件
        private RfidReceivedEventHandler rfidReceivedHandler;
        //线程对象,用于管理数据缓冲区
        private Thread ThreadA;
        //创建命令交互对象
        private Active atv = new Active();
        /// <summary>
        /// Set to the port name in the constructor and passed as the first argument of every
        /// RfidReceived call, so one handler attached to several ports can tell which port a frame
        /// came from.
        /// </summary>
        private string strAttribute = "";
        //定义接收数据缓冲区
        private ArrayList rcvBuffer = new ArrayList();
        //定义转存数据缓冲区
        private ArrayList mngBuffer = new ArrayList();
        //指示数据缓冲区处理的标记
        private Boolean blnManageflag = false;
        //指示可否向接收缓冲区中写数据
        private Boolean blnCanAddBuffflag = false;
        //接收缓冲区的锁: 接收事件追加数据与线程转存数据不会同时进行
        private object rcvLock = new object();

        #endregion
        
        #region 定义RFID事件
        /// <summary>
        /// Both accessors lock on the instance, so subscribing and unsubscribing from different
        /// threads cannot lose a delegate. Handlers run on the background parse thread, so code
        /// that touches UI objects has to marshal back to its own thread.
        /// </summary>
        public event RfidReceivedEventHandler RfidReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                rfidReceivedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                rfidReceivedHandler -= value;
            }
        }
        #endregion

        /// <summary>
        /// 串口初始化模块
        /// </summary>
        public ActiveCom(string portName, int baudRate)
        {
            PortName = portName;
            BaudRate = baudRate;
            Parity = Parity.None;
            DataBits = 8;
            // A threshold of 1 makes DataReceived fire as soon as any byte arrives, so a frame may
            // be split over several handler calls; mngBuffer keeps partial frames until the rest
            // arrives.
            ReceivedBytesThreshold = 1;
            Handshake = Handshake.None;
            Parity = Parity.None;
            // If Read in sp_DataReceived finds no data, it throws after 500 ms, and that exception
            // is swallowed there.
            ReadTimeout = 500;
            WriteTimeout = 500;
            DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
            // The parse thread runs from construction onward and simply idles while rcvBuffer is
            // empty, including before the port is opened.
            ThreadStart();
            strAttribute = PortName;
        }

        /// <summary>
        /// 串口发送数据模块
        /// </summary>
        private bool SendData(byte[] buffer, int address, int cid)
        {
            try
            {
                if (!IsOpen) return false;
                // This drops bytes the driver holds but the receive handler has not yet read, so
                // stale input there cannot sit in front of the reply to this command. Bytes
                // already copied into rcvBuffer or mngBuffer are not affected.
                DiscardInBuffer();
                Write(buffer, 0, buffer.Length);
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 启用线程调用
        /// </summary>
        public bool IsActive
        {
            set
            {
                // Stopping first makes sure a restart never leaves two parse threads draining the
                // same buffers.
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

        /// <summary>
        /// 串口接收数据模块
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // While this flag is set, ThreadProc leaves rcvBuffer alone, so the copy does not
                // start in the middle of an append.
                blnCanAddBuffflag = true;
                byte[] buffer = new byte[2048];
                // Read returns the number of bytes actually obtained, up to 2048, and only that
                // many are appended below.
                int intCount = Read(buffer, 0, buffer.Length);
                lock (rcvLock)
                {
                    for (int i = 0; i < intCount; i++)
                        rcvBuffer.Add(buffer[i]);
                }
            }
            catch
            {
                
                
            }
            // This runs after the catch as well, so a failed or timed-out read still releases the
            // parse thread.
            blnCanAddBuffflag = false;
        }
        /// <summary>
        /// 线程启动方法
        /// </summary>
        private bool ThreadStart()
        {
            ThreadA = new Thread(new ThreadStart(ThreadProc));
            if (ThreadA == null)
            {
                return false;
            }
            // As a background thread it does not keep the process alive once the foreground
            // threads have finished.
            ThreadA.IsBackground = true;
            ThreadA.Start();
            return true;
        }

        /// <summary>
        /// 线程停止方法
        /// </summary>
        private void ThreadStop()
        {
            if (ThreadA != null && ThreadA.ThreadState != ThreadState.Stopped)
            {
                // After the abort, the 200 ms pause gives the old thread time to unwind before
                // ThreadStart replaces ThreadA.
                ThreadA.Abort();
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// 线程执行函数个，这个部分执行数据管理 ManageDate()
        /// </summary>
        private void ThreadProc()
        {
            // Polls every 50 ms. The flags keep it from moving data while the receive handler is
            // appending or while a parse is already running; rcvLock makes the copy and the
            // replacement of rcvBuffer one step, so no byte appended meanwhile is lost.
            while (true)
            {
                try
                {
                    //如果buffers中存在数据并且无论是否可以写数据转存标志则执行
                    if (rcvBuffer.Count >= 1 && !blnManageflag && !blnCanAddBuffflag)
                    {
                        lock (rcvLock)
                        {
                            for (int x = 0; x < rcvBuffer.Count; x++)
                            {
                                //copy数据进备用数据区
                                if (rcvBuffer[x] != null)
                                    mngBuffer.Add((byte)rcvBuffer[x]);
                            }
                            // Replacing the list inside the lock means the next DataReceived call
                            // appends to an empty buffer and the copied bytes are not seen twice.
                            rcvBuffer = new ArrayList();
                        }
                        // A handler that throws, or an abort by IsActive, still clears the flag.
                        try { InputManage(); } finally { blnManageflag = false; }
                    }

                    // The 50 ms sleep is the polling period, so a complete frame can wait up to
                    // about that long before its event is raised.
                    Thread.Sleep(50);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 对数来进行处理的模块
        /// </summary>
        private void InputManage()
        {

            blnManageflag = true;//设置正在处理数据标志
            // At least Active.LEN bytes must be present before the header is read, so the index 5
            // lookup below stays inside the list.
            while (mngBuffer.Count >= Active.LEN)
            {
                // Any byte before the start marker is discarded one at a time, which
                // resynchronises the stream after noise or a truncated frame.
                if ((byte)mngBuffer[0] != Active.RCV_SOI)
                {
                    mngBuffer.RemoveAt(0);
                }
                else
                {
                    // Byte 5 holds the payload length, and the whole frame is Active.LEN plus that
                    // many bytes. For example, a 3 in byte 5 needs Active.LEN + 3 bytes. Until
                    // they have all arrived the loop stops and leaves the bytes for the next pass.
                    if (mngBuffer.Count < Active.LEN + (byte)mngBuffer[5])
                        break;
                    byte[] buffer = new byte[Active.LEN + (byte)mngBuffer[5]];
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        buffer[i] = (byte)mngBuffer[i];
                    }
                    // The last byte must equal the Checksum of all the bytes before it. A mismatch
                    // raises no event.
                    if (atv.Checksum(buffer, 0, buffer.Length - 1) == buffer[buffer.Length - 1])
                    {
                        // The payload starts at offset 6 and is buffer[5] bytes long. It is handed
                        // to subscribers as space-separated hex text.
                        byte[] data = new byte[buffer[5]];
                        for (int i = 0; i < data.Length; i++)
                        {
                            data[i] = buffer[6 + i];
                        }
                        // The local copy keeps the delegate from turning null between the check
                        // and the call if another thread unsubscribes.
                        RfidReceivedEventHandler handler = rfidReceivedHandler;
                        // The address is little-endian: byte 1 = 0x05 and byte 2 = 0x01 give 5 + 1
                        // × 256 = 261.
                        if (handler != null)
                            handler(strAttribute, buffer[1] + buffer[2] * 256,
                                         buffer[3],
                                         buffer[4],
                                         buffer[5],
                                         atv.ByteArrayToHexString(data));
                    }
                    // The frame is removed whether or not the checksum matched, so a corrupt frame
                    // is dropped rather than parsed again.
                    mngBuffer.RemoveRange(0, buffer.Length);
                }
            }
            blnManageflag = false;//清除数据处理标志
        }

        #region 对外函数
        /// <summary>
        /// 执行各自命令
        /// </summary>
        public int GetInformation()
        {
            // SUCCEED means only that the frame was written to an open port. The device's answer
            // arrives later through RfidReceived, and write errors or a closed port give FAIL.
            try { if (!SendData(atv.GetInformation(), Active.PUB_ADDRESS, Active.INFOR_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 一个RFID
        /// </summary>
        public int GetCardNo(int address)
        {
            try { if (!SendData(atv.GetCardNo(address), address, Active.CARD_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 多个RFID
        /// </summary>
        public int GetMultCardNo(int address, int count)
        {
            // count is truncated to one byte when the frame is built.
            try { if (!SendData(atv.GetMultCardNo(address, count), address, Active.CARD_MULT_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 写RFID
        /// </summary>
        public int SetCard(int address, byte[] card, byte[] para)
        {
            // Exceptions thrown while Active builds the frame, for example from a null card array,
            // are caught here and reported as FAIL.
            try { if (!SendData(atv.SetCard(address, card, para), address, Active.PARA_CARD_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        public int GetCard(int address)
        {
            try { if (!SendData(atv.GetCard(address), address, Active.PARA_CARD_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        public int GetParameters(int address)
        {
            try { if (!SendData(atv.GetParameters(address), address, Active.PARA_BASIC_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public int SetParameters(int address, byte[] para)
        {
            try { if (!SendData(atv.SetParameters(address, para), address, Active.PARA_BASIC_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取扩展参数
        /// </summary>
        public int GetSenior(int address)
        {
            try { if (!SendData(atv.GetSenior(address), address, Active.PARA_SENIOR_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置扩展参数
        /// </summary>
        public int SetSenior(int address, byte[] para)
        {
            try { if (!SendData(atv.SetSenior(address, para), address, Active.PARA_SENIOR_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取Canbus值
        /// </summary>
        public int GetCanbus(int address)
        {
            try { if (!SendData(atv.GetCanbus(address), address, Active.PARA_CAN_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置Canbus值
        /// </summary>
        public int SetCanbus(int address, byte[] para)
        {
            try { if (!SendData(atv.SetCanbus(address, para), address, Active.PARA_CAN_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取TCPIP值
        /// </summary>
        public int GetTcpip(int address)
        {
            try { if (!SendData(atv.GetTcpip(address), address, Active.PARA_TCP_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置TCPIP值
        /// </summary>
        public int SetTcpip(int address, byte[] para)
        {
            try { if (!SendData(atv.SetTcpip(address, para), address, Active.PARA_TCP_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取SYRIS值
        /// </summary>
        public int GetSyris(int address)
        {
            try { if (!SendData(atv.GetSyris(address), address, Active.PARA_SYRIS_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置SYRIS值
        /// </summary>
        public int SetSyris(int address, byte[] para)
        {
            try { if (!SendData(atv.SetSyris(address, para), address, Active.PARA_SYRIS_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 查询地址
        /// </summary>
        public int GetAddress()
        {
            // Like GetInformation, this sends to the broadcast address 65535, so no device address
            // is needed.
            try { if (!SendData(atv.GetAddress(), Active.PUB_ADDRESS, Active.ADDR_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 修改设备地址
        /// </summary>
        public int SetAddress(int address, int para)
        {
            try { if (!SendData(atv.SetAddress(address, para), address, Active.PARA_CNV_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 获取转换器值
        /// </summary>
        public int GetConverter()
        {
            // The converter frame is 8 bytes with fixed 0xFF address bytes; it is not built by
            // SetServerCommand.
            try { if (!SendData(atv.GetConverter(), Active.PUB_ADDRESS, Active.PARA_CNV_GET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置转换器值
        /// </summary>
        public int SetConverter(byte[] para)
        {
            try { if (!SendData(atv.SetConverter(para), Active.PUB_ADDRESS, Active.PARA_CNV_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        /// <summary>
        /// 设置报警器
        /// </summary>
        public int SetRemoteAlarm(int address, byte para)
        {
            // para is sent as a single byte in a fixed-length 8-byte frame.
            try { if (!SendData(atv.SetRemoteAlarm(address, para), address, Active.REMOTE_ALARM_SET)) return Active.FAIL; }
            catch { return Active.FAIL; }
            return Active.SUCCEED;
        }
        #endregion
    }
}
