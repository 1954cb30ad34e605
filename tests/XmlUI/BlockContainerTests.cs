/*
 * UI tests for the block container, run against blocks loaded from blocks.xml and a fake socket.
 * xUnit makes a new instance of this class for each test. The constructor therefore shows a fresh
 * form, fills the container and drops the start-up queries, and Dispose stops any sequence
 * controller and disposes the form. Tests reach the container's inner controls by name, raise
 * their protected event handlers by reflection, and read the wire strings the socket recorded.
 * Sequence mode runs on a controller whose progress shows up later, so those checks pump the
 * message loop until a condition holds or five seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using drameNia.Data;
using drameNia.SequenceControl;
using XmlDescriptors;
using XmlUIComponents;
using Xunit;

namespace Tests.XmlUI
{
    public class BlockContainerTests : IDisposable
    {
        /// <summary>Records what the actions send and hands in received entries.</summary>
        class FakeSocket : IDataSocket
        {
            /// <summary>
            /// Every access locks Sent; Take copies and clears under one lock, so no entry is lost
            /// or read twice between the two steps.
            /// </summary>
            public readonly List<string> Sent = new List<string>();
            public event DataReceiveHandler OnDataReceive { add { } remove { } }
            public event VarsReceiveHandler OnVarReceive;
            /// <summary>
            /// Raw strings are ignored here; only entries from VarsSend and VarsQuery are recorded.
            /// </summary>
            public void DataSend(string data) { }
            public void DataReceive(string data) { }
            public void VarsSend(IVarsEntry var) { lock (Sent) Sent.Add(var.ToSetString()); }
            public void VarsQuery(IVarsEntry var) { lock (Sent) Sent.Add(var.ToQueryString()); }
            public string[] Take() { lock (Sent) { string[] s = Sent.ToArray(); Sent.Clear(); return s; } }

            /// <summary>
            /// Answers as the device does: an address entry, then a data entry whose value goes to
            /// that address.
            /// </summary>
            public void Receive(uint address, uint value)
            {
                OnVarReceive(new VarsEntry("ADBG", null, address));
                OnVarReceive(new VarsEntry("DDBG", null, value));
            }
        }

        readonly FakeSocket socket = new FakeSocket();
        readonly Form form = new Form { Width = 800, Height = 700 };
        readonly XmlUIComponent_BlockContainer container = new XmlUIComponent_BlockContainer { Dock = DockStyle.Fill };

        public BlockContainerTests()
        {
            // The form is shown so that handles exist and Visible reflects what is really on
            // screen, which several tests check.
            form.Controls.Add(container);
            form.Show();
            // The socket is set before the blocks are added.
            container.DataSocket = socket;
            container.AddContent(LoadBlocks());
            // Drops the queries that each block's Initialize sent, so each test sees only its own
            // traffic.
            socket.Take();
        }

        public void Dispose()
        {
            // Only tests that set a controller need it stopped, and it is stopped before the form
            // it drives is disposed.
            if (container.BlockSequenceController != null)
                container.BlockSequenceController.Stop();
            form.Dispose();
        }

        static string Dir([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        /// <summary>What the main window does with a dropped descriptor: a new instance of every
        /// leaf block, initialized on the data socket.</summary>
        XmlElementDescriptor_BlockList LoadBlocks()
        {
            XmlParser parser = new XmlParser();
            parser.LoadXmlFile(Path.Combine(Dir(), "blocks.xml"));
            parser.Descriptor.Assemble();
            XmlElementDescriptor_BlockList list = new XmlElementDescriptor_BlockList();
            // Each top-level node's tag is cast to a leaf, so blocks.xml must hold only leaves at
            // its top level.
            foreach (TreeNode node in parser.Descriptor.TreeView.Nodes)
            {
                XmlElementDescriptor_Block block = ((XmlElementDescriptor_Block_TreeStruct)node.Tag).GetNewBlockDescriptorInstance();
                block.Initialize(socket);
                list.Items.Add(block);
            }
            return list;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by control name and takes the first; if none is found,
            // First throws.
            return (T)parent.Controls.Find(name, true).First();
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Invokes a protected On* handler by reflection, standing in for a mouse or key event
            // that a test cannot produce directly.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static void WaitFor(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Pumps the message loop so timer ticks and posted updates run while waiting; the test
            // fails after five seconds.
            while (!condition())
            {
                Assert.True(sw.ElapsedMilliseconds < 5000, "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Block i of the container in display order; Desc gives the descriptor behind it.
        /// </summary>
        XmlUIComponent Block(int i) { return container.ChildControlsList[i]; }
        XmlElementDescriptor_Block Desc(int i) { return (XmlElementDescriptor_Block)Block(i).ElementDescriptor; }
        /// <summary>
        /// Each input component wraps its control as its first child.
        /// </summary>
        XmlUIComponent Control(int block, int input) { return Block(block).ChildControlsList[input].ChildControlsList[0]; }

        [Fact]
        public void ShowsBlocksWithHeaderAndControlsThatMinimizeRenameAndSelect()
        {
            // blocks.xml yields two plain blocks and one test block, the last built from UT
            // variants of the controls.
            Assert.Equal(new[] { typeof(XmlUIComponent_Block), typeof(XmlUIComponent_Block), typeof(XmlUIComponent_BlockUT) },
                container.ChildControlsList.Select(c => c.GetType()));
            // Input order of block 1, the indexes Control uses: 0 text box, 1 check box, 2 button,
            // 3 combo box.
            Assert.Equal(new[] { typeof(XmlUIComponent_Control_TextBox), typeof(XmlUIComponent_Control_CheckBox), typeof(XmlUIComponent_Control_Button), typeof(XmlUIComponent_Control_ComboBox) },
                Block(1).ChildControlsList.Select(i => i.ChildControlsList.Single().GetType()));
            // The test block's six controls; index 5 is the status list read later.
            Assert.Equal(new[] { typeof(XmlUIComponent_Control_TextBoxUT), typeof(XmlUIComponent_Control_CheckBoxUT), typeof(XmlUIComponent_Control_ButtonUT),
                typeof(XmlUIComponent_Control_ComboBoxUT), typeof(XmlUIComponent_Control_TrackBarUT), typeof(XmlUIComponent_Control_StatusListUT) },
                Block(2).ChildControlsList.Select(i => i.ChildControlsList.Single().GetType()));
            Assert.Equal(new[] { "Motor", "Motor", "Check" }, container.ChildControlsList.Select(b => b.Caption));

            // Minimize and maximize from the header button; the test block starts minimized.
            int full = Block(0).Height;
            Find<Button>(Block(0), "button_MinimizeMaximize").PerformClick();
            // Minimized, the block drops below a third of its height, to the same height as the
            // test block, which starts minimized.
            Assert.True(Block(0).Height < full / 3);
            Assert.Equal(Block(0).Height, Block(2).Height);
            // The second click restores the exact height.
            Find<Button>(Block(0), "button_MinimizeMaximize").PerformClick();
            Assert.Equal(full, Block(0).Height);

            // Rename by editing the caption: a new text becomes the user label, the default text clears it.
            Label caption = Find<Label>(Block(0), "label_Caption");
            TextBox edit = Find<TextBox>(Block(0), "textBox_UserLabel");
            // Double-clicking the caption opens the edit box; Enter commits the text.
            Raise(caption, "OnDoubleClick", EventArgs.Empty);
            edit.Text = "Left motor";
            Raise(edit, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("Left motor", Desc(0).Label);
            Assert.Equal("Left motor", caption.Text);
            Raise(caption, "OnDoubleClick", EventArgs.Empty);
            edit.Text = "Motor";
            Raise(edit, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            // Typing the block's default caption clears the label instead of storing a copy.
            Assert.Equal("", Desc(0).Label);

            // Deselecting locks the block and disables its controls; selecting unlocks it.
            CheckBox select = Find<CheckBox>(Block(0), "checkBox_Select");
            // In debug mode the select box is shown and starts checked.
            Assert.True(select.Visible && select.Checked);
            select.Checked = false;
            Assert.True(Desc(0).Locked);
            Assert.False(Control(0, 0).Enabled);
            select.Checked = true;
            Assert.False(Desc(0).Locked);
            Assert.True(Control(0, 0).Enabled);
        }

        [Fact]
        public void ABlocksSendTakesItsOwnInputs_AButtonOnlyWhenPressed_TheStatusShowsItsItem()
        {
            // A block's S sends the user values of its own inputs; a button is sent only when pressed.
            Find<ComboBox>(Control(1, 3), "comboBox_Control_W").SelectedIndex = 2;
            // The block's send button sits in its header panel.
            Find<Button>(Find<Panel_BlockLabel>(Block(1), "panelBlockLabel_Label"), "button_Send").PerformClick();
            // Text box, check box and combo box send their user values; the button at 18 is left
            // out.
            Assert.Equal(new[] { "16@0>", "17@0>", "19@2>" }, socket.Take());
            Find<Button>(Control(1, 2), "button_Control_W").PerformClick();
            // Pressing the button sends its value on its own.
            Assert.Equal(new[] { "18@1>" }, socket.Take());

            // The test block's status shows the item of the value read, in the item's colour.
            socket.Receive(37, 1);
            Label status = Find<Label>(Control(2, 5), "label_Status");
            Assert.Equal("Passed", status.Text);
            Assert.Equal(System.Drawing.Color.LimeGreen, status.BackColor);
        }

        [Fact]
        public void ClearedAndRefilledContainerHoldsOnlyTheNewBlocks()
        {
            // Clearing and refilling must leave exactly the three new blocks, none of them
            // disposed.
            container.ClearContent();
            container.AddContent(LoadBlocks());
            socket.Take();

            Assert.Equal(3, container.ChildControlsList.Count);
            Assert.DoesNotContain(container.ChildControlsList, c => c.IsDisposed);
            // Deselecting the whole container locks each block.
            container.Selected = false;
            Assert.True(Desc(0).Locked && Desc(1).Locked);
        }

        [Fact]
        public void ABlockBuiltOnALockedDescriptorShowsItsControlsDisabled()
        {
            // The descriptor is locked before a new block component is built for it, so the
            // component must take its starting state from the lock.
            Desc(1).Locked = true;
            XmlUIComponent_Block block = new XmlUIComponent_Block();
            form.Controls.Add(block);
            block.AddContent(Desc(1));
            Assert.False(block.ChildControlsList[0].ChildControlsList[0].Enabled);
        }

        [Fact]
        public void ValuesThatNoTypeOrItemFitsAreNeitherSentNorShown()
        {
            // No value type fits the text, so Send sends nothing and marks the box.
            TextBox edit = Find<TextBox>(Control(0, 0), "textBox_Control_W");
            edit.Text = "fast";
            Find<Button>(Control(0, 0), "button_Send").PerformClick();
            Assert.Empty(socket.Take());
            Assert.Equal(System.Drawing.Color.OrangeRed, edit.BackColor);

            // 9 fits no combo box item, so nothing is selected; at the status address, the label
            // falls back to the undefined item's text.
            socket.Receive(19, 9);
            Assert.Null(Find<ComboBox>(Control(0, 3), "comboBox_Control_R").SelectedItem);
            socket.Receive(37, 9);
            Assert.Equal(StatusLabelItem.Undefined.Text, Find<Label>(Control(2, 5), "label_Status").Text);
        }

        [Fact]
        public void AccessAndModeDecideWhatIsShownAndWhatAClickDoes()
        {
            // Write-only inputs show no read parts.
            Assert.True(Find<Button>(Control(0, 0), "button_Read").Visible && Find<TextBox>(Control(0, 0), "textBox_Control_R").Visible);
            Assert.False(Find<Button>(Control(0, 2), "button_Read").Visible || Find<TextBox>(Control(0, 2), "textBox_Control_R").Visible);
            Assert.True(Find<Button>(Control(0, 2), "button_Control_W").Visible);

            // A click in debug mode picks nothing.
            SequenceController controller = new SequenceController();
            container.BlockSequenceController = controller;
            Raise(Find<Label>(Block(1), "label_Caption"), "OnClick", EventArgs.Empty);
            Assert.Null(controller.Status.NextItem);
            Assert.False(Block(1).Highlight);

            // Sequence mode swaps the data buttons for the sequence buttons and hides the select boxes.
            Find<ComboBox>(container, "comboBox_Mode").SelectedItem = XmlUIComponent_BlockContainer.CBOX_ITEM_MODE_SEQUENCE;
            Assert.False(Find<Panel_DataControl>(container, "panelDataControl_Blocks").Visible);
            Assert.True(Find<Panel_SequenceControl>(container, "panelSequenceControl_Blocks").Visible);
            Assert.False(Find<CheckBox>(Block(0), "checkBox_Select").Visible);
        }

        [Fact]
        public void SequenceModeLocksTheBlocks_AClickedHeaderIsTheNextToRun()
        {
            SequenceController controller = new SequenceController { Timestep = 20 };
            container.BlockSequenceController = controller;
            ComboBox mode = Find<ComboBox>(container, "comboBox_Mode");
            mode.SelectedItem = XmlUIComponent_BlockContainer.CBOX_ITEM_MODE_SEQUENCE;

            // Entering sequence mode hands the descriptors to the controller in display order and
            // locks all of them.
            Assert.Equal(new IItemControl[] { Desc(0), Desc(1), Desc(2) }, controller.ItemList);
            Assert.True(Desc(0).Locked && Desc(1).Locked && Desc(2).Locked);
            // The first block's highlight appears only once the controller runs, so the test waits
            // for it.
            WaitFor(() => Block(0).Highlight);

            // A click on a block's header makes it the next one; the run starts there and holds the mode.
            Raise(Find<Label>(Block(1), "label_Caption"), "OnClick", EventArgs.Empty);
            // The clicked block becomes the next item and takes the highlight from block 0.
            Assert.Same(Desc(1), controller.Status.NextItem);
            Assert.True(Block(1).Highlight);
            Assert.False(Block(0).Highlight);
            // The run starts from the chosen block and disables the mode box; both show up
            // asynchronously.
            Find<Button>(Find<Panel_SequenceControl>(container, "panelSequenceControl_Blocks"), "button_Start").PerformClick();
            WaitFor(() => controller.Status.CurrentItem == Desc(1) && !mode.Enabled);
        }

        [Fact]
        public void BackInDebugModeNoBlockStaysHighlighted()
        {
            container.BlockSequenceController = new SequenceController();
            ComboBox mode = Find<ComboBox>(container, "comboBox_Mode");
            mode.SelectedItem = XmlUIComponent_BlockContainer.CBOX_ITEM_MODE_SEQUENCE;
            // Waits until sequence mode has highlighted the first block.
            WaitFor(() => Block(0).Highlight);

            // Back in debug mode, every highlight is cleared at once, with no wait.
            mode.SelectedItem = XmlUIComponent_BlockContainer.CBOX_ITEM_MODE_DEBUG;
            Assert.DoesNotContain(container.ChildControlsList, b => b.Highlight);
        }
    }
}
