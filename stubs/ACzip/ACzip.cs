// Stand-in for ACzip.exe, the helper that installs a tool update. Arguments:
// UPZip <zip file> <folder> --r:<program>. It waits until the tool has exited, extracts the
// archive into the folder with SharpZipLib, replacing files, then starts the program there.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace ACtool.Stubs
{
    static class ACzip
    {
        static int Main(string[] args)
        {
            if (args.Length < 3 || args[0] != "UPZip")
            {
                Console.Error.WriteLine("usage: ACzip UPZip <zip file> <folder> [--r:<program>]");
                return 1;
            }
            string program = args.Length > 3 && args[3].StartsWith("--r:") ? args[3].Substring(4) : "";
            // The tool starts this helper as it exits; a second copy of it would refuse to start.
            for (int i = 0; i < 300 && program != "" && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(program)).Length > 0; i++)
            {
                Thread.Sleep(100);
            }
            new FastZip().ExtractZip(args[1], args[2], FastZip.Overwrite.Always, null, null, null, true);
            if (program != "")
            {
                Process.Start(new ProcessStartInfo(Path.Combine(args[2], program)) { WorkingDirectory = args[2], UseShellExecute = false });
            }
            return 0;
        }
    }
}
