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
    public class Panel_BlockLabel : XmlUIComponent
    {
        private Button button_MinimizeMaximize;
        private CheckBox checkBox_Select;
        private Label label_Caption;
        private TextBox textBox_UserLabel;
        private Panel_DataControl panelDataControl_Global;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.button_MinimizeMaximize = new System.Windows.Forms.Button();
            this.checkBox_Select = new System.Windows.Forms.CheckBox();
            this.label_Caption = new System.Windows.Forms.Label();
            this.textBox_UserLabel = new System.Windows.Forms.TextBox();
            this.panelDataControl_Global = new XmlUIComponents.Panel_DataControl();
            this.SuspendLayout();
            // 
            // button_MinimizeMaximize
            // 
            this.button_MinimizeMaximize.Location = new System.Drawing.Point(2, 2);
            this.button_MinimizeMaximize.Margin = new System.Windows.Forms.Padding(0);
            this.button_MinimizeMaximize.Name = "button_MinimizeMaximize";
            this.button_MinimizeMaximize.Size = new System.Drawing.Size(21, 21);
            this.button_MinimizeMaximize.TabIndex = 0;
            this.button_MinimizeMaximize.Text = "-";
            this.button_MinimizeMaximize.UseVisualStyleBackColor = true;
            this.button_MinimizeMaximize.Click += new System.EventHandler(this.button_MinimizeMaximize_Click);
            // 
            // checkBox_Select
            // 
            this.checkBox_Select.Location = new System.Drawing.Point(29, 5);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new System.Drawing.Size(15, 15);
            this.checkBox_Select.TabIndex = 1;
            this.checkBox_Select.UseVisualStyleBackColor = true;
            this.checkBox_Select.Visible = false;
            this.checkBox_Select.CheckedChanged += new System.EventHandler(this.checkBox_Select_CheckedChanged);
            // 
            // label_Caption
            // 
            this.label_Caption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Caption.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.label_Caption.Location = new System.Drawing.Point(50, 2);
            this.label_Caption.Name = "label_Caption";
            this.label_Caption.Size = new System.Drawing.Size(495, 21);
            this.label_Caption.TabIndex = 2;
            this.label_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_Caption.Click += new System.EventHandler(this.label_Caption_Click);
            this.label_Caption.DoubleClick += new System.EventHandler(this.label_Caption_DoubleClick);
            // 
            // textBox_UserLabel
            // 
            this.textBox_UserLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_UserLabel.Location = new System.Drawing.Point(50, 2);
            this.textBox_UserLabel.Name = "textBox_UserLabel";
            this.textBox_UserLabel.Size = new System.Drawing.Size(495, 20);
            this.textBox_UserLabel.TabIndex = 3;
            this.textBox_UserLabel.Visible = false;
            this.textBox_UserLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_UserLabel_KeyDown);
            this.textBox_UserLabel.Leave += new System.EventHandler(this.textBox_UserLabel_Leave);
            // 
            // panelDataControl_Global
            // 
            this.panelDataControl_Global.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDataControl_Global.Location = new System.Drawing.Point(552, 2);
            this.panelDataControl_Global.Name = "panelDataControl_Global";
            this.panelDataControl_Global.Size = new System.Drawing.Size(100, 20);
            this.panelDataControl_Global.TabIndex = 4;
            // 
            // Panel_BlockLabel
            // 
            // Scaled with the control that hosts it, so its anchors keep their distances.
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.button_MinimizeMaximize);
            this.Controls.Add(this.checkBox_Select);
            this.Controls.Add(this.textBox_UserLabel);
            this.Controls.Add(this.label_Caption);
            this.Controls.Add(this.panelDataControl_Global);
            this.Name = "Panel_BlockLabel";
            this.Size = new System.Drawing.Size(657, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
