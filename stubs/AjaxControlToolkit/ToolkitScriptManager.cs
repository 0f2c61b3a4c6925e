// Stand-in for the AjaxControlToolkit ToolkitScriptManager, which cannot be had here. It is the
// plain System.Web.UI.ScriptManager plus the CombineScripts switch; the stand-in has no script
// combining, so scripts are always served one by one whatever the switch says.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
        public bool CombineScripts
        {
            get { object value = ViewState["CombineScripts"]; return value == null || (bool)value; }
            set { ViewState["CombineScripts"] = value; }
        }
    }
}
