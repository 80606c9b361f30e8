using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace PBIntelligentUpdater.Tests
{
    /// <summary>
    /// Publishing to an ftp:// location, through a local FTP server (Debian's python3-pyftpdlib) on 127.0.0.1.
    /// </summary>
    public class FtpTests
    {
        static void RunWithFtpServer(string password, Action<Publisher, int, string> run)
        {
            using (Publisher publisher = new Publisher())
            {
                string root = publisher.Folder + "ftproot/";
                Directory.CreateDirectory(root);
                // Port 0 makes the OS choose a free port; the listener is stopped at once so the
                // server can bind it.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                    "-m pyftpdlib -i 127.0.0.1 -p " + port + " -d \"" + root + "\" -u pbiu -P secret -w") { UseShellExecute = false }))
                {
                    try
                    {
                        // Up to 50 failed connects 200 ms apart, about 10 s. On the next failure
                        // the filter is false and the SocketException ends the test.
                        for (int i = 0; ; i++)
                        {
                            try { using (new TcpClient("127.0.0.1", port)) break; }
                            catch (SocketException) when (i < 50) { Thread.Sleep(200); }
                        }
                        string site = "<PublishFtpSite><Port>" + port + "</Port><Anonymous>false</Anonymous><UserName>pbiu</UserName>" +
                                      "<Password>" + password + "</Password></PublishFtpSite>";
                        // The site block goes in as Settings' extra text inside <Publish>.
                        run(publisher, publisher.Run(publisher.Settings("ftp://127.0.0.1/pub/", site)), root);
                    }
                    finally
                    {
                        server.Kill();
                        server.WaitForExit();
                    }
                }
            }
        }

        [Fact]
        public void UploadsThePublishedApplication()
        {
            RunWithFtpServer("secret", (publisher, exitCode, root) =>
            {
                Assert.Equal("", publisher.Error);
                Assert.Equal(0, exitCode);
                // The uploaded pub/ must list the same files as the locally published folder.
                Assert.Equal(PublishTests.Tree(publisher.App + "published/"), PublishTests.Tree(root + "pub/"));
            });
        }

        [Fact]
        public void AWrongPasswordEndsInTheLoginError()
        {
            RunWithFtpServer("wrong", (publisher, exitCode, root) =>
            {
                Assert.Equal(1, exitCode);
                // 530 is the FTP reply for a failed login; nothing may have been created on the
                // server.
                Assert.Contains("530", publisher.Error);
                Assert.False(Directory.Exists(root + "pub"));
            });
        }
    }
}
