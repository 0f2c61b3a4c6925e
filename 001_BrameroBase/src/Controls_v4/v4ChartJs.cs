/*
 * Renders a chart placeholder: a sized panel holding a loading box and an empty canvas, with IDs
 * derived from the control's ID.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text"), ToolboxData("<{0}:v4ChartJs runat=server></{0}:v4ChartJs>")]
    public class v4ChartJs : WebControl, INamingContainer
    {
        /// <summary>
        /// Replaces WebControl's own tag with the panel, so the emitted IDs are ID plus _pnl,
        /// _loading and _can rather than client IDs; ID must be set, since it is trimmed.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            Panel pnl = new Panel();
            pnl.ID = this.ID.Trim() + "_pnl";
            // An unset or zero unit falls back to 100% so the panel fills its container.
            if (v4Width.Value == 0)
                pnl.Style.Add("width", "100%");
            else
                pnl.Style.Add("width", v4Width.ToString());
            // Same 100% fallback as the width, for a zero height.
            pnl.Style.Add("height", v4Height.Value == 0 ? "100%" : v4Height.ToString());
            Panel loading = new Panel();
            loading.ID = this.ID.Trim() + "_loading";
            loading.CssClass = "chartBoxLoading";
            pnl.Controls.Add(loading);
            Literal addScript = new Literal();
            addScript.Text = "<canvas id=\"" + this.ID.Trim() + "_can\"></canvas>";
            pnl.Controls.Add(addScript);
            pnl.RenderControl(writer);
            // Renders this control's own child controls after the panel.
            base.RenderContents(writer);
        }

        public Unit v4Width { get { return Width; } set { Width = value; } }
        public Unit v4Height { get { return Height; } set { Height = value; } }
        public bool v4Visible { get { return base.Visible; } set { this.Visible = value; } }


    }

}
