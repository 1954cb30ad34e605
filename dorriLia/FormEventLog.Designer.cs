using System;
namespace dorriLia
{
	public partial class FormEventLog
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		System.ComponentModel.IContainer  components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Components;
		public UIComponents.Panels.PanelEventLog panelEventLog_Content;
		private System.Windows.Forms.MenuStrip menuStrip_LogOptions;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEventLog));
			this.panelEventLog_Content = new UIComponents.Panels.PanelEventLog();
			this.tableLayoutPanel_Components = new System.Windows.Forms.TableLayoutPanel();
			this.menuStrip_LogOptions = new System.Windows.Forms.MenuStrip();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel_Components.SuspendLayout();
			this.menuStrip_LogOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEventLog_Content
			// 
			this.panelEventLog_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelEventLog_Content.Location = new System.Drawing.Point(0, 25);
			this.panelEventLog_Content.Margin = new System.Windows.Forms.Padding(0);
			this.panelEventLog_Content.Name = "panelEventLog_Content";
			this.panelEventLog_Content.Size = new System.Drawing.Size(583, 170);
			this.panelEventLog_Content.TabIndex = 0;
			// 
			// tableLayoutPanel_Components
			// 
			this.tableLayoutPanel_Components.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel_Components.ColumnCount = 1;
			this.tableLayoutPanel_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_Components.Controls.Add(this.panelEventLog_Content, 0, 1);
			this.tableLayoutPanel_Components.Controls.Add(this.menuStrip_LogOptions, 0, 0);
			this.tableLayoutPanel_Components.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel_Components.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel_Components.Name = "tableLayoutPanel_Components";
			this.tableLayoutPanel_Components.RowCount = 2;
			this.tableLayoutPanel_Components.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel_Components.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel_Components.Size = new System.Drawing.Size(583, 195);
			this.tableLayoutPanel_Components.TabIndex = 1;
			// 
			// menuStrip_LogOptions
			// 
			this.menuStrip_LogOptions.AllowMerge = false;
			this.menuStrip_LogOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.optionsToolStripMenuItem});
			this.menuStrip_LogOptions.Location = new System.Drawing.Point(0, 0);
			this.menuStrip_LogOptions.Name = "menuStrip_LogOptions";
			this.menuStrip_LogOptions.Size = new System.Drawing.Size(583, 24);
			this.menuStrip_LogOptions.TabIndex = 1;
			this.menuStrip_LogOptions.Text = "menuStrip_LogOptions";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.clearToolStripMenuItem});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.optionsToolStripMenuItem.Text = "Options";
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
			this.clearToolStripMenuItem.Text = "Clear";
			this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
			// 
			// FormEventLog
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(582, 199);
			this.Controls.Add(this.tableLayoutPanel_Components);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip_LogOptions;
			this.Name = "FormEventLog";
			this.ShowInTaskbar = false;
			this.Text = "Event Log";
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormEventLog_DragEnter);
			this.tableLayoutPanel_Components.ResumeLayout(false);
			this.tableLayoutPanel_Components.PerformLayout();
			this.menuStrip_LogOptions.ResumeLayout(false);
			this.menuStrip_LogOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
