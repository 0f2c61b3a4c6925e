/*
 * Renders a collapsible box: a header table whose click toggles the display of a body element
 * named after the client ID, with the panel's child controls written inside that body. During init
 * it reads a posted value named ClientID plus "_hidden" to update the expanded flag and raise
 * OnExpandedChanged, and it registers a show/hide script. When AJAX is enabled, child creation
 * adds an UpdatePanel, plus a ScriptManager if the page has none, which AjaxUpdate can refresh
 * later. Header text and colour live in fields, while the AJAX settings are kept in view state so
 * they survive postbacks.
 */
using System;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Web.UI;

namespace Bramero.Base.Controls
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaPanel runat=server GalroZaHeaderText=Nagłówek />")]
    [DefaultEvent("OnExpandedChanged")]
    [ToolboxBitmap(typeof(GalroZaPanel), "Resource.GalroZaPanel.bmp")]
    public class GalroZaPanel : System.Web.UI.WebControls.Panel
    {
        private string _headerText;
        private Color _headerTextColor = Color.Black;
        /// <summary>
        /// When true, the outer table gets no id, the header loses its toggle click, and an X
        /// button is rendered in the header.
        /// </summary>
        private bool _close = false;
        /// <summary>
        /// Starts expanded; OnInit changes it from the posted hidden value.
        /// </summary>
        private bool _expanded = true;
        /// <summary>
        /// Created with every panel but added to Controls and rendered only when AJAX is enabled.
        /// </summary>
        private UpdatePanel upPanel = new UpdatePanel();

        [Bindable(true)]
        [Category("Appearance")]
        public string GalroZaHeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        public System.Drawing.Color GalroZaHeaderTextColor
        {
            get { return _headerTextColor; }
            set { _headerTextColor = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        public bool GalroZaExpanded
        {
            get { return _expanded; }
            set { _expanded = value; }
        }

        internal bool GalroZaClose
        {
            get { return _close; }
            set { _close = value; }
        }

        /// <summary>
        /// Kept in view state; an unset value reads as false.
        /// </summary>
        public bool GalroZaEnableAjax
        {
            get
            {
                if (ViewState["EnableAjax"] == null)
                    return false;
                else
                    return bool.Parse(ViewState["EnableAjax"].ToString() == "" ? "false" : "true");
            }
            set { ViewState["EnableAjax"] = value; }
        }

        /// <summary>
        /// Empty string when unset; CreateChildControls adds an async trigger only when this is
        /// non-empty.
        /// </summary>
        public string GalroZaAJAXControlID
        {
            get { if (ViewState["ACI"] == null) return ""; else return ViewState["ACI"].ToString(); }
            set { ViewState["ACI"] = value; }
        }

        public string GalroZaAJAXEventName
        {
            get { if (ViewState["AEN"] == null) return ""; else return ViewState["AEN"].ToString(); }
            set { ViewState["AEN"] = value; }
        }

        /// <summary>
        /// Raised from OnInit only when the posted display state differs from the current expanded
        /// flag.
        /// </summary>
        public event System.EventHandler OnExpandedChanged;

        protected override void OnInit(EventArgs e)
        {
            string hiddenValue = null;
            // Any exception while reading the request is swallowed and leaves the value null, so
            // nothing changes.
            try
            { hiddenValue = Page.Request[string.Format("{0}_hidden", ClientID)]; }
            catch (Exception) { }
            if (!string.IsNullOrEmpty(hiddenValue))
            {
                // Lowercasing makes the match case-insensitive, so "None" or "BLOCK" also count.
                hiddenValue = hiddenValue.ToLower();
                // Only a real change fires the event: "none" while expanded collapses it, "block"
                // while collapsed expands it, and any other value is ignored.
                if (hiddenValue == "none" && _expanded)
                {
                    _expanded = false;
                    if (OnExpandedChanged != null)
                        OnExpandedChanged(this, null);
                }
                else if (hiddenValue == "block" && !_expanded)
                {
                    _expanded = true;
                    if (OnExpandedChanged != null)
                        OnExpandedChanged.Invoke(this, new EventArgs());
                }
            }

            ClientScriptManager cs = Page.ClientScript;

            // The block is keyed by control type, so several panels on one page share a single
            // copy.
            if (!cs.IsClientScriptBlockRegistered(GetType(), "ShowHideClientScript"))
            {
                StringBuilder js = new StringBuilder();
                // toggleDisplay swaps the visibility of two elements and returns the second one's
                // new display value.
                js.Append("function toggleDisplay(id1,id2) {");
                js.Append("  if (document.getElementById(id1).style.display == 'none') {");
                js.Append("    document.getElementById(id1).style.display = 'block';");
                js.Append("    document.getElementById(id2).style.display = 'none';");
                js.Append("  } else {");
                js.Append("    document.getElementById(id1).style.display = 'none';");
                js.Append("    document.getElementById(id2).style.display = 'block';");
                js.Append("  }");
                js.Append("  return document.getElementById(id2).style.display;");
                js.Append("}");

                // The final true makes the script manager wrap the code in script tags.
                cs.RegisterClientScriptBlock(GetType(), "ShowHideClientScript", js.ToString(), true);
            }
        }

        protected override void CreateChildControls()
        {
            if (GalroZaEnableAjax)
            {
                // Reuses the page's ScriptManager; a new one is inserted at index 0 only when none
                // exists, so it precedes the UpdatePanel.
                ScriptManager sm = ScriptManager.GetCurrent(Page);

                if (sm == null)
                {
                    sm = new ScriptManager();
                    sm.ID = this.ClientID + "_sc";
                    sm.EnablePartialRendering = true;
                    Controls.AddAt(0, sm);
                }

                // IDs derive from ClientID, e.g. ClientID "pnlA" gives "pnlA_upPanel". Conditional
                // mode keeps it from refreshing on every async postback; AjaxUpdate forces a
                // refresh.
                upPanel.ID = this.ClientID + "_upPanel";
                upPanel.UpdateMode = UpdatePanelUpdateMode.Conditional;

                if (this.GalroZaAJAXControlID != "")
                {
                    AsyncPostBackTrigger tr = new AsyncPostBackTrigger();
                    tr.ControlID = this.GalroZaAJAXControlID;
                    tr.EventName = this.GalroZaAJAXEventName;
                    upPanel.Triggers.Add(tr);
                }

                Controls.Add(upPanel);
            }

            base.CreateChildControls();
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The UpdatePanel is written before the panel's table, not inside it.
            if (GalroZaEnableAjax)
                upPanel.RenderControl(writer);

            // A closable panel gets no id on its outer table.
            if (GalroZaClose == false)
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Id, this.ClientID);
            
            writer.AddAttribute(HtmlTextWriterAttribute.Width, Width.ToString());

            // This one client ID gets an extra CSS class.
            if(this.ClientID == "pnlLogin2")
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaPnlHeader pnlLogin");
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaPnlHeader");

            #region Tabela nagłówka panelu
            // The id, width and class queued above land on this outer table, since AddAttribute
            // applies to the next RenderBeginTag.
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaPnlHeaderTh");

            // Clicking the header cell flips the body element between block and none, e.g. for
            // ClientID "p1" it toggles p1Body.
            if (GalroZaClose == false)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:if(" + this.ClientID + "Body.style.display=='block') " + this.ClientID + "Body.style.display='none'; else " + this.ClientID + "Body.style.display='block';");

            writer.RenderBeginTag(HtmlTextWriterTag.Th);

            #region Tabela tekstu nagłówka i okna zamykania panelu
            // The nested table holds the header text on the left and, for closable panels, the
            // close button.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // ColorTranslator turns the colour into an HTML colour value, a name or a hex code.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(_headerTextColor));
            writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(_headerText==null?"":_headerText);
            writer.RenderEndTag();

            if (GalroZaClose)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // The X button hides the element whose id is ClientID and clears the value of the
                // element whose id is ClientID plus "tx".
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:" + this.ClientID + ".style.display='none'; document.getElementById('" + ClientID + "tx').value='';");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, "X");
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute("class", "btn");
                writer.AddAttribute("onmousemove", "over(this);");
                writer.AddAttribute("onmouseout", "out(this);");
                writer.AddAttribute("onmousedown", "press(this);");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "22px");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }

            // Closes the inner row and inner table opened for the header text.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag(); // th tabeli nagłówka panelu
            writer.RenderEndTag(); // tr tabeli nagłówka panelu
            #endregion
            #endregion

            #region Tabela zawartości (obudowa) panelu
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaPnlHeaderTd");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The body starts as display:block; its id matches the target of the header's onclick
            // toggle.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "Body");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaPnlBody");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:block;");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Because RenderBeginTag and RenderEndTag are overridden to do nothing, base.Render
            // writes only the child controls, without the Panel's own div.
            base.Render(writer);
            writer.RenderEndTag();

            // Closes the content row and the body table.
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag(); // td zawartości panelu
            writer.RenderEndTag(); // tr zawartości panelu
            writer.RenderEndTag(); // table główna panelu
            #endregion
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Left empty so the Panel's default wrapper tag is not emitted; Render builds its own
        /// table instead.
        /// </summary>
        public override void RenderBeginTag(System.Web.UI.HtmlTextWriter writer)
        {

        }

        public override void RenderEndTag(System.Web.UI.HtmlTextWriter writer)
        {
        }

        /// <summary>
        /// Refreshes the conditional UpdatePanel; does nothing when AJAX is disabled.
        /// </summary>
        public void AjaxUpdate()
        {
            if (GalroZaEnableAjax)
                upPanel.Update();
        }
    }
}
