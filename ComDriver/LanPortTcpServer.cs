using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace ComDriver
{
    /// <summary>
    /// A listening TCP port that keeps one SocketControlObject per accepted client. It is keyed by
    /// socket in fHandlerControls, which is kept in step with fHandlersList under the fHandlersList
    /// lock.
    /// </summary>
    public class LanPortTcpServer : ILanPortTcpServer, IPortControl
    {
        private Socket fDeviceSocket;
        private IPEndPoint fLocalEndPoint;
        private List<Socket> fHandlersList = new List<Socket>();
        private Dictionary<Socket, SocketControlObject> fHandlerControls = new Dictionary<Socket, SocketControlObject>();

        private ILanPortTcpServerSettings fCurrentSettings = new LanPortTcpServerSettings();
        private ILanPortTcpServerSettings fRequestedSettings;
        private IPortStatus fStatus;

        public ILanPortTcpServerSettings Settings
        {
            get
            {
                return fRequestedSettings;
            }
            set
            {
                fRequestedSettings = value;
            }
        }

        public IPortStatus Status
        {
            get
            {
                return fStatus;
            }
        }

        #region IPortControl Members

        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        #endregion

        #region Constructors
        public LanPortTcpServer()
        {
            fStatus = new LanPortTcpServerStatus(
                LanPortTcpServerStatusFlags.Closed,
                new List<Socket>(fHandlersList), null, 0);
        }

        public LanPortTcpServer(ILanPortTcpServerSettings settings)
        {
            fStatus = new LanPortTcpServerStatus(
                LanPortTcpServerStatusFlags.Closed,
                new List<Socket>(fHandlersList), null, 0);
            Settings = settings;
        }
        #endregion

        #region IPortControl Implementation

        public void Open()
        {
            //maybe the socket is already connected
            if (fDeviceSocket != null)
                return;

            //if there isn't some requested setting we can do nothing
            if (fRequestedSettings == null)
                return;

            //left the portdriver to manage a clone of the settings
            fCurrentSettings = (ILanPortTcpServerSettings)fRequestedSettings.Clone();

            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());

                fLocalEndPoint = new IPEndPoint(fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort);

                //create the socket
                fDeviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                fDeviceSocket.NoDelay = true;
                fDeviceSocket.Bind(fLocalEndPoint);
                fDeviceSocket.Listen(10);  //queue at most 10 pending connections

                //accept remote clients
                ClearHandlers();
                fDeviceSocket.BeginAccept(new AsyncCallback(AcceptCallback), fDeviceSocket);

                NotifyStatusChange(LanPortTcpServerStatusFlags.Listening);
            }
            catch (Exception ex)
            {
                // A failure anywhere while opening is reported as Closed and raises OnClose. The
                // exception itself is not passed on. The socket is closed and cleared, so the port
                // is free and a later Open starts again.
                if (fDeviceSocket != null)
                    fDeviceSocket.Close();
                fDeviceSocket = null;
                NotifyStatusChange(LanPortTcpServerStatusFlags.Closed);
                OnCloseEvent();
            }
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                //get the original socket object
                Socket OrgSocket = (Socket)ar.AsyncState;
                // A callback whose listener is no longer the current fDeviceSocket comes from an
                // earlier Open that has since been closed or replaced. Its accepted connection and
                // that listener are both closed, and no new accept is started on it, so the stale
                // accept loop ends here.
                if (OrgSocket != fDeviceSocket)
                {
                    //close the handler and the socket
                    try
                    {
                        OrgSocket.EndAccept(ar).Close();
                    }
                    catch
                    {
                    }

                    try
                    {
                        OrgSocket.Close();
                    }
                    catch
                    {
                    }
                    return;
                }

                //get the socket
                Socket handler = OrgSocket.EndAccept(ar);

                //accept max client connections specified
                try
                {
                    // A ClientsMaxCount of zero or less refuses every client. With a limit of 3
                    // and 3 clients connected, the fourth is accepted and then disconnected at
                    // once.
                    if ((fCurrentSettings.ClientsMaxCount > 0) && (fHandlersList.Count < fCurrentSettings.ClientsMaxCount))
                    {
                        //keep the connection alive and reset it immediately when closed
                        handler.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                        // Linger on with a zero timeout makes Close reset the connection instead
                        // of a graceful shutdown, and unsent data is dropped.
                        handler.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 0));

                        //create the object returned asynchronously
                        var hco = new SocketControlObject(handler, StateObject.BufferSize);

                        //add the client
                        AddHandler(handler, hco);

                        //read data from remote client
                        handler.BeginReceive(hco.Buffer, 0, hco.Buffer.Length, SocketFlags.None, new AsyncCallback(ReadCallback), hco);
                    }
                    else
                    {
                        //excedes de max clients conection
                        handler.BeginDisconnect(false, CallbackClose, handler);
                    }
                }
                catch (Exception e)
                {
                    //make fails the client negotiation
                    Console.WriteLine(e.Message);
                    handler.Close();
                    RemoveHandler(handler);
                }

                //continue listening for new client connections
                OrgSocket.BeginAccept(new AsyncCallback(AcceptCallback), OrgSocket);
            }
            catch (ObjectDisposedException ex)
            {
                Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                // EndAccept fails for a client that reset before it was accepted. The current
                // listener goes on accepting; one that was closed meanwhile does not.
                try
                {
                    if (ar.AsyncState == fDeviceSocket)
                        fDeviceSocket.BeginAccept(new AsyncCallback(AcceptCallback), fDeviceSocket);
                }
                catch
                {
                }
            }

        }

        public void Close()
        {
            //in the case we hadn't created this object we don't need to close
            if (fDeviceSocket == null)
                return;

            try
            {
                //close connection
                try
                {
                    fDeviceSocket.Close();
                }
                catch { }
            }
            finally
            {
                // The listener is cleared and Closed is reported before the clients are
                // disconnected. Subscribers therefore see Closed while client sockets are still
                // open.
                fDeviceSocket = null;
                NotifyStatusChange(LanPortTcpServerStatusFlags.Closed);
                OnCloseEvent();
            }

            //close all handler sockets
            foreach (Socket handler in fHandlersList.ToArray())
                DisconnectHandler(handler);

            ClearHandlers();
        }

        private void DisconnectHandler(Socket handler)
        {
            if (!fHandlersList.Contains(handler))
                return;

            try
            {
                // Only sockets still connected get a disconnect. The others are closed at once,
                // before ClearHandlers below drops them.
                if (handler.Connected)
                    handler.BeginDisconnect(false, CallbackClose, handler);
                else
                    handler.Close();
            }
            catch (Exception ex)
            {
                handler.Close();
            }
        }

        private void OnCloseEvent()
        {
            if(OnClose != null)
                OnClose(this);
        }

        private void CallbackClose(IAsyncResult ar)
        {
            Socket handler = (Socket)ar.AsyncState;
            if (handler == null)
                return;

            try
            {
                handler.EndDisconnect(ar);
            }
            catch
            { }
            finally
            {
                // A disconnect alone leaves the connection open on Mono, so the socket is closed too.
                handler.Close();
                RemoveHandler(handler);
            }
        }

        public void Send(byte[] data, int dataSize, object args)
        {
            // A null args sends to every connected client, a Socket sends to one, and a
            // List<Socket> sends to each listed one. Any other type throws.
            if (args == null)
            {
                //send data on all sockets
                Socket[] handlers;
                lock (fHandlersList)
                    handlers = fHandlersList.ToArray();
                foreach (Socket handler in handlers)
                    SendTo(handler, data, dataSize);
            }
            else
            {
                //send to a single socket
                if (args is Socket)
                {
                    SendTo(args as Socket, data, dataSize);
                    return;
                }

                //send to a list of sockets
                if (args is List<Socket>)
                {
                    foreach (Socket handler in args as List<Socket>)
                        SendTo(handler, data, dataSize);
                    return;
                }

                //otherwise an exception happens
                //something goes really wrong to get this exception
                throw new Exception(this.ToString() + ".Send(): Argument type is incorrect");
            }
        }

        private void SendTo(Socket handler, byte[] data, int dataSize)
        {
            SocketControlObject hco;

            //if the combination cannot be found then the control object has been
            //  removed and the connection shuold be closing itself in this moment
            lock (fHandlersList)
                if (handler == null || !fHandlerControls.TryGetValue(handler, out hco))
                    return;

            lock (hco.LockIndicator)
            {
                //forbid sending data until current data send has been completed
                hco.SendFlag.WaitOne();

                try
                {
                    //check if the connection isn't shutted down
                    if (hco.WorkSocket.Connected)
                        //send data to remote client
                        hco.WorkSocket.BeginSend(data, 0, dataSize, SocketFlags.None, new AsyncCallback(SendCallback), hco);
                }
                catch (SocketException e)
                {
                    ManageHandlerException(hco.WorkSocket, e);
                }
                catch (ObjectDisposedException)
                {
                    RemoveHandler(hco.WorkSocket);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            if (ar.AsyncState == null || !(ar.AsyncState is SocketControlObject))
                return;

            SocketControlObject hco = (SocketControlObject)ar.AsyncState;
            Socket handler = hco.WorkSocket;

            try
            {
                bool registered;
                lock (fHandlersList)
                    registered = fHandlerControls.ContainsValue(hco);

                //prevent from error while the connection is closing itself
                if (registered)
                {
                    //complete sending the data to the remote device
                    handler.EndSend(ar);

                    //allow sending data
                    hco.SendFlag.Set();
                }
            }
            catch (SocketException e)
            {
                ManageHandlerException(handler, e);
            }
            catch (ObjectDisposedException)
            {
                RemoveHandler(handler);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void ReadCallback(IAsyncResult ar)
        {
            if (ar.AsyncState == null)
                return;

            Socket handler;

            var hco = ar.AsyncState as SocketControlObject;
            if (hco == null)
                return;

            //if workSocket is null then the socket is closed
            handler = hco.WorkSocket;
            if (handler == null)
                return;

            if (!AsyncReceive(ref handler, ref ar))
            {
                try
                {
                    handler.Close();
                }
                catch { }
                finally
                {
                    RemoveHandler(handler);
                }
            }
        }

        private bool AsyncReceive(ref Socket socket, ref IAsyncResult ar)
        {
            SocketControlObject hco;
            int bytesRead = 0;
            bool success = false;

            hco = ar.AsyncState as SocketControlObject;
            try
            {
                //receive bytes
                bytesRead = socket.EndReceive(ar);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            //read a few bytes
            if (bytesRead > 0)
            {
                // A handler that throws, or a socket closed meanwhile, ends this client: false
                // makes ReadCallback close and remove it.
                try
                {
                    //process the retrieved data
                    OnReceiveEvent(hco.Buffer, bytesRead, socket);

                    //continue receiving
                    socket.BeginReceive(hco.Buffer, 0, hco.Buffer.Length, SocketFlags.None, new AsyncCallback(ReadCallback), hco);

                    success = true;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }

            return success;
        }

        private void OnReceiveEvent(byte[] data, int dataSize, object args)
        {
            if (OnReceive != null)
                OnReceive(data, dataSize, args);
        }
        #endregion

        #region Status management

        private void NotifyStatusChange(LanPortTcpServerStatusFlags flag)
        {
            // The status keeps a reference to the live fHandlersList, not a copy, so later adds
            // and removes show through it. The constructors pass a copy instead.
            fStatus = new LanPortTcpServerStatus(flag, fHandlersList, null, fCurrentSettings.ClientsMaxCount);
            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }

        /// <summary>
        /// Change the status notifiying the handler that causes the event
        /// </summary>
        /// <param name="flag">Flag that indicates what changed</param>
        /// <param name="eventSender">Handler that is causing changing the status</param>
        private void NotifyStatusChange(LanPortTcpServerStatusFlags flag, Socket eventSender)
        {
            fStatus = new LanPortTcpServerStatus(flag, fHandlersList, eventSender, fCurrentSettings.ClientsMaxCount);
            if (OnStatusChange != null)
                OnStatusChange(this, fStatus);
        }
        #endregion

        #region Handler management
        private void AddHandler(Socket handler, SocketControlObject hco)
        {
            //no one should modify the handler list when is been added a new socket
            lock (fHandlersList)
            {
                if ((handler != null) && (!fHandlersList.Contains(handler)))
                {
                    fHandlersList.Add(handler);
                    fHandlerControls.Add(handler, hco);
                }
            }

            // ClientConnected is raised even if the socket was null or already registered.
            NotifyStatusChange(LanPortTcpServerStatusFlags.ClientConnected, handler);
        }

        private void RemoveHandler(Socket handler)
        {
            SocketControlObject hco;

            //no one should modify the handler list when is been added a new socket
            lock (fHandlersList)
                if ((handler != null) && (fHandlersList.Contains(handler)))
                {
                    hco = fHandlerControls[handler];
                    fHandlersList.Remove(handler);
                    fHandlerControls.Remove(handler);

                    //release the send flag
                    hco.SendFlag.Set();
                }
            // ClientDisconnected is raised even when the socket was not in the list, for example
            // after ClearHandlers in Close has already emptied it.
            NotifyStatusChange(LanPortTcpServerStatusFlags.ClientDisconnected, handler);
        }

        private void ClearHandlers()
        {
            lock (fHandlersList)
            {
                fHandlersList.Clear();
                fHandlerControls.Clear();
            }
        }

        private void ManageHandlerException(Socket handler, SocketException exception)
        {
            switch (exception.SocketErrorCode)
            {
                case SocketError.Disconnecting:
                    RemoveHandler(handler);
                    break;

                case SocketError.WouldBlock:
                case SocketError.IOPending:
                case SocketError.NoBufferSpaceAvailable:
                    //couldn't perform operation immediately; as no send is left pending,
                    //  the next Send may go ahead
                    fHandlerControls[handler].SendFlag.Set();

                    //do not add flood control here...
                    break;

                // Any other socket error closes the client and removes it from the lists.
                default:
                    try
                    {
                        handler.Close();
                    }
                    catch
                    { }
                    finally
                    {
                        RemoveHandler(handler);
                    }
                    break;
            }
        }
        #endregion
    }
}
