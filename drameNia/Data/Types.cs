namespace drameNia.Data
{
	#region Enumerations
	/// <summary>
	/// Transfer direction of data log entry
	/// </summary>
	public enum LOG_ENTRY_TYPE { TX, RX }
	#endregion



	#region Generic Delegates
	/// <summary>
	/// Generic packet transfer event handler
	/// </summary>
	/// <typeparam name="T">type of transfered packet</typeparam>
	public delegate void PacketTransferHandler<T>(T packet);


	/// <summary>
	/// Generic value change event handler
	/// </summary>
	/// <typeparam name="T">new value type</typeparam>
	public delegate void ValueChangeHandler<T>(T newValue);
	

	/// <summary>
	/// Generic value change event handler
	/// </summary>
	/// <param name="newValue">new value</param>
	public delegate void ValueChangeHandler(object newValue);
	

	/// <summary>
	/// Generic state change event handler
	/// </summary>
	/// <param name="state">state</param>
	public delegate void StateChangeHandler(bool state);
	#endregion



	#region Action Delegates
	/// <summary>
	/// Generic value change event handler
	/// </summary>
	/// <typeparam name="T">value type</typeparam>
	/// <param name="param">value</param>
	public delegate void GenericHandler<T>(T param);
	

	/// <summary>
	/// Generic value change event handler
	/// </summary>
	/// <typeparam name="T1">first parameter type</typeparam>
	/// <typeparam name="T2">second parameter type</typeparam>
	/// <param name="param1">first parameter</param>
	/// <param name="param2">second parameter</param>
	public delegate void GenericHandler<T1, T2>(T1 param1, T2 param2);
	

	/// <summary>
	/// Generic value change event handler
	/// </summary>
	/// <typeparam name="T1">first parameter type</typeparam>
	/// <typeparam name="T2">second parameter type</typeparam>
	/// <typeparam name="T3">third parameter type</typeparam>
	/// <param name="param1">first parameter</param>
	/// <param name="param2">second parameter</param>
	/// <param name="param3">third parameter</param>
	public delegate void GenericHandler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);


	/// <summary>
	/// Data ready event handler
	/// </summary>
	public delegate void DataReadyFlag();
	

	/// <summary>
	/// Request part of data handler
	/// </summary>
	public delegate void ValueRequestHandler();
	#endregion
}
