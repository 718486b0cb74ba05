/*
 * Serves stubs/updates over HTTP from an HttpListener on a free loopback port, on a background
 * thread, and calls DownloadingFirmware's static methods against that URL. A special path sends a
 * cut response, and a missing file gets a 404, so the failure paths can be tested. Each test has
 * its own temporary folder, which Dispose deletes after closing the listener. ACzip.exe is also
 * run as a separate process to extract an archive into that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ACtool.Tests
{
    /// <summary>
    /// The downloads against stubs/updates, served by the test on a loopback port the way the
    /// vendor's server is reached, and the install step through ACzip.
    /// </summary>
    public class DownloadTests : IDisposable
    {
        private readonly HttpListener server = new HttpListener();
        private readonly string updates;
        private readonly string url;
        /// <summary>
        /// A fresh GUID in the name gives every test instance its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "actool-dl-" + Guid.NewGuid().ToString("N"));

        public DownloadTests()
        {
            // Walks up from the build output to the folder holding stubs, as DeviceTests does.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            updates = Path.Combine(root, "stubs", "updates");
            Directory.CreateDirectory(dir);
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            url = "http://127.0.0.1:" + port + "/";
            server.Prefixes.Add(url);
            server.Start();
            // A background thread, so it does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // Files from stubs/updates; "/broken" announces more bytes than it sends.
        private void Serve()
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                // Close in Dispose makes GetContext throw, which ends the thread.
                try { context = server.GetContext(); } catch (Exception) { return; }
                // The URL path maps below updates; for example, /quanelor/firmware/version reads
                // updates/quanelor/firmware/version.
                string file = Path.Combine(updates, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (context.Request.Url.AbsolutePath == "/broken")
                {
                    // Announces 100000 bytes, sends 10, then aborts, so the client sees a download
                    // cut short.
                    context.Response.ContentLength64 = 100000;
                    context.Response.OutputStream.Write(new byte[10], 0, 10);
                    context.Response.Abort();
                    continue;
                }
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    continue;
                }
                byte[] data = File.ReadAllBytes(file);
                context.Response.ContentLength64 = data.Length;
                // A HEAD request gets the length but no body.
                if (context.Request.HttpMethod != "HEAD")
                {
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread through Ui.Run with a fresh bar and label, returning
        /// DownloadFile's result and passing out the bar's final value.
        /// </summary>
        private bool Download(string path, string file, out int progress)
        {
            bool done = false;
            int shown = 0;
            Ui.Run(() =>
            {
                ProgressBar bar = new ProgressBar();
                Label label = new Label();
                done = DownloadingFirmware.DownloadFile(url + path, file, bar, label);
                shown = bar.Value;
            });
            progress = shown;
            return done;
        }

        // The latest version, then the image and its .md5, whole.
        [Fact]
        public void Firmware_version_and_image_download_whole()
        {
            string latest = DownloadingFirmware.GetURlHTML(url + "quanelor/firmware/version");
            Assert.Equal("B1805A01", latest);
            string image = "quanelor/firmware/w312-v1r3-" + latest + "-upgrade.img";
            Assert.True(DownloadingFirmware.checkUrlFileExist(url + image));
            int progress;
            Assert.True(Download(image, Path.Combine(dir, "fw.img"), out progress));
            // The bar ends at 100 for a whole download.
            Assert.Equal(100, progress);
            Assert.Equal(File.ReadAllBytes(Path.Combine(updates, image)), File.ReadAllBytes(Path.Combine(dir, "fw.img")));
        }

        // The help file, and the failures the downloads rest on: missing page, missing file,
        // cut download.
        [Fact]
        public void Help_file_downloads_and_failures_leave_nothing()
        {
            int progress;
            Assert.True(Download("QuaneLor_Tool_help_en.pdf", Path.Combine(dir, "help.pdf"), out progress));
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(dir, "help.pdf")));

            // A missing page comes back as an empty string.
            Assert.Equal("", DownloadingFirmware.GetURlHTML(url + "nothing/version"));
            Assert.False(DownloadingFirmware.checkUrlFileExist(url + "nothing.zip"));
            Assert.False(Download("nothing.pdf", Path.Combine(dir, "missing.pdf"), out progress));
            Assert.False(Download("broken", Path.Combine(dir, "broken.pdf"), out progress));
            // Failed downloads leave no file behind; only the help file remains.
            Assert.Equal(new[] { "help.pdf" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
        }

        // ACzip extracts the tool archive into the folder, replacing files.
        [Fact]
        public void ACzip_extracts_the_tool_archive()
        {
            File.WriteAllText(Path.Combine(dir, "update-placeholder.txt"), "old");
            // Arguments: UPZip, then the archive, then the target folder.
            Process zip = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACzip.exe"), "UPZip " + Path.Combine(updates, "quanelor", "V1.0.1", "quanelor_V1.0.1.zip") + " " + dir) { UseShellExecute = false });
            Assert.True(zip.WaitForExit(30000));
            Assert.Equal(0, zip.ExitCode);
            // The archive's file replaced the old one written above.
            Assert.StartsWith("Placeholder content of the tool update archive", File.ReadAllText(Path.Combine(dir, "update-placeholder.txt")));
        }

        public void Dispose()
        {
            server.Close();
            Directory.Delete(dir, true);
        }
    }
}
