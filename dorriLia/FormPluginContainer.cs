using System;
using System.Windows.Forms;
using dorriLia.PluginInterface;

namespace dorriLia
{
  /// <summary>
  /// Tool window showing the user interface of the loaded plugin, one tab per plugin.
  /// </summary>
  public partial class FormPluginContainer : Form, IPluginContainer
  {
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

    private void SetWindowDisplaySettings(drameNia.FormProperties.WindowDisplaySettings settings)
    {
      Action action = () =>
      {
        // Stored before Show, since showing may create the handle and FormHandleCreate applies it.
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
      fWindowSettings.Displayed = this.Visible;
      return fWindowSettings;
    }

    private void FormHandleCreate(object sender, EventArgs e)
    {
      drameNia.FormProperties.FormProperties.SetPlacement(this.Handle, fWindowSettings);
    }
    private void FormHandleDestroy(object sender, EventArgs e)
    {
      fWindowSettings = drameNia.FormProperties.FormProperties.GetPlacement(this.Handle);
    }

    public FormPluginContainer()
    {
      InitializeComponent();

      FormClosing += new FormClosingEventHandler(FormPluginContainer_FormClosing);

      this.HandleCreated += new EventHandler(FormHandleCreate);
      this.HandleDestroyed += new EventHandler(FormHandleDestroy);
    }

    #region IPluginContainer Members

    /// <summary>
    /// Adds a tab named after the plugin holding its control, and shows the window.
    /// </summary>
    public void LoadUserControl(string Name, UserControl userControl)
    {
      TabPage tabPage = new TabPage(Name);
      userControl.Dock = DockStyle.Fill;
      tabPage.Controls.Add(userControl);
      tabControl_Plugins.TabPages.Add(tabPage);
      tabControl_Plugins.SelectedTab = tabPage;
      this.Show();
    }

    /// <summary>
    /// Removes the plugin tabs; the controls stay with their plugins, which dispose them.
    /// </summary>
    public void UnloadUserControl()
    {
      while (tabControl_Plugins.TabPages.Count > 0)
      {
        TabPage tabPage = tabControl_Plugins.TabPages[0];
        tabPage.Controls.Clear();
        tabControl_Plugins.TabPages.Remove(tabPage);
        tabPage.Dispose();
      }
    }

    #endregion

    /// <summary>
    /// A user close only hides the window, so the loaded plugin's tab survives to be shown again.
    /// </summary>
    private void FormPluginContainer_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        this.Visible = false;
        e.Cancel = true;
      }
    }
  }
}
