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
    public partial class XmlUIComponent_Control_TextBox : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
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
    }
}
