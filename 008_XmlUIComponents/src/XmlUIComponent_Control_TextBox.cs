namespace XmlUIComponents
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XmlDescriptors;
    using XmlDefinitions = XmlDescriptors.XmlDefinitions;

    /// <summary>
    /// Edit control: read-back box and user box with the R, =, I, S and U buttons, laid out and
    /// shown by access as in XmlUIComponent_Control_CheckBox. The user text is converted to the
    /// input's value type when the box is left or S is pressed; text that does not convert is
    /// neither kept nor sent, and a user text that differs from the read-back text is flagged.
    /// </summary>
    public class XmlUIComponent_Control_TextBox : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
        private TableLayoutPanel tableLayoutPanel_Controls;
        private Button button_Read;
        private TextBox textBox_Control_R;
        private Button button_Equal;
        private Button button_Init;
        private TextBox textBox_Control_W;
        private Button button_Send;
        private Button button_Update;

        public XmlUIComponent_Control_TextBox()
            : base()
        {
            this.InitializeComponent();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            if (IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Control element = content as XmlElementDescriptor_Control;
                Caption = "";
                Hint = element.Hint;
            }
            base.AddContent(content);

            DisplayAccessibleControls();
        }

        private void DisplayAccessibleControls()
        {
            if (ValueControlInterface != null)
            {
                XmlDefinitions.Enumerators.InputAccessType access = this.ValueControlInterface.ValueAccess.AccessType;
                bool readWrite = access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite;

                textBox_Control_R.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly || access == XmlDefinitions.Enumerators.InputAccessType.None;
                textBox_Control_W.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
                button_Equal.Visible = readWrite;
                button_Read.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly;
                button_Init.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
                button_Send.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
            }
        }

        protected override void OnValueReceive(object value)
        {
            textBox_Control_R.Text = value == null ? string.Empty : value.ToString();
            DisplayValueDifference();
        }

        protected override void OnUserValueChange(object value)
        {
            textBox_Control_W.Text = value == null ? string.Empty : value.ToString();
            DisplayValueDifference();
        }

        #region IXmlUserInterfaceComponentDataCommandManager Members

        public void Query(object sender, EventArgs e)
        {
            this.ValueQuery();
        }

        public void Equal(object sender, EventArgs e)
        {
            this.ValueEqualize();
        }

        public void SetInitial(object sender, EventArgs e)
        {
            this.ValueSetInitial();
        }

        public void Set(object sender, EventArgs e)
        {
            object value = EncodeValue();

            if (value != null)
                this.ValueSet(value);
        }

        public void Update(object sender, EventArgs e)
        {
            this.ValueUpdate();
        }

        #endregion

        private void DisplayValueDifference()
        {
            textBox_Control_W.BackColor = textBox_Control_W.Text != textBox_Control_R.Text ? Color.OrangeRed : Color.FromKnownColor(KnownColor.Window);
        }

        /// <summary>
        /// The user text as the input's value type (as descriptor values are parsed), or null when
        /// it does not convert.
        /// </summary>
        private object EncodeValue()
        {
            if (ValueControlInterface == null)
                return null;

            try
            {
                return Convert.ChangeType(textBox_Control_W.Text, this.ValueControlInterface.ValueAccess.ValueType);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void ChangeUserValue(object sender, EventArgs e)
        {
            object value = EncodeValue();

            if (value != null)
                this.UserValueSet(value);

            DisplayValueDifference();
        }

        private void textBox_Control_W_TextChanged(object sender, EventArgs e)
        {
            DisplayValueDifference();
        }

        #region Component Designer generated code

        private Button NewButton(string name, string text, int column, EventHandler handler)
        {
            Button button = new Button();
            button.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            button.Name = name;
            button.Size = new System.Drawing.Size(20, 21);
            button.TabIndex = column;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += handler;
            this.tableLayoutPanel_Controls.Controls.Add(button, column, 0);
            return button;
        }

        private TextBox NewTextBox(string name, int column)
        {
            TextBox textBox = new TextBox();
            textBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBox.Name = name;
            textBox.TabIndex = column;
            this.tableLayoutPanel_Controls.Controls.Add(textBox, column, 0);
            return textBox;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls: R, read box, =, I, user box, S, U
            // 
            this.tableLayoutPanel_Controls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel_Controls.ColumnCount = 7;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(363, 27);
            this.button_Read = NewButton("button_Read", "R", 0, this.Query);
            this.textBox_Control_R = NewTextBox("textBox_Control_R", 1);
            this.textBox_Control_R.ReadOnly = true;
            this.button_Equal = NewButton("button_Equal", "=", 2, this.Equal);
            this.button_Init = NewButton("button_Init", "I", 3, this.SetInitial);
            this.textBox_Control_W = NewTextBox("textBox_Control_W", 4);
            this.textBox_Control_W.TextChanged += new System.EventHandler(this.textBox_Control_W_TextChanged);
            this.textBox_Control_W.Validated += new System.EventHandler(this.ChangeUserValue);
            this.button_Send = NewButton("button_Send", "S", 5, this.Set);
            this.button_Update = NewButton("button_Update", "U", 6, this.Update);
            this.button_Update.Visible = false;
            // 
            // XmlUIComponent_Control_TextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_TextBox";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
