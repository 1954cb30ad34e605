/*
 * Holds one view of the sequence controller: its state flag, idle time and current and next items,
 * all fixed at construction behind private setters.
 */
namespace drameNia.SequenceControl
{
    /// <summary>
    /// Snapshot of the sequence controller state machine
    /// </summary>
    public class SequenceControllerStatus : ISequenceControllerStatus
    {
        public SequenceControllerStates Flag { get; private set; }

        public string Message { get; private set; }

        public long IdleTime { get; private set; }

        public IItemControl CurrentItem { get; private set; }

        public IItemControl NextItem { get; private set; }

        public SequenceControllerStatus(SequenceControllerStates flag, long idleTime, IItemControl currentItem, IItemControl nextItem)
        {
            Flag = flag;
            // Message always equals the flag's enum name, since no constructor takes other text.
            Message = flag.ToString();
            IdleTime = idleTime;
            CurrentItem = currentItem;
            NextItem = nextItem;
        }
    }
}
