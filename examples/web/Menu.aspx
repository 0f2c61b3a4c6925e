<%@ Page Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="Bramero.Base.Configuration" %>
<!DOCTYPE html>
<script runat="server">
    // The menu of a module (?module=) for a user group (?group=), read from the VisionData data
    // service that web.config names.
    protected void Page_Init(object sender, EventArgs e)
    {
        Configure.ConnectionType = eConnectionType.SOAP_VD;
        Configure.SOAPUrl = ConfigurationManager.AppSettings["VisionData.Url"];
        Configure.SOAPUserName = ConfigurationManager.AppSettings["VisionData.UserName"];
        Configure.SOAPPassword = ConfigurationManager.AppSettings["VisionData.Password"];
        menu.GalroZaModuleName = Request.QueryString["module"];
        menu.GalroZaGroupID = Request.QueryString["group"];
    }
</script>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bramero menu</title>
</head>
<body>
    <form id="form1" runat="server">
        <gz:GalroZaLookAndFeel ID="look" runat="server" GalroZaStyle="OfficeBlue" />
        <gz:GalroZaMenu ID="menu" runat="server" Width="200px" />
    </form>
</body>
</html>
