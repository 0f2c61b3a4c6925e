/*
 * Sets up a scheduler control with a 24-hour clock, an expandable tree and tree icons taken from
 * resource strings. At child-control creation, it gets a style for this control and uses it to set
 * the border and hour-header colours. In the same step it adds a red separator at the current time
 * and sets the CSS class prefix, and only then runs the base setup. Rendering writes a block of
 * concatenated resource text before the scheduler's own output.
 */
using System;
using System.Web;
using System.Web.UI;       
using System.Web.UI.WebControls;       
using System.ComponentModel;       
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Text;
using Bramero.Base;
using Bramero.Base.Tools;
using Bramero.Base.Controls.Support;
using System.Web.UI.WebControls.WebParts;
       
namespace Bramero.Base.Controls
{
	[DefaultProperty("Text"), ToolboxData("<{0}:GalroZaDayPilot runat=server></{0}:GalroZaDayPilot>")]
	public class GalroZaDayPilot : DayPilot.Web.Ui.DayPilotScheduler
	{
		private GalroZaStyle fb = new GalroZaStyle();

		public GalroZaDayPilot():base()
		{
			this.TimeFormat = DayPilot.Web.Ui.Enums.TimeFormat.Clock24Hours;
			this.TreeEnabled = true;

			this.TreeImageCollapse = pRes.cxGLBX00026;
			this.TreeImageExpand = pRes.cxGLBX00027;
			this.TreeImageNoChildren = pRes.cxGLBX00028;
		}

		protected override void CreateChildControls()
		{
			// This replaces the field's default style with one resolved for this control. The
			// colour strings below go through ColorTranslator.FromHtml, which throws if a string
			// cannot be parsed.
			fb = Bramero.Base.Controls.Support.Support.getGalroZaStyle(this);

			// set default values
			this.BorderColor = System.Drawing.ColorTranslator.FromHtml(fb.BorderColor);
			this.CellBorderColor = System.Drawing.ColorTranslator.FromHtml(fb.BorderColor);
			this.HourNameBackColor = System.Drawing.ColorTranslator.FromHtml(fb.GradientUnselectedEnd);

			// The separator marks the server time at the moment each control tree is built.
			this.Separators.Add(DateTime.Now, System.Drawing.Color.Red);

			this.CssClassPrefix = pRes.cxGLBX01019;

			// base control stuff - do not remove!
			base.CreateChildControls();

		}

		protected override void Render(HtmlTextWriter output)
		{
			// The style text goes out ahead of the scheduler markup.
			output.Write(this.GetInitStyle());
			
			base.Render(output);

		}

		private string GetInitStyle()
		{
			StringBuilder sb = new StringBuilder();
			// global CSS styles panel				
			sb.Append(pRes.cxGLBX00032);
			sb.Append(pRes.cxGLBX00033);
			sb.Append(pRes.cxGLBX00034);
			sb.Append(pRes.cxGLBX00035);

			sb.Append(pRes.cxGLBX00036);
			sb.Append(pRes.cxGLBX00037);
			sb.Append(pRes.cxGLBX00038);
			sb.Append(pRes.cxGLBX00039);
			sb.Append(pRes.cxGLBX00040);
			sb.Append(pRes.cxGLBX00042);
			sb.Append(pRes.cxGLBX00043);
			sb.Append(pRes.cxGLBX00044);
			sb.Append(pRes.cxGLBX00045);
			sb.Append(pRes.cxGLBX00046);
			// The result is these strings joined in exactly this order, with 00041 appended after
			// 00046.
			sb.Append(pRes.cxGLBX00041);

			return sb.ToString();
		}
	}
}
