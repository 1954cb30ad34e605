/*
 * Presents one control element as a push button that sends the input's maximum value, with an R
 * button and a text box for the value read back. AddContent takes the caption and hint from the
 * descriptor, passes the descriptor to the base class, and then picks the visible parts by access
 * type. The command methods forward to the base class's value operations, except Set, which does
 * nothing.
 */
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
    public partial class XmlUIComponent_Control_Button : XmlUIComponent, IXmlUserInterfaceComponentDataCommandManager
    {
        /// <summary>
        /// The push button's own text serves as the caption, so setting Caption relabels the
        /// button.
        /// </summary>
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

            // Runs after base.AddContent, so it reads whatever ValueControlInterface is in place
            // by then; when that is null, visibility stays as the designer set it.
            DisplayAccessibleControls();
        }

        private void DisplayAccessibleControls()
        {
            if (ValueControlInterface != null)
            {
                XmlDefinitions.Enumerators.InputAccessType access = this.ValueControlInterface.ValueAccess.AccessType;
                bool readWrite = access == XmlDefinitions.Enumerators.InputAccessType.ReadWrite;

                // The read box is also shown for None, so a None input shows only the box with no
                // buttons, while WriteOnly leaves only the push button.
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
            // With no value interface the click is ignored; otherwise MaxValue is sent, never a
            // value the user chose.
            if (ValueControlInterface != null)
                this.ValueSet(this.ValueControlInterface.ValueAccess.MaxValue);
        }
    }
}
