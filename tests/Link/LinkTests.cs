/*
 * Runs the whole program window against a separate device process that listens on the loopback
 * address. xUnit makes a new instance for each test, so the constructor starts the device and
 * reads its port, and Dispose closes the window, kills the device and deletes the temporary config
 * folder. Tests reach controls by name or by private field and press buttons with PerformClick.
 * They then pump the Windows Forms message loop until a label or variable shows the expected
 * state, since connects and sends finish after the click returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComDriver;
using dorriLia;
using drameNia.Data;
using drameNia.SequenceControl;
using drameNia.Xml;
using UIComponents.Panels;
using XmlDescriptors;
using XmlUIComponents;
using Xunit;

namespace Tests.Link
{
    /// <summary>The device link as the main window joins it, against the device stand-in on 127.0.0.1.</summary>
    public class LinkTests : IDisposable
    {
        /// <summary>
        /// Unlike the panel tests this covers public members as well; Get uses it for fields and
        /// Drop for the protected drag methods of Control.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A fresh folder for each test, deleted with its contents in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "t-link-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The working directory at start, put back in Dispose before the folder is deleted.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;
        /// <summary>
        /// Each stdout line of the device process; the first one gives its listening port.
        /// </summary>
        readonly BlockingCollection<string> deviceOutput = new BlockingCollection<string>();
        readonly Process device;
        readonly int devicePort;
        /// <summary>
        /// Null whenever no main window is open, so Dispose closes only a window that is still
        /// there.
        /// </summary>
        FormMain main;

        public LinkTests()
        {
            Program.Started();
            Directory.CreateDirectory(dir);
            // The program's settings end up inside dir this way; the AutoConnect test relies on it
            // when it writes dorriLia/Settings.cfg there.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);

            // The stand-in is built beside the tests; port 0 makes it pick a port and print it first.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            device = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" 0 SPD=RSPD") { UseShellExecute = false, RedirectStandardOutput = true } };
            // A null line marks the end of the stream and is not queued.
            device.OutputDataReceived += (s, e) => { if (e.Data != null) deviceOutput.Add(e.Data); };
            device.Start();
            device.BeginOutputReadLine();
            string first;
            // Waits up to 10 s for the first line; none means the process never reported a port.
            Assert.True(deviceOutput.TryTake(out first, 10000), "no device stand-in");
            // The port is the text after the last colon, so a line ending in :5000 gives 5000.
            devicePort = int.Parse(first.Substring(first.LastIndexOf(':') + 1));
        }

        public void Dispose()
        {
            // A view's panel restores its scroll position 100 ms after a mode change; let it run before the view goes.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 200)
                Application.DoEvents();
            if (main != null)
                Close();
            // Kill, then wait, so the process has exited before its handle is disposed.
            device.Kill();
            device.WaitForExit();
            device.Dispose();
            Environment.CurrentDirectory = cwd;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at build time, so link.xml and the stubs
        /// folder are found beside the sources rather than the build output.
        /// </summary>
        static string Dir([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        /// <summary>
        /// Searches all nested controls; First throws if the name is not found, which fails the
        /// test.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true).First(); }

        /// <summary>
        /// Keeps the message loop running while waiting, because the effects of clicks and network
        /// events reach the controls through it; gives up and fails after 8 s.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 8000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; stopping the listener at once
            // frees it again, for a server to use or, with nobody listening, for a refused
            // connect.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        void Start()
        {
            // Started with no command-line arguments.
            main = new FormMain(new string[0]);
            main.Show();
            Application.DoEvents();
        }

        /// <summary>Closes the main window; the tool windows it owns are left open under Mono, so they go too.</summary>
        void Close()
        {
            // The owned windows are taken before the main window is disposed.
            Form[] owned = main.OwnedForms;
            main.Close();
            main.Dispose();
            main = null;
            foreach (Form form in owned)
                form.Dispose();
        }

        /// <summary>
        /// Clicks the entry with exactly this text in the drop-down of the second main menu item,
        /// then pumps once so the window shows.
        /// </summary>
        void ShowWindow(string text)
        {
            ((ToolStripMenuItem)main.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Private fields of the main window, read again on every access.
        /// </summary>
        FormConnection Connection { get { return (FormConnection)Get(main, "fFormConnection"); } }
        PanelUniversalPort DevicePanel { get { return Connection.panelUniversalPort_DeviceConnection; } }
        PanelUniversalPort ServerPanel { get { return Connection.panelUniversalPort_ApplicationServer; } }
        UIManager Manager { get { return (UIManager)Get(main, "fUIManager"); } }
        static Label Status(PanelUniversalPort panel) { return Find<Label>(panel, "Label_LinkStatus"); }
        /// <summary>
        /// The device panel's status text once it is connected to the device's port.
        /// </summary>
        string Connected { get { return "Connected to 127.0.0.1:" + devicePort; } }

        /// <summary>Chooses a connection type and fills its fields in the connection window, as a user does.</summary>
        static void Choose(PanelUniversalPort panel, string type, string textBox, int port)
        {
            ComboBox types = Find<ComboBox>(panel, "comboBox_SettingsConnectionType");
            // Items are matched by their ToString text, and Single needs exactly one match.
            types.SelectedItem = types.Items.Cast<object>().Single(i => i.ToString() == type);
            // A client needs the remote address; a server needs the local interface to listen on.
            if (type == "TCP Client")
                Find<TextBox>(panel, "textBox_SettingsTCPClientIP").Text = "127.0.0.1";
            else
                Find<ComboBox>(panel, "comboBox_SettingsTCPServerNetworkInterface").SelectedItem = IPAddress.Loopback;
            Find<TextBox>(panel, textBox).Text = port.ToString();
        }

        /// <summary>Asks the stand-in over a connection of its own.</summary>
        string AskDevice(string text)
        {
            using (TcpClient client = new TcpClient())
            {
                // A connection of its own, so the device answers the test directly and not through
                // the program.
                client.Connect(IPAddress.Loopback, devicePort);
                byte[] data = Encoding.ASCII.GetBytes(text + "\r\n");
                client.GetStream().Write(data, 0, data.Length);
                client.ReceiveTimeout = 5000;
                byte[] answer = new byte[256];
                // A single Read of up to 256 bytes, so a reply that arrives in pieces comes back
                // short and PumpUntil just asks again; with no data at all, ReceiveTimeout makes
                // the read throw after 5 s.
                return Encoding.ASCII.GetString(answer, 0, client.GetStream().Read(answer, 0, answer.Length));
            }
        }

        void ConnectDevice()
        {
            ShowWindow("Connection");
            Choose(DevicePanel, "TCP Client", "textBox_SettingsTCPClientPort", devicePort);
            Find<Button>(DevicePanel, "button_Connection").PerformClick();
            PumpUntil(() => Status(DevicePanel).Text == Connected);
        }

        /// <summary>Starts the program with the Device tab set to the stand-in and the application server listening on a free port.</summary>
        int StartApplicationServer()
        {
            Start();
            // Set through Settings, so the Device tab is filled in but not connected; the server
            // tests connect it with commands.
            DevicePanel.Settings = new UniversalPortSettings { Protocol = UniversalPortProtocol.TcpClient, RemoteIPStr = "127.0.0.1", RemotePort = (ushort)devicePort };
            ShowWindow("Connection");
            // The server panel sits on its own tab of the connection window.
            Connection.SelectTabPage(FormConnection.TabPage.Server);
            int serverPort = FreePort();
            Choose(ServerPanel, "TCP Server", "textBox_SettingsTCPServerPort", serverPort);
            // Returns without waiting; callers check the server label themselves.
            Find<Button>(ServerPanel, "button_Connection").PerformClick();
            return serverPort;
        }

        static void Drop(Control target, TreeNode node)
        {
            // The same event args go through DragEnter and then DragDrop, in the order a real drag
            // gives, with the tree node as the dragged data.
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, 100, 100, DragDropEffects.All, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragEnter", Any).Invoke(target, new object[] { e });
            typeof(Control).GetMethod("OnDragDrop", Any).Invoke(target, new object[] { e });
        }

        /// <summary>Opens the test descriptor and drags its blocks from the Design tab into a new view.</summary>
        FormMdi DropDesign(params string[] blocks)
        {
            // OpenDesign is private; it loads link.xml from beside this source file into the
            // Design tree.
            main.GetType().GetMethod("OpenDesign", Any).Invoke(main, new object[] { Path.Combine(Dir(), "link.xml") });
            TreeView tree = (TreeView)Get(Get(Get(main, "fFormTreeView"), "panelTreeviewFiltered_Design"), "treeView_Content");
            // Blocks are looked up by text among the first node's children; Single fails on an
            // absent or repeated name.
            TreeNode[] nodes = blocks.Select(b => tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == b)).ToArray();
            // Dropping on the MDI client makes a new view, the last in the manager's list; the
            // other blocks then go onto that view's container.
            Drop(main.Controls.OfType<MdiClient>().Single(), nodes[0]);
            FormMdi view = Manager.MdiChildrenList.Last();
            foreach (TreeNode node in nodes.Skip(1))
                Drop(view.UIComponentsContainer, node);
            return view;
        }

        static XmlUIComponent Control(FormMdi view, int block, int input)
        {
            // Path from the view to a control: block index, then input index, then that input's
            // first child.
            return view.UIComponentsContainer.ChildControlsList[block].ChildControlsList[input].ChildControlsList[0];
        }

        static XmlElementDescriptor_Input Input(FormMdi view, int block, int input)
        {
            return (XmlElementDescriptor_Input)view.UIComponentsContainer.ChildControlsList[block].ChildControlsList[input].ElementDescriptor;
        }

        static uint SystemVariable(FormMdi view, string name)
        {
            // Values read here are uint; SetSystemVariable writes a string, and setting some
            // variables makes the program act at once.
            return (uint)view.UIComponentsContainer.SystemVariablesList.Items.Single(v => v.Name == name).Value;
        }

        static void SetSystemVariable(FormMdi view, string name, string value)
        {
            view.UIComponentsContainer.SystemVariablesList.Items.Single(v => v.Name == name).Value = value;
        }

        static void RunSequence(FormMdi view)
        {
            // Switches the view to sequence mode before pressing Start on its sequence panel.
            Find<ComboBox>(view.UIComponentsContainer, "comboBox_Mode").SelectedItem = XmlUIComponent_BlockContainer.CBOX_ITEM_MODE_SEQUENCE;
            Find<Button>(Find<Panel_SequenceControl>(view.UIComponentsContainer, "panelSequenceControl_Blocks"), "button_Start").PerformClick();
        }

        [Fact]
        public void ConnectionWindow_ConnectsToTheDevice_Disconnects_ShowsARefusal()
        {
            Start();
            ConnectDevice();
            // The port object itself reports Enabled once the label shows the connection.
            Assert.Equal(PortState.Enabled, ((ICommonControls)main).DevicePort.Status.State);

            Button button = Find<Button>(DevicePanel, "button_Connection");
            button.PerformClick();
            // A second click on the same button disconnects.
            PumpUntil(() => Status(DevicePanel).Text == "Closed");
            Assert.Equal(PortState.Disabled, ((ICommonControls)main).DevicePort.Status.State);

            // A port that was just freed has no listener, so this connect is refused.
            Choose(DevicePanel, "TCP Client", "textBox_SettingsTCPClientPort", FreePort());
            button.PerformClick();
            PumpUntil(() => Status(DevicePanel).Text == "Connection refused or timed out");
            // After the failure, the button offers Connect again.
            Assert.Equal("Connect", button.Text);
        }

        [Fact]
        public void View_BlocksReadAndWriteTheDevice_DebugWindowListsTrafficAndSendsCommands()
        {
            Start();
            ConnectDevice();
            FormMdi view = DropDesign("Panel", "Level");

            // The blocks query the device at once; it answers 0 for everything it has not been told.
            PumpUntil(() => Find<TextBox>(Control(view, 0, 1), "textBox_Control_R").Text == "0" && Input(view, 0, 2).Value != null);

            // Writes through four inputs: a check box, the text 42, the third list entry and a
            // track bar set to 6.
            Find<CheckBox>(Control(view, 0, 0), "checkBox_Control_W").Checked = true;
            Find<Button>(Control(view, 0, 0), "button_Send").PerformClick();
            Find<TextBox>(Control(view, 0, 1), "textBox_Control_W").Text = "42";
            Find<Button>(Control(view, 0, 1), "button_Send").PerformClick();
            Find<ComboBox>(Control(view, 0, 2), "comboBox_Control_W").SelectedIndex = 2;
            Find<Button>(Control(view, 0, 2), "button_Send").PerformClick();
            Find<TrackBar>(Control(view, 1, 0), "trackBar_Control_W").Value = 6;
            Find<Button>(Control(view, 1, 0), "button_Set").PerformClick();

            // The device keeps the values, and the view's R reads them back.
            PumpUntil(() => AskDevice("16@>\r\n17@>\r\nSPD\r\n1,2,SYdai") == "ADBG16\r\nDDBG1\r\nADBG17\r\nDDBG42\r\nRSPD2\r\nSYdai1,2,6\r\n");
            // Read makes the view query the device again and show the stored values.
            Find<Button>(Find<Panel_DataControl>(view.UIComponentsContainer, "panelDataControl_Blocks"), "button_Read").PerformClick();
            PumpUntil(() => Find<TextBox>(Control(view, 0, 1), "textBox_Control_R").Text == "42");
            PumpUntil(() => Find<CheckBox>(Control(view, 0, 0), "checkBox_Control_R").Checked
                && "Fast".Equals(Find<ComboBox>(Control(view, 0, 2), "comboBox_Control_R").Text)
                && 6u.Equals(Input(view, 1, 0).Value));

            // The Debug window lists each line sent and received; its command line sends to the device.
            ShowWindow("Debug");
            PanelDataGrid grid = ((FormDataGrid)Get(main, "fFormDataGrid")).DataGrid;
            ComboBox command = Find<ComboBox>(grid, "comboBox_CommandLine");
            // A command typed on the debug line goes to the device as typed.
            command.Text = "\"bench\"Name";
            Find<Button>(grid, "button_Send").PerformClick();
            DataGridView lines = Find<DataGridView>(grid, "dataGridView_Lines");
            Func<IEnumerable<DataLogEntry>> entries = () => lines.Rows.Cast<DataGridViewRow>().Select(r => (DataLogEntry)r.DataBoundItem);
            // The device's reply is listed as received, and the earlier writes and replies must be
            // listed as well.
            PumpUntil(() => entries().Any(l => l.Rx == "Name\"bench\""));
            Assert.Contains(entries(), l => l.Tx == "17@42>");
            Assert.Contains(entries(), l => l.Tx == "1,2,6SYdai");
            Assert.Contains(entries(), l => l.Rx == "SYdai1,2,6");
            Assert.Contains(entries(), l => l.Rx == "RSPD2");
        }

        [Fact]
        public void SequenceMode_StepsThroughTheBlocks()
        {
            Start();
            ConnectDevice();
            // Dropping the first Tools node makes a view whose block list runs as a sequence.
            Drop(main.Controls.OfType<MdiClient>().Single(), ((TreeView)Get(Get(Get(main, "fFormTreeView"), "panelTreeviewFiltered_Tools"), "treeView_Content")).Nodes[0]);
            FormMdi view = Manager.MdiChildrenList.Last();
            ISequenceController controller = view.UIComponentsContainer.BlockSequenceController;
            List<IItemControl> run = new List<IItemControl>();
            // Keeps each current item once, in the order first seen; locked because the handler
            // and the check may run on different threads.
            controller.OnStatusChange += s => { lock (run) if (s.CurrentItem != null && !run.Contains(s.CurrentItem)) run.Add(s.CurrentItem); };

            // Each block's default behaviour sets SEQUENCER.COMMAND to #NEXT; after the last the sequence stops.
            RunSequence(view);
            PumpUntil(() => { lock (run) return run.Count == 4; });
            PumpUntil(() => controller.Status.Flag == SequenceControllerStates.Stopped);
            // The order of the run must equal the order of items in the view's block list.
            Assert.Equal(((XmlElementDescriptor_BlockList)view.UIComponentsContainer.ElementDescriptor).Items.Cast<IItemControl>(), run);
        }

        [Fact]
        public void ScriptControl_BehaviourDisconnectsTheDevice_CallConnectsIt_StatusFollows()
        {
            Start();
            ConnectDevice();
            FormMdi view = DropDesign("Unplug");
            // The status variable is 1 while the device is connected.
            Assert.Equal(1u, SystemVariable(view, "APPLICATION.STATUS.DEVICE_CONNECTED"));

            RunSequence(view);
            PumpUntil(() => Status(DevicePanel).Text == "Closed");
            Assert.Equal(0u, SystemVariable(view, "APPLICATION.STATUS.DEVICE_CONNECTED"));
            // The message the behaviour writes must also reach the event log.
            PumpUntil(() => ((PanelEventLog)EventLogger.EventLoggerService).EventsList.Any(e => e.Message == "unplugged"));

            // Setting the sequencer command runs the call it names, here the device connect.
            SetSystemVariable(view, "SEQUENCER.COMMAND", "#CALL Connection.Device.Connect");
            PumpUntil(() => Status(DevicePanel).Text == Connected);
            Assert.Equal(1u, SystemVariable(view, "APPLICATION.STATUS.DEVICE_CONNECTED"));
        }

        [Fact]
        public void CommandLine_RunsWithTheShellStandIn_ExitCodeIsKept()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // The CmdStandIn folder goes first on PATH so the program finds its shell there; PATH
            // is put back in finally.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Dir(), "..", "..", "stubs", "CmdStandIn") + Path.PathSeparator + path);
            try
            {
                Start();
                FormMdi view = Manager.CreateNewMdiForm(main);
                // A space in the file name checks that the quoted path is kept whole.
                string file = Path.Combine(dir, "out put.txt");
                SetSystemVariable(view, "APPLICATION.COMMAND_LINE", "echo \"a  b\" > \"" + file + "\" && exit 3");
                // Read without pumping, so the exit code is already stored when setting the
                // variable returns; the doubled space inside the quotes must survive.
                Assert.Equal(3u, SystemVariable(view, "APPLICATION.COMMAND_LINE_EXIT_CODE"));
                Assert.Equal("a  b\n", File.ReadAllText(file));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ApplicationServer_CountsARemoteClient_ItsLineConnectsTheDevice()
        {
            int serverPort = StartApplicationServer();
            FormMdi view = Manager.CreateNewMdiForm(main);
            // No remote client has connected yet.
            Assert.Equal(0u, SystemVariable(view, "APPLICATION.STATUS.SERVER_CONNECTED"));

            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, serverPort);
                // The label counts the new client, and the status variable follows it.
                PumpUntil(() => Status(ServerPanel).Text == "1/2 client(s) connected");
                Assert.Equal(1u, SystemVariable(view, "APPLICATION.STATUS.SERVER_CONNECTED"));

                // The command may come in pieces; only whole lines count.
                byte[] data = Encoding.ASCII.GetBytes("Connection.Device.Con");
                client.GetStream().Write(data, 0, data.Length);
                // The pause lets the first piece arrive on its own; the device connects only once
                // the CRLF completes the line.
                Thread.Sleep(100);
                data = Encoding.ASCII.GetBytes("nect\r\n");
                client.GetStream().Write(data, 0, data.Length);
                PumpUntil(() => Status(DevicePanel).Text == Connected);
            }
            // Once the client closes, the count text changes.
            PumpUntil(() => Status(ServerPanel).Text != "1/2 client(s) connected");
        }

        [Fact]
        public void ApplicationServer_ACommandSentAtOnceByANewClientActs()
        {
            int serverPort = StartApplicationServer();

            // Each client connects, sends its line with no wait and goes, as `echo ... | socat` does.
            for (int i = 0; i < 8; i++)
            {
                // Even rounds connect and odd rounds disconnect, so eight clients end with the
                // device closed.
                bool connect = i % 2 == 0;
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, serverPort);
                    byte[] data = Encoding.ASCII.GetBytes(connect ? "Connection.Device.Connect\r\n" : "Connection.Device.Disconnect\r\n");
                    client.GetStream().Write(data, 0, data.Length);
                    // Each client closes right after writing, and the next starts only once this
                    // one's command has taken effect.
                    PumpUntil(() => Status(DevicePanel).Text == (connect ? Connected : "Closed"));
                }
            }
        }

        [Fact]
        public void AutoConnect_StartsConnectedToTheSavedDevice_SettingsAreKept()
        {
            ApplicationSettings settings = new ApplicationSettings();
            settings.Main.DeviceAutoConnect = true;
            settings.Main.Device.Protocol = UniversalPortProtocol.TcpClient;
            settings.Main.Device.RemoteIPStr = "127.0.0.1";
            settings.Main.Device.RemotePort = (ushort)devicePort;
            // The file the program reads from the config folder set in the constructor.
            string file = Path.Combine(dir, "dorriLia", "Settings.cfg");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XMLSerDes<ApplicationSettings>.Save(settings, file);

            Start();
            // No click is needed, since the saved auto-connect setting connects at start.
            PumpUntil(() => Status(DevicePanel).Text == Connected);
            Assert.Equal("Disconnect", Find<Button>(DevicePanel, "button_Connection").Text);

            // Closing writes the settings back, and the device fields must survive the round trip.
            Close();
            settings = XMLSerDes<ApplicationSettings>.Load(file);
            Assert.Equal(UniversalPortProtocol.TcpClient, settings.Main.Device.Protocol);
            Assert.Equal(devicePort, settings.Main.Device.RemotePort);
        }

        [Fact]
        public void ServerDataFromAPortThatNamesNoClientIsIgnored()
        {
            // The synchronous TCP server and the serial port pass no client with their data.
            List<string> lines = new List<string>();
            // The pattern accepts any non-empty line, so only the null client keeps the byte from
            // being passed on.
            ClientManager manager = new ClientManager { DataPattern = ".+", DataOutHandler = lines.Add };
            manager.OnServerDataReceive(new byte[] { 65 }, 1, null);
            Assert.Empty(lines);
        }
    }
}
