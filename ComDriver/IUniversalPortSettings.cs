using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Net;

namespace ComDriver
{
    /// <summary>
    /// The transport a UniversalPort opens. Saved by name; the description is the text the
    /// protocol list shows.
    /// </summary>
    public enum UniversalPortProtocol
    {
        [Description("None")] None,
        [Description("RS-232")] RS232,
        [Description("TCP Client")] TcpClient,
        [Description("TCP Server")] TcpServer,
        [Description("UDP")] Udp,
        [Description("USB")] Usb,
        Wan
    }

    [Flags]
    public enum UniversalPortAvailableProtocols
    {
        RS232 = 1,
        Udp = 2,
        TcpClient = 4,
        TcpServer = 8,
        Usb = 16,
        All = RS232 | Udp | TcpClient | TcpServer | Usb
    }

    /// <summary>
    /// ASync selects the callback based TCP classes, Sync the thread based ones.
    /// </summary>
    public enum UniversalPortThreading { ASync, Sync }

    /// <summary>
    /// USB CDC line coding parity (bParityType).
    /// </summary>
    public enum T_USB_CDC_PARITY { NONE, ODD, EVEN, MARK, SPACE }

    /// <summary>
    /// USB CDC line coding stop bits (bCharFormat).
    /// </summary>
    public enum T_USB_CDC_STOP_BIT { ONE, ONE_AND_HALF, TWO }

    public interface IComPortSettings : ICloneable
    {
        string PortName { get; set; }
        int BaudRate { get; set; }
        Parity Parity { get; set; }
        int DataBits { get; set; }
        StopBits StopBits { get; set; }
        Handshake Handshake { get; set; }
    }

    public interface IRemoteEndPoint
    {
        string RemoteIPStr { get; set; }
        IPAddress RemoteIP { get; set; }
        ushort RemotePort { get; set; }
    }

    public interface ILocalEndPoint
    {
        string LocalInterfaceStr { get; set; }
        IPAddress LocalInterface { get; set; }
        ushort LocalPort { get; set; }
    }

    public interface ILanPortTcpClientSettings : IRemoteEndPoint, ICloneable
    {
    }

    public interface ILanPortTcpServerSettings : ILocalEndPoint, ICloneable
    {
        byte ClientsMaxCount { get; set; }
    }

    public interface ILanPortUdpSettings : ILocalEndPoint, IRemoteEndPoint, ICloneable
    {
    }

    public interface IUsbComPortSettings : ICloneable
    {
        int VendorID { get; set; }
        int ProductID { get; set; }
        int UsbBaudrate { get; set; }
        T_USB_CDC_PARITY UsbParity { get; set; }
        T_USB_CDC_STOP_BIT UsbStopBits { get; set; }
        byte UsbDataBits { get; set; }
    }

    /// <summary>
    /// One settings record for every transport, so UniversalPort hands the same object to each.
    /// </summary>
    public interface IUniversalPortSettings : IComPortSettings, ILanPortTcpClientSettings, ILanPortTcpServerSettings, ILanPortUdpSettings, IUsbComPortSettings
    {
        UniversalPortProtocol Protocol { get; set; }
        UniversalPortThreading Threading { get; set; }
    }
}
