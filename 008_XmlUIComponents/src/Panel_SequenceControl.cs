using System;
using System.Windows.Forms;
using drameNia.SequenceControl;

namespace XmlUIComponents
{
    /// <summary>
    /// Buttons that drive the sequence controller: start, pause/resume, stop, previous item, next
    /// item and reset. Without a controller the buttons do nothing.
    /// </summary>
    public class Panel_SequenceControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanel_Buttons;
        private Button button_Start;
        private Button button_Pause;
        private Button button_Stop;
        private Button button_Previous;
        private Button button_Next;
        private Button button_Reset;

        public ISequenceController SequenceController { get; set; }

        public Panel_SequenceControl()
        {
            InitializeComponent();
        }

        #region Events

        private void button_Start_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Start();
        }

        private void button_Pause_Click(object sender, EventArgs e)
        {
            // One button for both: a paused sequence resumes, any other is paused.
            if (SequenceController != null)
                SequenceController.Pause(SequenceController.Status.Flag != SequenceControllerStates.Paused);
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Stop();
        }

        private void button_Previous_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Previous();
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Next();
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            if (SequenceController != null)
                SequenceController.Reset();
        }

        #endregion

        #region Component Designer generated code

        private Button NewButton(string name, string text, int index, EventHandler handler)
        {
            Button button = new Button();
            button.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            button.Dock = DockStyle.Fill;
            button.Margin = new Padding(0);
            button.Name = name;
            button.Padding = new Padding(0);
            button.TabIndex = index;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += handler;
            this.tableLayoutPanel_Buttons.Controls.Add(button, index, 0);
            return button;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Buttons: one equal column per button, so the buttons always fill the panel
            // 
            this.tableLayoutPanel_Buttons.ColumnCount = 6;
            for (int i = 0; i < 6; i++)
                this.tableLayoutPanel_Buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 6));
            this.tableLayoutPanel_Buttons.Dock = DockStyle.Fill;
            this.tableLayoutPanel_Buttons.Margin = new Padding(0);
            this.tableLayoutPanel_Buttons.Name = "tableLayoutPanel_Buttons";
            this.tableLayoutPanel_Buttons.RowCount = 1;
            this.tableLayoutPanel_Buttons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.button_Start = NewButton("button_Start", ">", 0, this.button_Start_Click);
            this.button_Pause = NewButton("button_Pause", "||", 1, this.button_Pause_Click);
            this.button_Stop = NewButton("button_Stop", "[]", 2, this.button_Stop_Click);
            this.button_Previous = NewButton("button_Previous", "<", 3, this.button_Previous_Click);
            this.button_Next = NewButton("button_Next", ">|", 4, this.button_Next_Click);
            this.button_Reset = NewButton("button_Reset", "|<", 5, this.button_Reset_Click);
            // 
            // Panel_SequenceControl
            // 
            // Scaled with the control that hosts it, so its anchors keep their distances.
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "Panel_SequenceControl";
            this.Size = new System.Drawing.Size(100, 20);
            this.Controls.Add(this.tableLayoutPanel_Buttons);
            this.tableLayoutPanel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
