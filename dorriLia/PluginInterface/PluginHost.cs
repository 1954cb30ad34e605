using System;
using System.Reflection;
using drameNia.Integration;

namespace dorriLia.PluginInterface
{
  internal class PluginHost : IPluginHost
  {
    /// <summary>
    /// Name and version are read from the entry assembly on each access, so plugins see the host
    /// program, not this library.
    /// </summary>
    public string Name
    {
      get
      {
        return Assembly.GetEntryAssembly().GetName().Name;
      }
    }
    public string Version
    {
      get
      {
        return Assembly.GetEntryAssembly().GetName().Version.ToString();
      }
    }
    /// <summary>
    /// Desriptive platform object specifying the platform as available to the plugin
    /// </summary>
    public object Platform { get; private set; }

    /// <summary>
    /// The platform is stored as given, including null, and handed on to the plugin without checks.
    /// </summary>
    public PluginHost(object platform)
    {
      Platform = platform;
    }
  }
}
