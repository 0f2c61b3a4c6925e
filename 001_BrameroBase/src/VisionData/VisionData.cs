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
}
