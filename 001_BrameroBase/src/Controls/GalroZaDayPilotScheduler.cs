/*
 * Adapts a DayPilot scheduler: a 24-hour clock, a resource tree with root-relative icon paths, and
 * a "GalroZa" CSS prefix. Border and hour-header colours are read from the style object returned
 * by Support.getGalroZaStyle. A red separator is added at the moment the children are built.
 * Render writes an inline createEvent function before the scheduler markup. That function opens a
 * DayPilot2 modal at New.aspx for the chosen start, end and resource, and asks the client object
 * dps1 to refresh when the modal closes with "OK".
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DayPilot.Web.Ui;
using DayPilot.Web.Ui.Enums;
using DayPilot.Web.Ui.Events;

using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using DayPilot.Web.Ui.Serialization;
using System;

using System.Text;

using System.Data.SqlClient;
using DayPilot.Web.Ui.Utils;
using System.Drawing;

namespace Bramero.Base.Controls
{
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaDayPilotScheduler runat=server></{0}:GalroZaDayPilotScheduler>")
    ]
    public class GalroZaDayPilotScheduler : DayPilotScheduler
    {
        Bramero.Base.Controls.Support.GalroZaStyle StyleSchema = new Bramero.Base.Controls.Support.GalroZaStyle();

        public GalroZaDayPilotScheduler()
        {
            TimeFormat = TimeFormat.Clock24Hours;
            TreeEnabled = true;
            // These paths start with "/", so they resolve from the site root, not from the page's
            // folder.
            TreeImageCollapse = "/Images/tree_collapse.png";
            TreeImageExpand = "/Images/tree_expand.png";
            TreeImageNoChildren = "/Images/tree_nochildren.png";
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            this.StyleSchema.registerDayPilotTLine = true;
        }

        protected override void CreateChildControls()
        {
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            // ColorTranslator.FromHtml accepts "#rrggbb" strings or named colours. The same style
            // value drives both the outer border and the cell borders.
            BorderColor = System.Drawing.ColorTranslator.FromHtml(this.StyleSchema.BorderColor);
            CellBorderColor = System.Drawing.ColorTranslator.FromHtml(this.StyleSchema.BorderColor);
            HourNameBackColor = System.Drawing.ColorTranslator.FromHtml(this.StyleSchema.DayPilotARxcornerBackground);
            // DateTime.Now is the server's clock at the time of this request, so the red line
            // marks server time when the page was built.
            this.Separators.Add(DateTime.Now, Color.Red);
            
            this.CssClassPrefix="GalroZa";
            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter output)
        {
            // The script is written before the scheduler markup, which makes createEvent a global
            // function the scheduler's client side can call.
            output.Write(getJS());
            base.Render(output);
        }

        private string getJS()
        {
            StringBuilder js = new StringBuilder();

            // The generated code refers to a client object named dps1, so the scheduler's
            // client-side instance must carry that name for refresh and clearSelection to work.
            js.Append("<script type=\"text/javascript\">function createEvent(start, end, resource) {");
            js.Append("var modal = new DayPilot2.Modal();");
            js.Append("modal.top = 60;");
            js.Append("modal.width = 300;");
            js.Append("modal.opacity = 0;");
            js.Append("modal.border = \"10px solid #d0d0d0\";");            
            js.Append("modal.closed = function() { ");
            // Only a modal result of "OK" triggers the 'refresh' callback. The selection is
            // cleared whatever the result was.
            js.Append("    if(this.result == \"OK\") { ");
            js.Append("        dps1.commandCallBack('refresh'); ");
            js.Append("    }");
            js.Append("    dps1.clearSelection();");
            js.Append("};");
            js.Append("modal.height = 250;");
            // toStringSortable gives DayPilot's sortable date-time text for the start and end
            // query values. The resource value is appended as passed.
            js.Append("modal.showUrl(\"New.aspx?start=\" + start.toStringSortable() + \"&end=\" + end.toStringSortable() + \"&r=\" + resource);");
            js.Append("}</script>");
                     

            return js.ToString();
        }
    }
}
