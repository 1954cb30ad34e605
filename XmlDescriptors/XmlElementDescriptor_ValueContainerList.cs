/*
 * Base for descriptor lists of named value containers; subclasses override Items to give it an XML
 * element name. This class keeps the backing list and exposes its value containers through
 * IValueContainerList. It merges another list into this one by name and updates each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XmlDescriptors {
    [Serializable]
    public abstract class XmlElementDescriptor_ValueContainerList : XmlElementDescriptor, IValueContainerList {
        [System.Xml.Serialization.XmlIgnore]
        protected List<XmlElementDescriptor> fItems = new List<XmlElementDescriptor>();
        [System.Xml.Serialization.XmlIgnore]
        public virtual List<XmlElementDescriptor> Items {
            get { return fItems; }
            set { fItems = value; }
        }
        /// <summary>
        /// Builds a new list on each read that holds only the value-container items, so changes to
        /// it do not reach fItems.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        IList<IValueContainer> IValueContainerList.Items {
            get {
                return new List<IValueContainer>(from item in fItems.Where(item => item is IValueContainer) select (IValueContainer)item);
            }
        }
        public void MergeWith(XmlElementDescriptor_ValueContainerList valList) {
            // Merging a list with itself does nothing; the incoming items are cloned, so the two
            // lists never share item objects.
            if (this.Equals(valList)) return;
            if (valList.Items.Count > 0) {
                // An empty target simply takes clones of all incoming items, without name
                // matching.
                if (fItems.Count == 0) {
                    foreach (XmlElementDescriptor_ValueContainer valExternal in valList.Items)
                        fItems.Add((XmlElementDescriptor_ValueContainer)valExternal.Clone());
                } else {
                    foreach (XmlElementDescriptor_ValueContainer valExternal in valList.Items) {
                        // An item with the same Name is replaced in place by a clone, keeping its
                        // position, and new names are appended. Example: [a, b] merged with [b',
                        // c] gives [a, b', c].
                        XmlElementDescriptor targetInList = fItems.Find(x => x is XmlElementDescriptor_ValueContainer && ((XmlElementDescriptor_ValueContainer)x).Name == valExternal.Name);
                        if (targetInList != null) {
                            this.fItems[fItems.IndexOf(targetInList)] = (XmlElementDescriptor_ValueContainer)valExternal.Clone();  // Replace nd. descriptor by 'external' descriptor
                        } else {
                            fItems.Add((XmlElementDescriptor_ValueContainer)valExternal.Clone());                                 // Add external descriptor
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each item is cast to a value container and updated in list order.
        /// </summary>
        public void UpdateAll() {
            if (fItems.Count > 0)
                foreach (XmlElementDescriptor_ValueContainer vc in fItems)
                    vc.Update();
        }
    }
}
