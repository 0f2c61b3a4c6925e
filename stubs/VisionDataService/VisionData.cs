// Stands in for the product's VisionData data service, which is absent here: the ASMX web service
// that the VisionData SOAP client (001_BrameroBase/src/VisionData/VisionData.cs) calls. exec runs
// the named procedure on PostgreSQL (see Procedures.cs); CheckConnection says whether the
// database answers. Both calls carry the UserCredentials header, checked against web.config.
using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Npgsql;

namespace VisionDataService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "VisionDataSoap", Namespace = "http://tempuri.org/")]
    public class VisionData : WebService
    {
        public UserCredentials UserCredentialsValue;

        /// <summary>
        /// Runs procedure proc with the parameters of the one-row table "VisionData" of ds (a
        /// column per parameter, named without its '@'; no table when there are none) and returns
        /// its rows, or for a procedure with output parameters one row of every parameter's value
        /// after the call.
        /// </summary>
        [WebMethod, SoapHeader("UserCredentialsValue")]
        public DataSet exec(string proc, DataSet ds)
        {
            CheckCredentials();
            using (NpgsqlConnection vConn = Open())
            {
                return Procedures.Run(vConn, proc, ds);
            }
        }

        [WebMethod, SoapHeader("UserCredentialsValue")]
        public string CheckConnection()
        {
            CheckCredentials();
            try
            {
                using (NpgsqlConnection vConn = Open())
                using (NpgsqlCommand vCmd = new NpgsqlCommand("SELECT 1", vConn))
                {
                    vCmd.ExecuteScalar();
                }
                return "Połaczenie OK.";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection vConn = new NpgsqlConnection(ConfigurationManager.AppSettings["VisionData.ConnectionString"]);
            vConn.Open();
            return vConn;
        }

        private void CheckCredentials()
        {
            UserCredentials vUc = UserCredentialsValue;
            if (vUc == null || vUc.userName != ConfigurationManager.AppSettings["VisionData.UserName"]
                || vUc.password != ConfigurationManager.AppSettings["VisionData.Password"])
            {
                throw new SoapException("Access denied: wrong user name or password.", SoapException.ClientFaultCode);
            }
        }
    }

    /// <summary>
    /// The SOAP header that the client sends as element UserCredentials in http://tempuri.org/.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class UserCredentials : SoapHeader
    {
        public string userName;
        public string password;
    }
}
