/*
 * Builds an input row: a caption label in the auto-sized first column of a two-column table, with
 * child components filling the remaining column. AddContent runs the base handling first, then
 * reads an input descriptor. It sets the caption from the descriptor's name and turns on
 * highlighting when the descriptor has no actions. For each control descriptor it asks the
 * compatibility mapping for a component type, creates that component, and passes down this
 * component's DataControlPanel. It then loads the child's content and adds the child through
 * AddControl, which sizes it to the table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XmlDescriptors;

namespace XmlUIComponents
{
    public partial class XmlUIComponent_Input : XmlUIComponent
    {
        public override string Caption { get { return this.label_InputName.Text; } set { this.label_InputName.Text = value; } }

        public XmlUIComponent_Input()
        {
            InitializeComponent();
            // Clicking the caption moves keyboard focus to the label.
            this.label_InputName.Click += new EventHandler(clickedLabel);
        }

        public XmlUIComponent_Input(string name)
        {
            InitializeComponent();
            this.label_InputName.Text = name;
            this.label_InputName.Click += new EventHandler(clickedLabel);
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

                // True when ActionList is null or has zero items, so an input with no actions is
                // drawn with the darker background.
                Highlight = (des_input.ActionList == null) || ((des_input.ActionList != null) && (des_input.ActionList.Items.Count == 0));

                if ((des_input.ControlList != null) && (des_input.ControlList.Items.Count > 0))
                {
                    Type type;
                    XmlUIComponent new_component;
                    foreach (XmlElementDescriptor obj in des_input.ControlList.Items)
                    {
                        // Each item is cast to a control descriptor, so any other item type throws
                        // InvalidCastException. A null type means no compatible component exists,
                        // and that descriptor is skipped.
                        type = UIComponentsMapping.CompatibleUIComponent.GetControlType((XmlElementDescriptor_Control)obj);

                        if (type != null)
                        {
                            new_component = (XmlUIComponent)Activator.CreateInstance(type);
                            // The panel is assigned before AddContent, so it is already set while
                            // the child loads its content.
                            new_component.DataControlPanel = DataControlPanel;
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
            // Parent is the table once the control has been added to it. For example, a 494-pixel
            // client width with margins of 3 on each side gives a width of 488.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;
            control.Height = control.Parent.ClientSize.Height - control.Margin.Top - control.Margin.Bottom;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        protected override void SetHighlightState(bool enable)
        {
            base.SetHighlightState(enable);
            // Highlighted rows use the darker system control colour, and all other rows use the
            // normal control colour.
            this.BackColor = enable ? Color.FromKnownColor(KnownColor.ControlDark) : Color.FromKnownColor(KnownColor.Control);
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
