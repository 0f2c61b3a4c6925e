/*
 * Renders the markup a client-side chart needs: an outer panel named by the ID plus _pnl, sized by
 * Width and Height with 100% as the default for each. It holds a loading panel, the ID plus
 * _loading, with class chartBoxLoading, and a canvas named by the ID plus _can. The control's own
 * tag is not written, only these panels and its child contents.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;


namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaChartJs runat=server></{0}:GalroZaChartJs>")]
    public class GalroZaChartJs : WebControl, INamingContainer
    {
        protected override void Render(HtmlTextWriter writer)
        {

            // The ID must be set, because every child id is built from the trimmed ID.
            Panel TopPanel = new Panel();
            TopPanel.ID = this.ID.Trim() + "_pnl";
            if (this.GalroZaWidth == Unit.Empty)
                TopPanel.Style.Add("width", "100%");
            else
                TopPanel.Style.Add("width", this.GalroZaWidth.ToString());
            TopPanel.Style.Add("height", this.GalroZaHeight == Unit.Empty ? "100%" : this.GalroZaHeight.ToString());



            Panel pnlLoading = new Panel();
            pnlLoading.ID = this.ID.Trim() + "_loading";
            pnlLoading.CssClass = "chartBoxLoading";
            TopPanel.Controls.Add(pnlLoading);

            Literal Canvas = new Literal();
            Canvas.Text = "<canvas id=\"" + this.ID.Trim() + "_can\"></canvas>";

            TopPanel.Controls.Add(Canvas);

            
            TopPanel.RenderControl(writer);

            base.RenderContents(writer);
        }


        /// <summary>
        /// These wrap Width, Height and Visible, so setting them is the same as setting the
        /// WebControl properties.
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        public Unit GalroZaHeight
        {
            get { return Height; }
            set { Height = value; }
        }

        public bool GalroZaVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

    }
}
