using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dorriLia;
using Xunit;

// Windows Forms under Mono wants one UI test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The program is started and closed once in the test domain, so that it is the entry assembly that the Lua
    /// platform and PluginHost name, as when a user starts it.
    /// </summary>
    static class Program
    {
        static Program()
        {
            string settings = Path.Combine(Path.GetTempPath(), "t-program-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", settings);
            Timer close = new Timer { Interval = 1 };
            close.Tick += (s, e) => { close.Dispose(); Application.OpenForms.OfType<FormMain>().Single().Close(); };
            close.Start();
            AppDomain.CurrentDomain.ExecuteAssembly(typeof(FormMain).Assembly.Location);
            Directory.Delete(settings, true);
        }

        public static void Started() { }
    }
}
