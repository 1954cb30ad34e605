/*
 * Keeps the event log window alive and carries its placement and visibility through one
 * WindowDisplaySettings value. Setting the property shows or hides the form and applies placement
 * once a window handle exists, while reading it refreshes placement from the handle. Handle
 * creation reapplies the stored placement and handle destruction captures it, so settings survive
 * handle recreation.
 */
using System;
using drameNia.FormProperties;


namespace dorriLia
{
	/// <summary>
	/// Description of FormEventLog.
	/// </summary>
	public partial class FormEventLog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Last known placement and visibility, used whenever no window handle exists.
		/// </summary>
		private WindowDisplaySettings fWindowSettings;
		
		#region Window display settings
		
		public WindowDisplaySettings WindowDisplaySettings
		{
			get
			{
				return GetWindowDisplaySettings();
			}
			set
			{
				SetWindowDisplaySettings(value);
			}
		}
		
		private void SetWindowDisplaySettings(WindowDisplaySettings settings)
		{
			Action action = () =>
			{
				fWindowSettings = settings;
				
				if (settings.Displayed)
				{
					this.Show();	
				}
				else
				{
					this.Hide();
				}
				
				if (this.IsHandleCreated)
				{
					FormProperties.SetPlacement(this.Handle, fWindowSettings);
				}
			};
			
			// Show, Hide and placement calls must run on the thread that owns the form, so other
			// threads marshal through Invoke.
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
			if (this.IsHandleCreated)
			{
				fWindowSettings = FormProperties.GetPlacement(this.Handle);
			}
			
			// The current Visible state overrides any stored Displayed flag.
			fWindowSettings.Displayed = this.Visible;
			return fWindowSettings;
		}
		
		private void FormHandleCreate(System.Object sender, System.EventArgs e)
		{
			// Applies placement set before the handle existed.
			FormProperties.SetPlacement(this.Handle, fWindowSettings);
		}
		
		private void FormHandleDestroy(System.Object sender, System.EventArgs e)
		{
			fWindowSettings = FormProperties.GetPlacement(this.Handle);
		}
		
		#endregion

		public FormEventLog()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			FormClosing += FormEventLog_FormClosing;
			HandleCreated += FormHandleCreate;
			HandleDestroyed += FormHandleDestroy;
		}

		void FormEventLog_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = System.Windows.Forms.DragDropEffects.None;
		}
		
		
		void FormEventLog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only user closes become a hide, so the form and its log persist; other close reasons
			// proceed.
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				Visible = false;
				e.Cancel = true;
			}
		}

		
		void clearToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			panelEventLog_Content.Clear();
		}
	}
}
