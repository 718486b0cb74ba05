// Stand-in for ACzeroconf.exe, the helper that finds the access points on the managing
// address's network. Arguments: <managing IP> <token> <port> <flag>, the flag being
// MainForm.Support_network_scan (0 while "support network scan" is checked). It reports each
// stand-in device (ACdevices.ini) that is on and on the managing address's /24 network as
// IP|host|MAC|model to the tool on 127.0.0.1:<port>.
using System;

namespace ACtool.Stubs
{
    static class ACzeroconf
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: ACzeroconf <managing IP> <token> <port> [<flag>]");
                return 1;
            }
            string network = args[0].Substring(0, args[0].LastIndexOf('.') + 1);
            using (Report report = new Report(args[2]))
            {
                foreach (Device device in Devices.Read())
                {
                    if (device.On && device.IP.StartsWith(network))
                    {
                        report.Send(device.IP, device["host"], device["MAC"], device["model"]);
                    }
                }
            }
            return 0;
        }
    }
}
