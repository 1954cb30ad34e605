namespace UIComponents.Panels {
    partial class PanelUniversalPort {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.button_Connection = new System.Windows.Forms.Button();
            this.groupBox_LinkStatus = new System.Windows.Forms.GroupBox();
            this.Label_LinkStatus = new System.Windows.Forms.Label();
            this.label_SettingsConnectionType = new System.Windows.Forms.Label();
            this.panel_SettingsRS232 = new System.Windows.Forms.Panel();
            this.button_RS232RefreshInterfaceList = new System.Windows.Forms.Button();
            this.comboBox_SettingsRS232BaudRate = new System.Windows.Forms.ComboBox();
            this.label_SettingsRS232BaudRate = new System.Windows.Forms.Label();
            this.comboBox_SettingsRS232Port = new System.Windows.Forms.ComboBox();
            this.label_SettingsRS232Port = new System.Windows.Forms.Label();
            this.panel_SettingsTCPClient = new System.Windows.Forms.Panel();
            this.textBox_SettingsTCPClientPort = new System.Windows.Forms.TextBox();
            this.textBox_SettingsTCPClientIP = new System.Windows.Forms.TextBox();
            this.label_SettingsTCPClientPort = new System.Windows.Forms.Label();
            this.label_SettingsTCPClientIP = new System.Windows.Forms.Label();
            this.panel_SettingsTCPServer = new System.Windows.Forms.Panel();
            this.button_TcpServerRefreshInterfaceList = new System.Windows.Forms.Button();
            this.label_SettingsTCPServerNetworkInterface = new System.Windows.Forms.Label();
            this.comboBox_SettingsTCPServerNetworkInterface = new System.Windows.Forms.ComboBox();
            this.textBox_SettingsTCPServerPort = new System.Windows.Forms.TextBox();
            this.label_SettingsTCPServerPort = new System.Windows.Forms.Label();
            this.groupBox_Settings = new System.Windows.Forms.GroupBox();
            this.comboBox_SettingsConnectionType = new System.Windows.Forms.ComboBox();
            this.panel_SettingsUDP = new System.Windows.Forms.Panel();
            this.button_UdpUpdateInterfaceList = new System.Windows.Forms.Button();
            this.label_SettingsUDPNetworkInterface = new System.Windows.Forms.Label();
            this.comboBox_SettingsUDPNetworkInterface = new System.Windows.Forms.ComboBox();
            this.textBox_SettingsUDPPortLocal = new System.Windows.Forms.TextBox();
            this.label_SettingsUDPPortLocal = new System.Windows.Forms.Label();
            this.label_SettingsUDPIP = new System.Windows.Forms.Label();
            this.textBox_SettingsUDPIP = new System.Windows.Forms.TextBox();
            this.textBox_SettingsUDPPortRemote = new System.Windows.Forms.TextBox();
            this.label_SettingsUDPPortRemote = new System.Windows.Forms.Label();
            this.groupBox_LinkStatus.SuspendLayout();
            this.panel_SettingsRS232.SuspendLayout();
            this.panel_SettingsTCPClient.SuspendLayout();
            this.panel_SettingsTCPServer.SuspendLayout();
            this.groupBox_Settings.SuspendLayout();
            this.panel_SettingsUDP.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Connection
            // 
            this.button_Connection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Connection.Location = new System.Drawing.Point(4, 217);
            this.button_Connection.Name = "button_Connection";
            this.button_Connection.Size = new System.Drawing.Size(292, 30);
            this.button_Connection.TabIndex = 10;
            this.button_Connection.Text = "Connect";
            this.button_Connection.UseVisualStyleBackColor = true;
            this.button_Connection.Click += new System.EventHandler(this.button_Connect_Click);
            // 
            // groupBox_LinkStatus
            // 
            this.groupBox_LinkStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_LinkStatus.Controls.Add(this.Label_LinkStatus);
            this.groupBox_LinkStatus.Location = new System.Drawing.Point(3, 3);
            this.groupBox_LinkStatus.Name = "groupBox_LinkStatus";
            this.groupBox_LinkStatus.Size = new System.Drawing.Size(293, 47);
            this.groupBox_LinkStatus.TabIndex = 9;
            this.groupBox_LinkStatus.TabStop = false;
            this.groupBox_LinkStatus.Text = "Status";
            // 
            // Label_LinkStatus
            // 
            this.Label_LinkStatus.AutoSize = true;
            this.Label_LinkStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_LinkStatus.ForeColor = System.Drawing.Color.Red;
            this.Label_LinkStatus.Location = new System.Drawing.Point(6, 21);
            this.Label_LinkStatus.Name = "Label_LinkStatus";
            this.Label_LinkStatus.Size = new System.Drawing.Size(45, 13);
            this.Label_LinkStatus.TabIndex = 0;
            this.Label_LinkStatus.Text = "Closed";
            // 
            // label_SettingsConnectionType
            // 
            this.label_SettingsConnectionType.AutoSize = true;
            this.label_SettingsConnectionType.Location = new System.Drawing.Point(3, 22);
            this.label_SettingsConnectionType.Name = "label_SettingsConnectionType";
            this.label_SettingsConnectionType.Size = new System.Drawing.Size(90, 13);
            this.label_SettingsConnectionType.TabIndex = 12;
            this.label_SettingsConnectionType.Text = "Connection type :";
            // 
            // panel_SettingsRS232
            // 
            this.panel_SettingsRS232.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_SettingsRS232.BackColor = System.Drawing.Color.Transparent;
            this.panel_SettingsRS232.Controls.Add(this.button_RS232RefreshInterfaceList);
            this.panel_SettingsRS232.Controls.Add(this.comboBox_SettingsRS232BaudRate);
            this.panel_SettingsRS232.Controls.Add(this.label_SettingsRS232BaudRate);
            this.panel_SettingsRS232.Controls.Add(this.comboBox_SettingsRS232Port);
            this.panel_SettingsRS232.Controls.Add(this.label_SettingsRS232Port);
            this.panel_SettingsRS232.Location = new System.Drawing.Point(6, 46);
            this.panel_SettingsRS232.Name = "panel_SettingsRS232";
            this.panel_SettingsRS232.Size = new System.Drawing.Size(281, 103);
            this.panel_SettingsRS232.TabIndex = 13;
            // 
            // button_RS232RefreshInterfaceList
            // 
            this.button_RS232RefreshInterfaceList.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_RS232RefreshInterfaceList.BackgroundImage = global::UIComponents.Properties.Resources.btn_refresh_green_16_16;
            this.button_RS232RefreshInterfaceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_RS232RefreshInterfaceList.Location = new System.Drawing.Point(193, 27);
            this.button_RS232RefreshInterfaceList.Margin = new System.Windows.Forms.Padding(0);
            this.button_RS232RefreshInterfaceList.Name = "button_RS232RefreshInterfaceList";
            this.button_RS232RefreshInterfaceList.Size = new System.Drawing.Size(21, 21);
            this.button_RS232RefreshInterfaceList.TabIndex = 13;
            this.button_RS232RefreshInterfaceList.UseVisualStyleBackColor = true;
            this.button_RS232RefreshInterfaceList.Click += new System.EventHandler(this.BtnRefreshComPortList);
            // 
            // comboBox_SettingsRS232BaudRate
            // 
            this.comboBox_SettingsRS232BaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.comboBox_SettingsRS232BaudRate.CausesValidation = false;
            this.comboBox_SettingsRS232BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SettingsRS232BaudRate.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox_SettingsRS232BaudRate.Location = new System.Drawing.Point(107, 54);
            this.comboBox_SettingsRS232BaudRate.Name = "comboBox_SettingsRS232BaudRate";
            this.comboBox_SettingsRS232BaudRate.Size = new System.Drawing.Size(83, 21);
            this.comboBox_SettingsRS232BaudRate.TabIndex = 4;
            // 
            // label_SettingsRS232BaudRate
            // 
            this.label_SettingsRS232BaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsRS232BaudRate.AutoSize = true;
            this.label_SettingsRS232BaudRate.Location = new System.Drawing.Point(57, 57);
            this.label_SettingsRS232BaudRate.Name = "label_SettingsRS232BaudRate";
            this.label_SettingsRS232BaudRate.Size = new System.Drawing.Size(44, 13);
            this.label_SettingsRS232BaudRate.TabIndex = 2;
            this.label_SettingsRS232BaudRate.Text = "Speed :";
            // 
            // comboBox_SettingsRS232Port
            // 
            this.comboBox_SettingsRS232Port.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.comboBox_SettingsRS232Port.CausesValidation = false;
            this.comboBox_SettingsRS232Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SettingsRS232Port.Location = new System.Drawing.Point(107, 27);
            this.comboBox_SettingsRS232Port.Name = "comboBox_SettingsRS232Port";
            this.comboBox_SettingsRS232Port.Size = new System.Drawing.Size(83, 21);
            this.comboBox_SettingsRS232Port.TabIndex = 3;
            // 
            // label_SettingsRS232Port
            // 
            this.label_SettingsRS232Port.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsRS232Port.AutoSize = true;
            this.label_SettingsRS232Port.Location = new System.Drawing.Point(69, 30);
            this.label_SettingsRS232Port.Name = "label_SettingsRS232Port";
            this.label_SettingsRS232Port.Size = new System.Drawing.Size(32, 13);
            this.label_SettingsRS232Port.TabIndex = 0;
            this.label_SettingsRS232Port.Text = "Port :";
            // 
            // panel_SettingsTCPClient
            // 
            this.panel_SettingsTCPClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_SettingsTCPClient.BackColor = System.Drawing.Color.Transparent;
            this.panel_SettingsTCPClient.Controls.Add(this.textBox_SettingsTCPClientPort);
            this.panel_SettingsTCPClient.Controls.Add(this.textBox_SettingsTCPClientIP);
            this.panel_SettingsTCPClient.Controls.Add(this.label_SettingsTCPClientPort);
            this.panel_SettingsTCPClient.Controls.Add(this.label_SettingsTCPClientIP);
            this.panel_SettingsTCPClient.Location = new System.Drawing.Point(6, 46);
            this.panel_SettingsTCPClient.Name = "panel_SettingsTCPClient";
            this.panel_SettingsTCPClient.Size = new System.Drawing.Size(281, 103);
            this.panel_SettingsTCPClient.TabIndex = 14;
            // 
            // textBox_SettingsTCPClientPort
            // 
            this.textBox_SettingsTCPClientPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsTCPClientPort.CausesValidation = false;
            this.textBox_SettingsTCPClientPort.Location = new System.Drawing.Point(107, 54);
            this.textBox_SettingsTCPClientPort.Name = "textBox_SettingsTCPClientPort";
            this.textBox_SettingsTCPClientPort.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsTCPClientPort.TabIndex = 6;
            this.textBox_SettingsTCPClientPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsTCPClientPort_KeyUp);
            // 
            // textBox_SettingsTCPClientIP
            // 
            this.textBox_SettingsTCPClientIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsTCPClientIP.CausesValidation = false;
            this.textBox_SettingsTCPClientIP.Location = new System.Drawing.Point(107, 27);
            this.textBox_SettingsTCPClientIP.Name = "textBox_SettingsTCPClientIP";
            this.textBox_SettingsTCPClientIP.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsTCPClientIP.TabIndex = 5;
            this.textBox_SettingsTCPClientIP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsTCPClientIP_KeyUp);
            // 
            // label_SettingsTCPClientPort
            // 
            this.label_SettingsTCPClientPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsTCPClientPort.AutoSize = true;
            this.label_SettingsTCPClientPort.Location = new System.Drawing.Point(30, 57);
            this.label_SettingsTCPClientPort.Name = "label_SettingsTCPClientPort";
            this.label_SettingsTCPClientPort.Size = new System.Drawing.Size(71, 13);
            this.label_SettingsTCPClientPort.TabIndex = 2;
            this.label_SettingsTCPClientPort.Text = "Remote port :";
            // 
            // label_SettingsTCPClientIP
            // 
            this.label_SettingsTCPClientIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsTCPClientIP.AutoSize = true;
            this.label_SettingsTCPClientIP.Location = new System.Drawing.Point(38, 30);
            this.label_SettingsTCPClientIP.Name = "label_SettingsTCPClientIP";
            this.label_SettingsTCPClientIP.Size = new System.Drawing.Size(63, 13);
            this.label_SettingsTCPClientIP.TabIndex = 0;
            this.label_SettingsTCPClientIP.Text = "IP address :";
            // 
            // panel_SettingsTCPServer
            // 
            this.panel_SettingsTCPServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_SettingsTCPServer.BackColor = System.Drawing.Color.Transparent;
            this.panel_SettingsTCPServer.Controls.Add(this.button_TcpServerRefreshInterfaceList);
            this.panel_SettingsTCPServer.Controls.Add(this.label_SettingsTCPServerNetworkInterface);
            this.panel_SettingsTCPServer.Controls.Add(this.comboBox_SettingsTCPServerNetworkInterface);
            this.panel_SettingsTCPServer.Controls.Add(this.textBox_SettingsTCPServerPort);
            this.panel_SettingsTCPServer.Controls.Add(this.label_SettingsTCPServerPort);
            this.panel_SettingsTCPServer.Location = new System.Drawing.Point(6, 46);
            this.panel_SettingsTCPServer.Name = "panel_SettingsTCPServer";
            this.panel_SettingsTCPServer.Size = new System.Drawing.Size(281, 103);
            this.panel_SettingsTCPServer.TabIndex = 15;
            // 
            // button_TcpServerRefreshInterfaceList
            // 
            this.button_TcpServerRefreshInterfaceList.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_TcpServerRefreshInterfaceList.BackgroundImage = global::UIComponents.Properties.Resources.btn_refresh_green_16_16;
            this.button_TcpServerRefreshInterfaceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_TcpServerRefreshInterfaceList.Location = new System.Drawing.Point(230, 27);
            this.button_TcpServerRefreshInterfaceList.Margin = new System.Windows.Forms.Padding(0);
            this.button_TcpServerRefreshInterfaceList.Name = "button_TcpServerRefreshInterfaceList";
            this.button_TcpServerRefreshInterfaceList.Size = new System.Drawing.Size(21, 21);
            this.button_TcpServerRefreshInterfaceList.TabIndex = 13;
            this.button_TcpServerRefreshInterfaceList.UseVisualStyleBackColor = true;
            this.button_TcpServerRefreshInterfaceList.Click += new System.EventHandler(this.BtnRefreshNetworkInterfaceList);
            // 
            // label_SettingsTCPServerNetworkInterface
            // 
            this.label_SettingsTCPServerNetworkInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsTCPServerNetworkInterface.AutoSize = true;
            this.label_SettingsTCPServerNetworkInterface.Location = new System.Drawing.Point(49, 30);
            this.label_SettingsTCPServerNetworkInterface.Name = "label_SettingsTCPServerNetworkInterface";
            this.label_SettingsTCPServerNetworkInterface.Size = new System.Drawing.Size(52, 13);
            this.label_SettingsTCPServerNetworkInterface.TabIndex = 7;
            this.label_SettingsTCPServerNetworkInterface.Text = "Local IP :";
            // 
            // comboBox_SettingsTCPServerNetworkInterface
            // 
            this.comboBox_SettingsTCPServerNetworkInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.comboBox_SettingsTCPServerNetworkInterface.CausesValidation = false;
            this.comboBox_SettingsTCPServerNetworkInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SettingsTCPServerNetworkInterface.FormattingEnabled = true;
            this.comboBox_SettingsTCPServerNetworkInterface.Location = new System.Drawing.Point(107, 27);
            this.comboBox_SettingsTCPServerNetworkInterface.Name = "comboBox_SettingsTCPServerNetworkInterface";
            this.comboBox_SettingsTCPServerNetworkInterface.Size = new System.Drawing.Size(120, 21);
            this.comboBox_SettingsTCPServerNetworkInterface.TabIndex = 5;
            // 
            // textBox_SettingsTCPServerPort
            // 
            this.textBox_SettingsTCPServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsTCPServerPort.CausesValidation = false;
            this.textBox_SettingsTCPServerPort.Location = new System.Drawing.Point(107, 54);
            this.textBox_SettingsTCPServerPort.Name = "textBox_SettingsTCPServerPort";
            this.textBox_SettingsTCPServerPort.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsTCPServerPort.TabIndex = 6;
            this.textBox_SettingsTCPServerPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsTCPServerPort_KeyUp);
            // 
            // label_SettingsTCPServerPort
            // 
            this.label_SettingsTCPServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsTCPServerPort.AutoSize = true;
            this.label_SettingsTCPServerPort.Location = new System.Drawing.Point(41, 57);
            this.label_SettingsTCPServerPort.Name = "label_SettingsTCPServerPort";
            this.label_SettingsTCPServerPort.Size = new System.Drawing.Size(60, 13);
            this.label_SettingsTCPServerPort.TabIndex = 0;
            this.label_SettingsTCPServerPort.Text = "Local port :";
            // 
            // groupBox_Settings
            // 
            this.groupBox_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Settings.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_Settings.Controls.Add(this.label_SettingsConnectionType);
            this.groupBox_Settings.Controls.Add(this.comboBox_SettingsConnectionType);
            this.groupBox_Settings.Controls.Add(this.panel_SettingsRS232);
            this.groupBox_Settings.Controls.Add(this.panel_SettingsTCPClient);
            this.groupBox_Settings.Controls.Add(this.panel_SettingsTCPServer);
            this.groupBox_Settings.Controls.Add(this.panel_SettingsUDP);
            this.groupBox_Settings.Location = new System.Drawing.Point(4, 56);
            this.groupBox_Settings.Name = "groupBox_Settings";
            this.groupBox_Settings.Size = new System.Drawing.Size(293, 155);
            this.groupBox_Settings.TabIndex = 2;
            this.groupBox_Settings.TabStop = false;
            this.groupBox_Settings.Text = "Settings";
            // 
            // comboBox_SettingsConnectionType
            // 
            this.comboBox_SettingsConnectionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_SettingsConnectionType.CausesValidation = false;
            this.comboBox_SettingsConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SettingsConnectionType.Items.AddRange(new object[] {
            "None",
            "RS-232",
            "TCP Client",
            "TCP Server",
            "UDP"});
            this.comboBox_SettingsConnectionType.Location = new System.Drawing.Point(96, 19);
            this.comboBox_SettingsConnectionType.Name = "comboBox_SettingsConnectionType";
            this.comboBox_SettingsConnectionType.Size = new System.Drawing.Size(191, 21);
            this.comboBox_SettingsConnectionType.TabIndex = 2;
            this.comboBox_SettingsConnectionType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SettingsConnectionType_SelectedIndexChanged);
            // 
            // panel_SettingsUDP
            // 
            this.panel_SettingsUDP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_SettingsUDP.BackColor = System.Drawing.Color.Transparent;
            this.panel_SettingsUDP.Controls.Add(this.button_UdpUpdateInterfaceList);
            this.panel_SettingsUDP.Controls.Add(this.label_SettingsUDPNetworkInterface);
            this.panel_SettingsUDP.Controls.Add(this.comboBox_SettingsUDPNetworkInterface);
            this.panel_SettingsUDP.Controls.Add(this.textBox_SettingsUDPPortLocal);
            this.panel_SettingsUDP.Controls.Add(this.label_SettingsUDPPortLocal);
            this.panel_SettingsUDP.Controls.Add(this.label_SettingsUDPIP);
            this.panel_SettingsUDP.Controls.Add(this.textBox_SettingsUDPIP);
            this.panel_SettingsUDP.Controls.Add(this.textBox_SettingsUDPPortRemote);
            this.panel_SettingsUDP.Controls.Add(this.label_SettingsUDPPortRemote);
            this.panel_SettingsUDP.Location = new System.Drawing.Point(6, 46);
            this.panel_SettingsUDP.Name = "panel_SettingsUDP";
            this.panel_SettingsUDP.Size = new System.Drawing.Size(281, 103);
            this.panel_SettingsUDP.TabIndex = 16;
            // 
            // button_UdpUpdateInterfaceList
            // 
            this.button_UdpUpdateInterfaceList.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_UdpUpdateInterfaceList.BackgroundImage = global::UIComponents.Properties.Resources.btn_refresh_green_16_16;
            this.button_UdpUpdateInterfaceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_UdpUpdateInterfaceList.Location = new System.Drawing.Point(230, 3);
            this.button_UdpUpdateInterfaceList.Margin = new System.Windows.Forms.Padding(0);
            this.button_UdpUpdateInterfaceList.Name = "button_UdpUpdateInterfaceList";
            this.button_UdpUpdateInterfaceList.Size = new System.Drawing.Size(21, 21);
            this.button_UdpUpdateInterfaceList.TabIndex = 12;
            this.button_UdpUpdateInterfaceList.UseVisualStyleBackColor = true;
            this.button_UdpUpdateInterfaceList.Click += new System.EventHandler(this.BtnRefreshNetworkInterfaceList);
            // 
            // label_SettingsUDPNetworkInterface
            // 
            this.label_SettingsUDPNetworkInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsUDPNetworkInterface.AutoSize = true;
            this.label_SettingsUDPNetworkInterface.Location = new System.Drawing.Point(49, 6);
            this.label_SettingsUDPNetworkInterface.Name = "label_SettingsUDPNetworkInterface";
            this.label_SettingsUDPNetworkInterface.Size = new System.Drawing.Size(52, 13);
            this.label_SettingsUDPNetworkInterface.TabIndex = 11;
            this.label_SettingsUDPNetworkInterface.Text = "Local IP :";
            // 
            // comboBox_SettingsUDPNetworkInterface
            // 
            this.comboBox_SettingsUDPNetworkInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.comboBox_SettingsUDPNetworkInterface.CausesValidation = false;
            this.comboBox_SettingsUDPNetworkInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SettingsUDPNetworkInterface.FormattingEnabled = true;
            this.comboBox_SettingsUDPNetworkInterface.Location = new System.Drawing.Point(107, 3);
            this.comboBox_SettingsUDPNetworkInterface.Name = "comboBox_SettingsUDPNetworkInterface";
            this.comboBox_SettingsUDPNetworkInterface.Size = new System.Drawing.Size(120, 21);
            this.comboBox_SettingsUDPNetworkInterface.TabIndex = 5;
            // 
            // textBox_SettingsUDPPortLocal
            // 
            this.textBox_SettingsUDPPortLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsUDPPortLocal.CausesValidation = false;
            this.textBox_SettingsUDPPortLocal.Location = new System.Drawing.Point(107, 30);
            this.textBox_SettingsUDPPortLocal.Name = "textBox_SettingsUDPPortLocal";
            this.textBox_SettingsUDPPortLocal.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsUDPPortLocal.TabIndex = 6;
            this.textBox_SettingsUDPPortLocal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsUDPPortLocal_KeyUp);
            // 
            // label_SettingsUDPPortLocal
            // 
            this.label_SettingsUDPPortLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsUDPPortLocal.AutoSize = true;
            this.label_SettingsUDPPortLocal.Location = new System.Drawing.Point(41, 33);
            this.label_SettingsUDPPortLocal.Name = "label_SettingsUDPPortLocal";
            this.label_SettingsUDPPortLocal.Size = new System.Drawing.Size(60, 13);
            this.label_SettingsUDPPortLocal.TabIndex = 8;
            this.label_SettingsUDPPortLocal.Text = "Local port :";
            // 
            // label_SettingsUDPIP
            // 
            this.label_SettingsUDPIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsUDPIP.AutoSize = true;
            this.label_SettingsUDPIP.Location = new System.Drawing.Point(38, 58);
            this.label_SettingsUDPIP.Name = "label_SettingsUDPIP";
            this.label_SettingsUDPIP.Size = new System.Drawing.Size(63, 13);
            this.label_SettingsUDPIP.TabIndex = 7;
            this.label_SettingsUDPIP.Text = "Remote IP :";
            // 
            // textBox_SettingsUDPIP
            // 
            this.textBox_SettingsUDPIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsUDPIP.CausesValidation = false;
            this.textBox_SettingsUDPIP.Location = new System.Drawing.Point(107, 55);
            this.textBox_SettingsUDPIP.Name = "textBox_SettingsUDPIP";
            this.textBox_SettingsUDPIP.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsUDPIP.TabIndex = 7;
            this.textBox_SettingsUDPIP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsUDPIP_KeyUp);
            // 
            // textBox_SettingsUDPPortRemote
            // 
            this.textBox_SettingsUDPPortRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textBox_SettingsUDPPortRemote.CausesValidation = false;
            this.textBox_SettingsUDPPortRemote.Location = new System.Drawing.Point(107, 80);
            this.textBox_SettingsUDPPortRemote.Name = "textBox_SettingsUDPPortRemote";
            this.textBox_SettingsUDPPortRemote.Size = new System.Drawing.Size(120, 20);
            this.textBox_SettingsUDPPortRemote.TabIndex = 8;
            this.textBox_SettingsUDPPortRemote.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SettingsUDPPortRemote_KeyUp);
            // 
            // label_SettingsUDPPortRemote
            // 
            this.label_SettingsUDPPortRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label_SettingsUDPPortRemote.AutoSize = true;
            this.label_SettingsUDPPortRemote.Location = new System.Drawing.Point(30, 83);
            this.label_SettingsUDPPortRemote.Name = "label_SettingsUDPPortRemote";
            this.label_SettingsUDPPortRemote.Size = new System.Drawing.Size(71, 13);
            this.label_SettingsUDPPortRemote.TabIndex = 0;
            this.label_SettingsUDPPortRemote.Text = "Remote port :";
            // 
            // PanelUniversalPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_LinkStatus);
            this.Controls.Add(this.groupBox_Settings);
            this.Controls.Add(this.button_Connection);
            this.MinimumSize = new System.Drawing.Size(250, 250);
            this.Name = "PanelUniversalPort";
            this.Size = new System.Drawing.Size(300, 250);
            this.Load += new System.EventHandler(this.PanelUniversalPort_Load);
            this.groupBox_LinkStatus.ResumeLayout(false);
            this.groupBox_LinkStatus.PerformLayout();
            this.panel_SettingsRS232.ResumeLayout(false);
            this.panel_SettingsRS232.PerformLayout();
            this.panel_SettingsTCPClient.ResumeLayout(false);
            this.panel_SettingsTCPClient.PerformLayout();
            this.panel_SettingsTCPServer.ResumeLayout(false);
            this.panel_SettingsTCPServer.PerformLayout();
            this.groupBox_Settings.ResumeLayout(false);
            this.groupBox_Settings.PerformLayout();
            this.panel_SettingsUDP.ResumeLayout(false);
            this.panel_SettingsUDP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_Connection;
        private System.Windows.Forms.GroupBox groupBox_LinkStatus;
        private System.Windows.Forms.Label Label_LinkStatus;
        private System.Windows.Forms.Label label_SettingsConnectionType;
        private System.Windows.Forms.Panel panel_SettingsRS232;
        private System.Windows.Forms.ComboBox comboBox_SettingsRS232BaudRate;
        private System.Windows.Forms.Label label_SettingsRS232BaudRate;
        private System.Windows.Forms.ComboBox comboBox_SettingsRS232Port;
        private System.Windows.Forms.Label label_SettingsRS232Port;
        private System.Windows.Forms.GroupBox groupBox_Settings;
        private System.Windows.Forms.Panel panel_SettingsTCPClient;
        private System.Windows.Forms.Panel panel_SettingsTCPServer;
        private System.Windows.Forms.TextBox textBox_SettingsTCPServerPort;
        private System.Windows.Forms.Label label_SettingsTCPServerPort;
        private System.Windows.Forms.TextBox textBox_SettingsTCPClientPort;
        private System.Windows.Forms.TextBox textBox_SettingsTCPClientIP;
        private System.Windows.Forms.Label label_SettingsTCPClientPort;
        private System.Windows.Forms.Label label_SettingsTCPClientIP;
        private System.Windows.Forms.Panel panel_SettingsUDP;
        private System.Windows.Forms.TextBox textBox_SettingsUDPPortLocal;
        private System.Windows.Forms.Label label_SettingsUDPPortLocal;
        private System.Windows.Forms.Label label_SettingsUDPIP;
        private System.Windows.Forms.TextBox textBox_SettingsUDPIP;
        private System.Windows.Forms.TextBox textBox_SettingsUDPPortRemote;
        private System.Windows.Forms.Label label_SettingsUDPPortRemote;
        private System.Windows.Forms.ComboBox comboBox_SettingsConnectionType;
        private System.Windows.Forms.Label label_SettingsTCPServerNetworkInterface;
        private System.Windows.Forms.ComboBox comboBox_SettingsTCPServerNetworkInterface;
        private System.Windows.Forms.Label label_SettingsUDPNetworkInterface;
        private System.Windows.Forms.ComboBox comboBox_SettingsUDPNetworkInterface;
        private System.Windows.Forms.Button button_UdpUpdateInterfaceList;
        private System.Windows.Forms.Button button_RS232RefreshInterfaceList;
        private System.Windows.Forms.Button button_TcpServerRefreshInterfaceList;
    }
}
