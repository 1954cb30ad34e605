namespace UIComponents.Panels {
    partial class PanelEventLog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.listBox_Events = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox_Events
            // 
            this.listBox_Events.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Events.HorizontalScrollbar = true;
            this.listBox_Events.IntegralHeight = false;
            this.listBox_Events.Location = new System.Drawing.Point(0, 0);
            this.listBox_Events.Name = "listBox_Events";
            this.listBox_Events.Size = new System.Drawing.Size(300, 150);
            this.listBox_Events.TabIndex = 0;
            // 
            // PanelEventLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox_Events);
            this.Name = "PanelEventLog";
            this.Size = new System.Drawing.Size(300, 150);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_Events;
    }
}
