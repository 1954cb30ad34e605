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
    public class Panel_DataControl : XmlUIComponent, IXmlUserInterfaceComponentDataCommandPanel, IXmlUserInterfaceComponentDataCommandManager
    {
        private List<IXmlUserInterfaceComponentDataCommandManager> fManagerList = new List<IXmlUserInterfaceComponentDataCommandManager>();

        private TableLayoutPanel tableLayoutPanel_Buttons;
        private Button button_Read;
        private Button button_Equal;
        private Button button_Init;
        private Button button_Send;
        private Button button_Update;

        public Panel_DataControl()
        {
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

        #region Component Designer generated code

        private Button NewButton(string name, string text, int index, EventHandler handler)
        {
            Button button = new Button();
            button.Dock = DockStyle.Fill;
            button.Font = new System.Drawing.Font(this.Font.FontFamily, 6.75F);
            button.Margin = new Padding(0);
            button.Name = name;
            button.Padding = new Padding(0);
            button.TabIndex = index;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += handler;
            this.tableLayoutPanel_Buttons.Controls.Add(button, index, 0);
            return button;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Buttons: one equal column per button, so the buttons always fill the panel
            // 
            this.tableLayoutPanel_Buttons.ColumnCount = 5;
            for (int i = 0; i < 5; i++)
                this.tableLayoutPanel_Buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 5));
            this.tableLayoutPanel_Buttons.Dock = DockStyle.Fill;
            this.tableLayoutPanel_Buttons.Margin = new Padding(0);
            this.tableLayoutPanel_Buttons.Name = "tableLayoutPanel_Buttons";
            this.tableLayoutPanel_Buttons.RowCount = 1;
            this.tableLayoutPanel_Buttons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.button_Read = NewButton("button_Read", "R", 0, this.Query);
            this.button_Equal = NewButton("button_Equal", "=", 1, this.Equal);
            this.button_Init = NewButton("button_Init", "I", 2, this.SetInitial);
            this.button_Send = NewButton("button_Send", "S", 3, this.Set);
            this.button_Update = NewButton("button_Update", "U", 4, this.Update);
            // 
            // Panel_DataControl
            // 
            // Scaled with the control that hosts it, so its anchors keep their distances.
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Margin = new Padding(0);
            this.Name = "Panel_DataControl";
            this.Size = new System.Drawing.Size(100, 20);
            this.Controls.Add(this.tableLayoutPanel_Buttons);
            this.tableLayoutPanel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
