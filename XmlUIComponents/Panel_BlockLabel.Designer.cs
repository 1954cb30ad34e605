namespace XmlUIComponents
{
    partial class Panel_BlockLabel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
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

        private System.Windows.Forms.Button button_MinimizeMaximize;
        private System.Windows.Forms.CheckBox checkBox_Select;
        private System.Windows.Forms.Label label_Caption;
        private System.Windows.Forms.TextBox textBox_UserLabel;
        private Panel_DataControl panelDataControl_Global;
    }
}
