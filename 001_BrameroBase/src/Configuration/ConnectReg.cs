/*
 * Declares a name and value pair struct and the three connection kinds SQLClient, OLEDBClient and
 * SOAP_VD.
 */
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Bramero.Base.Configuration
{
	public struct RegisterVariable
	{
		public string name;
		public string value;
	}
	
	public enum eConnectionType
	{
		SQLClient,
		OLEDBClient,
		SOAP_VD
	}
}
