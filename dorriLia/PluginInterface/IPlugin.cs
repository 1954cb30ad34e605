using System.Windows.Forms;
using drameNia.Integration;

namespace dorriLia.PluginInterface
{
  /// <summary>
  /// A plugin assembly's entry class: a public, parameterless class that PluginLoader creates,
  /// initializes with the host, starts, and at unload stops and disposes.
  /// </summary>
  public interface IPlugin
  {
    string Name { get; }
    UserControl UserInterface { get; }
    void Initialize(IPluginHost host);
    void Start();
    void Stop();
  }

  /// <summary>
  /// What the host platform offers a plugin, handed on as IPluginHost.Platform.
  /// </summary>
  public interface IPluginPlatform
  {
  }
}
