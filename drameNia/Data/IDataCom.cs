namespace drameNia.Data
{
	#region Delegates
	/// <summary>
	/// Generic data send routine. Implemented by underlying data comunication protocol (UDP/TCP/UART) and used by IDataCom interface
	/// </summary>
	public delegate void DataSendRoutine(string data);


	/// <summary>
	/// Generic data receive event handler for IDataCom interface
	/// </summary>
	public delegate void DataReceiveHandler(string data);


	/// <summary>
	/// Data Log entry transfer event handler
	/// </summary>
	public delegate void LogEntryReceiveHandler(DataLogEntry logEntry);
	#endregion



	/// <summary>
	/// Generic data communication interface
	/// </summary>
	public interface IDataCom
	{
		/// <summary>
		/// Send data
		/// </summary>
		void DataSend(string data);


		/// <summary>
		/// Data receive event
		/// </summary>
		event DataReceiveHandler OnDataReceive;
	}
}
