using System;
using System.Net.Sockets;

namespace TcpCSFramework
{
    /// <summary>
    /// Standard event signature of sender plus an argument object.
    /// </summary>
    public delegate void NetEvent(Object sender, NetEventArgs e);
}
