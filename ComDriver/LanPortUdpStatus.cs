/*
 * Wraps one LanPortUdpStatusFlags value fixed by the constructor, and derives a PortState and a
 * display message from it on every read.
 */
namespace ComDriver
{
    public class LanPortUdpStatus : ILanPortUdpStatus
    {
        public LanPortUdpStatusFlags StatusFlag { get { return fStatusFlag; } }
        private LanPortUdpStatusFlags fStatusFlag;

        public string StatusMessage { get { return GetStatusMessage(); } }

        public PortState State { get { return GetState(); } }

        public LanPortUdpStatus(LanPortUdpStatusFlags flag)
        {
            fStatusFlag = flag;
        }

        private PortState GetState()
        {
            switch (fStatusFlag)
            {
                case LanPortUdpStatusFlags.Closed:
                    return PortState.Disabled;
                case LanPortUdpStatusFlags.Open:
                    return PortState.Enabled;
            }

            // Any flag other than Open reports Disabled, including values outside the two named
            // cases.
            return PortState.Disabled;
        }

        private string GetStatusMessage()
        {
            switch (fStatusFlag)
            {
                case LanPortUdpStatusFlags.Closed:
                    return "Closed";
                case LanPortUdpStatusFlags.Open:
                    return "Open";
            }

            // Unknown flags read as "Closed", which matches the Disabled fallback in GetState.
            return "Closed";
        }
    }
}
