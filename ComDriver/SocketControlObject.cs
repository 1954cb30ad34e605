using System;
using System.Net.Sockets;
using System.Threading;

namespace ComDriver
{
    /// <summary>
    /// This helper class is used to store a basic structure that administers the Socket used for the connection, the buffer used for reading and synchronization.
    /// </summary>
    internal class SocketControlObject
    {
        /// <summary>
        /// The control object constructor.
        /// </summary>
        /// <param name="workSocket">The socket to be used.</param>
        /// <param name="bufferSize">The size of the buffer.</param>
        public SocketControlObject(Socket workSocket, int bufferSize)
        {
            WorkSocket = workSocket;
            // The read buffer is allocated once per socket and reused; its length caps a single
            // receive into it.
            Buffer = new byte[bufferSize];
        }

        /// <summary>
        /// The Tx path synchronization flag.
        /// </summary>
        public readonly ManualResetEvent SendFlag = new ManualResetEvent(true);
        /// <summary>
        /// The socket to be used.
        /// </summary>
        public readonly Socket WorkSocket;
        /// <summary>
        /// The buffer used for reading.
        /// </summary>
        public readonly byte[] Buffer;
        /// <summary>
        /// A lock flag for locking the buffer.
        /// </summary>
        public readonly object LockIndicator = new object();
    }
}
