// Stand-in for ACsshcom.exe, the helper that commands the access points over SSH and SFTP.
// Arguments: <ip>,<ip>,... <token> <port> <mode> <command> [<arg> [<arg>]]. It answers from the
// stand-in devices in ACdevices.ini, writes each change there, and reports one record a device
// to the tool on 127.0.0.1:<port> (several for a firmware upload). A device that is off or
// unknown answers as one that cannot be reached.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ACtool.Stubs
{
    static class ACsshcom
    {
        static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: ACsshcom <ip>,<ip>,... <token> <port> <mode> <command> [<arg> [<arg>]]");
                return 1;
            }
            string mode = args[3];
            string command = args[4];
            string arg1 = args.Length > 5 ? args[5] : "";
            string arg2 = args.Length > 6 ? args[6] : "";
            using (Report report = new Report(args[2]))
            {
                foreach (string ip in args[0].Split(',').Where(ip => ip != ""))
                {
                    switch (mode)
                    {
                        case "2":
                            GetIP(report, ip);
                            break;
                        case "0":
                            report.Send(ip, "0", Devices.Read().Any(d => d.IP == ip && d.On) ? "Success" : "Fail");
                            break;
                        case "1":
                            Command(report, ip, command, arg2);
                            break;
                        case "3":
                            ReadLog(report, ip, arg2);
                            break;
                        case "7":
                            UpdateFirmware(report, ip, command, arg2);
                            break;
                        default:
                            report.Send(ip, command, "Fail", "unknown mode " + mode);
                            break;
                    }
                }
            }
            return 0;
        }

        private static Device Find(System.Collections.Generic.List<Device> devices, string ip)
        {
            return devices.FirstOrDefault(d => d.IP == ip && d.On);
        }

        // getip: IP|Success|SN|host|MAC|model|version|uptime|mode|ssid|wifipassword|Encryption|
        // cloud|webpassword|channel|power|pingOK
        private static void GetIP(Report report, string ip)
        {
            Device device = Find(Devices.Read(), ip);
            if (device == null)
            {
                report.Send(ip, "Fail", "Connection failed");
                return;
            }
            report.Send(ip, "Success", device["SN"], device["host"], device["MAC"], device["model"], device["version"], device["uptime"],
                device["mode"], device["ssid"], device["wifipassword"], device["Encryption"], device["cloud"], device["webpassword"],
                device["channel"], device["power"], device["internet"] == "1" ? "pingOK" : "pingFail");
        }

        // Values may come encoded by processing_text.Special_character_replace_16.
        private static string Decode(string text)
        {
            return text.Replace("0x1111", ",").Replace("0x2222", " ").Replace("0x3333", ">").Replace("0x4444", "<").Replace("0x5555", "&").Replace("0x6666", "^");
        }

        private static void Command(Report report, string ip, string command, string values)
        {
            string message = Devices.Change(devices =>
            {
                Device device = Find(devices, ip);
                if (device == null)
                {
                    return null;
                }
                string[] parts = values.Split(',');
                switch (command)
                {
                    case "cloud_open":
                        device["cloud"] = "on";
                        return device["cloud"];
                    case "cloud_close":
                        device["cloud"] = "off";
                        return device["cloud"];
                    case "reboot":
                        device["uptime"] = "0 min";
                        return "The system is going down for reboot NOW!";
                    case "reset":
                        // Factory settings: the SSID the Group config "reset" button builds.
                        device["ssid"] = device["host"] + "-" + (device["SN"].Length >= 10 ? device["SN"].Substring(4, 6) : device["SN"]);
                        device["wifipassword"] = "";
                        device["Encryption"] = "none";
                        device["webpassword"] = "admin";
                        device["cloud"] = "off";
                        device["channel"] = "auto";
                        device["power"] = "20";
                        device["uptime"] = "0 min";
                        return "Factory settings restored, restarting";
                    case "FT_info_clean":
                        device["SN"] = "";
                        device["MAC"] = "";
                        device["language"] = "";
                        device["OEM"] = "";
                        device["auth"] = "";
                        return "FT information cleaned";
                    case "check_UI":
                        return device["model"] + " - " + device["host"] + " - LuCI";
                    case "check_StartTime":
                        return DateTime.Now.ToString("HH:mm:ss") + " up " + device["uptime"];
                    case "group_modify":
                        if (parts.Length < 4)
                        {
                            return "!group_modify needs ssid,wifipassword,Encryption,webpassword";
                        }
                        device["ssid"] = Decode(parts[0]);
                        device["wifipassword"] = Decode(parts[1]);
                        device["Encryption"] = Decode(parts[2]);
                        device["webpassword"] = Decode(parts[3]);
                        return device["ssid"] + "," + device["wifipassword"] + "," + device["Encryption"] + "," + device["webpassword"];
                    case "wifi_channel":
                        if (parts.Length < 2)
                        {
                            return "!wifi_channel needs channel,power";
                        }
                        device["channel"] = parts[0];
                        device["power"] = parts[1];
                        return device["channel"] + "," + device["power"];
                    default:
                        return "!unknown command " + command;
                }
            });
            if (message == null)
            {
                report.Send(ip, command, "Fail", "Connection failed");
            }
            else if (message.StartsWith("!"))
            {
                report.Send(ip, command, "Fail", message.Substring(1));
            }
            else
            {
                report.Send(ip, command, "Success", message);
            }
        }

        // Read_log_SFTP <managing IP> <SN>: the device log lands in <SN>.log in the working folder.
        private static void ReadLog(Report report, string ip, string name)
        {
            Device device = Find(Devices.Read(), ip);
            if (device == null)
            {
                report.Send(ip, "Read_log_SFTP", "Fail", "downloadlog...Fail");
                return;
            }
            string[] log = device.Fields.Where(f => f.Key == "log").Select(f => f.Value).ToArray();
            if (log.Length == 0)
            {
                report.Send(ip, "Read_log_SFTP", "Fail", "logread...Fail");
                return;
            }
            File.WriteAllLines(name + ".log", log);
            report.Send(ip, "Read_log_SFTP", "Success", "downloadlog...OK", name);
        }

        // Batch_Update_Firmware_SFTP[_md5] <managing IP> <image>,<start>: uploads the image from
        // the working folder; with <start> 1 the device installs it and restarts.
        private static void UpdateFirmware(Report report, string ip, string command, string imageAndStart)
        {
            string image = imageAndStart.Split(',')[0];
            bool start = imageAndStart.EndsWith(",1");
            if (Find(Devices.Read(), ip) == null)
            {
                report.Send(ip, command, "Fail", "Connection failed");
                return;
            }
            if (!File.Exists(image) || image.Length < 18)
            {
                report.Send(ip, command, "Fail", "Firmware file does not exist");
                return;
            }
            if (command.EndsWith("_md5"))
            {
                string expected = File.Exists(image + ".md5") ? File.ReadAllText(image + ".md5").Trim().Split(' ')[0].ToLower() : "";
                string actual;
                using (MD5 md5 = MD5.Create())
                using (FileStream stream = File.OpenRead(image))
                {
                    actual = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
                }
                if (expected != actual)
                {
                    report.Send(ip, command, "Fail", "md5 check Fail");
                    return;
                }
                report.Send(ip, command, "Success", "md5 check OK");
            }
            report.Send(ip, command, "Success", "Upload firmware...OK");
            if (start)
            {
                Devices.Change(devices =>
                {
                    Device device = Find(devices, ip);
                    device["version"] = image.Substring(10, 8);
                    device["uptime"] = "0 min";
                    return 0;
                });
                report.Send(ip, command, "Success", "Device restart");
            }
        }
    }
}
