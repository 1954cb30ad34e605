namespace XmlUIComponents
{
    partial class Panel_DataControl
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
            this.tableLayoutPanel_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Equal = new System.Windows.Forms.Button();
            this.button_Init = new System.Windows.Forms.Button();
            this.button_Send = new System.Windows.Forms.Button();
            this.button_Update = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Buttons
            // 
            this.tableLayoutPanel_Buttons.ColumnCount = 5;
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Read, 0, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Equal, 1, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Init, 2, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Send, 3, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Update, 4, 0);
            this.tableLayoutPanel_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Buttons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Buttons.Name = "tableLayoutPanel_Buttons";
            this.tableLayoutPanel_Buttons.RowCount = 1;
            this.tableLayoutPanel_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // button_Read
            // 
            this.button_Read.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Read.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Read.Margin = new System.Windows.Forms.Padding(0);
            this.button_Read.Name = "button_Read";
            this.button_Read.Padding = new System.Windows.Forms.Padding(0);
            this.button_Read.TabIndex = 0;
            this.button_Read.Text = "R";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.Query);
            // 
            // button_Equal
            // 
            this.button_Equal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Equal.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Equal.Margin = new System.Windows.Forms.Padding(0);
            this.button_Equal.Name = "button_Equal";
            this.button_Equal.Padding = new System.Windows.Forms.Padding(0);
            this.button_Equal.TabIndex = 1;
            this.button_Equal.Text = "=";
            this.button_Equal.UseVisualStyleBackColor = true;
            this.button_Equal.Click += new System.EventHandler(this.Equal);
            // 
            // button_Init
            // 
            this.button_Init.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Init.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Init.Margin = new System.Windows.Forms.Padding(0);
            this.button_Init.Name = "button_Init";
            this.button_Init.Padding = new System.Windows.Forms.Padding(0);
            this.button_Init.TabIndex = 2;
            this.button_Init.Text = "I";
            this.button_Init.UseVisualStyleBackColor = true;
            this.button_Init.Click += new System.EventHandler(this.SetInitial);
            // 
            // button_Send
            // 
            this.button_Send.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Send.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Send.Margin = new System.Windows.Forms.Padding(0);
            this.button_Send.Name = "button_Send";
            this.button_Send.Padding = new System.Windows.Forms.Padding(0);
            this.button_Send.TabIndex = 3;
            this.button_Send.Text = "S";
            this.button_Send.UseVisualStyleBackColor = true;
            this.button_Send.Click += new System.EventHandler(this.Set);
            // 
            // button_Update
            // 
            this.button_Update.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Update.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Update.Margin = new System.Windows.Forms.Padding(0);
            this.button_Update.Name = "button_Update";
            this.button_Update.Padding = new System.Windows.Forms.Padding(0);
            this.button_Update.TabIndex = 4;
            this.button_Update.Text = "U";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.Update);
            // 
            // Panel_DataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel_Buttons);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Panel_DataControl";
            this.Size = new System.Drawing.Size(100, 20);
            this.tableLayoutPanel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Buttons;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.Button button_Equal;
        private System.Windows.Forms.Button button_Init;
        private System.Windows.Forms.Button button_Send;
        private System.Windows.Forms.Button button_Update;
    }
}
