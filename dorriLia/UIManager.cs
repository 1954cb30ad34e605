/*
 * Creates, fills and tracks MDI child forms that show block descriptors. Every form is built by
 * GetNewMdiForm, which wires the form's drop, close, open and save events back to this manager and
 * registers it in MdiChildrenList. Content comes from dragged tree nodes, whose leaves become
 * fresh block descriptors, from saved form parameters, or from XML files. AddMdiContent gives each
 * block a default sequence behaviour when it has none, then initializes it against the DataSocket
 * of CommonControlsInterface, so that field must be set before content is added. RemoveMdiChild
 * unhooks a form, clears it and closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using drameNia.Data;
using drameNia.Utils;
using drameNia.Xml;


using XmlDescriptors;
using XmlDescriptors.XmlDefinitions.Enumerators;

using XmlUIComponents;



namespace dorriLia
{
    public class UIManager
    {
        #region PROPERTIES

        /// <summary>
        /// Counts forms ever created and is never decremented, so it is not the number of open
        /// forms; MdiChildrenList.Count gives that.
        /// </summary>
        public uint FormCount
        {
            get { return fFormCount; }
        }

        #endregion PROPERTIES


        #region FIELDS

        /// <summary>
        /// Membership decides whether a drop adds to an existing form; RemoveMdiChild removes
        /// entries.
        /// </summary>
        public List<FormMdi> MdiChildrenList = new List<FormMdi>();

        public ICommonControls CommonControlsInterface = null;

        #endregion FIELDS


        #region PRIVATE FIELDS

        private uint fFormCount = 0;

        #endregion PRIVATE FIELDS


        #region METHODS

        /// <summary>
        /// Builds a hidden, wired and registered form; every public creator ends by calling Show.
        /// </summary>
        private FormMdi GetNewMdiForm()
        {
            FormMdi mdiForm = new FormMdi();

            mdiForm.Hide();

            mdiForm.OnMdiFormObjectDrop += new GenericHandler<FormMdi, DragEventArgs>(HandleDragDropAction);
            mdiForm.OnMdiFormClose += new GenericHandler<FormMdi>(RemoveMdiChild);

            mdiForm.OnFileSave += OnFormMdiFileSave;
            mdiForm.OnFileOpen += OnFormMdiFileOpen;

            // The platform built from CommonControlsInterface supplies the data socket, sequence
            // controller and system variables that every form's component container needs.
            UIManagerPlatform platform = new UIManagerPlatform(CommonControlsInterface);

            mdiForm.UIComponentsContainer.DataSocket = platform.CommonControlsInterface.DataSocket;
            mdiForm.UIComponentsContainer.BlockSequenceController = platform.SequenceControllerInterface;
            mdiForm.UIComponentsContainer.SystemVariablesList = platform.VarsSystem.VarsList;

            fFormCount++;
            
            // Because the counter only grows, names stay unique: the third form ever created is
            // named after its type with "3" appended, even if earlier forms were closed.
            mdiForm.Name = mdiForm.GetType().ToString() + fFormCount.ToString();

            MdiChildrenList.Add(mdiForm);

            // The label comes from the list position, not the counter. With two forms open and the
            // first closed, a new form sits at index 1 and is labelled "View 2", the same label as
            // the remaining form.
            mdiForm.Label = "View " + (MdiChildrenList.IndexOf(mdiForm) + 1).ToString();

            // Manual placement lets the Location that callers set take effect.
            mdiForm.StartPosition = FormStartPosition.Manual;

            return mdiForm;
        }


        public FormMdi CreateNewMdiForm(Form mdiParent)
        {
            FormMdi newForm = GetNewMdiForm();

            if (mdiParent != null)
            {
                newForm.MdiParent = mdiParent;

                newForm.Location = new System.Drawing.Point(0, 0);

                // Set the form's starting size from its parent's
                newForm.Width = mdiParent.ClientSize.Width / 3;
                newForm.Height = mdiParent.ClientSize.Height / 3;
            }

            newForm.Show();

            return newForm;
        }


        /// <summary>
        /// Creates a form at the drop point and fills it with the dragged tree's blocks. A null
        /// event returns null without creating a form. Drag coordinates are in screen space, so
        /// they are converted only when a parent exists; without one, they are used as they are.
        /// </summary>
        public FormMdi CreateNewMdiForm(Form mdiParent, DragEventArgs e)
        {
            // Invalid parameter
            if (e == null) return null;


            // Convert the window screen coordinates to client coordinates.
            System.Drawing.Point localCoords = (mdiParent != null)
                ? mdiParent.PointToClient(new System.Drawing.Point(e.X, e.Y))
                : new System.Drawing.Point(e.X, e.Y);


            // Extract the treeNode from the DragEventArgs info
            TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));

            // Extract the list of block descriptors.
            List<XmlElementDescriptor> blockList = new List<XmlElementDescriptor>();
            // Collects only leaf nodes, depth first; see ExtractNodeObjects.
            ExtractNodeObjects(node, blockList);


            // Create a new Mdi form and initialise default instances of block descriptors in the TreeNode.
            FormMdi mdiForm = GetNewMdiForm();

            // An empty contentInfo keeps the default "View n" label.
            AddMdiContent(mdiForm, blockList, string.Empty);

            if (mdiParent != null)
                mdiForm.MdiParent = mdiParent;

            // Set after MdiParent so the point is taken in the parent's client coordinates.
            mdiForm.Location = localCoords;

            if (mdiParent != null)
            {
                mdiForm.Width = mdiParent.ClientSize.Width / 3;
                mdiForm.Height = mdiParent.ClientSize.Height / 3;
            }

            mdiForm.Show();

            return mdiForm;
        }


        /// <summary>
        /// mdiFormParams must be non-null; its label replaces the default only when non-empty, and
        /// no size is set here.
        /// </summary>
        public FormMdi CreateNewMdiForm(Form mdiParent, UserMdiForm mdiFormParams)
        {
            FormMdi mdiForm = GetNewMdiForm();

            AddMdiContent(mdiForm, mdiFormParams.Content.Items, mdiFormParams.Label);

            if (mdiParent != null)
                mdiForm.MdiParent = mdiParent;

            mdiForm.WindowDisplaySettings = mdiFormParams.WindowDisplaySettings;
            mdiForm.UserLabel = mdiFormParams.UserLabel;
            mdiForm.ContentSaveFolder  = mdiFormParams.ContentFolder;

            mdiForm.Show();

            return mdiForm;
        }


        /// <summary>
        /// Only TreeNode payloads are handled; any other drag data is ignored.
        /// </summary>
        public void AddMdiContent(FormMdi targetForm, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                // Extract the treeNode from the DragEventArgs info
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));


                // Extract the list of block descriptors.
                List<XmlElementDescriptor> blockList = new List<XmlElementDescriptor>();
                ExtractNodeObjects(node, blockList);


                // Add Mdi content
                AddMdiContent(targetForm, blockList, string.Empty);
            }
        }


        /// <summary>
        /// A null list returns before the label is touched. Each item is cast to
        /// XmlElementDescriptor_Block in the loop, so every item must be a block. The default
        /// behaviour is added only where SequenceControl is null, so behaviours loaded from saved
        /// content are kept.
        /// </summary>
        public void AddMdiContent(FormMdi targetForm, List<XmlElementDescriptor> content, string contentInfo)
        {
            // Invalid parameter
            if (content == null) return;


            // Set contentInfo to targetForm as needed
            if (!string.IsNullOrEmpty(contentInfo))
                targetForm.Label = contentInfo;


            // Initialize content elements
            XmlElementDescriptor_BlockList blockList = new XmlElementDescriptor_BlockList();

            blockList.Items.AddRange(content);

            if (blockList.Items.Any())
            {
                foreach (XmlElementDescriptor_Block blockDescriptor in blockList.Items)
                {
                    // Set default behavior if necessary
                    if (blockDescriptor.SequenceControl == null)
                        SetDefaultSequenceBehavior(blockDescriptor);

                    // Initialize
                    blockDescriptor.Initialize(CommonControlsInterface.DataSocket);
                }
            }


            // Transfer processed content to Mdi form
            targetForm.AddContent(blockList);
        }


        /// <summary>
        /// Walks the tree depth first and yields blocks only from leaves; tags on inner nodes are
        /// ignored. For a root with leaf A and node B holding leaves B1 and B2, the list gets A,
        /// B1, B2. A leaf is skipped if its tag is not a tree-struct descriptor or if the new
        /// instance it gives is null.
        /// </summary>
        public void ExtractNodeObjects(TreeNode node, List<XmlElementDescriptor> blockList)
        {
            if (node.Nodes.Count > 0)
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    ExtractNodeObjects(node.Nodes[i], blockList);
                }
            else
            {
                if ((node.Tag != null) && (node.Tag is XmlElementDescriptor_Block_TreeStruct))
                {
                    XmlElementDescriptor_Block blockDescriptor = ((XmlElementDescriptor_Block_TreeStruct)node.Tag).GetNewBlockDescriptorInstance();

                    if (blockDescriptor != null)
                        blockList.Add(blockDescriptor);
                }
            }
        }


        /// <summary>
        /// A drop on a managed FormMdi adds to that form. A drop on any other MDI container creates
        /// a new child at the drop point. Any other target is ignored.
        /// </summary>
        public void HandleDragDropAction(Form targetForm, DragEventArgs e)
        {
            // Invalid parameter
            if (e == null) return;


            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                if ((targetForm is FormMdi) && MdiChildrenList.Contains((FormMdi)targetForm))
                {
                    AddMdiContent((FormMdi)targetForm, e);
                    targetForm.Focus();
                }
                else if (targetForm.IsMdiContainer)
                    CreateNewMdiForm(targetForm, e);
            }
        }


        /// <summary>
        /// Null or unlisted forms are ignored. Because the form leaves the list before Close, any
        /// later call for it does nothing.
        /// </summary>
        public void RemoveMdiChild(FormMdi mdiChild)
        {
            if ((mdiChild != null) && (MdiChildrenList.Contains(mdiChild)))
            {
                mdiChild.OnMdiFormObjectDrop -= new GenericHandler<FormMdi, DragEventArgs>(HandleDragDropAction);
                mdiChild.OnMdiFormClose -= new GenericHandler<FormMdi>(RemoveMdiChild);

                mdiChild.Hide();

                mdiChild.UIComponentsContainer.ClearContent();

                MdiChildrenList.Remove(mdiChild);

                mdiChild.Close();
            }
        }


        public void RemoveMdiChildren()
        {
            // Always removes index 0, since each call shrinks the list; a foreach over the list
            // would fail when it is modified.
            while (MdiChildrenList.Count > 0)
                RemoveMdiChild(MdiChildrenList[0]);
        }



        private void OnFormMdiFileOpen(FormMdi sender, string filePath)
        {
            try
            {
                // The file is loaded before anything is cleared, so a failed load leaves the
                // form's current content and label as they were.
                UserContent content = XMLSerDes<UserContent>.Load(filePath);

                sender.UIComponentsContainer.ClearContent();
                // Cleared so that a file without a label leaves the form unlabelled, because
                // AddMdiContent ignores an empty label.
                sender.Label = string.Empty;

                AddMdiContent(sender, content.Content.Items, content.Label);

                sender.UserLabel = content.UserLabel;
            }
            catch (Exception x)
            {
                MessageBox.Show(DebugUtils.GetEntireExceptionMessage(x), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void OnFormMdiFileSave(FormMdi sender, string filePath)
        {
            try
            {
                // The container's descriptor is cast to a block list; a failing cast or write is
                // reported in the same message box.
                XMLSerDes<UserContent>.Save(new UserContent()
                { UserLabel = sender.UserLabel, Label = sender.Label, Content = (XmlElementDescriptor_BlockList)sender.UIComponentsContainer.ElementDescriptor }, filePath);
            }
            catch (Exception x)
            {
                MessageBox.Show(DebugUtils.GetEntireExceptionMessage(x), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Builds an init behaviour with one command per input. ReadWrite and ReadOnly inputs get
        /// an InputQuery, WriteOnly inputs get an InputUpdateRequest, and other access types get
        /// none. It then adds one behaviour that sets the sequencer command variable to "#NEXT".
        /// </summary>
        private void SetDefaultSequenceBehavior(XmlElementDescriptor_Block blockDescriptor)
        {
            blockDescriptor.SequenceControl = new XmlElementDescriptor_SequenceControl();
            blockDescriptor.SequenceControl.InitBehavior = new XmlElementDescriptor_Behavior();
            blockDescriptor.SequenceControl.InitBehavior.CommandList = new XmlElementDescriptor_ScriptCommandList();


            if (blockDescriptor.InputList.Items.Any())
            {
                foreach (XmlElementDescriptor input in blockDescriptor.InputList.Items)
                {
                    XmlElementDescriptor_Input inputDescriptor = (XmlElementDescriptor_Input)input;

                    if ((inputDescriptor.AccessType == InputAccessType.ReadWrite) || (inputDescriptor.AccessType == InputAccessType.ReadOnly))
                        blockDescriptor.SequenceControl.InitBehavior.CommandList.Items.Add(
                            new XmlElementDescriptor_ScriptCommand() { CommandType = ScriptCommandTypes.InputQuery, Target = inputDescriptor.Name }
                        );
                    else if (inputDescriptor.AccessType == InputAccessType.WriteOnly)
                        blockDescriptor.SequenceControl.InitBehavior.CommandList.Items.Add(
                            new XmlElementDescriptor_ScriptCommand() { CommandType = ScriptCommandTypes.InputUpdateRequest, Target = inputDescriptor.Name }
                        );

                    // Reads each input's first control, so every input needs at least one control.
                    // A TrackBar input with a MaxValue starts at that maximum.
                    if (((XmlElementDescriptor_Control)inputDescriptor.ControlList.Items[0]).ControlType == ControlType.TrackBar)
                        if (inputDescriptor.MaxValue != null)
                            inputDescriptor.UserValue = inputDescriptor.MaxValue;
                }
            }


            // Behavior[0] below is taken to be the behaviour added here, which holds when the new
            // sequence control's list starts empty.
            blockDescriptor.SequenceControl.Behavior.Add(
                new XmlElementDescriptor_Behavior());

            ((XmlElementDescriptor_Behavior)blockDescriptor.SequenceControl.Behavior[0]).CommandList =
                new XmlElementDescriptor_ScriptCommandList();

            ((XmlElementDescriptor_Behavior)blockDescriptor.SequenceControl.Behavior[0]).CommandList.Items.Add(
                new XmlElementDescriptor_ScriptCommand()
                {
                    CommandType = ScriptCommandTypes.SetValue,
                    Target = "§var_sys.SEQUENCER.COMMAND",
                    ValueTypeDescription = ValueTypeDescription.String,
                    Value = "#NEXT"
                }
                );
        }


        #endregion METHODS
    }
}
