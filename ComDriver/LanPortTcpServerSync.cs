/*
 * Runs a TCP server that accepts clients on a listen thread, gives each accepted client its own
 * receive and send threads, and passes received bytes to subscribers of OnReceive. Open clones the
 * requested settings and starts the listen thread. Close sets a shared manual-reset event and
 * joins that thread, which then disconnects every client, stops the listener and raises the Closed
 * status and OnClose. Each client has its own close event, which its threads set on error or
 * remote close, and the listen loop removes any client whose event is set. Outgoing data is queued
 * per client and packed into sends by that client's send thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace ComDriver
{
    public class LanPortTcpServerSync : ILanPortTcpServer, IPortControl
    {
        /// <summary>
        /// Milliseconds that the listen loop and each send loop wait at most between passes, so a
        /// close request or a new connection is seen within about this delay.
        /// </summary>
        private const int LISTEN_WAIT = 100;
        /// <summary>
        /// Milliseconds between failed attempts to start the listener; the wait is on ClosePending,
        /// so Close cuts it short.
        /// </summary>
        private const int LISTEN_RETRY = 1000;

        /// <summary>
        /// One queued outgoing message. DataSize, not Data.Length, sets how many bytes go out, so
        /// the caller's array may be longer. The array is stored by reference, so it must stay
        /// unchanged until the send thread has copied it.
        /// </summary>
        private class TCPClientMsg
        {
            private Byte[] fData;
            private Int32 fDataSize;

            public byte[] Data
            {
                get { return fData; }
                set { fData = value; }
            }

            public int DataSize
            {
                get { return fDataSize; }
                set { fDataSize = value; }
            }

            public TCPClientMsg()
            {
                fData = new byte[0];
                fDataSize = 0;
            }

            public TCPClientMsg(Byte[] data, Int32 datatsize)
            {
                fData = data;
                fDataSize = datatsize;
            }
        }

        /// <summary>
        /// One accepted connection with a receive thread, a send thread and its own ClosePending
        /// event, which either thread sets on error or remote close and the server watches.
        /// </summary>
        private class ClientSocket
        {
            public delegate void LogInfosEvent(string msg);

            public event LogInfosEvent OnLogInfos;

            public event PortReceiveHandler OnReceive;

            private Socket fSocketHandler;
            /// <summary>
            /// Manual-reset, so once set it stays set until both threads have seen it and left
            /// their loops; DisconnectSocket resets it as its last step.
            /// </summary>
            private ManualResetEvent fClosePending;
            private Thread fReceiveThread;
            private Thread fSendingThread;
            private Queue<TCPClientMsg> fSendQueue;
            /// <summary>
            /// Auto-reset event that Send sets to wake the send thread before its LISTEN_WAIT
            /// timeout ends.
            /// </summary>
            private AutoResetEvent fSendPending;

            public Socket SocketHandler
            {
                get { return fSocketHandler; }
                set { fSocketHandler = value; }
            }

            public ManualResetEvent ClosePending
            {
                get { return fClosePending; }
                set { fClosePending = value; }
            }
            

            /// <summary>
            /// Creates the threads but does not start them. Only ConnectSocket starts them, and a
            /// Thread can be started once only, so ConnectSocket works at most once per instance.
            /// </summary>
            public ClientSocket()
            {
                fClosePending = new ManualResetEvent(false);
                fSendPending = new AutoResetEvent(false);
                fReceiveThread = new Thread(ReceiveProcess);
                fSendingThread = new Thread(SendingProcess);
                fSendQueue = new Queue<TCPClientMsg>();
                fReceiveThread.Name = "TCPServerReceiveThread";
                fSendingThread.Name = "TCPServerSendThread";
                fSocketHandler = null;
            }

            public ClientSocket(Socket handle, PortReceiveHandler receiveHandler)
                : this()
            {
                ConnectSocket(handle, receiveHandler);
            }

            /// <summary>
            /// Turns on TCP keep-alive and turns off Nagle's algorithm so small writes go out at
            /// once. The receive handler is added before the threads start, so the first read
            /// already reaches it.
            /// </summary>
            public void ConnectSocket(Socket handle, PortReceiveHandler receiveHandler)
            {
                fSocketHandler = handle;
                fSocketHandler.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                fSocketHandler.NoDelay = true;
                this.OnReceive += receiveHandler;
                fReceiveThread.Start();
                fSendingThread.Start();
            }

            /// <summary>
            /// Signals close, waits for both threads, then shuts down and closes the socket. It
            /// joins the client's own threads, so it is called from the listen thread. For a client
            /// whose threads never started, IsAlive is false and only the socket is closed.
            /// </summary>
            public void DisconnectSocket()
            {
                // Must come before the joins, since both thread loops end only when this event is
                // set.
                fClosePending.Set();

                if (fSendingThread.IsAlive)
                    fSendingThread.Join();

                if (fReceiveThread.IsAlive)
                    fReceiveThread.Join();

                try
                {
                    if (fSocketHandler != null)
                    {
                        // Shutdown is only tried on a socket still marked connected; any exception
                        // from Shutdown or Close is logged and the reset below still runs.
                        if (fSocketHandler.Connected)
                        {
                            fSocketHandler.Shutdown(SocketShutdown.Both);
                        }
                        fSocketHandler.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogInfos(String.Format("CloseSocket Exception : {0}", ex.Message));
                }
                fClosePending.Reset();
            }

            /// <summary>
            /// Packs queued messages into one Send of at most SendBufferSize bytes and never splits
            /// a message. With a buffer of 8192 and messages of 5000 and 4000, the first round
            /// sends 5000 and the 4000 stays at the head for the next round. A message larger than
            /// the buffer grows it and goes alone.
            /// </summary>
            private void SendingProcess()
            {
                // Index 0 wakes the loop on newly queued data, index 1 on close; otherwise it
                // wakes after LISTEN_WAIT.
                WaitHandle[] events = new WaitHandle[2];
                events[0] = fSendPending;
                events[1] = ClosePending;
                // Sized from the socket's send buffer when the thread starts; after an oversized
                // message it keeps the larger size for later rounds.
                Byte[] dataToSend = new Byte[fSocketHandler.SendBufferSize];
                Int32 dataToSendSize;
                while (!ClosePending.WaitOne(0))
                {
                    if (fSendQueue.Count > 0 && fSocketHandler.Connected && !ClosePending.WaitOne(0))
                    {
                        try
                        {
                            // A one-microsecond poll; if the socket cannot take data now, the
                            // queue is left as it is and retried after the wait below or the next
                            // Send.
                            if (fSocketHandler.Poll(1, SelectMode.SelectWrite))
                            {
                                // The lock covers only packing, so the network Send below runs
                                // outside it and does not hold up producers calling Send.
                                lock (fSendQueue)
                                {
                                    Boolean proceed = true;
                                    dataToSendSize = 0;
                                    while (proceed)
                                    {
                                        if (fSendQueue.Count > 0)
                                        {
                                            TCPClientMsg tmpmsg = fSendQueue.Peek();
                                            // Growing only while the buffer is still empty makes
                                            // an oversized message go out alone, never after other
                                            // messages in the same round.
                                            if (dataToSendSize == 0 && tmpmsg.DataSize > dataToSend.Length)
                                                Array.Resize(ref dataToSend, tmpmsg.DataSize);
                                            if (tmpmsg.DataSize + dataToSendSize <= dataToSend.Length)
                                            {
                                                Array.Copy(tmpmsg.Data, 0, dataToSend, dataToSendSize, tmpmsg.DataSize);
                                                dataToSendSize += tmpmsg.DataSize;
                                                fSendQueue.Dequeue();
                                            }
                                            else
                                            {
                                                proceed = false;
                                            }
                                        }
                                        else
                                        {
                                            proceed = false;
                                        }
                                    }
                                }
                                if (dataToSendSize > 0)
                                {
                                    fSocketHandler.Send(dataToSend, 0, dataToSendSize, SocketFlags.None);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any send failure closes this client; messages still queued are never
                            // sent.
                            LogInfos(String.Format("SendingProcess Exception : {0}", ex.Message));
                            ClosePending.Set();
                        }
                    }

                    WaitHandle.WaitAny(events, LISTEN_WAIT);
                }
            }

            /// <summary>
            /// Queues the data for the send thread and returns without sending. It drops the data
            /// silently when there is no socket or it is not connected. args is not used here.
            /// </summary>
            public void Send(Byte[] data, Int32 dataSize, Object args)
            {
                if (fSocketHandler == null )
                    return;
                if (!fSocketHandler.Connected)
                    return;
                try
                {
                    lock (fSendQueue)
                    {
                        fSendQueue.Enqueue(new TCPClientMsg(data, dataSize));
                    }

                    // Set after the enqueue, so the woken send thread finds the message already in
                    // the queue.
                    fSendPending.Set();
                }
                catch (Exception ex)
                {
                    LogInfos(String.Format("Send Exception : {0}", ex.Message));
                }
            }

            private void ReceiveProcess()
            {
                Int32 bytesRead = 0;
                Byte[] data = new Byte[StateObject.BufferSize];
                while (!fClosePending.WaitOne(0))
                {
                    try
                    {
                        if (fSocketHandler.Connected)
                        {
                            if (fSocketHandler.Poll(1, SelectMode.SelectRead))
                            {
                                // TCP keeps no message boundaries, so one read may hold part of a
                                // peer's message or several of them.
                                bytesRead = fSocketHandler.Receive(data);
                                if (bytesRead > 0)
                                {
                                    // The 1500-byte buffer is reused for every read, so handlers
                                    // must copy what they need before returning. They run on this
                                    // client's receive thread and get its socket as args, which
                                    // tells them which client sent the data. An exception thrown
                                    // by a handler closes this client.
                                    OnReceiveEvent(data, bytesRead, fSocketHandler);
                                }
                                else
                                {
                                    // A zero-byte read after a readable poll means the peer closed
                                    // the connection; setting the close event ends both threads
                                    // and lets the listen loop remove this client.
                                    LogInfos("Closed by ReadCallback");
                                    fClosePending.Set();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogInfos(String.Format("ReceiveProcess Exception : {0}", ex.Message));
                        fClosePending.Set();
                    }
                }
            }

            /// <summary>
            /// The null check keeps a client with no handler from throwing, which would otherwise
            /// close it through ReceiveProcess's catch.
            /// </summary>
            private void OnReceiveEvent(Byte[] data, Int32 dataSize, Object args)
            {
                if (this.OnReceive != null)
                {
                    OnReceive(data, dataSize, args);
                }
            }

            /// <summary>
            /// Forwards to the server's logger, which the listen thread subscribes right after
            /// accepting the socket.
            /// </summary>
            private void LogInfos(string msg)
            {
                if (this.OnLogInfos != null)
                {
                    OnLogInfos(msg);
                }
            }
        }

        /// <summary>
        /// Changed by the listen thread, under its lock, through AddClient and RemoveClient, and
        /// cleared by Open before that thread starts.
        /// </summary>
        private List<ClientSocket> fClientSocketList;

        /// <summary>
        /// Manual-reset server close event, set by Close and reset by the listen thread as its last
        /// step and again by Open.
        /// </summary>
        private ManualResetEvent ClosePending = null;

        /// <summary>
        /// Wait list for the listen loop, rebuilt after every add or remove so it matches the
        /// current clients.
        /// </summary>
        private WaitHandle[] ProcessEvents = null;

        private Thread ListenThread = null;

        /// <summary>
        /// Settings sets only the requested copy; Open clones it into fCurrentSettings, so later
        /// changes take effect on the next Open only.
        /// </summary>
        private ILanPortTcpServerSettings fRequestedSettings;
        /// <summary>
        /// Starts as a default object, so Close can log its interface and port even before any
        /// Open.
        /// </summary>
        private ILanPortTcpServerSettings fCurrentSettings = new LanPortTcpServerSettings();

        /// <summary>
        /// Replaced by a new object on each notification; starts as Closed with no clients and a
        /// limit of zero.
        /// </summary>
        private IPortStatus fStatus;

        #region PortEvent handlers
        public event PortReceiveHandler OnReceive;
        public event PortStatusChangeHandler OnStatusChange;
        public event PortStateEvent OnClose;
        #endregion

        public ILanPortTcpServerSettings Settings
        {
            get { return fRequestedSettings; }
            set { fRequestedSettings = value; }
        }

        public IPortStatus Status
        {
            get { return fStatus; }
        }

        /// <summary>
        /// The listen thread made here is never started; it only makes IsAlive false for Open's
        /// first check. Open builds a new one each time, since a Thread cannot be restarted.
        /// </summary>
        public LanPortTcpServerSync()
        {
            ClosePending = new ManualResetEvent(false);
            fClientSocketList = new List<ClientSocket>();
            ListenThread = new Thread(ListenProcess);
            ListenThread.Name = "TCPServerListenThread";
            fStatus = new LanPortTcpServerStatus(LanPortTcpServerStatusFlags.Closed, new List<Socket>(), null, 0);
        }

        public LanPortTcpServerSync(ILanPortTcpServerSettings settings)
            : this()
        {
            Settings = settings;
        }

        private void LogInfos(string msg)
        {
            Console.WriteLine("ComDriver -> LanPortTcpServerSync {0}", msg);
        }


        /// <summary>
        /// Returns as soon as the listen thread starts; binding happens and is retried on that
        /// thread, so a bind failure shows only in the log and no Listening status is raised.
        /// </summary>
        public void Open()
        {
            if (ListenThread.IsAlive)
                return; //deja ouvert
            if (fRequestedSettings == null)
                return; //pas de settings

            fCurrentSettings = (ILanPortTcpServerSettings)fRequestedSettings.Clone();

            LogInfos(String.Format("Open request on {0} port {1}", fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort));
            #region PARTIE SPECIFIQUE
            try
            {
                // Close called with nothing open leaves the event set; without this reset the new
                // listen thread would end at once.
                ClosePending.Reset();
                fClientSocketList.Clear();
                UpdateProcessEvents();

                // A fresh Thread each time, as one that has run cannot be started again.
                ListenThread = new Thread(ListenProcess);
                ListenThread.Name = "TCPServerListenThread";
                ListenThread.Start();
            }
            catch (Exception ex)
            {
                LogInfos(String.Format("Open : {0}", ex.Message));
                Close();
            }
            #endregion
        }

        /// <summary>
        /// Because it joins the listen thread, when it returns every client has been disconnected
        /// and OnClose raised. The status and close events are raised on that listen thread, so a
        /// handler there calling Close would be joining its own thread.
        /// </summary>
        public void Close()
        {
            LogInfos(String.Format("Close request on {0} port {1}", fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort));
            // When the event is already set, a close is under way or nothing is open, and Close
            // returns without waiting.
            if (!ClosePending.WaitOne(0))
            {
                #region PARTIE SPECIFIQUE
                ClosePending.Set();
                try
                {
                    if (ListenThread.IsAlive)
                        ListenThread.Join();
                }
                catch (Exception ex)
                {
                    LogInfos(String.Format("Close Exception : {0}", ex.Message));
                }
                #endregion
            }
        }

        private void OnCloseEvent()
        {
            if (this.OnClose != null)
            {
                OnClose(this);
            }
        }

        private void ListenProcess()
        {
            Boolean SocketOpened = false;
            IPHostEntry ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
            // Binds the interface and port from the settings cloned by Open.
            TcpListener myTcpListener = new TcpListener(new IPEndPoint(fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort));
            LogInfos(String.Format("Listening Socket on {0} port {1}", fCurrentSettings.LocalInterface, fCurrentSettings.LocalPort));
            #region PARTIE SPECIFIQUE
            // If Start throws, for example on a port in use, the error is logged and Start is
            // retried after up to LISTEN_RETRY ms. If Close comes first, SocketOpened stays false
            // and the thread goes straight to the Closed status.
            while (!SocketOpened && !ClosePending.WaitOne(0))
            {
                try
                {
                    myTcpListener.Start();
                    SocketOpened = true;
                }
                catch (Exception ex)
                {
                    LogInfos(String.Format("Listener Start : {0}", ex.Message));
                    ClosePending.WaitOne(LISTEN_RETRY);
                }
            }

            if (SocketOpened)
            {
                NotifyStatusChange(LanPortTcpServerStatusFlags.Listening);
                while (!ClosePending.WaitOne(0))
                {
                    //on parcoure la liste des clients en croissant l'index pour retirer les clients disconnecté
                    // le try catch est externe pour stopper la boucle et revenir à une analyse des events beaucoup plus rapide
                    try
                    {
                        // Iterates over a copy because RemoveClient removes entries from the list.
                        foreach (ClientSocket client in fClientSocketList.ToList())
                        {
                            if (client.ClosePending.WaitOne(0))
                            {
                                RemoveClient(client);
                                LogInfos("Client Disconnected");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogInfos(String.Format("DisconnectHandler : {0}", ex.Message));
                    }
                    //puis on attent des connexions
                    try
                    {
                        // Pending does not block, so AcceptSocket below returns at once, and every
                        // waiting connection is accepted in one pass.
                        while (myTcpListener.Pending() && !ClosePending.WaitOne(0))
                        {
                            // The parameterless constructor starts no threads, so the socket is
                            // only stored until ConnectSocket.
                            ClientSocket NewClient = new ClientSocket { SocketHandler = myTcpListener.AcceptSocket() };
                            NewClient.OnLogInfos += new ClientSocket.LogInfosEvent(LogInfos);
                            try
                            {
                                // A ClientsMaxCount of zero rejects every connection. A client's
                                // threads start once it is added, so a rejected client only has its
                                // socket closed by DisconnectSocket.
                                if (fCurrentSettings.ClientsMaxCount > 0 && fClientSocketList.Count < fCurrentSettings.ClientsMaxCount)
                                {
                                    // The client is added before ClientConnected is raised so the
                                    // status lists it, and its threads start only after that, so
                                    // no data arrives before subscribers hear of the client.
                                    AddClient(NewClient);
                                    NotifyStatusChange(LanPortTcpServerStatusFlags.ClientConnected, NewClient.SocketHandler);
                                    // Passes the server's OnReceive delegate as it is now;
                                    // delegates are immutable, so handlers added to the server
                                    // later are not called for this client, and with no
                                    // subscribers none is added.
                                    NewClient.ConnectSocket(NewClient.SocketHandler, this.OnReceive);
                                    LogInfos("New Client connected");
                                }
                                else
                                {
                                    NewClient.DisconnectSocket();
                                    LogInfos("Socket Rejected, too many connection");
                                }
                            }
                            catch (Exception ex)
                            {
                                // RemoveClient checks Contains, so a client that failed before
                                // being added is not disconnected here.
                                RemoveClient(NewClient);
                                LogInfos(String.Format("Accept : {0}", ex.Message));
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        LogInfos(String.Format("ListenProcess : {0}", ex2.Message));
                    }
                    // ProcessEvents holds the server close event plus the close events of up to 63
                    // clients, as WaitAny takes at most 64 handles, so this wait ends early when one
                    // of them drops. Other clients are seen on the next pass, LISTEN_WAIT ms later.
                    WaitHandle.WaitAny(ProcessEvents, LISTEN_WAIT);

                }
                ClosePending.Set();

                #region close part
                // Copy again, since each RemoveClient shrinks the list and raises
                // ClientDisconnected.
                foreach (ClientSocket client in fClientSocketList.ToArray())
                {
                    RemoveClient(client);
                }

                try
                {
                    myTcpListener.Stop();
                }
                catch (Exception ex)
                {
                    LogInfos(String.Format("Listen Stop : {0}", ex.Message));
                }
                #endregion

            }
            #endregion
            // Raised whether or not the listener ever started.
            NotifyStatusChange(LanPortTcpServerStatusFlags.Closed);
            OnCloseEvent();
            LogInfos("Socket Closed");
            // Clearing the event as the last step lets a later Open start a new listen thread.
            ClosePending.Reset();
        }

        /// <summary>
        /// Slot 0 is the server close event and the rest are client close events in list order.
        /// With 70 clients the array has 64 slots, and the last 7 clients are found only by the
        /// polling pass.
        /// </summary>
        private void UpdateProcessEvents()
        {
            ProcessEvents = new WaitHandle[Math.Min(fClientSocketList.Count, 63) + 1];
            ProcessEvents[0] = ClosePending;
            for (int idx = 0; idx < ProcessEvents.Length - 1; idx++)
            {
                ProcessEvents[idx + 1] = fClientSocketList[idx].ClosePending;
            }
        }

        #region client socket manager

        /// <summary>
        /// The events are rebuilt after the add so the listen loop's next wait also watches this
        /// client.
        /// </summary>
        private void AddClient(ClientSocket client)
        {
            lock (fClientSocketList)
                fClientSocketList.Add(client);
            UpdateProcessEvents();
        }

        /// <summary>
        /// The client's threads are joined and its socket closed before it leaves the list, so the
        /// ClientDisconnected status no longer lists it and carries its closed socket as sender.
        /// </summary>
        private void RemoveClient(ClientSocket client)
        {
            if (fClientSocketList.Contains(client))
            {
                client.DisconnectSocket();
                lock (fClientSocketList)
                    fClientSocketList.Remove(client);
                NotifyStatusChange(LanPortTcpServerStatusFlags.ClientDisconnected, client.SocketHandler);
                UpdateProcessEvents();
            }
        }
        #endregion

        /// <summary>
        /// A Socket in args sends only to the client owning that socket. Any other value, null
        /// included, sends to every client. A snapshot, taken under the list's lock, is used
        /// because the listen thread changes the list.
        /// </summary>
        public void Send(Byte[] data, Int32 dataSize, Object args)
        {
            try
            {
                List<ClientSocket> clients;
                lock (fClientSocketList)
                    clients = fClientSocketList.ToList();
                if (args is Socket)//envoi à un client
                {
                    foreach (ClientSocket client in clients)
                    {
                        // Sockets are compared by reference; a Socket that belongs to no current
                        // client sends nothing.
                        if (client.SocketHandler == (Socket)args)
                        {
                            client.Send(data, dataSize, args);
                        }
                    }
                }
                else//envoi à tous les clients
                {
                    foreach (ClientSocket client in clients)
                    {
                        client.Send(data, dataSize, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogInfos(String.Format("Send Exception : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Lists every client socket into a new status with no sender and raises OnStatusChange on
        /// the calling thread, which in the shown code is the listen thread.
        /// </summary>
        private void NotifyStatusChange(LanPortTcpServerStatusFlags flag)
        {
            List<Socket> clientlist = new List<Socket>();
            foreach (ClientSocket client in fClientSocketList)
            {
                clientlist.Add(client.SocketHandler);
            }
            fStatus = new LanPortTcpServerStatus(flag, clientlist, null, fCurrentSettings.ClientsMaxCount);
            if (this.OnStatusChange != null)
            {
                OnStatusChange(this, fStatus);
            }
        }

        /// <summary>
        /// Same as the overload above, but the status also names the socket whose connect or
        /// disconnect caused it.
        /// </summary>
        private void NotifyStatusChange(LanPortTcpServerStatusFlags flag, Socket eventSender)
        {
            List<Socket> clientlist = new List<Socket>();
            foreach (ClientSocket client in fClientSocketList)
            {
                clientlist.Add(client.SocketHandler);
            }
            fStatus = new LanPortTcpServerStatus(flag, clientlist, eventSender, fCurrentSettings.ClientsMaxCount);
            if (this.OnStatusChange != null)
            {
                OnStatusChange(this, fStatus);
            }
        }

        /// <summary>
        /// Setting a client's close event makes its threads leave their loops, and the listen loop
        /// removes the client on its next pass.
        /// </summary>
        private void DisconnectHandler(ClientSocket client)
        {
            client.ClosePending.Set();
        }

        /// <summary>
        /// Matches by reference and closes every client holding that socket.
        /// </summary>
        private void DisconnectHandler(Socket handler)
        {
            foreach (ClientSocket client in fClientSocketList)
            {
                if (client.SocketHandler == handler)
                    client.ClosePending.Set();
            }
        }
    }
}
