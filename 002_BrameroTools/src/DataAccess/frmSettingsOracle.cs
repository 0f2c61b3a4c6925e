/*
 * Dialog for editing the Oracle connection fields of a shared ConfigSettingsDatabase object. On
 * load it copies server, port, SID, user and decoded password into the text boxes. Test and OK
 * both build a connection string from the boxes, open a connection and hand it to any QueryTesting
 * subscriber. OK also writes the fields back and saves, but only when the changed flag is set.
 * Either way it then sets DialogResult and hides the form rather than closing it.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace Bramero.Tools.DataAccess
{
    /// <summary>
    /// ORACLE database connection settings window.
    /// </summary>
    public partial class frmSettingsOracle
    {
        /// <summary>
        /// Database connection settings.
        /// </summary>
        public Bramero.Tools.Settings.ConfigSettingsDatabase myConfig;

        /// <summary>
        /// Event raised in order to test an Connection
        /// </summary>
        public delegate void QueryTestingEventHandler(object Connection, ref string Message);
        /// <summary>
        /// The event raised in order to test an Connection
        /// </summary>
        public event QueryTestingEventHandler QueryTesting;

        /// <summary>
        /// Set by the TextChanged handler wired to the server, SID, user and password boxes;
        /// txtPort has no such handler.
        /// </summary>
        private bool changed = false;

        /// <summary>
        /// Standard Windows.Form constructor.
        /// </summary>
        public frmSettingsOracle(ref Bramero.Tools.Settings.ConfigSettingsDatabase rConfigObject)
        {
            // Subscribed before InitializeComponent, so the boxes exist by the time Load fills
            // them.
            Load += new System.EventHandler(frmSettings_Load);

            this.changed = false;

            this.myConfig = rConfigObject;

            InitializeComponent();
        }

        private void frmSettings_Load(object sender, System.EventArgs e)
        {
            // Any failure while loading, such as password decoding, is swallowed and leaves the
            // remaining boxes as they were.
            try
            {
                // Assigning Text raises TextChanged on the watched boxes, so a non-empty loaded
                // value can already set changed to true.
                this.txtServer.Text = this.myConfig.OracleServer;
                this.txtPort.Text = Conversions.ToString(this.myConfig.OraclePort);
                this.txtSID.Text = this.myConfig.OracleSID;
                this.txtUsername.Text = this.myConfig.OracleUserName;
                this.txtPassword.Text = this.myConfig.GetDecodePasswordOracle();
            }
            catch (Exception)
            {
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A non-numeric port such as "abc" makes ToInteger throw; the outer catch then
                // reports it and returns Cancel.
                System.Data.OracleClient.OracleConnection Conn = new System.Data.OracleClient.OracleConnection(
                    ConnectionConfig.PrepareOracleConnectionString(this.txtServer.Text, this.txtUsername.Text, 
                          this.txtPassword.Text, this.txtSID.Text, 15, Conversions.ToInteger(this.txtPort.Text)));
                
                // If Open fails, nothing is saved and the dialog result is Cancel.
                Conn.Open();
                
                // Subscriber failures are ignored, so a failing test query does not stop the save.
                try
                {
                    string QueryTestMessage = "";
                    // Copying the delegate to a local means a subscriber removed between the null
                    // check and the call cannot cause a null call.
                    QueryTestingEventHandler handler = this.QueryTesting;
                    if (handler != null)
                    {
                        // On this path the message returned by the subscriber is not used.
                        handler(Conn, ref QueryTestMessage);
                    }
                }
                catch (Exception)
                {
                }

                Conn.Close();
                Conn.Dispose();

                if (this.changed)
                {
                    this.myConfig.OracleServer = this.txtServer.Text;
                    this.myConfig.OraclePort = Conversions.ToInteger(this.txtPort.Text);
                    this.myConfig.OracleSID = this.txtSID.Text;
                    this.myConfig.OracleUserName = this.txtUsername.Text;
                    this.myConfig.SetEncodePasswordOracle(this.txtPassword.Text);
                    this.myConfig.Save();
                }

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Messaging.Messages.Error(ex);
                this.DialogResult = DialogResult.Cancel;
            }
            // Hiding instead of closing keeps the form alive, so the caller can still read
            // DialogResult and the config.
            this.Hide();
        }

        private void txtServer_TextChanged(object sender, System.EventArgs e)
        {
            this.changed = true;
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            string testingMessage = "";

            try
            { 
                string myConnectionString = ConnectionConfig.PrepareOracleConnectionString(this.txtServer.Text, this.txtUsername.Text, 
                            this.txtPassword.Text, this.txtSID.Text, 15, Conversions.ToInteger(this.txtPort.Text));

                System.Data.OracleClient.OracleConnection Conn = new System.Data.OracleClient.OracleConnection();
                Conn.ConnectionString = myConnectionString;
                Conn.Open();
                
                try
                {
                    QueryTestingEventHandler handler = this.QueryTesting;
                    if (handler != null)
                    {
                        handler(Conn, ref testingMessage);
                    }
                }
                catch (Exception)
                {
                }
                Conn.Close();
                Conn.Dispose();

                // The subscriber's text is appended as is; a message of " 3 rows" shows
                // "Connection ok. 3 rows".
                Messaging.Messages.Message("Connection ok." + testingMessage, Messaging.Messages.eMessageType.emtInformation);
            }
            catch (Exception ex)
            {
                Messaging.Messages.Error(ex);
            }
        }
    }
}
