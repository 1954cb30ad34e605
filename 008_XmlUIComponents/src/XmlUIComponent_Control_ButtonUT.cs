namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block button captioned with the control's label; a click sends the input's maximum
    /// value.
    /// </summary>
    public class XmlUIComponent_Control_ButtonUT : XmlUIComponent
    {
        private Button button_Set;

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
            ValueSet((ElementDescriptor as XmlElementDescriptor_Control).ValueAccess.MaxValue);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.button_Set = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Set
            // 
            this.button_Set.Dock = DockStyle.Fill;
            this.button_Set.Name = "button_Set";
            this.button_Set.TabIndex = 0;
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.button_Set_Click);
            // 
            // XmlUIComponent_Control_ButtonUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button_Set);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_ButtonUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
