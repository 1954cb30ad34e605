namespace XmlUIComponents
{
    partial class Panel_SequenceControl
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
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Pause = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_Previous = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Buttons
            // 
            this.tableLayoutPanel_Buttons.ColumnCount = 6;
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.666666F));
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Start, 0, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Pause, 1, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Stop, 2, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Previous, 3, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Next, 4, 0);
            this.tableLayoutPanel_Buttons.Controls.Add(this.button_Reset, 5, 0);
            this.tableLayoutPanel_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Buttons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Buttons.Name = "tableLayoutPanel_Buttons";
            this.tableLayoutPanel_Buttons.RowCount = 1;
            this.tableLayoutPanel_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // button_Start
            // 
            this.button_Start.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Start.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Start.Margin = new System.Windows.Forms.Padding(0);
            this.button_Start.Name = "button_Start";
            this.button_Start.Padding = new System.Windows.Forms.Padding(0);
            this.button_Start.TabIndex = 0;
            this.button_Start.Text = ">";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Pause
            // 
            this.button_Pause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Pause.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Pause.Margin = new System.Windows.Forms.Padding(0);
            this.button_Pause.Name = "button_Pause";
            this.button_Pause.Padding = new System.Windows.Forms.Padding(0);
            this.button_Pause.TabIndex = 1;
            this.button_Pause.Text = "||";
            this.button_Pause.UseVisualStyleBackColor = true;
            this.button_Pause.Click += new System.EventHandler(this.button_Pause_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Stop.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Stop.Margin = new System.Windows.Forms.Padding(0);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Padding = new System.Windows.Forms.Padding(0);
            this.button_Stop.TabIndex = 2;
            this.button_Stop.Text = "[]";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Previous
            // 
            this.button_Previous.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Previous.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Previous.Margin = new System.Windows.Forms.Padding(0);
            this.button_Previous.Name = "button_Previous";
            this.button_Previous.Padding = new System.Windows.Forms.Padding(0);
            this.button_Previous.TabIndex = 3;
            this.button_Previous.Text = "<";
            this.button_Previous.UseVisualStyleBackColor = true;
            this.button_Previous.Click += new System.EventHandler(this.button_Previous_Click);
            // 
            // button_Next
            // 
            this.button_Next.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Next.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Next.Margin = new System.Windows.Forms.Padding(0);
            this.button_Next.Name = "button_Next";
            this.button_Next.Padding = new System.Windows.Forms.Padding(0);
            this.button_Next.TabIndex = 4;
            this.button_Next.Text = ">|";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Reset
            // 
            this.button_Reset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Reset.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            this.button_Reset.Margin = new System.Windows.Forms.Padding(0);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Padding = new System.Windows.Forms.Padding(0);
            this.button_Reset.TabIndex = 5;
            this.button_Reset.Text = "|<";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // Panel_SequenceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel_Buttons);
            this.Name = "Panel_SequenceControl";
            this.Size = new System.Drawing.Size(100, 20);
            this.tableLayoutPanel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Buttons;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Pause;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_Previous;
        private System.Windows.Forms.Button button_Next;
        private System.Windows.Forms.Button button_Reset;
    }
}
