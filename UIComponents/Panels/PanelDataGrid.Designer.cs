namespace UIComponents.Panels {
    partial class PanelDataGrid {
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
            this.dataGridView_Lines = new System.Windows.Forms.DataGridView();
            this.comboBox_CommandLine = new System.Windows.Forms.ComboBox();
            this.button_Send = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lines)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_Lines
            // 
            this.dataGridView_Lines.AllowUserToAddRows = false;
            this.dataGridView_Lines.AllowUserToDeleteRows = false;
            this.dataGridView_Lines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Lines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Lines.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Lines.Name = "dataGridView_Lines";
            this.dataGridView_Lines.ReadOnly = true;
            this.dataGridView_Lines.RowHeadersVisible = false;
            this.dataGridView_Lines.Size = new System.Drawing.Size(250, 223);
            this.dataGridView_Lines.TabIndex = 0;
            // 
            // comboBox_CommandLine
            // 
            this.comboBox_CommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_CommandLine.Location = new System.Drawing.Point(0, 228);
            this.comboBox_CommandLine.Name = "comboBox_CommandLine";
            this.comboBox_CommandLine.Size = new System.Drawing.Size(190, 21);
            this.comboBox_CommandLine.TabIndex = 1;
            this.comboBox_CommandLine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_CommandLine_KeyDown);
            // 
            // button_Send
            // 
            this.button_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Send.Location = new System.Drawing.Point(195, 227);
            this.button_Send.Name = "button_Send";
            this.button_Send.Size = new System.Drawing.Size(55, 23);
            this.button_Send.TabIndex = 2;
            this.button_Send.Text = "Send";
            this.button_Send.UseVisualStyleBackColor = true;
            this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
            // 
            // PanelDataGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Send);
            this.Controls.Add(this.comboBox_CommandLine);
            this.Controls.Add(this.dataGridView_Lines);
            this.MinimumSize = new System.Drawing.Size(250, 250);
            this.Name = "PanelDataGrid";
            this.Size = new System.Drawing.Size(250, 250);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lines)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_Lines;
        private System.Windows.Forms.ComboBox comboBox_CommandLine;
        private System.Windows.Forms.Button button_Send;
    }
}
