/*
 * An asynchronous TCP client: Connect opens a fresh socket and starts connecting, and
 * ConnectCallback either records the endpoint, raises connectedServer and starts the receive loop,
 * or passes the failure to Drop. The receive loop works by each ReceiveCallback turning the
 * received bytes into datagram text, raising receivedDatagram and then starting the next receive.
 * The events are raised from the socket's callback threads, not from the thread that called
 * Connect. The fields socket and closed let Drop ignore failures caused by Close or by an earlier
 * connection.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace TcpCSFramework
{
    /// <summary>
    /// 异步Tcp客户端: Connect 异步连接, 收到的数据以十六进制文本放在 datagram 中并引发
    /// receivedDatagram; 连接失败、对方断开或接收出错时引发 disconnectedServer.
    /// </summary>
    public class tcpclient
    {
        #region 事件与状态
        public event NetEvent receivedDatagram;
        public event NetEvent connectedServer;
        public event NetEvent disconnectedServer;

        /// <summary>
        /// 连接标志
        /// </summary>
        public bool isconnected { get; private set; }

        /// <summary>
        /// 服务器端点, 连接成功后设置
        /// </summary>
        public IPEndPoint IPEndPoint { get; private set; }

        /// <summary>
        /// 最近一次收到的数据, 每个字节两位十六进制并以空格分隔, 如 "CC 01 00"
        /// </summary>
        public string datagram { get; private set; }

        private Socket socket;
        /// <summary>
        /// This buffer is shared by every receive, so a message longer than 2048 bytes arrives in
        /// more than one datagram.
        /// </summary>
        private readonly byte[] buffer = new byte[2048];
        // 由 Close 设置, 本地关闭不算断线
        private bool closed = false;
        #endregion

        /// <summary>
        /// 异步连接服务器
        /// </summary>
        public void Connect(string ip, int port)
        {
            // This is reset so that drops on a connection made after Close are reported again.
            closed = false;
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The socket is passed as the callback state, so each callback acts on the socket it
            // started with even if a later Connect has replaced the field.
            socket.BeginConnect(IPAddress.Parse(ip), port, new AsyncCallback(ConnectCallback), socket);
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            try
            {
                s.EndConnect(ar);
                IPEndPoint = (IPEndPoint)s.RemoteEndPoint;
                isconnected = true;
            }
            catch
            {
                Drop(s);
                return;
            }
            // This is raised outside the try, so an exception in a handler is not treated as a
            // connect failure.
            Raise(connectedServer);
            BeginReceive(s);
        }

        private void BeginReceive(Socket s)
        {
            try
            {
                s.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), s);
            }
            catch
            {
                Drop(s);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            int count;
            try
            {
                count = s.EndReceive(ar);
            }
            catch
            {
                // A receive error is handled the same way as a closed connection.
                count = 0;
            }
            // 0 字节表示对方已关闭连接
            if (count <= 0)
            {
                Drop(s);
                return;
            }
            // For example, two bytes 7C 0A become "7C-0A" and then "7C 0A".
            datagram = BitConverter.ToString(buffer, 0, count).Replace('-', ' ');
            Raise(receivedDatagram);
            // The next receive starts only after the handlers return, so the buffer is not
            // overwritten while they read datagram.
            BeginReceive(s);
        }

        /// <summary>
        /// 断线处理: 关闭套接字并引发 disconnectedServer, 已由 Close 关闭的旧连接除外
        /// </summary>
        private void Drop(Socket s)
        {
            // A callback from a socket that Close or a newer Connect has replaced stops here, with
            // no event.
            if (closed || s != socket) return;
            isconnected = false;
            s.Close();
            Raise(disconnectedServer);
        }

        private void Raise(NetEvent handler)
        {
            if (handler != null)
                handler(this, new NetEventArgs { client = this });
        }

        /// <summary>
        /// 发送数据, 未连接时抛出异常
        /// </summary>
        public void Send(byte[] data)
        {
            // Before the first Connect the socket is null, so this throws NullReferenceException.
            socket.Send(data);
        }

        /// <summary>
        /// 关闭连接, 不引发 disconnectedServer
        /// </summary>
        public void Close()
        {
            // This is set before closing because closing makes the pending callbacks fail into
            // Drop, which must then return silently.
            closed = true;
            isconnected = false;
            if (socket != null) socket.Close();
        }
    }
}
