/*
 * Drives one IItemControl on a background thread of its own and reports its progress as a series
 * of state snapshots. Start creates the thread; Pause, RequestStop and Dispose only set volatile
 * flags and signal the shared AutoResetEvent, which wakes the worker from a paused wait or from
 * the wait between FreeRun steps. Each change replaces fState with a new ItemControllerState and
 * raises OnStateChange, on the worker thread except for the Done state set by Abort. An exception
 * from the item ends the run in Done with its message, so Complete and deselection are skipped.
 */
using System;
using System.Threading;

namespace drameNia.SequenceControl
{
    /// <summary>
    /// Runs one item on its own thread: selects it, Initialize, then ExecuteActions once per Timestep
    /// (once only for a Sequenced item, repeatedly for a FreeRun item) until a stop is requested,
    /// then Complete and deselects it.
    /// </summary>
    public class ItemController : IItemController
    {
        #region Attributes

        /// <summary>
        /// Milliseconds the worker waits between ExecuteActions calls in FreeRun mode; a Pause or
        /// RequestStop signal ends the wait early.
        /// </summary>
        public uint Timestep { get; set; }

        public IItemControl ControlledItem { get; private set; }

        public IItemControllerState State { get { return fState; } }

        private IItemControllerState fState = new ItemControllerState(ItemControllerStates.NotStarted);
        private Thread fThread;
        /// <summary>
        /// Written by caller threads and read by the worker loop, hence volatile.
        /// </summary>
        private volatile bool fStopRequested;
        private volatile bool fPaused;
        /// <summary>
        /// An AutoResetEvent stays signalled when nobody waits, so a stop or pause signalled while
        /// the worker is busy is still seen at its next wait.
        /// </summary>
        private AutoResetEvent fWakeUp = new AutoResetEvent(false);

        public event ItemControllerStateChangeHandler OnStateChange;

        #endregion

        #region Constructors

        public ItemController(IItemControl item)
        {
            ControlledItem = item;
            Timestep = 1000;
        }

        #endregion

        #region Methods

        public void Start()
        {
            // fThread is never cleared, so one controller runs its item at most once; further
            // Start calls do nothing.
            if (ControlledItem == null || fThread != null)
            {
                return;
            }

            fThread = new Thread(Run);
            fThread.Name = "ItemController " + ControlledItem.ItemName;
            fThread.IsBackground = true;
            fThread.Start();
        }

        public void Pause(bool enable)
        {
            // The signal makes a paused worker re-check its flags, and it cuts short a FreeRun
            // wait so that a new pause is picked up at once.
            fPaused = enable;
            fWakeUp.Set();
        }

        public void RequestStop()
        {
            fStopRequested = true;
            fWakeUp.Set();
        }

        public bool IsRunning()
        {
            // Running covers the loop, and Closing covers Complete and deselection.
            return fState.StateFlag == ItemControllerStates.Running || fState.StateFlag == ItemControllerStates.Closing;
        }

        public void Abort()
        {
            fStopRequested = true;
            if (fThread != null && fThread.IsAlive)
            {
                // The abort surfaces in Run as a ThreadAbortException, which is swallowed, so the
                // Done state below is set here.
                fThread.Abort();
            }
            SetState(ItemControllerStates.Done, "Aborted");
        }

        public void Dispose()
        {
            // Only asks the worker to stop; it neither waits for the thread nor disposes fWakeUp.
            RequestStop();
        }

        private void Run()
        {
            try
            {
                SetState(ItemControllerStates.Running, null);
                ControlledItem.Select(true);
                ControlledItem.Initialize();

                while (!fStopRequested)
                {
                    if (fPaused)
                    {
                        // The wait has no timeout; the continue re-checks the stop flag before the
                        // pause flag.
                        fWakeUp.WaitOne();
                        continue;
                    }

                    ControlledItem.ExecuteActions();
                    // Every mode other than FreeRun executes once; with the default Timestep of
                    // 1000, FreeRun executes about once a second plus the time the actions take.
                    if (ControlledItem.ExecutionMode != ItemExecutionMode.FreeRun)
                    {
                        break;
                    }
                    fWakeUp.WaitOne((int)Timestep);
                }

                SetState(ItemControllerStates.Closing, null);
                ControlledItem.Complete();
                ControlledItem.Select(false);
                SetState(ItemControllerStates.Done, null);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // The exception text becomes the state message.
                SetState(ItemControllerStates.Done, ex.Message);
            }
        }

        private void SetState(ItemControllerStates state, string message)
        {
            fState = new ItemControllerState(state, message);
            if (OnStateChange != null)
            {
                OnStateChange(fState);
            }
        }

        #endregion

        #region Additional types

        private class ItemControllerState : IItemControllerState
        {
            public ItemControllerStates StateFlag { get; private set; }

            public string Message { get; private set; }

            public ItemControllerState(ItemControllerStates state, string message = null)
            {
                StateFlag = state;
                // With no message, the enum name is used, so Running reports "Running".
                Message = message ?? state.ToString();
            }
        }

        #endregion
    }
}
