/*
 * Puts a PanelUniversalPort on a shown form with a UniversalPort attached, and finds its child
 * controls by name. One test checks the protocol list and which settings panel is shown. The other
 * checks that a field failing validation, or an Open that fails, leaves the port closed and the
 * panel ready to connect again. Tests in the "WinForms" collection are not run in parallel with
 * one another.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ComDriver;
using UIComponents.Panels;
using Xunit;

namespace Tests.Ports
{
    /// <summary>
    /// The port settings panel on a shown form (needs an X display), driving a UniversalPort.
    /// </summary>
    [Collection("WinForms")]
    public class PanelUniversalPortTests
    {
        /// <summary>
        /// Searches all nested controls; Single fails the test if the name is missing or used
        /// twice.
        /// </summary>
        static T Find<T>(Control panel, string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The form is shown and the port attached before DoEvents runs pending messages, so the
        /// panel has laid itself out for the port by the time the test inspects it.
        /// </summary>
        static PanelUniversalPort ShowPanel(Form form, UniversalPort port)
        {
            PanelUniversalPort panel = new PanelUniversalPort();
            form.Controls.Add(panel);
            form.Show();
            panel.Port = port;
            Application.DoEvents();
            return panel;
        }

        [Fact]
        public void PanelListsTheProtocolsAndShowsTheFieldsOfTheOneChosen()
        {
            UniversalPort port = new UniversalPort();
            port.Settings.Protocol = UniversalPortProtocol.TcpClient;
            // A distinct port number, to check that the panel copies it into the TCP client field.
            port.Settings.RemotePort = 10577;

            using (Form form = new Form())
            {
                PanelUniversalPort panel = ShowPanel(form, port);
                ComboBox type = Find<ComboBox>(panel, "comboBox_SettingsConnectionType");
                // The combo lists the protocols in this order, so index 4 is UDP.
                Assert.Equal(new[] { "None", "RS-232", "TCP Client", "TCP Server", "UDP", "USB" },
                    type.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                Assert.True(Find<Panel>(panel, "panel_SettingsTCPClient").Visible);
                Assert.Equal("10577", Find<TextBox>(panel, "textBox_SettingsTCPClientPort").Text);

                // Choosing UDP switches the visible settings panel and writes the protocol back
                // into the port's settings.
                type.SelectedIndex = 4;
                Assert.True(Find<Panel>(panel, "panel_SettingsUDP").Visible);
                Assert.False(Find<Panel>(panel, "panel_SettingsTCPClient").Visible);
                Assert.Equal(UniversalPortProtocol.Udp, port.Settings.Protocol);
            }
        }

        [Fact]
        public void PanelKeepsThePortClosedOnABadFieldOrAFailedOpen()
        {
            // Holding a loopback port here makes the server's later bind on it fail.
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            UniversalPort port = new UniversalPort();
            port.Settings.Protocol = UniversalPortProtocol.TcpServer;
            port.Settings.LocalInterfaceStr = "127.0.0.1";
            port.Settings.LocalPort = (ushort)((IPEndPoint)busy.LocalEndpoint).Port;
            int boxes = 0;

            using (Form form = new Form())
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                PanelUniversalPort panel = ShowPanel(form, port);
                Button connect = Find<Button>(panel, "button_Connection");
                TextBox portField = Find<TextBox>(panel, "textBox_SettingsTCPServerPort");
                // Kept so the busy port can be put back after the empty-field check.
                string busyPort = portField.Text;

                // The validation message box is modal: a timer in its loop closes it.
                closer.Interval = 50;
                // Every open form other than the test form is counted and closed; the timer fires
                // inside the message box's own loop, so that loop can end.
                closer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        boxes++;
                        box.Close();
                    }
                };
                closer.Start();
                portField.Text = "";
                // PerformClick returns only once the modal box has been closed.
                connect.PerformClick();
                closer.Stop();
                Assert.Equal(1, boxes);
                // A null UPort means validation stopped the click before any port was made.
                Assert.Null(port.UPort);
                Assert.Equal("Connect", connect.Text);

                // Binding a port already in use fails inside Open.
                portField.Text = busyPort;
                connect.PerformClick();
                // Lets the status change from the failed Open reach the panel before the checks.
                Application.DoEvents();
                Assert.Equal("Closed", Find<Label>(panel, "Label_LinkStatus").Text);
                Assert.Equal("Connect", connect.Text);
                Assert.True(Find<GroupBox>(panel, "groupBox_Settings").Enabled);
                Assert.False(panel.PortIsOpen());
            }
            busy.Stop();
        }
    }
}
