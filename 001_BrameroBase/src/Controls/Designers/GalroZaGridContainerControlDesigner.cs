/*
 * Adds nothing to ContainerControlDesigner, so its default frame caption and style apply.
 */
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web;

namespace Bramero.Base.Controls.Designers
{
    public class GalroZaGridContainerControlDesigner : ContainerControlDesigner
    {
    }
}
