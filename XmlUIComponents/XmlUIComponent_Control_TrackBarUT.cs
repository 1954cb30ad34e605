namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block slider over the input's min..max in steps of its step value, with the slider
    /// value shown beside it and a Set button that sends it in the input's value type.
    /// </summary>
    public partial class XmlUIComponent_Control_TrackBarUT : XmlUIComponent
    {
        public XmlUIComponent_Control_TrackBarUT()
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

                // The range must be set before base.AddContent shows the user value.
                if (element.ValueAccess != null)
                {
                    trackBar_Control_W.Minimum = Convert.ToInt32(element.ValueAccess.MinValue);
                    trackBar_Control_W.Maximum = Convert.ToInt32(element.ValueAccess.MaxValue);
                    trackBar_Control_W.SmallChange = Math.Max(1, Convert.ToInt32(element.ValueAccess.IncStep));
                    trackBar_Control_W.LargeChange = trackBar_Control_W.SmallChange;
                    trackBar_Control_W.TickFrequency = trackBar_Control_W.SmallChange;
                }
            }
            base.AddContent(content);
        }

        protected override void OnUserValueChange(object value)
        {
            if (value != null)
                trackBar_Control_W.Value = Math.Min(trackBar_Control_W.Maximum, Math.Max(trackBar_Control_W.Minimum, Convert.ToInt32(value)));
        }

        private void trackBar_Control_W_ValueChanged(object sender, EventArgs e)
        {
            label_Value.Text = trackBar_Control_W.Value.ToString();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            ValueSet(Convert.ChangeType(trackBar_Control_W.Value, (ElementDescriptor as XmlElementDescriptor_Control).ValueAccess.ValueType));
        }
    }
}
