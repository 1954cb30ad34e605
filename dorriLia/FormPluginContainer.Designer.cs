namespace dorriLia
{
  partial class FormPluginContainer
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPluginContainer));
      this.tabControl_Plugins = new System.Windows.Forms.TabControl();
      this.SuspendLayout();
      // 
      // tabControl_Plugins
      // 
      this.tabControl_Plugins.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl_Plugins.Location = new System.Drawing.Point(0, 0);
      this.tabControl_Plugins.Name = "tabControl_Plugins";
      this.tabControl_Plugins.SelectedIndex = 0;
      this.tabControl_Plugins.Size = new System.Drawing.Size(350, 296);
      this.tabControl_Plugins.TabIndex = 0;
      // 
      // FormPluginContainer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(350, 296);
      this.Controls.Add(this.tabControl_Plugins);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormPluginContainer";
      this.ShowInTaskbar = false;
      this.Text = "Plugins";
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabControl_Plugins;
  }
}
