/*
 * Plays a list of items one after another on a dedicated background thread, driving one item
 * controller at a time through start, pause, stop and abort. The public calls Start, Stop, Pause,
 * Next, Previous and Reset never touch an item controller themselves: they set request bits under
 * fSequencerLockIndicator, adjust the next-item selection, and signal fSequencerThreadFlag so the
 * Sequencer loop wakes and acts in its own state machine. The item controller's state-change event
 * signals the same flag, so completion is seen without waiting out the 100 ms poll. Status
 * snapshots combine the sequencer state, the running time of the current item and the current and
 * next items.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Diagnostics;

namespace drameNia.SequenceControl
{
    public class SequenceController : ISequenceController, IDisposable
    {
        /// <summary>
        /// Grace period in milliseconds, 10000 ms or 10 s, that an item gets after RequestStop
        /// before the sequencer calls Abort on it; fTimeoutAbortTimer is measured against it.
        /// </summary>
        private const uint CONTROLLER_TIMEOUT = 10000;

        #region Members

        #region Attributes

        public uint Timestep
        {
            get { return fTimestep; }
            // Setting it also pushes the value to the item controller published now; controllers
            // created later copy fTimestep in SequenceGetNewItem.
            set { SetTimestep(value); }
        }

        private uint fTimestep = 1000;

        public IList<IItemControl> ItemList
        {
            get { return fItemList; }
            // Assigning a list first requests a stop of playback, then selects the first item of
            // the new list as the next one.
            set { SetItemList(value); }
        }

        /// <summary>
        /// Measures how long the current item has been running: restarted when the item starts,
        /// stopped while paused, reset when the item is released; its value becomes the elapsed
        /// time in every status snapshot.
        /// </summary>
        private Stopwatch fIdleTimer = new Stopwatch();
        /// <summary>
        /// Started only after a stop request, so ItemProcessWaitStop can compare it against
        /// CONTROLLER_TIMEOUT.
        /// </summary>
        private Stopwatch fTimeoutAbortTimer = new Stopwatch();
        private IList<IItemControl> fItemList = new List<IItemControl>();
        private List<IItemControl> fItemPlaylistHistory = new List<IItemControl>();
        private ISequenceControllerStatus fStatus = new SequenceControllerStatus(SequenceControllerStates.Stopped, 0, null, null);
        /// <summary>
        /// Guards fCurrentItemController and the status snapshots built from it, since the
        /// sequencer thread and callers both read them.
        /// </summary>
        private object fCurrentItemControllerLockIndicator = new object();
        private AutoResetEvent fSequencerThreadFlag = new AutoResetEvent(false);
	    /// <summary>
	    /// Guards the request bits, the item list and the current and next item selection.
	    /// </summary>
	    private object fSequencerLockIndicator = new object();

        public ISequenceControllerStatus Status
        {
            get
            {
                // Every read rebuilds the snapshot so the elapsed time and items are current; the
                // state flag is carried over from the last notification.
                RefreshStatus();
                return fStatus;
            }
            private set
            {
                fStatus = value;
            }
        }

        #endregion

        #region Status event

        /// <summary>
        /// Raised on the thread that made the change, either the sequencer thread or the caller of
        /// a selection method, with the new snapshot.
        /// </summary>
        public event SequenceControllerStateChangeHandler OnStatusChange;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The sequencer thread starts at once and sits in Idle until Start sets the Run request;
        /// as a background thread it does not keep the process alive.
        /// </summary>
        public SequenceController()
        {
            Status = new SequenceControllerStatus(SequenceControllerStates.Stopped, 0, null, null);

            // Create the sequencer thread and start it
            fSequencerThread = new Thread(Sequencer);
            fSequencerThread.Name = "SequenceController";
            fSequencerThread.IsBackground = true;
            fSequencerThread.Start();
        }

        ~SequenceController()
        {
            Dispose(false);
        }

        #endregion

        #region Destructors

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Volatile because the sequencer loop reads it from its own thread; once it is true the
        /// loop exits at its next pass.
        /// </summary>
        private volatile bool disposed = false;

	    /// <summary>
        /// This function is called by the garbage collector - NOT DIRECTLY - to
        /// properly dispose the controller.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call sets the flag and signals the event, which wakes the sequencer
            // from an indefinite wait so it can see the flag and leave its loop. The published
            // item controller is disposed on every call, from Dispose() and from the finalizer
            // alike, and any exception it throws is ignored.
            if (!disposed)
            {
                disposed = true;
                fSequencerThreadFlag.Set();
            }

            if (fCurrentItemController != null)
            {
                try
                {
                    fCurrentItemController.Dispose();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Methods

        #region Status operations
        /// <summary>
        /// Builds the snapshot with the given state under the controller lock, then raises the
        /// event after releasing that lock.
        /// </summary>
        private void NotifyStatusChange(SequenceControllerStates state)
        {
            // Create a new status object
            lock (fCurrentItemControllerLockIndicator)
            {
                fStatus = new SequenceControllerStatus(state, fIdleTimer.ElapsedMilliseconds, fCurrentItemController != null ? fCurrentItemController.ControlledItem : null, fNextItem);
            }

            if (OnStatusChange != null)
            {
                OnStatusChange(fStatus);
            }
        }

        /// <summary>
        /// Keeps the current state flag and only refreshes time and items; the selection methods
        /// use it after changing the next item.
        /// </summary>
        private void NotifyStatusChange()
        {
            RefreshStatus();
            if (OnStatusChange != null)
            {
                OnStatusChange(fStatus);
            }
        }

        private void RefreshStatus()
        {
            lock (fCurrentItemControllerLockIndicator)
            {
                fStatus = new SequenceControllerStatus(fStatus.Flag, fIdleTimer.ElapsedMilliseconds, fCurrentItemController != null ? fCurrentItemController.ControlledItem : null, fNextItem);
            }
        }


        #endregion

        #region ItemController notifier

        /// <summary>
        /// Only wakes the sequencer; the wait states read the actual state back from the controller
        /// themselves.
        /// </summary>
        private void OnItemControllerStateChange(IItemControllerState status)
        {
            fSequencerThreadFlag.Set();
        }

	    #endregion

        #region Sequencer

        #region Attributes

        // Member for storing the item controller
        private IItemControl fCurrentItem;
        /// <summary>
        /// Explicitly chosen item to play next; null means SequencerGetNewItem derives the next
        /// item from fCurrentItem.
        /// </summary>
        private IItemControl fNextItem;
        /// <summary>
        /// Controller published for status and SetTimestep; the sequencer thread drives its own
        /// local reference.
        /// </summary>
        private IItemController fCurrentItemController;

        #endregion

        #region Additional types

        // Internal state machine of the sequencer thread
        private enum SequencerStates
        {
            Idle,
            SequenceGetNewItem,
            ItemProcessStart,
            ItemProcessWaitEnd,
            ItemProcessPause,
            ItemProcessWaitPauseEnd,
            ItemProcessStop,
            ItemProcessWaitStop,
            ItemProcessAbort,
            SequenceReleaseItem
        }

        /// <summary>
        /// Bits combine, so Run can stay set while Interrupt ends just the current item and the
        /// sequence moves on.
        /// </summary>
        [Flags]
        private enum SequencerRequests
        {
            None = 0,
            Run = 1,
            Interrupt = 2,
            Pause = 4,
            All = 255
        }

        #endregion

        private Thread fSequencerThread;
        private SequencerRequests fSequencerThreadRequests;

        #region Methods for requesting actions

        private void RequestSet(SequencerRequests requestMask)
        {
            lock (fSequencerLockIndicator)
            {
                fSequencerThreadRequests |= requestMask;
            }
        }

        private void RequestReset(SequencerRequests requestMask)
        {
            lock (fSequencerLockIndicator)
            {
                fSequencerThreadRequests &= ~requestMask;
            }
        }

        /// <summary>
        /// True only when every bit of the mask is set; for a single-bit mask this is a plain test
        /// of that bit.
        /// </summary>
        private bool RequestIsSet(SequencerRequests requestMask)
        {
            return ((fSequencerThreadRequests & requestMask) == requestMask);
        }

        #endregion


        // Main routine for the sequencer thread
        private void Sequencer()
        {
            // Each pass handles one state and loops; waiting states block on fSequencerThreadFlag,
            // indefinitely in Idle and while paused, and for at most 100 ms while an item runs or
            // is stopping.
            SequencerStates sequencerState = SequencerStates.Idle;

            // Track the current state of the sequencer thread
            bool quit = false;
            // This instance is never started: every state that uses itemController is reached only
            // through SequenceGetNewItem, which replaces it.
            IItemController itemController = new ItemController(null);
            while (!quit && !disposed)
            {
                switch (sequencerState)
                {
                    #region SequencerStates.Idle
                    case SequencerStates.Idle:
                        // Check if a run has been requested
                        if (RequestIsSet(SequencerRequests.Run))
                        {
                            // Switch to SequenceGetNewItem
                            fIdleTimer.Reset();
                            fTimeoutAbortTimer.Reset();
                            sequencerState = SequencerStates.SequenceGetNewItem;
                        }
                        else
                        {
                            // WaitOne on an AutoResetEvent already clears it; Reset also drops a
                            // signal that came in meanwhile, and the loop then re-checks the Run
                            // request.
                            fSequencerThreadFlag.WaitOne();
                            fSequencerThreadFlag.Reset();
                        }
                        break;
                    #endregion

                    #region SequencerStates.SequenceGetNewItem
                    // A leftover Interrupt, for example from Stop, is cleared so it cannot end the
                    // new item at once.
                    case SequencerStates.SequenceGetNewItem:
                        // Reset the interrupt flags
                        RequestReset(SequencerRequests.Interrupt);

                        // Get the new element to handle
                        var currentItem = SequencerGetNewItem();

                        if (currentItem != null)
                        {
                            itemController = new ItemController(currentItem);
                            itemController.Timestep = fTimestep;
                            itemController.OnStateChange += OnItemControllerStateChange;
                            sequencerState = SequencerStates.ItemProcessStart;
                        }
                        else
                        {
                            // No item left: Stop clears Run and reselects the first item, so a
                            // later Start begins at the top of the list.
                            itemController = null;
                            Stop();
                            NotifyStatusChange(SequenceControllerStates.Stopped);
                            sequencerState = SequencerStates.Idle;
                        }

                        // Published under the lock so status and SetTimestep see the new
                        // controller, or null once the sequence has stopped.
                        lock (fCurrentItemControllerLockIndicator)
                        {
                            fCurrentItemController = itemController;
                        }

                        break;
                    #endregion

                    #region SequencerStates.ItemProcessStart
                    case SequencerStates.ItemProcessStart:
                        NotifyStatusChange(SequenceControllerStates.Running);

                        // Start the item processing
                        fSequencerThreadFlag.Reset();
                        fIdleTimer.Restart();
                        itemController.Start();

                        // Switch to ItemProcessWaitEnd
                        sequencerState = SequencerStates.ItemProcessWaitEnd;
                        break;
                    #endregion

                    #region SequencerStates.ItemProcessWaitEnd
                    case SequencerStates.ItemProcessWaitEnd:
                        // Completion is checked before requests, and Interrupt before Pause, so a
                        // stop request made while paused is taken on the next pass here.
                        if (itemController.State.StateFlag == ItemControllerStates.Done)
                        {
                            sequencerState = SequencerStates.SequenceReleaseItem;
                        }
                        else if (RequestIsSet(SequencerRequests.Interrupt))
                        {
                            sequencerState = SequencerStates.ItemProcessStop;
                        }
                        else if (RequestIsSet(SequencerRequests.Pause))
                        {
                            itemController.Pause(true);

                            fIdleTimer.Stop();
                            NotifyStatusChange(SequenceControllerStates.Paused);

                            sequencerState = SequencerStates.ItemProcessPause;
                        }
                        else
                        {
                            // The 100 ms timeout keeps the loop polling the item state even when
                            // no event arrives.
                            fSequencerThreadFlag.WaitOne(100);
                        }
                        break;
                    #endregion

                    #region SequencerStates.ItemProcessPause
                    case SequencerStates.ItemProcessPause:
                        // Leaving the pause because of Interrupt goes back through
                        // ItemProcessWaitEnd, which sees Interrupt before Pause and moves on to
                        // ItemProcessStop.
                        if (!RequestIsSet(SequencerRequests.Pause))
                        {
                            itemController.Pause(false);

                            fIdleTimer.Start();
                            NotifyStatusChange(SequenceControllerStates.Running);

                            sequencerState = SequencerStates.ItemProcessWaitEnd;
                        }
                        else if (RequestIsSet(SequencerRequests.Interrupt))
                        {
                            fIdleTimer.Start();
                            sequencerState = SequencerStates.ItemProcessWaitEnd;
                        }
                        else
                        {
                            // No timeout: only a request, an item state change or disposal resumes
                            // the loop.
                            fSequencerThreadFlag.WaitOne();
                        }
                        break;
                    #endregion

                    #region SequencerStates.ItemProcessStop
                    case SequencerStates.ItemProcessStop:
                        // Request the termination of the item being processed and arm the stop timeout 
                        itemController.RequestStop();
                        // Start rather than Restart is enough here, because the timer was reset in
                        // Idle or in SequenceReleaseItem before this item was picked.
                        fTimeoutAbortTimer.Start();
                        sequencerState = SequencerStates.ItemProcessWaitStop;
                        break;
                    #endregion

                    #region SequencerStates.ItemProcessWaitStop
                    case SequencerStates.ItemProcessWaitStop:
                        if (itemController.State.StateFlag == ItemControllerStates.Done)
                        {
                            sequencerState = SequencerStates.SequenceReleaseItem;
                        }
                        else if (fTimeoutAbortTimer.ElapsedMilliseconds > CONTROLLER_TIMEOUT)
                        {
                            sequencerState = SequencerStates.ItemProcessAbort;
                        }
                        else
                        {
                            fSequencerThreadFlag.WaitOne(100);
                        }
                        break;
                    #endregion

                    #region SequencerStates.ItemProcessAbort
                    case SequencerStates.ItemProcessAbort:
                        // On abort
                        itemController.Abort();
                        sequencerState = SequencerStates.SequenceReleaseItem;
                        break;
                    #endregion

                    #region SequencerStates.SequenceReleaseItem
                    case SequencerStates.SequenceReleaseItem:
                        // Otherwise free the item controller
                        RequestReset(SequencerRequests.Interrupt);
                        RequestReset(SequencerRequests.Pause);
                        // Unsubscribing before Dispose keeps a late state change of this item from
                        // waking the sequencer while the next item runs.
                        itemController.OnStateChange -= OnItemControllerStateChange;
                        itemController.Dispose();

                        fIdleTimer.Reset();
                        fTimeoutAbortTimer.Reset();

                        // Check if a run is still requested
                        if (RequestIsSet(SequencerRequests.Run))
                        {
                            // Directly go to the next item
                            sequencerState = SequencerStates.SequenceGetNewItem;
                        }
                        else
                        {
                            // Run is cleared only by Stop, called directly or through ItemList, so
                            // reaching this branch means playback was stopped while this item ran.
                            NotifyStatusChange(SequenceControllerStates.Stopped);
                            sequencerState = SequencerStates.Idle;
                        }
                        break;
                    #endregion
                }
            }
        }

        #endregion

        #region Methods for item sequencing

        private void SetTimestep(uint value)
        {
            fTimestep = value;
            lock (fCurrentItemControllerLockIndicator)
            {
                if (fCurrentItemController != null)
                {
                    fCurrentItemController.Timestep = fTimestep;
                }
            }
        }

        /// <summary>
        /// The history is cleared together with the list swap under the same lock.
        /// </summary>
        private void SetItemList(IList<IItemControl> itemList)
        {
            Stop();

            lock (fSequencerLockIndicator)
            {
                fItemList = itemList;
                fItemPlaylistHistory.Clear();
            }

            SelectFirstItem();
        }

        /// <summary>
        /// Example with list [A, B, C]: after A with no explicit choice, SelectNextItem picks B and
        /// B is returned. After C it picks C again, which equals the current item, so null is
        /// returned and the sequence stops. With no current item and no choice, SelectNextItem
        /// falls back to the last item.
        /// </summary>
        private IItemControl SequencerGetNewItem()
        {
            lock (fSequencerLockIndicator)
            {
                if (fNextItem != null) // Next item is explicitly selected
                {
                    fCurrentItem = fNextItem;
                    fNextItem = null;
                }
                else
                {
                    // Next item is selected based on current item selection and playback direction
                    SelectNextItem();
                    fCurrentItem = (fCurrentItem != fNextItem) ? fNextItem : null;
                    fNextItem = null;
                }

                return fCurrentItem;
            }
        }

        private void SelectFirstItem()
        {
            lock (fSequencerLockIndicator)
            {
                // A null or empty list leaves no explicit next item, so SequencerGetNewItem falls
                // back on SelectNextItem.
                fNextItem = fItemList != null && fItemList.Any() ? fItemList[0] : null;
            }
            NotifyStatusChange();
        }

        private void SelectLastItem()
        {
            lock (fSequencerLockIndicator)
            {
                fNextItem = fItemList != null && fItemList.Any() ? fItemList[fItemList.Count - 1] : null;
            }
            NotifyStatusChange();
        }

        /// <summary>
        /// Advances from the explicit next item if there is one, otherwise from the current item,
        /// and stays on the last item instead of wrapping; an explicit item that is no longer in
        /// the list clears the choice. Example: list [A, B, C], current B, nothing chosen gives C;
        /// calling again gives C again.
        /// </summary>
        private void SelectNextItem()
        {
            lock (fSequencerLockIndicator)
            {
                if (fNextItem == null) // Next item is currently unassigned
                {
                    if (fCurrentItem != null)
                    {
                        // Assign playlist item after the current one
                        var curIdx = fItemList.IndexOf(fCurrentItem);
                        // A current item missing from a non-empty list has index -1, which selects
                        // the first item.
                        fNextItem = (curIdx < fItemList.Count - 1) ? fItemList[curIdx + 1] : fCurrentItem;
                    }
                    else
                    {
                        // Monitor locks are reentrant, so SelectLastItem takes the same lock on
                        // this thread without blocking and raises its own status change.
                        SelectLastItem();
                    }
                }
                else // Next item is already assigned
                {
                    if (fItemList.Contains(fNextItem))
                    {
                        // Assign playlist item after the next item to handle
                        var nextIdx = fItemList.IndexOf(fNextItem);
                        fNextItem = (nextIdx < fItemList.Count - 1) ? fItemList[nextIdx + 1] : fNextItem;
                    }
                    else
                    {
                        fNextItem = null;
                    }
                }
            }
            NotifyStatusChange();
        }

        /// <summary>
        /// Mirror of SelectNextItem: it stays on the first item instead of wrapping, and with
        /// nothing current it selects the first item.
        /// </summary>
        private void SelectPreviousItem()
        {
            lock (fSequencerLockIndicator)
            {
                if (fNextItem == null) // Next item is currently unassigned
                {
                    if (fCurrentItem != null)
                    {
                        // Assign playlist item before the current one
                        var curIdx = fItemList.IndexOf(fCurrentItem);
                        fNextItem = (curIdx > 0) ? fItemList[curIdx - 1] : fItemList[curIdx];
                    }
                    else
                    {
                        SelectFirstItem();
                    }
                }
                else // Next item is already assigned
                {
                    if (fItemList.Contains(fNextItem))
                    {
                        // Assign playlist item before the next one
                        var nextIdx = fItemList.IndexOf(fNextItem);
                        fNextItem = (nextIdx > 0) ? fItemList[nextIdx - 1] : fItemList[nextIdx];
                    }
                    else
                    {
                        fNextItem = null;
                    }
                }
            }
            NotifyStatusChange();
        }

        private void SelectCurrentItem()
        {
            lock (fSequencerLockIndicator)
            {
                // Choosing the current item as next makes SequencerGetNewItem replay it, because
                // the explicit branch does not compare it with the current item.
                fNextItem = fCurrentItem;
            }
            NotifyStatusChange();
        }

        #endregion

        #region Methods for sequence control

        /// <summary>
        /// Does nothing on a null or empty list. Clearing Pause makes Start also resume a paused
        /// item, since ItemProcessPause leaves as soon as the bit is gone.
        /// </summary>
        public void Start()
        {
            if (fItemList == null || !fItemList.Any())
            {
                return;
            }

            RequestSet(SequencerRequests.Run);
            RequestReset(SequencerRequests.Pause);

            fSequencerThreadFlag.Set();
        }


        /// <summary>
        /// Interrupt ends the running item and, with Run cleared, the sequencer goes idle after
        /// releasing it; the first item is preselected for the next Start.
        /// </summary>
        public void Stop()
        {
            RequestReset(SequencerRequests.Run);
            RequestReset(SequencerRequests.Pause);
            RequestSet(SequencerRequests.Interrupt);

            SelectFirstItem();

            fSequencerThreadFlag.Set();
        }


        /// <summary>
        /// Only a request: the item is paused when the sequencer next passes ItemProcessWaitEnd,
        /// and a pause requested while stopped is cleared by the next Start.
        /// </summary>
        public void Pause(bool enable)
        {
            if (enable)
            {
                RequestSet(SequencerRequests.Pause);
            }
            else
            {
                RequestReset(SequencerRequests.Pause);
            }

            fSequencerThreadFlag.Set();
        }

        /// <summary>
        /// While running or paused, a changed selection interrupts the current item so
        /// SequenceReleaseItem moves on to it; if the selection could not advance because the end
        /// of the list was reached, the sequence is stopped. While stopped only the selection
        /// changes.
        /// </summary>
        public void Next()
        {
            SelectNextItem();
            if (Status.Flag != SequenceControllerStates.Stopped)
            {
                if (fNextItem != fCurrentItem)
                {
                    RequestSet(SequencerRequests.Interrupt);
                }
                else
                {
                    Stop();
                }
            }

            fSequencerThreadFlag.Set();
        }

        /// <summary>
        /// A null item, or one not in the list, clears the explicit choice, so the next item is
        /// then derived from the current one.
        /// </summary>
        public void Next(IItemControl item)
        {
            lock (fSequencerLockIndicator)
            {
                fNextItem = (item != null && fItemList.Contains(item)) ? item : null;
            }
            NotifyStatusChange();

            if (Status.Flag != SequenceControllerStates.Stopped)
            {
                RequestSet(SequencerRequests.Interrupt);
            }

            fSequencerThreadFlag.Set();
        }

        /// <summary>
        /// Unlike Next, it always interrupts while playing, even on the first item, which then
        /// restarts that same item.
        /// </summary>
        public void Previous()
        {
            SelectPreviousItem();
            if (Status.Flag != SequenceControllerStates.Stopped)
            {
                RequestSet(SequencerRequests.Interrupt);
            }

            fSequencerThreadFlag.Set();
        }

        /// <summary>
        /// While playing it interrupts and restarts from the first item; while stopped it only
        /// reselects that item.
        /// </summary>
        public void Reset()
        {
            SelectFirstItem();
            if (Status.Flag != SequenceControllerStates.Stopped)
            {
                RequestSet(SequencerRequests.Interrupt);
            }

            fSequencerThreadFlag.Set();
        }

        #endregion

        #endregion
    }
}
