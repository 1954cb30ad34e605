using System;
using System.Drawing;

namespace dorriLia
{
	public partial class FormConnection
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl_Connections;
		private System.Windows.Forms.TabPage tabPage_Device;
		private System.Windows.Forms.TabPage tabPage_ApplicationServer;
		public UIComponents.Panels.PanelUniversalPort panelUniversalPort_DeviceConnection;
		public UIComponents.Panels.PanelUniversalPort panelUniversalPort_ApplicationServer;
		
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
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			ComDriver.UniversalPortSettings universalPortSettings1 = new ComDriver.UniversalPortSettings();
			ComDriver.UniversalPortSettings universalPortSettings2 = new ComDriver.UniversalPortSettings();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnection));
			this.tabControl_Connections = new System.Windows.Forms.TabControl();
			this.tabPage_Device = new System.Windows.Forms.TabPage();
			this.panelUniversalPort_DeviceConnection = new UIComponents.Panels.PanelUniversalPort();
			this.tabPage_ApplicationServer = new System.Windows.Forms.TabPage();
			this.panelUniversalPort_ApplicationServer = new UIComponents.Panels.PanelUniversalPort();
			this.tabControl_Connections.SuspendLayout();
			this.tabPage_Device.SuspendLayout();
			this.tabPage_ApplicationServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl_Connections
			// 
			this.tabControl_Connections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl_Connections.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl_Connections.Controls.Add(this.tabPage_Device);
			this.tabControl_Connections.Controls.Add(this.tabPage_ApplicationServer);
			this.tabControl_Connections.Location = new System.Drawing.Point(0, 0);
			this.tabControl_Connections.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl_Connections.Name = "tabControl_Connections";
			this.tabControl_Connections.SelectedIndex = 0;
			this.tabControl_Connections.Size = new System.Drawing.Size(289, 305);
			this.tabControl_Connections.TabIndex = 0;
			// 
			// tabPage_DeviceConnection
			// 
			this.tabPage_Device.Controls.Add(this.panelUniversalPort_DeviceConnection);
			this.tabPage_Device.Location = new System.Drawing.Point(4, 25);
			this.tabPage_Device.Name = "tabPage_DeviceConnection";
			this.tabPage_Device.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Device.Size = new System.Drawing.Size(281, 276);
			this.tabPage_Device.TabIndex = 0;
			this.tabPage_Device.Text = "Device";
			this.tabPage_Device.UseVisualStyleBackColor = true;
			// 
			// panelUniversalPort_DeviceConnection
			// 
			this.panelUniversalPort_DeviceConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelUniversalPort_DeviceConnection.Location = new System.Drawing.Point(0, 0);
			this.panelUniversalPort_DeviceConnection.Margin = new System.Windows.Forms.Padding(0);
			this.panelUniversalPort_DeviceConnection.MinimumSize = new System.Drawing.Size(250, 250);
			this.panelUniversalPort_DeviceConnection.Name = "panelUniversalPort_DeviceConnection";
			this.panelUniversalPort_DeviceConnection.Port = null;
			this.panelUniversalPort_DeviceConnection.Settings = universalPortSettings1;
			this.panelUniversalPort_DeviceConnection.Size = new System.Drawing.Size(281, 276);
			this.panelUniversalPort_DeviceConnection.TabIndex = 1;
			// 
			// tabPage_ApplicationServer
			// 
			this.tabPage_ApplicationServer.Controls.Add(this.panelUniversalPort_ApplicationServer);
			this.tabPage_ApplicationServer.Location = new System.Drawing.Point(4, 25);
			this.tabPage_ApplicationServer.Name = "tabPage_ApplicationServer";
			this.tabPage_ApplicationServer.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_ApplicationServer.Size = new System.Drawing.Size(281, 276);
			this.tabPage_ApplicationServer.TabIndex = 1;
			this.tabPage_ApplicationServer.Text = "Application server";
			this.tabPage_ApplicationServer.UseVisualStyleBackColor = true;
			// 
			// panelUniversalPort_ApplicationServer
			// 
			this.panelUniversalPort_ApplicationServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelUniversalPort_ApplicationServer.Location = new System.Drawing.Point(0, 0);
			this.panelUniversalPort_ApplicationServer.MinimumSize = new System.Drawing.Size(250, 250);
			this.panelUniversalPort_ApplicationServer.Name = "panelUniversalPort_ApplicationServer";
			this.panelUniversalPort_ApplicationServer.Port = null;
			this.panelUniversalPort_ApplicationServer.Settings = universalPortSettings2;
			this.panelUniversalPort_ApplicationServer.Size = new System.Drawing.Size(281, 276);
			this.panelUniversalPort_ApplicationServer.TabIndex = 0;
			// 
			// FormConnection
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(289, 303);
			this.Controls.Add(this.tabControl_Connections);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormConnection";
			this.ShowInTaskbar = false;
			this.Text = "Connection";
			this.Load += new System.EventHandler(this.FormConnection_Load);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormConnection_DragEnter);
			this.tabControl_Connections.ResumeLayout(false);
			this.tabPage_Device.ResumeLayout(false);
			this.tabPage_ApplicationServer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
