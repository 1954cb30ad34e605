/*
 * Presents a control element in the test block as one list of the descriptor's items and a Set
 * button. OnUserValueChange selects the item that matches an incoming value, and the button
 * converts the selected item's value to the input's value type and sends it.
 */
namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block list of the control's items with a Set button that sends the selected item's
    /// value in the input's value type.
    /// </summary>
    public partial class XmlUIComponent_Control_ComboBoxUT : XmlUIComponent
    {
        public XmlUIComponent_Control_ComboBoxUT()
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
                comboBox_Control_W.Items.AddRange(element.ControlItemList.ToArray());
            }
            base.AddContent(content);
        }

        protected override void OnUserValueChange(object value)
        {
            // Clearing first leaves no selection when nothing matches; the loop does not stop at a
            // match, so with duplicate values the last matching item is the one selected.
            comboBox_Control_W.SelectedItem = null;

            if (value != null)
                foreach (XmlElementDescriptor_Item item in comboBox_Control_W.Items)
                    if (item.Value == value.ToString())
                        comboBox_Control_W.SelectedItem = item;
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            XmlElementDescriptor_Item item = comboBox_Control_W.SelectedItem as XmlElementDescriptor_Item;

            // With nothing selected, the click sends nothing.
            if (item == null)
                return;

            ValueSet(Convert.ChangeType(item.Value, (ElementDescriptor as XmlElementDescriptor_Control).ValueAccess.ValueType));
        }
    }
}
