/*
 * Supplies the design-time frame for a container control, showing the caption "GalroZaListLight"
 * in Verdana XSmall on light cyan. The style object is created the first time FrameStyle is read
 * and is reused on every later read.
 */
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web;
using System.Drawing;

namespace Bramero.Base.Controls
{
    public class GalroZaListLiteContainerControlDesigner : ContainerControlDesigner
    {
        private Style _style;

        public override string FrameCaption
        {
            get { return "GalroZaListLight"; }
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
                    _style.BackColor = Color.LightCyan;
                    _style.ForeColor = Color.Black;
                }
                return _style;
            }
        }
    }
}
