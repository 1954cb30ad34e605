/*
 * Loads a board file whose component elements name child files. Board arguments are merged into
 * each child entry before the base linking runs. Each child file is then parsed, given its entry's
 * arguments, assembled in its own folder, and its tree is added under the board tree, with errors
 * collected instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace XmlDescriptors {

    [System.Xml.Serialization.XmlRoot("board")]
    public class XmlRootDescriptor_BoardRoot : XmlRootDescriptor {
        [XmlElement("component", typeof(XmlElementDescriptor_ChildDescriptor), IsNullable = false)]
        public List<XmlElementDescriptor> ChildDescriptorsList = new List<XmlElementDescriptor>();
        /// <summary>
        /// Same loading as the device, without picking out a variable block; a null descriptor also
        /// ends the loop here.
        /// </summary>
        protected override void AssembleFileStructure() {
            foreach(XmlElementDescriptor_ChildDescriptor member in ChildDescriptorsList) {
                // Captured for each child and restored in finally, even after an error or the
                // early return.
                string startupDir = Directory.GetCurrentDirectory();
                try {
                    XmlParser parser = new XmlParser();
                    // Resolved against the current directory, which loading the board left at the
                    // board's folder.
                    string fileName = Path.GetFullPath(member.FilePath);
                    parser.LoadXmlFile(fileName);
                    XmlRootDescriptor desc = parser.Descriptor;
                    if(desc == null) { return; }
                    // The entry's arguments, which already hold the board arguments, replace
                    // same-named arguments of the child file.
                    desc.ArgumentsList.MergeWith(member.ArgumentsList);
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(fileName));
                    // Assembling inside the child's folder lets nested relative paths resolve from
                    // there.
                    desc.Assemble();
                    fTreeView.Nodes.Add(desc.TreeView);
                } catch(Exception ex) { RetainException(ex); }
                finally { Directory.SetCurrentDirectory(startupDir); }
            }
        }

        /// <summary>
        /// The board arguments are passed down to each child component.
        /// </summary>
        protected override void AssignArguments() {
            if(ChildDescriptorsList != null && ChildDescriptorsList.Count > 0) {
                foreach(XmlElementDescriptor_ChildDescriptor child in ChildDescriptorsList) {
                    child.ArgumentsList.MergeWith(this.ArgumentsList);
                }
            }
            base.AssignArguments();
        }
    }
}
