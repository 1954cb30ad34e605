namespace drameNia.Data
{
	/// <summary>
	/// Data socket to a device: plain data and variables over one link
	/// </summary>
	public interface IDataSocket : IDataCom, IVarsCom
	{
		/// <summary>
		/// Hand over data received from the link
		/// </summary>
		void DataReceive(string data);
	}



	/// <summary>
	/// Data socket that script sequencers send their lines through
	/// </summary>
	public interface IScriptSequencer
	{
	}
}
