using System;
using System.Collections.Generic;
using System.Linq;
using drameNia.SequenceControl;
using NLua;
using System.IO;
using drameNia.Exceptions;
using LuaScript.Properties;

namespace LuaScript
{
    /// <summary>
    /// Executes lua script file in a sequence item
    /// </summary>
    public class LuaScriptItem : ILuaScriptItem, IItemControl
    {
        private LuaScriptExceptionHandler OnException;

        private String luaScriptFile;
        private Lua luaInstance;
        
        /// <summary>
        /// Creates a LuaScriptItem
        /// </summary>
        /// <param name="platform">Lua Plagform that executes the Lua Script</param>
        /// <param name="scriptFile">Path to the lua script file</param>
        /// <param name="libPathList">List of path containing lua include files</param>
        public LuaScriptItem(ILuaPlatform platform, String scriptFile, IList<string> libPathList)
        {
            luaScriptFile = scriptFile;
            luaInstance = new Lua();
            // The platform is hooked in before the path list is set, so the platform's setup
            // script runs without the custom search path.
            platform.IntegrateInstance(luaInstance);
            CreatePathList(Path.GetDirectoryName(scriptFile), libPathList);
            OnException= new LuaScriptExceptionHandler(platform.HandleLuaItemException);
        }

        #region IItemControl Members

        string IItemControl.ItemName
        {
            get { return this.ToString(); }
        }

        ItemExecutionMode IItemControl.ExecutionMode
        {
            get { return ItemExecutionMode.FreeRun; }
        }

        bool IItemControl.Enabled { get; set; }

        void IItemControl.Select(bool enable) { }

        void IItemControl.Initialize() {}

        void IItemControl.ExecuteActions()
        {
            try
            {
                // The file is reloaded and run on every loop pass, in the same Lua state, so
                // globals persist between passes.
                luaInstance.DoFile(luaScriptFile);
            }
            catch (TechnicalException ex)
            {
                HandleException(ex); 
            }
            catch (Exception ex)
            {
                // Errors other than TechnicalException are wrapped as ServiceException, so the
                // handler sees only these two kinds.
                HandleException(new ServiceException("Lua error : ", ex));
            }
        }

        // Each run creates its own item, so the finished item's Lua state is released here.
        void IItemControl.Complete()
        {
            luaInstance.Dispose();
        }

        #endregion

        private void CreatePathList(String scriptPath, IList<String> libPathList)
        {
            String script = Resources.LuaPathListStr + "=";
            // The script's own folder always comes first, so its files are found before library
            // ones.
            script += "\"" + Path.Combine(scriptPath, Resources.LuaPathScriptFileExtention);

            // One string literal holds every folder's file template, separated by ";".
            if (libPathList != null && libPathList.Any())
            {
                foreach (String path in libPathList)
                    script += ";" + Path.Combine(path, Resources.LuaPathScriptFileExtention);
            }
            script += "\"";

            // Backslashes in Windows paths are doubled so the Lua string literals keep them
            // instead of reading escape sequences.
            script = script.Replace("\\", @"\\");

            luaInstance.DoString(script);
        }

        /// <summary>
        /// Item name: the script's file name.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileName(luaScriptFile);
        }

        private void HandleException(Exception ex)
        {
            if(OnException != null)
                OnException(this, ex);
        }

    }
}
