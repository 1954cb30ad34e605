namespace XmlUIComponents
{
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block status: shows the name of the control item whose value matches the received
    /// value, coloured by the item's state type; a value no item names shows as undefined.
    /// </summary>
    public class XmlUIComponent_Control_StatusListUT : XmlUIComponent
    {
        private Label label_Status;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label_Status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.BorderStyle = BorderStyle.FixedSingle;
            this.label_Status.Dock = DockStyle.Fill;
            this.label_Status.Name = "label_Status";
            this.label_Status.TabIndex = 0;
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // XmlUIComponent_Control_StatusListUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label_Status);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_StatusListUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
