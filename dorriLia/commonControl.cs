/*
 * Declares shared-service contracts: read-only access to application control, server and device
 * ports, a data socket and an event log, plus string-command set and get.
 */
using System.Windows.Forms;
using ComDriver;
using drameNia.Data;

namespace dorriLia {
	public interface ICommonControls {
		IApplicationControl ApplicationControl { get; }
		IPortControl ServerPort { get; }
		IPortControl DevicePort { get; }
		IDataSocket DataSocket { get; }
		IEventLogger EventLog { get; }
	}
	public interface IApplicationControl {
		void Set(string commandString);
		object Get(string commandString);
	}
}
