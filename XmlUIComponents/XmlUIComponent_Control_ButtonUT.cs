/*
 * Presents a control element in the test block as a single push button captioned with the
 * descriptor's label; each click sends the maximum value of the descriptor's ValueAccess.
 */
namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block button captioned with the control's label; a click sends the input's maximum
    /// value.
    /// </summary>
    public partial class XmlUIComponent_Control_ButtonUT : XmlUIComponent
    {
        public override string Caption
        {
            get { return button_Set.Text; }
            set { button_Set.Text = value; }
        }

        public XmlUIComponent_Control_ButtonUT()
            : base()
        {
            this.InitializeComponent();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            if (IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Control element = content as XmlElementDescriptor_Control;
                this.Caption = element.Label;
                this.Hint = element.Hint;
            }
            base.AddContent(content);
        }

        private void button_Set_Click(object sender, EventArgs e)
        {
            // The value comes from ElementDescriptor rather than from a value interface, and no
            // access type is checked before sending.
            ValueSet((ElementDescriptor as XmlElementDescriptor_Control).ValueAccess.MaxValue);
        }
    }
}
