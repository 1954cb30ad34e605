namespace XmlUIComponents
{
    partial class XmlUIComponent_Control_ButtonUT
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
            this.button_Set = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Set
            // 
            this.button_Set.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Set.Name = "button_Set";
            this.button_Set.TabIndex = 0;
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.button_Set_Click);
            // 
            // XmlUIComponent_Control_ButtonUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Set);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UIComponent_Control_ButtonUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_Set;
    }
}
