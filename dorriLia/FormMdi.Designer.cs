namespace dorriLia
{
  partial class FormMdi
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMdi));
      this.menuStrip_Mdi = new System.Windows.Forms.MenuStrip();
      this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.windowLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTextBox_WindowLabel = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.saveContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.loadContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.redefineOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editBehaviorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveFileDialog_FormContent = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialog_FormContent = new System.Windows.Forms.OpenFileDialog();
      this.UIComponentsContainer = new XmlUIComponents.XmlUIComponent_BlockContainer();
      this.menuStrip_Mdi.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip_Mdi
      // 
      this.menuStrip_Mdi.AllowMerge = false;
      this.menuStrip_Mdi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
      this.menuStrip_Mdi.Location = new System.Drawing.Point(0, 0);
      this.menuStrip_Mdi.Name = "menuStrip_Mdi";
      this.menuStrip_Mdi.Size = new System.Drawing.Size(668, 24);
      this.menuStrip_Mdi.TabIndex = 3;
      this.menuStrip_Mdi.Text = "Window";
      // 
      // optionsToolStripMenuItem
      // 
      this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowLabelToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveContentToolStripMenuItem,
            this.loadContentToolStripMenuItem,
            this.toolStripSeparator2,
            this.redefineOrderToolStripMenuItem,
            this.editBehaviorToolStripMenuItem});
      this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
      this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
      this.optionsToolStripMenuItem.Text = "Options";
      // 
      // windowLabelToolStripMenuItem
      // 
      this.windowLabelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_WindowLabel});
      this.windowLabelToolStripMenuItem.Name = "windowLabelToolStripMenuItem";
      this.windowLabelToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.windowLabelToolStripMenuItem.Text = "Window label";
      // 
      // toolStripTextBox_WindowLabel
      // 
      this.toolStripTextBox_WindowLabel.Name = "toolStripTextBox_WindowLabel";
      this.toolStripTextBox_WindowLabel.Size = new System.Drawing.Size(100, 23);
      this.toolStripTextBox_WindowLabel.TextChanged += new System.EventHandler(this.toolStripTextBox_WindowLabel_TextChanged);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
      // 
      // saveContentToolStripMenuItem
      // 
      this.saveContentToolStripMenuItem.Name = "saveContentToolStripMenuItem";
      this.saveContentToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.saveContentToolStripMenuItem.Text = "Save content...";
      this.saveContentToolStripMenuItem.Click += new System.EventHandler(this.saveContentToolStripMenuItem_Click);
      // 
      // loadContentToolStripMenuItem
      // 
      this.loadContentToolStripMenuItem.Name = "loadContentToolStripMenuItem";
      this.loadContentToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.loadContentToolStripMenuItem.Text = "Load content...";
      this.loadContentToolStripMenuItem.Click += new System.EventHandler(this.loadContentToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
      // 
      // redefineOrderToolStripMenuItem
      // 
      this.redefineOrderToolStripMenuItem.Name = "redefineOrderToolStripMenuItem";
      this.redefineOrderToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
      this.redefineOrderToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.redefineOrderToolStripMenuItem.Text = "Edit order...";
      this.redefineOrderToolStripMenuItem.Click += new System.EventHandler(this.redefineOrderToolStripMenuItem_Click);
      // 
      // editBehaviorToolStripMenuItem
      // 
      this.editBehaviorToolStripMenuItem.Enabled = false;
      this.editBehaviorToolStripMenuItem.Name = "editBehaviorToolStripMenuItem";
      this.editBehaviorToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.editBehaviorToolStripMenuItem.Text = "Edit behavior...";
      this.editBehaviorToolStripMenuItem.Click += new System.EventHandler(this.editBehaviorToolStripMenuItem_Click);
      // 
      // saveFileDialog_FormContent
      // 
      this.saveFileDialog_FormContent.Filter = "dorriLia List View (*.atv)|*.atv";
      this.saveFileDialog_FormContent.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FormContent_FileOk);
      // 
      // openFileDialog_FormContent
      // 
      this.openFileDialog_FormContent.Filter = "dorriLia List View (*.atv)|*.atv";
      this.openFileDialog_FormContent.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FormContent_FileOk);
      // 
      // UIComponentsContainer
      // 
      this.UIComponentsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.UIComponentsContainer.BlockSequenceController = null;
      this.UIComponentsContainer.Caption = null;
      this.UIComponentsContainer.DataControlPanel = null;
      this.UIComponentsContainer.DataSocket = null;
      this.UIComponentsContainer.Highlight = false;
      this.UIComponentsContainer.Hint = "";
      this.UIComponentsContainer.Location = new System.Drawing.Point(0, 24);
      this.UIComponentsContainer.Margin = new System.Windows.Forms.Padding(0);
      this.UIComponentsContainer.Minimized = false;
      this.UIComponentsContainer.Name = "UIComponentsContainer";
      this.UIComponentsContainer.Selectable = true;
      this.UIComponentsContainer.Selected = false;
      this.UIComponentsContainer.Size = new System.Drawing.Size(668, 76);
      this.UIComponentsContainer.SystemVariablesList = null;
      this.UIComponentsContainer.TabIndex = 2;
      this.UIComponentsContainer.AllowDrop = true;
      this.UIComponentsContainer.DragDrop += new System.Windows.Forms.DragEventHandler(this.UIComponentsContainer_DragDrop);
      this.UIComponentsContainer.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMdi_DragEnter);
      // 
      // FormMdi
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(668, 102);
      this.Controls.Add(this.UIComponentsContainer);
      this.Controls.Add(this.menuStrip_Mdi);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip_Mdi;
      this.Name = "FormMdi";
      this.Text = "FormMdi";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMdi_FormClosing);
      this.Load += new System.EventHandler(this.FormMdi_Load);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMdi_DragDrop);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMdi_DragEnter);
      this.menuStrip_Mdi.ResumeLayout(false);
      this.menuStrip_Mdi.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public XmlUIComponents.XmlUIComponent_BlockContainer UIComponentsContainer;
    private System.Windows.Forms.MenuStrip menuStrip_Mdi;
    private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowLabelToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem redefineOrderToolStripMenuItem;
    private System.Windows.Forms.ToolStripTextBox toolStripTextBox_WindowLabel;
    private System.Windows.Forms.ToolStripMenuItem saveContentToolStripMenuItem;
    private System.Windows.Forms.SaveFileDialog saveFileDialog_FormContent;
    private System.Windows.Forms.OpenFileDialog openFileDialog_FormContent;
    private System.Windows.Forms.ToolStripMenuItem loadContentToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem editBehaviorToolStripMenuItem;
  }
}
