/*
 * Button that posts back only once: OnPreRender appends to onclick a script that disables the
 * element by its client id and calls __doPostBack with its unique id. Two non-public ASP.NET
 * members are reached through reflection, and when either is not found the code carries on without
 * it. Init forces Enabled on, and CreateChildControls sets the btn class, with tips when
 * JQUERY_TIP is on and a tooltip is set, and the hover handlers.
 */
namespace Bramero.Base.Controls
{
    using Bramero.Base.Configuration;
    using Bramero.Base.Controls.Support;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaButtonOneClick runat=server></{0}:GalroZaButtonOneClick>"), Designer("System.Web.UI.Design.WebControls.ButtonDesigner, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), DataBindingHandler("System.Web.UI.Design.TextDataBindingHandler, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), ToolboxBitmap(typeof(GalroZaButtonOneClick), "Resource.GalroZaButtonOneClick.bmp")]
    public class GalroZaButtonOneClick : Button
    {
        private GalroZaStyle StyleSchema = new GalroZaStyle();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after declarative properties are applied, so Enabled=false in markup does not
            // survive; code later in the page life cycle can still change it.
            base.Enabled = true;
        }

        protected override void CreateChildControls()
        {
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            this.StyleSchema.registerButtonScripts = true;
            if (Configure.JQUERY_TIP)
                base.CssClass = "btn" + ((this.ToolTip != "") ? " tips" : "");
            else
                base.CssClass = "btn";
            this.Attributes.Add("onmousemove", "over(this);");
            this.Attributes.Add("onmouseout", "out(this);");
            this.Attributes.Add("onmousedown", "press(this);");
            base.CreateChildControls();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Calls Page's non-public RegisterPostBackScript so that the __doPostBack function
            // used below is written into the page; if the method is not found this step is
            // skipped.
            System.Reflection.MethodInfo method = typeof(System.Web.UI.Page).GetMethod("RegisterPostBackScript", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (method != null)
            {
                method.Invoke(Page, new object[] { });
            }

            base.OnPreRender(e);

            string str = this.Attributes["onclick"];
            const string funcTemplate = "document.getElementById('{0}').disabled = true;__doPostBack('{1}','');";

            // ASP.NET 4.0 uses a new unique client ID character, defaulted to '_', but can be changed via web.config
            // See http://msdn.microsoft.com/en-us/library/ms228426.aspx for more info.
            System.Reflection.PropertyInfo propInfo = typeof(System.Web.UI.Control).GetProperty("UniqueIDWithDollars", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Falls back to UniqueID when the non-public UniqueIDWithDollars property is not
            // found.
            string clientControlName = this.UniqueID;
            if (propInfo != null)
            {
                clientControlName = (string)propInfo.GetValue(this, null);
            }
            // Example: ClientID ctl00_btnSave and name ctl00$btnSave give
            // document.getElementById('ctl00_btnSave').disabled =
            // true;__doPostBack('ctl00$btnSave','');.
            string func = string.Format(funcTemplate, ClientID, clientControlName);
            // Attributes persist in view state, so on a postback the script may already be
            // present; the IndexOf check keeps it from being appended twice. Any existing onclick
            // script runs before it.
            if (str == null || str.IndexOf(func) == -1)
            {
                this.Attributes["onclick"] = (str + func);
            }

        }

    }
}
