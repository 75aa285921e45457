// Stand-in for the Tmds.MDns library (the NuGet package, not served here): the announcement of a
// found service and its event arguments, with only the members the configurator reads. Written
// for this project.
using System;
using System.Collections.Generic;
using System.Net;

namespace Tmds.MDns
{
    /// <summary>
    /// A service instance found by ServiceBrowser: its host's addresses (IPv4 first), port, host
    /// name (the SRV target without its domain), instance name (the first label of the instance's
    /// DNS name) and TXT strings ("key=value").
    /// </summary>
    public class ServiceAnnouncement
    {
        public IList<IPAddress> Addresses { get; internal set; }
        public ushort Port { get; internal set; }
        public string Hostname { get; internal set; }
        public string Instance { get; internal set; }
        public IList<string> Txt { get; internal set; }
    }

    /// <summary>The argument of ServiceBrowser.ServiceAdded.</summary>
    public class ServiceAnnouncementEventArgs : EventArgs
    {
        public ServiceAnnouncementEventArgs(ServiceAnnouncement announcement)
        {
            Announcement = announcement;
        }

        public ServiceAnnouncement Announcement { get; private set; }
    }
}
