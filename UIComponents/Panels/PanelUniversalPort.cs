using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComDriver;
using UIComponents.Properties;
using System.Net;
using ComDriver.Lib.Utils;
using System.Collections;

namespace UIComponents.Panels {
    public partial class PanelUniversalPort : UserControl {
        /// <summary>
        /// Static, so it is shared by every panel in the process. Only one COM port scan runs at a
        /// time even with several panels, while IsBusy only guards a single panel's worker.
        /// </summary>
        private static object fComPortScanLock = new object();
        private bool fPortIsOpen;
        private UniversalPort fUPort = null;
        private BackgroundWorker BackgroundSerialPortScanner = new BackgroundWorker();

        /// <summary>
        /// Sets and returns the linked port object.
        /// This object is sent to the underlying ComDriver library to deal with all communication.
        /// </summary>
        public UniversalPort Port {
            set { SetPort( value ); }
            get { return fUPort; }
        }

        /// <summary>
        /// Get or sets the settings used by the port object.
        /// This is usefull to save and restore settings in the underlying application.
        /// </summary>
        public IUniversalPortSettings Settings {
            set {
                if(fUPort != null && value != null) {
                    // A clone is stored, so later edits in the panel don't reach the caller's
                    // object. The value must implement ICloneable, or the cast throws. A null
                    // value or a missing port is ignored.
                    fUPort.Settings = (IUniversalPortSettings)((ICloneable)(value)).Clone();

                    // Closing first means the new settings only take effect on the next open.
                    if(fPortIsOpen) {
                        PortOpen( false ); // Close the port, new settings.
                    }

                    DisplayPortSettings();
                }
            }
            get {
                if(fUPort != null) {
                    // The fields shown are taken first.
                    GetPortSettingsFromUserControls();

                    // Returns a copy. Changes to it only reach the port when assigned back through
                    // this property.
                    return (IUniversalPortSettings)((ICloneable)(fUPort.Settings)).Clone();
                }
                return null;
            }
        }

        public PanelUniversalPort() {
            InitializeComponent();
            fPortIsOpen = false;

            // The lists are filled synchronously here so a later SetPort can find the stored port
            // name and interface among the items. The background scanner only runs from the
            // refresh button.
            InitializeComPortScanner();
            RefreshNetworkInterfacesList();
            SyncRefreshComPortsList();
        }

        private void PanelUniversalPort_Load( object sender, EventArgs e ) {
            // The panel stays disabled until a port is attached, and SetPort re-enables it.
            AllowInterfaceAccess( fUPort != null );
        }

        #region COM PORT LIST SCANNING TOOLS

        /// <summary>
        /// Create the background scanner for COM ports.
        /// Poll through the COM ports and find out information that Windows doesn't expose through
        /// out this function.
        /// </summary>
        private void InitializeComPortScanner() {
            BackgroundSerialPortScanner.WorkerSupportsCancellation = false;
            BackgroundSerialPortScanner.WorkerReportsProgress = false;

            // Function to be executed by the background thread
            BackgroundSerialPortScanner.DoWork += new DoWorkEventHandler( 
                (object sender, DoWorkEventArgs e) => {
                // Exit must only be called if Enter actually took the lock. The ref flag tells the
                // finally block which case it is in.
                bool lockTaken = false;
                try {
                    // Aquire a lock, this way multiple instances won't be running at the same time.
                    Monitor.Enter( fComPortScanLock, ref lockTaken );
                    {
                        // Capture the list of available ports
                        List<string> availablePortsList = ConfigUtils.GetAvailableComPorts();

                        // Setup a delegate action to be executed on the GUI thread.
                        Action capturedAction = new Action( () => {
                            // Get the currently selected item
                            object selectedItem = comboBox_SettingsRS232Port.SelectedItem;

                            // Clear the list
                            comboBox_SettingsRS232Port.Items.Clear();

                            // Spawn the list of scanned items.
                            comboBox_SettingsRS232Port.Items.AddRange( availablePortsList.ToArray() );

                            // The previous choice is restored if the port is still present.
                            // Otherwise the list is dropped down to prompt a choice, but only
                            // while the combo box is visible.
                            if(comboBox_SettingsRS232Port.Items.Count > 0) {
                                if(selectedItem != null && comboBox_SettingsRS232Port.Items.Contains(selectedItem)) {
                                    comboBox_SettingsRS232Port.SelectedItem = selectedItem;
                                }
                                else {
                                    comboBox_SettingsRS232Port.DroppedDown = comboBox_SettingsRS232Port.Visible;
                                }
                            }
                        } );

                        // Execute the delegate function on the GUI thread.
                        Invoke( capturedAction );
                    }
                }
                finally {
                    // Release the lock.
                    if(lockTaken) {
                        Monitor.Exit( fComPortScanLock );
                    }
                }
            } );

            // Function to be executed by the command-logic thread after the background worker has completed.
            BackgroundSerialPortScanner.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) => {
                // Connecting is possible only when a port is both listed and selected.
                button_RS232RefreshInterfaceList.Enabled = true;
                comboBox_SettingsRS232Port.Enabled = true;
                button_Connection.Enabled = (comboBox_SettingsRS232Port.Items.Count > 0) &&
                    (comboBox_SettingsRS232Port.SelectedItem != null);
            } );

        }

        private void AsyncRefreshComPortsList() {
            // A refresh requested while a scan is running is ignored. RunWorkerAsync would throw
            // on a busy worker.
            if(!BackgroundSerialPortScanner.IsBusy) {
                // Disable the controls
                button_RS232RefreshInterfaceList.Enabled = false;
                comboBox_SettingsRS232Port.Enabled = false;

                // Run the background scanner
                BackgroundSerialPortScanner.RunWorkerAsync( comboBox_SettingsRS232Port.SelectedItem );
            }
        }

        private void SyncRefreshComPortsList() {
            comboBox_SettingsRS232Port.Items.Clear();
            comboBox_SettingsRS232Port.Items.AddRange( ConfigUtils.GetAvailableComPorts().ToArray() );
        }

        /// <summary>
        /// Refresh Button, pass along to the Async COM refresh Interface
        /// </summary>
        private void BtnRefreshComPortList( object sender, EventArgs e ) {
            AsyncRefreshComPortsList();
        }

        private void RefreshNetworkInterfacesList() {
            object selectedItem = comboBox_SettingsTCPServerNetworkInterface.SelectedItem;
            List<IPAddress> list = ConfigUtils.GetCompatibleNetworkInterfaces();

            // Both combo boxes are bound to the same list instance, so on one form they share a
            // binding position and normally show the same interface.
            comboBox_SettingsTCPServerNetworkInterface.DataSource = list;
            comboBox_SettingsUDPNetworkInterface.DataSource = list;

            // With a single interface there is nothing to choose, so the combo box is disabled.
            comboBox_SettingsTCPServerNetworkInterface.Enabled = (comboBox_SettingsTCPServerNetworkInterface.Items.Count > 1);
            comboBox_SettingsUDPNetworkInterface.Enabled = (comboBox_SettingsUDPNetworkInterface.Items.Count > 1);

            // The List<IPAddress> to IEnumerable<object> cast relies on covariance. Contains uses
            // IPAddress.Equals, which compares address values, so a fresh instance of the same
            // address in a new list still matches.
            if(selectedItem != null && ((IEnumerable<object>)list).Contains( selectedItem ) ) {
                comboBox_SettingsTCPServerNetworkInterface.SelectedItem = selectedItem;
                comboBox_SettingsUDPNetworkInterface.SelectedItem = selectedItem;
            }
        }

        private void BtnRefreshNetworkInterfaceList( object sender, EventArgs e ) {
            RefreshNetworkInterfacesList();
        }

        #endregion

        /// <summary>
        /// Attaches the object to the OnStatusChange Event Handler from the Port
        /// </summary>
        private void AttachPortStatusEventHandler() {
            if(fUPort != null) {
                fUPort.OnStatusChange += new ComDriver.PortStatusChangeHandler( OnStatusChange );
            }
        }

        /// <summary>
        /// Detaches the object from the OnStatusChange Event Handler from the Port
        /// </summary>
        private void DetatchPortStatusEventHandler() {
            if(fUPort != null) {
                // Removal works with a new delegate, because delegates compare by target and
                // method. It must happen before fUPort is replaced, or the old port keeps calling
                // this panel.
                fUPort.OnStatusChange -= new ComDriver.PortStatusChangeHandler( OnStatusChange );
            }
        }

        /// <summary>
        /// Sets the interface availablility of this user control.
        /// This allows a disabled view to be displayed when no port is assigned.
        /// </summary>
        /// <param name="allow">set availablility</param>
        private void AllowInterfaceAccess( bool allow ) {
            // Disabling the control disables all its child controls too.
            this.Enabled = allow;
        }

        /// <summary>
        /// Sets the lock level on the interface of the user-control.
        /// When the port is opened, the settings shouldn't be changed.
        /// This function allows it to be locked and unlocked.
        /// </summary>
        /// <param name="lockInterface">When true, the settings are disabled, when false the settings are enabled.</param>
        private void LockInterface( bool lockInterface ) {
            if(lockInterface) {
                button_Connection.Text = "Disconnect";
                groupBox_Settings.Enabled = false;
            }
            else {
                button_Connection.Text = "Connect";
                groupBox_Settings.Enabled = true;
            }
        }

        /// <summary>
        /// Sets this user control to make use of the following port interface.
        /// This UserControl is a serial communication tool mainly for test purposes for now..
        /// The underlying port type may vary.
        /// </summary>
        /// <param name="newPort"></param> New Port object to attach to this serial port tool.
        private void SetPort( UniversalPort newPort ) {

            // The previous port is closed first, as new settings are.
            if(fPortIsOpen) {
                PortOpen( false );
            }

            // Detach previous port.
            DetatchPortStatusEventHandler();

            // Attach the new port.
            fUPort = newPort;

            // Listen to the events from the new port
            AttachPortStatusEventHandler();

            AllowInterfaceAccess( fUPort != null );

            // With no port the whole panel stays disabled.
            if(fUPort == null) {
                return;
            }

            // Creates the default ComPort Settings when no settings are available
            if(fUPort.Settings == null) { fUPort.Settings = new ComDriver.UniversalPortSettings(); }

            DisplayPortSettings();
        }

        /// <summary>
        /// Opens or Closes the connected port.
        /// </summary>
        /// <param name="open"></param>
        public void PortOpen( Boolean open ) {
            // Acts only on a change of state. Asking for the current state does nothing.
            if(open != fPortIsOpen) {
                UniversalPortConnectionLogic();
            }
        }

        /// <summary>
        /// Returns true when port is open
        /// </summary>
        /// <returns></returns>
        public Boolean PortIsOpen() {
            return fPortIsOpen;
        }

        /// <summary>
        /// Updates the user-interface with the information
        /// on the settings available in the linked port object.
        /// </summary>
        private void DisplayPortSettings() {

            comboBox_SettingsConnectionType.SelectedIndex = -1;
            comboBox_SettingsConnectionType.DataSource = fUPort?.ProtocolsList;
            // Entries are matched by Protocol value, so the order of ProtocolsList does not
            // matter. Entries of any other type are skipped.
            foreach( var item in comboBox_SettingsConnectionType.Items ) {
                if( (item.GetType() == typeof(UniversalPortProtocolListItem)) && 
                    ((UniversalPortProtocolListItem)item).Protocol == fUPort.Settings.Protocol ) {
                    comboBox_SettingsConnectionType.SelectedItem = item;
                    break;
                }
            }

            // Called explicitly because selecting the item may not raise SelectedIndexChanged.
            SettingsTypeUpdateVisibility();

            // Check if the PortName is not null
            if(fUPort.Settings.PortName != null) {

                // Gets the index of a typed in port, isn't not fond it will return -1
                int portIndex = comboBox_SettingsRS232Port.Items.IndexOf( fUPort.Settings.PortName );

                // Set predefined COM-ports to their state.
                if(portIndex != -1) {
                    comboBox_SettingsRS232Port.SelectedIndex = portIndex;
                }
                else {
                    // A stored port that is not currently present leaves nothing selected. The
                    // stored name stays in Settings unless the user connects.
                    comboBox_SettingsRS232Port.SelectedIndex = -1; // No Item Selected
                }
            }

            // Select the baud rate
            // The selected index equals -1 when the value isn't fond in the list
            int baudIndex = comboBox_SettingsRS232BaudRate.Items.IndexOf( fUPort.Settings.BaudRate.ToString() );

            // Set the predefined Baud Rate
            if(baudIndex != -1) {
                comboBox_SettingsRS232BaudRate.SelectedIndex = baudIndex;
            }
            else {
                comboBox_SettingsRS232BaudRate.SelectedIndex = 0; // Absolute minumum, The only compatible setting
            }

            if( fUPort.Settings.RemoteIP != null ) {
                textBox_SettingsTCPClientIP.Text = fUPort.Settings.RemoteIP.ToString();
            }

            // Zero is treated as "not set", so the text box keeps what it already holds. The same
            // applies to the other port fields below.
            if( fUPort.Settings.RemotePort != 0 ) {
                textBox_SettingsTCPClientPort.Text = fUPort.Settings.RemotePort.ToString();
            }

            if( fUPort.Settings.LocalInterface != null ) {

                int selectIndex = comboBox_SettingsTCPServerNetworkInterface.Items.IndexOf( (fUPort.Settings.LocalInterface) );
                if( selectIndex != -1 ) {
                    comboBox_SettingsTCPServerNetworkInterface.SelectedIndex = selectIndex;
                } else {
                    // Index 0 needs at least one entry in the interface list.
                    comboBox_SettingsTCPServerNetworkInterface.SelectedIndex = 0;
                }
            }

            if( fUPort.Settings.LocalPort != 0 ) {
                textBox_SettingsTCPServerPort.Text = fUPort.Settings.LocalPort.ToString();
            }

            // The TCP server and UDP panels show the same LocalInterface. RemoteIP and the ports
            // are likewise shared with the TCP client panel.
            if( fUPort.Settings.LocalInterface != null ) {

                int selectIndex = comboBox_SettingsUDPNetworkInterface.Items.IndexOf( (fUPort.Settings.LocalInterface) );
                if( selectIndex != -1 ) {
                    comboBox_SettingsUDPNetworkInterface.SelectedIndex = selectIndex;
                } else {
                    comboBox_SettingsUDPNetworkInterface.SelectedIndex = 0;
                }
            }

            if( fUPort.Settings.RemoteIP != null) {
                textBox_SettingsUDPIP.Text = fUPort.Settings.RemoteIP.ToString();
            }

            if( fUPort.Settings.LocalPort != 0 ) {
                textBox_SettingsUDPPortLocal.Text = fUPort.Settings.LocalPort.ToString();
            }

            if( fUPort.Settings.RemotePort != 0 ) {
                textBox_SettingsUDPPortRemote.Text = fUPort.Settings.RemotePort.ToString();
            }
        }

        /// <summary>
        /// Retreives the collection of settings from the user-interface.
        /// These are handed to the linked port.
        /// </summary>
        private void GetPortSettingsFromUserControls() {
            // UDP is read last, so it wins for the fields both link types share (LocalInterface,
            // RemoteIP, LocalPort, RemotePort). Because userRequested is false, unparsable text
            // keeps the previous value instead of showing a message.
            GetRS232Settings( false );
            GetTcpClientSettings( false );
            GetTcpServerSettings( false );
            GetUdpSettings( false );
        }

        private Boolean GetRS232Settings( Boolean userRequested ) {

            // get port settings
            // When requested by the user (userRequested), validate the data.
            // Otherwise just leave the current settings as-is.

            if(comboBox_SettingsRS232Port.SelectedIndex != -1) {
                fUPort.Settings.PortName = comboBox_SettingsRS232Port.SelectedItem.ToString();
            } else if(userRequested) {
                MessageBox.Show( "Serial port not selected." );
                return false;
            }

            // The items are the designer's digit strings, so Parse succeeds whenever an item is
            // selected.
            fUPort.Settings.BaudRate = int.Parse( comboBox_SettingsRS232BaudRate.SelectedItem.ToString() );

            return true;
        }

        private Boolean GetTcpClientSettings( Boolean userRequested ) {

            // get port settings
            // When requested by the user (userRequested), validate the data.
            // Otherwise just leave the current settings as-is.

            System.Net.IPAddress ip;
            // IPAddress.TryParse also accepts shortened forms. For example, "192.168.1" is read as
            // 192.168.0.1.
            if( System.Net.IPAddress.TryParse( textBox_SettingsTCPClientIP.Text, out ip ) ) {
                fUPort.Settings.RemoteIP = ip;
            } else if( userRequested ) {
                // IP is not readible, this need to be fixed
                MessageBox.Show( "\"" + textBox_SettingsTCPClientIP.Text + "\" is not a correct IP address." );
                return false;
            }

            ushort port;
            // Only 0 to 65535 parse, so "70000" or "-1" are rejected. "0" is accepted but is later
            // displayed as unset.
            if( ushort.TryParse( textBox_SettingsTCPClientPort.Text, out port ) ) {
                fUPort.Settings.RemotePort = port;
            } else if( userRequested ) {
                MessageBox.Show( "\"" + textBox_SettingsTCPClientPort.Text + "\" is not a correct port number." );
                return false;
            }

            return true;
        }

        private Boolean GetTcpServerSettings( Boolean userRequested ) {

            // get port settings
            // When requested by the user (userRequested), validate the data.
            // Otherwise just leave the current settings as-is.


            fUPort.Settings.LocalInterface = (IPAddress)comboBox_SettingsTCPServerNetworkInterface.SelectedItem;

            ushort port;
            if( ushort.TryParse( textBox_SettingsTCPServerPort.Text, out port ) ) {
                fUPort.Settings.LocalPort = port;
            } else if( userRequested ) {
                MessageBox.Show( "\"" + textBox_SettingsTCPServerPort.Text + "\" is not a correct port number." );
                return false;
            }

            return true;
        }

        private Boolean GetUdpSettings( Boolean userRequested ) {
            // get port settings
            // When requested by the user (userRequested), validate the data.
            // Otherwise just leave the current settings as-is.

            fUPort.Settings.LocalInterface = (IPAddress)comboBox_SettingsUDPNetworkInterface.SelectedItem;

            System.Net.IPAddress ip;
            if(System.Net.IPAddress.TryParse( textBox_SettingsUDPIP.Text, out ip )) {
                fUPort.Settings.RemoteIP = ip;
            } else if(userRequested) {
                // IP is not readible, this need to be fixed
                MessageBox.Show( "\"" + textBox_SettingsUDPIP.Text + "\" is not a correct IP address." );
                return false;
            }

            ushort port;
            if( ushort.TryParse(textBox_SettingsUDPPortLocal.Text, out port) ) {
                fUPort.Settings.LocalPort = port;
            } else if( userRequested ) {
                // Validation stops at the first bad field. Fields read earlier in the same call
                // are already stored in Settings.
                MessageBox.Show( "\"" + textBox_SettingsUDPPortLocal.Text + "\" is not a correct port number." );
                return false;
            }

            if( ushort.TryParse(textBox_SettingsUDPPortRemote.Text, out port) ) {
                fUPort.Settings.RemotePort = port;
            } else if( userRequested ) {
                MessageBox.Show( "\"" + textBox_SettingsUDPPortRemote.Text + "\" is not a correct port number." );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Open the port when it isn't open yet.
        /// The port to use is defined by the fUPort object.
        /// The port connection is determined by the ansynchronous status events.
        /// </summary>
        /// <returns>true when communication is established, false when the port can't be opened.</returns>
        private Boolean UniversalPortOpen() {
            try {
                // Returning true only means Open did not throw. The live state is reported later
                // through OnStatusChange.
                fUPort.Open();
                return true;
            }
            catch(Exception e) {
                MessageBox.Show( e.Message );
                return false;
            }
        }

        private Boolean UniversalPortClose() {
            try {
                // Errors while closing are discarded and true is always returned. The port's
                // status event sets the final displayed state.
                fUPort.Close();
            }
            catch(Exception) { }

            // Return true because the system tries to close the port anyway.
            // Sometimes it also closes correctly.
            return true; 
        }

        /// <summary>
        /// Dispatches the event to the graphical thread in case it is
        /// called from the expernal thread
        /// </summary>
        /// <param name="sender">Contains the port that calles this function</param>
        /// <param name="status">The new state the port is currently in.</param>
        private void OnStatusChange( object sender, IPortStatus status ) {

            // Status events can arrive on a ComDriver thread. BeginInvoke queues the handler on
            // the GUI thread and returns at once, so the port's thread never waits for the UI. The
            // argument array order must match the handler's (sender, status) signature.
            if(this.InvokeRequired) {
                this.BeginInvoke( new PortStatusChangeHandler( SetConnectionStatus ), new object[] { sender, status });
            } else {
                SetConnectionStatus( sender, status );
            }
        }

        /// <summary>
        /// Phase 2 for the event handling that take action upon a status change.
        /// This phase is located on the graphical thread, and allows the user-interface
        /// to be changed accordingly with the above status.
        /// </summary>
        /// <param name="sender">Contains the port that calles this function</param>
        /// <param name="status">The new state the port is currently in.</param>
        private void SetConnectionStatus( Object sender, IPortStatus status ) {

            Label_LinkStatus.Text = status.StatusMessage;

            // Any state other than Enabled or InTransition, including values not listed here, is
            // treated as closed and unlocks the settings. Enabled and InTransition only change the
            // colour.
            // fPortIsOpen is set to true only by the connect logic.
            switch(status.State) {
                case PortState.Disabled:
                default:
                    Label_LinkStatus.ForeColor = Color.Red;
                    fPortIsOpen = false;
                    LockInterface( fPortIsOpen );
                    break;

                case PortState.Enabled:
                    Label_LinkStatus.ForeColor = Color.Green;
                    break;

                case PortState.InTransition:
                    Label_LinkStatus.ForeColor = Color.Orange;
                    break;
            }
        }

        private void comboBox_SettingsConnectionType_SelectedIndexChanged( object sender, EventArgs e ) {

            SettingsTypeUpdateVisibility();
        }

        private void SettingsTypeUpdateVisibility() {
            panel_SettingsRS232.Visible = false;
            panel_SettingsTCPClient.Visible = false;
            panel_SettingsTCPServer.Visible = false;
            panel_SettingsUDP.Visible = false;

            // The link type selector is hidden when the port offers only one protocol.
            label_SettingsConnectionType.Visible = (fUPort != null && ((fUPort.ProtocolsList).Count > 1));
            comboBox_SettingsConnectionType.Visible = (fUPort != null && ((fUPort.ProtocolsList).Count > 1));

            if(fUPort == null) {
                return;
            }

            // The exact type check skips plain string items and subclasses.
            if( (comboBox_SettingsConnectionType.SelectedItem != null) && (comboBox_SettingsConnectionType.SelectedItem.GetType() == typeof( UniversalPortProtocolListItem)) ) { 
                switch( ((UniversalPortProtocolListItem)comboBox_SettingsConnectionType.SelectedItem).Protocol) {
                    // None disables connecting and leaves Settings.Protocol unchanged.
                    case UniversalPortProtocol.None:
                        button_Connection.Enabled = false;
                        break;

                    case UniversalPortProtocol.RS232:
                        fUPort.Settings.Protocol = UniversalPortProtocol.RS232;
                        panel_SettingsRS232.Visible = true;
                        panel_SettingsRS232.BringToFront();
                        // RS-232 can connect only when at least one COM port was found.
                        button_Connection.Enabled = (comboBox_SettingsRS232Port.Items.Count > 0);
                        break;

                    case UniversalPortProtocol.Udp:
                        panel_SettingsUDP.Visible = true;
                        panel_SettingsUDP.BringToFront();
                        button_Connection.Enabled = true;
                        fUPort.Settings.Protocol = UniversalPortProtocol.Udp;
                        break;

                    case UniversalPortProtocol.TcpClient:
                        panel_SettingsTCPClient.Visible = true;
                        panel_SettingsTCPClient.BringToFront();
                        button_Connection.Enabled = true;
                        fUPort.Settings.Protocol = UniversalPortProtocol.TcpClient;
                        break;

                    case UniversalPortProtocol.TcpServer:
                        panel_SettingsTCPServer.Visible = true;
                        panel_SettingsTCPServer.BringToFront();
                        button_Connection.Enabled = true;
                        fUPort.Settings.Protocol = UniversalPortProtocol.TcpServer; 
                        break;

                    // USB takes its ids and line settings from the stored settings, so it has no
                    // settings panel either.
                    case UniversalPortProtocol.Usb:
                        button_Connection.Enabled = true;
                        fUPort.Settings.Protocol = UniversalPortProtocol.Usb;
                        break;

                    // Wide-area links have no settings panel, so all panels stay hidden.
                    case UniversalPortProtocol.Wan:
                        button_Connection.Enabled = true;
                        fUPort.Settings.Protocol = UniversalPortProtocol.Wan;
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the button-connect event when the user clicks it.
        /// </summary>
        private void button_Connect_Click( object sender, EventArgs e ) {
            UniversalPortConnectionLogic();
        }

        /// <summary>
        /// Toggles the link. If it is open, it is closed. If it is closed, the fields of the
        /// current protocol are validated and the port is opened only when they pass.
        /// </summary>
        private void UniversalPortConnectionLogic() {
            Boolean settingsReady = false;

            // Close port if it's opened.
            if(fPortIsOpen) {
                UniversalPortClose();
                // The panel is marked closed at once, without waiting for the status event.
                fPortIsOpen = false;
            }

            // Get Port Setting
            else {
                // Protocol was written by SettingsTypeUpdateVisibility when the link type was
                // chosen.
                switch(fUPort.Settings.Protocol) {
                    case UniversalPortProtocol.RS232:
                        settingsReady = GetRS232Settings( true );
                        break;

                    case UniversalPortProtocol.TcpClient:
                        settingsReady = GetTcpClientSettings( true );
                        break;

                    case UniversalPortProtocol.TcpServer:
                        settingsReady = GetTcpServerSettings( true );
                        break;

                    case UniversalPortProtocol.Udp:
                        settingsReady = GetUdpSettings( true );
                        break;

                    case UniversalPortProtocol.Usb:
                    case UniversalPortProtocol.Wan:
                        settingsReady = true; // nothing to configure for now...
                        break;


                    case UniversalPortProtocol.None:
                    default:
                        settingsReady = false;
                        break;
                }

                // Open Port. A port that failed at once has already reported Disabled.
                if(settingsReady) {
                    fPortIsOpen = UniversalPortOpen() && (fUPort.Status.State != PortState.Disabled);
                }
            }

            // The settings stay editable when validation or opening failed.
            LockInterface( fPortIsOpen );
        }

        #region EVENT LISTENERS - AUTOMATIC FILL-IN

        /// <summary>
        /// The paired text boxes mirror each other because they feed the same Settings fields.
        /// Setting Text in code raises no KeyUp, so the mirroring does not loop. Text changed with
        /// the mouse, such as a paste, is not mirrored.
        /// </summary>
        private void textBox_SettingsTCPServerPort_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsUDPPortLocal.Text != textBox_SettingsTCPServerPort.Text ) {
                textBox_SettingsUDPPortLocal.Text = textBox_SettingsTCPServerPort.Text;
            }
        }

        private void textBox_SettingsUDPPortLocal_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsTCPServerPort.Text != textBox_SettingsUDPPortLocal.Text ) {
                textBox_SettingsTCPServerPort.Text = textBox_SettingsUDPPortLocal.Text;
            }
        }

        private void textBox_SettingsUDPIP_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsTCPClientIP.Text != textBox_SettingsUDPIP.Text ) {
                textBox_SettingsTCPClientIP.Text = textBox_SettingsUDPIP.Text;
            }
        }

        private void textBox_SettingsTCPClientIP_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsUDPIP.Text != textBox_SettingsTCPClientIP.Text ) {
                textBox_SettingsUDPIP.Text = textBox_SettingsTCPClientIP.Text;
            }
        }

        private void textBox_SettingsUDPPortRemote_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsTCPClientPort.Text != textBox_SettingsUDPPortRemote.Text ) {
                textBox_SettingsTCPClientPort.Text = textBox_SettingsUDPPortRemote.Text;
            }
        }

        private void textBox_SettingsTCPClientPort_KeyUp(object sender, KeyEventArgs e) {
            // Force the names to be the same in case the user alters one of the values
            if( textBox_SettingsUDPPortRemote.Text != textBox_SettingsTCPClientPort.Text ) {
                textBox_SettingsUDPPortRemote.Text = textBox_SettingsTCPClientPort.Text;
            }
        }

        #endregion
    }
}
