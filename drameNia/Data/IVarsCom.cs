namespace drameNia.Data
{
	#region Delegates
	/// <summary>
	/// Generic data variable set routine. Implemented by underlying data comunication protocol (UDP/TCP/UART) and used by IVarsCom interface
	/// </summary>
	public delegate void VarsSendRoutine(IVarsEntry var);
	
	
	/// <summary>
	/// Generic data variable receive event handler for IDataCom interface
	/// </summary>
	public delegate void VarsReceiveHandler(VarsEntry var);
	#endregion



	/// <summary>
	/// Generic data variable communication interface
	/// </summary>
	public interface IVarsCom
	{
		/// <summary>
		/// SEND data variable
		/// </summary>
		void VarsSend(IVarsEntry var);


		/// <summary>
		/// QUERY data variable
		/// </summary>
		void VarsQuery(IVarsEntry var);


		/// <summary>
		/// Vars receive event
		/// </summary>
		event VarsReceiveHandler OnVarReceive;
	}
}
