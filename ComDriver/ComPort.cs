using System.IO.Ports;

namespace ComDriver
{
    #region Public Classes
    /// <summary>
    /// Wraps a SerialPort. Settings holds the requested configuration, and Open copies it into the
    /// configuration actually applied, so changes to Settings take effect only on the next Open.
    /// </summary>
    public class ComPort : IComPort, IPortControl
    {
        #region IComPort Members

        #region Private members
        SerialPort fSerialPort = new SerialPort();
        object fLockIndicator = new object();
        IComPortSettings fCurrentSettings = new ComPortSettings();
        IComPortSettings fRequestedSettings;
        #endregion

        public IComPortSettings Settings
        {
            // Returns the requested settings, which may differ from those in effect while the port
            // is open.
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        IPortStatus fStatus = new ComPortStatus(ComPortStatusFlags.Closed);

        public IPortStatus Status
        {
            get { return fStatus; }
        }

        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        #endregion

        #region Constructors
        public ComPort()
        {
            fSerialPort.DataReceived += OnReceiveEvent;
        }

        public ComPort(IComPortSettings settings)
        {
            this.Settings = settings;
            fSerialPort.DataReceived += OnReceiveEvent;
        }
        #endregion

        #region Public Methods
        public void Open()
        {
            // With no settings, Open does nothing and raises no status event.
            if (fRequestedSettings == null)
                return;

            // A clone, so later edits to the Settings object cannot alter the open port.
            fCurrentSettings = (IComPortSettings)fRequestedSettings.Clone();
            try
            {
                LoadSettings();
                fSerialPort.Open();
                NotifyStatusChange(ComPortStatusFlags.Open);
            }
            catch
            {
                // Any failure, such as a bad name or a port already in use, is swallowed and
                // reported only as a status: Closed, or Open if this port was open already.
                NotifyStatusChange(fSerialPort.IsOpen ? ComPortStatusFlags.Open : ComPortStatusFlags.Closed);
            }
        }

        void LoadSettings()
        {
            fSerialPort.PortName = fCurrentSettings.PortName;
            fSerialPort.BaudRate = fCurrentSettings.BaudRate;
            fSerialPort.Parity = fCurrentSettings.Parity;
            fSerialPort.DataBits = fCurrentSettings.DataBits;
            fSerialPort.StopBits = fCurrentSettings.StopBits;
            fSerialPort.Handshake = fCurrentSettings.Handshake;
            // Eventhough, I am setting the timeout values, 
            // I observed that serial port class and the underlying api itself behaves differently in different OS and framework versions.
            // Sometime the read operation blocks for the specified timeout and then returns with timeout exception,
            // sometime it returns immediately with 0 bytes.
            fSerialPort.ReadTimeout = 500;
            fSerialPort.WriteTimeout = 500;
        }

        /// <summary>
        /// control the state of the DTR pin. 
        /// </summary>
        public void SetDTRPinState(bool state)
        {
            fSerialPort.DtrEnable = state;
        }

        /// <summary>
        /// control the state of the RTS pin. 
        /// </summary>
        public void SetRTSPinState(bool state)
        {
            fSerialPort.RtsEnable = state;
        }

        public void Close()
        {
            try
            {
                fSerialPort.Close();
            }
            catch { }
            finally 
            {
                // Closed and OnClose are always raised, even if the port was never open or Close
                // threw.
                NotifyStatusChange(ComPortStatusFlags.Closed);
                OnCloseEvent();
            }
        }

        void OnCloseEvent()
        {
            if (OnClose != null)
                OnClose(this);
        }

        public void Send(byte[] data, int dataSize, object args)
        {
            // Sending on a closed port silently drops the data.
            if (fSerialPort.IsOpen)
            {
                // Serialises writes from several threads so that their bytes do not interleave.
                lock (fLockIndicator)
                {
                    fSerialPort.Write(data, 0, dataSize);
                }
            }
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread. Each call hands listeners a fresh array
        /// sized to the bytes available at that moment, so listeners may keep it, and the count Read
        /// returned.
        /// </summary>
        void OnReceiveEvent(object sender, SerialDataReceivedEventArgs args)
        {

            int readBytes = fSerialPort.BytesToRead;

            if (readBytes <= 0)
                return;

            byte[] data = new byte[readBytes];

            readBytes = fSerialPort.Read(data, 0, readBytes);

            if (OnReceive != null)
                OnReceive(data, readBytes, null);

        }
        #endregion

        #region Private Methods
        void NotifyStatusChange(ComPortStatusFlags flag)
        {
            fStatus = new ComPortStatus(flag);
            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }
        #endregion
    }
    #endregion
}
