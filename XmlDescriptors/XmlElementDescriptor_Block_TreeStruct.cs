/*
 * A block in a tree of blocks read from XML, with nested block elements and an argument list.
 * GetTreeView builds a TreeNode recursively, and MergeArgumentLists pushes an argument list down
 * to the leaf blocks. GetNewBlockDescriptorInstance deep-copies the attached BlockDescriptor and
 * merges this block's arguments into the copy, leaving BlockDescriptor itself unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace XmlDescriptors
{
	public class XmlElementDescriptor_Block_TreeStruct : XmlElementDescriptor
	{
        // fields

		[XmlAttribute("name")]
        public string Name = string.Empty;

		[XmlAttribute("desc")]
        public string Description;

		[XmlAttribute("isTest")]
        public bool IsTestBlock;

		[XmlIgnore]
        public XmlElementDescriptor_Block BlockDescriptor;

		// methods

		public TreeNode GetTreeView()
        {
			TreeNode thisNode = new TreeNode(Name);
			thisNode.Text = Name;
			thisNode.ToolTipText = Description;
			thisNode.Nodes.AddRange(this.GetChildNodes());
			// Only leaf nodes carry the block in Tag; nodes with children get null, so code
			// reading Tag finds a block only on leaves.
			thisNode.Tag = thisNode.Nodes.Count > 0 ? null : this;
			return thisNode;
        }

		private TreeNode[] GetChildNodes()
		{
			if (this.BlockList != null && this.BlockList.Count > 0)
			{
				TreeNode[] childNodes = new TreeNode[this.BlockList.Count];
				for (int i = 0; i < this.BlockList.Count; ++i)
					childNodes[i] = ((XmlElementDescriptor_Block_TreeStruct)this.BlockList[i]).GetTreeView();
				return childNodes;
			}
			// An empty array rather than null, because TreeNodeCollection.AddRange throws on null.
			return new TreeNode[0];
		}

		public void MergeArgumentLists(XmlElementDescriptor_ValueContainerList argList)
		{
			if (this.BlockList.Count > 0)
			{
				foreach (XmlElementDescriptor_Block_TreeStruct curBlock in this.BlockList)
				{
					// Recursion stops at leaves, so only leaf argument lists are merged; called on
					// a leaf itself, the method changes nothing.
					if (curBlock.BlockList.Count > 0)
						curBlock.MergeArgumentLists(argList);
					else
						curBlock.ArgumentsList.MergeWith(argList);
				}
			}
		}

        public XmlElementDescriptor_Block GetNewBlockDescriptorInstance()
        {
            XmlElementDescriptor_Block thisBlock = drameNia.Utils.ObjectCopier.DeepCopy(this.BlockDescriptor);
            // When the copy comes back null, for example with no BlockDescriptor attached, the
            // caller gets null.
            if (thisBlock == null)
                return null;
            thisBlock.ArgumentsList.MergeWith(this.ArgumentsList);
            return thisBlock;
        }

		[XmlElement("block", typeof(XmlElementDescriptor_Block_TreeStruct), IsNullable = false)]
        public List<XmlElementDescriptor> BlockList = new List<XmlElementDescriptor>();

		[XmlElement("arg_list", typeof(XmlElementDescriptor_ArgumentList), IsNullable = false)]
        public XmlElementDescriptor_ArgumentList ArgumentsList = new XmlElementDescriptor_ArgumentList();
	}
}
