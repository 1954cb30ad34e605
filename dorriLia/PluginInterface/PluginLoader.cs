/*
 * Loads a plugin assembly from a file and creates the first public concrete class implementing
 * IPlugin. It hands that instance a PluginHost wrapping the platform, then starts it. UnloadPlugin
 * stops and disposes it.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using drameNia.Exceptions;
using dorriLia.PluginInterface;

namespace dorriLia.PluginInterface
{
  /// <summary>
  /// Loads plugins of any type.
  /// </summary>
  public static class PluginLoader
  {
    /// <summary>
    /// Loads a plugin from an assembly file, initializes and starts it.
    /// </summary>
    /// <param name="path"></param>
    /// <param name="platform"></param>
    /// <returns></returns>
    public static IPlugin LoadPlugin(string path, IPluginPlatform platform)
    {
      IPlugin plugin = null;

      try
      {
        if (!File.Exists(path))
          throw new ServiceException("Plugin file not found: " + path);

        Assembly assembly = Assembly.LoadFrom(path);
        // If several classes qualify, only the first one in GetTypes order is used.
        Type type = assembly.GetTypes().FirstOrDefault(t => t.IsClass && t.IsPublic && !t.IsAbstract && typeof(IPlugin).IsAssignableFrom(t));

        if (type != null)
        {
          plugin = (IPlugin)Activator.CreateInstance(type);
        }
        else
        {
          throw new TechnicalException("Could not find class implementing IPlugin in " + assembly.FullName);
        }

        if (plugin != null)
        {
          // Initialize always runs before Start on the same instance.
          plugin.Initialize(new PluginHost(platform));
          plugin.Start();
        }
      }
      catch (Exception ex)
      {
        // Every failure is wrapped here, including the ServiceException for a missing file, so
        // callers see only a TechnicalException with the cause as its inner exception.
        throw new TechnicalException(typeof(PluginLoader).FullName + ".LoadPlugin()", ex);
      }

      return plugin;
    }
    public static void UnloadPlugin(IPlugin plugin)
    {
      try
      {
        if (plugin != null)
        {
          // The plugin must also implement IDisposable, or the cast below throws after Stop has
          // already run.
          plugin.Stop();
          ((IDisposable)plugin).Dispose();
        }
      }
      finally
      {
        plugin = null;
      }
    }
  }
}
