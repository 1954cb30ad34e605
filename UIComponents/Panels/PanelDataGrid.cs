using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using drameNia.Data;

namespace UIComponents.Panels {
    /// <summary>
    /// Grid of the lines sent to and received from the device, and a command line whose text is
    /// handed to DataSender. Lines may come from any thread; they are shown on the panel's thread.
    /// </summary>
    public partial class PanelDataGrid : UserControl {
        /// <summary>
        /// Saved panel state: the command line history, newest first.
        /// </summary>
        public class PanelDataGridSettings {
            [XmlElement("Command")]
            public List<string> CommandLineHistory = new List<string>();
        }

        private readonly BindingList<DataLogEntry> fLines = new BindingList<DataLogEntry>();
        private readonly Queue<DataLogEntry> fPendingLines = new Queue<DataLogEntry>();

        /// <summary>
        /// Most lines the grid keeps; the oldest go first.
        /// </summary>
        public ushort MaxLineCount { get; set; }
        /// <summary>
        /// Most commands the command line history keeps.
        /// </summary>
        public ushort CommandLineHistoryMaxLength { get; set; }

        /// <summary>
        /// Receives each command entered on the command line; without it the command is dropped.
        /// </summary>
        public DataSendRoutine DataSender;

        public PanelDataGridSettings Settings {
            get { return new PanelDataGridSettings() { CommandLineHistory = comboBox_CommandLine.Items.Cast<string>().ToList() }; }
            set {
                comboBox_CommandLine.Items.Clear();
                if(value != null)
                    comboBox_CommandLine.Items.AddRange( value.CommandLineHistory.Take( CommandLineHistoryMaxLength ).ToArray() );
            }
        }

        public PanelDataGrid() {
            MaxLineCount = 5000;
            CommandLineHistoryMaxLength = 10;
            InitializeComponent();
            dataGridView_Lines.DataSource = fLines;
        }

        /// <summary>
        /// Adds a line to the grid; matches LogEntryReceiveHandler.
        /// </summary>
        public void AddLogEntry( DataLogEntry entry ) {
            lock(fPendingLines) {
                fPendingLines.Enqueue( entry );
            }
            // Without a handle the line waits until OnHandleCreated shows it.
            if(IsHandleCreated)
                BeginInvoke( new MethodInvoker( ShowPendingLines ) );
        }

        protected override void OnHandleCreated( EventArgs e ) {
            base.OnHandleCreated( e );
            ShowPendingLines();
        }

        private void ShowPendingLines() {
            lock(fPendingLines) {
                if(fPendingLines.Count == 0) return;
                while(fPendingLines.Count > 0)
                    fLines.Add( fPendingLines.Dequeue() );
            }
            while(fLines.Count > MaxLineCount)
                fLines.RemoveAt( 0 );
            if(dataGridView_Lines.RowCount > 0)
                dataGridView_Lines.FirstDisplayedScrollingRowIndex = dataGridView_Lines.RowCount - 1;
        }

        /// <summary>
        /// The command goes to the top of the history (once) before it is sent.
        /// </summary>
        private void SendCommandLine() {
            string command = comboBox_CommandLine.Text;
            if(command.Length == 0) return;

            comboBox_CommandLine.Items.Remove( command );
            comboBox_CommandLine.Items.Insert( 0, command );
            while(comboBox_CommandLine.Items.Count > CommandLineHistoryMaxLength)
                comboBox_CommandLine.Items.RemoveAt( comboBox_CommandLine.Items.Count - 1 );
            comboBox_CommandLine.Text = string.Empty;

            if(DataSender != null)
                DataSender( command );
        }

        private void button_Send_Click( object sender, EventArgs e ) {
            SendCommandLine();
        }

        private void comboBox_CommandLine_KeyDown( object sender, KeyEventArgs e ) {
            if(e.KeyCode == Keys.Enter) {
                SendCommandLine();
                e.SuppressKeyPress = true;
            }
        }
    }
}
