/*
 * Keeps one ClientHandler per connected TCP socket and routes each client's received bytes to that
 * handler's parser. Server status events drive the lifecycle. A connect adds a handler, and a
 * disconnect removes and disposes it. Closing the server, or listening with no clients, disposes
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net.Sockets;

using drameNia.Data;

using ComDriver;

namespace dorriLia
{
    public class ClientManager
    {
        public DataReceiveHandler DataOutHandler;
        public String DataPattern;

        private Dictionary<Socket, ClientHandler> fClientsList = new Dictionary<Socket,ClientHandler>();

        private void AddClient(Socket client)
        {
            if (client == null) return;

            // DataPattern and DataOutHandler are read here at connect time, so changing them later
            // only affects clients that connect afterwards. Dictionary.Add throws if the same
            // socket connects again without a disconnect in between.
            fClientsList.Add(client, new ClientHandler(DataPattern, DataOutHandler));
        }

        private void RemoveClient(Socket client)
        {
            if ((client == null) || (!fClientsList.ContainsKey(client))) return;

            ClientHandler handler = fClientsList[client];
            fClientsList.Remove(client);
            
            handler.Dispose();
        }

        private void RemoveAllClients()
        {
            if (fClientsList.Count == 0) return;
            
            foreach (var entry in fClientsList)
                entry.Value.Dispose();
            // Clearing happens after the loop because changing a Dictionary while a foreach is
            // enumerating it throws.
            fClientsList.Clear();
        }

        public void OnServerStatusChange(IPortStatus statusArgs)
        {
            if (!(statusArgs is ILanPortTcpServerStatus)) return;

            ILanPortTcpServerStatus args = statusArgs as ILanPortTcpServerStatus;
            switch (args.StatusFlag)
            {
                case LanPortTcpServerStatusFlags.Closed:
                    RemoveAllClients();
                    break;
                case LanPortTcpServerStatusFlags.Listening:
                    // Handlers are kept if the listening status still reports clients.
                    if (args.ClientsList.Count == 0) RemoveAllClients();
                    break;
                case LanPortTcpServerStatusFlags.ClientConnected:
                    AddClient(args.EventSender); 
                    break;
                case LanPortTcpServerStatusFlags.ClientDisconnected:
                    RemoveClient(args.EventSender);
                    break;
            }
        }

        public void OnServerDataReceive(byte[] data, int dataSize, Object args)
        {
            // Only data whose sender is a Socket and that belongs to a tracked client is kept;
            // ports that name no sender pass null. The first dataSize bytes are decoded as ASCII.
            if (args is Socket && fClientsList.ContainsKey((Socket)args))
                fClientsList[(Socket)args].Parser.AddData(Encoding.ASCII.GetString(data, 0, dataSize));
        }
    }
}
