/*
 * Builds the main MDI window. It owns the tool windows, the device and server ports, the data
 * socket, the application control and the Lua platform, and wires them together in the
 * constructor. Text for the device is logged in the Debug grid and sent as ASCII lines, while
 * bytes from the device are framed into lines and handed back to the data socket. Lines from
 * application-server clients go to the application control. Settings are loaded in the
 * constructor, applied on Load once the handle exists, and collected and saved on closing;
 * workspace files carry them too, together with the open views.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ComDriver;
using drameNia.Data;
using drameNia.FormProperties;
using drameNia.Utils;
using drameNia.Xml;

using dorriLia.LuaIntegration;

using XmlDescriptors;

namespace dorriLia
{
  /// <summary>
  /// Main window: the container of the views, owner of the tool windows and the controls the
  /// views and scripts share.
  /// </summary>
  public partial class FormMain : Form, ICommonControls
  {
    #region Fields

    /// <summary>
    /// Replaced as a whole by OpenWorkspace; CollectSettings writes into this same object and
    /// returns it.
    /// </summary>
    private ApplicationSettings fSettings;
    private readonly UIManager fUIManager = new UIManager();

    private readonly FormTreeView fFormTreeView = new FormTreeView();
    private readonly FormEventLog fFormEventLog = new FormEventLog();
    private readonly FormConnection fFormConnection = new FormConnection();
    private readonly FormDataGrid fFormDataGrid = new FormDataGrid();
    private readonly FormPluginContainer fFormPluginContainer = new FormPluginContainer();
    private readonly FormLuaConsole fFormLuaConsole = new FormLuaConsole();
    /// <summary>
    /// Set in the constructor because a field initializer cannot refer to another instance field
    /// such as fFormPluginContainer.
    /// </summary>
    private readonly PluginManager fPluginManager;

    private readonly UniversalPort fDevicePort = new UniversalPort();
    private readonly UniversalPort fServerPort = new UniversalPort();
    private readonly DeviceDataSocket fDataSocket = new DeviceDataSocket();
    /// <summary>
    /// Set in the constructor because it needs the instance method DeviceDataReceive; between
    /// receives it keeps any text that does not yet end a line.
    /// </summary>
    private readonly ClientDataParser fDeviceLines;
    private readonly ApplicationControl fApplicationControl = new ApplicationControl();
    private readonly ClientManager fClientManager = new ClientManager();
    private readonly LuaPlatform_awTools fLuaPlatform = new LuaPlatform_awTools();

    /// <summary>
    /// One line of text without its line end; the device and the remote programs send lines.
    /// </summary>
    private const string LINE_PATTERN = @"[^\r\n]+(?=\r?\n)";

    #endregion

    /// <summary>
    /// Settings of the current user, kept between runs.
    /// </summary>
    private static string SettingsFilePath
    {
      // The file sits in a dorriLia subfolder of the user's roaming application-data folder.
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dorriLia", "Settings.cfg"); }
    }

    public FormMain(string[] args)
    {
      InitializeComponent();

      // Both log routes lead to the event log window.
      EventLogger.EventLoggerService = fFormEventLog.panelEventLog_Content;

      // Views take their platform from the common controls, so these come before the first view.
      fUIManager.CommonControlsInterface = this;

      // Owned forms are minimized and closed with the main window and stay in front of it.
      fFormTreeView.Owner = this;
      fFormEventLog.Owner = this;
      fFormConnection.Owner = this;
      fFormDataGrid.Owner = this;
      fFormPluginContainer.Owner = this;
      fFormLuaConsole.Owner = this;

      // Created here rather than in a field initializer, which cannot reference
      // fFormPluginContainer.
      fPluginManager = new PluginManager(fFormPluginContainer);

      // Scripts reach the ports through the application control.
      ApplicationControl.CommonControlsInterface = this;

      // The panels take their settings only once they have a port (ApplySettings).
      fFormConnection.panelUniversalPort_DeviceConnection.Port = fDevicePort;
      fFormConnection.panelUniversalPort_ApplicationServer.Port = fServerPort;

      // The socket's text goes to the device, the device's lines come back to the socket, and
      // both show in the Debug window, whose command line sends through the socket.
      fDeviceLines = new ClientDataParser(LINE_PATTERN, DeviceDataReceive);
      // Text the data socket sends, from scripts or the Debug grid, reaches the device only
      // through DeviceDataSend.
      fDataSocket.DataSender = DeviceDataSend;
      fDevicePort.OnReceive += DevicePort_OnReceive;
      fFormDataGrid.DataGrid.DataSender = fDataSocket.DataSend;

      // Each line a remote program sends is a command for the application.
      fClientManager.DataPattern = LINE_PATTERN;
      // Each framed client line is passed to fApplicationControl.Set as one command.
      fClientManager.DataOutHandler = fApplicationControl.Set;
      fServerPort.OnReceive += fClientManager.OnServerDataReceive;
      // The lambda drops the sender, since the client manager needs only the new status.
      fServerPort.OnStatusChange += (sender, status) => fClientManager.OnServerStatusChange(status);

      // Lua scripts write and read in the console, log to the event log, call the application
      // control and reach the device through the data socket; their errors go to the event log.
      fLuaPlatform.Environment.ActionConsoleWrite = fFormLuaConsole.ConsoleWrite;
      fLuaPlatform.Environment.ActionConsoleRead = fFormLuaConsole.ConsoleRead;
      fLuaPlatform.Environment.ActionCall = fApplicationControl.Set;
      fLuaPlatform.Environment.ActionLogMessageInfo = EventLogger.Info;
      fLuaPlatform.Environment.ActionLogMessageWarning = EventLogger.Warning;
      fLuaPlatform.Environment.ActionLogMessageError = EventLogger.Error;
      fLuaPlatform.Device.DataSocket = fDataSocket;
      // Scripts see the device as connected only while the device port's state is Enabled.
      fLuaPlatform.Device.ActionConnected = () => fDevicePort.Status.State == PortState.Enabled;
      // Line ends in the full exception text become spaces, so each script error fills one
      // event-log line prefixed by the item name.
      LuaScript.LuaPlatform.LuaExceptionHandler = (item, x) =>
        EventLogger.Error(item.ItemName + ": " + DebugUtils.GetEntireExceptionMessage(x).Replace("\r\n", " "));
      fFormLuaConsole.Platform = fLuaPlatform;

      // Tree nodes dropped on the empty client area open a new view.
      foreach (Control control in Controls)
      {
        // The MDI client area is not a field of the form, so it is found among Controls by type.
        if (control is MdiClient)
        {
          control.AllowDrop = true;
          control.DragEnter += new DragEventHandler(MdiClient_DragEnter);
          control.DragDrop += new DragEventHandler(MdiClient_DragDrop);
        }
      }

      // Applied later, in FormMain_Load, because ApplySettings needs the window handle.
      fSettings = LoadSettings();
    }

    #region ICommonControls Members

    /// <summary>
    /// Explicit implementations, so these controls are reachable only through ICommonControls.
    /// </summary>
    IApplicationControl ICommonControls.ApplicationControl
    {
      get { return fApplicationControl; }
    }
    IPortControl ICommonControls.ServerPort
    {
      get { return fServerPort; }
    }
    IPortControl ICommonControls.DevicePort
    {
      get { return fDevicePort; }
    }
    IDataSocket ICommonControls.DataSocket
    {
      get { return fDataSocket; }
    }
    IEventLogger ICommonControls.EventLog
    {
      get { return fFormEventLog.panelEventLog_Content; }
    }

    #endregion

    #region Settings

    private ApplicationSettings LoadSettings()
    {
      try
      {
        // A missing file returns defaults without a log entry; a file that fails to load is logged
        // and also gives defaults.
        if (File.Exists(SettingsFilePath))
          return XMLSerDes<ApplicationSettings>.Load(SettingsFilePath);
      }
      catch (Exception x)
      {
        EventLogger.Exception(x);
      }
      return new ApplicationSettings();
    }

    private void SaveSettings()
    {
      try
      {
        // Creates the dorriLia folder on the first save; an existing folder is left as it is.
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
        XMLSerDes<ApplicationSettings>.Save(CollectSettings(), SettingsFilePath);
      }
      catch (Exception x)
      {
        EventLogger.Exception(x);
      }
    }

    /// <summary>
    /// Places the windows and fills the panels as the settings say. Needs the window handle.
    /// </summary>
    private void ApplySettings()
    {
      // The main window is placed first; each tool window then shows or hides itself through its
      // WindowDisplaySettings setter.
      FormProperties.SetPlacement(Handle, fSettings.Main.Window);

      fFormTreeView.WindowDisplaySettings = fSettings.TreeView.Window;
      fFormEventLog.WindowDisplaySettings = fSettings.EventLog.Window;
      fFormDataGrid.WindowDisplaySettings = fSettings.DataGrid.Window;
      fFormDataGrid.DataGrid.Settings = fSettings.DataGrid.Settings;
      fFormPluginContainer.WindowDisplaySettings = fSettings.PluginContainer.Window;
      fFormLuaConsole.WindowDisplaySettings = fSettings.LuaConsole.Window;
      // The port panels get their settings here, after the constructor has given them their ports.
      fFormConnection.panelUniversalPort_DeviceConnection.Settings = fSettings.Main.Device;
      fFormConnection.panelUniversalPort_ApplicationServer.Settings = fSettings.Main.AppServer;
    }

    /// <summary>
    /// Takes the current placement of the windows and the panels' state into the settings.
    /// </summary>
    private ApplicationSettings CollectSettings()
    {
      // Needs the handle, like ApplySettings.
      fSettings.Main.Window = FormProperties.GetPlacement(Handle);

      fSettings.TreeView.Window = fFormTreeView.WindowDisplaySettings;
      fSettings.EventLog.Window = fFormEventLog.WindowDisplaySettings;
      fSettings.DataGrid.Window = fFormDataGrid.WindowDisplaySettings;
      fSettings.DataGrid.Settings = fFormDataGrid.DataGrid.Settings;
      fSettings.PluginContainer.Window = fFormPluginContainer.WindowDisplaySettings;
      fSettings.LuaConsole.Window = fFormLuaConsole.WindowDisplaySettings;
      // The panels return their settings under a wider type, so they are cast back to
      // UniversalPortSettings.
      fSettings.Main.Device = (UniversalPortSettings)fFormConnection.panelUniversalPort_DeviceConnection.Settings;
      fSettings.Main.AppServer = (UniversalPortSettings)fFormConnection.panelUniversalPort_ApplicationServer.Settings;

      return fSettings;
    }

    #endregion

    #region Device link

    /// <summary>
    /// Each text goes to the device as one line.
    /// </summary>
    private void DeviceDataSend(string data)
    {
      // The send time is stamped with Environment.TickCount and the received column is left empty.
      fFormDataGrid.DataGrid.AddLogEntry(new DataLogEntry(Environment.TickCount, data, string.Empty));
      // CRLF is appended to end the line; for example, "AT" goes out as the 4 bytes 'A', 'T', CR,
      // LF.
      byte[] bytes = Encoding.ASCII.GetBytes(data + "\r\n");
      fDevicePort.Send(bytes, bytes.Length, null);
    }

    private void DevicePort_OnReceive(byte[] data, int dataSize, object args)
    {
      // A chunk may end mid-line: "OK\r\nER" hands "OK" to DeviceDataReceive and keeps the rest
      // until "R\r\n" completes "ERR". Empty lines never match the pattern, so they are skipped.
      fDeviceLines.AddData(Encoding.ASCII.GetString(data, 0, dataSize));
    }

    private void DeviceDataReceive(string line)
    {
      // Logged in the received column, mirroring DeviceDataSend.
      fFormDataGrid.DataGrid.AddLogEntry(new DataLogEntry(Environment.TickCount, string.Empty, line));
      fDataSocket.DataReceive(line);
    }

    #endregion

    #region File operations

    /// <summary>
    /// The toolbox descriptor beside the executable goes to the Tools tab.
    /// </summary>
    private void LoadToolbox()
    {
      // The toolbox is looked up in the resource-named subfolder of the executable's folder.
      string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Properties.Resources.PATH_Toolbox, "Toolbox.xml");
      // With no toolbox file the Tools tab is left empty and no error is shown.
      if (!File.Exists(filePath))
        return;

      try
      {
        fFormTreeView.LoadXmlToolbox(filePath);
      }
      catch (Exception x)
      {
        ShowError(x);
      }
    }

    private void OpenDesign(string filePath)
    {
      try
      {
        // The folder is remembered before loading, so the next dialog starts there even if this
        // load throws.
        fSettings.Main.DesignFolder = Path.GetDirectoryName(filePath);
        fFormTreeView.LoadXmlDesign(filePath);
        fFormTreeView.Show();
      }
      catch (Exception x)
      {
        ShowError(x);
      }
    }

    private void SaveWorkspace(string filePath)
    {
      try
      {
        fSettings.Main.WorkspaceFolder = Path.GetDirectoryName(filePath);

        // CollectSettings also refreshes fSettings, so the workspace and the per-user settings
        // hold the same values at this point.
        UserWorkspace workspace = new UserWorkspace() { ApplicationSettings = CollectSettings() };
        // Each view's content is cast to XmlElementDescriptor_BlockList, the type the workspace
        // stores.
        foreach (FormMdi mdiForm in fUIManager.MdiChildrenList)
        {
          workspace.WorkspaceElements.MdiForms.Add(new UserMdiForm()
          {
            Label = mdiForm.Label,
            UserLabel = mdiForm.UserLabel,
            Content = (XmlElementDescriptor_BlockList)mdiForm.UIComponentsContainer.ElementDescriptor,
            ContentFolder = mdiForm.ContentSaveFolder,
            WindowDisplaySettings = mdiForm.WindowDisplaySettings
          });
        }

        XMLSerDes<UserWorkspace>.Save(workspace, filePath);
      }
      catch (Exception x)
      {
        ShowError(x);
      }
    }

    /// <summary>
    /// The views open are replaced by the workspace's, and its settings replace the current ones.
    /// </summary>
    private void OpenWorkspace(string filePath)
    {
      try
      {
        // The file is loaded before anything is removed, so a file that fails to load leaves the
        // current views and settings in place.
        UserWorkspace workspace = XMLSerDes<UserWorkspace>.Load(filePath);

        fUIManager.RemoveMdiChildren();

        // The workspace folder is set to the file's folder, whatever folder the saved settings
        // held.
        fSettings = workspace.ApplicationSettings;
        fSettings.Main.WorkspaceFolder = Path.GetDirectoryName(filePath);
        // Windows and panels are set up from the new settings before the workspace's views are
        // created.
        ApplySettings();

        foreach (UserMdiForm mdiForm in workspace.WorkspaceElements.MdiForms)
          fUIManager.CreateNewMdiForm(this, mdiForm);
      }
      catch (Exception x)
      {
        ShowError(x);
      }
    }

    /// <summary>
    /// A plugin that fails to load is shown as an error; the previous one is already unloaded.
    /// </summary>
    private void LoadPlugin(string filePath)
    {
      try
      {
        fSettings.Main.PluginFolder = Path.GetDirectoryName(filePath);
        fPluginManager.LoadPlugin(filePath);
      }
      catch (Exception x)
      {
        ShowError(x);
      }
    }

    private void ShowError(Exception x)
    {
      EventLogger.Exception(x);
      // Every file error is logged and also shown in a modal box with the full exception text.
      MessageBox.Show(DebugUtils.GetEntireExceptionMessage(x), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    #endregion

    #region Form events

    private void FormMain_Load(object sender, EventArgs e)
    {
      // Load runs once the handle exists, which ApplySettings needs.
      ApplySettings();
      LoadToolbox();

      // Ports open on start only when the loaded settings ask for it.
      if (fSettings.Main.DeviceAutoConnect)
        fFormConnection.panelUniversalPort_DeviceConnection.PortOpen(true);
      if (fSettings.Main.AppServerAutoConnect)
        fFormConnection.panelUniversalPort_ApplicationServer.PortOpen(true);
    }

    private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Settings are saved while the ports are still open, so the panels' current state is
      // collected.
      SaveSettings();
      fDevicePort.Close();
      fServerPort.Close();
    }

    private void MdiClient_DragEnter(object sender, DragEventArgs e)
    {
      // Every drag is accepted here; HandleDragDropAction decides what a drop becomes.
      e.Effect = DragDropEffects.All;
    }

    private void MdiClient_DragDrop(object sender, DragEventArgs e)
    {
      fUIManager.HandleDragDropAction(this, e);
    }

    #endregion

    #region Menu

    private void newViewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fUIManager.CreateNewMdiForm(this);
    }

    private void openDesignToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Each file dialog starts in the folder last used for its kind of file, as kept in the
      // settings.
      openFileDialog_Design.InitialDirectory = fSettings.Main.DesignFolder;
      if (openFileDialog_Design.ShowDialog(this) == DialogResult.OK)
        OpenDesign(openFileDialog_Design.FileName);
    }

    private void openWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
    {
      openFileDialog_Workspace.InitialDirectory = fSettings.Main.WorkspaceFolder;
      if (openFileDialog_Workspace.ShowDialog(this) == DialogResult.OK)
        OpenWorkspace(openFileDialog_Workspace.FileName);
    }

    private void saveWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
    {
      saveFileDialog_Workspace.InitialDirectory = fSettings.Main.WorkspaceFolder;
      if (saveFileDialog_Workspace.ShowDialog(this) == DialogResult.OK)
        SaveWorkspace(saveFileDialog_Workspace.FileName);
    }

    private void loadPluginToolStripMenuItem_Click(object sender, EventArgs e)
    {
      openFileDialog_Plugin.InitialDirectory = fSettings.Main.PluginFolder;
      if (openFileDialog_Plugin.ShowDialog(this) == DialogResult.OK)
        LoadPlugin(openFileDialog_Plugin.FileName);
    }

    private void unloadPluginToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fPluginManager.UnloadPlugin();
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Close raises FormClosing, so settings are saved and the ports closed just as with the
      // window's close button.
      Close();
    }

    private void toolboxToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fFormTreeView.Show();
    }

    private void eventLogToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fFormEventLog.Show();
    }

    private void connectionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fFormConnection.Show();
    }

    private void debugToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fFormDataGrid.Show();
    }

    private void pluginsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fFormPluginContainer.Show();
    }

    private void luaConsoleToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // A user close only hides the console, so Show brings it back with any script still running.
      fFormLuaConsole.Show();
    }

    #endregion
  }
}
