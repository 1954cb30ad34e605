namespace dorriLia
{
  partial class FormLuaConsole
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLuaConsole));
      this.menuStrip_Console = new System.Windows.Forms.MenuStrip();
      this.scriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.textBox_Output = new System.Windows.Forms.TextBox();
      this.textBox_Input = new System.Windows.Forms.TextBox();
      this.openFileDialog_Script = new System.Windows.Forms.OpenFileDialog();
      this.menuStrip_Console.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip_Console
      // 
      this.menuStrip_Console.AllowMerge = false;
      this.menuStrip_Console.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scriptToolStripMenuItem});
      this.menuStrip_Console.Location = new System.Drawing.Point(0, 0);
      this.menuStrip_Console.Name = "menuStrip_Console";
      this.menuStrip_Console.Size = new System.Drawing.Size(400, 24);
      this.menuStrip_Console.TabIndex = 0;
      // 
      // scriptToolStripMenuItem
      // 
      this.scriptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.runToolStripMenuItem,
            this.stopToolStripMenuItem});
      this.scriptToolStripMenuItem.Name = "scriptToolStripMenuItem";
      this.scriptToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
      this.scriptToolStripMenuItem.Text = "Script";
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.openToolStripMenuItem.Text = "Open...";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
      // 
      // runToolStripMenuItem
      // 
      this.runToolStripMenuItem.Name = "runToolStripMenuItem";
      this.runToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.runToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.runToolStripMenuItem.Text = "Run";
      this.runToolStripMenuItem.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
      // 
      // stopToolStripMenuItem
      // 
      this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
      this.stopToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F5)));
      this.stopToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.stopToolStripMenuItem.Text = "Stop";
      this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
      // 
      // textBox_Output
      // 
      this.textBox_Output.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBox_Output.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
      this.textBox_Output.Location = new System.Drawing.Point(0, 24);
      this.textBox_Output.Multiline = true;
      this.textBox_Output.Name = "textBox_Output";
      this.textBox_Output.ReadOnly = true;
      this.textBox_Output.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBox_Output.Size = new System.Drawing.Size(400, 252);
      this.textBox_Output.TabIndex = 1;
      // 
      // textBox_Input
      // 
      this.textBox_Input.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.textBox_Input.Location = new System.Drawing.Point(0, 276);
      this.textBox_Input.Name = "textBox_Input";
      this.textBox_Input.Size = new System.Drawing.Size(400, 20);
      this.textBox_Input.TabIndex = 2;
      this.textBox_Input.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Input_KeyDown);
      // 
      // openFileDialog_Script
      // 
      this.openFileDialog_Script.Filter = "Lua script (*.lua)|*.lua|All files (*.*)|*.*";
      // 
      // FormLuaConsole
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(400, 296);
      this.Controls.Add(this.textBox_Output);
      this.Controls.Add(this.textBox_Input);
      this.Controls.Add(this.menuStrip_Console);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip_Console;
      this.Name = "FormLuaConsole";
      this.ShowInTaskbar = false;
      this.Text = "Lua Console";
      this.menuStrip_Console.ResumeLayout(false);
      this.menuStrip_Console.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.MenuStrip menuStrip_Console;
    private System.Windows.Forms.ToolStripMenuItem scriptToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
    private System.Windows.Forms.TextBox textBox_Output;
    private System.Windows.Forms.TextBox textBox_Input;
    private System.Windows.Forms.OpenFileDialog openFileDialog_Script;
  }
}
