using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Bramero.Tools.DataAccess;
using Bramero.Tools.Security;

namespace Bramero.Tools.Settings
{
    /// <summary>
    /// Database connection settings stored in the configuration file.
    /// </summary>
    public class ConfigSettingsDatabase : ConfigSettings
    {
        /// <summary>
        /// MSSQL connection settings.
        /// </summary>
        public string SQLServerName;
        public string SQLUsername;
        public string SQLPassword;
        public string SQLDatabase;
        public long SQLTimeout;
        public string SQLApplicationName;
        //Button setup
        private Button _ButtonMSSQLWizard;
        /// <summary>
        /// Attaches the MSSQL wizard to the given button so a click opens the setup dialog for this
        /// object. Passing null only detaches the handler from the previous button.
        /// </summary>
        public void SetButtonMSSQLWizard(ref Button Button)
        {
            ButtonMSSQLWizard = Button;
        }
        private Button ButtonMSSQLWizard
        {
            get { return _ButtonMSSQLWizard; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Unhook the old button first, so a replaced button no longer opens the wizard and
                // the handler is never added twice to the same button.
                if (_ButtonMSSQLWizard != null)
                {
                    _ButtonMSSQLWizard.Click -= new System.EventHandler(ButtonMSSQLWizard_Click);
                }

                _ButtonMSSQLWizard = value;

                if (_ButtonMSSQLWizard != null)
                {
                    _ButtonMSSQLWizard.Click += new System.EventHandler(ButtonMSSQLWizard_Click);
                }
            }
        }

        /// <summary>
        /// Decode the MSSQL Password to plain readable format.
        /// </summary>
        /// <returns>MSSQL Password in readable format.</returns>
        public string GetDecodePasswordSQL()
        {
            // Stored value stays protected in the file; only this call returns it readable.
            return DataProtection.UnprotectData(SQLPassword);
        }
        /// <summary>
        /// Encode and set the MSSQL Password.
        /// </summary>
        /// <param name="vPassword">MSSQL Password.</param>
        public void SetEncodePasswordSQL(string vPassword)
        {
            // Protection uses SQLUsername, so set the username before the password; changing the
            // username afterwards leaves the stored password tied to the old name.
            SQLPassword = DataProtection.ProtectData(vPassword, SQLUsername);
        }

        /// <summary>
        /// MSSQL connection string prepared and maked by connection class.
        /// </summary>
        public string ConnectionStringSQL
        {
            get
            {
                // A property cannot pass 'this' by ref, so a local copy of the reference is passed
                // instead. Any reassignment inside the callee is lost here.
                ConfigSettingsDatabase vConfig = this;
                return ConnectionConfig.PrepareSQLConnectionString(ref vConfig);
            }
        }

        /// <summary>
        /// BRAMERO MSSQl Wizard start on Button Click event.
        /// </summary>
        /// <param name="sender">Wizard button.</param>
        /// <param name="e">Event arguments.</param>
        private void ButtonMSSQLWizard_Click(object sender, System.EventArgs e)
        {
            // The dialog receives this same object, so its edits land directly on these fields;
            // nothing is saved to disk until the engine's Save runs.
            ConfigSettingsDatabase vConfig = this;
            frmSettingsSQL frmSettingsSQL = new frmSettingsSQL(ref vConfig);
            using (frmSettingsSQL)
                frmSettingsSQL.ShowDialog();
        }

        /// <summary>
        /// Oracle connection settings.
        /// </summary>
        public string OracleServer;
        public string OracleUserName;
        public string OraclePassword;
        public string OracleSID;
        public int OraclePort;
        //Button setup
        private Button _ButtonOracleWizard;
        /// <summary>
        /// Same wiring as the MSSQL button, for the Oracle setup dialog.
        /// </summary>
        public void SetButtonOracleWizard(ref Button Button)
        {
            ButtonOracleWizard = Button;
        }
        private Button ButtonOracleWizard
        {
            get { return _ButtonOracleWizard; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ButtonOracleWizard != null)
                {
                    _ButtonOracleWizard.Click -= new System.EventHandler(ButtonOracleWizard_Click);
                }

                _ButtonOracleWizard = value;

                if (_ButtonOracleWizard != null)
                {
                    _ButtonOracleWizard.Click += new System.EventHandler(ButtonOracleWizard_Click);
                }
            }
        }

        /// <summary>
        /// Oracle connection string prepared and maked by connection class.
        /// </summary>
        public string ConnectionStringOracle
        {
            get
            {
                ConfigSettingsDatabase vConfig = this;
                return ConnectionConfig.PrepareOracleConnectionString(ref vConfig);
            }
        }

        /// <summary>
        /// Decode the Oracle Password to plain readable format.
        /// </summary>
        /// <returns>Oracle Password in readable format.</returns>
        public string GetDecodePasswordOracle()
        {
            return DataProtection.UnprotectData(OraclePassword);
        }
        /// <summary>
        /// Encode and set the Oracle Password.
        /// </summary>
        /// <param name="vPassword">Oracle Password.</param>
        public void SetEncodePasswordOracle(string vPassword)
        {
            // Protection uses OracleUserName, so set the username before the password.
            OraclePassword = DataProtection.ProtectData(vPassword, OracleUserName);
        }

        /// <summary>
        /// BRAMERO Oracle Wizard start on Button Click event.
        /// </summary>
        /// <param name="sender">Wizard button.</param>
        /// <param name="e">Event arguments.</param>
        private void ButtonOracleWizard_Click(object sender, System.EventArgs e)
        {
            ConfigSettingsDatabase vConfig = this;
            frmSettingsOracle frmSettingsOracle = new frmSettingsOracle(ref vConfig);
            using (frmSettingsOracle)
                frmSettingsOracle.ShowDialog();
        }
        
        /// <summary>
        /// Default constructor of setup class. 
        /// </summary>
        /// <param name="vConfigName">Name of configuration file. Old name of file during importing.</param>
        /// <param name="vConfigNameExt">Extension of configuration file.</param>
        public ConfigSettingsDatabase(string vConfigName, string vConfigNameExt = "cfg") : base(vConfigName, vConfigNameExt)
        {
            // Empty strings rather than null keep every field writable to the XML row and give
            // each new column a default value.
            this.SQLServerName = "";
            this.SQLUsername = "";
            this.SQLPassword = "";
            this.SQLDatabase = "";
            // Timeout default is 60; Oracle port defaults to 1521.
            this.SQLTimeout = 60;
            this.SQLApplicationName = "BRAMERO Application";
            this.OracleServer = "";
            this.OracleUserName = "";
            this.OraclePassword = "";
            this.OracleSID = "";
            this.OraclePort = 1521;
        }
    }
}
