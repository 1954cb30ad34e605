/*
 * Creates one concrete port from the protocol and threading in its settings: serial, UDP, TCP
 * client or server (each in async or sync form), or USB. It forwards Open, Close and Send to that
 * port and re-raises the port's events with itself as the sender. Open closes any current port,
 * clones the settings, and then, under fOpenCloseLockIndicator, detaches the old port and attaches
 * a new one before opening it. A Disabled status from the current port detaches it, so Status and
 * Send then behave as closed. The protocol list and port creation both filter through the
 * AvailableProtocols mask given to the constructor.
 */
using System;
using System.Collections.Generic;

namespace ComDriver
{
    public class UniversalPort : IUniversalPort
    {
        /// <summary>
        /// The current concrete port. It is null when no protocol is selected or after a Disabled
        /// status has detached it.
        /// </summary>
        private IPortControl fUPort = null;

        private IUniversalPortSettings fRequestedSettings = new UniversalPortSettings();

        /// <summary>
        /// A snapshot taken at Open and passed whole to whichever concrete port is created.
        /// </summary>
        private IUniversalPortSettings fCurrentSettings = new UniversalPortSettings();

        /// <summary>
        /// The default mask lets every protocol be listed and created.
        /// </summary>
        private UniversalPortAvailableProtocols fAvailableProtocols = UniversalPortAvailableProtocols.All;

        /// <summary>
        /// Serializes swapping fUPort between Open and the Disabled-status handler.
        /// </summary>
        private object fOpenCloseLockIndicator = new object();

        // - Interface - IUniversalPort ------------------------
        public IUniversalPortSettings Settings
        {
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        // - Interface - IPortControl ---------------------------
        public IPortStatus Status
        {
            get
            {
                // With no port attached, this reports a closed, Disabled status without raising
                // any event.
                if (fUPort == null)
                    return new PortStatus("Closed", PortState.Disabled);

                return fUPort.Status;
            }
        }

        public IPortControl UPort
        {
            get { return fUPort; }
        }

        public UniversalPortAvailableProtocols AvailableProtocols
        {
            get { return fAvailableProtocols; }
        }

        public List<UniversalPortProtocolListItem> ProtocolsList
        {
            // Builds a new list on every read.
            get { return GetAvailableProtocolsList(); }
        }

        // - Interface - IPortControl ---------------------------
        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;


        public UniversalPort()
        {
        }

        public UniversalPort(UniversalPortAvailableProtocols availableProtocols)
            : this()
        {
            fAvailableProtocols = availableProtocols;
        }



        public void Open()
        {
            if (fUPort != null)
            {
                try
                {
                    // Reopening always closes the current port first, and errors from that close
                    // are ignored.
                    Close();
                }
                catch
                {
                }
            }

            // With no settings, the old port stays closed but is left as it is, and nothing new is
            // created.
            if (fRequestedSettings == null)
                return;

            fCurrentSettings = (IUniversalPortSettings)fRequestedSettings.Clone();

            // Begin critical section.
            lock (fOpenCloseLockIndicator)
            {
                // Detaching first stops the old port's receive and status events from reaching
                // this object. An unsupported or unavailable protocol attaches null.
                DetatchPort();
                AttachPort(CreatePortInstance(fCurrentSettings.Protocol, fCurrentSettings.Threading));
            }
            // End critical section.

            if (fUPort != null)
                fUPort.Open();
            else if (OnStatusChange != null)
                OnStatusChange(this, new PortStatus("No protocol selected", PortState.Disabled));
        }

        public void Close()
        {
            // Detaching is not done here. It follows from a Disabled status the port itself
            // raises.
            if (fUPort != null)
                fUPort.Close();
        }

        private void OnCloseEvent(object sender)
        {
            if (OnClose != null)
                OnClose(this);
        }

        public void Send(byte[] data, int dataSize, object args)
        {
            // Read once: a Disabled status on another thread may detach the port meanwhile.
            IPortControl port = fUPort;
            if (port != null)
            {
                try
                {
                    port.Send(data, dataSize, args);
                }
                catch (Exception e)
                {
                    // Wraps the failure with this type's name as the message and the original
                    // exception as the inner one.
                    throw new Exception(GetType().FullName + ".Send()", e);
                }
            }
        }

        private void OnReceiveEvent(byte[] data, int dataSize, object args)
        {
            if (OnReceive != null)
                OnReceive(data, dataSize, args);
        }

        private void NotifyStatusChange(object sender, IPortStatus status)
        {
            // Only the current port's status is forwarded, and it is sent with this object as the
            // sender.
            if ((OnStatusChange != null) && (sender == fUPort))
                OnStatusChange(this, status);

            if (status.State == PortState.Disabled)
            {
                // Begin critial section
                lock (fOpenCloseLockIndicator)
                {
                    // Checked again under the lock, because Open may have swapped ports since the
                    // first check.
                    if (sender == fUPort)
                        DetatchPort();
                }
                // End critical section
            }
        }

        private void AttachPort(IPortControl port)
        {
            // Assigned even when null, so a failed creation leaves no port attached.
            fUPort = port;

            if (fUPort == null)
                return;

            fUPort.OnReceive += new PortReceiveHandler(OnReceiveEvent);
            fUPort.OnStatusChange += new PortStatusChangeHandler(NotifyStatusChange);
            fUPort.OnClose += new PortStateEvent(OnCloseEvent);
        }

        private void DetatchPort()
        {
            if (fUPort == null)
                return;

            // Removing freshly created delegates works because delegate equality compares the
            // target and the method. OnClose stays attached: a port raises it after its Disabled
            // status, which is what detaches it.
            fUPort.OnReceive -= new PortReceiveHandler(OnReceiveEvent);
            fUPort.OnStatusChange -= new PortStatusChangeHandler(NotifyStatusChange);

            fUPort = null;
        }

        private List<UniversalPortProtocolListItem> GetAvailableProtocolsList()
        {
            List<UniversalPortProtocolListItem> protocols = new List<UniversalPortProtocolListItem>();

            // List order follows the declaration order of UniversalPortProtocol. None is always
            // filtered out at this point.
            foreach (UniversalPortProtocol prot in Enum.GetValues(typeof(UniversalPortProtocol)))
            {
                if (ProtocolIsAvailable(prot))
                    protocols.Add(new UniversalPortProtocolListItem(prot));
            }

            // With a mask of RS232 and Udp this gives [None, RS232, Udp]. With only Udp it gives
            // [Udp], so a single choice gets no None entry.
            if (protocols.Count > 1)
                protocols.Insert(0, new UniversalPortProtocolListItem(UniversalPortProtocol.None));

            return protocols;
        }

        private bool ProtocolIsAvailable(UniversalPortProtocol protocol)
        {
            switch (protocol)
            {
                case UniversalPortProtocol.None:
                    // None never counts as available, so it reaches the list only through the
                    // insert above.
                    return false;
                case UniversalPortProtocol.RS232:
                    // Each protocol is tested against its own flag. For example, a mask of
                    // RS232|Udp gives true here and false for TcpClient.
                    return ((fAvailableProtocols & UniversalPortAvailableProtocols.RS232) != 0);
                case UniversalPortProtocol.Udp:
                    return ((fAvailableProtocols & UniversalPortAvailableProtocols.Udp) != 0);
                case UniversalPortProtocol.TcpClient:
                    return ((fAvailableProtocols & UniversalPortAvailableProtocols.TcpClient) != 0);
                case UniversalPortProtocol.TcpServer:
                    return ((fAvailableProtocols & UniversalPortAvailableProtocols.TcpServer) != 0);
                case UniversalPortProtocol.Usb:
                    return ((fAvailableProtocols & UniversalPortAvailableProtocols.Usb) != 0);
            }

            // Protocol values the switch does not name are treated as unavailable.
            return false;
        }

        private IPortControl CreatePortInstance(UniversalPortProtocol protocol, UniversalPortThreading threading)
        {
            switch (protocol)
            {
                case UniversalPortProtocol.None:
                    return null;

                case UniversalPortProtocol.RS232:
                    if (ProtocolIsAvailable(protocol))
                        return new ComPort(fCurrentSettings);
                    return null;

                case UniversalPortProtocol.Udp:
                    if (ProtocolIsAvailable(protocol))
                        return new LanPortUdp(fCurrentSettings);
                    return null;

                case UniversalPortProtocol.TcpClient:
                    // TcpClient and TcpServer pick their class by threading: ASync gives the async
                    // class, and any other value gives the sync one.
                    if (threading == UniversalPortThreading.ASync)
                    {
                        if (ProtocolIsAvailable(protocol))
                            return new LanPortTcpClient(fCurrentSettings);
                    }
                    else
                    {
                        if (ProtocolIsAvailable(protocol))
                            return new LanPortTcpClientSync(fCurrentSettings);
                    }
                    return null;

                case UniversalPortProtocol.TcpServer:
                    if (threading == UniversalPortThreading.ASync)
                    {
                        if (ProtocolIsAvailable(protocol))
                            return new LanPortTcpServer(fCurrentSettings);
                    }
                    else
                    {
                        if (ProtocolIsAvailable(protocol))
                            return new LanPortTcpServerSync(fCurrentSettings);
                    }
                    return null;

                case UniversalPortProtocol.Usb:
                    if (ProtocolIsAvailable(protocol))
                        return new USBComPort(fCurrentSettings);
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the current port cast to T, or default(T) when no port is attached or it is
        /// another type. For example, GetSpecificPortFunctions&lt;ILanPortUdp&gt;() returns the
        /// port only while Udp is current.
        /// </summary>
        public T GetSpecificPortFunctions<T>() where T : IPortControl
        {
            if (!(fUPort is T))
                return default(T);

            return (T)fUPort;
        }
    }
}
