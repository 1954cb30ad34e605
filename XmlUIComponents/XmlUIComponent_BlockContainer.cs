/*
 * Shows a list of block descriptors as child block controls in a scrolling single-column table,
 * and switches between a debug mode and a sequence mode. AddContent merges incoming blocks into
 * the container's own list, numbering repeated blocks, and builds one child control per block;
 * selection, selectability and highlight set on the container are passed to each child. In
 * sequence mode the blocks are locked and the external sequence controller gets the block list.
 * Its status events highlight and scroll to the next item, and clicking a block while the
 * controller is stopped picks that block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XmlDescriptors;
using drameNia.SequenceControl;
using drameNia.Data;

namespace XmlUIComponents
{
    public class XmlUIComponent_BlockContainer : XmlUIComponent
    {
        #region Constants

        /// <summary>
        /// The mode combo box holds these two strings, and the selected mode is found by comparing
        /// SelectedItem with CBOX_ITEM_MODE_SEQUENCE.
        /// </summary>
        public const string CBOX_ITEM_MODE_DEBUG = "Debug";
        public const string CBOX_ITEM_MODE_SEQUENCE = "Sequence";

        #endregion

        #region Attributes

        private IDataSocket fDataSocket;
        private ISequenceController fBlockSequenceController;
        /// <summary>
        /// The child control currently highlighted for the controller's next item, and that item;
        /// both are replaced together in SequenceControllerStateHandler.
        /// </summary>
        private XmlUIComponent fSequencerSelectedItemControl;
        private IItemControl fSequencerSelectedItem;
        private bool fSequenceMode;

        private IContainer components;
        private MyPanel panel_DynamicContent;
        private TableLayoutPanel tableLayoutPanel_Controls;
        private Button button_MinimizeMaximize;

        #endregion

        #region Properties

        public IDataSocket DataSocket
        {
            get { return fDataSocket; }
            // Assigning the socket links the blocks already in ElementDescriptor to it; blocks
            // added later by AddContent are not linked by this setter.
            set { SetDataSocket(value); }
        }

        public ISequenceController BlockSequenceController
        {
            get { return fBlockSequenceController; }
            // Assigning moves the status-change subscription to the new controller and reapplies
            // the current mode.
            set { SetBlockSequenceController(value); }
        }

        public IValueContainerList SystemVariablesList
        {
            get;
            set;
        }

        Panel_DataControl panelDataControl_Blocks;
        TableLayoutPanel tableLayoutPanel_GlobalControls;
        Panel_SequenceControl panelSequenceControl_Blocks;
        CheckBox checkBox_Select;
        Label label_Mode;
        Panel_ValueSetControl panelValueSetControl_BlockListValues;
        ComboBox comboBox_Mode;

        #endregion

        #region Constructor

        public XmlUIComponent_BlockContainer()
        {
            // InitializeComponent must run first, since InitComponents uses the controls it
            // creates.
            InitializeComponent();
            InitComponents();
        }

        private void InitComponents()
        {
            SetMinimizeState(true);

            tableLayoutPanel_Controls.RowCount = 0;

            comboBox_Mode.Items.Add(CBOX_ITEM_MODE_DEBUG);
            comboBox_Mode.Items.Add(CBOX_ITEM_MODE_SEQUENCE);
            // Moving from no selection to index 0 raises SelectedIndexChanged, so debug mode is
            // applied once at construction.
            comboBox_Mode.SelectedIndex = 0;
        }

        #endregion

        #region Member methods

        public override void AddContent(XmlElementDescriptor content)
        {
            // Null or incompatible content is ignored; compatible content is handled as a block
            // list and appended to what is already shown, without clearing it.
            if (content == null) return;

            if (IsElementDescriptorCompatible(content))
            {
                // stop sequencer
                if (fBlockSequenceController != null) { fBlockSequenceController.Stop(); }

                //Reset the display mode to "Debug" if necessary
                SetSequenceMode(false);
                
                // update system variables list
                foreach (XmlElementDescriptor_Block block in (content as XmlElementDescriptor_BlockList).Items)
                {
                    if (SystemVariablesList != null)
                    {
                        // Each block is linked to the system variables before AddNewBlocks merges
                        // it and before its child control is built below.
                        block.LinkToParameters(SystemVariablesList, true);
                        block.SystemVariablesList = SystemVariablesList;
                    }
                }

                // add new blocks
                AddNewBlocks(content as XmlElementDescriptor_BlockList);
                
                // create controls
                foreach (XmlElementDescriptor_Block element in (content as XmlElementDescriptor_BlockList).Items)
                {
                    // Test and auxiliary blocks get an XmlUIComponent_BlockUT, all others an
                    // XmlUIComponent_Block; test blocks also start minimized.
                    XmlUIComponent childComponent = !(element.IsTestBlock || element.IsAuxiliaryBlock) ? new XmlUIComponent_Block() : new XmlUIComponent_BlockUT();
                    childComponent.DataControlPanel = panelDataControl_Blocks;
                    childComponent.AddContent(element);             
                    // SetSequenceMode(false) ran above, so fSequenceMode is false here and new
                    // children start selectable and selected.
                    childComponent.Selectable = !fSequenceMode;
                    childComponent.Selected = !fSequenceMode;
                    childComponent.Highlight = false;
                    childComponent.Minimized = element.IsTestBlock;
                    // ClearContent removes this handler again before the base clears the children.
                    childComponent.Click += new EventHandler(OnBlockClick);                    
                    AddControl(childComponent);
                }
            }
        }

        public override void ClearContent()
        {
            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent childComponent in ChildControlsList)
                {
                    // A new delegate for the same method on this instance compares equal, so this
                    // removes the handler added in AddContent.
                    childComponent.Click -= new EventHandler(OnBlockClick);
                }
            }

            if (fBlockSequenceController != null)
            {
                // The controller is told there are no items before the base clear runs.
                fBlockSequenceController.ItemList = null;
            }

            base.ClearContent();
        }

        private void AddNewBlocks(XmlElementDescriptor_BlockList blockList)
        {
            // An empty incoming list changes nothing; ElementDescriptor is created on first use.
            if (!blockList.Items.Any()) { return; }
            if (ElementDescriptor == null) { ElementDescriptor = new XmlElementDescriptor_BlockList(); }

            //Take all blocks as they are if no block in the current descriptors
            if (!(ElementDescriptor as XmlElementDescriptor_BlockList).Items.Any())
            {
                (ElementDescriptor as XmlElementDescriptor_BlockList).Items.AddRange(blockList.Items);
                // Into an empty list the batch is taken as is, and its RepeatIndex values are left
                // unchanged.
                return;
            }

            IEnumerable<XmlElementDescriptor_Block> similarBlocks;
            foreach (var block in blockList.Items.Select(b => (XmlElementDescriptor_Block)b))
            {
                if (!(ElementDescriptor as XmlElementDescriptor_BlockList).Items.Any())
                {
                    block.RepeatIndex = 0;
                    (ElementDescriptor as XmlElementDescriptor_BlockList).Items.Add(block);
                    continue;
                }

                // Blocks match when Prefix, Name and Suffix are all equal. The query is lazy, so
                // it also sees blocks added earlier in this loop, and duplicates within one batch
                // get rising indexes.
                similarBlocks
                    = (ElementDescriptor as XmlElementDescriptor_BlockList).Items
                        .Where(x => (x as XmlElementDescriptor_Block).Prefix == block.Prefix
                                    && (x as XmlElementDescriptor_Block).Name == block.Name
                                    && (x as XmlElementDescriptor_Block).Suffix == block.Suffix)
                        .Select(x => (XmlElementDescriptor_Block)x);

                //Add the block if no similar block exists
                if (similarBlocks.Count() == 0)
                {
                    block.RepeatIndex = 0;
                    (ElementDescriptor as XmlElementDescriptor_BlockList).Items.Add(block);
                }

                //In other cases, calculate the new repeateIndex
                else
                {
                    // Example: existing matches with RepeatIndex 0 and 2 give the new block 3; a
                    // second matching block in the same batch then gets 4.
                    uint maxRIndex = 0;
                    foreach (XmlElementDescriptor_Block similarBlock in similarBlocks)
                    {
                        if (similarBlock.RepeatIndex > maxRIndex) { maxRIndex = similarBlock.RepeatIndex; }
                    }
                    block.RepeatIndex = maxRIndex + 1;
                    (ElementDescriptor as XmlElementDescriptor_BlockList).Items.Add(block);
                }                
            }
        }



        protected override void AddControl(XmlUIComponent control)
        {
            base.AddControl(control);

            // The row is sized automatically; its Height is set to the control height plus its
            // vertical margins.
            RowStyle rowStyle = new RowStyle(SizeType.AutoSize);
            rowStyle.Height = control.Height + control.Margin.Top + control.Margin.Bottom;
            tableLayoutPanel_Controls.RowStyles.Add(rowStyle);

            tableLayoutPanel_Controls.Controls.Add(control);

            // Width comes from control.Parent, which is the table only after the Add above, so
            // this must follow it; the left and right anchor then keeps the control stretched.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;

            control.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
        }

        private void UpdatePanelDimensions()
        {
            int newHeight = panel_DynamicContent.Top + tableLayoutPanel_Controls.Bottom + tableLayoutPanel_Controls.Margin.Bottom + panel_DynamicContent.Margin.Bottom + 5;
            ClientSize = new Size(ClientSize.Width, newHeight);
        }

        private void SetSequenceMode(bool enable)
        {
            // The field is set first because UpdateSequenceModeControlsProperties reads
            // fSequenceMode rather than its argument.
            fSequenceMode = enable; //Save the sequence mode status

            #region Adjust Vertical scroll bar position
            // Saves the scroll value and maximum and flags the panel, so that once repainting
            // settles, MyPanel restores the same relative scroll position in the changed layout.
            panel_DynamicContent.isChangingMode = true;
            panel_DynamicContent.scrollValue = panel_DynamicContent.VerticalScroll.Value;
            panel_DynamicContent.maxScrollValue = panel_DynamicContent.VerticalScroll.Maximum;
            #endregion

            UpdateSequenceModeControlsProperties(enable);

            //Lock the blocks
            if (ElementDescriptor != null)
            {
                foreach (XmlElementDescriptor_Block block in (ElementDescriptor as XmlElementDescriptor_BlockList).Items)
                {
                    block.Locked = enable;
                }
            }

            //In sequence mode, the external sequence controller drives the list
            if (fBlockSequenceController != null)
            {
                // Debug mode hands the controller no items; sequence mode hands it a fresh list,
                // which is null when there are no blocks.
                fBlockSequenceController.ItemList = enable ? GetBlocksItemList() : null;
            }
        }

        private void UpdateSequenceModeControlsProperties(Boolean sequenceModeEnabled)
        {
            comboBox_Mode.Enabled = false;
            // Brings the combo box in line with the mode when the mode was set from code, as
            // AddContent does.
            comboBox_Mode.SelectedItem = fSequenceMode ? CBOX_ITEM_MODE_SEQUENCE : CBOX_ITEM_MODE_DEBUG;
            comboBox_Mode.Enabled = true;

            //Hide the values panel
            panelValueSetControl_BlockListValues.Visible = false;

            //Choose between the sequence/debug panel
            panelDataControl_Blocks.Visible = !fSequenceMode;
            panelSequenceControl_Blocks.Visible = fSequenceMode;

            //Set the block NOT selectable  
            Selectable = !fSequenceMode;

            //Set the container NOT selected and unhighlighted
            Selected = !fSequenceMode;
            Highlight = false; 
        }

        private IList<IItemControl> GetBlocksItemList()
        {
            // Returns null when there is no descriptor or no blocks; otherwise a new list of the
            // blocks that implement IItemControl, in list order.
            if (ElementDescriptor != null && (ElementDescriptor as XmlElementDescriptor_BlockList).Items.Any())
            {
                var list
                    = (ElementDescriptor as XmlElementDescriptor_BlockList).Items
                        .Where(x => x is IItemControl)
                        .Select(x => (IItemControl)x);
                return new List<IItemControl>(list);
            }
            return null;
        }
        #endregion

        #region UIComponent methods
        protected override void SetMinimizeState(bool minimized)
        {
            panel_DynamicContent.Visible = false;

            base.SetMinimizeState(minimized);

            button_MinimizeMaximize.Text = Minimized ? "+" : "-";

            panel_DynamicContent.Visible = true;
        }

        protected override void SetSelectedState(bool value)
        {
            base.SetSelectedState(value);

            // Setting Checked raises CheckedChanged only on a change; the handler calls back here
            // with the same value, and the second pass finds the box already set, which ends the
            // loop.
            checkBox_Select.Checked = value;

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent childComponent in ChildControlsList)
                {
                    childComponent.Selected = value;
                }
            }
        }

        protected override void SetSelectableState(bool value)
        {
            base.SetSelectableState(value);

            // The select check box is shown only while the container is selectable, and each child
            // follows the same value.
            checkBox_Select.Visible = value;

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent childComponent in ChildControlsList)
                {
                    childComponent.Selectable = value;
                }
            }
        }

        protected override void SetHighlightState(bool value)
        {
            base.SetHighlightState(value);

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent childComponent in ChildControlsList)
                {
                    childComponent.Highlight = value;
                }
            }
        }

        #endregion

        #region Events

        private void button_MinimizeMaximize_Click(Object sender, EventArgs e)
        {
            panel_DynamicContent.Visible = false;

            SetMinimizeState(!fMinimized);

            panel_DynamicContent.Visible = true;
        }

        private void checkBox_Select_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectedState(checkBox_Select.Checked);
        }

        #region Sequencer

        private void comboBox_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sequence mode is on only when the selected item is CBOX_ITEM_MODE_SEQUENCE; any
            // other selection means debug.
            SetSequenceMode(comboBox_Mode.SelectedItem.Equals(CBOX_ITEM_MODE_SEQUENCE));
        }

        private void SetDataSocket(IDataSocket dataSocket)
        {
            fDataSocket = dataSocket;

            if (ElementDescriptor != null && (ElementDescriptor as XmlElementDescriptor_BlockList).Items.Any())
            {
                foreach (XmlElementDescriptor_Block block in (ElementDescriptor as XmlElementDescriptor_BlockList).Items)
                {
                    block.LinkToComInterface(dataSocket);
                }
            }
        
        }

        private void SetBlockSequenceController(ISequenceController newSequenceController)
        {
            if (fBlockSequenceController != null)
            {
                // The old controller is unsubscribed first, so its status changes no longer reach
                // this container.
                fBlockSequenceController.OnStatusChange -= OnSequenceControllerStateChange;
            }
            fBlockSequenceController = newSequenceController;
            panelSequenceControl_Blocks.SequenceController = fBlockSequenceController;

            // Reapplying the mode gives the new controller the block list if sequence mode is
            // already selected; a null controller is allowed.
            SetSequenceMode(comboBox_Mode.SelectedItem.Equals(CBOX_ITEM_MODE_SEQUENCE));
            if (fBlockSequenceController != null)
            {
                fBlockSequenceController.OnStatusChange += OnSequenceControllerStateChange;
            }
        }

        private void OnSequenceControllerStateChange(ISequenceControllerStatus status)
        {
            if (InvokeRequired)
            {
                // Status changes may arrive on another thread; BeginInvoke queues the handler on
                // the UI thread without waiting for it.
                BeginInvoke((MethodInvoker)(() => SequenceControllerStateHandler(status)));
            }
            else
            {
                SequenceControllerStateHandler(status);
            }
        }

        private void SequenceControllerStateHandler(ISequenceControllerStatus status)
        {
            // Highlight and scrolling change only when the next item differs by reference from the
            // one already tracked.
            if (status.NextItem != fSequencerSelectedItem)
            {
                if (fSequencerSelectedItemControl != null)
                {
                    fSequencerSelectedItemControl.Highlight = false;
                }

                fSequencerSelectedItem = status.NextItem;
                // Finds the child control whose descriptor is the next item; without a next item
                // no control is kept, so none is highlighted.
                fSequencerSelectedItemControl = (fSequencerSelectedItem != null) ? ChildControlsList.Find(x => x.ElementDescriptor == fSequencerSelectedItem) : null;

                if (fSequencerSelectedItemControl != null)
                {
                    fSequencerSelectedItemControl.Highlight = true;
                    AdjustVerticalScrollbar(fSequencerSelectedItemControl);
                }
            }

            // The mode can be switched only while the controller reports Stopped.
            comboBox_Mode.Enabled = (status.Flag == SequenceControllerStates.Stopped);
        }

        private void AdjustVerticalScrollbar(XmlUIComponent itemControl)
        {
            // Example: value 100 and panel height 86 show 100 to 186; an item at Top 150 with
            // Height 60 ends at 210, so the value becomes 150, while an item at Top 40 sets it to
            // 40.
            if (itemControl.Top <= panel_DynamicContent.VerticalScroll.Value)
            {
                panel_DynamicContent.VerticalScroll.Value = Math.Max(itemControl.Top, panel_DynamicContent.VerticalScroll.Minimum);
            }
            else if (itemControl.Top + itemControl.Height >= panel_DynamicContent.VerticalScroll.Value + panel_DynamicContent.Height)
            {
                panel_DynamicContent.VerticalScroll.Value = Math.Min(itemControl.Top, panel_DynamicContent.VerticalScroll.Maximum);
            }
        }

        #endregion

        private void OnBlockClick(Object sender, EventArgs e)
        {
            if (!fSequenceMode) 
                return; //Can't pick a block by clicking: Need the sequence mode enabled

            if (fBlockSequenceController == null) 
                return;

            //If sequenceMode, update "highlight" value of blocks.
            if (fBlockSequenceController.Status.Flag == SequenceControllerStates.Stopped)
            {
                // Clearing the container highlight clears each child's through SetHighlightState
                // before the clicked block is highlighted and handed to the controller as its next
                // item.
                this.Highlight = false;

                XmlUIComponent selectedComponent = (XmlUIComponent)sender;
                selectedComponent.Highlight = true;

                // The cast requires the clicked block's descriptor to implement IItemControl.
                fBlockSequenceController.Next((IItemControl)selectedComponent.ElementDescriptor);
            }
        }
        #endregion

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
        /// Lays out a nine-column header row with the minimize button, select check box, mode label
        /// and combo box, values panel and the two control panels, above a scrolling panel holding
        /// an auto-sized single-column table for the blocks.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_GlobalControls = new System.Windows.Forms.TableLayoutPanel();
            this.button_MinimizeMaximize = new System.Windows.Forms.Button();
            this.panel_DynamicContent = new XmlUIComponents.MyPanel();
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.panelDataControl_Blocks = new XmlUIComponents.Panel_DataControl();
            this.panelSequenceControl_Blocks = new XmlUIComponents.Panel_SequenceControl();
            this.checkBox_Select = new System.Windows.Forms.CheckBox();
            this.label_Mode = new System.Windows.Forms.Label();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.panelValueSetControl_BlockListValues = new XmlUIComponents.Panel_ValueSetControl();
            this.tableLayoutPanel_GlobalControls.SuspendLayout();
            this.panel_DynamicContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_GlobalControls
            // 
            this.tableLayoutPanel_GlobalControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_GlobalControls.ColumnCount = 9;
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.button_MinimizeMaximize, 1, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.panelDataControl_Blocks, 8, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.panelSequenceControl_Blocks, 7, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.checkBox_Select, 2, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.label_Mode, 3, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.comboBox_Mode, 4, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.panelValueSetControl_BlockListValues, 5, 0);
            this.tableLayoutPanel_GlobalControls.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_GlobalControls.Name = "tableLayoutPanel_GlobalControls";
            this.tableLayoutPanel_GlobalControls.RowCount = 1;
            this.tableLayoutPanel_GlobalControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GlobalControls.Size = new System.Drawing.Size(673, 32);
            this.tableLayoutPanel_GlobalControls.TabIndex = 3;
            // 
            // button_MinimizeMaximize
            // 
            this.button_MinimizeMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MinimizeMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_MinimizeMaximize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_MinimizeMaximize.Location = new System.Drawing.Point(8, 5);
            this.button_MinimizeMaximize.Margin = new System.Windows.Forms.Padding(0);
            this.button_MinimizeMaximize.Name = "button_MinimizeMaximize";
            this.button_MinimizeMaximize.Size = new System.Drawing.Size(21, 21);
            this.button_MinimizeMaximize.TabIndex = 1;
            this.button_MinimizeMaximize.Text = "-";
            this.button_MinimizeMaximize.UseVisualStyleBackColor = true;
            this.button_MinimizeMaximize.Click += new System.EventHandler(this.button_MinimizeMaximize_Click);
            // 
            // panelDataControl_Blocks
            // 
            this.panelDataControl_Blocks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDataControl_Blocks.BackColor = System.Drawing.Color.Transparent;
            this.panelDataControl_Blocks.Caption = null;
            this.panelDataControl_Blocks.DataControlPanel = null;
            this.panelDataControl_Blocks.Highlight = false;
            this.panelDataControl_Blocks.Hint = "";
            this.panelDataControl_Blocks.Location = new System.Drawing.Point(567, 6);
            this.panelDataControl_Blocks.Margin = new System.Windows.Forms.Padding(6);
            this.panelDataControl_Blocks.Minimized = false;
            this.panelDataControl_Blocks.Name = "panelDataControl_Blocks";
            this.panelDataControl_Blocks.Selectable = false;
            this.panelDataControl_Blocks.Selected = false;
            this.panelDataControl_Blocks.Size = new System.Drawing.Size(100, 20);
            this.panelDataControl_Blocks.TabIndex = 2;
            this.panelDataControl_Blocks.Visible = false;
            // 
            // panelSequenceControl_Blocks
            // 
            this.panelSequenceControl_Blocks.Location = new System.Drawing.Point(455, 6);
            this.panelSequenceControl_Blocks.Margin = new System.Windows.Forms.Padding(6);
            this.panelSequenceControl_Blocks.Name = "panelSequenceControl_Blocks";
            this.panelSequenceControl_Blocks.SequenceController = null;
            this.panelSequenceControl_Blocks.Size = new System.Drawing.Size(100, 20);
            this.panelSequenceControl_Blocks.TabIndex = 3;
            // 
            // checkBox_Select
            // 
            this.checkBox_Select.AutoSize = true;
            this.checkBox_Select.Checked = true;
            this.checkBox_Select.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Select.Location = new System.Drawing.Point(37, 9);
            this.checkBox_Select.Margin = new System.Windows.Forms.Padding(8, 9, 9, 9);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new System.Drawing.Size(13, 14);
            this.checkBox_Select.TabIndex = 4;
            this.checkBox_Select.UseVisualStyleBackColor = true;
            this.checkBox_Select.CheckedChanged += new System.EventHandler(this.checkBox_Select_CheckedChanged);
            // 
            // label_Mode
            // 
            this.label_Mode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Mode.AutoSize = true;
            this.label_Mode.Location = new System.Drawing.Point(62, 9);
            this.label_Mode.Name = "label_Mode";
            this.label_Mode.Size = new System.Drawing.Size(39, 13);
            this.label_Mode.TabIndex = 5;
            this.label_Mode.Text = "Mode:";
            this.label_Mode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_Mode
            // 
            this.comboBox_Mode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Mode.FormattingEnabled = true;
            this.comboBox_Mode.Location = new System.Drawing.Point(107, 5);
            this.comboBox_Mode.Name = "comboBox_Mode";
            this.comboBox_Mode.Size = new System.Drawing.Size(94, 21);
            this.comboBox_Mode.TabIndex = 6;
            this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mode_SelectedIndexChanged);
            // 
            // panelValueSetControl_BlockListValues
            // 
            this.panelValueSetControl_BlockListValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelValueSetControl_BlockListValues.BackColor = System.Drawing.Color.Transparent;
            this.panelValueSetControl_BlockListValues.Caption = null;
            this.panelValueSetControl_BlockListValues.DataControlPanel = null;
            this.panelValueSetControl_BlockListValues.Highlight = false;
            this.panelValueSetControl_BlockListValues.Hint = "";
            this.panelValueSetControl_BlockListValues.Location = new System.Drawing.Point(207, 5);
            this.panelValueSetControl_BlockListValues.Minimized = false;
            this.panelValueSetControl_BlockListValues.Name = "panelValueSetControl_BlockListValues";
            this.panelValueSetControl_BlockListValues.Selectable = false;
            this.panelValueSetControl_BlockListValues.Selected = false;
            this.panelValueSetControl_BlockListValues.Size = new System.Drawing.Size(170, 21);
            this.panelValueSetControl_BlockListValues.TabIndex = 7;
            // 
            // panel_DynamicContent
            // 
            this.panel_DynamicContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_DynamicContent.AutoScroll = true;
            this.panel_DynamicContent.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DynamicContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_DynamicContent.Controls.Add(this.tableLayoutPanel_Controls);
            this.panel_DynamicContent.Location = new System.Drawing.Point(3, 37);
            this.panel_DynamicContent.Margin = new System.Windows.Forms.Padding(0);
            this.panel_DynamicContent.Name = "panel_DynamicContent";
            this.panel_DynamicContent.Size = new System.Drawing.Size(673, 86);
            this.panel_DynamicContent.TabIndex = 3;
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Controls.AutoSize = true;
            this.tableLayoutPanel_Controls.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel_Controls.ColumnCount = 1;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(669, 10);
            this.tableLayoutPanel_Controls.TabIndex = 0;
            // 
            // XmlUIComponent_BlockContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_GlobalControls);
            this.Controls.Add(this.panel_DynamicContent);
            this.Name = "XmlUIComponent_BlockContainer";
            this.Size = new System.Drawing.Size(679, 123);
            this.tableLayoutPanel_GlobalControls.ResumeLayout(false);
            this.tableLayoutPanel_GlobalControls.PerformLayout();
            this.panel_DynamicContent.ResumeLayout(false);
            this.panel_DynamicContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
