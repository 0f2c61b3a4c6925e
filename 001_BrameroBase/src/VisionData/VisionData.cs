using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Bramero.Base.VisionData
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
	public delegate void CheckConnectionCompletedEventHandler(object sender, CheckConnectionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
	public delegate void execCompletedEventHandler(object sender, execCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
	public delegate void execTCompletedEventHandler(object sender, execTCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
	public delegate void execRPTCompletedEventHandler(object sender, execRPTCompletedEventArgs e);

	/// <summary>
	/// SOAP client of the VisionData data service: exec runs a named procedure with the parameters
	/// of the "VisionData" table and returns its result; both calls carry the UserCredentials header.
	/// </summary>
	[System.Web.Services.WebServiceBindingAttribute(Name = "VisionDataSoap", Namespace = "http://tempuri.org/")]
	public class VisionData : SoapHttpClientProtocol
	{
		public UserCredentials UserCredentialsValue;

		[SoapHeaderAttribute("UserCredentialsValue")]
		[SoapDocumentMethodAttribute("http://tempuri.org/exec", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public System.Data.DataSet exec(string proc, System.Data.DataSet ds)
		{
			return (System.Data.DataSet)Invoke("exec", new object[] { proc, ds })[0];
		}

		[SoapHeaderAttribute("UserCredentialsValue")]
		[SoapDocumentMethodAttribute("http://tempuri.org/CheckConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string CheckConnection()
		{
			return (string)Invoke("CheckConnection", new object[0])[0];
		}
	}

	[XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	[XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
	public class UserCredentials : SoapHeader
	{
		public string userName;
		public string password;
	}

	public class CheckConnectionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		internal CheckConnectionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
	}

	public class execCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		internal execCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
	}

	public class execTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		internal execTCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
	}

	public class execRPTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		internal execRPTCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
	}
}
