using System;
using System.Windows.Forms;
using Bramero.Tools.DataAccess;
using Bramero.Tools.Settings;

namespace ToolsDemo
{
    /// <summary>
    /// Loads the database settings of ToolsDemo.cfg in the current folder, opens the SQL Server
    /// settings dialog on them and prints the connection string once the dialog is closed.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("ToolsDemo") { AppPath = Environment.CurrentDirectory };
            vConfig.Load();
            DialogResult vResult = ConnectionConfig.ShowSQLConnectionConfig(ref vConfig);
            Console.WriteLine(vResult + ": " + vConfig.ConnectionStringSQL);
        }
    }
}
