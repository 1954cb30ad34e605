namespace dorriLia
{
  partial class FormMain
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
      this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.newViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.openWorkspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveWorkspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.loadPluginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.unloadPluginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.eventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.luaConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openFileDialog_Design = new System.Windows.Forms.OpenFileDialog();
      this.openFileDialog_Workspace = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog_Workspace = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialog_Plugin = new System.Windows.Forms.OpenFileDialog();
      this.menuStrip_Main.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip_Main
      // 
      this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.windowToolStripMenuItem});
      this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
      this.menuStrip_Main.MdiWindowListItem = this.windowToolStripMenuItem;
      this.menuStrip_Main.Name = "menuStrip_Main";
      this.menuStrip_Main.Size = new System.Drawing.Size(1008, 24);
      this.menuStrip_Main.TabIndex = 0;
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newViewToolStripMenuItem,
            this.openDesignToolStripMenuItem,
            this.toolStripSeparator1,
            this.openWorkspaceToolStripMenuItem,
            this.saveWorkspaceToolStripMenuItem,
            this.toolStripSeparator2,
            this.loadPluginToolStripMenuItem,
            this.unloadPluginToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
      this.fileToolStripMenuItem.Text = "File";
      // 
      // newViewToolStripMenuItem
      // 
      this.newViewToolStripMenuItem.Name = "newViewToolStripMenuItem";
      this.newViewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.newViewToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.newViewToolStripMenuItem.Text = "New view";
      this.newViewToolStripMenuItem.Click += new System.EventHandler(this.newViewToolStripMenuItem_Click);
      // 
      // openDesignToolStripMenuItem
      // 
      this.openDesignToolStripMenuItem.Name = "openDesignToolStripMenuItem";
      this.openDesignToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
      this.openDesignToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.openDesignToolStripMenuItem.Text = "Open design...";
      this.openDesignToolStripMenuItem.Click += new System.EventHandler(this.openDesignToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
      // 
      // openWorkspaceToolStripMenuItem
      // 
      this.openWorkspaceToolStripMenuItem.Name = "openWorkspaceToolStripMenuItem";
      this.openWorkspaceToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.openWorkspaceToolStripMenuItem.Text = "Open workspace...";
      this.openWorkspaceToolStripMenuItem.Click += new System.EventHandler(this.openWorkspaceToolStripMenuItem_Click);
      // 
      // saveWorkspaceToolStripMenuItem
      // 
      this.saveWorkspaceToolStripMenuItem.Name = "saveWorkspaceToolStripMenuItem";
      this.saveWorkspaceToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.saveWorkspaceToolStripMenuItem.Text = "Save workspace...";
      this.saveWorkspaceToolStripMenuItem.Click += new System.EventHandler(this.saveWorkspaceToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
      // 
      // loadPluginToolStripMenuItem
      // 
      this.loadPluginToolStripMenuItem.Name = "loadPluginToolStripMenuItem";
      this.loadPluginToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.loadPluginToolStripMenuItem.Text = "Load plugin...";
      this.loadPluginToolStripMenuItem.Click += new System.EventHandler(this.loadPluginToolStripMenuItem_Click);
      // 
      // unloadPluginToolStripMenuItem
      // 
      this.unloadPluginToolStripMenuItem.Name = "unloadPluginToolStripMenuItem";
      this.unloadPluginToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.unloadPluginToolStripMenuItem.Text = "Unload plugin";
      this.unloadPluginToolStripMenuItem.Click += new System.EventHandler(this.unloadPluginToolStripMenuItem_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // windowToolStripMenuItem
      // 
      this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolboxToolStripMenuItem,
            this.eventLogToolStripMenuItem,
            this.connectionToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.pluginsToolStripMenuItem,
            this.luaConsoleToolStripMenuItem});
      this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
      this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
      this.windowToolStripMenuItem.Text = "Window";
      // 
      // toolboxToolStripMenuItem
      // 
      this.toolboxToolStripMenuItem.Name = "toolboxToolStripMenuItem";
      this.toolboxToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.toolboxToolStripMenuItem.Text = "Toolbox";
      this.toolboxToolStripMenuItem.Click += new System.EventHandler(this.toolboxToolStripMenuItem_Click);
      // 
      // eventLogToolStripMenuItem
      // 
      this.eventLogToolStripMenuItem.Name = "eventLogToolStripMenuItem";
      this.eventLogToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.eventLogToolStripMenuItem.Text = "Event log";
      this.eventLogToolStripMenuItem.Click += new System.EventHandler(this.eventLogToolStripMenuItem_Click);
      // 
      // connectionToolStripMenuItem
      // 
      this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
      this.connectionToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.connectionToolStripMenuItem.Text = "Connection";
      this.connectionToolStripMenuItem.Click += new System.EventHandler(this.connectionToolStripMenuItem_Click);
      // 
      // debugToolStripMenuItem
      // 
      this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
      this.debugToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.debugToolStripMenuItem.Text = "Debug";
      this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
      // 
      // pluginsToolStripMenuItem
      // 
      this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
      this.pluginsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.pluginsToolStripMenuItem.Text = "Plugins";
      this.pluginsToolStripMenuItem.Click += new System.EventHandler(this.pluginsToolStripMenuItem_Click);
      // 
      // luaConsoleToolStripMenuItem
      // 
      this.luaConsoleToolStripMenuItem.Name = "luaConsoleToolStripMenuItem";
      this.luaConsoleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
      this.luaConsoleToolStripMenuItem.Text = "Lua console";
      this.luaConsoleToolStripMenuItem.Click += new System.EventHandler(this.luaConsoleToolStripMenuItem_Click);
      // 
      // openFileDialog_Design
      // 
      this.openFileDialog_Design.Filter = "Descriptor (*.xml)|*.xml|All files (*.*)|*.*";
      // 
      // openFileDialog_Workspace
      // 
      this.openFileDialog_Workspace.Filter = "dorriLia Workspace (*.atw)|*.atw";
      // 
      // saveFileDialog_Workspace
      // 
      this.saveFileDialog_Workspace.Filter = "dorriLia Workspace (*.atw)|*.atw";
      // 
      // openFileDialog_Plugin
      // 
      this.openFileDialog_Plugin.CheckFileExists = false;
      this.openFileDialog_Plugin.Filter = "Plugin (*.dll)|*.dll|All files (*.*)|*.*";
      // 
      // FormMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1008, 701);
      this.Controls.Add(this.menuStrip_Main);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.menuStrip_Main;
      this.Name = "FormMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "dorriLia";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
      this.Load += new System.EventHandler(this.FormMain_Load);
      this.menuStrip_Main.ResumeLayout(false);
      this.menuStrip_Main.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.MenuStrip menuStrip_Main;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newViewToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openDesignToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem openWorkspaceToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveWorkspaceToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolboxToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem eventLogToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog_Design;
    private System.Windows.Forms.OpenFileDialog openFileDialog_Workspace;
    private System.Windows.Forms.SaveFileDialog saveFileDialog_Workspace;
    private System.Windows.Forms.ToolStripMenuItem loadPluginToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem unloadPluginToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem luaConsoleToolStripMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog_Plugin;
  }
}
