/*
 * Shows a tool window with two tabs, Tools and Design, each holding a filtered tree panel whose
 * root node comes from an XML descriptor file or is set directly. Window placement and visibility
 * are kept in fWindowSettings. Setting them shows or hides the form on the UI thread and applies
 * the placement if a handle exists; otherwise HandleCreated applies it later. HandleDestroyed
 * captures the placement, and reading it refreshes from the live handle when there is one. A user
 * close hides the form instead of disposing it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;

using System.Linq;
using System.Windows.Forms;


using drameNia.FormProperties;
#endregion

namespace dorriLia
{
	public class FormTreeView : Form
	{
		/// <summary>
		/// Shared placement state, read and written by the property, both handle events and
		/// SetWindowDisplaySettings.
		/// </summary>
		WindowDisplaySettings fWindowSettings;
		
		/// <summary>
		/// Reading is not side-effect free, because the getter overwrites fWindowSettings with the
		/// live placement whenever a handle exists.
		/// </summary>
		public WindowDisplaySettings WindowDisplaySettings
		{
			get 
			{ 
				return(GetWindowDisplaySettings());
			}
			set
			{
				SetWindowDisplaySettings(value);
			}
		}
		
		private void SetWindowDisplaySettings(WindowDisplaySettings settings)
		{
			Action action = (()=>
			{
				// Stored before Show so that the HandleCreated handler, fired if Show creates the
				// handle, applies these settings.
				fWindowSettings = settings;
				
				if (settings.Displayed)
				{
	                base.Show();
	            }
	            else
	            {
	                this.Hide();
	            }
	            
				// Without a handle the placement waits in fWindowSettings until FormHandleCreate
				// applies it.
				if(this.IsHandleCreated)
				{
	            	FormProperties.SetPlacement(this.Handle, fWindowSettings);
				}
			});

			// Runs on the UI thread, because Show, Hide and the handle must not be touched from
			// another thread.
			if (this.InvokeRequired) 
			{
				this.Invoke(action);
			}
			else
			{
				action();
			}
		}
		
		private WindowDisplaySettings GetWindowDisplaySettings()
		{
			// With no handle this returns the last stored placement, with only Displayed refreshed
			// from Visible.
			if(this.IsHandleCreated)
			{
				fWindowSettings = FormProperties.GetPlacement(this.Handle);
			}
			fWindowSettings.Displayed = this.Visible;
			
            return fWindowSettings;
		}
		
		

		/// <summary>
		/// Runs on every handle creation, including the first Show, so stored settings reach the
		/// new native window.
		/// </summary>
		private void FormHandleCreate(object sender, EventArgs e)
        {
            FormProperties.SetPlacement(this.Handle, fWindowSettings);
        }

        private void FormHandleDestroy(object sender, EventArgs e)
        {
            // The placement is captured while the handle still exists, so GetWindowDisplaySettings
            // can return it after the window is gone.
            fWindowSettings = FormProperties.GetPlacement(this.Handle);
        }

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tabPage_Tools;
		private System.Windows.Forms.TabPage tabPage_Design;
		private System.Windows.Forms.TabControl tabControl_Main;
		private UIComponents.Panels.PanelTreeviewFiltered panelTreeviewFiltered_Design;
		private UIComponents.Panels.PanelTreeviewFiltered panelTreeviewFiltered_Tools;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTreeView));
			this.tabControl_Main = new System.Windows.Forms.TabControl();
			this.tabPage_Tools = new System.Windows.Forms.TabPage();
			this.panelTreeviewFiltered_Tools = new UIComponents.Panels.PanelTreeviewFiltered();
			this.tabPage_Design = new System.Windows.Forms.TabPage();
			this.panelTreeviewFiltered_Design = new UIComponents.Panels.PanelTreeviewFiltered();
			this.tabControl_Main.SuspendLayout();
			this.tabPage_Tools.SuspendLayout();
			this.tabPage_Design.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl_Main
			// 
			this.tabControl_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl_Main.Controls.Add(this.tabPage_Tools);
			this.tabControl_Main.Controls.Add(this.tabPage_Design);
			this.tabControl_Main.Location = new System.Drawing.Point(0, 1);
			this.tabControl_Main.Name = "tabControl_Main";
			this.tabControl_Main.SelectedIndex = 0;
			this.tabControl_Main.Size = new System.Drawing.Size(242, 588);
			this.tabControl_Main.TabIndex = 1;
			// 
			// tabPage_Tools
			// 
			this.tabPage_Tools.Controls.Add(this.panelTreeviewFiltered_Tools);
			this.tabPage_Tools.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Tools.Name = "tabPage_Tools";
			this.tabPage_Tools.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Tools.Size = new System.Drawing.Size(234, 562);
			this.tabPage_Tools.TabIndex = 0;
			this.tabPage_Tools.Text = "Tools";
			this.tabPage_Tools.UseVisualStyleBackColor = true;
			// 
			// panelTreeviewFiltered_Tools
			// 
			this.panelTreeviewFiltered_Tools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTreeviewFiltered_Tools.Enabled = false;
			this.panelTreeviewFiltered_Tools.Location = new System.Drawing.Point(3, 3);
			this.panelTreeviewFiltered_Tools.Margin = new System.Windows.Forms.Padding(0);
			this.panelTreeviewFiltered_Tools.MinimumSize = new System.Drawing.Size(150, 200);
			this.panelTreeviewFiltered_Tools.Name = "panelTreeviewFiltered_Tools";
			this.panelTreeviewFiltered_Tools.Size = new System.Drawing.Size(228, 556);
			this.panelTreeviewFiltered_Tools.TabIndex = 2;
			this.panelTreeviewFiltered_Tools.TopNode = null;
			// 
			// tabPage_Design
			// 
			this.tabPage_Design.Controls.Add(this.panelTreeviewFiltered_Design);
			this.tabPage_Design.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Design.Name = "tabPage_Design";
			this.tabPage_Design.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Design.Size = new System.Drawing.Size(234, 562);
			this.tabPage_Design.TabIndex = 1;
			this.tabPage_Design.Text = "Design";
			this.tabPage_Design.UseVisualStyleBackColor = true;
			// 
			// panelTreeviewFiltered_Design
			// 
			this.panelTreeviewFiltered_Design.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTreeviewFiltered_Design.Enabled = false;
			this.panelTreeviewFiltered_Design.Location = new System.Drawing.Point(3, 3);
			this.panelTreeviewFiltered_Design.Margin = new System.Windows.Forms.Padding(0);
			this.panelTreeviewFiltered_Design.MinimumSize = new System.Drawing.Size(150, 200);
			this.panelTreeviewFiltered_Design.Name = "panelTreeviewFiltered_Design";
			this.panelTreeviewFiltered_Design.Size = new System.Drawing.Size(228, 556);
			this.panelTreeviewFiltered_Design.TabIndex = 1;
			this.panelTreeviewFiltered_Design.TopNode = null;
			// 
			// FormTreeView
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(242, 589);
			this.Controls.Add(this.tabControl_Main);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTreeView";
			this.ShowInTaskbar = false;
			this.Text = "Toolbox";
			this.Load += new System.EventHandler(this.FormTreeView_Load);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormTreeView_DragEnter);
			this.tabControl_Main.ResumeLayout(false);
			this.tabPage_Tools.ResumeLayout(false);
			this.tabPage_Design.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reads only the Design panel's root, while the setter also retitles the Design tab and
		/// selects it.
		/// </summary>
		public TreeNode TreeStruct
		{
			get
			{
				return panelTreeviewFiltered_Design.TopNode;
			}
			set
			{
				SetDesignTreeStruct(value);
			}
		}

		

		
		/// <summary>
		/// The handlers are attached after InitializeComponent, so the placement handlers are in
		/// place before any Show can create the handle.
		/// </summary>
		public FormTreeView()
		{
			
			InitializeComponent();
			
			FormClosing += new FormClosingEventHandler(FormTreeView_FormClosing);
			
			
			HandleCreated += new EventHandler(FormHandleCreate);
			HandleDestroyed += new EventHandler(FormHandleDestroy);
		}
		
		void FormTreeView_Load(object sender, EventArgs e)
		{
		}
		void FormTreeView_DragEnter(object sender, DragEventArgs e)
		{
			// Drops are refused even though AllowDrop is set.
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// A user close only hides the window and cancels the close, so the form and its loaded
		/// trees survive for the next Show; other close reasons, such as application exit, go
		/// through.
		/// </summary>
		void FormTreeView_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(e.CloseReason == CloseReason.UserClosing)
			{
				this.Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Parses the file, then assembles the descriptor before its TreeView is read. The tab
		/// title uses the descriptor's Name, not the root node's Text as SetDesignTreeStruct does.
		/// </summary>
		public void LoadXmlDesign(string filePath)
		{
			XmlDescriptors.XmlParser parser = new XmlDescriptors.XmlParser();
			parser.LoadXmlFile(filePath);
			parser.Descriptor.Assemble();
			tabPage_Design.Text = "Design - " + parser.Descriptor.Name;
			tabControl_Main.SelectedTab = tabPage_Design;
			panelTreeviewFiltered_Design.TopNode = parser.Descriptor.TreeView;
			// The panel is enabled only when a root exists, so an empty tree stays inert.
			this.panelTreeviewFiltered_Design.Enabled = !(panelTreeviewFiltered_Design.TopNode == null);
		}
		
		/// <summary>
		/// Uses the same parse and assemble steps as LoadXmlDesign, but leaves the tab title and
		/// selected tab unchanged.
		/// </summary>
		public void LoadXmlToolbox(string filePath)
		{
			XmlDescriptors.XmlParser parser = new XmlDescriptors.XmlParser();
			parser.LoadXmlFile(filePath);
			parser.Descriptor.Assemble();
		
			panelTreeviewFiltered_Tools.TopNode = parser.Descriptor.TreeView;
			this.panelTreeviewFiltered_Tools.Enabled = !(panelTreeviewFiltered_Tools.TopNode == null);
		}
		
		#region Private Methods
		private void SetDesignTreeStruct(TreeNode topNode)
		{
			// A null node leaves the tab titled "Design - " and disables the panel.
			tabPage_Design.Text = "Design - " + (topNode != null ? topNode.Text : string.Empty);
			tabControl_Main.SelectedTab = tabPage_Design;
			panelTreeviewFiltered_Design.TopNode = topNode;
			this.panelTreeviewFiltered_Design.Enabled = !(panelTreeviewFiltered_Design.TopNode == null);
		}

		/// <summary>
		/// Repeats the last two steps of LoadXmlToolbox for a node that is already built.
		/// </summary>
		private void SetToolsTreeStruct(TreeNode topNode)
		{
			panelTreeviewFiltered_Tools.TopNode = topNode;
			this.panelTreeviewFiltered_Tools.Enabled = !(panelTreeviewFiltered_Tools.TopNode == null);
		}
		#endregion
	}
}
