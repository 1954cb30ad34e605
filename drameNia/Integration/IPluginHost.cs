namespace drameNia.Integration
{
	/// <summary>
	/// The application hosting a plugin, as the plugin sees it
	/// </summary>
	public interface IPluginHost
	{
		/// <summary>
		/// Host application name
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Host application version
		/// </summary>
		string Version { get; }

		/// <summary>
		/// Platform object the host offers to the plugin
		/// </summary>
		object Platform { get; }
	}
}
