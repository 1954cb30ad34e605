/*
 * Holds settings for a serial port, an IP endpoint pair and a USB device side by side, with
 * Protocol holding the selected UniversalPortProtocol. Each public property maps to an XML
 * attribute. The IP addresses are written only through their string forms, because the IPAddress
 * properties are ignored. Fields start at defaults, so attributes missing from the XML leave those
 * defaults in place. Clone copies the properties into a new instance through
 * ObjectCopier.CopyProperties.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Xml.Serialization;
using drameNia.Utils;

namespace ComDriver
{
    [Serializable]
    public class UniversalPortSettings : IUniversalPortSettings
    {
        [XmlAttribute("Protocol")]
        public UniversalPortProtocol Protocol { get { return fProtocol; } set { fProtocol = value; } }
        [XmlIgnore]
        private UniversalPortProtocol fProtocol;

        [XmlAttribute("Threading")]
        public UniversalPortThreading Threading { get { return fThreading; } set { fThreading = value; } }
        [XmlIgnore]
        private UniversalPortThreading fThreading = UniversalPortThreading.ASync;

        [XmlAttribute("PortName")]
        public string PortName { get { return fPortName; } set { fPortName = value == null ? string.Empty : value; } }
        [XmlIgnore]
        private string fPortName = "COM1";

        [XmlAttribute("BaudRate")]
        public int BaudRate { get { return fBaudRate; } set { fBaudRate = value; } }
        [XmlIgnore]
        private int fBaudRate = 9600;

        /// <summary>
        /// Handshake and Parity start at their zero values, Handshake.None and Parity.None.
        /// </summary>
        [XmlAttribute("Handshake")]
        public Handshake Handshake { get { return fHandshake; } set { fHandshake = value; } }
        [XmlIgnore]
        private Handshake fHandshake;

        [XmlAttribute("Parity")]
        public Parity Parity { get { return fParity; } set { fParity = value; } }
        [XmlIgnore]
        private Parity fParity;

        [XmlAttribute("DataBits")]
        public int DataBits { get { return fDataBits; } set { fDataBits = value; } }
        [XmlIgnore]
        private int fDataBits = 8;

        [XmlAttribute("StopBits")]
        public StopBits StopBits { get { return fStopBits; } set { fStopBits = value; } }
        [XmlIgnore]
        private StopBits fStopBits = StopBits.One;

        [XmlAttribute("LocalInterface")]
        public string LocalInterfaceStr
        {
            get { return this.fLocalInterface.ToString(); }
            set { if (!IPAddress.TryParse(value, out this.fLocalInterface)) this.fLocalInterface = IPAddress.None; }
        }

        /// <summary>
        /// Kept out of the XML, because LocalInterfaceStr carries the same field; a null assignment
        /// here becomes IPAddress.None.
        /// </summary>
        [XmlIgnore]
        public IPAddress LocalInterface
        {
            get { return this.fLocalInterface; }
            set { this.fLocalInterface = value == null ? IPAddress.None : value; }
        }
        [XmlIgnore]
        private IPAddress fLocalInterface = IPAddress.None;

        /// <summary>
        /// Defaults to zero, and any ushort from 0 to 65535 is accepted without checking.
        /// </summary>
        [XmlAttribute("LocalPort")]
        public ushort LocalPort
        {
            get { return fLocalPort; }
            set { fLocalPort = value; }
        }
        [XmlIgnore]
        private ushort fLocalPort;


        /// <summary>
        /// Uses the same parsing rule as LocalInterfaceStr: a failed parse or null stores
        /// IPAddress.None.
        /// </summary>
        [XmlAttribute("RemoteIP")]
        public string RemoteIPStr
        {
            get { return fRemoteIP.ToString(); }
            set { if (!IPAddress.TryParse(value, out fRemoteIP)) fRemoteIP = IPAddress.None; }
        }

        [XmlIgnore]
        public IPAddress RemoteIP
        {
            get { return fRemoteIP; }
            set { fRemoteIP = value == null ? IPAddress.None : value; }
        }
        [XmlIgnore]
        private IPAddress fRemoteIP = IPAddress.None;

        [XmlAttribute("RemotePort")]
        public ushort RemotePort
        {
            get { return fRemotePort; }
            set { fRemotePort = value; }
        }
        [XmlIgnore]
        private ushort fRemotePort;


        /// <summary>
        /// The XML attribute name MaxClientsCount differs from the property name ClientsMaxCount,
        /// so files must use the attribute name. The default allows one client.
        /// </summary>
        [XmlAttribute("MaxClientsCount")]
        public byte ClientsMaxCount { get { return fMaxClientsCount; } set { fMaxClientsCount = value; } }
        [XmlIgnore]
        private byte fMaxClientsCount = 1;


        /// <summary>
        /// USB identifiers are stored exactly as given, with no checking, and default to zero.
        /// </summary>
        [XmlAttribute("VendorId")]
        public int VendorID
        {
            get { return this.fVendorId; }
            set { this.fVendorId = value; }
        }
        [XmlIgnore]
        private Int32 fVendorId;

        [XmlAttribute("ProductId")]
        public int ProductID
        {
            get { return this.fProductId; }
            set { this.fProductId = value; }
        }
        [XmlIgnore]
        private Int32 fProductId;

        [XmlAttribute("ConfigNb")]
        public byte ConfigNb
        {
            get { return this.fConfigNb; }
            set { this.fConfigNb = value; }
        }
        [XmlIgnore]
        private Byte fConfigNb;

        /// <summary>
        /// USB line settings are separate from the serial ones. The USB baud rate defaults to
        /// 115200, and UsbDataBits starts at 0, unlike DataBits, which starts at 8.
        /// </summary>
        [XmlAttribute("UsbBaudRate")]
        public int UsbBaudrate
        {
            get { return this.fUsbBaudRate; }
            set { this.fUsbBaudRate = value; }
        }
        [XmlIgnore]
        private Int32 fUsbBaudRate = 115200;

        [XmlAttribute("UsbParity")]
        public T_USB_CDC_PARITY UsbParity
        {
            get { return this.fUsbParity; }
            set { this.fUsbParity = value; }
        }
        [XmlIgnore]
        private T_USB_CDC_PARITY fUsbParity;

        [XmlAttribute("UsbStopBits")]
        public T_USB_CDC_STOP_BIT UsbStopBits
        {
            get { return this.fUsbStopBits; }
            set { this.fUsbStopBits = value; }
        }
        [XmlIgnore]
        private T_USB_CDC_STOP_BIT fUsbStopBits;

        [XmlAttribute("UsbDataBits")]
        public Byte UsbDataBits
        {
            get { return this.fUsbDataBits; }
            set { this.fUsbDataBits = value; }
        }
        [XmlIgnore]
        private Byte fUsbDataBits;

        /// <summary>
        /// The clone starts from the constructor defaults before ObjectCopier.CopyProperties copies
        /// this instance's properties onto it, so any property the copier skips keeps its default.
        /// </summary>
        public object Clone()
        {
            UniversalPortSettings aClone = new UniversalPortSettings();
            ObjectCopier.CopyProperties<UniversalPortSettings>(this, aClone, true);
            return aClone;
        }
    }
}
