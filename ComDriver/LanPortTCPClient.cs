using System;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;

namespace ComDriver
{
    #region Public Classes
    /// <summary>
    /// TCP client to one device. A non-null fDeviceSocket means connecting or connected. Callbacks
    /// compare their socket with fDeviceSocket and ignore sockets that were already closed.
    /// </summary>
    public class LanPortTcpClient : ILanPortTcpClient, IPortControl
    {
        #region Private Memebers
        Socket fDeviceSocket;
        SocketControlObject fSocketControlObject;
        IPEndPoint fRemoteEndPoint;
        ILanPortTcpClientSettings fCurrentSettings = new LanPortTcpClientSettings();
        ILanPortTcpClientSettings fRequestedSettings;
        #endregion

        #region ILanPortTcpClient Members

        public ILanPortTcpClientSettings Settings
        {
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        IPortStatus fStatus = new LanPortTcpClientStatus(LanPortTcpClientStatusFlags.Closed);

        public IPortStatus Status
        {
            get { return fStatus; }
        }

        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        public readonly object fLockIndicator = new object();

        #endregion

        #region Constructors
        public LanPortTcpClient()
        {
        }

        public LanPortTcpClient(ILanPortTcpClientSettings settings)
        {
            Settings = settings;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the connection to the device
        /// </summary>
        public void Open()
        {
            // Open does nothing while a socket exists, whether it is connecting or connected;
            // Close must come first.
            if (fDeviceSocket != null)
                return;
            if (fRequestedSettings == null)
                return;

            fCurrentSettings = (ILanPortTcpClientSettings)fRequestedSettings.Clone();

            try
            {
                fRemoteEndPoint = new IPEndPoint(fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort);
                // IPv4 only.
                fDeviceSocket = new Socket(AddressFamily.InterNetwork, 
                SocketType.Stream, ProtocolType.Tcp);
                // Disables Nagle buffering so that small writes go out at once.
                fDeviceSocket.NoDelay = true;

                // Make async connect to the device
                // Call to delegate ConnectCallback
                NotifyStatusChange(LanPortTcpClientStatusFlags.Connecting, fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort);
                // Connecting is reported before the asynchronous connect, so listeners see it
                // before Connected or ConnectionTimeout.
                fDeviceSocket.BeginConnect(fRemoteEndPoint, ConnectCallback, fDeviceSocket);
            }
            catch
            {
                // If there were any errors - close the sockets
                try
                {
                    if (fDeviceSocket != null)
                        fDeviceSocket.Dispose();
                }
                catch
                {
                }
                finally
                {
                    // Reports Closed and raises OnClose only if the socket had already been
                    // assigned.
                    RemoveSocket();
                }
            }
        }

        /// <summary>
        /// Completes the asynchronous connect. Any connect failure on the current socket is
        /// reported as ConnectionTimeout.
        /// </summary>
        void ConnectCallback(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            if (s == null)
                return;

            try
            {
                //After connection is estblished
                if (s.Connected)
                {
                    s.EndConnect(ar);

                    // Created only once connected; until then Send returns without sending.
                    // Connected is reported after it, so a listener may send at once.
                    fSocketControlObject = new SocketControlObject(s, StateObject.BufferSize);
                    s.BeginReceive(fSocketControlObject.Buffer, 0,
                        fSocketControlObject.Buffer.Length, SocketFlags.None,
                        new AsyncCallback(ReadCallback), fSocketControlObject);
                    NotifyStatusChange(LanPortTcpClientStatusFlags.Connected, ((IPEndPoint)s.RemoteEndPoint).Address, (ushort)((IPEndPoint)s.RemoteEndPoint).Port);
                }
                else if (s.Equals(fDeviceSocket))
                {
                    RemoveSocket(LanPortTcpClientStatusFlags.ConnectionTimeout);
                }
            }
            catch
            {
                if (s.Equals(fDeviceSocket))
                    RemoveSocket();
            }
        }

        /// <summary>
        /// Closes the connection to the device
        /// </summary>
        public void Close()
        {
            Socket socket = fDeviceSocket;
            if (socket == null)
                return;
            try
            {
                // Whether or not Disconnect throws, the finally block moves the state to Closed,
                // raises OnClose and closes the socket, which a pending receive keeps open otherwise.
                socket.Disconnect(false);
            }
            catch
            {
            }
            finally
            {
                RemoveSocket();
                socket.Close();
            }
        }

        void OnCloseEvent()
        {
            if (OnClose != null)
                OnClose(this);
        }

        void CallbackClose(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            if (s == null)
                return;

            try
            {
                s.EndDisconnect(ar);
            }
            catch
            {
            }
            finally
            {
                if (s.Equals(fDeviceSocket))
                    RemoveSocket();
            }
        }

        /// <summary>
        /// Data send
        /// </summary>
        /// <param name="data">Data</param>
        /// <param name="dataSize">The size of data to be transmitted</param>
        public void Send(byte[] data, int dataSize, object args)
        {
            lock (fLockIndicator)
            {
                // Checked under the lock, so concurrent senders see one consistent state. Read
                // once, as a close on a callback thread clears the fields without the lock.
                Socket socket = fDeviceSocket;
                SocketControlObject control = fSocketControlObject;
                if (socket == null || socket.Connected == false || control == null)
                    return;

                // Waits for the previous send to finish. SendCallback signals after EndSend, and
                // RemoveSocket signals on close so that a blocked sender is released. Other
                // senders wait on the lock meanwhile.
                control.SendFlag.WaitOne();
                try
                {
                    socket.BeginSend(data, 0,
                            dataSize, SocketFlags.None,
                        new AsyncCallback(SendCallback), control);
                }
                catch (SocketException sockEx)
                {
                    ManageDeviceSocketException(sockEx);
                }
                catch
                {
                }
            }

        }

        // If done transmitting than signal isDone
        void SendCallback(IAsyncResult ar)
        {
            // Get the object sent to us.
            SocketControlObject so = ar.AsyncState as SocketControlObject;
            if (so == null) return;
            Socket s = so.WorkSocket;

            try
            {
                s.EndSend(ar);
                // Signalled only after a successful EndSend.
                so.SendFlag.Set();
            }
            catch (SocketException sockEx)
            {
                // Errors from a socket that is no longer current are ignored.
                if (s.Equals(fDeviceSocket))
                    ManageDeviceSocketException(sockEx);
            }
            catch
            {
            }
        }

        // New data has been received
        void ReadCallback(IAsyncResult ar)
        {
            if (ar.AsyncState == null)
                return;

            // A false result means the peer closed the connection or receiving failed, so the
            // connection is closed, unless its socket is no longer the current one.
            if (AsyncReceive(ref ar) == false && ((SocketControlObject)ar.AsyncState).WorkSocket.Equals(fDeviceSocket))
                Close();
        }

        bool AsyncReceive(ref IAsyncResult ar)
        {
            SocketControlObject so;
            Int32 bytesRead = 0;
            bool readStarted = false;

            // Get the object sent to us.
            so = ar.AsyncState as SocketControlObject;
            if (so == null)
                return readStarted;
            Socket s = so.WorkSocket;

            if (s == null)
                return readStarted;

            try
            {
                // A failed EndReceive leaves bytesRead at 0, so it is handled like a remote close.
                bytesRead = s.EndReceive(ar);
            }
            catch
            {
            }

            // Zero bytes from a TCP receive means the peer shut down its side.
            if (bytesRead > 0)
            {
                if (s.Equals(fDeviceSocket))
                    OnReceiveEvent(so.Buffer, bytesRead, null);

                // Get the rest of the data.
                try
                {
                    s.BeginReceive(so.Buffer, 0,
                                    so.Buffer.Length, SocketFlags.None,
                                    new AsyncCallback(ReadCallback), so);

                    readStarted = true;
                }
                catch
                {
                }
            }

            return readStarted;
        }

        void OnReceiveEvent(byte[] data, int dataSize, object args)
        {
            if (OnReceive != null)
                OnReceive(data, dataSize, args);
        }
        #endregion

        #region Private Methods

        void NotifyStatusChange(LanPortTcpClientStatusFlags flag)
        {
            fStatus = new LanPortTcpClientStatus(flag);
            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }

        void NotifyStatusChange(LanPortTcpClientStatusFlags flag, IPAddress ip, ushort port)
        {
            fStatus = new LanPortTcpClientStatus(flag, ip, port);
            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }

        void RemoveSocket()
        {
            RemoveSocket(LanPortTcpClientStatusFlags.Closed);
        }

        void RemoveSocket(LanPortTcpClientStatusFlags closeReason)
        {
            if (fDeviceSocket != null)
            {
                // Cleared before the events are raised, so a handler that calls Close returns
                // early and late callbacks treat the old socket as stale.
                fDeviceSocket = null;
                NotifyStatusChange(closeReason);
                OnCloseEvent();
                if (fSocketControlObject != null)
                {
                    // Releases any sender blocked in Send.
                    fSocketControlObject.SendFlag.Set();
                    fSocketControlObject = null;
                }
            }
        }

        void ManageDeviceSocketException(SocketException exception)
        {
            switch (exception.SocketErrorCode)
            {
                // These errors are treated as transient: the connection stays open, and as no send
                // is left pending, the next Send may go ahead.
                case SocketError.IOPending:
                case SocketError.NoBufferSpaceAvailable:
                case SocketError.WouldBlock:
                    fSocketControlObject.SendFlag.Set();
                    break;
                // A disconnect is already in progress, so nothing more is done.
                case SocketError.Disconnecting:
                    break;
                default:
                    Close();
                    break;
            }
        }

        #endregion
    }
    #endregion
}
