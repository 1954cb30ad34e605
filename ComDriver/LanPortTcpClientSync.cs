/*
 * Runs a TCP client connection on background threads and exposes it as a port. Open snapshots the
 * settings and starts a management thread, which creates the socket, connects, starts a receive
 * thread and then runs the send loop itself. The ManualResetEvent ClosePending is the one stop
 * signal for all of them: a failing stage sets it, Close sets it, and every loop checks it. Once
 * it is set, the management thread joins the receive thread, shuts the socket and raises a Closed
 * status and OnClose. Send only queues bytes; status and received data go out through events
 * raised on these background threads.
 */
namespace ComDriver
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public class LanPortTcpClientSync : ILanPortTcpClient, IPortControl
    {        
        /// <summary>
        /// Settings of the running session, replaced only in Open by a clone of fRequestedSettings,
        /// so a value given through Settings takes effect at the next Open.
        /// </summary>
        private ILanPortTcpClientSettings fCurrentSettings = new LanPortTcpClientSettings();
        private ILanPortTcpClientSettings fRequestedSettings = null;
        private IPortStatus fStatus = new LanPortTcpClientStatus(LanPortTcpClientStatusFlags.Closed);//Default Status.

        /// <summary>
        /// Non-null from InitializingSocket until the end of the session; Open and Send use null to
        /// tell whether a session exists.
        /// </summary>
        private Socket fDeviceSocket;
        /// <summary>
        /// Guarded by a lock in Send and in SendingProcess, which run on different threads.
        /// </summary>
        private Queue<TCPClientMsg> SendQueue;
        /// <summary>
        /// Stays set from the first stop request until SocketManagementProcess resets it at its
        /// end; while set, Close does nothing.
        /// </summary>
        private ManualResetEvent ClosePending;
        private ManualResetEvent ConnectDone;
        /// <summary>
        /// Auto-reset, so each Set wakes the send loop's wait once.
        /// </summary>
        private AutoResetEvent SendPending;                
        private Thread SocketManagementThread;
        private Thread ReceiveThread;
        private IPEndPoint fRemoteEndPoint;

        /// <summary>
        /// Both threads are created unstarted; Open replaces them after use, since a Thread object
        /// can be started only once.
        /// </summary>
        public LanPortTcpClientSync()
        {
            SendQueue = new Queue<TCPClientMsg>();
            ClosePending = new ManualResetEvent(false);
            SendPending = new AutoResetEvent(false);
            ConnectDone = new ManualResetEvent(false);
            SocketManagementThread = new Thread(SocketManagementProcess);
            SocketManagementThread.Name = "TCPClientSendingThread";
            ReceiveThread = new Thread(ReceiveProcess);
            ReceiveThread.Name = "TCPClientReceiveThread";
        }

        public LanPortTcpClientSync(ILanPortTcpClientSettings settings)
            : this()
        {
            // Only stores the requested settings; nothing connects until Open.
            this.Settings = settings;
        }

        private void LogInfos(string msg)
        {
            Console.WriteLine("ComDriver -> LanPortTcpClientSync {0}", msg);
        }

        #region ILanPortTcpClient Members
        public ILanPortTcpClientSettings Settings
        {
            get
            {
                // Returns the requested settings, which can differ from those of an open session.
                return this.fRequestedSettings;
            }
            set
            {
                this.fRequestedSettings = value;
            }
        }

        public void Open()
        {
            // A running session, or missing settings, makes Open do nothing. The session's thread
            // runs before it has made its socket.
            if (this.fDeviceSocket != null || SocketManagementThread.IsAlive) return;
            if (this.fRequestedSettings == null) return;
            this.fCurrentSettings = (ILanPortTcpClientSettings)this.fRequestedSettings.Clone();

            LogInfos(string.Format("Open request on {0} port {1}", fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort));
            try
            {
                // Messages queued in an earlier session are dropped and old signals cleared, so a
                // leftover ClosePending does not end the new session at once.
                SendQueue.Clear();
                ClosePending.Reset();
                SendPending.Reset();
                ConnectDone.Reset();
                if (SocketManagementThread.ThreadState != ThreadState.Unstarted)
                {
                    SocketManagementThread = new Thread(SocketManagementProcess);
                    SocketManagementThread.Name = "TCPClientSendingThread";
                    ReceiveThread = new Thread(ReceiveProcess);
                    ReceiveThread.Name = "TCPClientReceiveThread";
                }
                // Open returns at once; whether the connection succeeded is reported only through
                // OnStatusChange and OnClose.
                SocketManagementThread.Start();
            }
            catch (Exception ex)
            {
                LogInfos(string.Format("Open Exception : {0}", ex.Message));
            }
        }

        public IPortStatus Status
        {
            get { return this.fStatus; }
        }

        #region SocketManagementProcess
        /// <summary>
        /// Each stage runs only if no earlier stage set ClosePending; SendingProcess blocks until a
        /// stop is requested.
        /// </summary>
        private void SocketManagementProcess()
        {
            InitializingSocket();
            if (!ClosePending.WaitOne(0))
                ConnectingSocket();
            if (!ClosePending.WaitOne(0))
            {
                ReceiveThread.Start();
                SendingProcess();
            }
            // Setting it here makes sure the receive loop sees the stop signal before it is
            // joined.
            ClosePending.Set();

            // Joining before closing keeps ReceiveProcess from using the socket after Close.
            if (ReceiveThread.IsAlive)
                ReceiveThread.Join();
            try
            {
                if (fDeviceSocket != null)
                {
                    if (fDeviceSocket.Connected)
                        fDeviceSocket.Shutdown(SocketShutdown.Both);
                    fDeviceSocket.Close();
                }
            }
            catch(Exception ex)
            {
                try
                {                    
                    LogInfos(string.Format("CloseSocket Exception : {0}",ex.Message));

                }
                catch { }
            }
            finally
            {
                // Cleared even when shutdown throws, so a later Open is not refused.
                fDeviceSocket = null;
            }
            LogInfos("Socket Closed"); 
            NotifyStatusChange(LanPortTcpClientStatusFlags.Closed);
            OnCloseEvent();
            // Reset only after the Closed status and OnClose, so a Close arriving meanwhile finds
            // the signal set and returns without joining.
            ClosePending.Reset();
            LogInfos("SocketManagementProcess Ended");
        }
        #endregion

        #region InitalizingSocket

        /// <summary>
        /// Builds an IPv4 stream socket with keep-alive and Nagle disabled; on any failure it sets
        /// ClosePending so the connect and send stages are skipped.
        /// </summary>
        private void InitializingSocket()
        {
            try
            {
                fRemoteEndPoint = new IPEndPoint(fCurrentSettings.RemoteIP,  fCurrentSettings.RemotePort);
                fDeviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                fDeviceSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                fDeviceSocket.NoDelay = true;
                NotifyStatusChange(LanPortTcpClientStatusFlags.Connecting, fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort);
            }
            catch(Exception ex)
            {
                LogInfos(string.Format("Socket Creation Exception : {0}", ex.Message));
                ClosePending.Set();
            }
        }

        #endregion

        #region ConnectingSocket

        /// <summary>
        /// Runs when the asynchronous connect completes. EndConnect is skipped once a stop is
        /// requested, because ConnectingSocket closes the socket then; ConnectDone is set in every
        /// case so the waiting thread wakes.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                if (socket != null)
                    if (!ClosePending.WaitOne(0))
                        socket.EndConnect(ar);
            }
            catch (Exception ex)
            {
                LogInfos(string.Format("Connection Exception : {0}", ex.Message));
            }
            ConnectDone.Set();
        }

        private void ConnectingSocket()
        {
            WaitHandle[] syncArray = new WaitHandle[2];
            LogInfos("Connecting Socket"); 
            
            try
            {
                // The connect is asynchronous so that a Close can interrupt the wait; WaitAny
                // returns on whichever event is set first.
                fDeviceSocket.BeginConnect(fRemoteEndPoint, new AsyncCallback(ConnectCallback), fDeviceSocket);
                syncArray[0] = ConnectDone;
                syncArray[1] = ClosePending;
                WaitHandle.WaitAny(syncArray);
                if (ClosePending.WaitOne(0))
                {
                    // Closing the socket makes the pending connect complete; the callback is given
                    // 100 ms to report it.
                    fDeviceSocket.Close();
                    if (!ConnectDone.WaitOne(100))
                        LogInfos("ConnectingProcess close Timeout");
                    
                }
                else
                {
                    // Success is judged by Connected; errors from EndConnect are only logged in
                    // the callback, so a failed connect shows up here as not connected.
                    if (fDeviceSocket != null)
                        if (fDeviceSocket.Connected)
                        {
                            LogInfos("Socket Connected"); 
                            NotifyStatusChange(LanPortTcpClientStatusFlags.Connected,
                                ((IPEndPoint)fDeviceSocket.RemoteEndPoint).Address,
                                (ushort)((IPEndPoint)fDeviceSocket.RemoteEndPoint).Port);
                        }
                        else
                        {
                            LogInfos(string.Format("Fail to connect to {0} port {1}", fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort)); 
                            ClosePending.Set();
                        }
                }
            }
            catch(Exception ex)
            {
                LogInfos(string.Format("Connection Exception : {0}", ex.Message));
                ClosePending.Set();
            }
        }
        #endregion

        #region SendingProcess
        /// <summary>
        /// Wakes on SendPending, on ClosePending, or every 100 ms, so queued data is also picked up
        /// when a wake signal was consumed earlier.
        /// </summary>
        private void SendingProcess()
        {
            WaitHandle[] syncArray = new WaitHandle[2];
            syncArray[0] = SendPending;
            syncArray[1] = ClosePending;
            // The buffer is sized to the socket's send buffer, and queued messages are packed into
            // it until the next one no longer fits. With a SendBufferSize of 8192 and three queued
            // 3000-byte messages, the first two go out as one 6000-byte Send and the third waits
            // for the next pass. A message larger than the buffer grows it.
            byte[] dataBuffer = new byte[fDeviceSocket.SendBufferSize];
            int dataSize;
            TCPClientMsg msg;
            bool proceed;

            while (!ClosePending.WaitOne(0))
            {
                if (SendQueue.Count > 0)
                    if (fDeviceSocket.Connected)
                        if (!ClosePending.WaitOne(0))
                        {
                            try
                            {
                                // A 1-microsecond poll checks that the socket is writable; if not,
                                // the queue is left for the next pass.
                                if (fDeviceSocket.Poll(1, SelectMode.SelectWrite))
                                {
                                    // The lock covers only the packing, not the network Send, so
                                    // callers of Send are not held up by a slow peer.
                                    lock(SendQueue)
                                    {
                                        proceed = true;
                                        dataSize = 0;
                                        while (proceed)
                                        {
                                            if (SendQueue.Count > 0)
                                            {
                                                msg = SendQueue.Peek();
                                                // Grows only while the buffer is still empty, so an
                                                // oversized message goes out alone; a 10000-byte
                                                // message with an 8192-byte buffer makes a
                                                // 10000-byte buffer that is kept for later passes.
                                                if (dataSize == 0 && msg.DataSize > dataBuffer.Length)
                                                    dataBuffer = new byte[msg.DataSize];
                                                if ((msg.DataSize + dataSize) <= dataBuffer.Length)
                                                {
                                                    // The caller's array is read here, not when Send was
                                                    // called, so changes to it before this pass change
                                                    // the bytes sent.
                                                    Array.Copy(msg.Data, 0, dataBuffer, dataSize, msg.DataSize);
                                                    dataSize += msg.DataSize;
                                                    SendQueue.Dequeue();
                                                }
                                                else
                                                    proceed = false;
                                            }
                                            else
                                                proceed = false;
                                        }
                                    }
                                    
                                    if (dataSize > 0)
                                        fDeviceSocket.Send(dataBuffer, 0, dataSize, SocketFlags.None);
                                }
                            }
                            catch(Exception ex)
                            {
                                // Any send error ends the session.
                                LogInfos(string.Format("SendingProcess Exception : {0}", ex.Message));
                                ClosePending.Set();
                            }
                        }
                WaitHandle.WaitAny(syncArray,100);
            }
        }
        #endregion

        #region Receiving Process
        /// <summary>
        /// Polls for readable data and passes each chunk to OnReceive; the one buffer is reused, so
        /// a handler must take its bytes before returning.
        /// </summary>
        void ReceiveProcess()
        {
            int size = 0;
            byte[] Buffer = new byte[StateObject.BufferSize];
            while (!ClosePending.WaitOne(0))
            {
                try
                {
                    if (fDeviceSocket.Connected)
                        if (fDeviceSocket.Poll(1, SelectMode.SelectRead))
                        {
                            // A read of zero bytes after a readable poll means the peer closed the
                            // connection, which ends the session.
                            size = fDeviceSocket.Receive(Buffer);
                            if (size > 0)
                                OnReceiveEvent(Buffer, size, null);
                            else
                            {
                                LogInfos("Closed by ReadCallback");
                                ClosePending.Set();
                            }
                        }
                }
                catch(Exception ex)
                {
                    LogInfos(string.Format("ReceiveProcess Exception : {0}", ex.Message));
                    ClosePending.Set();
                }           
            }
        }
        #endregion

        /// <summary>
        /// Blocks until the management thread has closed the socket and raised the Closed status
        /// and OnClose; if a stop is already pending it returns without waiting.
        /// </summary>
        public void Close()
        {
            LogInfos(string.Format("Close request on {0} port {1}", fCurrentSettings.RemoteIP, fCurrentSettings.RemotePort));
            if (!ClosePending.WaitOne(0))
            {
                ClosePending.Set();
                try
                {
                    if (SocketManagementThread.IsAlive)
                        SocketManagementThread.Join();
                }
                catch (Exception ex)
                {
                    LogInfos(string.Format("Close Exception : {0}", ex.Message));
                }                
            }
        }

        private void OnCloseEvent()
        {
            if (this.OnClose != null) this.OnClose(this);
        }

        /// <summary>
        /// Queues the bytes and returns; sending happens later on the session's thread.
        /// </summary>
        public void Send(byte[] data, int dataSize, object args)
        {
            // Data is dropped silently when there is no connected socket. Read once, as the
            // session's thread clears it on close.
            Socket socket = this.fDeviceSocket;
            if (socket == null) return;
            if (!socket.Connected) return;
            try
            {
                lock (SendQueue)
                {
                    // The message keeps a reference to the caller's array, not a copy.
                    SendQueue.Enqueue(new TCPClientMsg(data, dataSize));
                }
                // Wakes the send loop so the data goes out without waiting for its 100 ms timeout.
                SendPending.Set();
            }
            catch (Exception ex)
            {
                LogInfos(string.Format("Send Exception : {0}", ex.Message));
            }
        }
        
        private void OnReceiveEvent(byte[] data, int dataSize, object args)
        {
            if (this.OnReceive != null) this.OnReceive(data, dataSize, args);
        }

        public event PortReceiveHandler OnReceive;

        public event PortStatusChangeHandler OnStatusChange;

        public event PortStateEvent OnClose;

        #endregion

        /// <summary>
        /// Pairs a byte array with a count; only the first DataSize bytes are sent.
        /// </summary>
        private class TCPClientMsg
        {
            private byte[] fData;
            private int fDataSize;
            public byte[] Data
            {
                get { return this.fData; }
                set { this.fData = value; }
            }

            public int DataSize
            {
                get { return this.fDataSize; }
                set { this.fDataSize = value; }
            }

            public TCPClientMsg()
            {
                this.fData = new byte[0];
                this.fDataSize = 0;
            }

            public TCPClientMsg(byte[] data, int datatsize)
            {
                this.fData = data;
                this.fDataSize = datatsize;
            }
        }

        /// <summary>
        /// Replaces the status object, then raises OnStatusChange on the calling thread.
        /// </summary>
        private void NotifyStatusChange(LanPortTcpClientStatusFlags flag)
        {
            this.fStatus = new LanPortTcpClientStatus(flag);
            if (this.OnStatusChange != null) this.OnStatusChange(this, this.fStatus);
        }

        /// <summary>
        /// Same as the flag-only overload, but the status also carries the remote address and port.
        /// </summary>
        private void NotifyStatusChange(LanPortTcpClientStatusFlags flag, IPAddress ip, ushort port)
        {
            this.fStatus = new LanPortTcpClientStatus(flag, ip, port);
            if (this.OnStatusChange != null) this.OnStatusChange(this, this.fStatus);
        }
    }
}
