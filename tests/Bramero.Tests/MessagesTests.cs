/*
 * Checks the static Messages logger from start to end. It points the log at a fresh folder and
 * writes timestamped entries. It checks that an oversized entry moves the whole log into a
 * LogArchive subfolder, and that errors reach a WinForms box while still being logged. Every
 * setting is static, so the finally block puts them back.
 */
using System;
using System.IO;
using Bramero.Tools.Messaging;
using Xunit;

namespace Bramero.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because they share the
    /// static Messages settings.
    /// </summary>
    [Collection("WinForms")]
    public class MessagesTests
    {
        [Fact]
        public void LogWritesArchivesReadsTailAndLogsErrors()
        {
            string vFolder = Tools.NewFolder();
            Messages.MyAssembly = null;
            Messages.LogPath = vFolder;
            Messages.LogName = "app";
            string vLog = Path.Combine(vFolder, "app.log");
            try
            {
                Messages.ToLog("first");
                Messages.ToLog("second");
                // Each entry is "#yyyy-MM-dd HH:mm:ss.fff# text" on its own line, and the anchors
                // at both ends prove the file holds exactly the two entries.
                Assert.Matches(@"^#\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}# first\r?\n#.*# second\r?\n$", File.ReadAllText(vLog));
                // A one-line tail still ends with CRLF.
                Assert.EndsWith("# second\r\n", Messages.GetTail(1));

                Messages.ToLog(new string('x', 1048576));
                // The live log is empty and the one archive is larger than 1048576 bytes, so the
                // big entry was written first and the file was archived after it.
                Assert.Equal(0, new FileInfo(vLog).Length);
                string[] vArchived = Directory.GetFiles(Path.Combine(vFolder, "LogArchive"), "app_*.log");
                Assert.Single(vArchived);
                Assert.True(new FileInfo(vArchived[0]).Length > 1048576);

                // WinFormsScript.Run hands back the text of the box shown, so the message can be
                // matched.
                string vBox = WinFormsScript.Run(() => Messages.Error(new InvalidOperationException("broken step")));
                Assert.Contains("broken step", vBox);
                Assert.Contains("Error: broken step", File.ReadAllText(vLog));

                // An e-mail copy that cannot be written is logged, and the error still reaches the user.
                Messages.EmailError = true;
                Messages.EmailPath = Path.Combine(vFolder, "missing");
                Assert.Contains("mail step", WinFormsScript.Run(() => Messages.Error(new InvalidOperationException("mail step"))));
                Assert.Contains("Error: mail step", File.ReadAllText(vLog));
            }
            finally
            {
                // Resetting the paths stops later tests from writing into this temporary folder.
                Messages.LogPath = "";
                Messages.LogName = "";
                Messages.EmailError = false;
                Messages.EmailPath = "";
            }
        }
    }
}
