using System;
using System.Windows.Forms;

namespace dorriLia.PluginInterface
{
    /// <summary>
    /// プラグインから dorriLia を制御するためのインターフェース
    /// </summary>
    public interface IPluginContainer
    {
        /// <summary>
        /// UserControlをロードします。内容はユーザーコントロール領域に表示されます。
        /// </summary>
        /// <param name="Name">TabControlのPageにつける名前</param>
        /// <param name="userControl">PageにTag付けするユーザーコントロール</param>
        void LoadUserControl(String Name, UserControl userControl);
        /// <summary>
        /// UserControlをアンロードします
        /// </summary>
        void UnloadUserControl();
    }
}
