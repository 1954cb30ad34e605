namespace ComDriver
{
    /// <summary>
    /// Raised with the received bytes. The buffer may be reused by the port after the call, so
    /// listeners copy what they keep. args carries the client Socket for a TCP server, else null.
    /// </summary>
    public delegate void PortReceiveHandler(byte[] data, int dataSize, object args);

    /// <summary>
    /// Raised with the port and its new status.
    /// </summary>
    public delegate void PortStatusChangeHandler(object sender, IPortStatus status);

    /// <summary>
    /// Raised with the port that closed.
    /// </summary>
    public delegate void PortStateEvent(object sender);

    /// <summary>
    /// Global state of a port: Disabled when closed, InTransition while connecting or listening
    /// without clients, Enabled when the link is up.
    /// </summary>
    public enum PortState
    {
        Disabled,
        Enabled,
        InTransition
    }

    /// <summary>
    /// A port status message.
    /// </summary>
    public interface IPortStatus
    {
        string StatusMessage { get; }
        PortState State { get; }
    }

    /// <summary>
    /// What every port offers: open, close, send, its status and its events.
    /// </summary>
    public interface IPortControl
    {
        IPortStatus Status { get; }

        void Open();
        void Close();
        void Send(byte[] data, int dataSize, object args);

        event PortReceiveHandler OnReceive;
        event PortStatusChangeHandler OnStatusChange;
        event PortStateEvent OnClose;
    }

    #region Port kinds
    public interface IComPort : IPortControl
    {
        IComPortSettings Settings { get; set; }
    }

    public interface ILanPortTcpClient : IPortControl
    {
        ILanPortTcpClientSettings Settings { get; set; }
    }

    public interface ILanPortTcpServer : IPortControl
    {
        ILanPortTcpServerSettings Settings { get; set; }
    }

    public interface ILanPortUdp : IPortControl
    {
        ILanPortUdpSettings Settings { get; set; }
    }

    public interface IUniversalPort : IPortControl
    {
        IUniversalPortSettings Settings { get; set; }
    }
    #endregion

    #region Statuses
    public enum ComPortStatusFlags
    {
        Open,
        Closed
    }

    public enum LanPortTcpClientStatusFlags
    {
        Closed,
        Connecting,
        Connected,
        ConnectionTimeout
    }

    public enum LanPortTcpServerStatusFlags
    {
        Closed,
        Listening,
        ClientConnected,
        ClientDisconnected
    }

    public enum LanPortUdpStatusFlags
    {
        Open,
        Closed
    }

    public interface IComPortStatus : IPortStatus
    {
        ComPortStatusFlags StatusFlag { get; }
    }

    public interface ILanPortTcpClientStatus : IPortStatus
    {
        LanPortTcpClientStatusFlags StatusFlag { get; }
        System.Net.IPAddress RemoteIP { get; }
        ushort RemotePort { get; }
    }

    public interface ILanPortTcpServerStatus : IPortStatus
    {
        LanPortTcpServerStatusFlags StatusFlag { get; }
        System.Collections.Generic.List<System.Net.Sockets.Socket> ClientsList { get; }
        System.Net.Sockets.Socket EventSender { get; }
        byte ClientsMaxCount { get; }
    }

    public interface ILanPortUdpStatus : IPortStatus
    {
        LanPortUdpStatusFlags StatusFlag { get; }
    }
    #endregion
}
