// Stand-in for the V4 DALI gateway hardware: the console entry point. It starts the simulated
// gateway on 127.0.0.1 (port from the first argument, 8011 by default; optional second argument:
// number of DALI channels; optional third: the mDNS port, 5354 by default; optional fourth: the
// port of the Bluetooth side, 8012 by default; optional fifth: the Modbus TCP port of the ZenriVan
// side, off without it or with -1; optional sixth and seventh: the user name and password, admin
// and PASS by default) and runs until it is stopped (Ctrl+C or a kill), whatever its standard
// input is. Discovery requests are answered on the UDP port of the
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
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels] [mdns port] [BLE port] [modbus port] [user password]");
                return 2;
            }
            int mdnsPort = 5354;
            int blePort = 8012;
            int modbusPort = -1;
            if ((args.Length > 1 && !int.TryParse(args[1], out channels)) || (args.Length > 2 && !int.TryParse(args[2], out mdnsPort))
                || (args.Length > 3 && !int.TryParse(args[3], out blePort)) || (args.Length > 4 && !int.TryParse(args[4], out modbusPort)))
            {
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels] [mdns port] [BLE port] [modbus port] [user password]");
                return 2;
            }
            var gw = new GatewayServer(port, channels) { DiscoveryPort = port, MDnsPort = mdnsPort, BlePort = blePort, ModbusPort = modbusPort };
            if (args.Length > 6)
            {
                gw.UserName = args[5];
                gw.Password = args[6];
            }
            gw.Start();
            Console.WriteLine("listening on 127.0.0.1:" + gw.Port + " (discovery: UDP " + gw.DiscoveryPort + ", mDNS: UDP " + gw.MDnsPort + ", BLE: TCP " + gw.BlePort + ", Modbus: TCP " + gw.ModbusPort + ")");
            Console.Out.Flush();
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
