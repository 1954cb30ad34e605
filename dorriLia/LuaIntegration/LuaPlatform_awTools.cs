using System;
using System.Reflection;
using drameNia.Integration;
using dorriLia.PluginInterface;

namespace dorriLia.LuaIntegration
{
  /// <summary>
  /// Lua scripting platform of the application
  /// </summary>
  /// <remarks>The LuaPlatform is the link between the different script components, e.g. a test
  /// sequencer or lua script engine, and the aw-world. It exposes the environment, device and
  /// player components.
  /// </remarks>
  public class LuaPlatform_awTools : LuaScript.LuaPlatform
  {
    public LuaPlatform_awTools_Environment Environment { get; private set; }
    public LuaPlatform_awTools_Device Device { get; private set; }
    public LuaPlatform_awTools_Player Player { get; private set; }

    /// <summary>
    /// Lua Platform aw tools
    /// </summary>
    public LuaPlatform_awTools()
    {
      // The platform name follows the entry assembly, so it changes with the host executable's
      // name.
      Name = Assembly.GetEntryAssembly().GetName().Name;
      Version = 1;
      // Each component is created once here and exposed through a read-only property for the
      // lifetime of the platform.
      Environment = new LuaPlatform_awTools_Environment();
      Device = new LuaPlatform_awTools_Device();
      Player = new LuaPlatform_awTools_Player();
    }
  }
}
