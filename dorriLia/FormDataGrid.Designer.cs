namespace dorriLia
{
  partial class FormDataGrid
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
      UIComponents.Panels.PanelDataGrid.PanelDataGridSettings panelDataGridSettings1 = new UIComponents.Panels.PanelDataGrid.PanelDataGridSettings();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataGrid));
      this.DataGrid = new UIComponents.Panels.PanelDataGrid();
      this.SuspendLayout();
      // 
      // DataGrid
      // 
      this.DataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.DataGrid.CommandLineHistoryMaxLength = ((ushort)(10));
      this.DataGrid.Location = new System.Drawing.Point(0, 0);
      this.DataGrid.Margin = new System.Windows.Forms.Padding(0);
      this.DataGrid.MaxLineCount = ((ushort)(5000));
      this.DataGrid.MinimumSize = new System.Drawing.Size(250, 250);
      this.DataGrid.Name = "DataGrid";
      this.DataGrid.Settings = panelDataGridSettings1;
      this.DataGrid.Size = new System.Drawing.Size(351, 297);
      this.DataGrid.TabIndex = 0;
      // 
      // FormDataGrid
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(350, 296);
      this.Controls.Add(this.DataGrid);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormDataGrid";
      this.ShowInTaskbar = false;
      this.Text = "Debug";
      this.Load += new System.EventHandler(this.FormDataGrid_Load);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormDataGrid_DragEnter);
      this.ResumeLayout(false);
    }

    public UIComponents.Panels.PanelDataGrid DataGrid;
  }
}
