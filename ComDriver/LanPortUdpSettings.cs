/*
 * Holds a UDP port's local and remote endpoints, each IP address exposed both as an IPAddress and
 * as a string over one shared field. Both setters fall back to IPAddress.None, so the fields are
 * never left null. Ports are plain ushort values with no range check.
 */
using System.Net;
using System.Xml.Serialization;
using drameNia.Utils;

namespace ComDriver
{
    public class LanPortUdpSettings : ILanPortUdpSettings
    {
        public string LocalInterfaceStr
        {
            get { return this.fLocalInterface.ToString(); }
            set { if (!IPAddress.TryParse(value, out this.fLocalInterface)) this.fLocalInterface = IPAddress.None; }
        }

        public IPAddress LocalInterface
        {
            get { return this.fLocalInterface; }
            set { this.fLocalInterface = value == null ? IPAddress.None : value; }
        }
        private IPAddress fLocalInterface = IPAddress.None;

        public ushort LocalPort
        {
            get { return fLocalPort; }
            set { fLocalPort = value; }
        }
        private ushort fLocalPort;


        public string RemoteIPStr
        {
            get { return fRemoteIP.ToString(); }
            set { if (!IPAddress.TryParse(value, out fRemoteIP)) fRemoteIP = IPAddress.None; }
        }

        public IPAddress RemoteIP
        {
            get { return fRemoteIP; }
            set { fRemoteIP = value == null ? IPAddress.None : value; }
        }
        private IPAddress fRemoteIP = IPAddress.None;

        public ushort RemotePort
        {
            get { return fRemotePort; }
            set { fRemotePort = value; }
        }
        private ushort fRemotePort;

        public object Clone()
        {
            LanPortUdpSettings aClone = new LanPortUdpSettings();
            // The clone starts with constructor defaults, and ObjectCopier.CopyProperties then
            // copies this instance's properties onto it.
            ObjectCopier.CopyProperties<LanPortUdpSettings>(this, aClone, true);
            return aClone;
        }
    }
}
