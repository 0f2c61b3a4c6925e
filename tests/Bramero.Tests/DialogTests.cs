/*
 * Drives the connection dialogs through WinFormsScript.Run, which starts a dialog with its first
 * delegate and runs each later step against the open form. It returns a string, named vBoxes here,
 * that the tests search for expected texts. The SQL tests point the dialog at a TdsServer and
 * check the fields, the logins and batches the server saw, and the settings saved under AppPath.
 * The Oracle test checks that failures are reported and that nothing is saved.
 */
using System.IO;
using System.Windows.Forms;
using Bramero.Tools.DataAccess;
using Bramero.Tools.Settings;
using Xunit;

namespace Bramero.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection("WinForms")]
    public class DialogTests
    {
        private static Control Find(Form vForm, string vName)
        {
            // Searches child controls recursively and takes the first match; it throws when none
            // is found.
            return vForm.Controls.Find(vName, true)[0];
        }

        [Fact]
        public void SqlDialogShowsTestsListsAndSavesTheSettings()
        {
            // The two names come back as the database list that the later assert expects.
            using (TdsServer vServer = new TdsServer("master", "Vision"))
            {
                // A new folder per test keeps saved settings from leaking between tests.
                ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("sql") { AppPath = Tools.NewFolder() };
                vConfig.SQLServerName = vServer.Server;
                vConfig.SQLDatabase = "Vision";
                vConfig.SQLUsername = "sa";
                // Stored encoded; the dialog shows it decoded, as the first assert checks.
                vConfig.SetEncodePasswordSQL("secret");
                ConnectionConfig vConnection = new ConnectionConfig(ref vConfig);
                string vShown = null;
                DialogResult vResult = DialogResult.None;

                // The steps read the four fields, click Test, and call the private double-click
                // handler by reflection to list the databases. They then change three fields, test
                // again and press OK.
                string vBoxes = WinFormsScript.Run(() => vResult = vConnection.ShowDialogSQL(),
                    f => vShown = Find(f, "txtServer").Text + "|" + Find(f, "cmbDatabase").Text + "|" + Find(f, "txtUsername").Text + "|" + Find(f, "txtPassword").Text,
                    f => ((Button)Find(f, "btnTest")).PerformClick(),
                    f => f.GetType().GetMethod("lblDatabase_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(f, new object[] { null, null }),
                    f =>
                    {
                        Find(f, "cmbDatabase").Text = "Archive";
                        Find(f, "txtUsername").Text = "vision";
                        // These edits are what the reload below expects, with the text "45" saved
                        // as the number 45.
                        Find(f, "txtTimeout").Text = "45";
                        ((Button)Find(f, "btnTest")).PerformClick();
                    },
                    f => ((Button)Find(f, "btnOK")).PerformClick());

                Assert.Equal(vServer.Server + "|Vision|sa|secret", vShown);
                Assert.Equal(DialogResult.OK, vResult);
                // The test connection, the list of databases (its check and SqlHelper.FillDataset) and OK log
                // in with what the dialog shows.
                Assert.Equal(new[] { "sa@Vision", "sa@", "sa@", "vision@Archive" }, vServer.Logins.GetRange(0, 4).ToArray());
                // The database list is read through sp_databases on master.
                Assert.Contains("EXEC [master]..sp_databases", vServer.Batches);
                Assert.Contains("Połaczenie ok.", vBoxes);
                Assert.Contains("Connection OK.\r\n\r\nmaster\r\nVision\r\n", vBoxes);

                // A fresh object loads from the same folder, so the asserts see what OK wrote, not
                // in-memory values.
                ConfigSettingsDatabase vSaved = new ConfigSettingsDatabase("sql") { AppPath = vConfig.AppPath };
                vSaved.Load();
                Assert.Equal("Archive", vSaved.SQLDatabase);
                Assert.Equal("vision", vSaved.SQLUsername);
                Assert.Equal(45L, vSaved.SQLTimeout);
                Assert.Equal("secret", vSaved.GetDecodePasswordSQL());
            }
        }

        [Fact]
        public void SqlDialogIsDisposedOnceItCloses()
        {
            ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("sql") { AppPath = Tools.NewFolder() };
            Form vForm = null;
            // Closing the form from the script is enough to leave it disposed.
            WinFormsScript.Run(() => ConnectionConfig.ShowSQLConnectionConfig(ref vConfig), f => (vForm = f).Close());
            Assert.True(vForm.IsDisposed);
        }

        [Fact]
        public void SqlDialogListsNoDatabasesWhenNothingListens()
        {
            ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("sql") { AppPath = Tools.NewFolder() };
            vConfig.SQLServerName = "127.0.0.1";
            // Nothing listens on 127.0.0.1:1433, the port that the dialog's probe tries.
            string vBoxes = WinFormsScript.Run(() => ConnectionConfig.ShowSQLConnectionConfig(ref vConfig),
                f => Find(f, "cmbDatabase").Focus(),
                f => f.Close());
            // An empty string means the dialog showed no text at all.
            Assert.Equal("", vBoxes);
        }

        [Fact]
        public void OracleDialogShowsTheFailureAndSavesNothing()
        {
            ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("ora") { AppPath = Tools.NewFolder() };
            vConfig.OracleServer = "127.0.0.1";
            vConfig.OracleSID = "ORCL";
            vConfig.OracleUserName = "scott";
            vConfig.SetEncodePasswordOracle("tiger");
            Button vWizard = new Button();
            // Passed by ref; this wiring makes the button's click open the Oracle dialog, as Run
            // relies on.
            vConfig.SetButtonOracleWizard(ref vWizard);
            string vShown = null;
            Form vForm = null;

            // The steps read five fields, click Test, then set another SID and press OK.
            string vBoxes = WinFormsScript.Run(() => vWizard.PerformClick(),
                f => vShown = Find(vForm = f, "txtServer").Text + "|" + Find(f, "txtPort").Text + "|" + Find(f, "txtSID").Text + "|" + Find(f, "txtUsername").Text + "|" + Find(f, "txtPassword").Text,
                f => ((Button)Find(f, "btnTest")).PerformClick(),
                f => { Find(f, "txtSID").Text = "XE"; ((Button)Find(f, "btnOK")).PerformClick(); });

            // Mono's Oracle client pool throws from its finalizer at exit once a connection failed.
            System.GC.SuppressFinalize(typeof(System.Data.OracleClient.OracleConnection)
                .GetField("pools", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null));
            // The port was never set, so 1521 is the dialog's own default.
            Assert.Equal("127.0.0.1|1521|ORCL|scott|tiger", vShown);
            // No Oracle client exists here: both actions show the error in a message box.
            Assert.Equal(2, vBoxes.Split('\n').Length);
            Assert.Contains("OracleConnection", Messaging_Log());
            // OK after a failed connection writes no file.
            Assert.False(File.Exists(Path.Combine(vConfig.AppPath, "ora.cfg")));
            // The XE typed in the dialog is not copied back into the settings.
            Assert.Equal("ORCL", vConfig.OracleSID);
            Assert.True(vForm.IsDisposed);
        }

        private static string Messaging_Log()
        {
            // Backslashes become slashes so the log path also resolves on this file system.
            return File.ReadAllText(Bramero.Tools.Messaging.Messages.GetLogPath().Replace('\\', '/'));
        }
    }
}
