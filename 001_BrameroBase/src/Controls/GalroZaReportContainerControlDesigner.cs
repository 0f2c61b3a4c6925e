/*
 * Gives a container control its design-time frame, with the caption "GalroZaReport" and a Verdana
 * XSmall style on blue. FrameStyle creates the style on the first read only and returns the cached
 * object on every later read.
 */
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web;
using System.Drawing;

namespace Bramero.Base.Controls
{
    class GalroZaReportContainerControlDesigner : ContainerControlDesigner
    {
        private Style _style;

        public override string FrameCaption
        {
            get { return "GalroZaReport"; }
        }

        public override Style FrameStyle
        {
            get
            {
                if (_style == null)
                {
                    _style = new Style();
                    _style.Font.Name = "Verdana";
                    _style.Font.Size = new FontUnit("XSmall");
                    _style.BackColor = Color.Blue;
                    _style.ForeColor = Color.Black;
                }
                return _style;
            }
        }
    }
}
