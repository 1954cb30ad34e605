/*
 * Checks two panels through their private controls, reached by field name with reflection. The
 * filtered tree panel rebuilds its shown tree from TopNode whenever the filter text changes. The
 * data grid panel sends command lines through DataSender, keeps a capped newest-first history and
 * shows only the newest log rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using drameNia.Data;
using UIComponents.Panels;
using Xunit;

namespace Tests.App
{
    /// <summary>Rules of the panels the main window's tool windows hold.</summary>
    public class PanelTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// GetField returns null for a renamed field, so the test then fails with a null reference.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        [Fact]
        public void TreeFilter_KeepsMatchesWithTheirChildrenAndTheirParentsOnly()
        {
            TreeNode top = new TreeNode("Board", new[] {
                new TreeNode("Motor", new[] { new TreeNode("Speed"), new TreeNode("Enable") }),
                new TreeNode("Sensor", new[] { new TreeNode("Motor temp"), new TreeNode("Level") }) });
            top.Nodes[1].Nodes[1].Tag = "tag";
            PanelTreeviewFiltered panel = new PanelTreeviewFiltered { TopNode = top };
            TreeView tree = Get<TreeView>(panel, "treeView_Content");
            TextBox filter = Get<TextBox>(panel, "textBox_Filter");
            // Declared as null first so the lambda can call itself; it prints a node as
            // Text(children), e.g. Motor with Speed and Enable gives Motor(Speed,Enable).
            Func<TreeNode, string> show = null;
            show = n => n.Text + (n.Nodes.Count > 0 ? "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(show)) + ")" : "");

            // Matching ignores case: Motor and Motor temp match, Motor keeps both children, Sensor
            // stays only as the parent of Motor temp, and Level drops out.
            filter.Text = "MOTOR";
            Assert.Equal("Board(Motor(Speed,Enable),Sensor(Motor temp))", show(tree.Nodes[0]));
            filter.Text = "lev";
            Assert.Equal("Board(Sensor(Level))", show(tree.Nodes[0]));
            // The shown copy of Level still carries the Tag set on the source node.
            Assert.Equal("tag", tree.Nodes[0].Nodes[0].Nodes[0].Tag);
            filter.Text = "none";
            Assert.Empty(tree.Nodes);
            // Clearing the filter shows the whole tree again, and TopNode stays the same object
            // that was set.
            filter.Text = "";
            Assert.Equal("Board(Motor(Speed,Enable),Sensor(Motor temp,Level))", show(tree.Nodes[0]));
            Assert.Same(top, panel.TopNode);
        }

        [Fact]
        public void DataGrid_CommandHistoryAndLineLimit()
        {
            // The form is shown so the grid has window handles before entries arrive from another
            // thread.
            Form form = new Form();
            PanelDataGrid grid = new PanelDataGrid { CommandLineHistoryMaxLength = 3, MaxLineCount = 2 };
            form.Controls.Add(grid);
            form.Show();
            List<string> sent = new List<string>();
            grid.DataSender = sent.Add;
            ComboBox line = Get<ComboBox>(grid, "comboBox_CommandLine");
            Button send = Get<Button>(grid, "button_Send");
            // The empty command is not sent; the second a moves to the front, so the newest-first
            // list d,c,a,b is cut to three.
            foreach (string command in new[] { "a", "b", "", "a", "c", "d" })
            {
                line.Text = command;
                send.PerformClick();
            }
            Assert.Equal(new[] { "a", "b", "a", "c", "d" }, sent);
            Assert.Equal(new[] { "d", "c", "a" }, grid.Settings.CommandLineHistory);
            // History set from outside is cut to the same limit.
            grid.Settings = new PanelDataGrid.PanelDataGridSettings { CommandLineHistory = { "1", "2", "3", "4" } };
            Assert.Equal(new[] { "1", "2", "3" }, grid.Settings.CommandLineHistory);

            Thread worker = new Thread(() => { for (int i = 0; i < 3; i++) grid.AddLogEntry(new DataLogEntry(i, "tx" + i, "")); });
            worker.Start();
            worker.Join();
            // Entries added off the UI thread are shown after the loop runs; with MaxLineCount 2
            // only tx1 and tx2 remain.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
            DataGridView rows = Get<DataGridView>(grid, "dataGridView_Lines");
            Assert.Equal(new[] { "tx1", "tx2" }, rows.Rows.Cast<DataGridViewRow>().Select(r => ((DataLogEntry)r.DataBoundItem).Tx));
            form.Dispose();
        }
    }
}
