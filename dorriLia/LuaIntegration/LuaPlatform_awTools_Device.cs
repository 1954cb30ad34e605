using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using NLua;

using drameNia.Data;
using drameNia.Exceptions;

namespace dorriLia.LuaIntegration
{
    /// <summary>
    /// awTools.Device integration with Lua package
    /// </summary>
    public class LuaPlatform_awTools_Device
    {
        private IDataSocket fDataSocket;

        public IDataSocket DataSocket
        {
            get { return fDataSocket;  }
            set { SetDataSocket(value); }
        }

        #region Variables management

        private Object fThreadLock = new Object();
        private ManualResetEvent fReadWriteSyncFlag = new ManualResetEvent(false);
        private bool fSyncReceiveFlag;

        private VarsEntry fSyncSentVar = new VarsEntry("SYdai", new uint[] { 0x00, 0x00, 0x00 }, null);
        private VarsEntry fSyncReceivedVar = new VarsEntry("SYdai", new uint[] { 0x00, 0x00, 0x00 }, null);
        
        private Object fSyncLockIndicator = new Object();
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public LuaPlatform_awTools_Device()
        {
        }

        /// <summary>
        /// Destructor. Releasing event handlers
        /// </summary>
        ~LuaPlatform_awTools_Device()
        {
            // Unhook from the socket so it stops calling into this instance.
            if (fDataSocket != null) fDataSocket.OnVarReceive -= OnVarsReceive;
        }

        /// <summary>
        /// Assign new IDataSocket link for communications.
        /// </summary>
        /// <param name="socket">IDataSocket instance</param>
        private void SetDataSocket(IDataSocket socket)
        {
            // Detach from the old socket before attaching to the new one, so replies from only one
            // socket are handled.
            if (fDataSocket != null) fDataSocket.OnVarReceive -= OnVarsReceive;

            fDataSocket = socket;

            if (DataSocket != null) DataSocket.OnVarReceive += OnVarsReceive;
        }

        /// <summary>
        /// Send unsolicited variable value
        /// </summary>
        /// <param name="var">Variable information class instance.</param>
        private void VarSend(IVarsEntry var)
        {
            if (DataSocket != null) DataSocket.VarsSend(var);
        }

        /// <summary>
        /// Send poll variable message
        /// </summary>
        /// <param name="var">Variable information class instance.</param>
        private void VarQuery(IVarsEntry var)
        {
            if (DataSocket != null) DataSocket.VarsQuery(var);
        }

        /// <summary>
        /// OnReceive event to decode unsolicited value change.
        /// </summary>
        /// <param name="varsEntry">Variable information class instance.</param>
        private void OnVarsReceive(VarsEntry varsEntry)
        {
            SynchronizeVarReceive(varsEntry);
        }

        /// <summary>
        /// Send the prepared variable value and wait for the matching response.
        /// </summary>
        private void SynchronizedVarSet()
        {            
            lock (fSyncLockIndicator)
            {
                // Clear the flag and reset the event inside the same lock as the send. A reply
                // that arrives right after VarSend then cannot be wiped out by a later Reset.
                fSyncReceiveFlag = false;
                fReadWriteSyncFlag.Reset();
                VarSend(fSyncSentVar);
            }

            // Wait at most 2000 ms. The result is judged by fSyncReceiveFlag, not by WaitOne's
            // return value, and it is read under the lock so it agrees with what
            // SynchronizeVarReceive wrote.
            fReadWriteSyncFlag.WaitOne(2000);
            lock (fSyncLockIndicator)
            {                
                if (!fSyncReceiveFlag)
                    throw new ServiceException("Device not responding");
            }
        }
        
        /// <summary>
        /// Send the prepared variable query and wait for the matching response.
        /// </summary>
        private void SynchronizedVarQuery()
        {
           // Same handshake as SynchronizedVarSet, but it sends a query instead of a value.
           lock (fSyncLockIndicator)
            {
                fSyncReceiveFlag = false;
                fReadWriteSyncFlag.Reset();
                VarQuery(fSyncSentVar);
            }

            fReadWriteSyncFlag.WaitOne(2000);
            lock (fSyncLockIndicator)
            {                
                if (!fSyncReceiveFlag)
                    throw new ServiceException("Device not responding");
            }
        }
        /// <summary>
        /// OnReceive event to decode received value.
        /// </summary>
        /// <param name="var">Variable information class instance.</param>
        private void SynchronizeVarReceive(VarsEntry var)
        {
            // Runs on the receive path. Only a reply whose name and index list match
            // fSyncReceivedVar sets the flag, stores the value and wakes the waiting caller.
            // Anything else is ignored.
            lock (fSyncLockIndicator)
            {
                // check message carries a value
                if (var.Value == null || fSyncSentVar == null) return;
                // check message name
                if (var.Name != fSyncReceivedVar.Name) return;
                // check if message contains index list
                if ((fSyncReceivedVar.IndexList == null) ^ (var.IndexList == null)) return;
                // check index list
                if (var.IndexList != null && fSyncReceivedVar.IndexList != null && !var.IndexList.SequenceEqual(fSyncReceivedVar.IndexList)) return;

                // Set the flag before signalling, still under the lock, so the waiter never wakes
                // to find it unset.
                fSyncReceiveFlag = true;
                fSyncReceivedVar.Value = var.Value;
                fReadWriteSyncFlag.Set();
            }
        }

        /// <summary>
        /// Platform "Connected" property
        /// </summary>
        public Func<bool> ActionConnected;
        public bool Connected
        {
            get
            {
                // With no delegate assigned, the device counts as connected.
                if (ActionConnected == null) return true;
                else return ActionConnected();
            }
        }

        /// <summary>
        /// Platform "ID" property.
        /// </summary>
        public Func<uint> ActionID;
        public uint ID
        {
            get
            {
                // With no delegate assigned, ID is 0.
                if (ActionID == null) return 0;
                else return ActionID();
            }
        }

        /// <summary>
        /// Variable reading using specified message.
        /// </summary>
        /// <param name="requestString">Message to read variable.</param>
        /// <param name="responseString">Received message.</param>
        /// <param name="index">Variable index list.</param>
        /// <returns>Variable read result</returns>
        public int ReadVar(String requestString, String responseString, LuaTable index)
        {
            // Lua table keys must be exactly 1..Count. Any other key falls outside the array and
            // throws. An empty table gives a null index list.
            uint[] indexList = index.Values.Count > 0 ? new uint[index.Values.Count] : null;
            foreach (KeyValuePair<object, object> entry in index)
                indexList[Convert.ToUInt32(entry.Key) - 1] = Convert.ToUInt32(entry.Value);

            // send query
            fSyncSentVar.Name = requestString;
            fSyncSentVar.IndexList = indexList;
            fSyncSentVar.Value = null;
            fSyncReceivedVar.Name = responseString;
            fSyncReceivedVar.IndexList = indexList;
            fSyncReceivedVar.Value = null;

            SynchronizedVarQuery();
            // Reached only when the flag was set, so Value is non-null here. A timeout throws
            // inside SynchronizedVarQuery.
            return Convert.ToInt32(fSyncReceivedVar.Value);
        }

        /// <summary>
        /// Variable writing using specified message.
        /// </summary>
        /// <param name="requestString">Message to write variable.</param>
        /// <param name="responseString">Expected response message.</param>
        /// <param name="indexList">Variable index list.</param>
        /// <param name="value">Value to write.</param>
        /// <param name="waitResponse">Wait for the device response.</param>
        public void WriteVar(String requestString, String responseString, LuaTable indexList, uint value, bool waitResponse)
        {
            // initialization
            uint[] ind = null;
            // An empty table gives a null index list, as in ReadVar.
            if (indexList.Values.Count > 0)
            {
                ind = new uint[indexList.Values.Count];
                foreach (KeyValuePair<object, object> entry in indexList)
                    ind[Convert.ToUInt32(entry.Key) - 1] = Convert.ToUInt32(entry.Value);
            }

            // send
            fSyncSentVar.Name = requestString;
            fSyncSentVar.IndexList = ind;
            fSyncSentVar.Value = value;
            fSyncReceivedVar.Name = responseString;
            fSyncReceivedVar.IndexList = ind;
            fSyncReceivedVar.Value = null;
            // Without waitResponse the request is sent without any handshake, and a missing reply
            // goes unnoticed.
            if (waitResponse)
                SynchronizedVarSet();
            else
                VarSend(fSyncSentVar);

        }
    }
}
