// Stand-in for the V4 DALI gateway hardware: the console entry point. It starts the simulated
// gateway on 127.0.0.1 (port from the first argument, 8011 by default; optional second argument:
// number of DALI channels) and runs until Enter, end of input, or the process is killed.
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
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels]");
                return 2;
            }
            if (args.Length > 1 && !int.TryParse(args[1], out channels))
            {
                Console.Error.WriteLine("usage: GatewayStandIn [port] [channels]");
                return 2;
            }
            var gw = new GatewayServer(port, channels);
            gw.Start();
            Console.WriteLine("listening on 127.0.0.1:" + gw.Port);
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
