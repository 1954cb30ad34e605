/*
 * Describes a device built from board and component child files. Before base assembly, it merges
 * the device's arguments into each child entry. Afterwards each child file is parsed, given its
 * entry's arguments, assembled in its own folder and added under the device's tree node. Errors
 * are retained per child so the others still load, and the working directory is restored after
 * each child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.IO;

namespace XmlDescriptors {

    [XmlRoot("device")]
    public class XmlRootDescriptor_DeviceRoot : XmlRootDescriptor {
        [XmlElement("board", typeof(XmlElementDescriptor_ChildDescriptor), IsNullable = false)]
        public List<XmlElementDescriptor> BoardDescriptorsList = new List<XmlElementDescriptor>();
        [XmlElement("component", typeof(XmlElementDescriptor_ChildDescriptor), IsNullable = false)]
        public List<XmlElementDescriptor> ComponentDescriptorsList = new List<XmlElementDescriptor>();
        [XmlIgnore]
        public List<XmlElementDescriptor> ChildDescriptorsList {
            // Builds a new list on each read, boards first and then components.
            get {
                List<XmlElementDescriptor> lst = new List<XmlElementDescriptor>();
                if(BoardDescriptorsList.Count > 0) lst.AddRange(BoardDescriptorsList);
                if(ComponentDescriptorsList.Count > 0) lst.AddRange(ComponentDescriptorsList);
                return lst;
            }
        }

        protected override void AssembleFileStructure() {
            string startupDir = Directory.GetCurrentDirectory();
            foreach(XmlElementDescriptor_ChildDescriptor child in ChildDescriptorsList) {
                try {
                    try {
                        XmlParser parser = new XmlParser();
                        // A relative FilePath resolves against startupDir, because the directory
                        // is restored after each child.
                        string fileName = Path.GetFullPath(child.FilePath);
                        parser.LoadXmlFile(fileName);
                        XmlRootDescriptor desc = parser.Descriptor;
                        // An unknown root tag leaves the method here, so no later child is loaded;
                        // the finally still restores the directory.
                        if(desc == null) { return; }
                        //args: name = Variables
                        foreach(XmlElementDescriptor arg in desc.ArgumentsList.Items) {
                            // A child whose component_name argument reads "Variables" supplies the
                            // device's VariableBlock; a later such child replaces an earlier one.
                            if(((XmlElementDescriptor_Argument)arg).Name == "component_name" &&
                                ((XmlElementDescriptor_Argument)arg).Value.ToString() == "Variables") {
                                VariableBlock = desc.BlockDescriptors;
                            }
                        }
                        // Entry arguments override the child file's own same-named arguments.
                        desc.ArgumentsList.MergeWith(child.ArgumentsList);
                        // Keeps relative paths inside the child resolving from the child's folder
                        // while it assembles.
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(fileName));
                        desc.Assemble();
                        // The device node was built by CreateTreeView earlier in Assemble, so
                        // child trees are added after it exists.
                        fTreeView.Nodes.Add(desc.TreeView);
                    } catch(Exception ex) { RetainException(ex); }
                } finally {
                    Directory.SetCurrentDirectory(startupDir);
                }
            }
        }

        protected override void AssignArguments() {
            if(ChildDescriptorsList != null && ChildDescriptorsList.Count > 0) {
                foreach(XmlElementDescriptor_ChildDescriptor child in ChildDescriptorsList) {
                    // Device arguments replace same-named entry arguments first, so device values
                    // reach the loaded child through the entry.
                    child.ArgumentsList.MergeWith(this.ArgumentsList);
                }
            }
            base.AssignArguments();
        }
    }
}
