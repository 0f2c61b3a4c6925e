// Stand-in for the AjaxControlToolkit design-time support, which cannot be had here. Since the
// stand-in extenders render nothing, this designer shows a small placeholder for them instead.
using System.Web.UI.Design;

namespace AjaxControlToolkit.Design
{
    public class ExtenderDesigner : ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            ExtenderControlBase extender = Component as ExtenderControlBase;
            string target = extender == null ? "" : extender.TargetControlID;
            return CreatePlaceHolderDesignTimeHtml(Component.GetType().Name + ": " + target);
        }
    }
}
