/*
 * Holds the "command" elements read from XML and runs each one in list order when Execute is
 * called.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace XmlDescriptors {
    [Serializable]
    public class XmlElementDescriptor_ScriptCommandList : XmlElementDescriptor {
        [XmlElement("command", typeof(XmlElementDescriptor_ScriptCommand), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();
        public void Execute() {
            if(Items.Count > 0) {
                // Each item is cast to a script command, so another descriptor type here throws.
                foreach(XmlElementDescriptor_ScriptCommand cmd in Items)
                    cmd.Execute();
            }
        }
    }
}
