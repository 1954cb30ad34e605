namespace XmlUIComponents
{
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block status: shows the name of the control item whose value matches the received
    /// value, coloured by the item's state type; a value no item names shows as undefined.
    /// </summary>
    public partial class XmlUIComponent_Control_StatusListUT : XmlUIComponent
    {
        public XmlUIComponent_Control_StatusListUT()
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

        protected override void OnValueReceive(object value)
        {
            StatusLabelItem status = StatusLabelItem.Undefined;

            if (value != null && ElementDescriptor != null)
                foreach (XmlElementDescriptor_Item item in (ElementDescriptor as XmlElementDescriptor_Control).ControlItemList)
                    if (item.Value == value.ToString())
                    {
                        status = new StatusLabelItem(item.StateType, item.State, item.Name);
                        break;
                    }

            label_Status.Text = status.Text;
            label_Status.BackColor = status.ColorCode;
        }
    }
}
