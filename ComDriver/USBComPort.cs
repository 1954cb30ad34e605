using System;
using System.IO;
using System.IO.Ports;
using Microsoft.Win32;

namespace ComDriver
{
    /// <summary>
    /// USB CDC device. The system shows it as a serial port, so Open looks up the port of the
    /// present device whose vendor and product id match the settings and opens it through a
    /// ComPort with the Usb* line settings. Events are raised with this object as the sender.
    /// </summary>
    public class USBComPort : IPortControl
    {
        #region Private members
        ComPort fComPort = new ComPort();
        IUsbComPortSettings fRequestedSettings;
        IPortStatus fStatus = new ComPortStatus(ComPortStatusFlags.Closed);
        #endregion

        public IUsbComPortSettings Settings
        {
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        public IPortStatus Status
        {
            get { return fStatus; }
        }

        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        #region Constructors
        public USBComPort()
        {
            fComPort.OnReceive += (data, dataSize, args) => { if (OnReceive != null) OnReceive(data, dataSize, args); };
            fComPort.OnStatusChange += (sender, status) => NotifyStatusChange(status);
            fComPort.OnClose += (sender) => { if (OnClose != null) OnClose(this); };
        }

        public USBComPort(IUsbComPortSettings settings)
            : this()
        {
            Settings = settings;
        }
        #endregion

        #region Public Methods
        public void Open()
        {
            if (fRequestedSettings == null)
                return;

            IUsbComPortSettings current = (IUsbComPortSettings)fRequestedSettings.Clone();
            string portName = FindPortName(current.VendorID, current.ProductID);
            if (portName == null)
            {
                NotifyStatusChange(new PortStatus(string.Format("Closed: no USB device {0:X4}:{1:X4}", current.VendorID, current.ProductID), PortState.Disabled));
                return;
            }

            ComPortSettings lineSettings = new ComPortSettings();
            lineSettings.PortName = portName;
            lineSettings.BaudRate = current.UsbBaudrate;
            // The CDC parity codes come in the same order as Parity's.
            lineSettings.Parity = (Parity)current.UsbParity;
            lineSettings.DataBits = current.UsbDataBits;
            lineSettings.StopBits = (current.UsbStopBits == T_USB_CDC_STOP_BIT.TWO) ? StopBits.Two :
                (current.UsbStopBits == T_USB_CDC_STOP_BIT.ONE_AND_HALF) ? StopBits.OnePointFive : StopBits.One;
            lineSettings.Handshake = Handshake.None;
            fComPort.Settings = lineSettings;
            fComPort.Open();
        }

        public void Close()
        {
            fComPort.Close();
        }

        public void Send(byte[] data, int dataSize, object args)
        {
            fComPort.Send(data, dataSize, args);
        }
        #endregion

        #region Private Methods
        void NotifyStatusChange(IPortStatus status)
        {
            fStatus = status;
            if (OnStatusChange != null)
                OnStatusChange(this, status);
        }

        /// <summary>
        /// The serial port name of the present device with these ids, or null. Windows keeps it in
        /// the USB device's registry key; Linux shows the ids in the uevent of the tty's device.
        /// </summary>
        static string FindPortName(int vendorID, int productID)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                string product = string.Format("PRODUCT={0:x}/{1:x}/", vendorID, productID);
                foreach (string tty in Directory.GetDirectories("/sys/class/tty"))
                {
                    string uevent = Path.Combine(tty, "device/uevent");
                    if (File.Exists(uevent) && ("\n" + File.ReadAllText(uevent)).Contains("\n" + product))
                        return "/dev/" + Path.GetFileName(tty);
                }
                return null;
            }

            string[] present = SerialPort.GetPortNames();
            string id = string.Format("VID_{0:X4}&PID_{1:X4}", vendorID, productID);
            using (RegistryKey usb = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB"))
            {
                if (usb == null)
                    return null;
                foreach (string device in usb.GetSubKeyNames())
                {
                    if (!device.StartsWith(id, StringComparison.OrdinalIgnoreCase))
                        continue;
                    using (RegistryKey deviceKey = usb.OpenSubKey(device))
                        foreach (string instance in deviceKey.GetSubKeyNames())
                        {
                            string name = Registry.GetValue(deviceKey.Name + "\\" + instance + "\\Device Parameters", "PortName", null) as string;
                            if (name != null && Array.IndexOf(present, name) >= 0)
                                return name;
                        }
                }
            }
            return null;
        }
        #endregion
    }
}
