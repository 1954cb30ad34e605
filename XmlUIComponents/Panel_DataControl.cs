using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XmlUIComponents
{
    /// <summary>
    /// Global data command buttons R, =, I, S and U. Each button runs Query, Equal, SetInitial, Set
    /// or Update on every attached data command manager. The panel is a manager itself, so a block
    /// header's panel attached to the container's panel passes the container's commands on to the
    /// controls of its block.
    /// </summary>
    public partial class Panel_DataControl : XmlUIComponent, IXmlUserInterfaceComponentDataCommandPanel, IXmlUserInterfaceComponentDataCommandManager
    {
        private List<IXmlUserInterfaceComponentDataCommandManager> fManagerList = new List<IXmlUserInterfaceComponentDataCommandManager>();

        public Panel_DataControl()
        {
            // InitializeComponent sets AutoScaleMode.Inherit: the panel is scaled with the control
            // that hosts it, so its anchors keep their distances.
            InitializeComponent();
        }

        #region IXmlUserInterfaceComponentDataCommandPanel Members

        public void AttachInterface(IXmlUserInterfaceComponentDataCommandManager dataControlInterface)
        {
            if (!fManagerList.Contains(dataControlInterface))
                fManagerList.Add(dataControlInterface);
        }

        public void DetachInterface(IXmlUserInterfaceComponentDataCommandManager dataControlInterface)
        {
            fManagerList.Remove(dataControlInterface);
        }

        #endregion

        #region IXmlUserInterfaceComponentDataCommandManager Members

        // The list is copied, so a manager may attach or detach while the command runs.

        public void Query(object sender, EventArgs e)
        {
            foreach (IXmlUserInterfaceComponentDataCommandManager manager in fManagerList.ToArray())
                manager.Query(sender, e);
        }

        public void Equal(object sender, EventArgs e)
        {
            foreach (IXmlUserInterfaceComponentDataCommandManager manager in fManagerList.ToArray())
                manager.Equal(sender, e);
        }

        public void SetInitial(object sender, EventArgs e)
        {
            foreach (IXmlUserInterfaceComponentDataCommandManager manager in fManagerList.ToArray())
                manager.SetInitial(sender, e);
        }

        public void Set(object sender, EventArgs e)
        {
            foreach (IXmlUserInterfaceComponentDataCommandManager manager in fManagerList.ToArray())
                manager.Set(sender, e);
        }

        public void Update(object sender, EventArgs e)
        {
            foreach (IXmlUserInterfaceComponentDataCommandManager manager in fManagerList.ToArray())
                manager.Update(sender, e);
        }

        #endregion
    }
}
