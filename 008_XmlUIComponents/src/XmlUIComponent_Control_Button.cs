namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;
    using XmlDefinitions = XmlDescriptors.XmlDefinitions;

    /// <summary>
    /// Button control: R button and read-back box, and a push button captioned with the control's
    /// label that sends the input's maximum value. Parts are shown by access as in
    /// XmlUIComponent_Control_CheckBox.
    /// </summary>
    public class XmlUIComponent_Control_Button : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
        private TableLayoutPanel tableLayoutPanel_Controls;
        private Button button_Read;
        private TextBox textBox_Control_R;
        private Button button_Control_W;

        public override string Caption
        {
            get { return button_Control_W.Text; }
            set { button_Control_W.Text = value; }
        }

        public XmlUIComponent_Control_Button()
            : base()
        {
            this.InitializeComponent();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            if (IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Control element = content as XmlElementDescriptor_Control;
                Caption = element.Label;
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
                button_Read.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly;
                button_Control_W.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
            }
        }

        protected override void OnValueReceive(object value)
        {
            textBox_Control_R.Text = value == null ? string.Empty : value.ToString();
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

        /// <summary>
        /// A button holds no user value: it sends only when pressed, so a global Set leaves it out.
        /// </summary>
        public void Set(object sender, EventArgs e)
        {
        }

        public void Update(object sender, EventArgs e)
        {
            this.ValueUpdate();
        }

        #endregion

        private void button_Control_W_Click(object sender, EventArgs e)
        {
            if (ValueControlInterface != null)
                this.ValueSet(this.ValueControlInterface.ValueAccess.MaxValue);
        }

        #region Component Designer generated code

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
            this.tableLayoutPanel_Controls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel_Controls.ColumnCount = 3;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Read, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.textBox_Control_R, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Control_W, 2, 0);
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(363, 27);
            // 
            // button_Read
            // 
            this.button_Read.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(20, 21);
            this.button_Read.TabIndex = 0;
            this.button_Read.Text = "R";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.Query);
            // 
            // textBox_Control_R
            // 
            this.textBox_Control_R.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Control_R.Name = "textBox_Control_R";
            this.textBox_Control_R.ReadOnly = true;
            this.textBox_Control_R.TabIndex = 1;
            // 
            // button_Control_W
            // 
            this.button_Control_W.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.button_Control_W.Name = "button_Control_W";
            this.button_Control_W.TabIndex = 2;
            this.button_Control_W.UseVisualStyleBackColor = true;
            this.button_Control_W.Click += new System.EventHandler(this.button_Control_W_Click);
            // 
            // XmlUIComponent_Control_Button
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_Button";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
