/*
 * Defines XML-serializable settings: the window placement for a plugin container, which the
 * constructor fills with defaults, and an empty program settings class.
 */
using System.Xml;
using System.Xml.Serialization;

using drameNia.FormProperties;
using System.Windows.Forms;

namespace dorriLia {
	/// <summary>
	/// 起動中プラグイン情報の格納クラス。自動でXML読み書きする。
	/// </summary>
	public class SettingsPluginContainer {
		/// <summary>
		/// Read and written as a Window element of type WindowDisplaySettings.
		/// </summary>
		[XmlElement("Window", typeof(WindowDisplaySettings))]
		public WindowDisplaySettings Window = new WindowDisplaySettings();
		/// <summary>
		/// Sets defaults that XML deserialization can overwrite: Normal state, not displayed, all
		/// positions 0, SizeH 300, SizeV 400.
		/// </summary>
		public SettingsPluginContainer() {
			this.Window.State = FormWindowState.Normal;
			this.Window.Displayed = false;
			this.Window.PosX = 0;
			this.Window.PosY = 0;
			this.Window.MinPosX = 0;
			this.Window.MinPosY = 0;
			this.Window.MaxPosX = 0;
			this.Window.MaxPosY = 0;
			this.Window.SizeH = 300;
			this.Window.SizeV = 400;
		}
	}
	/// <summary>
	/// プログラムコンフィグデータ
	/// </summary>
	public class ProgramSettings {
		public ProgramSettings() {
		}
	}
}
