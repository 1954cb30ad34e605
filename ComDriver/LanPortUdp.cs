/*
 * Binds a UDP socket to a configured local interface and port, sends datagrams to a configured
 * remote address, and raises each received datagram through OnReceive. Open takes a snapshot of
 * the requested settings, binds the socket and posts a first asynchronous receive. Each completed
 * receive raises OnReceive and posts the next receive on the same SocketControlObject and buffer,
 * as long as that socket is still the current one. Close clears the socket reference, reports
 * Closed and raises OnClose. After that, the pending receive finds its socket is no longer current
 * and the receive chain ends. Each status change replaces fStatus and raises OnStatusChange.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ComDriver
{
    public class LanPortUdp : ILanPortUdp
    {
        /// <summary>
        /// The live socket, where null means closed. Open, Send and the receive path all test it
        /// before acting.
        /// </summary>
        private Socket fDeviceSocket = null;
        private IPEndPoint fLocalEndPoint;
        /// <summary>
        /// Accepts any address on the remote port and only seeds the endpoint passed by ref to each
        /// receive call.
        /// </summary>
        private IPEndPoint fRemoteEndPointRx;
        /// <summary>
        /// Destination of every Send.
        /// </summary>
        private IPEndPoint fRemoteEndPointTx;

        // Used for lock critical sections.
        private object fLockIndicator = new object();

        private System.Collections.Generic.List<Socket> fHandlersList = new System.Collections.Generic.List<Socket>();

        /// <summary>
        /// Holds a clone taken at Open, so later edits to Settings only take effect at the next
        /// Open.
        /// </summary>
        private ILanPortUdpSettings fCurrentSettings = new LanPortUdpSettings();
        private ILanPortUdpSettings fRequestedSettings;
        /// <summary>
        /// Starts as Closed and is replaced, never mutated, by NotifyStatusChange.
        /// </summary>
        private IPortStatus fStatus = new LanPortUdpStatus(LanPortUdpStatusFlags.Closed);

        // - Interface - ILanPortUdp ---------------------------
        public ILanPortUdpSettings Settings
        {
            // Returns the requested settings, which may differ from those the open socket was
            // built with.
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        public IPortStatus Status
        {
            get { return fStatus; }
        }

        // - Interface - IPortControl --------------------------
        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        // -----------------------------------------------------

        public LanPortUdp()
        {
        }

        public LanPortUdp(ILanPortUdpSettings settings)
        {
            Settings = settings;
        }

        public void Open()
        {
            // Calling Open on a port that is already open does nothing, so new settings need a
            // Close first.
            if (fDeviceSocket != null)
                return;

            // With no settings, Open returns without raising any status.
            if (fRequestedSettings == null)
                return;

            // The clone keeps the open socket independent of later changes to the requested
            // settings.
            fCurrentSettings = (ILanPortUdpSettings)fRequestedSettings.Clone();

            try
            {
                IPHostEntry IPHost = Dns.GetHostEntry(Dns.GetHostName());

                fLocalEndPoint = new IPEndPoint(fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort);
                fRemoteEndPointRx = new IPEndPoint(IPAddress.Any, fCurrentSettings.RemotePort);
                fRemoteEndPointTx = new IPEndPoint(fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort);

                // Create a UDP socket.
                fDeviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                // Receive calls take an EndPoint by ref, so the field is copied into a local
                // variable of that type.
                EndPoint serverRemote = fRemoteEndPointRx;

                // Bind the socket to the local endpoint.
                fDeviceSocket.Bind(fLocalEndPoint);

                // The same buffer is reused for every datagram, so data a handler keeps past its
                // call is overwritten by the next receive.
                SocketControlObject co = new SocketControlObject(fDeviceSocket, StateObject.BufferSize);

                // Starts the receive chain, which ReadCallback and AsyncReceive then keep going.
                fDeviceSocket.BeginReceiveFrom(co.Buffer, 0, co.Buffer.Length, SocketFlags.None, ref serverRemote, new AsyncCallback(ReadCallback), co);

                // Open is reported only after the bind and the first receive have both succeeded.
                NotifyStatusChange(LanPortUdpStatusFlags.Open);
            }
            catch
            {
                // A socket created before the failure is closed and cleared, so a later Open starts
                // afresh.
                if (fDeviceSocket != null)
                    fDeviceSocket.Close();
                fDeviceSocket = null;

                // Any failure, including settings that cannot be bound, becomes a Closed status
                // and is not rethrown.
                NotifyStatusChange(LanPortUdpStatusFlags.Closed);
            }
        }

        public void Close()
        {
            // Closing a port that is already closed raises no events.
            if (fDeviceSocket == null)
                return;

            try
            {
                fDeviceSocket.Close();
            }
            finally
            {
                // Runs even if closing the socket throws, so the reference is cleared and both
                // events fire before the exception propagates.
                fDeviceSocket = null;

                NotifyStatusChange(LanPortUdpStatusFlags.Closed);

                OnCloseEvent();
            }
        }

        private void OnCloseEvent()
        {
            if (OnClose != null)
                OnClose(this);
        }

        public void Send(byte[] data, int dataSize, object args)
        {
            // Serializes concurrent Send calls. Close does not take this lock.
            lock (fLockIndicator)
            {
                // Data sent while the port is closed is dropped silently.
                if (fDeviceSocket == null)
                    return;

                // Send a packet containing the data
                try
                {
                    // Sends bytes 0 to dataSize-1. The socket is passed as state so SendCallback
                    // can end the operation.
                    fDeviceSocket.BeginSendTo(data, 0, dataSize, SocketFlags.None, fRemoteEndPointTx, new AsyncCallback(SendCallback), fDeviceSocket);
                }
                catch (Exception)
                {
                    // A send that fails to start closes the port, raising Closed and OnClose while
                    // the lock is still held.
                    Close();
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                ((Socket)ar.AsyncState).EndSend(ar);
            }
            catch (Exception)
            {
            }
        }
        
        private void ReadCallback(IAsyncResult ar)
        {
            if (!(ar.AsyncState is SocketControlObject))
                return;

            AsyncReceive(ref ar);
        }

        /// <summary>
        /// Returns true only when the next receive was posted. An empty datagram or a receive error
        /// raises nothing but still posts the next receive; a socket that is no longer current, or
        /// that is closed meanwhile, posts none.
        /// </summary>
        private bool AsyncReceive(ref IAsyncResult ar)
        {
            SocketControlObject co = (SocketControlObject)ar.AsyncState;
            Socket workSocket = co.WorkSocket;

            if (workSocket == null)
                return false;

            int readBytes = 0;
            EndPoint clientRemote = fRemoteEndPointRx;

            try
            {
                // On a closed socket this throws. The exception is swallowed and readBytes stays
                // 0.
                readBytes = workSocket.EndReceiveFrom(ar, ref clientRemote);
            }
            catch (Exception)
            {
            }

            // Only the current socket delivers data and posts the next receive. After Close,
            // fDeviceSocket is null, so a completion from the old socket ends here.
            if (workSocket.Equals(fDeviceSocket))
            {
                // A handler that throws loses only its own datagram.
                try
                {
                    // Zero-byte reads, whether empty datagrams or failed ends, raise no event.
                    if (readBytes > 0)
                        OnReceiveEvent(co.Buffer, readBytes, null);
                }
                catch (Exception)
                {
                }

                try
                {
                    workSocket.BeginReceiveFrom(co.Buffer, 0, co.Buffer.Length, SocketFlags.None, ref clientRemote, new AsyncCallback(ReadCallback), co);

                    return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        private void OnReceiveEvent(byte[] data, int dataSize, object args)
        {
            if (OnReceive != null)
                OnReceive(data, dataSize, args);
        }
        
        private void NotifyStatusChange(LanPortUdpStatusFlags flag)
        {
            // The status is replaced before handlers run, so a handler that reads Status sees the
            // new state.
            fStatus = new LanPortUdpStatus(flag);

            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }
    }
}
