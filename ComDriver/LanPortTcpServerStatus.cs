using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace ComDriver
{
    /// <summary>
    /// TCP Server port status.
    /// </summary>
    public class LanPortTcpServerStatus : ILanPortTcpServerStatus
    {
        #region Variables

        private LanPortTcpServerStatusFlags fStatusFlag;
        private Socket fEventSender;
        /// <summary>
        /// This initial list is always replaced by the constructor.
        /// </summary>
        private List<Socket> fClientsList = new List<Socket>();
        private byte fClientsMaxCount;

        #endregion


        #region "Accessors"

        /// <summary>
        /// Status Flag.
        /// </summary>
        public LanPortTcpServerStatusFlags StatusFlag
        {
            get
            {
                return this.fStatusFlag;
            }
        }


        /// <summary>
        /// List of Connected Clients.
        /// </summary>
        public List<Socket> ClientsList
        {
            get
            {
                return this.fClientsList;
            }
        }


        /// <summary>
        /// Sender of the Event (whose state changed).
        /// </summary>
        public Socket EventSender
        {
            get
            {
                return this.fEventSender;
            }
        }


        /// <summary>
        /// Maximum number of connected clients.
        /// 0=unlimited.
        /// </summary>
        public byte ClientsMaxCount
        {
            get
            {
                return this.fClientsMaxCount;
            }
        }

        #endregion


        #region IPortStatus Members

        /// <summary>
        /// Gets the Human-Readable Status.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return this.GetStatusMessage();
            }
        }


        /// <summary>
        /// Gets the state of the port.
        /// </summary>
        public PortState State
        {
            get
            {
                return this.GetState();
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="flag">Status Flags.</param>
        /// <param name="clients">Client Sockets.</param>
        /// <param name="eventSender">Event Sender Socket (Element that changed).</param>
        /// <param name="clientsMaxCount">Maximum number of connected clients.</param>
        public LanPortTcpServerStatus(LanPortTcpServerStatusFlags flag, List<Socket> clients, Socket eventSender, byte clientsMaxCount)
        {
            this.fStatusFlag = flag;
            // A null client list is replaced with an empty one so the Count checks in GetState and
            // GetStatusMessage never see null.
            this.fClientsList = clients != null ? clients : new List<Socket>();
            this.fEventSender = eventSender;
            this.fClientsMaxCount = clientsMaxCount;
        }


        #endregion


        #region "Tools"


        /// <summary>
        /// Gets the State.
        /// </summary>
        /// <returns>Current State.</returns>
        private PortState GetState()
        {
            switch (this.fStatusFlag)
            {

                case LanPortTcpServerStatusFlags.Listening:
                case LanPortTcpServerStatusFlags.ClientConnected:
                case LanPortTcpServerStatusFlags.ClientDisconnected:
                    // Any of the three active flags with no connected clients reports InTransition
                    // rather than Enabled. Only a non-empty client list gives Enabled, so a server
                    // that is listening but idle is not Enabled.
                    if (this.fClientsList.Count > 0)
                        return PortState.Enabled;
                    else
                        return PortState.InTransition;

                // Any flag other than the three active ones counts as Disabled. This matches the
                // "Closed" message below.
                default:
                    return PortState.Disabled;
            }
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <returns>Human readable status message.</returns>
        private string GetStatusMessage()
        {
            switch (this.fStatusFlag)
            {

                case LanPortTcpServerStatusFlags.Listening:
                case LanPortTcpServerStatusFlags.ClientConnected:
                case LanPortTcpServerStatusFlags.ClientDisconnected:
                    // Builds "count/max client(s) connected", for example "2/5 client(s)
                    // connected". A maximum of 0 drops the "/max" part, giving "2 client(s)
                    // connected".
                    if (this.fClientsList.Count > 0)
                        return this.fClientsList.Count.ToString() +
                            (this.fClientsMaxCount > 0 ? "/" + this.fClientsMaxCount.ToString() : "") +
                            " client(s) connected";
                    else
                        return "Listening...";

                default:
                    return "Closed";
            }
        }


        #endregion

    }
}
