/*
 * A dialog for editing the SQL Server connection settings held in a config object. Load copies the
 * stored values into the text boxes, and later edits to those boxes set the changed flag. OK
 * builds a connection string from the fields, opens it and raises QueryTesting; only if Open
 * succeeds and something changed are the values written back and saved. Test runs the same check
 * but only reports the result. The database combo is filled from sp_databases, either on focus
 * after a quick TCP probe of the server or on a double-click of its label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using Bramero.Tools.Messaging;

namespace Bramero.Tools.DataAccess
{
    public class frmSettingsSQL : Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label ServerLabel;
        internal System.Windows.Forms.Label lblDatabase;
        internal System.Windows.Forms.TextBox txtUsername;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnTest;
        internal System.Windows.Forms.ComboBox cmbDatabase;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtTimeout;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtApplicationName;
        internal System.Windows.Forms.TextBox txtServer;
        internal System.Windows.Forms.TextBox txtDatabase;
        internal System.Windows.Forms.ComboBox cmbServers;

        /// <summary>
        /// Raised with an already opened connection and a message string passed by ref. Test
        /// appends the returned text to its success message, while OK discards it. Exceptions
        /// thrown by handlers are swallowed in both cases, so they never fail the check.
        /// </summary>
        public event QueryTestingEventHandler QueryTesting;


        bool mByCode = false;
        /// <summary>
        /// Read into the controls on Load and written back, then saved, by OK when the changed flag
        /// is set.
        /// </summary>
        public Settings.ConfigSettingsDatabase myConfig;

        /// <summary>
        /// The Load handler and the config are both in place before the form can be shown, so
        /// frmSettings_Load always has myConfig to read.
        /// </summary>
        public frmSettingsSQL(ref Settings.ConfigSettingsDatabase rConfigObject)
        {
            Load += frmSettings_Load;
            myConfig = rConfigObject;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The username, password, timeout, application-name and server text boxes all share
        /// txtServer_TextChanged. cmbDatabase has only a GotFocus handler, so choosing a database
        /// on its own does not set the changed flag. cmbServers is hidden, and txtServer sits at
        /// the same spot as the visible server input.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettingsSQL));
            ServerLabel = new Label();
            lblDatabase = new Label();
            txtUsername = new TextBox();
            Label3 = new Label();
            txtPassword = new TextBox();
            Label4 = new Label();
            btnOK = new Button();
            btnTest = new Button();
            cmbServers = new ComboBox();
            cmbDatabase = new ComboBox();
            Label1 = new Label();
            txtTimeout = new TextBox();
            Label5 = new Label();
            txtApplicationName = new TextBox();
            txtServer = new TextBox();
            txtDatabase = new TextBox();

            lblDatabase.DoubleClick += lblDatabase_DoubleClick;
            txtUsername.TextChanged += txtServer_TextChanged;
            txtPassword.TextChanged += txtServer_TextChanged;
            btnOK.Click += btnOK_Click;
            btnTest.Click += btnTest_Click;
            cmbServers.TextChanged += cmbServers_TextChanged;
            cmbServers.Click += cmbServers_Click;
            cmbDatabase.GotFocus += cmbDatabase_GotFocus;
            txtTimeout.TextChanged += txtServer_TextChanged;
            txtApplicationName.TextChanged += txtServer_TextChanged;
            txtServer.TextChanged += txtServer_TextChanged;

            SuspendLayout();
            // 
            // ServerLabel
            // 
            ServerLabel.AutoSize = true;
            ServerLabel.Location = new Point(5, 11);
            ServerLabel.Name = "dd";
            ServerLabel.Size = new Size(40, 13);
            ServerLabel.TabIndex = 0;
            ServerLabel.Text = "Serwer";
            // 
            // lblDatabase
            // 
            lblDatabase.AutoSize = true;
            lblDatabase.Location = new Point(5, 75);
            lblDatabase.Name = "lblDatabase";
            lblDatabase.Size = new Size(69, 13);
            lblDatabase.TabIndex = 0;
            lblDatabase.Text = "Baza danych";
            // 
            // txtUsername
            // 
            txtUsername.Location = new Point(88, 30);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(160, 20);
            txtUsername.TabIndex = 2;
            txtUsername.Text = "sa";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new Point(5, 33);
            Label3.Name = "Label3";
            Label3.Size = new Size(80, 13);
            Label3.TabIndex = 0;
            Label3.Text = "DB Użytkownik";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(88, 51);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(160, 20);
            txtPassword.TabIndex = 3;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new Point(5, 54);
            Label4.Name = "Label4";
            Label4.Size = new Size(54, 13);
            Label4.TabIndex = 0;
            Label4.Text = "DB Hasło";
            // 
            // btnOK
            // 
            btnOK.FlatStyle = FlatStyle.System;
            btnOK.Location = new Point(136, 138);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(112, 24);
            btnOK.TabIndex = 8;
            btnOK.Text = "OK";
            // 
            // btnTest
            // 
            btnTest.FlatStyle = FlatStyle.System;
            btnTest.Location = new Point(8, 138);
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(112, 24);
            btnTest.TabIndex = 7;
            btnTest.Text = "Test";
            // 
            // cmbServers
            // 
            cmbServers.Location = new Point(88, 8);
            cmbServers.Name = "cmbServers";
            cmbServers.Size = new Size(160, 21);
            cmbServers.TabIndex = 0;
            cmbServers.Text = "cmbServer";
            cmbServers.Visible = false;
            // 
            // cmbDatabase
            // 
            cmbDatabase.Location = new Point(88, 72);
            cmbDatabase.Name = "cmbDatabase";
            cmbDatabase.Size = new Size(160, 21);
            cmbDatabase.TabIndex = 4;
            cmbDatabase.Text = "cmbDatabase";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(5, 97);
            Label1.Name = "Label1";
            Label1.Size = new Size(71, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Timeout [sek]";
            // 
            // txtTimeout
            // 
            txtTimeout.Location = new Point(88, 94);
            txtTimeout.Name = "txtTimeout";
            txtTimeout.Size = new Size(160, 20);
            txtTimeout.TabIndex = 5;
            txtTimeout.Text = "60";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new Point(5, 118);
            Label5.Name = "Label5";
            Label5.Size = new Size(59, 13);
            Label5.TabIndex = 7;
            Label5.Text = "Application";
            // 
            // txtApplicationName
            // 
            txtApplicationName.Location = new Point(88, 115);
            txtApplicationName.Name = "txtApplicationName";
            txtApplicationName.Size = new Size(160, 20);
            txtApplicationName.TabIndex = 6;
            // 
            // txtServer
            // 
            txtServer.Location = new Point(88, 8);
            txtServer.Name = "txtServer";
            txtServer.Size = new Size(160, 20);
            txtServer.TabIndex = 1;
            txtServer.Text = "(local)";
            // 
            // txtDatabase
            // 
            txtDatabase.Location = new Point(88, 72);
            txtDatabase.Name = "txtDatabase";
            txtDatabase.Size = new Size(160, 20);
            txtDatabase.TabIndex = 4;
            // 
            // frmSettingsSQL
            // 
            AcceptButton = btnOK;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(258, 169);
            Controls.Add(txtServer);
            Controls.Add(txtApplicationName);
            Controls.Add(Label5);
            Controls.Add(cmbDatabase);
            Controls.Add(cmbServers);
            Controls.Add(btnOK);
            Controls.Add(txtUsername);
            Controls.Add(txtTimeout);
            Controls.Add(txtPassword);
            Controls.Add(ServerLabel);
            Controls.Add(lblDatabase);
            Controls.Add(Label1);
            Controls.Add(Label3);
            Controls.Add(Label4);
            Controls.Add(btnTest);
            Controls.Add(txtDatabase);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSettingsSQL";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Połączenie MSSQL 2000/2005";
            ResumeLayout(false);
            PerformLayout();
        }

        private bool AfterShow = false;

        #region Form Control events
        /// <summary>
        /// Set by any edit to the shared text boxes or the server combo, and read only by
        /// btnOK_Click to decide whether to save.
        /// </summary>
        private bool changed = false;

        /// <summary>
        /// Any exception is swallowed, which leaves the designer defaults (for example "(local)"
        /// and "sa") in the fields.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            try
            {
                mByCode = true;
                txtServer.Text = myConfig.SQLServerName;
                cmbDatabase.Text = myConfig.SQLDatabase;
                txtUsername.Text = myConfig.SQLUsername;
                // The password is stored encoded; it is decoded here for editing and encoded again
                // by SetEncodePasswordSQL in btnOK_Click.
                txtPassword.Text = myConfig.GetDecodePasswordSQL();
                txtTimeout.Text = myConfig.SQLTimeout.ToString();
                txtApplicationName.Text = myConfig.SQLApplicationName;

                ToolTip ttip = new ToolTip();
                ttip.SetToolTip(lblDatabase, "Kliknij 2x by otrzymać listę baz danych w serwerze");
            }
            catch (Exception expErrOcc)
            {

            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {

                // The constant 5L is passed here instead of txtTimeout, so the timeout typed in
                // the form does not affect this check.
                using (SqlConnection Connection = new SqlConnection(ConnectionConfig.PrepareSQLConnectionString(txtServer.Text, txtUsername.Text, txtPassword.Text, cmbDatabase.Text, 5L, txtApplicationName.Text)))
                {

                    // A failing Open jumps to the outer catch, so bad settings are never saved and
                    // the dialog result becomes Cancel.
                    Connection.Open();
                    try
                    {
                        string sMessage = "";
                        // Copying the event to a local first means a handler removed between the
                        // null check and the call cannot cause a null invocation.
                        QueryTestingEventHandler eventLocal = QueryTesting;
                        if (eventLocal != null)
                        {
                            eventLocal(Connection, ref sMessage);
                        }
                    }
                    catch (Exception expErrOcc)
                    {
                    }

                    Connection.Close();
                }

                if (changed)
                {
                    myConfig.SQLServerName = txtServer.Text;
                    myConfig.SQLDatabase = cmbDatabase.Text;
                    myConfig.SQLUsername = this.txtUsername.Text;
                    // Spaces are removed before parsing, so "6 0" saves as 60. Text that is not
                    // numeric throws here, after the three fields above have already been assigned
                    // to myConfig but before Save runs.
                    myConfig.SQLTimeout = long.Parse(this.txtTimeout.Text.Replace(" ", ""));
                    myConfig.SQLApplicationName = txtApplicationName.Text;

                    myConfig.SetEncodePasswordSQL(this.txtPassword.Text);
                    myConfig.Save();
                }

                DialogResult = DialogResult.OK;
            }
            catch (Exception expErrOcc)
            {
                Messages.Error(expErrOcc);

                DialogResult = DialogResult.Cancel;
            }
            // The form is hidden rather than closed in both the success and error paths, with
            // DialogResult already set.
            Hide();
        }

        private void txtServer_TextChanged(object sender, EventArgs e)
        {
            changed = true;
        }

        /// <summary>
        /// The database name belongs to the previous server, so it is cleared whenever the server
        /// text changes.
        /// </summary>
        private void cmbServers_TextChanged(object sender, EventArgs e)
        {
            cmbDatabase.Text = "";
            changed = true;
        }

        /// <summary>
        /// Errors from building or opening the connection are shown through Messages.Error. Handler
        /// errors are swallowed, so the "ok" message still appears after a handler fails.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string sMessage = "";
            try
            {
                string ConnectionString = ConnectionConfig.PrepareSQLConnectionString(txtServer.Text, txtUsername.Text, txtPassword.Text, cmbDatabase.Text, 5L, txtApplicationName.Text);
                SqlConnection Connection = new SqlConnection(ConnectionString);
                Connection.Open();
                try
                {
                    QueryTestingEventHandler eventLocal = QueryTesting;
                    if (eventLocal != null)
                    {
                        eventLocal(Connection, ref sMessage);
                    }
                }
                catch (Exception expErrOcc)
                {

                }

                Connection.Close();

                Connection.Dispose();
                Messages.Message("Połaczenie ok." + sMessage, Messages.eMessageType.emtInformation);
            }
            catch (Exception expErrOcc)
            {
                Messages.Error(expErrOcc);
            }
        }
        #endregion

        #region Form Control events2


        /// <summary>
        /// The server list is enumerated only on the first click, while the combo is still empty.
        /// </summary>
        private void cmbServers_Click(object sender, EventArgs e)
        {
            if (cmbServers.Items.Count == 0)
            {
                cmbServers_GotFocus(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// The typed text is saved and restored around the repopulation. An empty server array
        /// gives a bound of -1, so the loop adds nothing. Any exception, including a checked short
        /// overflow, is ignored.
        /// </summary>
        private void cmbServers_GotFocus(object sender, EventArgs e)
        {
            try
            {
                string sItem = cmbServers.Text;
                Cursor.Current = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the blocking enumeration starts.
                Application.DoEvents();

                SqlServerList myServer = new SqlServerList();

                string[] Servers = SqlServerList.Servers();
                cmbServers.Items.Clear();
                short servers_ItemCount = checked((short)(Servers.Length - 1));
                short i = 0;
                while (i <= servers_ItemCount)
                {
                    cmbServers.Items.Add(Servers[i]);
                    i = checked((short)unchecked(i + 1));
                }
                cmbServers.Text = sItem;
            }
            catch (Exception expErrOcc)
            {

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// The 500 ms TCP probe runs first, so an unreachable host is skipped quickly instead of
        /// waiting for the connection attempt to time out.
        /// </summary>
        private void cmbDatabase_GotFocus(object sender, EventArgs e)
        {
            string sMessage = "";
            try
            {
                string sItem = cmbDatabase.Text;
                if (TestForServer(txtServer.Text))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();

                    // DataSource is cleared first because Items cannot be modified while the combo
                    // is data-bound.
                    cmbDatabase.DataSource = null;
                    cmbDatabase.Items.Clear();

                    // An empty database name is passed so that listing the databases does not
                    // depend on the one currently typed.
                    string ConectionString = ConnectionConfig.PrepareSQLConnectionString(txtServer.Text, this.txtUsername.Text, this.txtPassword.Text, "", 5L, txtApplicationName.Text);

                    SqlConnection Connection = new SqlConnection(ConectionString);
                    Connection.Open();

                    sMessage = "EXEC [master]..sp_databases";

                    DataSet Databases = new DataSet();
                    // FillDataset receives the connection string rather than Connection, so the
                    // query runs on its own connection. The Connection above is only opened and
                    // closed.
                    SqlHelper.FillDataset(ConectionString, CommandType.Text, sMessage, Databases, new string[] { "Databases" });

                    cmbDatabase.DataSource = Databases.Tables["Databases"];
                    cmbDatabase.DisplayMember = Databases.Tables["Databases"].Columns[0].ColumnName;
                    // The name that was typed is put back, since binding replaces the combo's
                    // text.
                    cmbDatabase.Text = sItem;

                    Connection.Close();
                    Connection.Dispose();
                }
            }
            catch (Exception expErrOcc)
            {
                // On error, focus moves from the combo whose GotFocus raised it to the password
                // box.
                this.ActiveControl = null;
                Messages.Error(expErrOcc);
                this.ActiveControl = null;
                txtPassword.Focus();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists the databases like cmbDatabase_GotFocus but without the TCP probe, and also shows
        /// the names in a message box.
        /// </summary>
        private void lblDatabase_DoubleClick(object sender, EventArgs e)
        {
            string sDatabases = "";
            string sMessage = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                var ConectionString = ConnectionConfig.PrepareSQLConnectionString(txtServer.Text, this.txtUsername.Text, this.txtPassword.Text, "", 5L, txtApplicationName.Text);

                using (SqlConnection Connection = new SqlConnection(ConectionString))
                {
                    Connection.Open();

                    sMessage = "EXEC [master]..sp_databases";
                    DataSet Databases = new DataSet();
                    SqlHelper.FillDataset(ConectionString, CommandType.Text, sMessage, Databases, new string[] { "Databases" });

                    cmbDatabase.DataSource = Databases.Tables["Databases"];
                    cmbDatabase.DisplayMember = Databases.Tables["Databases"].Columns[0].ColumnName;

                    foreach (DataRow myRow in Databases.Tables[0].Rows)
                    {
                        // Rows "master" and "model" give "master\r\nmodel\r\n".
                        sDatabases = sDatabases + myRow[0] + "\r\n";
                    }

                    Messages.Message("Connection OK.\r\n\r\n" + sDatabases, Messages.eMessageType.emtInformation);


                    Connection.Close();
                }


            }
            catch (Exception expErrOcc)
            {
                Messages.Error(expErrOcc);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens an IPv4 TCP socket to the host on the given port, which defaults to 1433, and
        /// waits at most 500 ms for the connection.
        /// </summary>
        bool TestForServer(string address, int port = 1433)
        {
            int timeOut = 500;
            bool result = false;
            using (var socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                // True only when the socket connected within 500 ms; a refused attempt completes
                // at once unconnected. A false result skips the database list refresh.
                result = socket.BeginConnect(address, port, null, null).AsyncWaitHandle.WaitOne(timeOut, true) && socket.Connected;
                // Closing the socket also abandons a connect attempt that is still pending when
                // the wait times out.
                socket.Close();
            }
            return result;
        }

        /// <summary>
        /// Handlers get the open connection typed as object and may write text into Message for the
        /// caller to show.
        /// </summary>
        public delegate void QueryTestingEventHandler(object Connection, ref string Message);
    }
}
