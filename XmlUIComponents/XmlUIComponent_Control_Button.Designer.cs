namespace XmlUIComponents
{
    partial class XmlUIComponent_Control_Button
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
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.button_Read = new System.Windows.Forms.Button();
            this.textBox_Control_R = new System.Windows.Forms.TextBox();
            this.button_Control_W = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Controls.ColumnCount = 3;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Read, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.textBox_Control_R, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Control_W, 2, 0);
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(363, 27);
            // 
            // button_Read
            // 
            this.button_Read.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(20, 21);
            this.button_Read.TabIndex = 0;
            this.button_Read.Text = "R";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.Query);
            // 
            // textBox_Control_R
            // 
            this.textBox_Control_R.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Control_R.Name = "textBox_Control_R";
            this.textBox_Control_R.ReadOnly = true;
            this.textBox_Control_R.TabIndex = 1;
            // 
            // button_Control_W
            // 
            this.button_Control_W.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Control_W.Name = "button_Control_W";
            this.button_Control_W.TabIndex = 2;
            this.button_Control_W.UseVisualStyleBackColor = true;
            this.button_Control_W.Click += new System.EventHandler(this.button_Control_W_Click);
            // 
            // XmlUIComponent_Control_Button
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UIComponent_Control_Button";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Controls;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.TextBox textBox_Control_R;
        private System.Windows.Forms.Button button_Control_W;
    }
}
