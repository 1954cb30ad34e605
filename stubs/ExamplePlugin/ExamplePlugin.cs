// Example plugin (stubs/): a stand-in for a third-party plugin. dorriLia's PluginLoader creates it, initializes it with
// the host, starts it and shows its control in the plugin container; at unload it is stopped and disposed.
// Its control names the host and its version, and is enabled only while the plugin runs.
using System;
using System.Windows.Forms;
using dorriLia.PluginInterface;
using drameNia.Integration;

namespace ExamplePlugin
{
  public class ExamplePlugin : IPlugin, IDisposable
  {
    private readonly UserControl fControl = new UserControl() { Enabled = false };

    public string Name
    {
      get { return "Example plugin"; }
    }

    public UserControl UserInterface
    {
      get { return fControl; }
    }

    public void Initialize(IPluginHost host)
    {
      fControl.Controls.Add(new Label() { Dock = DockStyle.Fill, Text = "Host: " + host.Name + " " + host.Version });
    }

    public void Start()
    {
      fControl.Enabled = true;
    }

    public void Stop()
    {
      fControl.Enabled = false;
    }

    public void Dispose()
    {
      fControl.Dispose();
    }
  }
}
