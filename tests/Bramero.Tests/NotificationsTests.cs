using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bramero.Tools.Notifications;
using Xunit;

namespace Bramero.Tests
{
    public class NotificationsTests
    {
        /// <summary>Debian's aiosmtpd on a free port of 127.0.0.1; it prints each message it takes.</summary>
        private sealed class SmtpServer : IDisposable
        {
            public readonly int Port;
            private readonly Process mProcess;
            private readonly StringBuilder mOutput = new StringBuilder();

            public SmtpServer()
            {
                // SmtpClient(host) takes the default port: once System.Web is loaded, Mono reads the
                // mail settings of the web configuration, not of the test's own.
                Port = 25;
                // -u turns off Python's output buffering, so each line reaches the handler as soon
                // as it is printed.
                mProcess = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + Port)
                { UseShellExecute = false, RedirectStandardOutput = true });
                // Runs on a background thread; the lock is shared with WaitFor.
                mProcess.OutputDataReceived += (s, e) => { lock (mOutput) mOutput.AppendLine(e.Data); };
                mProcess.BeginOutputReadLine();
                // Tries to connect up to 600 times, 100 ms apart, about a minute. The constructor
                // returns once a connection works, or when the tries run out.
                for (int i = 0; i < 600; i++)
                {
                    try { new TcpClient("127.0.0.1", Port).Close(); return; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
            }

            public string WaitFor(string vText)
            {
                // Polls up to 100 times at 100 ms and returns all output as soon as the text
                // appears, or whatever there is after about ten seconds.
                for (int i = 0; i < 100; i++)
                {
                    lock (mOutput)
                        if (mOutput.ToString().Contains(vText))
                            return mOutput.ToString();
                    Thread.Sleep(100);
                }
                lock (mOutput)
                    return mOutput.ToString();
            }

            public void Dispose()
            {
                mProcess.Kill();
                mProcess.WaitForExit();
            }
        }

        [Fact]
        public void SendByNETDeliversBodyBesideAttachment()
        {
            using (SmtpServer vServer = new SmtpServer())
            {
                AttachmentsItem vFile = new AttachmentsItem { Name = "raport.txt", Stream = new MemoryStream(Encoding.ASCII.GetBytes("attached content")) };
                // Empty user and password; the attachment is read from memory.
                eMail.SendByNET("127.0.0.1", "", "", "to@example.com", "Net subject", "<b>net body</b>", "from@example.com",
                    AttArray: new[] { vFile });
                string vReceived = vServer.WaitFor("raport.txt");
                Assert.Contains("Subject: Net subject", vReceived);
                // The body is a part of its own, not the preamble before the first boundary.
                Assert.Matches(@"\n--\S+\r?\ncontent-type: text/html", vReceived);
                Assert.Contains("filename=raport.txt", vReceived);
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("attached content")), vReceived);
            }
        }

        [Fact]
        public void SendByJmailReachesTheServerThroughTheStandIn()
        {
            // Using the type loads its assembly before the send.
            typeof(JMail.Message).ToString();
            using (SmtpServer vServer = new SmtpServer())
            {
                string vAttach = Path.Combine(Tools.NewFolder(), "jmail.txt");
                // Host and port go in one string. Recipients are separated by semicolons, with a
                // trailing one, and the To header is expected to be comma-joined.
                eMail.SendByJmail("127.0.0.1:" + vServer.Port, "", "", "a@example.com;b@example.com;", "cc@example.com", "Jmail subject",
                    "jmail body", "from@example.com", Attach: Encoding.ASCII.GetBytes("jmail attachment"), AttachName: vAttach);
                string vReceived = vServer.WaitFor("jmail.txt");
                Assert.Contains("Subject: Jmail subject", vReceived);
                Assert.Contains("To: a@example.com, b@example.com", vReceived);
                Assert.Contains("Cc: cc@example.com", vReceived);
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("jmail body")), vReceived);
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("jmail attachment")), vReceived);
                // The file named by AttachName no longer exists after the send.
                Assert.False(File.Exists(vAttach));
            }
        }

        [Fact]
        public void SendSMSByGammuWritesGammusAnswerToSmsTxt()
        {
            // gammu.exe and gammurc are written beside the clsSMS assembly.
            string vFolder = Path.GetDirectoryName(typeof(clsSMS).Assembly.Location);
            string vPhone = Tools.NewFolder();
            // A dummy phone model whose device folder is new.
            File.WriteAllText(Path.Combine(vFolder, "gammurc"), "[gammu]\nmodel = dummy\nconnection = none\ndevice = " + vPhone + "\n");
            string vGammu = Path.Combine(vFolder, "gammu.exe");
            // The script runs the system gammu with the gammurc beside it and passes every
            // argument on.
            File.WriteAllText(vGammu, "#!/bin/sh\nexec /usr/bin/gammu -c \"$(dirname \"$0\")/gammurc\" \"$@\"\n");
            Process.Start("chmod", "+x " + vGammu).WaitForExit();
            // Removing sms.txt first means the assert reads only this run's answer.
            File.Delete(Path.Combine(vFolder, "sms.txt"));

            clsSMS.SendSMSByGammu("+48600100200", "Test SMS");

            Assert.Matches(@"Sending SMS 1/1\.*OK, message reference=", File.ReadAllText(Path.Combine(vFolder, "sms.txt")));
        }
    }
}
