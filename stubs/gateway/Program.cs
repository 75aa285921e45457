// Stand-in for the V4 DALI gateway hardware: the console entry point. It starts the simulated
// gateway on 127.0.0.1 (port from the first argument, 8011 by default; optional second argument:
// number of DALI channels; optional third: the mDNS port, 5354 by default; optional fourth and
// fifth: the user name and password, admin and PASS by default) and runs until Enter,
// end of input, or the process is killed. Discovery requests are answered on the UDP port of the
// same number as the TCP port, mDNS queries on the mDNS port (the program's App.config points
// IPV4Discoverer and the mDNS browser at these).
using System;

namespace standin
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8011;
            int channels = 2;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels] [mdns port] [user password]");
                return 2;
            }
            int mdnsPort = 5354;
            if ((args.Length > 1 && !int.TryParse(args[1], out channels)) || (args.Length > 2 && !int.TryParse(args[2], out mdnsPort)))
            {
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels] [mdns port] [user password]");
                return 2;
            }
            var gw = new GatewayServer(port, channels) { DiscoveryPort = port, MDnsPort = mdnsPort };
            if (args.Length > 4)
            {
                gw.UserName = args[3];
                gw.Password = args[4];
            }
            gw.Start();
            Console.WriteLine("listening on 127.0.0.1:" + gw.Port + " (discovery: UDP " + gw.DiscoveryPort + ", mDNS: UDP " + gw.MDnsPort + ")");
            Console.Out.Flush();
            try
            {
                Console.ReadLine();
            }
            finally
            {
                gw.Stop();
            }
            return 0;
        }
    }
}
