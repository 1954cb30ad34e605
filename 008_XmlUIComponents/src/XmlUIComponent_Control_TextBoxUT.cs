namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block edit box with a Set button that sends the text in the input's value type; text
    /// that does not convert is not sent.
    /// </summary>
    public class XmlUIComponent_Control_TextBoxUT : XmlUIComponent
    {
        private TableLayoutPanel tableLayoutPanel_Controls;
        private TextBox textBox_Control_W;
        private Button button_Set;

        public XmlUIComponent_Control_TextBoxUT()
            : base()
        {
            this.InitializeComponent();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            if (IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Control element = content as XmlElementDescriptor_Control;
                this.Caption = "";
                this.Hint = element.Hint;
            }
            base.AddContent(content);
        }

        protected override void OnUserValueChange(object value)
        {
            textBox_Control_W.Text = value == null ? string.Empty : value.ToString();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            IValueControl textValues = (ElementDescriptor as XmlElementDescriptor_Control).ValueAccess;
            object value;

            try
            {
                value = Convert.ChangeType(textBox_Control_W.Text, textValues.ValueType);
            }
            catch (Exception)
            {
                return;
            }

            ValueSet(value);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_Control_W = new System.Windows.Forms.TextBox();
            this.button_Set = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel_Controls.ColumnCount = 2;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel_Controls.Controls.Add(this.textBox_Control_W, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Set, 1, 0);
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(363, 27);
            // 
            // textBox_Control_W
            // 
            this.textBox_Control_W.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Control_W.Name = "textBox_Control_W";
            this.textBox_Control_W.TabIndex = 0;
            // 
            // button_Set
            // 
            this.button_Set.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.button_Set.Margin = new Padding(0);
            this.button_Set.Name = "button_Set";
            this.button_Set.TabIndex = 1;
            this.button_Set.Text = "Set";
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // XmlUIComponent_Control_TextBoxUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_TextBoxUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
