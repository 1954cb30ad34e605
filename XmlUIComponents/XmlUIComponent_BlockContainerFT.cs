/*
 * Shows a list of block descriptors as a vertical stack of child controls and connects them to a
 * sequence controller that steps through them. AddContent links incoming blocks to the system
 * variables and merges them into the container's own block list with repeat indices. It then
 * builds one child control per block and switches to sequence mode, which locks the blocks,
 * collapses the container and gives the controller the current item list. Selected, selectable and
 * highlight states set on the container are pushed down to every child. Controller status changes
 * are moved onto the UI thread, where the child for the next item is highlighted and scrolled into
 * view; while the controller is idle, a Ctrl+click on a block chooses it as the next item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using drameNia.Data;
using drameNia.SequenceControl;
using XmlDescriptors;

namespace XmlUIComponents
{
    public partial class XmlUIComponent_BlockContainerFT : XmlUIComponent
    {

        /// <summary>
        /// Socket last given through DataSocket; blocks are linked to it only when the property is
        /// assigned.
        /// </summary>
        IDataSocket fDataSocket;
        /// <summary>
        /// Controller driving the blocks; SetBlockSequenceController keeps its OnStatusChange
        /// subscription in step with this field.
        /// </summary>
        ISequenceController fBlockSequenceController;

        /// <summary>
        /// Child control that is currently highlighted for the controller's next item, kept so its
        /// highlight can be cleared when the item changes.
        /// </summary>
        XmlUIComponent fSequencerSelectedItemControl;
        /// <summary>
        /// Next item from the last controller status that was handled, compared against new
        /// statuses to skip repeats.
        /// </summary>
        IItemControl fSequencerSelectedItem;

        /// <summary>
        /// True once AddContent has run SetSequenceMode(true); it gates Ctrl+click selection and
        /// decides the selectable state of new child controls.
        /// </summary>
        bool fSequenceMode;

        public IDataSocket DataSocket
        {
            get { return fDataSocket; }
            set { SetDataSocket(value); }
        }

        public ISequenceController BlockSequenceController
        {
            get { return fBlockSequenceController; }
            set { SetBlockSequenceController(value); }
        }

        /// <summary>
        /// Must be assigned before AddContent, because blocks are linked to these variables only
        /// while they are being added.
        /// </summary>
        public IValueContainerList SystemVariablesList { get; set; }

        public XmlUIComponent_BlockContainerFT()
        {
            InitializeComponent();
            InitComponents();
        }

        private void InitComponents()
        {
            SetMinimizeState(true);
            // Clears the designer's single row count so that AddControl alone decides how many
            // rows the table has.
            tableLayoutPanel_Controls.RowCount = 0;

            tableLayoutPanel_GlobalControls.Click += (new EventHandler(clickedOutHandler));
        }

        private void clickedOutHandler(object sender, EventArgs e)
        {
            button_MinimizeMaximize.Focus();
        }

        public override void AddContent(XmlElementDescriptor content)
        {
            if (content == null)
                return;

            if (IsElementDescriptorCompatible(content))
            {

                // Halts any running sequence before new blocks change the item list that
                // SetSequenceMode hands over at the end.
                if (fBlockSequenceController != null)
                    fBlockSequenceController.Stop();

                // The content is cast to a block list after the compatibility check, and every
                // block in it is linked before being merged.
                foreach (XmlElementDescriptor_Block block in ((XmlElementDescriptor_BlockList)content).Items)
                {
                    if (SystemVariablesList != null)
                    {
                        block.LinkToParameters(SystemVariablesList, true);
                        block.SystemVariablesList = SystemVariablesList;
                    }
                }

                // Assigns repeat indices and adds the blocks to this container's own descriptor
                // list before their controls are built.
                AddNewBlocks((XmlElementDescriptor_BlockList)content);

                // Child controls are added while the panel is hidden, and it is shown again once
                // all of them are in place.
                panel_DynamicContent.Visible = false;
                foreach (XmlElementDescriptor_Block block in ((XmlElementDescriptor_BlockList)content).Items)
                {
                    XmlUIComponent descriptorControl;

                    // Ordinary blocks get an XmlUIComponent_Block; test or auxiliary blocks get an
                    // XmlUIComponent_BlockFT.
                    if (!block.IsTestBlock && !block.IsAuxiliaryBlock)
                    {
                        descriptorControl = new XmlUIComponent_Block();
                    }
                    else
                    {
                        descriptorControl = new XmlUIComponent_BlockFT();
                    }

                    descriptorControl.AddContent(block);
                    // New controls take the current mode's state, but SetSequenceMode below
                    // overrides it for all children through the container's setters.
                    descriptorControl.Selectable = !fSequenceMode;
                    descriptorControl.Selected = !fSequenceMode;
                    descriptorControl.Highlight = false;

                    descriptorControl.Click += new EventHandler(OnBlockClick);

                    AddControl(descriptorControl);
                }
                panel_DynamicContent.Visible = true;
                // Adding content always ends in sequence mode, which collapses the container,
                // locks every block and refreshes the controller's item list.
                SetSequenceMode(true);
            }
        }

        public override void ClearContent()
        {
            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent control in ChildControlsList)
                {
                    // A new delegate for the same method and target removes the handler that
                    // AddContent attached.
                    control.Click -= new EventHandler(OnBlockClick);
                }
            }

            if (fBlockSequenceController != null)
            {
                // The controller drops its item list before the child controls are removed by the
                // base class.
                fBlockSequenceController.ItemList = null;
            }

            base.ClearContent();
        }

        private void AddNewBlocks(XmlElementDescriptor_BlockList blockList)
        {
            // An empty incoming list changes nothing and does not create the container's
            // descriptor.
            if (!blockList.Items.Any())
                return;

            if (ElementDescriptor == null)
                ElementDescriptor = new XmlElementDescriptor_BlockList();

            // No template. All new
            if (!((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Any())
            {
                ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.AddRange(blockList.Items);
                // When the container has no blocks yet, incoming blocks are taken as they are and
                // their RepeatIndex is left unchanged.
                return;
            }

            // Blocks with the same Prefix, Name and Suffix get the next RepeatIndex. For example,
            // if existing matches have indices 0 and 2, the new block gets 3. Two identical blocks
            // in one call get 0 and then 1 when no match existed, because the first one is added
            // before the second is checked.
            foreach (XmlElementDescriptor_Block block in blockList.Items)
            {
                // No same Block. New, but with RepeatIndex starting at 0
                if (!((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Any())
                {
                    block.RepeatIndex = 0;
                    ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Add(block);
                    continue;
                }

                // Search for same Blocks.
                var sameBlocks = ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Where(x =>
                       ((XmlElementDescriptor_Block)x).Prefix == block.Prefix &&
                       ((XmlElementDescriptor_Block)x).Name == block.Name &&
                       ((XmlElementDescriptor_Block)x).Suffix == block.Suffix).Select(x => (XmlElementDescriptor_Block)x);

                // Not found. New, but with RepeatIndex starting at 0
                if (sameBlocks.Count() == 0)
                {
                    block.RepeatIndex = 0;
                    ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Add(block);
                    continue;
                }

                // Get Larger RepeatIndex
                uint lastRepIndex = 0;
                // The query is evaluated here, before the current block is added, so the block
                // never counts itself.
                foreach (XmlElementDescriptor_Block alreadyThere in sameBlocks)
                {
                    if (alreadyThere.RepeatIndex > lastRepIndex)
                    {
                        lastRepIndex = alreadyThere.RepeatIndex;
                    }
                }

                // New block. RepeatIndex updated.
                block.RepeatIndex = lastRepIndex + 1;
                ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Add(block);
            }
        }

        protected override void AddControl(XmlUIComponent control)
        {
            base.AddControl(control);

            // Each child gets its own auto-sized row in the single-column table.
            RowStyle style = new RowStyle(SizeType.AutoSize);
            style.Height = control.Height + control.Margin.Top + control.Margin.Bottom;
            tableLayoutPanel_Controls.RowStyles.Add(style);
            tableLayoutPanel_Controls.Controls.Add(control);

            // Parent is only set once the control is in the table, so the width is computed after
            // Controls.Add. The left and right anchors then keep it stretched as the table
            // resizes.
            control.Width = control.Parent.ClientSize.Width - control.Margin.Left - control.Margin.Right;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        private void UpdatePanelDimensions()
        {
            int height = panel_DynamicContent.Top +
                tableLayoutPanel_Controls.Bottom + tableLayoutPanel_Controls.Margin.Bottom +
                panel_DynamicContent.Margin.Bottom + 5;

            ClientSize = new System.Drawing.Size(ClientSize.Width, height);
        }

        private void SetSequenceMode(bool enable)
        {
            fSequenceMode = enable;

            // fSequenceMode is set first because UpdateSequenceModeControlsProperties reads the
            // field rather than its argument.
            UpdateSequenceModeControlsProperties(enable);

            if (ElementDescriptor != null)
            {
                foreach (XmlElementDescriptor_Block block in ((XmlElementDescriptor_BlockList)ElementDescriptor).Items)
                {
                    // Blocks stay locked for as long as sequence mode is on.
                    block.Locked = enable;
                }
            }

            if (fBlockSequenceController != null)
                fBlockSequenceController.ItemList = enable ? GetBlocksItemList() : null;
        }

        private void UpdateSequenceModeControlsProperties(bool sequenceModeEnabled)
        {
            // In sequence mode the container and, through the overrides below, every child become
            // unselectable and unselected, and the container is minimized.
            Selectable = !fSequenceMode;
            Selected = !fSequenceMode;
            Highlight = false;
            Minimized = sequenceModeEnabled;
        }

        /// <summary>
        /// No list descriptor yet, or an empty list, gives null, and only descriptors that implement
        /// IItemControl are returned.
        /// </summary>
        private IList<IItemControl> GetBlocksItemList()
        {
            if (ElementDescriptor != null && ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Any())
            {
                var itemControls = ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.
                    Where(x => x is IItemControl).Select(x => (IItemControl)x);

                // The list is copied into a new list, so blocks added later reach the controller
                // only through another SetSequenceMode call.
                return new List<IItemControl>(itemControls);
            }
            else
                return null;
        }

        protected override void SetMinimizeState(bool minimized)
        {
            panel_DynamicContent.Visible = false;
            base.SetMinimizeState(minimized);
            // The text is read after the base call so that it reflects the state the base class
            // just applied: "+" when minimized, "-" when expanded.
            button_MinimizeMaximize.Text = Minimized ? "+" : "-";
            panel_DynamicContent.Visible = true;
        }

        protected override void SetSelectedState(bool value)
        {
            base.SetSelectedState(value);

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent control in ChildControlsList)
                {
                    // Each state setter on the container is repeated on every child control, so
                    // one assignment updates the whole stack.
                    control.Selected = value;
                }
            }
        }

        protected override void SetSelectableState(bool value)
        {
            base.SetSelectableState(value);

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent control in ChildControlsList)
                {
                    control.Selectable = value;
                }
            }
        }

        protected override void SetHighlightState(bool value)
        {
            base.SetHighlightState(value);

            if (ChildControlsList.Count > 0)
            {
                foreach (XmlUIComponent control in ChildControlsList)
                {
                    control.Highlight = value;
                }
            }
        }

        private void button_MinimizeMaximize_Click(object sender, EventArgs e)
        {
            panel_DynamicContent.Visible = false;
            // Flips the current state kept in the base field fMinimized.
            SetMinimizeState(!fMinimized);
            panel_DynamicContent.Visible = true;
        }

        private void SetDataSocket(IDataSocket dataSocket)
        {
            fDataSocket = dataSocket;

            // Only blocks already in the descriptor are linked, so blocks added later reach the
            // socket only if this property is assigned again.
            if (ElementDescriptor != null && ((XmlElementDescriptor_BlockList)ElementDescriptor).Items.Any())
            {
                foreach (XmlElementDescriptor_Block block in ((XmlElementDescriptor_BlockList)ElementDescriptor).Items)
                {
                    block.LinkToComInterface(dataSocket);
                }
            }
        }

        private void SetBlockSequenceController(ISequenceController newSequenceController)
        {
            if (fBlockSequenceController != null)
            {
                // Unsubscribes from the old controller so it cannot keep highlighting items after
                // it is replaced or set to null.
                fBlockSequenceController.OnStatusChange -= OnSequenceControllerStateChange;
            }

            fBlockSequenceController = newSequenceController;
            // The embedded control panel always shows the same controller as this container,
            // including null.
            panelSequenceControlFT_Blocks.SequenceController = fBlockSequenceController;

            if (fBlockSequenceController != null)
            {
                fBlockSequenceController.OnStatusChange += OnSequenceControllerStateChange;
            }
        }

        private void OnSequenceControllerStateChange(ISequenceControllerStatus status)
        {
            if (InvokeRequired)
            {
                // Status events may come from another thread; BeginInvoke queues the handling on
                // the UI thread without blocking the caller.
                BeginInvoke((MethodInvoker)delegate()
                {
                    SequenceControllerStateHandler(status);
                });
                return;
            }

            SequenceControllerStateHandler(status);
        }

        private void SequenceControllerStateHandler(ISequenceControllerStatus status)
        {
            // Nothing changes unless the next item differs from the one last handled, so repeated
            // statuses keep the current highlight.
            if (status.NextItem != fSequencerSelectedItem)
            {
                if (fSequencerSelectedItemControl != null)
                {
                    fSequencerSelectedItemControl.Highlight = false;
                }

                fSequencerSelectedItem = status.NextItem;

                if (fSequencerSelectedItem != null)
                {
                    // The child control is found by comparing its ElementDescriptor with the
                    // controller's item; if no child matches, nothing is highlighted.
                    fSequencerSelectedItemControl = ChildControlsList.Find(
                                     delegate(XmlUIComponent x) { return x.ElementDescriptor == fSequencerSelectedItem; });
                }
                else
                    fSequencerSelectedItemControl = null;

                if (fSequencerSelectedItemControl != null)
                {
                    fSequencerSelectedItemControl.Highlight = true;
                    AdjustVerticalScrollbar(fSequencerSelectedItemControl);
                }
            }
        }

        private void AdjustVerticalScrollbar(XmlUIComponent itemControl)
        {
            // Item positions are inside the scrolled table, so they are compared directly with the
            // scroll value. An item at or above the visible top is scrolled to, clamped to the
            // minimum.
            if (itemControl.Top <= panel_DynamicContent.VerticalScroll.Value)
            {
                panel_DynamicContent.VerticalScroll.Value = Math.Max(itemControl.Top, panel_DynamicContent.VerticalScroll.Minimum);
                return;
            }

            // An item that reaches past the visible bottom is moved to the top of the view. For
            // example, with the scroll value at 0, a panel height of 86 and an item with Top 120
            // and Height 30, the bottom 150 is at least 86, so the value becomes 120.
            if ((itemControl.Top + itemControl.Height) >= (panel_DynamicContent.VerticalScroll.Value + panel_DynamicContent.Height))
            {
                panel_DynamicContent.VerticalScroll.Value = Math.Min(itemControl.Top, panel_DynamicContent.VerticalScroll.Maximum);
            }
        }

        private void OnBlockClick(object sender, EventArgs e)
        {
            // Only Ctrl on its own counts; Ctrl combined with Shift or Alt does not match.
            if (ModifierKeys == Keys.Control)
            {
                if (!fSequenceMode)
                    return;
                if (fBlockSequenceController == null)
                    return;

                // Select item as next in sequence.
                if (fBlockSequenceController.Status.Flag == SequenceControllerStates.None)
                {
                    // Clearing the container's highlight removes it from every child before the
                    // clicked block is highlighted.
                    Highlight = false;

                    ((XmlUIComponent)sender).Highlight = true;

                    // The clicked block's descriptor is passed to the controller as the next item
                    // to run.
                    fBlockSequenceController.Next((IItemControl)((XmlUIComponent)sender).ElementDescriptor);
                }
            }
        }
    }
}
