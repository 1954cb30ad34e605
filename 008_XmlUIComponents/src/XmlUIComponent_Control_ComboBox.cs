namespace XmlUIComponents
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XmlDescriptors;
    using XmlDefinitions = XmlDescriptors.XmlDefinitions;

    /// <summary>
    /// List control: read-back list and user list of the control's items with the R, =, I, S and U
    /// buttons, laid out and shown by access as in XmlUIComponent_Control_CheckBox. An item stands
    /// for the value its value attribute gives in the input's value type.
    /// </summary>
    public class XmlUIComponent_Control_ComboBox : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
        private TableLayoutPanel tableLayoutPanel_Controls;
        private Button button_Read;
        private ComboBox comboBox_Control_R;
        private Button button_Equal;
        private Button button_Init;
        private ComboBox comboBox_Control_W;
        private Button button_Send;
        private Button button_Update;

        public XmlUIComponent_Control_ComboBox()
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

                // The items must be in place before base.AddContent shows the current values.
                comboBox_Control_R.Items.AddRange(element.ControlItemList.ToArray());
                comboBox_Control_W.Items.AddRange(element.ControlItemList.ToArray());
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

                comboBox_Control_R.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly || access == XmlDefinitions.Enumerators.InputAccessType.None;
                comboBox_Control_W.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
                button_Equal.Visible = readWrite;
                button_Read.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly;
                button_Init.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
                button_Send.Visible = readWrite || access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
            }
        }

        protected override void OnValueReceive(object value)
        {
            comboBox_Control_R.SelectedItem = FindItem(value);
            DisplayValueDifference();
        }

        protected override void OnUserValueChange(object value)
        {
            // Selecting the item already selected raises no SelectedIndexChanged, which ends the
            // round trip through ChangeUserValue.
            comboBox_Control_W.SelectedItem = FindItem(value);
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

        /// <summary>
        /// The item whose value attribute reads as the value, or null (no selection).
        /// </summary>
        private XmlElementDescriptor_Item FindItem(object value)
        {
            if (value == null)
                return null;

            foreach (XmlElementDescriptor_Item item in comboBox_Control_W.Items)
                if (item.Value == value.ToString())
                    return item;

            return null;
        }

        private void DisplayValueDifference()
        {
            comboBox_Control_W.BackColor = comboBox_Control_W.SelectedItem != comboBox_Control_R.SelectedItem ? Color.OrangeRed : Color.FromKnownColor(KnownColor.Window);
        }

        private object EncodeValue()
        {
            XmlElementDescriptor_Item item = comboBox_Control_W.SelectedItem as XmlElementDescriptor_Item;

            if (item == null || ValueControlInterface == null)
                return null;

            try
            {
                return Convert.ChangeType(item.Value, this.ValueControlInterface.ValueAccess.ValueType);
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

        private ComboBox NewComboBox(string name, int column)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Name = name;
            comboBox.TabIndex = column;
            this.tableLayoutPanel_Controls.Controls.Add(comboBox, column, 0);
            return comboBox;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls: R, read list, =, I, user list, S, U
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
            this.comboBox_Control_R = NewComboBox("comboBox_Control_R", 1);
            this.comboBox_Control_R.Enabled = false;
            this.button_Equal = NewButton("button_Equal", "=", 2, this.Equal);
            this.button_Init = NewButton("button_Init", "I", 3, this.SetInitial);
            this.comboBox_Control_W = NewComboBox("comboBox_Control_W", 4);
            this.comboBox_Control_W.SelectedIndexChanged += new System.EventHandler(this.ChangeUserValue);
            this.button_Send = NewButton("button_Send", "S", 5, this.Set);
            this.button_Update = NewButton("button_Update", "U", 6, this.Update);
            this.button_Update.Visible = false;
            // 
            // XmlUIComponent_Control_ComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_ComboBox";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
