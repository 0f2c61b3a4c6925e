/*
 * Text box that right-aligns its text by default and exposes its contents as an integer. The
 * alignment is stored in view state and written as an inline text-align style, and GalroZaValue
 * reads through GetValue, which turns unparsable text into 0.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Drawing.Text;

namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaSpinBox runat=server Text=text />")]
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(GalroZaSpinBox), "Resource.GalroZaSpinBox.bmp")]
    public class GalroZaSpinBox : System.Web.UI.WebControls.TextBox
    {

        [Category("Appearance")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("")]
        public GalroZaSpinBoxAlign GalroZaAlign
        {
            // Falls back to Right when nothing is stored in view state.
            get
            {
                object o = ViewState["Align"];
                if (o != null)
                    return (GalroZaSpinBoxAlign)o;
                return GalroZaSpinBoxAlign.Right;
            }
            set 
            {
                ViewState["Align"] = value;
            }
        }

        public object GalroZaValue
        {
            get { return GetValue(this.Text); }
            set { this.Text = value.ToString(); }
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The enum name is lowercased, e.g. Right gives "text-align:right"; the attributes
            // queued here go onto the input tag that the base class renders.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:" + this.GalroZaAlign.ToString().ToLower());
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt");
            base.Render(writer);
        }

        /// <summary>
        /// A TryParse failure leaves res at 0: "42" gives 42, while "abc" or "" gives 0.
        /// </summary>
        public int GetValue(object value)
        {
            int res;
            int.TryParse(value.ToString(), out res);
            return res;
        }
    }
}
