using System;
using System.Net.Sockets;
using System.IO.Ports;

namespace TcpCSFramework
{
    #region  自定义Tcp通讯事件/类
    /// <summary>
    /// Tcp通讯事件类
    /// </summary>
    public class NetEventArgs : EventArgs
    {
        /// <summary>
        /// 引发事件的客户端, 其 datagram 为收到的数据
        /// </summary>
        public tcpclient client;
    }
    /// <summary>
    /// Tcp通讯事件代理
    /// Standard event signature of sender plus an argument object.
    /// </summary>
    public delegate void NetEvent(object sender, NetEventArgs e);
    #endregion
}
