/*
 * A single-checkbox variant whose checkbox text serves as the caption. The Set button sends
 * MaxValue when the box is checked and MinValue otherwise, through ValueSet. Incoming user values
 * tick the box by comparing their text with MaxValue.
 */
namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    public partial class XmlUIComponent_Control_CheckBoxUT : XmlUIComponent
    {
        public override string Caption
        {
            get
            {
                return checkBox_Control_W.Text;
            }
            set
            {
                checkBox_Control_W.Text = value;
            }
        }

        public XmlUIComponent_Control_CheckBoxUT()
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

                if (element != null)
                {
                    checkBox_Control_W.Enabled = true;
                }
                // Adding content always resets the box to unchecked.
                checkBox_Control_W.Checked = false;
                this.Hint = (content as XmlElementDescriptor_Control).Hint;
            }
            base.AddContent(content);
        }

        protected override void OnUserValueChange(object value)
        {
            // The values are compared as strings, so numbers boxed as different types but with the
            // same text still match.
            checkBox_Control_W.Checked = value.ToString() == ValueControlInterface.ValueAccess.MaxValue.ToString();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            // The limits are read from the element descriptor, not from ValueControlInterface.
            IValueControl valueAccess = (ElementDescriptor as XmlElementDescriptor_Control).ValueAccess;

            ValueSet(checkBox_Control_W.Checked ? valueAccess.MaxValue : valueAccess.MinValue);
        }

    }
}
