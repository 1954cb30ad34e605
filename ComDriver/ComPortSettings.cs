using System;
using System.IO.Ports;
using drameNia.Utils;

namespace ComDriver
{
    /// <summary>
    /// Implementation of the serial setting container.
    /// </summary>
    public class ComPortSettings : IComPortSettings, ICloneable
    {

        /// <summary>
        /// Retrieve or set the port name.
        /// </summary>
        public string PortName
        {
            get
            {
                return fPortName;
            }
            set
            {
                // Null is stored as an empty string so the getter never returns null.
                fPortName = value == null ? string.Empty : value;
            }
        }


        /// <summary>
        /// Retrieve or set the baud rate of the serial port.
        /// </summary>
        public int BaudRate
        {
            get
            {
                return this.fBaudRate;
            }
            set
            {
                this.fBaudRate = value;
            }
        }

        /// <summary>
        /// Retrieve or set the current handshake setting.
        /// </summary>
        public Handshake Handshake
        {
            get
            {
                return this.fHandshake;
            }
            set
            {
                this.fHandshake = value;
            }
        }

        /// <summary>
        /// Retrieve or set the parity flag.
        /// </summary>
        public Parity Parity
        {
            get
            {
                return this.fParity;
            }
            set
            {
                this.fParity = value;
            }
        }

        /// <summary>
        /// Retrieve or set the number of data bits.
        /// </summary>
        public int DataBits
        {
            get
            {
                return this.fDataBits;
            }
            set
            {
                this.fDataBits = value;
            }
        }

        /// <summary>
        /// Retrieve or set the stop bit state.
        /// </summary>
        public StopBits StopBits
        {
            get
            {
                return this.fStopBits;
            }
            set
            {
                this.fStopBits = value;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone Method.
        /// </summary>
        public object Clone()
        {
            // The copy starts from a fresh instance, so any property the copier skips keeps the
            // defaults below rather than this object's value.
            ComPortSettings OutputInstance = new ComPortSettings();
            ObjectCopier.CopyProperties(this, OutputInstance, true);
            return OutputInstance;
        }
        #endregion

        /// <summary>
        /// Defaults give a usable 9600 baud, 8 data bits, one stop bit setup; handshake and parity
        /// take the enum's zero value.
        /// </summary>
        private string fPortName = "COM1";
        private int fBaudRate = 9600;
        private Handshake fHandshake;
        private Parity fParity;
        private int fDataBits = 8;
        private StopBits fStopBits = StopBits.One;
    }
}
