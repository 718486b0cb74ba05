/*
 * Answers network questions for the tool: whether any interface other than loopback is up, whether
 * a host answers a ping within three seconds, and an IPv4-shaped text with the leading zeros taken
 * out of each part.
 */
using System;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace ACtool
{
    class processing_network    //网络处理
    {
        /// <summary>
        /// 本地网络状态：a network interface other than loopback is up.
        /// </summary>
        public static bool LocalConnectionStatus()
        {
            // Loopback interfaces and interfaces not Up are skipped, so with no other interface
            // the result is false.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus == OperationalStatus.Up && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ping主机：true when an ICMP echo is answered.
        /// </summary>
        public static bool Ping(string host)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // A timeout or any other status gives false, and an exception from Send also
                    // gives false in the catch below.
                    return ping.Send(host, 3000).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// IP去前导零：192.168.001.010 gives 192.168.1.10; other text is returned unchanged.
        /// </summary>
        public static string return_IP_3_to(string ip)
        {
            if (!Regex.IsMatch(ip, @"^\d{1,3}(\.\d{1,3}){3}$"))
            {
                return ip;
            }
            string[] parts = ip.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // For example, "000" becomes "0".
                parts[i] = int.Parse(parts[i]).ToString();
            }
            return string.Join(".", parts);
        }
    }
}
