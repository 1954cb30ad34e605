/*
 * Drives SequenceController with items that count their calls and polls its status from the test
 * thread while the controller runs the items. The first test moves FreeRun items with Next,
 * Previous, Pause and Stop. The second uses Sequenced items that each run once and leave the
 * controller to advance and stop by itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using drameNia.SequenceControl;
using Xunit;

namespace Tests.Base
{
    public class SequenceControllerTests
    {
        class Item : IItemControl
        {
            /// <summary>
            /// Counters the test reads to see which item hooks the controller called.
            /// </summary>
            public int Initialized, Executed, Completed;
            public Item(string name, ItemExecutionMode mode) { ItemName = name; ExecutionMode = mode; }
            public string ItemName { get; private set; }
            public ItemExecutionMode ExecutionMode { get; private set; }
            public bool Enabled { get; set; }
            public void Select(bool enable) { }
            public void Initialize() { Initialized++; }
            public void ExecuteActions() { Executed++; }
            public void Complete() { Completed++; }
        }

        /// <summary>
        /// Polls every 10 ms for up to 5 s, then asserts, so a timeout fails the test instead of
        /// hanging it.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 5000) Thread.Sleep(10);
            Assert.True(condition());
        }

        [Fact]
        public void RunsItemsAndFollowsNextPreviousPauseStop()
        {
            var a = new Item("A", ItemExecutionMode.FreeRun);
            var b = new Item("B", ItemExecutionMode.FreeRun);
            var sc = new SequenceController { Timestep = 20 };
            var states = new List<ISequenceControllerStatus>();
            // The list is locked here and where it is read, as the handler may be raised on
            // another thread.
            sc.OnStatusChange += s => { lock (states) states.Add(s); };
            sc.ItemList = new List<IItemControl> { a, b };
            // Before Start, the first item is already the next one.
            Assert.Same(a, sc.Status.NextItem);

            sc.Start();
            // A FreeRun item executes again on each timestep but is initialized only once.
            WaitFor(() => a.Executed >= 3);
            Assert.Equal(1, a.Initialized);
            Assert.Same(a, sc.Status.CurrentItem);
            Assert.Equal(SequenceControllerStates.Running, sc.Status.Flag);

            sc.Next();
            WaitFor(() => b.Executed >= 1 && sc.Status.CurrentItem == b);
            // Moving on completes the item being left.
            Assert.Equal(1, a.Completed);

            sc.Pause(true);
            WaitFor(() => sc.Status.Flag == SequenceControllerStates.Paused);
            int executed = b.Executed;
            Thread.Sleep(100);
            // One execution already under way when pausing is allowed.
            Assert.InRange(b.Executed, executed, executed + 1);
            sc.Pause(false);
            WaitFor(() => b.Executed > executed + 1);

            sc.Previous();
            // Going back initializes A a second time.
            WaitFor(() => a.Initialized == 2 && sc.Status.CurrentItem == a);

            sc.Stop();
            WaitFor(() => sc.Status.Flag == SequenceControllerStates.Stopped && a.Completed == 2);
            // Stop completes the current item and resets the next item to the first.
            Assert.Same(a, sc.Status.NextItem);
            lock (states) Assert.Contains(states, s => s.Flag == SequenceControllerStates.Paused);
        }

        [Fact]
        public void ItemsThatFinishByThemselvesAdvanceThenStopWithoutSpinning()
        {
            var a = new Item("A", ItemExecutionMode.Sequenced);
            var b = new Item("B", ItemExecutionMode.Sequenced);
            var sc = new SequenceController { Timestep = 10 };
            int events = 0;
            sc.OnStatusChange += s => Interlocked.Increment(ref events);
            sc.ItemList = new List<IItemControl> { a, b };

            sc.Start();
            WaitFor(() => b.Completed == 1 && sc.Status.Flag == SequenceControllerStates.Stopped);
            Thread.Sleep(200);
            // Each Sequenced item ran once, and the bound on events shows that status changes do
            // not keep firing after the stop.
            Assert.Equal(1, a.Executed);
            Assert.Equal(1, b.Executed);
            Assert.InRange(events, 1, 50);
            Assert.Same(a, sc.Status.NextItem);
        }
    }
}
