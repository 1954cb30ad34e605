namespace XmlUIComponents
{
    partial class XmlUIComponent_Control_StatusListUT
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
            this.label_Status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Status.Name = "label_Status";
            this.label_Status.TabIndex = 0;
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // XmlUIComponent_Control_StatusListUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Status);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UIComponent_Control_StatusListUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Status;
    }
}
