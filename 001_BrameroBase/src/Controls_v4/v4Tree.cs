/*
 * Renders a TreeView inside two nested divs, with hidden fields that carry the selected node's key
 * and the scroll position between browser and server. OnInit reads the posted scroll offsets, and
 * Render writes them back along with the selected v4TreeNode's v4ItemKey. The script from
 * GenerateJavaOnClick updates those fields on scroll, restores scroll and selection after each
 * partial postback, and sizes the tree when width or height is 100%. RaisePostBackEvent turns a
 * node postback into a Click event carrying the previous and new keys.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:v4Tree runat=server></{0}:v4Tree>")]
    public class v4Tree : TreeView
    {
        GalroZaStyle StyleSchema = new GalroZaStyle();

        readonly string TreeBlockTdGrid = "_tdGridWidth";
        readonly string TreeContainerSuffix = "_treeContainer";
        readonly string TreeBlockSuffix = "_xxx";

        /// <summary>
        /// Raised from RaisePostBackEvent with the key before and after the postback.
        /// </summary>
        public event v4TreeNodeClickHandler Click;

        public virtual void OnClick(string oldKey, string newKey)
        {
            if (Click != null)
                Click.Invoke(this, new v4TreeNodeEventArg(oldKey, newKey));
        }


        /// <summary>
        /// A backslash-separated argument yields its last segment as the new key; a single segment
        /// loses its first character. Example: "sRoot\Child" gives "Child", "sRoot" gives "Root",
        /// and an empty argument gives an empty key. The old key is v4SelectedKeyValue without its
        /// trailing semicolon, or empty if there is none. The new key is stored before Click fires,
        /// so handlers already see it, and base handling runs after them.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            string[] args = eventArgument.Split('\\');

            string newKey = args.Length > 1 ? args[args.Length - 1] : eventArgument.Substring(Math.Min(1, eventArgument.Length));
            string oldKey = "";
            if (v4SelectedKeyValue != null && v4SelectedKeyValue.EndsWith(";"))
            {
                oldKey = v4SelectedKeyValue.Substring(0, v4SelectedKeyValue.Length - 1);
            }
            v4SelectedKeyValue = newKey + ";";
            OnClick(oldKey, newKey);

            base.RaisePostBackEvent(eventArgument);
        }



        /// <summary>
        /// Holds the last key from RaisePostBackEvent followed by a semicolon; empty when unset.
        /// </summary>
        public string v4SelectedKeyValue { get { if (ViewState["v4SelectedKeyValue"] == null) { return ""; } return ViewState["v4SelectedKeyValue"].ToString(); } set { ViewState["v4SelectedKeyValue"] = value; } }

        /// <summary>
        /// Width and height default to 100%, which turns on the script that fits the tree to the
        /// page; any other width makes the script copy the container width to a grid cell.
        /// </summary>
        public Unit v4Width { get { if (ViewState["v4Width"] == null) { return new Unit("100%"); } return (Unit)ViewState["v4Width"]; } set { ViewState["v4Width"] = value; } }
        public Unit v4Height { get { if (ViewState["v4Height"] == null) { return new Unit("100%"); } return (Unit)ViewState["v4Height"]; } set { ViewState["v4Height"] = value; } }
        /// <summary>
        /// The enum name goes straight into the inner div's overflow style, so Auto gives
        /// overflow:Auto.
        /// </summary>
        public ScrollBars v4ScrollBars { get { if (ViewState["v4ScrollBars"] == null) { return ScrollBars.None; } return (ScrollBars)ViewState["v4ScrollBars"]; } set { ViewState["v4ScrollBars"] = value; } }
        /// <summary>
        /// Semicolon-separated names; the script's selectb assigns the parts of the selected key to
        /// these names by position.
        /// </summary>
        public string v4PKList { get { if (ViewState["v4PKList"] == null) { return ""; } return ViewState["v4PKList"].ToString(); } set { ViewState["v4PKList"] = value; } }

        public bool v4TreeResize { get { object ret = ViewState["v4GridResize"]; if (ret == null) { return false; } return (bool)ret; } set { ViewState["v4GridResize"] = value; } }
        /// <summary>
        /// A positive value replaces v4Height at render time as a pixel height; zero, the default,
        /// leaves v4Height alone.
        /// </summary>
        public int v4ControlHeight { get { return (int)(ViewState["v4ControlHeight"] != null ? (ViewState["v4ControlHeight"]) : 0); } set { ViewState["v4ControlHeight"] = value; } }


        protected override void CreateChildControls()
        {

        }

        /// <summary>
        /// Scroll offsets as strings: "0" on a first request, otherwise whatever the hidden _x and
        /// _y fields posted.
        /// </summary>
        string lPosY = "0";
        string lPosX = "0";
        protected override void OnInit(EventArgs e)
        {
            // Only a postback carries the hidden fields from the previous Render, so a first
            // request keeps the zero defaults.
            if (this.Page.IsPostBack)
            {
                lPosX = this.Page.Request.Form[this.ClientID + "_x"];
                lPosY = this.Page.Request.Form[this.ClientID + "_y"];
            }
            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Colours come from a style schema fetched on each PreRender; Render also uses its
            // BackgroundColor, so this must run first.
            StyleSchema = Bramero.Base.Controls.Support.Support.getGalroZaStyle(this);
            this.Style.Add("position", "relative");


            this.SelectedNodeStyle.ForeColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.TextRowSelected);
            this.SelectedNodeStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowSelected);

            this.HoverNodeStyle.ForeColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.GradientPressedStart);
            this.NodeStyle.ForeColor = System.Drawing.ColorTranslator.FromHtml("#333");
            SkipLinkText = "";

            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            //dopisanie atrybutów dla kontrolki
            if (v4ControlHeight > 0)
                v4Height = v4ControlHeight;

            // The hidden fields echo the scroll position back, so the browser script can restore
            // it and post any change on the next request.
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_x\" name=\"" + ClientID + "_x\" value=\"" + HttpUtility.HtmlAttributeEncode(lPosX) + "\"/>");
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_y\" name=\"" + ClientID + "_y\" value=\"" + HttpUtility.HtmlAttributeEncode(lPosY) + "\"/>");

            // With nothing selected, the first root node is selected, so the _ID field can carry a
            // key whenever the tree has nodes.
            if (SelectedNode == null && Nodes.Count > 0)
            {
                Nodes[0].Select();
            }
            // Only a v4TreeNode carries v4ItemKey. Any other selected node type gives an empty _ID
            // value, and the script's selectb then shows an alert and returns false.
            if (SelectedNode != null && typeof(v4TreeNode) == SelectedNode.GetType())
            {
                v4TreeNode nd = (v4TreeNode)SelectedNode;
                if (nd == null)
                    writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_ID\" name=\"" + ClientID + "_ID\" value=\"\"/>");
                else
                    writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_ID\" name=\"" + ClientID + "_ID\" value=\"" + HttpUtility.HtmlAttributeEncode(((v4TreeNode)SelectedNode).v4ItemKey) + "\"/>");
            }
            else
                writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_ID\" name=\"" + ClientID + "_ID\" value=\"\"/>");

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + TreeContainerSuffix);
            // Unit.Empty has an empty string form, so an empty height adds no style to the outer
            // div and also omits the inner div's width.
            if (string.IsNullOrEmpty(v4Height.ToString()) == false)
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "height:" + v4Height.ToString() + ";");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + TreeBlockSuffix);
            writer.AddAttribute("onscroll", "javascript:" + ClientID + "_scroll(this);");

            StringBuilder lStyle = new StringBuilder();
            if (string.IsNullOrEmpty(v4Height.ToString()) == false)
                lStyle.Append("width:").Append(v4Width.ToString()).Append("; ");
            lStyle.Append("height:").Append(v4Height.ToString()).Append(";overflow:").Append(v4ScrollBars.ToString()).Append(";");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, lStyle.ToString());

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "v4TreeView");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //<div>

            // This style is taken by the outermost element of base.Render, not by the inner div,
            // which already consumed its queued attributes.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "color:" + StyleSchema.BackgroundColor + ";");
            base.Render(writer);

            writer.RenderEndTag(); //</div>

            writer.RenderEndTag(); //</div>

            writer.Write(GenerateJavaOnClick(""));
        }





        /// <summary>
        /// Nodes the tree creates itself, such as those rebuilt from view state, become v4TreeNode,
        /// so Render's type check and the saved v4ItemKey keep working.
        /// </summary>
        protected override TreeNode CreateNode()
        {
            return new v4TreeNode(this, false);
        }





        private string GenerateJavaOnClick(string callbackFunction)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("\n");

            sb.Append("var " + ClientID + "SelectedValue = document.getElementById('" + ClientID + "_ID').value;\n");
            sb.Append("var " + ClientID + "Selecteds = new Array();\n");
            sb.Append(" function selectb(){\n");

            sb.Append(ClientID + "SelectedValue = document.getElementById('" + ClientID + "_ID').value;\n");
            sb.Append("if(" + ClientID + "SelectedValue){\n");

            // Parts pair with names by index, and empty names are skipped without shifting the
            // index. Example: v4PKList "ID;;KIND" with key "7;x;B" gives Selecteds.ID = "7" and
            // Selecteds.KIND = "B".
            string[] lPKList = v4PKList.Split(';');
            for (int i = 0; i < lPKList.Length; i++)
                if (lPKList[i].Length > 0)
                    sb.Append(ClientID + "Selecteds." + lPKList[i] + " = " + ClientID + "SelectedValue.split(';')[" + i + "];\n");

            sb.Append(" return true;} \n else \n {\n alert('brak wybranej pozycji'); \n return false;} \n }\n");

            //zapamieatanie kordynatów
            sb.Append("document.getElementById('" + ClientID + "_x').value = " + HttpUtility.JavaScriptStringEncode(lPosX, true) + ";\n");
            sb.Append("document.getElementById('" + ClientID + "_y').value = " + HttpUtility.JavaScriptStringEncode(lPosY, true) + ";\n");

            // After each partial postback the handler rereads _ID and marks the table around the
            // hidden input holding that key (written by v4TreeNode) as selected. It then resizes
            // the tree and restores the scroll position.
            sb.Append("Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + ClientID + "_EndRequestHandler); \n");
            sb.Append(" function " + ClientID + "_EndRequestHandler(sender, args) \n");
            sb.Append("{ \n");
            sb.Append("  var " + ClientID + "SelectedValue = document.getElementById('" + ClientID + "_ID').value;\n");
            sb.Append("  $('#").Append(ClientID).Append(" input[value=\"' + ").Append(ClientID).Append("SelectedValue + '").Append("\"]').eq(0).closest('table').attr('selected', 'selected');");
            sb.Append("  ").Append(ClientID).Append("_setTreeSize();");
            sb.Append("  ").Append(ClientID).Append("_setScrollPositionTree(); \n");
            sb.Append("} \n");

            sb.Append("function ").Append(ClientID).Append("_setTreeSize() {");
            if (this.v4Width.ToString() != "100%")
                sb.Append(" ").Append(ClientID).Append("_setTreeTdWidth();\n");
            if (this.v4Height.ToString() == "100%")
                sb.Append(ClientID).Append("_setTreeHeight(); \n");
            sb.Append("}");

            sb.Append(" function ").Append(ClientID).Append("_setScrollPositionTree() \n");
            sb.Append(" { \n");
            sb.Append("  document.getElementById('" + ClientID + TreeBlockSuffix + "').scrollLeft = document.getElementById('" + ClientID + "_x').value;\n");
            sb.Append("  var treeScrollTop = Number(document.getElementById('" + ClientID + "_y').value);\n");
            sb.Append("  var treeContainerHeight = $('#" + ClientID + TreeBlockSuffix + "').height();\n");
            sb.Append("  if( $('#").Append(ClientID).Append(" table[selected=\"selected\"]').eq(0).position() != null){");
            sb.Append("  var nodeSelectedTopPosition = $('#").Append(ClientID).Append(" table[selected=\"selected\"]').eq(0).position().top;");
            // The saved scrollTop is kept while the selected node's top lies inside the visible
            // band less 20px; otherwise the div scrolls to the node and saves that position.
            // Example: with a saved value of 100 and a div height of 300, a node at 350 keeps 100,
            // while one at 400 scrolls to 400.
            sb.Append("  if (nodeSelectedTopPosition >= treeScrollTop && nodeSelectedTopPosition < (treeScrollTop + treeContainerHeight - 20)) {\n");
            sb.Append("      document.getElementById('" + ClientID + TreeBlockSuffix + "').scrollTop = treeScrollTop; \n");
            sb.Append("  } else {\n");
            sb.Append("      document.getElementById('" + ClientID + TreeBlockSuffix + "').scrollTop = nodeSelectedTopPosition; \n");
            sb.Append("      document.getElementById('" + ClientID + "_y').value = nodeSelectedTopPosition; \n");
            sb.Append("  }\n  }\n");
            sb.Append(" } \n");

            // The cell whose id is the template control's ClientID plus _tdGridWidth, when
            // present, gets the tree container's pixel width.
            if (this.v4Width.ToString() != "100%")
            {
                sb.Append(" function ").Append(ClientID).Append("_setTreeTdWidth() {\n");
                sb.Append(" var treeW = $('#").Append(ClientID).Append(TreeContainerSuffix).Append("').width();\n");
                sb.Append(" if ($('#").Append(base.TemplateControl.ClientID).Append(TreeBlockTdGrid).Append("').length){");
                sb.Append("  document.getElementById('").Append(base.TemplateControl.ClientID).Append(TreeBlockTdGrid).Append("').style.width = treeW.toString() + 'px'; \n");
                sb.Append("}");
                sb.Append("} \n");
            }
            // Both divs get the fourth value of getPageSize minus the container's vertical offset
            // from findPosSimple, minus 10. Example: 900 and 150 give 740px.
            if (this.v4Height.ToString() == "100%")
            {
                sb.Append(" function ").Append(ClientID).Append("_setTreeHeight() {\n");
                sb.Append("  var oTop = findPosSimple(document.getElementById('").Append(ClientID).Append(TreeContainerSuffix).Append("'))[1]; \n");
                sb.Append("  var lHeight = getPageSize()[3] - oTop - 10; \n");
                sb.Append("  document.getElementById('").Append(ClientID).Append(TreeContainerSuffix).Append("').style.height = lHeight.toString() + 'px'; \n");
                sb.Append("  document.getElementById('").Append(ClientID).Append(TreeBlockSuffix).Append("').style.height = lHeight.toString() + 'px'; \n");
                sb.Append("} \n");
            }
            // With a fixed width and height no resize hook or ready call is added, so the
            // grid-cell width is set only from the endRequest handler.
            if (this.v4Width.ToString() == "100%" || this.v4Height.ToString() == "100%")
            {
                sb.Append(@"addEvent(window, 'resize', " + ClientID + "_setTreeSize);");
                sb.Append(@"$(document).ready(function() {
                                " + ClientID + @"_setTreeSize();
                            });");
            }

            sb.Append(" function " + ClientID + "_scroll(obj) \n");
            sb.Append("{\n");
            sb.Append("  document.getElementById('" + ClientID + "_x').value = obj.scrollLeft;\n");
            sb.Append("  document.getElementById('" + ClientID + "_y').value = obj.scrollTop;\n");
            sb.Append("}\n");

            // The scroll position is restored on load only when width is 100%; otherwise this
            // happens only after a partial postback.
            if (this.v4Width.ToString() == "100%")
                sb.Append(ClientID).Append("_setScrollPositionTree();\n");

            sb.Append("");

            return "<script language=\"javascript\" type=\"text/javascript\">\n" + sb.ToString() + "</script>";
        }

    }
}
