namespace LuaScript.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LuaScript.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to awTools_GetPlatform.
        /// </summary>
        internal static string LuaPlatformAccessStr {
            get { return ResourceManager.GetString("LuaPlatformAccessStr"); }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to awTools = awTools_GetPlatform().
        /// </summary>
        internal static string LuaPlatformConnectedStr {
            get { return ResourceManager.GetString("LuaPlatformConnectedStr"); }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to package.path.
        /// </summary>
        internal static string LuaPathListStr {
            get { return ResourceManager.GetString("LuaPathListStr"); }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ?.lua.
        /// </summary>
        internal static string LuaPathScriptFileExtention {
            get { return ResourceManager.GetString("LuaPathScriptFileExtention"); }
        }
    }
}
