/*
 * Shows a two-state control value as a pair of checkboxes: a disabled one for the value received
 * through OnValueReceive and an editable one for the user's pending value. Incoming values become
 * ticks by comparing them with ValueAccess.MaxValue. Outgoing values are encoded back as MinValue
 * when unchecked and MaxValue when checked. The buttons hand read, equalize, set-initial, send and
 * update commands to the base class, and the editable box is tinted whenever the two boxes
 * disagree. The value paths use ValueControlInterface without a null check, so they depend on
 * content having been added first.
 */
namespace XmlUIComponents
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XmlDescriptors;
    using XmlDefinitions = XmlDescriptors.XmlDefinitions;

    public partial class XmlUIComponent_Control_CheckBox : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
        public XmlUIComponent_Control_CheckBox()
            : base()
        {
            this.InitializeComponent();
            // Clicking empty space in the layout moves focus to the read button, taking it away
            // from the editable checkbox.
            tableLayoutPanel_Controls.Click += clickOutHandler;
        }

        void clickOutHandler(object sender, EventArgs e)
        {
            button_Read.Focus();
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

            // Runs after base.AddContent so the visibility matches the content just added.
            DisplayAccessibleControls();
        }

        private void DisplayAccessibleControls()
        {
            // When no value interface is set, every control keeps the visibility the designer gave
            // it.
            if (ValueControlInterface != null)
            {
                // None shows only the read-back checkbox and no buttons; the match
                // button appears only for read-write. The update button is never made visible
                // here.
                XmlDefinitions.Enumerators.InputAccessType access = this.ValueControlInterface.ValueAccess.AccessType;

                checkBox_Control_R.Visible = access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite ||
                                             access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly  ||
                                             access == XmlDefinitions.Enumerators.InputAccessType.None;

                // For example, WriteOnly hides the read-back box and the read and match buttons,
                // but keeps the editable box and the init and send buttons.
                checkBox_Control_W.Visible = access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite ||
                                             access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;

                button_Equal.Visible = access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite;
                button_Read.Visible = (access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite) ||
                                       access == XmlDefinitions.Enumerators.InputAccessType.ReadOnly;
                button_Init.Visible = (access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite) ||
                                       access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
                button_Send.Visible = (access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite) ||
                                       access == XmlDefinitions.Enumerators.InputAccessType.WriteOnly;
            }
        }

        protected override void OnValueReceive(object value)
        {
                // Only the read-back box changes here; the user's pending value is left as it is.
                TranslateReceivedValue(value);
        }

        protected override void OnUserValueChange(object value)
        {
                // If this changes the editable box's state, its CheckedChanged handler also runs
                // and stores the encoded value through UserValueSet.
                TranslateUserValue(value);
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
            // Sends only MinValue or MaxValue, chosen by the editable box.
            this.ValueSet(EncodeValue());
        }

        public void Update(object sender, EventArgs e)
        {
            this.ValueUpdate();
        }

        #endregion

        private void DisplayValueDifference()
        {
            // For example, a received MaxValue (read-back checked) with the editable box unchecked
            // paints it orange-red; matching states restore the standard control colour.
            checkBox_Control_W.BackColor = checkBox_Control_W.Checked != checkBox_Control_R.Checked ? Color.OrangeRed : Color.FromKnownColor(KnownColor.Control);
        }

        private object EncodeValue()
        {
            if (checkBox_Control_W.Checked == false)
            {
                return this.ValueControlInterface.ValueAccess.MinValue;
            }
            else
            {
                return this.ValueControlInterface.ValueAccess.MaxValue;
            }
        }
        private void TranslateReceivedValue(object value)
        {
            // Any value other than one equal to MaxValue, such as MinValue, null, or an equal
            // number boxed as a different type, shows as unchecked.
            checkBox_Control_R.Checked = this.ValueControlInterface.ValueAccess.MaxValue.Equals(value);
            DisplayValueDifference();
        }
        private void TranslateUserValue(object value)
        {
            checkBox_Control_W.Checked = this.ValueControlInterface.ValueAccess.MaxValue.Equals(value);
            DisplayValueDifference();
        }
        private void ChangeUserValue(object sender, EventArgs e)
        {
            // Fires on every change of Checked, including changes made by TranslateUserValue.
            this.UserValueSet(EncodeValue());
            DisplayValueDifference();
        }
    }
}
