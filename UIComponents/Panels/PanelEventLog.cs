using System;
using System.Collections.Generic;
using System.Windows.Forms;
using drameNia.Data;

namespace UIComponents.Panels {
    /// <summary>
    /// List of logged events. Entries may come from any thread: they are stored at once and shown
    /// on the panel's own thread.
    /// </summary>
    public partial class PanelEventLog : UserControl, IEventLog {
        private readonly List<EventLogEntry> fEntries = new List<EventLogEntry>();
        /// <summary>
        /// Number of stored entries already in the list box.
        /// </summary>
        private int fShownCount = 0;

        public PanelEventLog() {
            InitializeComponent();
        }

        #region IEventLog Members

        public IEnumerable<EventLogEntry> EventsList {
            get { lock(fEntries) { return fEntries.ToArray(); } }
        }

        public void AddEntry( EventLogEntry entry ) {
            lock(fEntries) {
                fEntries.Add( entry );
            }
            // Without a handle the entry waits until OnHandleCreated shows it.
            if(IsHandleCreated)
                BeginInvoke( new MethodInvoker( ShowNewEntries ) );
        }

        public void Clear() {
            lock(fEntries) {
                fEntries.Clear();
                fShownCount = 0;
            }
            listBox_Events.Items.Clear();
        }

        #endregion

        protected override void OnHandleCreated( EventArgs e ) {
            base.OnHandleCreated( e );
            ShowNewEntries();
        }

        private void ShowNewEntries() {
            lock(fEntries) {
                if(fShownCount >= fEntries.Count) return;

                listBox_Events.BeginUpdate();
                for(; fShownCount < fEntries.Count; fShownCount++)
                    listBox_Events.Items.Add( fEntries[fShownCount] );
                listBox_Events.EndUpdate();
            }
            // Keep the newest entry in view.
            listBox_Events.TopIndex = listBox_Events.Items.Count - 1;
        }
    }
}
