/*
 * Reads an init behavior and a list of further behaviors from XML, each choosing which command
 * list to run. A behavior with no condition always yields its own commands. Otherwise its
 * condition either picks its commands or hands the choice to its else chain. When that chain ends
 * without a match, an empty list comes back. SetAccessibleElements passes a delegate to
 * StructureApplyOperation that gives the accessible elements to every script command it receives.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors {

    [Serializable]
    public class XmlElementDescriptor_SequenceControl : XmlElementDescriptor {
        [System.Xml.Serialization.XmlElement("init", typeof(XmlElementDescriptor_Behavior), IsNullable = false)]
        public XmlElementDescriptor_Behavior InitBehavior = new XmlElementDescriptor_Behavior();
        [System.Xml.Serialization.XmlElement("behavior", typeof(XmlElementDescriptor_Behavior), IsNullable = false)]
        public List<XmlElementDescriptor> Behavior = new List<XmlElementDescriptor>();

        public void SetAccessibleElements(IAccessibleElements elements) {
            StructureApplyOperation(new StructureOperationDelegate(desc =>
            {
                if (desc is XmlElementDescriptor_ScriptCommand)
                    ((XmlElementDescriptor_ScriptCommand)desc).AccessibleElements = elements;
            }), true, new Stack<object>());
        }
    }

    [Serializable]
    public class XmlElementDescriptor_Behavior : XmlElementDescriptor {
        [XmlElement("condition", typeof(XmlElementDescriptor_LogicalExpression), IsNullable = false)]
        public XmlElementDescriptor_LogicalExpression Expression = null;
        [XmlElement("else", typeof(XmlElementDescriptor_Behavior), IsNullable = false)]
        public XmlElementDescriptor_Behavior Else = null;
        [System.Xml.Serialization.XmlElement("command_list", typeof(XmlElementDescriptor_ScriptCommandList), IsNullable = false)]
        public XmlElementDescriptor_ScriptCommandList CommandList = new XmlElementDescriptor_ScriptCommandList();

        /// <summary>
        /// Example: condition false with an unconditional Else returns Else's commands. Condition
        /// false with no Else returns a fresh empty list, so Execute runs nothing.
        /// </summary>
        public XmlElementDescriptor_ScriptCommandList GetCommandList() {
            if (Expression != null) {
                if (Expression.GetResult()) {
                    return CommandList;
                } else if (Else != null) {
                    return Else.GetCommandList();
                }
                return new XmlElementDescriptor_ScriptCommandList();
            } else {
                return CommandList;
            }
        }
        public void Execute() {
            GetCommandList().Execute();
        }
    }
}
