namespace XmlUIComponents
{
    using System;
    using System.Windows.Forms;
    using XmlDescriptors;

    /// <summary>
    /// Test block slider over the input's min..max in steps of its step value, with the slider
    /// value shown beside it and a Set button that sends it in the input's value type.
    /// </summary>
    public class XmlUIComponent_Control_TrackBarUT : XmlUIComponent
    {
        private TableLayoutPanel tableLayoutPanel_Controls;
        private TrackBar trackBar_Control_W;
        private Label label_Value;
        private Button button_Set;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.trackBar_Control_W = new System.Windows.Forms.TrackBar();
            this.label_Value = new System.Windows.Forms.Label();
            this.button_Set = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel_Controls.ColumnCount = 3;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel_Controls.Controls.Add(this.trackBar_Control_W, 0, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.label_Value, 1, 0);
            this.tableLayoutPanel_Controls.Controls.Add(this.button_Set, 2, 0);
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(363, 27);
            // 
            // trackBar_Control_W
            // 
            this.trackBar_Control_W.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.trackBar_Control_W.AutoSize = false;
            this.trackBar_Control_W.Margin = new Padding(0);
            this.trackBar_Control_W.Name = "trackBar_Control_W";
            this.trackBar_Control_W.TabIndex = 0;
            this.trackBar_Control_W.ValueChanged += new System.EventHandler(this.trackBar_Control_W_ValueChanged);
            // 
            // label_Value
            // 
            this.label_Value.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_Value.Name = "label_Value";
            this.label_Value.Text = "0";
            this.label_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Set
            // 
            this.button_Set.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.button_Set.Margin = new Padding(0);
            this.button_Set.Name = "button_Set";
            this.button_Set.TabIndex = 1;
            this.button_Set.Text = "Set";
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // XmlUIComponent_Control_TrackBarUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Controls);
            this.Margin = new Padding(0);
            this.Name = "UIComponent_Control_TrackBarUT";
            this.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel_Controls.ResumeLayout(false);
            this.tableLayoutPanel_Controls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
