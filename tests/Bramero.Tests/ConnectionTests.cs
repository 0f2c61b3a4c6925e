/*
 * Saves database settings to a fresh folder, loads them into a second instance and checks the
 * stored passwords. Those passwords must differ from the plain ones yet decode back unchanged. The
 * test then checks the connection strings the loaded settings build, and that
 * ConnectionConfig.Change replaces an existing key in place or appends a missing one.
 */
using Bramero.Tools.DataAccess;
using Bramero.Tools.Settings;
using Xunit;

namespace Bramero.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void DatabaseSettingsProtectPasswordsAndBuildConnectionStrings()
        {
            ConfigSettingsDatabase vConfig = new ConfigSettingsDatabase("db") { AppPath = Tools.NewFolder() };
            vConfig.SQLServerName = "srv";
            vConfig.SQLUsername = "sa";
            vConfig.SQLDatabase = "Vision";
            // The password holds ';', the separator between connection string items, and must
            // still decode to exactly "tajne;1" after the round trip.
            vConfig.SetEncodePasswordSQL("tajne;1");
            vConfig.OracleServer = "ora";
            vConfig.OracleUserName = "scott";
            vConfig.OracleSID = "ORCL";
            vConfig.SetEncodePasswordOracle("tiger");
            vConfig.Save();

            // A second instance on the same AppPath sees only what Save wrote, so the asserts
            // below check the stored form of each password.
            ConfigSettingsDatabase vLoaded = new ConfigSettingsDatabase("db") { AppPath = vConfig.AppPath };
            vLoaded.Load();
            Assert.DoesNotContain("tajne", vLoaded.SQLPassword);
            Assert.NotEqual("tiger", vLoaded.OraclePassword);
            Assert.Equal("tajne;1", vLoaded.GetDecodePasswordSQL());
            Assert.Equal("tiger", vLoaded.GetDecodePasswordOracle());
            // An empty password is stored as an empty string rather than encoded, which is why the
            // SQL string below ends its password item with "Password=;".
            vLoaded.SetEncodePasswordSQL("");
            Assert.Equal("", vLoaded.SQLPassword);

            Assert.Equal("Persist Security Info=false;Data Source=srv;Initial Catalog=Vision;User ID=sa;Password=;Connection Timeout=60;Application Name=BRAMERO Application;",
                vLoaded.ConnectionStringSQL);
            Assert.Equal("Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=ora)(PORT=1521))) (CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ORCL)));User Id=scott;Password=tiger;",
                vLoaded.ConnectionStringOracle);

            // Changing Initial Catalog keeps the item where it was, between Data Source and User
            // ID.
            string vChanged = ConnectionConfig.Change(vLoaded.ConnectionStringSQL, ConnectionConfig.CSItem.Initial_Catalog, "master");
            Assert.Contains(";Initial Catalog=master;User ID=sa;", vChanged);
            // A key the string lacks is appended at its end with its own trailing separator; the
            // next assert shows a missing final separator is added before it.
            Assert.EndsWith("Application Name=BRAMERO Application;Password=x;",
                ConnectionConfig.Change("Application Name=BRAMERO Application;", ConnectionConfig.CSItem.Password, "x"));
            Assert.Equal("Application Name=BRAMERO Application;Password=x;",
                ConnectionConfig.Change("Application Name=BRAMERO Application", ConnectionConfig.CSItem.Password, "x"));
        }
    }
}
