/*
 * Shows a control element's items twice: a disabled list that mirrors the value read back, and an
 * editable list for the value to send. AddContent fills both lists from the descriptor's item
 * list, so they hold the same item objects. FindItem maps an incoming value to one of those items,
 * and EncodeValue turns the chosen item back into the input's value type. Every change on either
 * side ends in DisplayValueDifference, which tints the editable list when the two selections
 * differ.
 */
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
    public partial class XmlUIComponent_Control_ComboBox : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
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

            // Visibility is chosen after base.AddContent, from the access type available by then;
            // the U button is never touched here and keeps its designer visibility.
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
            // The read list is given an item found in the write list, which works because both
            // lists hold the same item objects.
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
            // A missing selection or a failed conversion gives null, and then nothing is sent.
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

            // Comparison is by text and the first match wins: an int value 5 matches an item whose
            // value is "5", while an item value of "05" would not match.
            foreach (XmlElementDescriptor_Item item in comboBox_Control_W.Items)
                if (item.Value == value.ToString())
                    return item;

            return null;
        }

        private void DisplayValueDifference()
        {
            // SelectedItem is compared by reference, which works because both lists share item
            // objects; two empty selections count as equal and keep the window colour.
            comboBox_Control_W.BackColor = comboBox_Control_W.SelectedItem != comboBox_Control_R.SelectedItem ? Color.OrangeRed : Color.FromKnownColor(KnownColor.Window);
        }

        private object EncodeValue()
        {
            XmlElementDescriptor_Item item = comboBox_Control_W.SelectedItem as XmlElementDescriptor_Item;

            if (item == null || ValueControlInterface == null)
                return null;

            try
            {
                // For an Int32 input, an item value "12" becomes 12; a value that does not parse,
                // such as "abc", throws and yields null.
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

            // Wired to the write list's SelectedIndexChanged, this passes the user's pick on as
            // the user value; an item that fails conversion is not passed on, but the tint is
            // still updated.
            if (value != null)
                this.UserValueSet(value);

            DisplayValueDifference();
        }
    }
}
