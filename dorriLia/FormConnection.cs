using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComDriver;

namespace dorriLia
{
	/// <summary>
	/// Description of the connecion window.
	/// </summary>
	public partial class FormConnection : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tab pages that can be selected.
		/// </summary>
		public enum TabPage
		{
			/// <summary>
			/// Device connection.
			/// </summary>
			Device,
			
			/// <summary>
			/// Applicaton server connection.
			/// </summary>
			Server,
		}
		
		public FormConnection()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}
		
		private void FormConnection_Load(object sender, EventArgs e)
		{
			// Attached on Load, which runs before the form is first shown, so any user close goes
			// through the hide handler.
			FormClosing += FormConnection_FormClosing;
		}
		
		/// <summary>
		/// Selects a tab page on the connection form.
		/// </summary>
		/// <param name="tabPage"></param>
		public void SelectTabPage(FormConnection.TabPage tabPage)
		{
			switch (tabPage)
			{
				case FormConnection.TabPage.Server:
					tabControl_Connections.SelectedTab = tabPage_ApplicationServer;
					break;

				case FormConnection.TabPage.Device:
				// Unknown values fall back to the device tab.
				default:
					tabControl_Connections.SelectedTab = tabPage_Device;
					break;
			}
		}

		
		
		void FormConnection_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops are refused even though AllowDrop is set.
			e.Effect = System.Windows.Forms.DragDropEffects.None;
		}

		
		void FormConnection_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close is cancelled; other reasons still close the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				e.Cancel = true;
			}
		}
	}
}
