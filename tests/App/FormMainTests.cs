/*
 * Tests the main window end to end: each test creates a real FormMain with a fresh temporary
 * folder set as XDG_CONFIG_HOME, so its settings file is private to the test. Private fields and
 * methods are reached by reflection through Get and Call, and drag and drop and key events are
 * raised by invoking Control's protected handlers. Modal dialogs are answered by a timer in
 * Answering, which records their titles in dialogs for the tests to assert. Tests of persistence
 * close the window and start a new one, which must then read back what the first one kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dorriLia;
using drameNia.Data;
using UIComponents.Panels;
using XmlDescriptors;
using Xunit;

namespace Tests.App
{
    /// <summary>The main window's jobs, driven through its menu, its handlers and the views' own events.</summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Reaches private members; Get and Call throw a NullReferenceException when the name
        /// matches no field or method.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance has its own
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "t-app-" + Guid.NewGuid().ToString("N"));
        readonly List<string> dialogs = new List<string>();
        readonly string cwd = Environment.CurrentDirectory;
        FormMain main;

        public FormMainTests()
        {
            Program.Started();
            Directory.CreateDirectory(dir);
            // The settings file lives in the user's config folder; each test gets its own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // Started only after the variable is set, so the window reads its settings from the
            // test folder.
            main = Start();
        }

        public void Dispose()
        {
            Close();
            // Loading a descriptor moves the current directory to the file's folder.
            Environment.CurrentDirectory = cwd;
            // Recursive, so the settings file and any saved views or workspaces go with the
            // folder.
            Directory.Delete(dir, true);
        }

        // Mono does not close owned windows with their owner.
        void Close()
        {
            // Taken before main is closed and disposed.
            Form[] owned = main.OwnedForms;
            main.Close();
            main.Dispose();
            foreach (Form form in owned)
                form.Dispose();
        }

        static FormMain Start()
        {
            FormMain form = new FormMain(new string[0]);
            form.Show();
            // Lets the messages queued by Show be handled before a test touches the window.
            Application.DoEvents();
            return form;
        }

        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
        /// <summary>
        /// Five rounds of message handling with 10 ms sleeps, about 50 ms, so posted work such as
        /// closes and log entries from other threads arrives.
        /// </summary>
        static void Pump() { for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); } }

        UIManager Manager { get { return (UIManager)Get(main, "fUIManager"); } }
        /// <summary>
        /// Follows fFormTreeView, then the named panel field, then that panel's treeView_Content.
        /// </summary>
        TreeView Tree(string panel) { return (TreeView)Get(Get(Get(main, "fFormTreeView"), panel), "treeView_Content"); }
        static int Blocks(FormMdi view) { return ((XmlElementDescriptor_BlockList)view.UIComponentsContainer.ElementDescriptor).Items.Count; }

        /// <summary>Runs the action while every modal window it opens is recorded and answered.</summary>
        void Answering(Action action, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a modal
            // dialog's message loop, so the handler can find the dialog every 50 ms and answer it;
            // setting DialogResult closes a modal form.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToArray because answering closes forms and so changes OpenForms
                // while it is enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    dialogs.Add(f.Text);
                    answer(f);
                }
            };
            timer.Start();
            // The timer is stopped even when the action throws.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }

        static void Drop(Control target, TreeNode node)
        {
            Assert.True(target.AllowDrop);
            // The data wraps the dragged tree node; allowed effects are All and the effect starts
            // as None, so the assert below proves the target's drag-enter handler accepted it.
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, 200, 200, DragDropEffects.All, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragEnter", Any).Invoke(target, new object[] { e });
            Assert.NotEqual(DragDropEffects.None, e.Effect);
            typeof(Control).GetMethod("OnDragDrop", Any).Invoke(target, new object[] { e });
        }

        FormMdi DropDevice()
        {
            MdiClient client = main.Controls.OfType<MdiClient>().Single();
            Drop(client, Tree("panelTreeviewFiltered_Tools").Nodes[0]);
            // Dropping the device node onto the MDI client creates a view, taken as the last in
            // the list.
            return Manager.MdiChildrenList.Last();
        }

        [Fact]
        public void Start_LoadsTheToolboxIntoTheToolsTab()
        {
            TreeNode device = Tree("panelTreeviewFiltered_Tools").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("ExampleDevice", device.Text);
            // The toolbox tree holds one device with four child nodes.
            Assert.Equal(new[] { "LED", "Gain", "Mode", "Reset" }, device.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void OpenDesign_FillsDesignTabAndFilterNarrowsIt_ANonDescriptorGivesTheError()
        {
            string design = Path.Combine(dir, "design.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Toolbox", "Toolbox.xml"), design);
            Call(main, "OpenDesign", design);
            TreeView tree = Tree("panelTreeviewFiltered_Design");
            Assert.Equal(4, tree.Nodes[0].Nodes.Count);
            Assert.Equal("Design - ExampleDevice", ((TabControl)Get(Get(main, "fFormTreeView"), "tabControl_Main")).SelectedTab.Text);

            ((TextBox)Get(Get(Get(main, "fFormTreeView"), "panelTreeviewFiltered_Design"), "textBox_Filter")).Text = "rESet";
            // The filter matches "Reset" whatever the case and keeps the parent device node.
            Assert.Equal("ExampleDevice", tree.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal(new[] { "Reset" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            string notXml = Path.Combine(dir, "notes.txt");
            File.WriteAllText(notXml, "not a descriptor");
            // A text file is no descriptor, so opening it shows a single Error dialog.
            Answering(() => Call(main, "OpenDesign", notXml), f => f.DialogResult = DialogResult.OK);
            Assert.Equal(new[] { "Error" }, dialogs);
            PanelEventLog log = (PanelEventLog)EventLogger.EventLoggerService;
            Assert.StartsWith("Error in " + notXml, log.EventsList.Last().Message);
            // The failed open leaves the filtered design as it was.
            Assert.Equal(1, tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void Views_NewDropLabelSaveLoadReorderClose()
        {
            // The first item of the first menu opens an empty view.
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems[0].PerformClick();
            FormMdi empty = Manager.MdiChildrenList.Single();
            Assert.Same(main, empty.MdiParent);

            FormMdi view = DropDevice();
            Assert.Equal(4, Blocks(view));
            // Dropping the third child, Mode, onto the view adds a fifth block.
            Drop(view.UIComponentsContainer, Tree("panelTreeviewFiltered_Tools").Nodes[0].Nodes[2]);
            Assert.Equal(5, Blocks(view));

            view.UserLabel = "Bench";
            Assert.Equal("Bench", view.Text);
            string atv = Path.Combine(dir, "view.atv");
            view.OnFileSave(view, atv);
            // Saving to an .atv file and opening it in the empty view copies both blocks and
            // label.
            empty.OnFileOpen(empty, atv);
            Assert.Equal(5, Blocks(empty));
            Assert.Equal("Bench", empty.Text);

            // The dialog selects the second block and moves it up, so Gain and LED swap; the
            // dropped block comes last as Mode[2].
            Answering(() => view.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems.Cast<ToolStripItem>()
                .Single(i => i.Text == "Edit order...").PerformClick(), f =>
            {
                ((ListBox)Get(f, "listBox_Items")).SelectedIndex = 1;
                ((Button)Get(f, "button_Up")).PerformClick();
                f.DialogResult = DialogResult.OK;
            });
            var order = ((XmlElementDescriptor_BlockList)view.UIComponentsContainer.ElementDescriptor).Items.Select(b => b.ToString());
            Assert.Equal(new[] { "Gain", "LED", "Mode", "Reset", "Mode[2]" }, order);

            // Answered Yes; the view's title and a Warning are the two dialogs recorded, and Pump
            // lets the close finish.
            Answering(() => view.Close(), f => f.DialogResult = DialogResult.Yes);
            Pump();
            Assert.Equal(new[] { "Bench - Blocks", "Warning" }, dialogs);
            Assert.Equal(new[] { empty }, Manager.MdiChildrenList);
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void Workspace_RestoresViews_SettingsSurviveRestart()
        {
            FormMdi first = DropDevice();
            first.UserLabel = "First";
            FormMdi second = DropDevice();
            second.Location = new System.Drawing.Point(40, 30);
            string atw = Path.Combine(dir, "bench.atw");
            Call(main, "SaveWorkspace", atw);

            // The views the workspace replaces are closed without asking.
            Answering(() => Call(main, "OpenWorkspace", atw), f => f.DialogResult = DialogResult.No);
            Assert.Empty(dialogs);
            Assert.True(first.IsDisposed && second.IsDisposed);
            FormMdi[] views = Manager.MdiChildrenList.ToArray();
            // The unlabelled second view takes the default title "View 2".
            Assert.Equal(new[] { "First", "View 2" }, views.Select(v => v.Text));
            Assert.Equal(new[] { 4, 4 }, views.Select(Blocks));
            Assert.Equal(new System.Drawing.Point(40, 30), views[1].Location);

            main.Location = new System.Drawing.Point(25, 35);
            Close();
            main = Start();
            Assert.Equal(new System.Drawing.Point(25, 35), main.Location);
            // The workspace folder becomes the test folder, where the workspace was saved.
            Assert.Equal(dir, ((ApplicationSettings)Get(main, "fSettings")).Main.WorkspaceFolder);
        }

        [Fact]
        public void ConnectionWindow_TypedPortSettingsAreSavedWithoutConnecting()
        {
            PanelUniversalPort panel = ((FormConnection)Get(main, "fFormConnection")).panelUniversalPort_DeviceConnection;
            ComboBox types = (ComboBox)panel.Controls.Find("comboBox_SettingsConnectionType", true).Single();
            // TCP Client is chosen before its fields are typed.
            types.SelectedItem = types.Items.Cast<object>().Single(i => i.ToString() == "TCP Client");
            foreach (var field in new[] { new[] { "textBox_SettingsTCPClientIP", "127.0.0.1" }, new[] { "textBox_SettingsTCPClientPort", "10577" } })
            {
                // Typed: the text, then the key's release, which mirrors it into the UDP fields.
                TextBox box = (TextBox)panel.Controls.Find(field[0], true).Single();
                box.Text = field[1];
                // Any key does; D7 is used as the key released.
                typeof(Control).GetMethod("OnKeyUp", Any).Invoke(box, new object[] { new KeyEventArgs(Keys.D7) });
            }

            Close();
            // The settings are read after a restart, with no connection made before.
            main = Start();
            ComDriver.UniversalPortSettings device = ((ApplicationSettings)Get(main, "fSettings")).Main.Device;
            Assert.Equal(ComDriver.UniversalPortProtocol.TcpClient, device.Protocol);
            Assert.Equal("127.0.0.1", device.RemoteIPStr);
            Assert.Equal(10577, device.RemotePort);
        }

        [Fact]
        public void Plugin_LoadShowsItsTabNamingTheHost_LoadingAgainReplacesIt_UnloadRemovesIt()
        {
            string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExamplePlugin.dll");
            FormPluginContainer container = (FormPluginContainer)Get(main, "fFormPluginContainer");
            TabControl tabs = container.Controls.OfType<TabControl>().Single();
            // The container's tab names the host and its assembly version; the control is enabled
            // because the plugin was started, and loading shows the container.
            Call(main, "LoadPlugin", example);
            UserControl first = (UserControl)tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Example plugin").Controls[0];
            Assert.Equal("Host: dorriLia " + typeof(FormMain).Assembly.GetName().Version, first.Controls[0].Text);
            Assert.True(first.Enabled && container.Visible);

            Call(main, "LoadPlugin", example);
            // Loading the same file again disposes the first plugin's control and leaves one tab.
            Assert.True(first.IsDisposed);
            UserControl second = (UserControl)tabs.TabPages.Cast<TabPage>().Single().Controls[0];

            ((ToolStripMenuItem)Get(main, "unloadPluginToolStripMenuItem")).PerformClick();
            // Unload removes the tab, the plugin's Stop disables its control, and its Dispose
            // disposes it.
            Assert.Empty(tabs.TabPages);
            Assert.False(second.Enabled);
            Assert.True(second.IsDisposed);
            Assert.Equal("Unloading Example plugin", ((PanelEventLog)EventLogger.EventLoggerService).EventsList.Last().Message);
        }

        [Fact]
        public void Plugin_AMissingFileIsLogged_AnAssemblyWithoutAPluginIsShownAsAnError()
        {
            PanelEventLog log = (PanelEventLog)EventLogger.EventLoggerService;
            string missing = Path.Combine(dir, "missing.dll");
            Call(main, "LoadPlugin", missing);
            // A missing file is only logged.
            Assert.Equal("Plugin file not found: " + missing, log.EventsList.Last().Message);

            // The drameNia assembly holds no IPlugin class, so loading it shows an Error dialog
            // and adds no tab.
            Answering(() => Call(main, "LoadPlugin", typeof(drameNia.Integration.IPluginHost).Assembly.Location), f => f.DialogResult = DialogResult.OK);
            Assert.Equal(new[] { "Error" }, dialogs);
            Assert.Contains("Could not find class implementing IPlugin in drameNia", log.EventsList.Last().Message);
            Assert.Empty(((FormPluginContainer)Get(main, "fFormPluginContainer")).Controls.OfType<TabControl>().Single().TabPages);
        }

        [Fact]
        public void EventLog_ShowsLoggedEventsAndClears()
        {
            FormEventLog window = (FormEventLog)Get(main, "fFormEventLog");
            EventLogger.Info("before the window");
            window.Show();
            // Logging from another thread must still reach the list once Pump has run.
            Thread worker = new Thread(() => EventLogger.Warning("from a worker"));
            worker.Start();
            worker.Join();
            Pump();
            ListBox list = (ListBox)Get(window.panelEventLog_Content, "listBox_Events");
            Assert.Equal(new[] { "Information: before the window", "Warning: from a worker" },
                list.Items.Cast<object>().Select(i => i.ToString().Split(new[] { "] " }, 2, StringSplitOptions.None)[1]));

            // The first item of the window's single menu clears both the list and the panel's
            // EventsList.
            window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single().DropDownItems[0].PerformClick();
            Assert.Empty(list.Items);
            Assert.Empty(window.panelEventLog_Content.EventsList);
        }
    }
}
