/*
 * Shows a block descriptor as a header label over a bordered content panel whose single-column
 * table holds one row component per input. AddContent sets the caption and selection from the
 * descriptor, subscribes to its lock changes and builds the rows through CreateInputComponent and
 * AddControl. Selection and lock are kept as opposites: selecting in the header unlocks the
 * descriptor, and a lock change on the descriptor updates Selected. Minimizing switches the height
 * between two values that UpdateContainerHeight caches, so that method must run after every row
 * change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using drameNia;
using drameNia.Data;
using XmlDescriptors;

namespace XmlUIComponents
{
    public partial class XmlUIComponent_Block : XmlUIComponent
    {

        /// <summary>
        /// Height with the content panel shown: the panel's bottom plus its vertical margin,
        /// recomputed on each row change.
        /// </summary>
        private int fMaximizedHeight;
        /// <summary>
        /// Height with only the header shown; it equals the content panel's top, so minimizing cuts
        /// the panel off.
        /// </summary>
        private int fMinimizedHeight;

        public override String Caption
        {
            get { return this.panelBlockLabel_Label.Caption; }
            set
            {
                this.panelBlockLabel_Label.Caption = value;
            }
        }

        public XmlUIComponent_Block()
        {
            InitializeComponent();
            // This adds to the designer's OnChildControlsClick handler, so a header click both
            // focuses the label and is raised again as a click on this control.
            this.panelBlockLabel_Label.Click += new EventHandler(this.clickOutHandler);
            InitComponents();
        }

        private void clickOutHandler(Object sender, EventArgs e)
        {
            this.panelBlockLabel_Label.Focus();
        }

        private void InitComponents()
        {
            // Clears the designer's placeholder row so the table holds only rows added later, then
            // sizes the container for the empty table before the label callbacks are wired.
            this.tableLayoutPanel_Controls.RowCount = 0;
            this.tableLayoutPanel_Controls.Update();
            UpdateContainerHeight();
            this.panelBlockLabel_Label.OnMinimizeMaximize = this.ControlMinimizeMaximize;
            this.panelBlockLabel_Label.OnSelect = this.ControlSelect;
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            base.AddContent(content);
            // An incompatible descriptor goes only to the base, and no rows are built for it.
            if(IsElementDescriptorCompatible(content))
            {
                XmlElementDescriptor_Block blockDesc = (XmlElementDescriptor_Block)content;
                // A null or empty label falls back to the descriptor's ToString text.
                this.Caption = !String.IsNullOrEmpty(blockDesc.Label) ? blockDesc.Label : blockDesc.ToString();
                // An unlocked block starts out selected.
                this.Selected = !blockDesc.Locked;
                blockDesc.OnLockStateChange += this.BlockLockStateChange;
                foreach(XmlElementDescriptor inputDesc in blockDesc.InputList.Items)
                {
                    XmlUIComponent input = CreateInputComponent();
                    // Every row gets the header's global control panel as its data control panel.
                    input.DataControlPanel = this.panelBlockLabel_Label.PanelGlobalControl_Controls;
                    input.AddContent(inputDesc);
                    AddControl(input);
                }
            }
        }

        /// <summary>
        /// The block descriptor can outlive this control (a reordered view reuses it), so the lock
        /// handler added in AddContent is removed with the content.
        /// </summary>
        public override void ClearContent()
        {
            if(this.ElementDescriptor is XmlElementDescriptor_Block)
            {
                ((XmlElementDescriptor_Block)this.ElementDescriptor).OnLockStateChange -= this.BlockLockStateChange;
            }
            base.ClearContent();
        }

        /// <summary>
        /// The row component for one input; XmlUIComponent_BlockUT builds UT rows instead.
        /// </summary>
        protected virtual XmlUIComponent CreateInputComponent()
        {
            return new XmlUIComponent_Input();
        }

        protected override void AddControl(XmlUIComponent control)
        {
            base.AddControl(control);
            RowStyle newStyle = new RowStyle(SizeType.AutoSize);
            newStyle.Height = control.Height;
            this.tableLayoutPanel_Controls.RowStyles.Add(newStyle);
            this.tableLayoutPanel_Controls.Controls.Add(control);
            // Parent is the table here because Controls.Add has already run; the width is set
            // before the anchor so that Left and Right anchoring keeps this full-width fit.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            UpdateContainerHeight();
        }

        private void UpdateContainerHeight()
        {
            int newHeight;
            // Example: a table 15 high at top 0 with zero margins gives the content panel a client
            // height of 15.
            newHeight = this.tableLayoutPanel_Controls.Size.Height + this.tableLayoutPanel_Controls.Top + this.tableLayoutPanel_Controls.Margin.Vertical;
            this.panel_Content.ClientSize = new Size(this.panel_Content.ClientSize.Width, newHeight);
            this.fMaximizedHeight = this.panel_Content.Bottom + this.panel_Content.Margin.Vertical;
            this.fMinimizedHeight = this.panel_Content.Top;
            // Applies whichever cached height matches the header's current minimized state.
            this.Height = this.panelBlockLabel_Label.Minimized ? this.fMinimizedHeight : this.fMaximizedHeight;
        }

        protected override void SetDataCommandPanel(IXmlUserInterfaceComponentDataCommandPanel value)
        {
            base.SetDataCommandPanel(value);
            this.panelBlockLabel_Label.PanelGlobalControl_Controls.DataControlPanel = value;
        }

        private void ControlMinimizeMaximize(Boolean minimized)
        {
            // Relies on the heights cached by the most recent UpdateContainerHeight.
            this.Height = minimized ? this.fMinimizedHeight : this.fMaximizedHeight;
        }

        protected override void SetMinimizeState(Boolean minimized)
        {
            this.panelBlockLabel_Label.Minimized = minimized;
        }

        private void ControlSelect(Boolean select)
        {
            // Locked is the inverse of select, and it is written only when it differs, so a
            // request that matches the current state causes no write.
            if(this.ElementDescriptor != null && ((XmlElementDescriptor_Block)this.ElementDescriptor).Locked != !select)
            {
                ((XmlElementDescriptor_Block)this.ElementDescriptor).Locked = !select;
            }
        }

        private void BlockLockStateChange(Boolean locked)
        {
            this.Selected = !locked;
        }

        protected override void SetSelectedState(Boolean value)
        {
            base.SetSelectedState(value);
            // Passes fSelected rather than value, so the header shows the state the base actually
            // stored.
            this.panelBlockLabel_Label.Selected = this.fSelected;
        }

        protected override void SetSelectableState(Boolean value)
        {
            base.SetSelectableState(value);
            this.panelBlockLabel_Label.Selectable = value;
        }

        protected override void SetHighlightState(Boolean enable)
        {
            base.SetHighlightState(enable);
            this.panelBlockLabel_Label.Highlight = enable;
        }

        private void OnChildControlsClick(System.Object sender, System.EventArgs e)
        {
            // передает событие родительскому контролу на родительской панели
            InvokeOnClick(this, e);
        }

        /// <summary>
        /// A user label that equals the descriptor's ToString text is stored as empty, so the
        /// descriptor keeps no custom label and the caption falls back to that default text.
        /// </summary>
        private void panelBlockLabel_Label_UserLabelChange(object sender, EventArgs e)
        {
            ((XmlElementDescriptor_Block)this.ElementDescriptor).Label = this.panelBlockLabel_Label.UserLabel != ((XmlElementDescriptor_Block)this.ElementDescriptor).ToString() ? this.panelBlockLabel_Label.UserLabel : String.Empty;
            this.Caption = !String.IsNullOrEmpty(((XmlElementDescriptor_Block)this.ElementDescriptor).Label) ? ((XmlElementDescriptor_Block)this.ElementDescriptor).Label : ((XmlElementDescriptor_Block)this.ElementDescriptor).ToString();
        }

    }
}
