/*
 * Opens each kind of port on loopback, mostly through UniversalPort, and uses plain .NET sockets
 * as the other end. NewPort wires the port's status, receive and close events into three blocking
 * collections. Expect, NextReceived and ExpectClosed take from them with a timeout, so events
 * raised on port threads meet the test thread there. Expect throws away statuses it skips, so
 * expectations must follow the order the statuses arrive in. Theories run the TCP tests in both
 * the Sync and ASync threading modes.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using ComDriver;
using Xunit;

namespace Tests.Ports
{
    /// <summary>
    /// The port kinds driven through UniversalPort on 127.0.0.1, as the program drives them.
    /// </summary>
    public class PortTests
    {
        /// <summary>
        /// Milliseconds allowed for every blocking take and socket read.
        /// </summary>
        const int Wait = 5000;
        readonly BlockingCollection<IPortStatus> fStatuses = new BlockingCollection<IPortStatus>();
        readonly BlockingCollection<string> fReceived = new BlockingCollection<string>();
        readonly BlockingCollection<object> fClosed = new BlockingCollection<object>();

        UniversalPort NewPort(UniversalPortProtocol protocol, UniversalPortThreading threading)
        {
            UniversalPort port = new UniversalPort();
            port.Settings.Protocol = protocol;
            port.Settings.Threading = threading;
            // Only statuses raised with this UniversalPort as sender are recorded.
            port.OnStatusChange += (sender, status) => { if (sender == port) fStatuses.Add(status); };
            // One item per receive event, so a message split over two events would fail the
            // equality checks.
            port.OnReceive += (data, size, args) => fReceived.Add(Encoding.ASCII.GetString(data, 0, size));
            port.OnClose += (sender) => fClosed.Add(sender);
            return port;
        }

        /// <summary>
        /// Waits for this status. Others before it are skipped: a TCP server also reports clients it
        /// turns away, and its statuses read the live client list.
        /// </summary>
        void Expect(PortState state, string message)
        {
            // Each take waits up to Wait; a status that does not match both state and message is
            // consumed and dropped.
            IPortStatus status;
            do
                Assert.True(fStatuses.TryTake(out status, Wait), "no status " + state + " \"" + message + "\"");
            while (status.StatusMessage != message || status.State != state);
        }

        string NextReceived()
        {
            string item;
            Assert.True(fReceived.TryTake(out item, Wait), "nothing received");
            return item;
        }

        /// <summary>
        /// Needs the Closed status, one OnClose whose sender is this same port, and a Disabled
        /// state afterwards.
        /// </summary>
        void ExpectClosed(UniversalPort port)
        {
            Expect(PortState.Disabled, "Closed");
            object sender;
            Assert.True(fClosed.TryTake(out sender, Wait), "no OnClose");
            Assert.Same(port, sender);
            Assert.Equal(PortState.Disabled, port.Status.State);
        }

        /// <summary>
        /// One read of up to 64 bytes, enough for the short messages these tests send.
        /// </summary>
        static string Read(TcpClient client)
        {
            byte[] buffer = new byte[64];
            client.ReceiveTimeout = Wait;
            int n = client.GetStream().Read(buffer, 0, buffer.Length);
            return Encoding.ASCII.GetString(buffer, 0, n);
        }

        /// <summary>
        /// A read of 0 bytes means an orderly close; a reset arrives as an IOException with
        /// ConnectionReset. A read timeout is also an IOException, with another error code, so a
        /// connection still open after Wait counts as kept.
        /// </summary>
        static bool Dropped(TcpClient client)
        {
            client.ReceiveTimeout = Wait;
            try
            {
                return client.GetStream().Read(new byte[1], 0, 1) == 0;
            }
            catch (IOException e)
            {
                return ((SocketException)e.InnerException).SocketErrorCode == SocketError.ConnectionReset;
            }
        }

        /// <summary>
        /// Port 0 lets the system pick a free port. It is released at once, so it is only known
        /// free at that moment.
        /// </summary>
        static int FreeTcpPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// When the connection is refused, ASync mode reports "Connection refused or timed out" and
        /// Sync mode reports "Closed".
        /// </summary>
        [Theory]
        [InlineData(UniversalPortThreading.ASync, "Connection refused or timed out")]
        [InlineData(UniversalPortThreading.Sync, "Closed")]
        public void TcpClientConnectsExchangesClosesAndReportsRefusal(UniversalPortThreading threading, string refused)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int p = ((IPEndPoint)listener.LocalEndpoint).Port;
            UniversalPort port = NewPort(UniversalPortProtocol.TcpClient, threading);
            port.Settings.RemoteIPStr = "127.0.0.1";
            port.Settings.RemotePort = (ushort)p;

            port.Open();
            Expect(PortState.InTransition, "Connecting to 127.0.0.1:" + p + "...");
            // Blocks until the port's connect reaches the listener, after the Connecting status.
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                Expect(PortState.Enabled, "Connected to 127.0.0.1:" + p);
                port.Send(Encoding.ASCII.GetBytes("ping"), 4, null);
                Assert.Equal("ping", Read(peer));
                peer.GetStream().Write(Encoding.ASCII.GetBytes("pong"), 0, 4);
                Assert.Equal("pong", NextReceived());

                port.Close();
                ExpectClosed(port);
                Assert.True(Dropped(peer), "connection kept after Close");
            }

            // With the listener stopped, the second Open is refused.
            listener.Stop();
            port.Open();
            Expect(PortState.InTransition, "Connecting to 127.0.0.1:" + p + "...");
            Expect(PortState.Disabled, refused);
        }

        [Fact]
        public void TcpClientSendsFromItsConnectedHandler()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            UniversalPort port = NewPort(UniversalPortProtocol.TcpClient, UniversalPortThreading.ASync);
            port.Settings.RemoteIPStr = "127.0.0.1";
            port.Settings.RemotePort = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            // Registered after NewPort's handlers, this one sends from inside the Enabled status
            // event itself.
            port.OnStatusChange += (sender, status) => { if (status.State == PortState.Enabled) port.Send(Encoding.ASCII.GetBytes("hello"), 5, null); };

            port.Open();
            using (TcpClient peer = listener.AcceptTcpClient())
                Assert.Equal("hello", Read(peer));
            port.Close();
            listener.Stop();
        }

        [Fact]
        public void TcpClientClosedAndOpenedAtOnceKeepsItsNewConnection()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int p = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The LAN client is used without UniversalPort, so its own status and close events are
            // wired here.
            LanPortTcpClient client = new LanPortTcpClient(new LanPortTcpClientSettings { RemoteIPStr = "127.0.0.1", RemotePort = (ushort)p });
            client.OnStatusChange += (sender, status) => fStatuses.Add(status);
            client.OnClose += (sender) => fClosed.Add(sender);
            client.Open();
            TcpClient first = listener.AcceptTcpClient();
            Expect(PortState.Enabled, "Connected to 127.0.0.1:" + p);
            // Close and Open straight after each other, with no wait for the first connection to
            // end.
            client.Close();
            client.Open();
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                Expect(PortState.Enabled, "Connected to 127.0.0.1:" + p);
                object closed;
                // Exactly one OnClose, for the first connection.
                Assert.True(fClosed.TryTake(out closed, Wait), "no OnClose");
                // The first socket's receive ends some time after Close; the new connection stays.
                Assert.False(fClosed.TryTake(out closed, 500), "new connection closed");
                client.Send(Encoding.ASCII.GetBytes("ping"), 4, null);
                Assert.Equal("ping", Read(peer));
                client.Close();
            }
            // The first accepted socket is kept open until now, so the client cannot see it closed
            // from the listener's side.
            first.Close();
            listener.Stop();
        }

        [Fact]
        public void SyncTcpClientSendsAMessageLargerThanItsSendBuffer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int p = ((IPEndPoint)listener.LocalEndpoint).Port;
            UniversalPort port = NewPort(UniversalPortProtocol.TcpClient, UniversalPortThreading.Sync);
            port.Settings.RemoteIPStr = "127.0.0.1";
            port.Settings.RemotePort = (ushort)p;

            port.Open();
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                Expect(PortState.Enabled, "Connected to 127.0.0.1:" + p);
                // Twice the peer socket's send buffer size; a size of 65536 would give 131072 zero
                // bytes.
                byte[] large = new byte[2 * peer.Client.SendBufferSize];
                port.Send(large, large.Length, null);
                // "end" can arrive only after every byte of the large message, so finding it at
                // the end shows the whole message was sent.
                port.Send(Encoding.ASCII.GetBytes("end"), 3, null);
                byte[] received = new byte[large.Length + 3];
                peer.ReceiveTimeout = Wait;
                // Reads until all bytes are in or a read returns 0, since one read may return only
                // part.
                for (int n = 0, read = 1; n < received.Length && read > 0; n += read)
                    read = peer.GetStream().Read(received, n, received.Length - n);
                Assert.Equal("end", Encoding.ASCII.GetString(received, large.Length, 3));
            }
            port.Close();
            listener.Stop();
        }

        [Fact]
        public void PortSettingsWithEmptyAddressesLoadAsNoneAndSaveAgain()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UniversalPortSettings));
            UniversalPortSettings settings = (UniversalPortSettings)serializer.Deserialize(
                new StringReader("<UniversalPortSettings Protocol=\"TcpClient\" LocalInterface=\"\" RemoteIP=\"\" />"));
            Assert.Equal(IPAddress.None, settings.LocalInterface);
            Assert.Equal(IPAddress.None, settings.RemoteIP);

            StringWriter saved = new StringWriter();
            serializer.Serialize(saved, settings);
            Assert.Contains("RemoteIP=\"255.255.255.255\"", saved.ToString());
        }

        [Theory]
        [InlineData(UniversalPortThreading.ASync)]
        [InlineData(UniversalPortThreading.Sync)]
        public void TcpServerServesClientsUpToItsLimitAndDropsThemOnClose(UniversalPortThreading threading)
        {
            int p;
            UniversalPort port = OpenServer(threading, 1, out p);
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, p);
                // The status text reports connected clients over ClientsMaxCount, here 1/1.
                Expect(PortState.Enabled, "1/1 client(s) connected");
                client.GetStream().Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
                Assert.Equal("hello", NextReceived());
                // The server sends to every connected client, here the only one.
                port.Send(Encoding.ASCII.GetBytes("to all"), 6, null);
                Assert.Equal("to all", Read(client));
            }
            // Once the client is disposed the server goes back to listening.
            Expect(PortState.InTransition, "Listening...");

            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, p);
                Expect(PortState.Enabled, "1/1 client(s) connected");
                // A client past ClientsMaxCount is let in and then dropped.
                using (TcpClient extra = new TcpClient())
                {
                    extra.Connect(IPAddress.Loopback, p);
                    Assert.True(Dropped(extra), "extra client kept");
                }
                // The dropped extra client is not left in the status's client list.
                Assert.Single(((ILanPortTcpServerStatus)port.Status).ClientsList);

                port.Close();
                ExpectClosed(port);
                Assert.True(Dropped(client), "client kept after Close");
            }
        }

        /// <summary>
        /// Picks a free port, opens a TCP server on it with the given client limit and waits for
        /// Listening.
        /// </summary>
        UniversalPort OpenServer(UniversalPortThreading threading, byte clientsMaxCount, out int p)
        {
            p = FreeTcpPort();
            UniversalPort port = NewPort(UniversalPortProtocol.TcpServer, threading);
            port.Settings.LocalInterfaceStr = "127.0.0.1";
            port.Settings.LocalPort = (ushort)p;
            port.Settings.ClientsMaxCount = clientsMaxCount;
            port.Open();
            Expect(PortState.InTransition, "Listening...");
            return port;
        }

        [Fact]
        public void TcpServerOpensAgainOnceItsBusyPortIsFree()
        {
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            LanPortTcpServerSettings settings = new LanPortTcpServerSettings();
            settings.LocalInterfaceStr = "127.0.0.1";
            settings.LocalPort = (ushort)((IPEndPoint)busy.LocalEndpoint).Port;
            LanPortTcpServer server = new LanPortTcpServer(settings);
            server.OnStatusChange += (sender, status) => fStatuses.Add(status);

            // Binding the held port fails, and the server reports Closed.
            server.Open();
            Expect(PortState.Disabled, "Closed");
            busy.Stop();
            // Once the port is free, the same server object opens, so a failed Open does not block
            // a later one.
            server.Open();
            Expect(PortState.InTransition, "Listening...");
            server.Close();
        }

        [Fact]
        public void TcpServerSyncSendsAMessageLargerThanTheSendBuffer()
        {
            int p;
            UniversalPort port = OpenServer(UniversalPortThreading.Sync, 1, out p);
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, p);
                Expect(PortState.Enabled, "1/1 client(s) connected");
                // One byte more than the send buffer of the server's socket for this client.
                byte[] data = new byte[((ILanPortTcpServerStatus)port.Status).ClientsList[0].SendBufferSize + 1];
                port.Send(data, data.Length, null);
                client.ReceiveTimeout = Wait;
                // ReadBytes keeps reading until it has that many bytes or the stream ends, so the
                // length check covers the whole message.
                Assert.Equal(data.Length, new BinaryReader(client.GetStream()).ReadBytes(data.Length).Length);
                port.Close();
                ExpectClosed(port);
            }
        }

        [Fact]
        public void TcpServerSyncServesMoreThan63ClientsAndNamesTheSender()
        {
            int p;
            UniversalPort port = OpenServer(UniversalPortThreading.Sync, 64, out p);
            BlockingCollection<object> senders = new BlockingCollection<object>();
            // The third argument of OnReceive is the server's socket for the sending client.
            port.OnReceive += (data, size, args) => senders.Add(args);
            TcpClient[] clients = new TcpClient[64];
            for (int i = 0; i < clients.Length; i++)
                clients[i] = new TcpClient("127.0.0.1", p);
            Expect(PortState.Enabled, "64/64 client(s) connected");

            clients[63].GetStream().Write(Encoding.ASCII.GetBytes("last"), 0, 4);
            Assert.Equal("last", NextReceived());
            object sender;
            Assert.True(senders.TryTake(out sender, Wait));
            // The server socket's remote end is the client's local end, which identifies client 63
            // as the sender.
            Assert.Equal(clients[63].Client.LocalEndPoint, Assert.IsType<Socket>(sender).RemoteEndPoint);
            port.Close();
            ExpectClosed(port);
            foreach (TcpClient client in clients)
                client.Close();
        }

        [Fact]
        public void TcpServerDropsAClientWhoseDataItsReceiverRejects()
        {
            int p;
            UniversalPort port = OpenServer(UniversalPortThreading.ASync, 1, out p);
            // NewPort's handler was added first and still records "bad" before this one throws.
            port.OnReceive += (data, size, args) => { throw new InvalidOperationException("rejected"); };
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, p);
                Expect(PortState.Enabled, "1/1 client(s) connected");
                client.GetStream().Write(Encoding.ASCII.GetBytes("bad"), 0, 3);
                Assert.Equal("bad", NextReceived());
                // The exception from the receive handler makes the server drop that client.
                Assert.True(Dropped(client), "client kept");
            }
            Expect(PortState.InTransition, "Listening...");
            port.Close();
            ExpectClosed(port);
        }

        [Fact]
        public void UdpExchangesDatagrams()
        {
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // Binding to port 0 and closing finds a free UDP port for the port under test.
                UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
                int local = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                probe.Close();
                UniversalPort port = NewPort(UniversalPortProtocol.Udp, UniversalPortThreading.ASync);
                port.Settings.LocalInterfaceStr = "127.0.0.1";
                port.Settings.LocalPort = (ushort)local;
                port.Settings.RemoteIPStr = "127.0.0.1";
                port.Settings.RemotePort = (ushort)((IPEndPoint)peer.Client.LocalEndPoint).Port;
                // Throws only for 3-byte datagrams, which in this test is "bad".
                port.OnReceive += (data, size, args) => { if (size == 3) throw new InvalidOperationException("handler"); };

                port.Open();
                // UDP reports Enabled with "Open" and has no connecting step to expect.
                Expect(PortState.Enabled, "Open");
                port.Send(Encoding.ASCII.GetBytes("out"), 3, null);
                peer.Client.ReceiveTimeout = Wait;
                IPEndPoint from = null;
                Assert.Equal("out", Encoding.ASCII.GetString(peer.Receive(ref from)));
                peer.Send(Encoding.ASCII.GetBytes("in"), 2, new IPEndPoint(IPAddress.Loopback, local));
                Assert.Equal("in", NextReceived());

                // An empty datagram and a handler that throws don't stop reception.
                peer.Send(new byte[0], 0, new IPEndPoint(IPAddress.Loopback, local));
                peer.Send(Encoding.ASCII.GetBytes("bad"), 3, new IPEndPoint(IPAddress.Loopback, local));
                // The next item taken must be "bad", so the empty datagram produced no receive
                // item.
                Assert.Equal("bad", NextReceived());
                peer.Send(Encoding.ASCII.GetBytes("in"), 2, new IPEndPoint(IPAddress.Loopback, local));
                // Reception goes on after the handler threw.
                Assert.Equal("in", NextReceived());

                port.Close();
                ExpectClosed(port);
            }
        }

        [Fact]
        public void UdpOpensOnceItsBusyLocalPortIsFree()
        {
            // ExclusiveAddressUse keeps the port from being shared, so the LAN port's bind on it
            // fails.
            UdpClient busy = new UdpClient { ExclusiveAddressUse = true };
            busy.Client.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            LanPortUdp port = new LanPortUdp(new LanPortUdpSettings { LocalInterfaceStr = "127.0.0.1", LocalPort = (ushort)((IPEndPoint)busy.Client.LocalEndPoint).Port, RemoteIPStr = "127.0.0.1" });
            // The LAN UDP port is used without UniversalPort; its state is read straight after
            // Open, without waiting for an event.
            port.Open();
            Assert.Equal(PortState.Disabled, port.Status.State);
            busy.Close();
            port.Open();
            Assert.Equal(PortState.Enabled, port.Status.State);
            port.Close();
        }

        [Fact]
        public void PortsThatCannotOpenReportDisabledWithTheirMessage()
        {
            UniversalPort port = NewPort(UniversalPortProtocol.RS232, UniversalPortThreading.ASync);
            // No device exists at this path, so the serial port cannot open.
            port.Settings.PortName = "/dev/ttyPortsTestMissing";
            port.Open();
            Expect(PortState.Disabled, "Closed");

            port.Settings.Protocol = UniversalPortProtocol.Usb;
            port.Settings.VendorID = 0xFFFE;
            port.Settings.ProductID = 0xFFFD;
            port.Open();
            // The message names the vendor and product IDs in upper-case hex.
            Expect(PortState.Disabled, "Closed: no USB device FFFE:FFFD");

            port.Settings.Protocol = UniversalPortProtocol.None;
            port.Open();
            Expect(PortState.Disabled, "No protocol selected");

            // A protocol left out of AvailableProtocols is neither listed nor opened.
            UniversalPort tcpOnly = new UniversalPort(UniversalPortAvailableProtocols.TcpClient);
            Assert.Equal(new[] { UniversalPortProtocol.TcpClient }, tcpOnly.ProtocolsList.Select(i => i.Protocol).ToArray());
            tcpOnly.Settings.Protocol = UniversalPortProtocol.Udp;
            tcpOnly.Open();
            // A null UPort shows no port was made for the unavailable protocol.
            Assert.Null(tcpOnly.UPort);
        }
    }
}
