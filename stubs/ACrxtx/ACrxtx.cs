// Stand-in for ACrxtx.exe, the helper that reads a device's traffic counters for the Realtime
// traffic window. Arguments: "<IP>" <token> <port> <seconds>. Every <seconds> seconds, until the
// window ends it, the stand-in device's rx/tx counters in ACdevices.ini move on by the traffic
// of that interval and one record goes to the tool on 127.0.0.1:<port>:
// tx total|tx bytes|rx total|rx bytes|rx total|rx bytes|tx total|tx bytes.
// A device that is off or unknown gets one IP|rxtx|Fail record.
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace ACtool.Stubs
{
    static class ACrxtx
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: ACrxtx <IP> <token> <port> <seconds>");
                return 1;
            }
            string ip = args[0].Trim('"');
            int seconds = Math.Max(1, int.Parse(args[3]));
            Random traffic = new Random();
            using (Report report = new Report(args[2]))
            {
                try
                {
                    while (true)
                    {
                        Thread.Sleep(seconds * 1000);
                        long rxBytes = traffic.Next(20000, 2000000) * (long)seconds;
                        long txBytes = traffic.Next(5000, 500000) * (long)seconds;
                        string[] record = Devices.Change(devices =>
                        {
                            Device device = devices.FirstOrDefault(d => d.IP == ip && d.On);
                            if (device == null)
                            {
                                return null;
                            }
                            long rx = long.Parse(device["rx"] == "" ? "0" : device["rx"]) + rxBytes;
                            long tx = long.Parse(device["tx"] == "" ? "0" : device["tx"]) + txBytes;
                            device["rx"] = rx.ToString();
                            device["tx"] = tx.ToString();
                            return new[] { tx.ToString(), txBytes.ToString(), rx.ToString(), rxBytes.ToString(), rx.ToString(), rxBytes.ToString(), tx.ToString(), txBytes.ToString() };
                        });
                        if (record == null)
                        {
                            report.Send(ip, "rxtx", "Fail");
                            return 0;
                        }
                        report.Send(record);
                    }
                }
                catch (SocketException)
                {
                    return 0;
                }
            }
        }
    }
}
