/*
 * Holds the top-level block elements and turns them into Windows Forms tree nodes, one root node
 * per item in list order. GetChildNodes returns null, not an empty array, when there are no items,
 * and every item must be a XmlElementDescriptor_Block_TreeStruct, since the cast throws otherwise.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace XmlDescriptors
{
	public class XmlElementDescriptor_BlockList_TreeStruct : XmlElementDescriptor
	{
		[XmlElement("block", typeof(XmlElementDescriptor_Block_TreeStruct))]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();
		public TreeNode[] GetChildNodes()
        {
			if (this.Items != null && this.Items.Count > 0)
			{
				TreeNode[] childNodes = new TreeNode[this.Items.Count];
				for (int i = 0; i < this.Items.Count; ++i)
					childNodes[i] = ((XmlElementDescriptor_Block_TreeStruct)this.Items[i]).GetTreeView();
				return childNodes;
			}
			return null;
        }
	}
}
