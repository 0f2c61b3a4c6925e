/*
 * Supplies the design-time frame for a container control, with the fixed caption
 * "GalroZaLookAndFeel" and a light blue Verdana XSmall style. The style is built the first time
 * FrameStyle is read, and the same instance is returned after that.
 */
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web;
using System.Drawing;

namespace Bramero.Base.Controls.Designers
{
    class GalroZaLookAndFeelContainerControlDesigner : ContainerControlDesigner
    {
        private Style _style;

        public override string FrameCaption
        {
            get { return "GalroZaLookAndFeel"; }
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
                    _style.BackColor = Color.LightBlue;
                    _style.ForeColor = Color.Black;
                }
                return _style;
            }
        }
    }
}
