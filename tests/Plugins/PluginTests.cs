using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dorriLia;
using dorriLia.PluginInterface;
using drameNia.Exceptions;
using UIComponents.Panels;
using Xunit;

namespace Tests.Plugins
{
    /// <summary>Loading and unloading plugins through the program's PluginManager and its plugin container window.</summary>
    public class PluginTests : IDisposable
    {
        static readonly string Example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExamplePlugin.dll");
        readonly PanelEventLog log = new PanelEventLog();
        readonly FormPluginContainer container = new FormPluginContainer();
        readonly PluginManager manager;

        /// <summary>
        /// The program is started and closed once, so that it is the entry assembly PluginHost names to plugins.
        /// </summary>
        static PluginTests()
        {
            string settings = Path.Combine(Path.GetTempPath(), "t-plugins-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", settings);
            Timer close = new Timer { Interval = 1 };
            close.Tick += (s, e) => { close.Dispose(); Application.OpenForms.OfType<FormMain>().Single().Close(); };
            close.Start();
            AppDomain.CurrentDomain.ExecuteAssembly(typeof(FormMain).Assembly.Location);
            Directory.Delete(settings, true);
        }

        public PluginTests()
        {
            EventLogger.EventLoggerService = log;
            manager = new PluginManager(container);
        }

        public void Dispose()
        {
            manager.UnloadPlugin();
            container.Dispose();
            EventLogger.EventLoggerService = null;
        }

        TabControl Tabs { get { return container.Controls.OfType<TabControl>().Single(); } }
        IPlugin Plugin { get { return (IPlugin)typeof(PluginManager).GetField("Plugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager); } }
        string LastLog { get { return log.EventsList.Last().Message; } }

        [Fact]
        public void Load_ShowsTheTabWithHostNameAndVersion()
        {
            manager.LoadPlugin(Example);

            TabPage tab = Tabs.TabPages.Cast<TabPage>().Single();
            Assert.Equal("Example plugin", tab.Text);
            UserControl ui = (UserControl)tab.Controls[0];
            Assert.Same(Plugin.UserInterface, ui);
            Assert.Equal("Host: dorriLia " + typeof(FormMain).Assembly.GetName().Version, ui.Controls[0].Text);
            Assert.True(ui.Enabled && container.Visible);
            Assert.Equal("Example plugin succesfully loaded.", LastLog);
        }

        [Fact]
        public void Unload_RemovesTheTabStopsAndDisposes()
        {
            manager.LoadPlugin(Example);
            UserControl ui = Plugin.UserInterface;

            manager.UnloadPlugin();

            Assert.Empty(Tabs.TabPages);
            Assert.False(ui.Enabled);
            Assert.True(ui.IsDisposed);
            Assert.Null(Plugin);
            Assert.Equal("Unloading Example plugin", LastLog);
        }

        [Fact]
        public void Load_MissingFileIsLogged_AssemblyWithoutPluginThrows_ProgramGoesOn()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            manager.LoadPlugin(missing);
            Assert.Equal("Plugin file not found: " + missing, LastLog);

            TechnicalException error = Assert.Throws<TechnicalException>(() => manager.LoadPlugin(typeof(drameNia.Integration.IPluginHost).Assembly.Location));
            Assert.StartsWith("Could not find class implementing IPlugin in drameNia", error.InnerException.InnerException.Message);
            Assert.Empty(Tabs.TabPages);
            Assert.Null(Plugin);

            manager.LoadPlugin(Example);
            Assert.Single(Tabs.TabPages);
        }

        [Fact]
        public void Load_ReplacesTheLoadedPluginAndItsTab()
        {
            manager.LoadPlugin(Example);
            UserControl first = Plugin.UserInterface;

            manager.LoadPlugin(Example);

            Assert.True(first.IsDisposed);
            Assert.Same(Plugin.UserInterface, Tabs.TabPages.Cast<TabPage>().Single().Controls[0]);
        }

        [Fact]
        public void Container_UserCloseOnlyHides_PlacementKept()
        {
            container.WindowDisplaySettings = new drameNia.FormProperties.WindowDisplaySettings { Displayed = true, PosX = 20, PosY = 30, SizeH = 320, SizeV = 240 };
            manager.LoadPlugin(Example);

            container.Close();

            Assert.False(container.IsDisposed || container.Visible);
            Assert.Single(Tabs.TabPages);
            drameNia.FormProperties.WindowDisplaySettings placement = container.WindowDisplaySettings;
            Assert.False(placement.Displayed);
            Assert.Equal(new[] { 20, 30, 320, 240 }, new[] { placement.PosX, placement.PosY, placement.SizeH, placement.SizeV });
        }
    }
}
