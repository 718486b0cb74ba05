// Stand-in for RewritingFT.exe, the helper that rewrites a device's factory (FT) information.
// Arguments: <ips> <sns> <macs> <language>,<OEM>,<auth>, the first three being comma lists in
// the same order. It writes each stand-in device's SN, MAC, language, OEM and auth into
// ACdevices.ini, so that a later read shows the new SN and MAC.
using System;
using System.Linq;

namespace ACtool.Stubs
{
    static class RewritingFT
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: RewritingFT <ips> <sns> <macs> <language>,<OEM>,<auth>");
                return 1;
            }
            string[] ips = args[0].Split(',');
            string[] sns = args[1].Split(',');
            string[] macs = args[2].Split(',');
            string[] settings = args[3].Split(',');
            Devices.Change(devices =>
            {
                for (int i = 0; i < ips.Length && i < sns.Length && i < macs.Length; i++)
                {
                    Device device = devices.FirstOrDefault(d => d.IP == ips[i] && d.On);
                    if (ips[i] == "" || device == null)
                    {
                        continue;
                    }
                    device["SN"] = sns[i];
                    device["MAC"] = macs[i];
                    device["language"] = settings[0];
                    device["OEM"] = settings.Length > 1 ? settings[1] : "";
                    device["auth"] = settings.Length > 2 ? settings[2] : "";
                }
                return 0;
            });
            return 0;
        }
    }
}
