using System.Collections.Generic;


namespace drameNia.Data
{

	#region Interfaces
	/// <summary>
	/// Simple log entry logger interface
	/// </summary>
	public interface IEventLogger
	{
		/// <summary>
		/// Add enrty to a logger
		/// </summary>
		void AddEntry(EventLogEntry entry);
	}

	
	/// <summary>
	/// Event log interface
	/// </summary>
	public interface IEventLog : IEventLogger
	{
		/// <summary>
		/// Read only list of log events
		/// </summary>
		IEnumerable<EventLogEntry> EventsList { get; }


		/// <summary>
		/// Clear the event log
		/// </summary>
		void Clear();
	}
	#endregion
}
