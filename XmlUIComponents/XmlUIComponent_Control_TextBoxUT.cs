/*
 * Shows a test block input as an editable text box with a Set button that converts the text to the
 * input's value type and sends it. A user value pushed in through OnUserValueChange only fills the
 * box, and nothing is sent until the button is pressed.
 */
namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block edit box with a Set button that sends the text in the input's value type; text
    /// that does not convert is not sent.
    /// </summary>
    public partial class XmlUIComponent_Control_TextBoxUT : XmlUIComponent
    {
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
            IValueControl valueAccess = (ElementDescriptor as XmlElementDescriptor_Control).ValueAccess;
            object value;

            try
            {
                // Convert.ChangeType throws when the text does not parse as the type, for example
                // "abc" for Int32, so such text is dropped without sending.
                value = Convert.ChangeType(textBox_Control_W.Text, valueAccess.ValueType);
            }
            catch (Exception)
            {
                return;
            }

            ValueSet(value);
        }
    }
}
