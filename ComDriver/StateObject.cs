/*
 * Bundles a socket with a fixed-size byte buffer and a StringBuilder for accumulating text.
 */
using System.Text;

namespace ComDriver
{
    public class StateObject
    {
        public const int BufferSize = 1500;
        public System.Net.Sockets.Socket workSocket = null; 
        /// <summary>
        /// Each instance gets its own BufferSize-length array when it is created.
        /// </summary>
        public byte[] buffer = new byte[BufferSize]; 
        public StringBuilder sb = new StringBuilder();
    }
}
