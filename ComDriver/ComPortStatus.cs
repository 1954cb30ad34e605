namespace ComDriver
{
    /// <summary>
    /// Implementation of a port status message.
    /// </summary>
    public class ComPortStatus : IComPortStatus, IPortStatus
    {
        /// <summary>
        /// Constructor of the port status.
        /// </summary>
        /// <param name="flag">The status flag for the port.</param>
        public ComPortStatus(ComPortStatusFlags flag)
        {
            // The flag is fixed at construction; the message and state are derived from it on each
            // read.
            this.fStatusFlag = flag;
        }

        #region IComPortStatus Members

        /// <summary>
        /// Retrieve the status flag.
        /// </summary>
        public ComPortStatusFlags StatusFlag
        {
            get
            {
                return this.fStatusFlag;
            }
        }

        #endregion

        #region IPortStatus Members

        /// <summary>
        /// Retrieve a description message regaring the status.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return GetStatusMessage();
            }
        }

        /// <summary>
        /// Retrieve the enum status.
        /// </summary>
        public PortState State
        {
            get
            {
                return GetState();
            }
        }

        #endregion

        /// <summary>
        /// Retrieves a description message regarding the status.
        /// </summary>
        private string GetStatusMessage()
        {
            // Any flag other than Open is reported as Closed, so new flag values fall back to the
            // closed text.
            switch (this.fStatusFlag)
            {
                case ComPortStatusFlags.Open:
                    return "Open";
                case ComPortStatusFlags.Closed:
                default:
                    return "Closed";
            }
        }

        /// <summary>
        /// Retrieves the current state.
        /// </summary>
        private PortState GetState()
        {
            // Mirrors GetStatusMessage: only Open maps to Enabled, everything else to Disabled.
            switch (this.fStatusFlag)
            {
                case ComPortStatusFlags.Open:
                    return PortState.Enabled;
                case ComPortStatusFlags.Closed:
                default:
                    return PortState.Disabled;
            }
        }

        /// <summary>
        /// The status message flag.
        /// </summary>
        private ComPortStatusFlags fStatusFlag;
    }
}
