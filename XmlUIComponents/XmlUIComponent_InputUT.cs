/*
 * Builds an input row in the same way as the highlight-based input component, with some
 * differences. The label and the child controls split the table 30% and 70%. A missing or empty
 * action list sets Selected instead of Highlight. Component types come from the
 * CompatibleUIComponentUT mapping. Children are created without a DataControlPanel being passed to
 * them. Each child is added through AddControl, which stretches it to fill the table.
 */
using System;
using System.Windows.Forms;
using XmlDescriptors;

namespace XmlUIComponents
{
    public partial class XmlUIComponent_InputUT : XmlUIComponent
    {
        public override string Caption { get { return this.label_InputName.Text; } set { this.label_InputName.Text = value; } }

        public XmlUIComponent_InputUT()
        {
            InitializeComponent();
            this.label_InputName.Click += new EventHandler(clickedLabel);

        }

        public XmlUIComponent_InputUT(string name)
        {
            InitializeComponent();
            this.label_InputName.Text = name;
            this.label_InputName.Click += new EventHandler(clickedLabel);
            // Only this constructor also sends clicks on the table to the label's focus handler.
            this.tableLayoutPanel_Components.Click += new EventHandler(clickedLabel);

        }

        void clickedLabel(object sender, EventArgs e)
        {
            this.label_InputName.Focus();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            base.AddContent(content);
            if (IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Input des_input = (XmlElementDescriptor_Input)content;

                Caption = des_input.Name;

                // Selected is true when ActionList is null or empty. For example, an input whose
                // action list has 0 items starts out selected.
                Selected = (des_input.ActionList == null) || ((des_input.ActionList != null) && (des_input.ActionList.Items.Count == 0));

                if ((des_input.ControlList != null) && (des_input.ControlList.Items.Count > 0))
                {
                    Type type;
                    XmlUIComponent new_component;
                    foreach (XmlElementDescriptor obj in des_input.ControlList.Items)
                    {
                        // A null result means the control descriptor has no UT-compatible
                        // component, so it is skipped.
                        type = UIComponentsMapping.CompatibleUIComponentUT.GetControlType((XmlElementDescriptor_Control)obj);

                        if (type != null)
                        {
                            new_component = (XmlUIComponent)Activator.CreateInstance(type);
                            // DataControlPanel is never assigned to the child here, so it keeps
                            // whatever value its constructor gives it.
                            new_component.AddContent((XmlElementDescriptor_Control)obj);
                            AddControl(new_component);
                        }
                    }
                }
            }
        }

        protected override void AddControl(XmlUIComponent control)
        {
            base.AddControl(control);
            tableLayoutPanel_Components.Controls.Add(control);
            // The size comes from the table's client area minus the child's margins. For example,
            // a 27-pixel-high client area with top and bottom margins of 3 gives a height of 21.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;
            control.Height = control.Parent.ClientSize.Height - control.Margin.Top - control.Margin.Bottom;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
