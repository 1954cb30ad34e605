using System.Windows.Forms;

namespace dorriLia.LuaIntegration
{
    /// <summary>
    /// 
    /// </summary>
    public class LuaPlatform_awTools_Player
    {
        
    }
}
