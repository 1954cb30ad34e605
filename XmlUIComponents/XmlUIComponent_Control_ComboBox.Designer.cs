namespace XmlUIComponents
{
    partial class XmlUIComponent_Control_ComboBox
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
            this.comboBox_Control_R = new System.Windows.Forms.ComboBox();
            this.button_Equal = new System.Windows.Forms.Button();
            this.button_Init = new System.Windows.Forms.Button();
            this.comboBox_Control_W = new System.Windows.Forms.ComboBox();
            this.button_Send = new System.Windows.Forms.Button();
            this.button_Update = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Controls.ColumnCount = 7;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Read, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.comboBox_Control_R, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Equal, 2, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Init, 3, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.comboBox_Control_W, 4, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Send, 5, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Update, 6, 0);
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
            // comboBox_Control_R
            // 
            this.comboBox_Control_R.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Control_R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Control_R.Enabled = false;
            this.comboBox_Control_R.Name = "comboBox_Control_R";
            this.comboBox_Control_R.TabIndex = 1;
            // 
            // button_Equal
            // 
            this.button_Equal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Equal.Name = "button_Equal";
            this.button_Equal.Size = new System.Drawing.Size(20, 21);
            this.button_Equal.TabIndex = 2;
            this.button_Equal.Text = "=";
            this.button_Equal.UseVisualStyleBackColor = true;
            this.button_Equal.Click += new System.EventHandler(this.Equal);
            // 
            // button_Init
            // 
            this.button_Init.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Init.Name = "button_Init";
            this.button_Init.Size = new System.Drawing.Size(20, 21);
            this.button_Init.TabIndex = 3;
            this.button_Init.Text = "I";
            this.button_Init.UseVisualStyleBackColor = true;
            this.button_Init.Click += new System.EventHandler(this.SetInitial);
            // 
            // comboBox_Control_W
            // 
            this.comboBox_Control_W.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Control_W.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Control_W.Name = "comboBox_Control_W";
            this.comboBox_Control_W.TabIndex = 4;
            this.comboBox_Control_W.SelectedIndexChanged += new System.EventHandler(this.ChangeUserValue);
            // 
            // button_Send
            // 
            this.button_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Send.Name = "button_Send";
            this.button_Send.Size = new System.Drawing.Size(20, 21);
            this.button_Send.TabIndex = 5;
            this.button_Send.Text = "S";
            this.button_Send.UseVisualStyleBackColor = true;
            this.button_Send.Click += new System.EventHandler(this.Set);
            // 
            // button_Update
            // 
            this.button_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(20, 21);
            this.button_Update.TabIndex = 6;
            this.button_Update.Text = "U";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Visible = false;
            this.button_Update.Click += new System.EventHandler(this.Update);
            // 
            // XmlUIComponent_Control_ComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UIComponent_Control_ComboBox";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Controls;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.ComboBox comboBox_Control_R;
        private System.Windows.Forms.Button button_Equal;
        private System.Windows.Forms.Button button_Init;
        private System.Windows.Forms.ComboBox comboBox_Control_W;
        private System.Windows.Forms.Button button_Send;
        private System.Windows.Forms.Button button_Update;
    }
}
