// Stand-in devices for the helper stand-ins: the access points that ACtool's helpers reach are
// devices, and here they are sections of one data file, ACdevices.ini, beside the helpers.
// Each section is a device address (127.0.0.2, 127.0.0.3, ...), with whether it is on, whether
// it reaches the internet, the fields that getip reports, its log lines and its traffic counters.
// Commands change the file, so the next read shows what they set. Several helpers may run at
// once: each change is made under a lock file, so none loses another's change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ACtool.Stubs
{
    public class Device
    {
        public string IP;
        public List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();

        public string this[string key]
        {
            get
            {
                foreach (KeyValuePair<string, string> field in Fields)
                {
                    if (field.Key == key) return field.Value;
                }
                return "";
            }
            set
            {
                int index = Fields.FindIndex(f => f.Key == key);
                if (index < 0) Fields.Add(new KeyValuePair<string, string>(key, value));
                else Fields[index] = new KeyValuePair<string, string>(key, value);
            }
        }

        /// <summary>On, and so reachable over SSH.</summary>
        public bool On { get { return this["on"] == "1"; } }
    }

    public static class Devices
    {
        public static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACdevices.ini");
        private static readonly string LockName = FileName + ".lock";

        public static List<Device> Read()
        {
            return Change(devices => devices, false);
        }

        /// <summary>Reads the devices, lets the change run on them and writes them back.</summary>
        public static T Change<T>(Func<List<Device>, T> change, bool write = true)
        {
            using (Lock())
            {
                List<Device> devices = Parse(File.ReadAllLines(FileName, Encoding.UTF8));
                T result = change(devices);
                if (write)
                {
                    List<string> lines = new List<string>();
                    foreach (Device device in devices)
                    {
                        lines.Add("[" + device.IP + "]");
                        lines.AddRange(device.Fields.Select(f => f.Key + "=" + f.Value));
                        lines.Add("");
                    }
                    File.WriteAllLines(FileName + ".new", lines, new UTF8Encoding(false));
                    File.Copy(FileName + ".new", FileName, true);
                    File.Delete(FileName + ".new");
                }
                return result;
            }
        }

        private static List<Device> Parse(string[] lines)
        {
            List<Device> devices = new List<Device>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    devices.Add(new Device { IP = line.Substring(1, line.Length - 2) });
                }
                else if (line.Contains("=") && !line.StartsWith(";") && devices.Count > 0)
                {
                    devices[devices.Count - 1].Fields.Add(new KeyValuePair<string, string>(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1)));
                }
            }
            return devices;
        }

        // A lock file made with CreateNew, which only one process can make at a time; one left
        // behind by a helper that was killed is taken over after ten seconds.
        private static IDisposable Lock()
        {
            while (true)
            {
                try
                {
                    FileStream stream = new FileStream(LockName, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                    return stream;
                }
                catch (IOException)
                {
                    try
                    {
                        if (File.Exists(LockName) && DateTime.UtcNow - File.GetLastWriteTimeUtc(LockName) > TimeSpan.FromSeconds(10))
                        {
                            File.Delete(LockName);
                        }
                    }
                    catch (IOException)
                    {
                    }
                    Thread.Sleep(20);
                }
            }
        }
    }

    /// <summary>
    /// The connection back to the tool's listener on 127.0.0.1: records in UTF-8, each followed by
    /// ",,,,", ended with a reset so that the tool's Receive throws and it ends the batch.
    /// </summary>
    public class Report : IDisposable
    {
        private readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        public Report(string port)
        {
            socket.Connect(IPAddress.Loopback, int.Parse(port));
        }

        public void Send(params string[] fields)
        {
            socket.Send(Encoding.UTF8.GetBytes(string.Join("|", fields) + ",,,,"));
            Thread.Sleep(50);
        }

        public void Dispose()
        {
            socket.LingerState = new LingerOption(true, 0);
            socket.Close();
        }
    }
}
