/*
 * Adapts a DayPilot Gantt chart by switching it to a 24-hour clock in its constructor. In OnInit
 * it fetches a GalroZaStyle object through Support.getGalroZaStyle and sets registerDayPilotTLine
 * on that object. CreateChildControls assigns StyleSchema from the same call again before the base
 * builds the chart. Rendering is left entirely to the base class.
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

using System.Drawing.Design;
using System.Web.UI.Design;
using DayPilot.Web.Ui.Serialization;
using System;


using System.Data.SqlClient;
using DayPilot.Web.Ui.Utils;


namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaDayPilotGantt runat=server></{0}:GalroZaDayPilotGantt>")]
    public class GalroZaDayPilotGantt : DayPilotGantt
    {
        Bramero.Base.Controls.Support.GalroZaStyle StyleSchema = new Bramero.Base.Controls.Support.GalroZaStyle();
      

        public GalroZaDayPilotGantt()
        {            
            TimeFormat = TimeFormat.Clock24Hours;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The flag is set on the object returned here. CreateChildControls replaces
            // StyleSchema with a fresh call, so the flag's effect depends on what that call
            // returns.
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            this.StyleSchema.registerDayPilotTLine = true;
        }

        protected override void CreateChildControls()
        {
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            base.CreateChildControls();
        }
        
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
