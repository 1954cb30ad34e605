/*
 * Describes one control of an input. Its ControlType is read from the "class" attribute, and its
 * label and hint are each held in a generic attribute that is serialized through a
 * ValueDescription property and read by code through a typed property. It also carries a list of
 * item elements. ValueAccess is not serialized and is assigned at runtime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions.Enumerators; 

namespace XmlDescriptors
{
    /// <summary>
    /// This object represents CONTROL instance.
    /// It inherits XmlElementDescriptor and contains list 
    /// of possible handy input types (which corresponds with displayable form controls).
    /// </summary>
    [Serializable()]
    public class XmlElementDescriptor_Control : XmlElementDescriptor, IControlValueHandler
    {
        /// <summary>
        /// The block code compares this against ControlType.StatusLabel to find a block's feedback
        /// input.
        /// </summary>
        [XmlAttribute("class")]
        public ControlType ControlType;

        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> LabelAttr = new XmlElementDescriptor_GenericAttribute<string>();

        [XmlAttribute("label")]
        public string LabelValueDescription
        {
            get { return LabelAttr.ValueDescription; }
            set { LabelAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string Label
        {
            get { return LabelAttr.Value; }
            set { LabelAttr.Value = value; }
        }

        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> HintAttr = new XmlElementDescriptor_GenericAttribute<string>();

        [XmlAttribute("hint")]
        public string HintValueDescription
        {
            get { return HintAttr.ValueDescription; }
            set { HintAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string Hint
        {
            get { return HintAttr.Value; }
            set { HintAttr.Value = value; }
        }

        [XmlElement("item", typeof(XmlElementDescriptor_Item), IsNullable = false)]
        public List<XmlElementDescriptor> ControlItemList = new List<XmlElementDescriptor>();

        /// <summary>
        /// Not serialized, so it stays null until runtime code assigns it.
        /// </summary>
        [XmlIgnore]
        public IValueControl ValueAccess { get; set; }
    }
}
