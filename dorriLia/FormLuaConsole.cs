using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using drameNia.SequenceControl;
using LuaScript;

namespace dorriLia
{
  /// <summary>
  /// Tool window running a Lua script file as a sequence item with the application's platform;
  /// the script's console text is shown here and its console reads are answered here.
  /// </summary>
  public partial class FormLuaConsole : Form
  {
    drameNia.FormProperties.WindowDisplaySettings fWindowSettings;

    private readonly SequenceController fSequenceController = new SequenceController();
    private string fScriptFile;
    private string fInput = string.Empty;
    private readonly AutoResetEvent fInputEntered = new AutoResetEvent(false);

    /// <summary>
    /// Platform the scripts run with.
    /// </summary>
    public ILuaPlatform Platform { get; set; }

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

    public FormLuaConsole()
    {
      InitializeComponent();

      FormClosing += new FormClosingEventHandler(FormLuaConsole_FormClosing);

      this.HandleCreated += new EventHandler(FormHandleCreate);
      this.HandleDestroyed += new EventHandler(FormHandleDestroy);
    }

    #region Console

    /// <summary>
    /// Appends text to the console; may be called from the script's thread.
    /// </summary>
    public void ConsoleWrite(string text)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new Action<string>(ConsoleWrite), text);
      }
      else
      {
        textBox_Output.AppendText(text);
      }
    }

    /// <summary>
    /// Shows the prompt and waits until the user enters a line, or the script is stopped.
    /// </summary>
    public string ConsoleRead(string text)
    {
      fInputEntered.Reset();
      ConsoleWrite(text);
      fInputEntered.WaitOne();
      return fInput;
    }

    private void textBox_Input_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Enter)
        return;

      e.SuppressKeyPress = true;
      fInput = textBox_Input.Text;
      textBox_Input.Clear();
      ConsoleWrite(fInput + "\r\n");
      fInputEntered.Set();
    }

    #endregion

    #region Script

    /// <summary>
    /// Runs the script file in a new Lua state, once per timestep until stopped.
    /// </summary>
    private void RunScript()
    {
      try
      {
        fSequenceController.ItemList = new List<IItemControl>() { new LuaScriptItem(Platform, fScriptFile, null) };
        fSequenceController.Start();
      }
      catch (Exception x)
      {
        EventLogger.Exception(x);
      }
    }

    private void StopScript()
    {
      fSequenceController.Stop();
      // A script waiting for input gets an empty line.
      fInput = string.Empty;
      fInputEntered.Set();
    }

    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (openFileDialog_Script.ShowDialog(this) == DialogResult.OK)
      {
        fScriptFile = openFileDialog_Script.FileName;
        this.Text = "Lua Console - " + Path.GetFileName(fScriptFile);
      }
    }

    private void runToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (fScriptFile != null)
        RunScript();
    }

    private void stopToolStripMenuItem_Click(object sender, EventArgs e)
    {
      StopScript();
    }

    #endregion

    /// <summary>
    /// A user close only hides the window; the script keeps running until stopped.
    /// </summary>
    private void FormLuaConsole_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        this.Visible = false;
        e.Cancel = true;
      }
    }
  }
}
