using System;
using System.Collections.Generic;


namespace drameNia.SequenceControl
{
	#region Items Controller
	/// <summary>
	/// Item State Controller interface
	/// </summary>
	public interface IItemController : IDisposable
	{
		/// <summary>
		/// Start item control
		/// </summary>
		void Start();


		/// <summary>
		/// Suspend or resume item controll
		/// </summary>
		/// <param name="enable">true - suspend/pause, false - resume</param>
		void Pause(bool enable);


		/// <summary>
		/// Request controll stop
		/// </summary>
		void RequestStop();


		/// <summary>
		/// Item controller state
		/// </summary>
		bool IsRunning();


		/// <summary>
		/// Stop item control immediately
		/// </summary>
		void Abort();


		/// <summary>
		/// Action execution timestep
		/// </summary>
		uint Timestep { get; set; }


		/// <summary>
		/// Controlled item
		/// </summary>
		IItemControl ControlledItem { get; }


		/// <summary>
		/// Controller state
		/// </summary>
		IItemControllerState State { get; }


		/// <summary>
		/// ItemController state changed event
		/// </summary>
		event ItemControllerStateChangeHandler OnStateChange;
	}



	/// <summary>
	/// Item Control interface
	/// </summary>
	public interface IItemControl
	{
		/// <summary>
		/// Descriptive name
		/// </summary>
		string ItemName { get; }


		/// <summary>
		/// Texec mode
		/// </summary>
		ItemExecutionMode ExecutionMode { get; }


		/// <summary>
		/// enable/disable item
		/// </summary>
		bool Enabled { get; set; }


		/// <summary>
		/// Select item
		/// </summary>
		void Select(bool enable);


		/// <summary>
		/// Item initialization code
		/// </summary>
		void Initialize();


		/// <summary>
		/// One itterate of items execution
		/// </summary>
		void ExecuteActions();


		/// <summary>
		/// Final actions taken by item controller before exiting the item
		/// </summary>
		void Complete();
	}



	/// <summary>
	/// Enumerated states of item controller
	/// </summary>
	public enum ItemControllerStates
	{
		/// <summary>
		/// First member, so it has the value zero and is what an uninitialised ItemControllerStates
		/// field reads as. A controller that has never had Start called reports this state without
		/// any explicit assignment. Inserting a member above it would change that default.
		/// </summary>
		NotStarted,

		/// <summary>
		/// The controller is executing its item's actions once per Timestep. This is also the state
		/// a controller would report while suspended through Pause(true), since this enumeration
		/// has no separate paused member.
		/// </summary>
		Running,

		/// <summary>
		/// Set after RequestStop, before the item finishes. Observers of OnStateChange should not
		/// treat it as finished until Done arrives, because IItemControl.Complete holds the final
		/// actions taken before exiting the item.
		/// </summary>
		Closing,

		/// <summary>
		/// Terminal state of a controller. Listeners waiting for an item to finish should key on
		/// this member rather than on IsRunning, which reports only a bool.
		/// </summary>
		Done
	}



	/// <summary>
	/// Indicates are item execution controlled by sequencer?
	/// </summary>
	public enum ItemExecutionMode
	{
		/// <summary>
		/// Item execution is sequenced by sequence controller
		/// </summary>
		Sequenced,

		/// <summary>
		/// Item has pri-loop routine and runes proiorly to sequence controller
		/// </summary>
		FreeRun
	}



	/// <summary>
	/// Controller state
	/// </summary>
	public interface IItemControllerState
	{
		/// <summary>
		/// State flag
		/// </summary>
		ItemControllerStates StateFlag { get; }


		/// <summary>
		/// Message
		/// </summary>
		string Message { get; }
	}



	/// <summary>
	/// Change state handler
	/// </summary>
	/// <param name="status">new controller state</param>
	public delegate void ItemControllerStateChangeHandler(IItemControllerState status);
	#endregion



	#region Sequence Controller
	/// <summary>
	/// Sequence State Controller interface
	/// </summary>
	public interface ISequenceController
	{
		/// <summary>
		/// List of items to control
		/// </summary>
		IList<IItemControl> ItemList { set; get; }


		/// <summary>
		/// Initilize an start a sequence
		/// </summary>
		void Start();


		/// <summary>
		/// Stop a sequence
		/// </summary>
		void Stop();


		/// <summary>
		/// Pause/Resume the state/sequence controller state machine.
		/// </summary>
		/// <param name="enable">true - pause, false - resume</param>
		void Pause(bool enable);


		/// <summary>
		/// Go to next element of item list and start it's controller.
		/// </summary>
		/// <remarks>
		/// Can be used to resume from a fault by forcing a sequence to proceed to the next step.
		/// </remarks>
		void Next();


		/// <summary>
		/// Jump to item, specified in method call, and start it's controller.
		/// </summary>
		/// <param name="item">item in the item list, or jump if pointer is NULL</param>
		/// <remarks>
		/// Can be used to resume from a fault by forcing a sequence to proceed to the next step.
		/// Can be used to jump to a specific point, indicated in both item lists. Maybe some of the act items was skipped by the user. This method can help restore sequence consistency.
		/// </remarks>
		void Next(IItemControl item);


		/// <summary>
		/// Go to previous element of item list and start it's controller.
		/// </summary>
		/// <remarks>
		/// Can be used in an attempt to correct the error by retrying the item execution sequence. 
		/// </remarks>
		void Previous();


		/// <summary>
		/// Reset sequence controller and go to the first item in the items sequence. Controller in Stopped (not initialized) state.
		/// </summary>
		void Reset();


		/// <summary>
		/// Status of sequence controller state machine
		/// </summary>
		ISequenceControllerStatus Status { get; }


		/// <summary>
		/// Event when sequence controller change its state
		/// </summary>
		event SequenceControllerStateChangeHandler OnStatusChange;


		/// <summary>
		/// Get or set sequence timestep
		/// </summary>
		uint Timestep { set;  get; }
	}



	/// <summary>
	/// Sequence Controller status (Sequencer state machine state)
	/// </summary>
	public interface ISequenceControllerStatus
	{
		/// <summary>
		/// Sequence Controller flag
		/// </summary>
		SequenceControllerStates Flag { get; }


		/// <summary>
		/// Sequence Controller status message
		/// </summary>
		string Message { get; }


		/// <summary>
		/// Statemachine idle time.
		/// </summary>
		long IdleTime { get; }


		/// <summary>
		/// Currently executed sequence item. Null if sequence is not running.
		/// </summary>
		/// <remarks>
		/// Is eqyvalent to Next() - 1
		/// </remarks>
		IItemControl CurrentItem { get; }


		/// <summary>
		/// Next item to execute
		/// </summary>
		IItemControl NextItem { get; }
	}



	/// <summary>
	/// Enumerated states of sequence controller (sequencer state machine)
	/// </summary>
	/// <remarks>
	/// If current item is null - then it is in stop mode or reset state.
	/// </remarks>
	public enum SequenceControllerStates
	{
		/// <summary>
		/// First member, so it has the value zero and is the default of an uninitialised
		/// SequenceControllerStates field. Reset leaves the sequencer here too, and per the
		/// enumeration remarks CurrentItem is then null. Code reading CurrentItem must allow for
		/// null in this state.
		/// </summary>
		Stopped,

		/// <summary>
		/// Counterpart of ItemControllerStates.Running at sequence level. In this state CurrentItem
		/// refers to the item whose controller was started by Start, Next or Previous.
		/// </summary>
		Running,

		/// <summary>
		/// Entered by Pause(true) and left by Pause(false). Unlike Stopped, the sequence position
		/// is kept, so resuming continues from CurrentItem instead of from the first item.
		/// </summary>
		Paused
	}



	/// <summary>
	/// State change event handler
	/// </summary>
	/// <param name="status">new current state</param>
	public delegate void SequenceControllerStateChangeHandler(ISequenceControllerStatus status);
	#endregion
}
