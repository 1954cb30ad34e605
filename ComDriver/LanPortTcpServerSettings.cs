using System;
using System.Net;

namespace ComDriver
{
    /// <summary>
    /// TCP Server Port Setting.
    /// </summary>
    public class LanPortTcpServerSettings : ILanPortTcpServerSettings, ICloneable
    {

        #region Variables

        private ushort fLocalPort;
        /// <summary>
        /// None is both the default and the fallback for null or unparsable input.
        /// </summary>
        private IPAddress fLocalInterface = IPAddress.None;
        private byte fMaxClientsCount = 1;

        #endregion


        #region ILocalEndPoint

        /// <summary>
        /// Gets or sets the Local Interface as string.
        /// </summary>
        public string LocalInterfaceStr
        {
            get
            {
                return this.fLocalInterface.ToString();
            }
            set
            {
                // TryParse leaves the field null on failure, and a null value always fails.
                // Resetting to None keeps the field non-null, so the LocalInterfaceStr getter's
                // ToString call cannot throw.
                if (!IPAddress.TryParse(value, out this.fLocalInterface))
                    this.fLocalInterface = IPAddress.None;
            }
        }

        /// <summary>
        /// Gets or sets the Local Interface, as IP Address.
        /// </summary>
        public IPAddress LocalInterface
        {
            get
            {
                return fLocalInterface;
            }
            set
            {
                // Null is stored as None, the same fallback used for an unparsable string.
                this.fLocalInterface = value == null ? IPAddress.None : value;
            }
        }


        /// <summary>
        /// Gets or sets the Local TCP Port.
        /// </summary>
        public ushort LocalPort
        {
            get
            {
                return this.fLocalPort;
            }
            set
            {
                this.fLocalPort = value;
            }
        }

        #endregion


        #region Client

        /// <summary>
        /// Gets or sets how many clients can simultaneously connect to this TCP server.
        /// </summary>
        public byte ClientsMaxCount
        {
            set
            {
                this.fMaxClientsCount = value;
            }
            get
            {
                return this.fMaxClientsCount;
            }
        }

        #endregion


        #region ICloneable Members

        /// <summary>
        /// Clones this Class.
        /// </summary>
        public object Clone()
        {
            // The new instance starts from the field defaults shown above before properties are
            // copied onto it.
            LanPortTcpServerSettings clonedCopy = new LanPortTcpServerSettings();
            drameNia.Utils.ObjectCopier.CopyProperties(this, clonedCopy, true);
            return clonedCopy;
        }

        #endregion

    }
}
