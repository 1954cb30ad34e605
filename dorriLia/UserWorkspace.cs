using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace dorriLia
{
    /// <summary>
    /// 
    /// </summary>
    [XmlRoot("Workspace")]
    public class UserWorkspace
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("ApplicationSettings")]
        public ApplicationSettings ApplicationSettings = new ApplicationSettings();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("WorkspaceElements", typeof(WorkspaceElements), IsNullable=false)]
        public WorkspaceElements WorkspaceElements = new WorkspaceElements();
    }

    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class WorkspaceElements
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("UserMdiForm", typeof(UserMdiForm), IsNullable = false)]
        public List<UserMdiForm> MdiForms = new List<UserMdiForm>();
    }

    /// <summary>
    /// 
    /// </summary>
    [XmlRoot("UserContent")]
    public class UserContent
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlAttribute("Label")]
        public string Label;
        /// <summary>
        /// 
        /// </summary>
        [XmlAttribute("UserLabel")]
        public string UserLabel;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Content", typeof(XmlDescriptors.XmlElementDescriptor_BlockList), IsNullable = false)]
        public XmlDescriptors.XmlElementDescriptor_BlockList Content = new XmlDescriptors.XmlElementDescriptor_BlockList();
    }

    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class UserMdiForm : UserContent
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("ContentFolder", IsNullable = false)]
        public String ContentFolder = String.Empty;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("WindowSettings")]
        public drameNia.FormProperties.WindowDisplaySettings WindowDisplaySettings = new drameNia.FormProperties.WindowDisplaySettings();
    }
}
