/*
 * Hosts a PanelDataGrid in a tool window whose placement and visibility can be read and written as
 * one WindowDisplaySettings value. That value is cached in fWindowSettings. It is applied to the
 * native window when a handle is created and captured again when the handle is destroyed, so
 * placement carries across handle recreation. A user close only hides the window, and drag entries
 * are refused.
 */
using System;
using System.Windows.Forms;
using UIComponents.Panels;

namespace dorriLia
{
  public partial class FormDataGrid : Form
  {
    /// <summary>
    /// Cached placement; while a handle exists, the getter replaces it with the live window's
    /// placement before returning.
    /// </summary>
    drameNia.FormProperties.WindowDisplaySettings fWindowSettings;
    
    public drameNia.FormProperties.WindowDisplaySettings WindowDisplaySettings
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

    /// <summary>
    /// Runs through Invoke when called off the UI thread, because Show, Hide and SetPlacement touch
    /// the window. The settings are stored before Show, so if Show creates the handle,
    /// FormHandleCreate already applies the new placement.
    /// </summary>
    private void SetWindowDisplaySettings(drameNia.FormProperties.WindowDisplaySettings settings)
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
          drameNia.FormProperties.FormProperties.SetPlacement(this.Handle, fWindowSettings);
        }
      };

      if (this.InvokeRequired)
      {
        this.Invoke(action);
      }
      else
      {
        action();
      }
    }
    private drameNia.FormProperties.WindowDisplaySettings GetWindowDisplaySettings()
    {
      if (this.IsHandleCreated)
      {
        fWindowSettings = drameNia.FormProperties.FormProperties.GetPlacement(this.Handle);
      }
      // Displayed always comes from Visible, not from placement data.
      fWindowSettings.Displayed = this.Visible;
      return fWindowSettings;
    }

    private void FormHandleCreate(object sender, EventArgs e)
    {
      drameNia.FormProperties.FormProperties.SetPlacement(this.Handle, fWindowSettings);
    }
    private void FormHandleDestroy(object sender, EventArgs e)
    {
      // Saving placement here lets FormHandleCreate restore it on a recreated handle.
      fWindowSettings = drameNia.FormProperties.FormProperties.GetPlacement(this.Handle);
    }

    public FormDataGrid()
    {
      InitializeComponent();

      FormClosing += new FormClosingEventHandler(FormDataGrid_FormClosing);

      this.HandleCreated += new EventHandler(FormHandleCreate);
      this.HandleDestroyed += new EventHandler(FormHandleDestroy);
    }

    private void FormDataGrid_Load(object sender, EventArgs e)
    {
    }

    private void FormDataGrid_DragEnter(object sender, DragEventArgs e)
    {
      e.Effect = DragDropEffects.None;
    }

    private void FormDataGrid_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only user closes become a hide; other close reasons let the form close normally.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        this.Visible = false;
        e.Cancel = true;
      }
    }
  }
}
