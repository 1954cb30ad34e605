using System;
using System.Windows.Forms;
using drameNia.SequenceControl;

namespace XmlUIComponents
{
    /// <summary>
    /// Buttons that drive the sequence controller: start, pause/resume, stop, previous item, next
    /// item and reset. Without a controller the buttons do nothing.
    /// </summary>
    public partial class Panel_SequenceControl : UserControl
    {
        public ISequenceController SequenceController { get; set; }

        public Panel_SequenceControl()
        {
            // InitializeComponent sets AutoScaleMode.Inherit: the panel is scaled with the control
            // that hosts it, so its anchors keep their distances.
            InitializeComponent();
        }

        #region Events

        private void button_Start_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Start();
        }

        private void button_Pause_Click(object sender, EventArgs e)
        {
            // One button for both: a paused sequence resumes, any other is paused.
            if (SequenceController != null)
                SequenceController.Pause(SequenceController.Status.Flag != SequenceControllerStates.Paused);
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Stop();
        }

        private void button_Previous_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Previous();
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Next();
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Reset();
        }

        #endregion
    }
}
