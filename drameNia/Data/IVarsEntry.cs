namespace drameNia.Data
{
	/// <summary>
	/// Generic data variable interface
	/// </summary>
	public interface IVarsEntry
	{
		/// <summary>
		/// Format as "set variable" data string
		/// </summary>
		/// <returns>formated data string</returns>
		string ToSetString();


		/// <summary>
		/// Format as "query variable" data string
		/// </summary>
		/// <returns>formated data string</returns>
		string ToQueryString();


		/// <summary>
		/// Format variable as data string normally recieved in response to "query variable" request
		/// </summary>
		/// <returns>formated data string</returns>
		string ToResponseString();
	}
}
