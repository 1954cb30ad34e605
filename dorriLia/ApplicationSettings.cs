/*
 * Defines the settings tree that System.Xml.Serialization writes to and reads from XML, with
 * ApplicationSettings as the root holding one section object per window or area. Each section is a
 * plain class with public fields, and its constructor fills in the defaults. XmlSerializer builds
 * every object through its parameterless constructor before it copies in the elements it finds, so
 * any element missing from a saved file keeps the default set here. The main section also carries
 * two port configurations and three folder paths. The panel sections carry only window placement,
 * and the data grid section adds its own panel settings. Screen-based defaults are read from the
 * primary display at the moment an object is constructed, and that includes construction during
 * deserialization.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;

using ComDriver;
using drameNia.FormProperties;

namespace dorriLia
{
    /// <summary>
    /// 
    /// </summary>
    [XmlRoot("Settings")]
    public class ApplicationSettings
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Main", typeof(SettingsMain))]
        public SettingsMain Main = new SettingsMain();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("DataGrid", typeof(SettingsDataGrid))]
        public SettingsDataGrid DataGrid = new SettingsDataGrid();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("TreeView", typeof(SettingsTreeView))]
        public SettingsTreeView TreeView = new SettingsTreeView();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("EventLog", typeof(SettingsEventLog))]
        public SettingsEventLog EventLog = new SettingsEventLog();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("LuaConsole", typeof(SettingsLuaConsole))]
        public SettingsLuaConsole LuaConsole = new SettingsLuaConsole();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("ScriptPlayer", typeof(SettingsScriptPlayer))]
        public SettingsScriptPlayer ScriptPlayer = new SettingsScriptPlayer();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("PluginContainer", typeof(SettingsPluginContainer))]
        public SettingsPluginContainer PluginContainer = new SettingsPluginContainer();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Settings", typeof(ProgramSettings))]
        public ProgramSettings Preferences = new ProgramSettings();
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsMain
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("DeviceAutoConnect")]
        public System.Boolean DeviceAutoConnect;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("AppServerAutoConnect")]
        public System.Boolean AppServerAutoConnect;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("DeviceSettings", typeof(ComDriver.UniversalPortSettings))]
        public ComDriver.UniversalPortSettings Device = new ComDriver.UniversalPortSettings();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("AppServerSettings", typeof(ComDriver.UniversalPortSettings))]
        public ComDriver.UniversalPortSettings AppServer = new ComDriver.UniversalPortSettings();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("DesignFolder", IsNullable = false)]
        public string DesignFolder = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("WorkspaceFolder", IsNullable = false)]
        public string WorkspaceFolder = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("PluginFolder", IsNullable = false)]
        public string PluginFolder = string.Empty;

        /// <summary>
        /// 
        /// </summary>
        public SettingsMain()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window	                    .State		        = FormWindowState.Normal;
			// The main window defaults to visible, while every other section in this file defaults
			// Displayed to false.
			Window	                    .Displayed		    = true;
			// WorkingArea is the primary screen minus taskbars and docked toolbars, so its origin
			// need not be zero: a taskbar of 40 pixels docked on the left gives a PosX of 40.
			Window	                    .PosX               = Screen.PrimaryScreen.WorkingArea.X;
            Window                      .PosY               = Screen.PrimaryScreen.WorkingArea.Y;
            // The min and max positions start at the same working-area origin as PosX and PosY, so
            // all three positions are equal until saved values replace them.
            Window                      .MinPosX            = Screen.PrimaryScreen.WorkingArea.X;
            Window                      .MinPosY            = Screen.PrimaryScreen.WorkingArea.Y;
            Window                      .MaxPosX            = Screen.PrimaryScreen.WorkingArea.X;
            Window                      .MaxPosY            = Screen.PrimaryScreen.WorkingArea.Y;
            // The main window is sized to fill the working area: on a 1920 by 1080 screen with a
            // 40 pixel taskbar at the bottom, SizeH is 1920 and SizeV is 1040.
            Window                      .SizeH              = Screen.PrimaryScreen.WorkingArea.Width;
            Window                      .SizeV              = Screen.PrimaryScreen.WorkingArea.Height;

            //-----------------------------------------------------
            // Devive
            //-----------------------------------------------------
            Device.Protocol = ComDriver.UniversalPortProtocol.RS232;
            // Only Protocol picks RS232 here, but the network and USB fields below are filled as
            // well, so each group of the port settings carries a value whichever protocol is
            // chosen later.
            Device.PortName             				= "COM1";
			// Together these give the common serial framing of 9600 baud, 8 data bits, no parity
			// and one stop bit, with no flow control.
			Device.BaudRate             				= 9600;
			Device.Handshake            				= Handshake.None;
			Device.Parity               				= Parity.None;
			Device.DataBits             				= 8;
			Device.StopBits             				= StopBits.One;
			// The local side binds to the loopback interface, and the local and remote ports are
			// both set to 10500.
			Device.LocalInterfaceStr    				= "127.0.0.1";
			Device.LocalPort            				= 10500;
			Device.RemoteIPStr			 				= "192.168.0.10";
			Device.RemotePort			 				= 10500;
			// The client limit is the only value in the Device block that differs from the
			// AppServer block, where it is 2.
			Device.ClientsMaxCount       				= 1;
			// The USB identifiers are stored as plain decimal numbers, and the serializer writes
			// them to the XML in that form.
			Device.VendorID              				= 49745;
			Device.ProductID             				= 40960;
			Device.ConfigNb              				= 1;
			// The USB CDC line settings are kept separately from the serial ones, so the USB baud
			// rate defaults to 115200 while BaudRate stays at 9600.
			Device.UsbBaudrate           				= 115200;
			Device.UsbParity             				= T_USB_CDC_PARITY.NONE;
			Device.UsbStopBits           				= T_USB_CDC_STOP_BIT.ONE;
			Device.UsbDataBits           				= 8;
            // Auto-connect for the device starts off, so a new settings object never opens the
            // port on its own.
            DeviceAutoConnect                           = false;

            //-----------------------------------------------------
            // AppServer
            //-----------------------------------------------------
            AppServer.Protocol = ComDriver.UniversalPortProtocol.RS232;
            // The AppServer defaults repeat the Device values field for field, except for
            // ClientsMaxCount, so both start on the same port name and the same network ports
            // until the user changes one of them.
            AppServer.PortName                          = "COM1";
            AppServer.BaudRate                          = 9600;
            AppServer.Handshake                         = Handshake.None;
            AppServer.Parity                            = Parity.None;
            AppServer.DataBits                          = 8;
            AppServer.StopBits                          = StopBits.One;
            AppServer.LocalInterfaceStr                 = "127.0.0.1";
            AppServer.LocalPort                         = 10500;
            AppServer.RemoteIPStr                       = "192.168.0.10";
            AppServer.RemotePort                        = 10500;
            // This allows two clients where Device allows one.
            AppServer.ClientsMaxCount                   = 2;
            AppServer.VendorID                          = 49745;
            AppServer.ProductID                         = 40960;
            AppServer.ConfigNb                          = 1;
            AppServer.UsbBaudrate                       = 115200;
            AppServer.UsbParity                         = T_USB_CDC_PARITY.NONE;
            AppServer.UsbStopBits                       = T_USB_CDC_STOP_BIT.ONE;
            AppServer.UsbDataBits                       = 8;
            // Auto-connect for the application server also starts off.
            AppServerAutoConnect                        = false;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsDataGrid
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Settings", typeof(UIComponents.Panels.PanelDataGrid.PanelDataGridSettings))]
        public UIComponents.Panels.PanelDataGrid.PanelDataGridSettings Settings = new UIComponents.Panels.PanelDataGrid.PanelDataGridSettings();

        /// <summary>
        /// 
        /// </summary>
        public SettingsDataGrid()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window.State		= FormWindowState.Normal;
			// The data grid panel starts hidden, and its placement values are used only once it is
			// shown or a saved file supplies others.
			Window.Displayed	= false;
			// Unlike the main window, the position is not tied to the screen's working area: every
			// position field starts at zero.
			Window.PosX			= 0;
            Window.PosY			= 0;
            Window.MinPosX		= 0;
            Window.MinPosY		= 0;
            Window.MaxPosX      = 0;
            Window.MaxPosY      = 0;
            // The default panel size is 300 wide (SizeH) by 400 high (SizeV), the same size that
            // the other panel sections use.
            Window.SizeH		= 300;
            Window.SizeV		= 400;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsTreeView
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();

        /// <summary>
        /// 
        /// </summary>
        public SettingsTreeView()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window.State = FormWindowState.Normal;
            // Each section owns a separate WindowDisplaySettings instance, so a saved position for
            // the tree view never changes another panel's placement.
            Window.Displayed = false;
            Window.PosX = 0;
            Window.PosY = 0;
            Window.MinPosX = 0;
            Window.MinPosY = 0;
            Window.MaxPosX = 0;
            Window.MaxPosY = 0;
            // The defaults are 300 by 400 at the origin, hidden, matching the data grid section.
            Window.SizeH = 300;
            Window.SizeV = 400;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsEventLog
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();

        /// <summary>
        /// 
        /// </summary>
        public SettingsEventLog()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window.State = FormWindowState.Normal;
            // The event log window has the same hidden, 300 by 400 defaults at the origin as the
            // other panels.
            Window.Displayed = false;
            Window.PosX = 0;
            Window.PosY = 0;
            Window.MinPosX = 0;
            Window.MinPosY = 0;
            Window.MaxPosX = 0;
            Window.MaxPosY = 0;
            Window.SizeH = 300;
            // The height of 400 is applied only while the section's XML has no saved Window
            // element to replace it.
            Window.SizeV = 400;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsLuaConsole
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();

        /// <summary>
        /// 
        /// </summary>
        public SettingsLuaConsole()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window.State = FormWindowState.Normal;
            // The Lua console window has the same hidden defaults, and its own instance keeps its
            // saved placement separate from the other panels.
            Window.Displayed = false;
            Window.PosX = 0;
            Window.PosY = 0;
            Window.MinPosX = 0;
            Window.MinPosY = 0;
            Window.MaxPosX = 0;
            Window.MaxPosY = 0;
            Window.SizeH = 300;
            // The same 300 by 400 size applies here as well.
            Window.SizeV = 400;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class SettingsScriptPlayer
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Window", typeof(WindowDisplaySettings))]
        public WindowDisplaySettings Window = new WindowDisplaySettings();

        /// <summary>
        /// 
        /// </summary>
        public SettingsScriptPlayer()
        {
            //-----------------------------------------------------
            // Window Properties
            //-----------------------------------------------------
            Window.State = FormWindowState.Normal;
            // The script player window follows the same panel defaults: hidden, at zero, and 300
            // by 400.
            Window.Displayed = false;
            Window.PosX = 0;
            Window.PosY = 0;
            Window.MinPosX = 0;
            Window.MinPosY = 0;
            Window.MaxPosX = 0;
            Window.MaxPosY = 0;
            Window.SizeH = 300;
            // This is the last of the six sections that set window defaults; only the main window
            // differs, by being visible and by filling the working area.
            Window.SizeV = 400;
        }
    }
}
