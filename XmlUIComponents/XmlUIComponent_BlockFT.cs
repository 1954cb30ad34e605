using System;
using System.Drawing;
using System.Windows.Forms;
using drameNia.Data;
using XmlDescriptors;

namespace XmlUIComponents
{
    /// <summary>
    /// UI component for a block element, shown through an inner label panel.
    /// </summary>
    public class XmlUIComponent_BlockFT : XmlUIComponent
    {
        private System.ComponentModel.IContainer components;
        private Panel_BlockLabel panelBlockLabel_Label;

        #region Public Properties

        /// <summary>
        /// Set/Get caption for this component, accomplished by passing text to a private inner component.
        /// </summary>
        public override string Caption {
            get {
				return panelBlockLabel_Label.Caption;
			}
			set {
				panelBlockLabel_Label.Caption = value;
			}
        }

        #endregion
        #region Constructors

        /// <summary>
        /// This constructor instantiates the graphical member.
        /// </summary>
        public XmlUIComponent_BlockFT()
        {
            // InitComponents must run after this, because it uses the panel created here.
            InitializeComponent(); // This member Initialize all of the components graphical elements. 
            InitComponents();      // This wires the inner component callbacks.
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method hooks the label panel's selection to this component.
        /// </summary>
        private void InitComponents()
        {
            panelBlockLabel_Label.OnSelect = ControlSelect;
        }

        /// <summary>
        /// This method adds an XmlElementDescriptor to the existing composite XmlUIComponent.
        /// </summary>
        /// <param name="content"></param>
        public override void AddContent(XmlElementDescriptor content)
        {
			base.AddContent(content);

			if (IsElementDescriptorCompatible(content))
			{
				XmlElementDescriptor_Block elementDescriptor = content as XmlElementDescriptor_Block;
				// A null or empty Label falls back to the descriptor's ToString().
				Caption = !string.IsNullOrEmpty(elementDescriptor.Label) ? elementDescriptor.Label : elementDescriptor.ToString();
				// Selection mirrors the lock: locked blocks start unselected, and the handler
				// below keeps them in sync afterwards.
				Selected = !elementDescriptor.Locked;
				elementDescriptor.OnLockStateChange += BlockLockStateChange;
                // Only inputs whose first control is a LabelBox go to the label panel, and inputs
                // with no controls are skipped. Any item of another type throws
                // InvalidCastException.
                foreach ( XmlElementDescriptor_Input descriptor in elementDescriptor.InputList.Items )
                    if ( descriptor.ControlList.Items.Count > 0 &&
                        ((XmlElementDescriptor_Control)descriptor.ControlList.Items[0]).ControlType ==
                        XmlDefinitions.Enumerators.ControlType.LabelBox )
                    {
                        panelBlockLabel_Label.AddContent( descriptor );
                    }
            }
        }

        /// <summary>
        /// Adds a new UI control element to the existing XmlUIComponetType.
        /// </summary>
        /// <param name="control">UI control element to be added</param>
        protected override void AddControl(XmlUIComponent control)
        {
            base.AddControl(control);

            RowStyle rowStyle = new RowStyle(SizeType.AutoSize);
            rowStyle.Height = control.Height;

            // The parent must already be set by base.AddControl. For example, a client width of
            // 663 with margins of 3 and 3 gives 657. The Left|Right anchor keeps that stretch when
            // the parent resizes.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;
            control.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
        }

        #endregion

        #region Events

        private void ControlSelect(bool select)
        {
			// Selected means unlocked, so select=true sets Locked=false. Clicks before AddContent
			// assigns a descriptor are ignored, and the lock is written only when it actually
			// changes.
			if (ElementDescriptor != null && ((XmlElementDescriptor_Block) ElementDescriptor).Locked != !select)
			{
				((XmlElementDescriptor_Block) ElementDescriptor).Locked = !select;
			}
        }

        private void BlockLockStateChange(bool locked)
        {
            Selected = !locked;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// The block descriptor can outlive this component, so the lock handler added in
        /// AddContent is removed with the content.
        /// </summary>
        public override void ClearContent()
        {
            if (ElementDescriptor is XmlElementDescriptor_Block)
                ((XmlElementDescriptor_Block) ElementDescriptor).OnLockStateChange -= BlockLockStateChange;

            base.ClearContent();
        }

        /// <summary>
        /// Sets the minimize state, these are inner controls that handle minimize display.
        /// </summary>
        /// <param name="minimized">true if minimized</param>
        protected override void SetMinimizeState(bool minimized)
        {
            panelBlockLabel_Label.Minimized = minimized;
        }

        /// <summary>
        /// Sets the selected state, delegates to inner component.
        /// </summary>
        /// <param name="value">true if set otherwise false</param>
        protected override void SetSelectedState(bool value)
        {
            base.SetSelectedState(value);
            // Passes the field that base just stored, so the panel mirrors this component's state.
            panelBlockLabel_Label.Selected = fSelected;
        }

        /// <summary>
        /// Sets selectable stated, delegates to inner component.
        /// </summary>
        /// <param name="value">true if selectable</param>
        protected override void SetSelectableState(bool value)
        {
            base.SetSelectableState(value);
            panelBlockLabel_Label.Selectable = value;
        }

        /// <summary>
        /// Sets the highlighted state, delegates to inner component
        /// </summary>
        /// <param name="enable"></param>
        protected override void SetHighlightState(bool enable)
        {
            base.SetHighlightState(enable);
            panelBlockLabel_Label.Highlight = enable;
        }

        #endregion

        #region Events

        private void OnChildControlsClick(object sender, EventArgs e)
        {
            // Raises Click on this component when the label panel is clicked.
            this.InvokeOnClick(this, e);
        }

        /// <summary>
        /// Text equal to the default ToString() name is stored as an empty Label, so the caption
        /// keeps falling back to that name; for example, typing exactly that name clears the custom
        /// label.
        /// </summary>
        private void panelBlockLabel_Label_UserLabelChange(object sender, EventArgs e)
        {
			((XmlElementDescriptor_Block) ElementDescriptor).Label = panelBlockLabel_Label.UserLabel != ((XmlElementDescriptor_Block) ElementDescriptor).ToString() ? panelBlockLabel_Label.UserLabel : string.Empty;
			Caption = !string.IsNullOrEmpty(((XmlElementDescriptor_Block) ElementDescriptor).Label) ? ((XmlElementDescriptor_Block) ElementDescriptor).Label : ((XmlElementDescriptor_Block) ElementDescriptor).ToString();
		}

		#endregion

		#region Code generated by Visual Studio
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBlockLabel_Label = new XmlUIComponents.Panel_BlockLabel();
            this.SuspendLayout();

            //
            //panelBlockLabel_Label
            //
            this.panelBlockLabel_Label.AllowMinimizeMaximize = false;
            this.panelBlockLabel_Label.AllowUserLabelChange = false;
            this.panelBlockLabel_Label.Anchor = (( AnchorStyles )(( AnchorStyles.Top
                | AnchorStyles.Left )
                | AnchorStyles.Right ));
            this.panelBlockLabel_Label.Caption = "BlockFT";
            this.panelBlockLabel_Label.DataControlPanel = null;
            this.panelBlockLabel_Label.Highlight = false;
            this.panelBlockLabel_Label.Hint = "";
            this.panelBlockLabel_Label.Location = new Point( 3, 3 );
            this.panelBlockLabel_Label.Minimized = false;
            this.panelBlockLabel_Label.Name = "panelBlockLabel_Label";
            this.panelBlockLabel_Label.Selectable = false;
            this.panelBlockLabel_Label.Selected = false;
            this.panelBlockLabel_Label.Size = new Size( 657, 25 );
            this.panelBlockLabel_Label.TabIndex = 1;
            this.panelBlockLabel_Label.UserLabel = "";
            this.panelBlockLabel_Label.UserLabelChange += new System.EventHandler( this.panelBlockLabel_Label_UserLabelChange );
            //
            //XmlUIComponent_BlockFT
            //
            this.panelBlockLabel_Label.Click += new System.EventHandler( this.OnChildControlsClick );

            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "";
            this.Controls.Add( this.panelBlockLabel_Label );
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "XmlUIComponent_BlockFT";
            this.Size = new Size( 663, 32 );
            this.ResumeLayout( false );
        }
        #endregion 
        #endregion
    }
}
