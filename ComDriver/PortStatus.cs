namespace ComDriver
{
    /// <summary>
    /// Implementation of a port status message.
    /// </summary>
    public class PortStatus : IPortStatus
    {
        /// <summary>
        /// Retrieve a description message regaring the status.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return this.fStatusMessage;
            }
        }

        /// <summary>
        /// Retrieve the enum status.
        /// </summary>
        public PortState State
        {
            get
            {
                return this.fState;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PortStatus()
        {
            // The default instance reports "Unknown" and Disabled, matching the field
            // initialisers.
            this.fStatusMessage = "Unknown";
            this.fState = PortState.Disabled;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">The message to store.</param>
        /// <param name="state">The state that is assosiated with the message.</param>
        public PortStatus(string message, PortState state)
        {
            // The message is stored as given; a null message is not replaced and will be returned
            // as null.
            this.fStatusMessage = message;
            this.fState = state;
        }

        /// <summary>
        /// The status message.
        /// </summary>
        private string fStatusMessage = "Unknown";

        /// <summary>
        /// The state message.
        /// </summary>
        private PortState fState = PortState.Disabled;
    }
}
