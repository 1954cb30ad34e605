using System;
using System.Net;

namespace ComDriver
{
    /// <summary>
    /// Represents a LAN Port (TCP Client) status
    /// </summary>
    public class LanPortTcpClientStatus : ILanPortTcpClientStatus, IPortStatus
    {
        private LanPortTcpClientStatusFlags fStatusFlag;
        /// <summary>
        /// Starts as IPAddress.None so the status message can be built when the status was created
        /// from a flag alone.
        /// </summary>
        private IPAddress fRemoteIP = IPAddress.None;
        private ushort fRemotePort;

        /// <summary>
        /// Gets the status flag
        /// </summary>
        public LanPortTcpClientStatusFlags StatusFlag { get { return fStatusFlag; } }
        /// <summary>
        /// Gets the remote end-point IP address
        /// </summary>
        public IPAddress RemoteIP { get { return fRemoteIP; } }
        /// <summary>
        /// Gets the remote end-point IP port
        /// </summary>
        public ushort RemotePort { get { return fRemotePort; } }

        /// <summary>
        /// Gets the human-readable port status message
        /// </summary>
        public string StatusMessage { get { return GetStatusMessage(); } }
        /// <summary>
        /// Gets the global port state
        /// </summary>
        public PortState State { get { return GetState(); } }

        #region Constructors

        public LanPortTcpClientStatus(LanPortTcpClientStatusFlags flag)
        {
            fStatusFlag = flag;
        }

        public LanPortTcpClientStatus(LanPortTcpClientStatusFlags flag, IPAddress ip, ushort port)
        {
            fStatusFlag = flag;
            fRemoteIP = ip;
            fRemotePort = port;
        }

        #endregion

        /// <summary>
        /// Only Connected counts as Enabled and only Connecting as InTransition; a timeout is
        /// reported as Disabled just like Closed.
        /// </summary>
        private PortState GetState()
        {
            switch (fStatusFlag)
            {
                case LanPortTcpClientStatusFlags.Closed:
                case LanPortTcpClientStatusFlags.ConnectionTimeout:
                    return PortState.Disabled;

                case LanPortTcpClientStatusFlags.Connected:
                    return PortState.Enabled;

                case LanPortTcpClientStatusFlags.Connecting:
                    return PortState.InTransition;

                default:
                    return PortState.Disabled;
            }
        }

        private string GetStatusMessage()
        {
            switch (fStatusFlag)
            {
                // Any flag value without its own case falls through to the same text as Closed,
                // matching GetState, which reports such values as Disabled.
                case LanPortTcpClientStatusFlags.Closed:
                    return "Closed";
                case LanPortTcpClientStatusFlags.ConnectionTimeout:
                    return "Connection refused or timed out";
                case LanPortTcpClientStatusFlags.Connected:
                    return "Connected to " + fRemoteIP.ToString() + ":" + fRemotePort.ToString();
                case LanPortTcpClientStatusFlags.Connecting:
                    return "Connecting to " + fRemoteIP.ToString() + ":" + fRemotePort.ToString() + "...";
                default:
                    return "Closed";
            }
        }
    }

    /// <summary>
    /// Represents the configurable settings that apply to a LAN Port which is configured as a TCP Client.
    /// </summary>
    public class LanPortTcpClientSettings : ILanPortTcpClientSettings, IRemoteEndPoint, ICloneable
    {
        /// <summary>
        /// Starts as IPAddress.None, and the setters below keep it non-null.
        /// </summary>
        private IPAddress fRemoteIP = IPAddress.None;
        private ushort fRemotePort;

        /// <summary>
        /// Gets or sets the remote IP address in string format
        /// </summary>
        public string RemoteIPStr
        {
            get { return fRemoteIP.ToString(); }
            set
            {
                // TryParse writes its out argument even when it fails, so an unparsable or null
                // string leaves IPAddress.None rather than the previous address.
                if (!IPAddress.TryParse(value, out fRemoteIP))
                    fRemoteIP = IPAddress.None;
            }
        }
        /// <summary>
        /// Gets or sets the remote IP address
        /// </summary>
        public IPAddress RemoteIP
        {
            get { return fRemoteIP; }
            // A null address is stored as IPAddress.None, so RemoteIP and RemoteIPStr never hand
            // out null and ToString is always callable.
            set { fRemoteIP = (value == null) ? IPAddress.None : value; }
        }
        /// <summary>
        /// Gets or sets the remote IP port
        /// </summary>
        public ushort RemotePort
        {
            get { return fRemotePort; }
            set { fRemotePort = value; }
        }

        /// <summary>
        /// Creates a copy of <see cref="LanPortTcpClientSettings"/>.
        /// </summary>
        /// <returns>Returns a cloned copy of <see cref="LanPortTcpClientSettings"/>.</returns>
        public object Clone()
        {
            // The copy starts with IPAddress.None and port 0, so anything CopyProperties does not
            // copy keeps those values.
            LanPortTcpClientSettings settingsCopy = new LanPortTcpClientSettings();
            drameNia.Utils.ObjectCopier.CopyProperties(this, settingsCopy, true);
            return settingsCopy;
        }
    }
}
