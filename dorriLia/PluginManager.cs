/*
 * Keeps at most one plugin loaded at a time. LoadPlugin unloads any current plugin first, loads
 * the new one from a file path, and hands its name and user interface to an optional container.
 * The plugin is kept so that UnloadPlugin can later release it and clear the container. Service
 * errors during a load are only logged; any other load failure is wrapped and rethrown. Unload
 * failures are logged and swallowed.
 */
using System;
using System.IO;

using drameNia.Exceptions;

using dorriLia.PluginInterface;


namespace dorriLia
{
    /// <summary>
    /// PluginManager class
    /// </summary>
    public class PluginManager
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// May be null; every use checks it first, so the manager also works without a UI host.
        /// </summary>
        private readonly IPluginContainer Container;

        /// <summary>
        /// The single loaded plugin, or null when none is held. LoadPlugin sets it and UnloadPlugin
        /// clears it.
        /// </summary>
        private IPlugin Plugin;

        #endregion PRIVATE FIELDS


        #region CONSTRUCTORS

        /// <summary>
        /// PluginManager constructor.
        /// </summary>
        public PluginManager(IPluginContainer container)
        {
            Plugin = null;

            Container = container;
        }

        #endregion CONSTRUCTORS


        #region METHODS

        public void LoadPlugin(string path)
        {
            // Ensure that a loaded plugin is first unloaded
            if (Plugin != null)
                UnloadPlugin();


            EventLogger.Info("Loading plugin from " + path);

            // A missing file leaves the manager holding no plugin, because any earlier plugin was
            // already unloaded above.
            if (!File.Exists(path))
            {
                EventLogger.Error("Plugin file not found: " + path);
                return;
            }

            try
            {
                IPlugin loadedPlugin = PluginLoader.LoadPlugin(path, new PluginPlatform());

                if (loadedPlugin != null)
                {
                    if (Container != null)
                        Container.LoadUserControl(loadedPlugin.Name, loadedPlugin.UserInterface);

                    EventLogger.Info(loadedPlugin.Name + " succesfully loaded.");
                }

                // Assigned even when the loader returns null, so a null result means no plugin is
                // held.
                Plugin = loadedPlugin;
            }
            catch (ServiceException exception)
            {
                EventLogger.Error(exception.Message);
            }
            catch (Exception exception)
            {
                // Unlike ServiceException, this wraps the error with the method's full name as
                // context and propagates it to the caller.
                throw new TechnicalException(GetType().FullName + ".LoadPlugin()", exception);
            }
        }

        public void UnloadPlugin()
        {
            try
            {
                if (Plugin != null)
                {
                    EventLogger.Info("Unloading " + Plugin.Name);

                    PluginLoader.UnloadPlugin(Plugin);

                    if (Container != null)
                        Container.UnloadUserControl();

                    // Reached only if both unload steps succeed. If either throws, the catch logs
                    // it and Plugin keeps its old reference.
                    Plugin = null;
                }
            }
            catch (Exception exception)
            {
                EventLogger.Error("An error occured during plugin unload: " + exception.Message);
            }
        }

        #endregion METHODS


        #region OTHER CLASSES


        // Provide opportunity for plugin to access Host Platform
        private class PluginPlatform : IPluginPlatform
        {
        }


        #endregion
    }
}
