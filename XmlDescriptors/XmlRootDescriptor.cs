/*
 * Base of each deserialized descriptor file, holding its name attribute, block descriptions, block
 * tree, argument list and file list. Assemble merges arguments down the block tree and binds each
 * leaf block to the description with the same name. It then builds a Windows Forms tree and lets
 * subclasses load further files. An error in the first three steps skips the rest of them but is
 * kept, and file structure assembly still runs. All kept errors are then thrown together.
 */
using System;
using System.Windows.Forms;

using System.Xml.Serialization;

using drameNia.Utils;

namespace XmlDescriptors
{
	public class XmlRootDescriptor
	{
        [XmlIgnore]
        XmlElementDescriptor_GenericAttribute<string> NameAttr = new XmlElementDescriptor_GenericAttribute<string>();
        [XmlAttribute("name")]
        public string NameValueDescription { get { return NameAttr.ValueDescription; } set { NameAttr.ValueDescription = value; } }
        [XmlIgnore]
        public string Name { get { return NameAttr.Value; } set { NameAttr.Value = value; } }

        [XmlElement("block_description", typeof(XmlElementDescriptor_BlockList), IsNullable = false)]
        public XmlElementDescriptor_BlockList BlockDescriptors = new XmlElementDescriptor_BlockList();
        [XmlElement("block_list", typeof(XmlElementDescriptor_BlockList_TreeStruct), IsNullable = false)]
        public XmlElementDescriptor_BlockList_TreeStruct BlockTreeStruct = new XmlElementDescriptor_BlockList_TreeStruct();
        [XmlElement("arg_list", typeof(XmlElementDescriptor_ArgumentList), IsNullable = false)]
        public XmlElementDescriptor_ValueContainerList ArgumentsList = new XmlElementDescriptor_ArgumentList();
        [XmlElement("file_list", typeof(XmlElementDescriptor_FileList), IsNullable = false)]
        public XmlElementDescriptor_FileList FileList = new XmlElementDescriptor_FileList();

        [XmlIgnore]
        protected TreeNode fTreeView = new TreeNode();
        /// <summary>
        /// Set by the device root from a child file; being a public field without XmlIgnore, the
        /// serializer also maps it as an element.
        /// </summary>
        public XmlElementDescriptor_BlockList VariableBlock;
        [XmlIgnore]
        public TreeNode TreeView { get { return fTreeView; } }
        /// <summary>
        /// Created on the first retained error and null while none is kept.
        /// </summary>
        protected MultipleExceptionList InnerExceptions;

        public void Assemble()
        {
            try
            {
                // An exception here skips the remaining steps of the three, so a binding failure
                // also leaves the tree view unbuilt.
                AssignArguments();
                AssignBlockDescriptors();
                CreateTreeView();
            }
            catch (Exception ex)
            {
                RetainException(ex);
            }
            // Runs even after a failure above so child files still load; the next call throws
            // everything retained.
            AssembleFileStructure();
            CheckThrowExceptions();
        }

        protected virtual void AssignArguments()
        {
            // Root arguments go to each top-level block. A block with sub-blocks merges them
            // through MergeArgumentLists. A leaf merges them into its own list, where a same-named
            // root argument replaces the leaf's.
            if (BlockTreeStruct.Items.Count > 0)
            {
                if (ArgumentsList.Items.Count > 0)
                {
                    foreach (XmlElementDescriptor_Block_TreeStruct blockTree in BlockTreeStruct.Items)
                        if (blockTree.BlockList.Count > 0)
                            blockTree.MergeArgumentLists(ArgumentsList);
                        else
                            blockTree.ArgumentsList.MergeWith(ArgumentsList);
                }
            }

            if (ArgumentsList != null)
            {
                if (ArgumentsList.Items.Count > 0)
                {
                    // NameAttr is linked only when the list has items, so a file without arguments
                    // keeps its name attribute unlinked.
                    ArgumentsList.LinkToParameters(ArgumentsList, true);
                    NameAttr.LinkTo(ArgumentsList);
                }
            }
        }

        protected virtual void AssembleFileStructure()
        {
        }

        private void AssignBlockDescriptors()
        {
            for (int i = 0; i < BlockTreeStruct.Items.Count; i++)
            {
                LinkToBlockDescriptor((XmlElementDescriptor_Block_TreeStruct)BlockTreeStruct.Items[i]);
            }
        }

        /// <summary>
        /// Recurses through sub-blocks and binds leaves only. A leaf takes the first description
        /// whose Name equals its Description; with no match its BlockDescriptor is left unchanged.
        /// </summary>
        private void LinkToBlockDescriptor(XmlElementDescriptor_Block_TreeStruct block)
        {
            if (block.BlockList.Count > 0)
                for (int i = 0; i < block.BlockList.Count; i++)
                {
                    LinkToBlockDescriptor((XmlElementDescriptor_Block_TreeStruct)block.BlockList[i]);
                }
            else
                foreach (XmlElementDescriptor_Block blockDescriptor in BlockDescriptors.Items)
                    if (block.Description == blockDescriptor.Name)
                    {
                        block.BlockDescriptor = blockDescriptor;
                        break;
                    }
        }

        public void CreateTreeView()
        {
            TreeNode[] childNodes = BlockTreeStruct.GetChildNodes();
            // A tree with no child nodes gives a single node labeled with Name.
            fTreeView = (childNodes != null) ? new TreeNode(this.Name, childNodes) : new TreeNode(this.Name);
        }

        protected void RetainException(Exception ex)
        {
            // A null exception is ignored and creates no list.
            if (ex == null) return;
            if (this.InnerExceptions == null)
                this.InnerExceptions = new MultipleExceptionList(this.Name);
            this.InnerExceptions.AddInnerException(ex);
        }

        /// <summary>
        /// Throws the collected list itself, which holds every retained error in order.
        /// </summary>
        protected void CheckThrowExceptions()
        {
            if (this.InnerExceptions != null)
                throw this.InnerExceptions;
        }
	}
}
