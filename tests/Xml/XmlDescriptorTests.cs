/*
 * Tests that device descriptor files load into a tree of nodes, and that block instances built
 * from those nodes talk to a device correctly. A fake socket records every wire string a block
 * sends. It also turns wire strings handed to it into parsed entries, which the block receives as
 * if they came from the device. Most tests load device.xml afresh through the helpers, walk its
 * tree to a leaf, make a block instance and initialize it on a fake socket. They then clear the
 * recorded queries before driving inputs. Condition tests build logical expressions directly,
 * without loading any file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using drameNia.Data;
using drameNia.SequenceControl;
using drameNia.Utils;
using XmlDescriptors;
using XmlDescriptors.XmlDefinitions.Enumerators;
using Xunit;

namespace Tests.Xml
{
    /// <summary>Device link as DeviceDataSocket (dorriLia) joins it: wire strings out, parsed entries in.</summary>
    class FakeSocket : IDataSocket
    {
        /// <summary>
        /// Outgoing traffic in send order, holding set strings, query strings and raw data alike,
        /// so tests can compare exact sequences.
        /// </summary>
        public List<string> Sent = new List<string>();
        /// <summary>
        /// Raw data is never delivered; blocks only get parsed entries through OnVarReceive.
        /// </summary>
        public event DataReceiveHandler OnDataReceive { add { } remove { } }
        public event VarsReceiveHandler OnVarReceive;
        public void DataSend(string data) { Sent.Add(data); }
        public void VarsSend(IVarsEntry var) { Sent.Add(var.ToSetString()); }
        public void VarsQuery(IVarsEntry var) { Sent.Add(var.ToQueryString()); }
        /// <summary>
        /// Stands in for the device: the wire string is parsed into an entry and handed straight to
        /// whatever subscribed to OnVarReceive.
        /// </summary>
        public void DataReceive(string data) { OnVarReceive(VarsEntryParser.ParseData(data)); }
    }

    // One class: XmlParser moves the process cwd, so the loads here must not run in parallel.
    public class XmlDescriptorTests
    {
        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the test XML files
        /// are found beside the source rather than in the build output.
        /// </summary>
        static string Dir([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        /// <summary>
        /// Parses a file next to this source and assembles it, so that child files and arguments
        /// are resolved before the tree is read.
        /// </summary>
        static XmlRootDescriptor Load(string file)
        {
            XmlParser parser = new XmlParser();
            parser.LoadXmlFile(Path.Combine(Dir(), file));
            parser.Descriptor.Assemble();
            return parser.Descriptor;
        }

        static TreeNode Node(TreeNode parent, string text)
        {
            // Single makes a missing or duplicated child text fail the test instead of quietly
            // picking one.
            return parent.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        static XmlElementDescriptor_Block NewBlock(params string[] path)
        {
            // Each call loads the file again, so each block comes from its own descriptor and
            // tests share no block state.
            TreeNode node = Load("device.xml").TreeView;
            foreach (string text in path)
                node = Node(node, text);
            // The leaf's tag is asked for the block instance the test will drive.
            return ((XmlElementDescriptor_Block_TreeStruct)node.Tag).GetNewBlockDescriptorInstance();
        }

        static XmlElementDescriptor_Input Input(XmlElementDescriptor_Block block, string name)
        {
            return block.InputList.Items.Cast<XmlElementDescriptor_Input>().Single(i => i.Name == name);
        }

        [Fact]
        public void LoadsDeviceTreeWithChildFileAndArguments()
        {
            TreeNode root = Load("device.xml").TreeView;

            Assert.Equal("TestDevice", root.Text);
            // Top-level node texts, in file order.
            Assert.Equal(new[] { "Regs", "Group", "Motor" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.IsType<XmlElementDescriptor_Block_TreeStruct>(Node(root, "Regs").Tag);
            // A grouping node carries no tag, unlike the leaves beneath it.
            Assert.Null(Node(root, "Group").Tag);
            Assert.Equal("Seq", ((XmlElementDescriptor_Block_TreeStruct)Node(Node(root, "Group"), "Seq").Tag).BlockDescriptor.Name);
            Assert.IsType<XmlElementDescriptor_Block_TreeStruct>(Node(Node(root, "Motor"), "Pwm").Tag);

            // "§arg.base" of a top-level leaf resolves from the device arguments
            XmlElementDescriptor_Block block = ((XmlElementDescriptor_Block_TreeStruct)Node(root, "Regs").Tag).GetNewBlockDescriptorInstance();
            // No socket is needed for the argument to resolve, and with none, nothing is sent.
            block.Initialize(null);
            Assert.Equal(32u, ((XmlElementDescriptor_Action)Input(block, "Field").ActionList.Items[0]).RegisterAddress);
        }

        [Fact]
        public void LoadErrors()
        {
            XmlParser parser = new XmlParser();
            // An unrecognised file is not an error: both the type and the descriptor stay null.
            parser.LoadXmlFile(Path.Combine(Dir(), "unknown.xml"));
            Assert.Null(parser.DescriptorType);
            Assert.Null(parser.Descriptor);

            parser.LoadXmlFile(Path.Combine(Dir(), "broken.xml"));
            // Assemble gathers the failures of referenced files into one MultipleExceptionList,
            // whose message names the file it could not read.
            MultipleExceptionList errors = Assert.Throws<MultipleExceptionList>(() => parser.Descriptor.Assemble());
            Assert.Contains("Error in " + Path.Combine(Dir(), "missing.xml"), errors.Message);
            // The node whose file failed still appears in the tree, but it yields no block
            // instance.
            TreeNode lost = Node(parser.Descriptor.TreeView, "Lost");
            Assert.Null(((XmlElementDescriptor_Block_TreeStruct)lost.Tag).GetNewBlockDescriptorInstance());

            string malformed = Path.Combine(Dir(), "malformed.xml");
            // Unlike the unknown file, a file that cannot be parsed throws.
            Assert.Throws<Exception>(() => parser.LoadXmlFile(malformed));
            using (new FileStream(malformed, FileMode.Open, FileAccess.Read, FileShare.None)) { } // the failed load closed it
        }

        [Fact]
        public void LoadsDescriptorThatMayOnlyBeRead()
        {
            string path = Path.Combine(Dir(), "device.xml");
            // The file is held open allowing only other readers, so the load passes only if it
            // opens the file for reading alone.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlParser parser = new XmlParser();
                parser.LoadXmlFile(path);
                Assert.Equal("TestDevice", parser.Descriptor.Name);
            }
        }

        [Fact]
        public void DrivesRegisterInput()
        {
            XmlElementDescriptor_Block block = NewBlock("Regs");
            FakeSocket socket = new FakeSocket();
            block.Initialize(socket);
            // Initialize queries the inputs: plain addresses as "address@>", and the other action
            // classes in their own formats. The write-only input at 51 is not asked.
            Assert.Equal(new[] { "32@>", "17@>", "3,5,SYdai", "SPD", "50@>" }, socket.Sent);

            XmlElementDescriptor_Input field = Input(block, "Field");
            socket.Sent.Clear();
            // The set shifts the value into its field: 3 shifted left by 4 is 48, sent for address
            // 32.
            field.ValueSetRequest(3u);
            Assert.Equal(new[] { "32@48>" }, socket.Sent);

            // The device answers with an address entry followed by a data entry, and the data is
            // applied to the address named just before it.
            socket.DataReceive("ADBG32");
            socket.DataReceive("DDBG4660"); // 0x1234: mask F0, shift 4 -> 3
            Assert.Equal(3u, field.Value);
            // Data for address 33 leaves the field on 32 untouched.
            socket.DataReceive("ADBG33");
            socket.DataReceive("DDBG255");
            Assert.Equal(3u, field.Value);
        }

        [Fact]
        public void BlockReceivesAgainAfterItsInterfaceWasCleared()
        {
            XmlElementDescriptor_Block block = NewBlock("Regs");
            block.Initialize(new FakeSocket());
            // After the interface is cleared and a new socket linked, entries from the new socket
            // must still reach the input.
            block.LinkToComInterface(null);
            FakeSocket socket = new FakeSocket();
            block.LinkToComInterface(socket);

            socket.DataReceive("ADBG32");
            socket.DataReceive("DDBG4660");
            Assert.Equal(3u, Input(block, "Field").Value);
        }

        [Fact]
        public void ActionClassesSendAndMatchTheirEntries()
        {
            XmlElementDescriptor_Block block = NewBlock("Regs");
            FakeSocket socket = new FakeSocket();
            block.Initialize(socket);
            socket.Sent.Clear();

            Input(block, "Flush").ValueSetRequest(3u);
            Input(block, "Idx").ValueSetRequest(9u);
            Input(block, "Speed").ValueSetRequest(7u);
            // One set per input, in request order, each in its action class's format; the value
            // takes its own place in each string.
            Assert.Equal(new[] { "17@240-48+", "3,5,9SYdai", "7SPD" }, socket.Sent);

            // An entry matches Idx only when its leading numbers agree: 3,5 matches and sets 6,
            // while 3,4 is ignored.
            socket.DataReceive("SYdai3,5,6");
            socket.DataReceive("SYdai3,4,8");
            Assert.Equal(6u, Input(block, "Idx").Value);

            // The reply prefixed with R carries Speed's value; the plain SPD entry that follows
            // does not change it.
            socket.DataReceive("RSPD77");
            socket.DataReceive("SPD5");
            Assert.Equal(77u, Input(block, "Speed").Value);
        }

        [Fact]
        public void AccessAndLockGateRequests()
        {
            XmlElementDescriptor_Block block = NewBlock("Regs");
            FakeSocket socket = new FakeSocket();
            block.Initialize(socket);
            socket.Sent.Clear();

            Input(block, "Ro").ValueSetRequest(1u);            // read-only: the set becomes a query
            Input(block, "Wo").ValueSetRequest(2u);            // write-only: sent and echoed as value
            Assert.Equal(new[] { "50@>", "51@2>" }, socket.Sent);
            Assert.Equal(2u, Input(block, "Wo").Value);

            // A locked block sends nothing: neither the queries of the whole input list nor a set.
            block.Locked = true;
            socket.Sent.Clear();
            block.InputList.Query();
            Input(block, "Field").ValueSetRequest(1u);
            Assert.Empty(socket.Sent);
        }

        [Fact]
        public void SequenceControlRunsBehaviours()
        {
            XmlElementDescriptor_Block block = NewBlock("Group", "Seq");
            FakeSocket socket = new FakeSocket();
            string command = null;
            // The only system variable records what the sequence writes to SEQUENCER.COMMAND; the
            // list is given before Initialize.
            block.SystemVariablesList = new SystemVariableList(new IValueContainer[] {
                new SystemVariable<string>("SEQUENCER.COMMAND", v => command = v, null) });
            block.Initialize(socket);
            // The block is driven through the sequence controller's item interface, the way a
            // running sequence drives it.
            IItemControl item = block;
            socket.Sent.Clear();

            item.Initialize();                                  // query In, limit = 6
            item.ExecuteActions();                              // 6 > 5 and 6 != 0: set Out = 3 + 4, limit = 5
            Assert.Equal(new[] { "41@>", "40@7>" }, socket.Sent);
            Assert.Null(command);

            item.ExecuteActions();                              // else: resend Out, sequencer "#NEXT"
            Assert.Equal(new[] { "41@>", "40@7>", "40@7>" }, socket.Sent);
            Assert.Equal("#NEXT", command);
        }

        [Fact]
        public void ConditionOperators()
        {
            // The left argument is always 5, so each line checks one operator with one right value
            // that passes and one that fails.
            Func<ComparisonOperator, uint, bool> cmp = (op, right) => XmlElementDescriptor_LogicalExpression.CompareArguments(5u, right, op);
            Assert.True(cmp(ComparisonOperator.Equals, 5) && !cmp(ComparisonOperator.Equals, 6));
            Assert.True(cmp(ComparisonOperator.Different, 6) && !cmp(ComparisonOperator.Different, 5));
            Assert.True(cmp(ComparisonOperator.LessThan, 6) && !cmp(ComparisonOperator.LessThan, 5));
            Assert.True(cmp(ComparisonOperator.LessThanOrEqual, 5) && !cmp(ComparisonOperator.LessThanOrEqual, 4));
            Assert.True(cmp(ComparisonOperator.GreaterThan, 4) && !cmp(ComparisonOperator.GreaterThan, 5));
            Assert.True(cmp(ComparisonOperator.GreaterThanOrEqual, 5) && !cmp(ComparisonOperator.GreaterThanOrEqual, 6));
            // Arguments of different types do not compare equal, even when their text agrees.
            Assert.False(XmlElementDescriptor_LogicalExpression.CompareArguments(5u, "5", ComparisonOperator.Equals));

            Func<uint, XmlElementDescriptor_LogicalExpression> leaf = right => new XmlElementDescriptor_LogicalExpression
            { ComparisonOperator = ComparisonOperator.Equals, ArgTypeDescription = ValueTypeDescription.UnsignedInteger, ArgumentLeft = 1u, ArgumentRight = right };
            // An Or expression is false while its only inner expression (1 == 2) is false, and
            // becomes true once 1 == 1 is added.
            XmlElementDescriptor_LogicalExpression or = new XmlElementDescriptor_LogicalExpression { LogicalOperator = LogicalOperator.Or };
            or.InnerExpressions.Add(leaf(2));
            Assert.False(or.GetResult());
            or.InnerExpressions.Add(leaf(1));
            Assert.True(or.GetResult());
        }

        [Fact]
        public void LiteralReplacesLinkedArgument()
        {
            XmlElementDescriptor_LogicalExpression condition = new XmlElementDescriptor_LogicalExpression
            { ArgTypeDescription = ValueTypeDescription.UnsignedInteger, ArgumentLeftValueDescription = "§var_sys.LIMIT" };
            // The left argument is linked to a system variable whose getter yields 9, so reading
            // it returns the variable's value.
            condition.LinkToParameters(new SystemVariableList(new IValueContainer[] { new SystemVariable<uint>("LIMIT", null, () => 9u) }), true);
            Assert.Equal(9u, condition.ArgumentLeft);

            // Assigning a literal description drops the link; the argument now reads 3, not 9.
            condition.ArgumentLeftValueDescription = "3";
            Assert.Equal(3u, condition.ArgumentLeft);
        }

        [Fact]
        public void ValuesReadTheSameInEveryCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("he-IL"); // its plus sign is not a plain "+"
            try
            {
                XmlElementDescriptor_LogicalExpression condition = new XmlElementDescriptor_LogicalExpression
                { ArgTypeDescription = ValueTypeDescription.UnsignedInteger, ArgumentLeftValueDescription = "+5" };
                XmlElementDescriptor_Action action = new XmlElementDescriptor_Action { RegisterAddressValueDescription = "+5" };
                // Both a condition argument and an action's register address parse "+5" as 5 under
                // a culture with a different plus sign.
                Assert.Equal(5u, condition.ArgumentLeft);
                Assert.Equal(5u, action.RegisterAddress);
            }
            finally
            {
                // Restored in finally, so the culture change cannot reach later tests on this
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
