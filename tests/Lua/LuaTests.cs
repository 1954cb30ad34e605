/*
 * Runs Lua scripts through the program's real main form and console window, and checks the console
 * output, the event log and a TCP device. The constructor opens the main form and clicks its
 * console menu item. Private fields and handlers are then reached by reflection. Each test writes
 * a script into its own temp folder, stores the path in the console and clicks Run. The sequencer
 * repeats the script pass after pass, so assertions poll the live output and log through WaitFor,
 * which also pumps window messages. Dispose stops the sequencer before closing the windows and
 * deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComDriver;
using dorriLia;
using dorriLia.LuaIntegration;
using drameNia.Data;
using drameNia.SequenceControl;
using Xunit;
using EventLogEntry = drameNia.Data.EventLogEntry;

namespace Tests.Lua
{
    /// <summary>The Lua console's jobs, run as the program joins them: FormMain's platform, console and event log.</summary>
    public class LuaConsoleTests : IDisposable
    {
        /// <summary>
        /// Instance fields and methods of either visibility, which is what Get, Run and the KeyDown
        /// lookup need to reach the console's private members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder under the
        /// temp path.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "t-lua-" + Guid.NewGuid().ToString("N"));
        readonly FormMain main;
        readonly FormLuaConsole console;

        public LuaConsoleTests()
        {
            Program.Started();
            Directory.CreateDirectory(dir);
            // Any configuration looked up through XDG_CONFIG_HOME lands in the test folder, which
            // Dispose deletes.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            main = new FormMain(new string[0]);
            main.Show();
            ((ToolStripMenuItem)Get(main, "luaConsoleToolStripMenuItem")).PerformClick();
            // The menu click is what creates the console, so its field is read only after the
            // click.
            console = (FormLuaConsole)Get(main, "fFormLuaConsole");
            Assert.True(console.Visible);
        }

        public void Dispose()
        {
            // Stopped before the next test, whose handler a late error would otherwise reach.
            Click("stopToolStripMenuItem");
            // If the sequencer has not stopped within WaitFor's 5 seconds, the assertion in
            // WaitFor fails Dispose.
            WaitFor(() => Sequencer.Status.Flag == SequenceControllerStates.Stopped);
            // Mono does not close owned windows with their owner.
            Form[] owned = main.OwnedForms;
            main.Close();
            main.Dispose();
            foreach (Form form in owned)
                form.Dispose();
            // Recursive, so scripts and module files in subfolders go too.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled field ends in a
        /// NullReferenceException rather than a null value.
        /// </summary>
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }

        /// <summary>
        /// Creates any missing subfolders and returns the full path, which Run takes as the script
        /// to execute.
        /// </summary>
        string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        void Click(string item) { ((ToolStripMenuItem)Get(console, item)).PerformClick(); }

        /// <summary>
        /// The Run item executes whatever path is in fScriptFile, so the field must be set before
        /// the click.
        /// </summary>
        void Run(string script)
        {
            console.GetType().GetField("fScriptFile", Any).SetValue(console, script);
            Click("runToolStripMenuItem");
        }

        /// <summary>
        /// These properties read the field again on every access, so a polling condition sees the
        /// current text, state and log.
        /// </summary>
        string Output { get { return ((TextBox)Get(console, "textBox_Output")).Text; } }
        SequenceController Sequencer { get { return (SequenceController)Get(console, "fSequenceController"); } }
        IEnumerable<EventLogEntry> Log { get { return ((FormEventLog)Get(main, "fFormEventLog")).panelEventLog_Content.EventsList; } }

        /// <summary>
        /// Polls every 10 ms for up to 5 seconds. DoEvents lets the UI thread apply output and log
        /// entries the script posts meanwhile. The final Assert evaluates the condition once more,
        /// so a timeout fails the test.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        [Fact]
        public void Job1_ConsoleShowsEveryPass_EventLogTheMessage_ModuleFromScriptFolder()
        {
            // The module sits beside job1.lua, so the require in the script must find it in the
            // script's folder.
            Write("greeting.lua", "return { text = 'Hello' }");
            // count is a Lua global that survives from pass to pass: 1 on the first pass, 2 on the
            // second.
            Run(Write("job1.lua",
                "local greeting = require 'greeting'\n" +
                "count = (count or 0) + 1\n" +
                "awTools.Environment:ConsoleWriteLine(greeting.text .. ' ' .. count)\n" +
                "awTools.Environment:LogMessageInfo('pass ' .. count)\n"));

            // Waiting for "Hello 2" proves a second pass ran; StartsWith then checks that the
            // first pass came before it with CRLF line ends.
            WaitFor(() => Output.Contains("Hello 2"));
            Assert.StartsWith("Hello 1\r\nHello 2\r\n", Output);
            Assert.Contains(Log, e => e.Message == "pass 1" && e.Level == EventLogEntry.EntryLevel.Information);
            // The current item is named by the file name alone, without its folder.
            Assert.Equal("job1.lua", Sequencer.Status.CurrentItem.ItemName);
        }

        [Fact]
        public void Job2_WritesDeviceRegisterAndReadsItBack_ReadsAVariableWithNoIndex()
        {
            // The device program runs under mono, and its standard output is read to learn which
            // port it listens on.
            Process device = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe") + "\" 0")
            { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                var line = device.StandardOutput.ReadLineAsync();
                Assert.True(line.Wait(10000));
                // Takes the text after the last colon of the first line, so a line ending in
                // ":40123" gives port 40123.
                ushort port = ushort.Parse(line.Result.Substring(line.Result.LastIndexOf(':') + 1));

                // The main form's device port is set up as a TCP client to that port and opened
                // before any script runs.
                UniversalPort devicePort = (UniversalPort)((ICommonControls)main).DevicePort;
                devicePort.Settings.Protocol = UniversalPortProtocol.TcpClient;
                devicePort.Settings.RemoteIPStr = "127.0.0.1";
                devicePort.Settings.RemotePort = port;
                devicePort.Open();
                WaitFor(() => devicePort.Status.State == PortState.Enabled);

                // Another client sets a variable with no index and then asks for the register.
                using (TcpClient other = new TcpClient("127.0.0.1", port))
                {
                    // Sends one CRLF-ended line and returns a single read of at most 64 bytes,
                    // trimmed, so each answer must arrive in one piece.
                    Func<string, string> ask = text =>
                    {
                        byte[] query = Encoding.ASCII.GetBytes(text + "\r\n");
                        other.GetStream().Write(query, 0, query.Length);
                        byte[] answer = new byte[64];
                        other.ReceiveTimeout = 5000;
                        return Encoding.ASCII.GetString(answer, 0, other.GetStream().Read(answer, 0, answer.Length)).Trim();
                    };
                    // Setting Temp to 77 with no index, as the device sees it, is echoed as
                    // "Temp77".
                    Assert.Equal("Temp77", ask("77Temp"));

                    // The script writes 41 at index {1, 2}, reads it back, then reads Temp with an
                    // empty index table.
                    Run(Write("job2.lua",
                        "awTools.Device:WriteVar('SYdai', 'SYdai', {1, 2}, 41, true)\n" +
                        "awTools.Environment:ConsoleWriteLine('read ' .. awTools.Device:ReadVar('SYdai', 'SYdai', {1, 2}))\n" +
                        "awTools.Environment:ConsoleWriteLine('temp ' .. awTools.Device:ReadVar('Temp', 'Temp', {}))\n"));
                    WaitFor(() => Output.Contains("read 41\r\ntemp 77"));
                    // The other client reads 41 back, which shows the script's write reached the
                    // device.
                    Assert.Equal("SYdai1,2,41", ask("1,2,SYdai"));
                }
                Assert.DoesNotContain(Log, e => e.Level == EventLogEntry.EntryLevel.Error);
            }
            finally
            {
                // In the finally block the device process is ended even when an assertion above
                // has failed.
                device.Kill();
                device.Dispose();
            }
        }

        [Fact]
        public void Job3_ScriptErrorReachesEventLog_AndTheScriptRunsOn()
        {
            // Indexing the nil local raises a Lua error on every pass, after "before" was written.
            Run(Write("job3.lua",
                "awTools.Environment:ConsoleWriteLine('before')\n" +
                "local missing = nil\n" +
                "awTools.Environment:ConsoleWriteLine(missing.field)\n"));

            // Two "before" lines and at least two errors show the sequencer started a new pass
            // after the first error.
            WaitFor(() => Output.StartsWith("before\r\nbefore\r\n") && Log.Count(e => e.Level == EventLogEntry.EntryLevel.Error) >= 2);
            EventLogEntry error = Log.First(e => e.Level == EventLogEntry.EntryLevel.Error);
            Assert.StartsWith("job3.lua: Lua error", error.Message);
            Assert.Contains("attempt to index a nil value", error.Message);
            // The error did not stop the sequencer.
            Assert.Equal(SequenceControllerStates.Running, Sequencer.Status.Flag);
        }

        [Fact]
        public void ConsoleRead_TakesTheLineEntered_StopReleasesAWaitingRead()
        {
            // ConsoleRead writes its prompt and waits for a line of input before the script goes
            // on.
            string script = Write("ask.lua", "awTools.Environment:ConsoleWriteLine('hi ' .. awTools.Environment:ConsoleRead('name? '))");
            TextBox input = (TextBox)Get(console, "textBox_Input");
            // The private KeyDown handler is invoked directly with Enter, as a key press in the
            // input box would.
            MethodInfo keyDown = console.GetType().GetMethod("textBox_Input_KeyDown", Any);

            Run(script);
            WaitFor(() => Output.EndsWith("name? "));
            input.Text = "Ada";
            keyDown.Invoke(console, new object[] { input, new KeyEventArgs(Keys.Enter) });
            // The entered text is echoed after the prompt before the script's own line.
            WaitFor(() => Output.Contains("name? Ada\r\nhi Ada\r\n"));

            // The next pass waits again; a stop ends it with an empty answer, which the pass then writes.
            WaitFor(() => Output.EndsWith("hi Ada\r\nname? "));
            Click("stopToolStripMenuItem");
            // The empty answer from the stop makes the script write "hi " with nothing after it.
            WaitFor(() => Output.EndsWith("name? hi \r\n"));
            WaitFor(() => Sequencer.Status.Flag == SequenceControllerStates.Stopped);
        }

        /// <summary>Device on a socket that answers each query with the given lines.</summary>
        class AnsweringSocket : IDataSocket
        {
            /// <summary>
            /// Every set and query string the platform sends, in order.
            /// </summary>
            public readonly List<string> Sent = new List<string>();
            /// <summary>
            /// By default a query gets no lines back, which the platform sees as no reply.
            /// </summary>
            public Func<string, string[]> Answers = q => new string[0];
            public event DataReceiveHandler OnDataReceive;
            public event VarsReceiveHandler OnVarReceive;
            public void DataSend(string data) { Sent.Add(data); }
            public void VarsSend(IVarsEntry var) { Sent.Add(var.ToSetString()); }
            /// <summary>
            /// Answer lines are parsed and raised through OnVarReceive before VarsQuery returns, so
            /// a reply is already there when the read waits for it.
            /// </summary>
            public void VarsQuery(IVarsEntry var)
            {
                Sent.Add(var.ToQueryString());
                foreach (string line in Answers(var.ToQueryString()))
                    OnVarReceive(VarsEntryParser.ParseData(line));
            }
            public void DataReceive(string data) { if (OnDataReceive != null) OnDataReceive(data); }
        }

        [Fact]
        public void DeviceTablesGiveIndexLists_RepliesMatchByNameAndIndex_NoReplyIsAnError()
        {
            AnsweringSocket socket = new AnsweringSocket();
            // Only the query "1,2,SYdai" gets answers. The first has the wrong index and the
            // second the wrong name, so a correct read must return 5.
            socket.Answers = q => q == "1,2,SYdai" ? new[] { "SYdai1,3,9", "SYxx1,2,8", "SYdai1,2,5" } : new string[0];
            ((LuaPlatform_awTools)Get(main, "fLuaPlatform")).Device.DataSocket = socket;
            // Two writes, with index {3, 4} and none, then a read that gets answers and a read
            // with index {6} that gets none.
            Run(Write("dev.lua",
                "awTools.Device:WriteVar('SYdai', 'SYdai', {3, 4}, 7, false)\n" +
                "awTools.Device:WriteVar('SYdai', 'SYdai', {}, 8, false)\n" +
                "awTools.Environment:ConsoleWrite(tostring(awTools.Device:ReadVar('SYdai', 'SYdai', {1, 2})))\n" +
                "awTools.Device:ReadVar('SYdai', 'SYdai', {6})\n"));

            // "5" shows the matching answer was picked; the error comes from the unanswered read.
            WaitFor(() => Output.StartsWith("5") && Log.Any(e => e.Level == EventLogEntry.EntryLevel.Error));
            Click("stopToolStripMenuItem");
            WaitFor(() => Sequencer.Status.Flag == SequenceControllerStates.Stopped);
            // Only the first four strings are compared, because later passes keep adding to the
            // list.
            Assert.Equal(new[] { "3,4,7SYdai", "8SYdai", "1,2,SYdai", "6,SYdai" }, socket.Sent.Take(4));
            Assert.Contains("Device not responding", Log.First(e => e.Level == EventLogEntry.EntryLevel.Error).Message);
        }
    }
}
