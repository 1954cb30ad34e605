using System;
using System.Drawing;
using System.Windows.Forms;

namespace XmlUIComponents
{
    /// <summary>
    /// Header bar of a block: minimize/maximize button, select checkbox, caption and the block's
    /// own global data command panel. A double click on the caption edits the user label; Enter or
    /// leaving the box accepts it and raises UserLabelChange, Escape drops it.
    /// </summary>
    public partial class Panel_BlockLabel : XmlUIComponent
    {
        public event EventHandler UserLabelChange;

        public string UserLabel { get; set; }

        public override string Caption
        {
            get { return label_Caption.Text; }
            set { label_Caption.Text = value; }
        }

        /// <summary>
        /// The block's inputs attach to this panel, and it attaches to the container's panel.
        /// </summary>
        public Panel_DataControl PanelGlobalControl_Controls
        {
            get { return panelDataControl_Global; }
        }

        public Panel_BlockLabel()
        {
            // InitializeComponent sets AutoScaleMode.Inherit: the panel is scaled with the control
            // that hosts it, so its anchors keep their distances.
            InitializeComponent();
        }

        #region UIComponent methods

        protected override void SetMinimizeState(bool minimized)
        {
            base.SetMinimizeState(minimized);

            button_MinimizeMaximize.Text = minimized ? "+" : "-";
        }

        protected override void SetSelectedState(bool value)
        {
            base.SetSelectedState(value);

            // Shows the resolved state, so a click that did not take effect is undone.
            checkBox_Select.Checked = fSelected;
        }

        protected override void SetSelectableState(bool value)
        {
            base.SetSelectableState(value);

            checkBox_Select.Visible = value;
        }

        protected override void SetHighlightState(bool enable)
        {
            base.SetHighlightState(enable);

            this.BackColor = enable ? Color.FromKnownColor(KnownColor.ControlDark) : Color.FromKnownColor(KnownColor.Control);
        }

        #endregion

        #region Events

        private void button_MinimizeMaximize_Click(object sender, EventArgs e)
        {
            Minimized = !Minimized;
        }

        private void checkBox_Select_CheckedChanged(object sender, EventArgs e)
        {
            Selected = checkBox_Select.Checked;
        }

        private void label_Caption_Click(object sender, EventArgs e)
        {
            // A click on the caption counts as a click on the header.
            InvokeOnClick(this, e);
        }

        private void label_Caption_DoubleClick(object sender, EventArgs e)
        {
            textBox_UserLabel.Text = Caption;
            textBox_UserLabel.Visible = true;
            textBox_UserLabel.BringToFront();
            textBox_UserLabel.Focus();
        }

        private void textBox_UserLabel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                EndUserLabelEdit(e.KeyCode == Keys.Enter);
        }

        private void textBox_UserLabel_Leave(object sender, EventArgs e)
        {
            EndUserLabelEdit(true);
        }

        private void EndUserLabelEdit(bool accept)
        {
            // Hiding the box moves the focus and raises Leave, which must not end the edit twice.
            if (!textBox_UserLabel.Visible)
                return;

            textBox_UserLabel.Visible = false;

            if (accept)
            {
                UserLabel = textBox_UserLabel.Text;

                if (UserLabelChange != null)
                    UserLabelChange(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
