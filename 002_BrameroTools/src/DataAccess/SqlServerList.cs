using System.Collections.Generic;
using System.Data;
using System.Data.Sql;

namespace Bramero.Tools.DataAccess
{
    /// <summary>
    /// The SQL Server instances that the network announces, as "server" or "server\instance".
    /// </summary>
    public class SqlServerList
    {
        public static string[] Servers()
        {
            List<string> vServers = new List<string>();
            foreach (DataRow vRow in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
            {
                string vInstance = vRow["InstanceName"].ToString();
                vServers.Add(vRow["ServerName"] + (vInstance.Length == 0 ? "" : "\\" + vInstance));
            }
            return vServers.ToArray();
        }
    }
}
