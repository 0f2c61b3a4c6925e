/*
 * Renders a data grid as a fixed header table and a scrollable body. The body is built by a
 * Repeater whose row handler colours the rows and attaches client click handlers. A row click runs
 * a generated per-instance script that highlights the row and stores the row key and scroll
 * offsets in hidden inputs. It can then make an ASP.NET callback or a postback. On the next
 * postback, OnInit reads those inputs back, CreateChildControls writes them into fresh hidden
 * inputs, and OnPreRender emits a startup script that restores the scroll position.
 * RaisePostBackEvent turns the posted key into SelectedKeyValue and raises Click. Columns,
 * DataSource, KeyField, the selection and the flags all live in ViewState.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;
using Bramero.Base.Controls.Designers;

namespace Bramero.Base.Controls
{
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(GalroZaGrid), "Resource.GalroZaGrid.bmp")]
    [ToolboxData("<{0}:GalroZaGrid runat=server></{0}:GalroZaGrid>")]
    [Designer(typeof(GalroZaGridContainerControlDesigner))]
    public class GalroZaGrid : WebControl, ICallbackEventHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Builds the body rows between the table tags opened and closed by its header and footer
        /// templates; its ItemCreated handler is attached in the constructor so it fires during the
        /// DataBind in CreateChildControls.
        /// </summary>
        System.Web.UI.WebControls.Repeater r = new System.Web.UI.WebControls.Repeater();

        // Script do GALROZA
        System.Web.UI.WebControls.Literal liJavaScript = new System.Web.UI.WebControls.Literal();
        private System.Web.UI.WebControls.Literal liStyle;

        /// <summary>
        /// Key string posted back from the hidden input ClientID+"_txtID"; it stays "" on a first
        /// request and becomes SelectedKeyValue in RaisePostBackEvent.
        /// </summary>
        private string lID = "";
        /// <summary>
        /// Scroll offsets kept as invariant-culture number strings, because they are pasted
        /// straight into script and hidden inputs; ToScrollPosition guarantees a number, and "0" is
        /// the default.
        /// </summary>
        private string lPosY = "0";
        private string lPosX = "0";

        /// <summary>
        /// Replaced in CreateChildControls by the schema from Support.getGalroZaStyle, before the
        /// Repeater binds, so row colours and scripts use the replaced schema.
        /// </summary>
        public GalroZaStyle StyleSchema = new GalroZaStyle();

        /// <summary>
        /// Header panel; later in CreateChildControls this field is reassigned to the small spacer
        /// panel that holds the spreadsheet image.
        /// </summary>
        System.Web.UI.WebControls.Panel ph = new System.Web.UI.WebControls.Panel();
        /// <summary>
        /// Body panel holding the Repeater; the Height setter keeps its height in step, and
        /// CreateChildControls sets its final height.
        /// </summary>
        System.Web.UI.WebControls.Panel pm = new System.Web.UI.WebControls.Panel();

        /// <summary>
        /// Client expression that starts the ASP.NET callback; it is built in OnPreRender and
        /// embedded in the row-click function only when EnableCallback is true.
        /// </summary>
        string sCallBackFunctionInvocationOnClick;
        string sCallBackFunctionInvocationDblClick;

        /// <summary>
        /// Filled by LoadPostData from the posted field named after UniqueID.
        /// </summary>
        private string _value = "";

        /// <summary>
        /// Raised on automatic selection of the first keyed row, on a postback made by the
        /// row-click script, and from RaisePostDataChangedEvent.
        /// </summary>
        public event System.EventHandler Click;

        public GalroZaGrid()
        {
            // These go through the overridden Height and Width setters, so the body panel starts
            // at 200 pixels high as well.
            Height = 200;
            Width = 300;
            this.EnableViewState = true;

            r.ItemCreated += new System.Web.UI.WebControls.RepeaterItemEventHandler(r_ItemCreated);
        }

        protected override void OnInit(System.EventArgs e)
        {
            // Posted values exist only on a postback; on the first request the fields keep their
            // initial "" and "0".
            if (this.Page.IsPostBack)
            {
                // These form names match the hidden inputs written by GenerateScripts, which the
                // row-click script fills before posting.
                lID = this.Page.Request.Form[this.ClientID + "_txtID"];
                lPosX = ToScrollPosition(this.Page.Request.Form[this.ClientID + "_x"]);
                lPosY = ToScrollPosition(this.Page.Request.Form[this.ClientID + "_y"]);
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Parses with NumberStyles.Float and the invariant culture and re-formats the result, so
        /// "12.5" stays "12.5" and "1e2" becomes "100". Null, "", "abc" and "1,5" all return "0",
        /// because thousands separators are not allowed.
        /// </summary>
        private static string ToScrollPosition(string value)
        {
            double d;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(CultureInfo.InvariantCulture);
            return "0";
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            // Uses "message" as the client variable that carries the argument and "context" as the
            // context. GalroZaCallback receives the server result. The final true makes the
            // callback asynchronous.
            sCallBackFunctionInvocationOnClick = this.Page.ClientScript.GetCallbackEventReference(this, "message", "GalroZaCallback", "context", null, true);
            // The key includes the ClientID, so each instance registers its own startup script.
            this.Page.ClientScript.RegisterStartupScript(typeof(GalroZaGrid), typeof(GalroZaGrid).FullName + this.ClientID + "WebDoCallback", this.GenerateJavaOnClick(sCallBackFunctionInvocationOnClick), true);
            // Startup scripts are emitted near the end of the form, so the restore code can find
            // the body panel element.
            base.OnPreRender(e);
        }

        //------------------------------------------------------
        // propriedades
        public bool EnableCallback
        {
            get
            {
                object o = ViewState["EnableCallback"];
                // Falls back to false when the flag was never set.
                return ((bool)((o == null) ? false : o));
            }
            set
            {
                ViewState["EnableCallback"] = value;
            }
        }

        /// <summary>
        /// Joins the row's values for each non-empty name in KeyField, each followed by ';'. With
        /// KeyField "Id;Code" and a row with Id 5 and Code A, the result is "5;A;", trailing
        /// semicolon included. An empty KeyField yields "". The cast at the caller requires the
        /// data source to yield DataRowView items, such as a DataTable or DataView.
        /// </summary>
        private string KeyValues(System.Data.DataRowView drv)
        {
            string[] c = KeyField.Split(';');
            string sKeyValue = "";

            foreach (string s in c)
            {
                if (s.Length > 0)
                {
                    sKeyValue += drv[s].ToString() + ";";
                }
            }

            return sKeyValue;
        }

        private void r_ItemCreated(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Header and footer items keep an empty key, so they never take part in selection.
            string aID = "";
            string sUsedRowOnClick = "";
            string sUsedRowOnDblClick = "";

            // Only data items carry a DataItem; the key is built solely for Item and
            // AlternatingItem rows.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
            {
                aID = KeyValues((System.Data.DataRowView)e.Item.DataItem);
            }

            // Auto-selection only happens while nothing is selected. It only takes items with a
            // non-empty key, and it raises Click on the server while the rows are being built.
            if (this.SelectedKeyValue == "" && AutoSelectFirstRow && aID != "")
            {
                // Setting the key first makes every later row fail the empty-selection test, so
                // only the first keyed row is auto-selected.
                this.SelectedKeyValue = aID;
                OnClick(System.EventArgs.Empty);
            }

            // The key is escaped because it sits inside single quotes in the handler;
            // ClientID+"_oc" is the function defined in GenerateJavaOnClick.
            sUsedRowOnClick = "javascript:" + this.ClientID + "_oc(this,'" + HttpUtility.JavaScriptStringEncode(aID) + "');";
            if (RowOnDblClick != "")
                sUsedRowOnDblClick = "javascript:" + this.RowOnDblClick;

            switch (e.Item.ItemType)
            {
                case System.Web.UI.WebControls.ListItemType.AlternatingItem:
                    {
                        // The cast requires the item template's first control to be a TableRow.
                        System.Web.UI.WebControls.TableRow tr = (System.Web.UI.WebControls.TableRow)e.Item.Controls[0];

                        // Without a KeyField no click handlers are attached, so rows cannot be
                        // selected from the client.
                        if (this.KeyField != "")
                        {
                            tr.Attributes.Add("onclick", sUsedRowOnClick);
                            if (sUsedRowOnDblClick != "")
                                tr.Attributes.Add("ondblclick", sUsedRowOnDblClick);
                        }
                        // The whole key string is compared, so a SelectedKeyValue set from code
                        // must use the KeyValues form, for example "5;A;" rather than "5;A".
                        if (aID != "" && aID == this.SelectedKeyValue) // selecionado
                        {
                            tr.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowSelected);
                            tr.ForeColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.TextRowSelected);
                        }
                        else
                            tr.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowAlternating);

                        break;
                    }
                // Same logic as the alternating branch; only the unselected background colour
                // differs.
                case System.Web.UI.WebControls.ListItemType.Item:
                    {
                        System.Web.UI.WebControls.TableRow tr = (System.Web.UI.WebControls.TableRow)e.Item.Controls[0];

                        if (this.KeyField != "")
                        {
                            tr.Attributes.Add("onclick", sUsedRowOnClick);
                            if (sUsedRowOnDblClick != "")
                                tr.Attributes.Add("ondblclick", sUsedRowOnDblClick);
                        }
                        if (aID != "" && aID == this.SelectedKeyValue)
                        {
                            tr.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowSelected);
                            tr.ForeColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.TextRowSelected);
                        }
                        else
                            tr.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRow);

                        break;
                    }
                // Header, footer and separator items are left unstyled.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Id of the element whose value GalroZaCallback sets to the callback result; an empty
        /// string when unset.
        /// </summary>
        public string CallBackReturnControlClientID
        {
            get
            {
                string callbackResultControl = (string)ViewState["CallBackReturnControlClientID"];
                if (callbackResultControl != null) return callbackResultControl;
                return (string.Empty);
            }
            set
            {
                ViewState["CallBackReturnControlClientID"] = value;
            }
        }

        /// <summary>
        /// Client script for a row double-click, kept in ViewState under "onDblClick"; empty means
        /// no handler.
        /// </summary>
        public string RowOnDblClick
        {
            get
            {
                string callbackResultControl = (string)ViewState["onDblClick"];
                if (callbackResultControl != null) return callbackResultControl;
                return (string.Empty);
            }
            set
            {
                ViewState["onDblClick"] = value;
            }
        }
        /// <summary>
        /// When true, the row-click script posts back with argument "onclick", which leads to
        /// RaisePostBackEvent.
        /// </summary>
        public bool EnablePostback
        {
            get
            {
                object o = ViewState["EnablePostback"];
                return ((bool)((o == null) ? false : o));
            }
            set
            {
                ViewState["EnablePostback"] = value;
            }
        }

        /// <summary>
        /// When true, r_ItemCreated selects the first row with a non-empty key while nothing is
        /// selected.
        /// </summary>
        public bool AutoSelectFirstRow
        {
            get
            {
                object o = ViewState["AutoSelectFirstRow"];
                return ((bool)((o == null) ? false : o));
            }
            set
            {
                ViewState["AutoSelectFirstRow"] = value;
            }

        }

        /// <summary>
        /// Stored in ViewState and returned; nothing else in this class reads it.
        /// </summary>
        public string Text
        {
            get
            {
                String s = (String)ViewState["Text"];
                if (s != null) return s;
                return string.Empty;

            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1; the stored value is read back by parsing its string form.
        /// </summary>
        public int GalroZaHeaderHeight
        {
            get
            {
                if (this.ViewState["HeaderHeight"] != null)
                    return int.Parse(this.ViewState["HeaderHeight"].ToString());
                else
                    return 1;
            }
            set
            {
                this.ViewState["HeaderHeight"] = value;
            }
        }

        /// <summary>
        /// An unset list is created through the setter, so later calls get the same stored list and
        /// in-place Add calls persist. Because the list lives in ViewState, its items must be
        /// serializable for state to be saved.
        /// </summary>
        public System.Collections.Generic.List<GalroZaGridColumn> Columns
        {
            get
            {
                if (this.ViewState["Columns"] == null)
                {
                    Columns = new List<GalroZaGridColumn>();
                }
                return (System.Collections.Generic.List<GalroZaGridColumn>)this.ViewState["Columns"];
            }
            set
            {
                this.ViewState["Columns"] = value;
            }
        }

        /// <summary>
        /// Kept in ViewState as well, so the bound object must be serializable; it is handed to the
        /// Repeater in CreateChildControls.
        /// </summary>
        public Object DataSource
        {
            get
            {
                if (this.ViewState["DataSource"] == null)
                    return null;
                return this.ViewState["DataSource"];
            }
            set
            {
                this.ViewState["DataSource"] = value;
            }
        }

        /// <summary>
        /// "" means no selection; any other value has the KeyValues form, with a ';' after each key
        /// part.
        /// </summary>
        public string SelectedKeyValue
        {
            get
            {
                if (this.ViewState["SelectedKeyValue"] == null)
                    return "";
                return this.ViewState["SelectedKeyValue"].ToString();
            }
            set
            {
                this.ViewState["SelectedKeyValue"] = value;
            }
        }

        //--------------------------------------------------
        // Metodos
        // Adiciona uma coluna do grid
        public void AddColumn(GalroZaGridColumn column)
        {
            // Adds to the list held in ViewState, so the column survives postbacks.
            Columns.Add(column);
        }

        public void ClearColumn()
        {
            // Replaces the list with an empty one instead of clearing the stored instance.
            Columns = new List<GalroZaGridColumn>();
        }

        public override void DataBind()
        {
            // The body is not bound here; the Repeater binds in CreateChildControls.
            base.DataBind();
        }

        public override System.Web.UI.WebControls.Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // Keeps the body panel in step with the control, although CreateChildControls
                // later sets the body's own height.
                pm.Height = value;
            }
        }

        public override System.Web.UI.WebControls.Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Semicolon-separated column names that form each row's key; empty parts are skipped by
        /// KeyValues.
        /// </summary>
        public string KeyField
        {
            get
            {
                if (this.ViewState["KeyField"] == null)
                    return "";
                return this.ViewState["KeyField"].ToString();
            }
            set
            {
                this.ViewState["KeyField"] = value;
            }
        }

        protected override void CreateChildControls()
        {
            // Must come first, because the scripts and the row colours set during binding read
            // StyleSchema.
            StyleSchema = Support.Support.getGalroZaStyle(this);
            
            // Sorting uses the ordering GalroZaGridColumn defines. It changes the stored list, so
            // header cells and body cells come out in the same order.
            Columns.Sort();
            // Estilo do Cabecalho do Grid
            BorderColor = Color.Black;
            BorderWidth = 1;
            ph.ID = this.ID + "Header";
            // The header gradient uses IE-only filter syntax, matching the filters in the
            // generated scripts.
            ph.Attributes.Add("style", "float:left; filter: progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=" + StyleSchema.GradientUnselectedStart  + ",endColorStr=" + StyleSchema.GradientUnselectedEnd + ");");

            // cria script para scrool lateral
            doPrepareScript();

            // Cria os seripts
            GenerateScripts();
            this.Controls.Add(liJavaScript);

            // cria o cabecalho
            ph.Width = new System.Web.UI.WebControls.Unit(this.Width.Value - 17);
            ph.ScrollBars = System.Web.UI.WebControls.ScrollBars.Horizontal;


            System.Web.UI.WebControls.Table t = new System.Web.UI.WebControls.Table();
            // Table width is the sum of all header widths from HeadersWith; with widths 100 and
            // 150 it is 250.
            t.Width = new System.Web.UI.WebControls.Unit(this.HeadersWith());
            t.BorderWidth = 0;
            t.BackColor = System.Drawing.Color.Black;
            t.CellPadding = 1;
            t.CellSpacing = 1;

            System.Web.UI.WebControls.TableHeaderRow tr = new System.Web.UI.WebControls.TableHeaderRow();
            tr.BorderWidth = 0;

            foreach (GalroZaGridColumn col in this.Columns)
            {
                // Columns with no positive header width get no header cell.
                if (col.HeaderWidth.Value > 0)
                {
                    System.Web.UI.WebControls.TableHeaderCell c = new System.Web.UI.WebControls.TableHeaderCell();
                    c.Text = col.HeaderText;
                    c.Attributes.Add("style", "filter: progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=" + StyleSchema.GradientUnselectedStart + ",endColorStr=" + StyleSchema.GradientUnselectedEnd + ");");
                    // A fixed-width 17-pixel-high div with hidden overflow clips long header text
                    // to the column width.
                    System.Text.StringBuilder SB2 = new System.Text.StringBuilder();
                    SB2.Append("<div style=\"width:");
                    SB2.Append(col.HeaderWidth.Value.ToString());
                    SB2.Append("px; height:");
                    SB2.Append("17px; overflow:hidden;\" >");
                    SB2.Append(col.HeaderText);
                    SB2.Append("</div>");
                    System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                    l.Text = SB2.ToString();
                    c.Controls.Add(l);
                    tr.Cells.Add(c);
                }
            }
            t.Rows.Add(tr);
            ph.Controls.Add(t);
            this.Controls.Add(ph);

            // espaço da barra de scroll vertical
            ph = new System.Web.UI.WebControls.Panel();
            ph.Width = System.Web.UI.WebControls.Unit.Pixel(17);
            ph.Height = System.Web.UI.WebControls.Unit.Pixel(19);
            ph.Attributes.Add("style", "float:left;");

            System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
            // GetWebResourceUrl serves the image embedded in this assembly under the given
            // resource name.
            lit.Text = "<img src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.GalroZaExcel.png") + "\" alt=\"export do xls\">";
            ph.Controls.Add(lit);
            this.Controls.Add(ph);

            // adiciona o grid
            pm.ID = this.ID + "Main";
            // Temporary; after the Repeater is added the height is reset to Height minus 19.
            pm.Height = new System.Web.UI.WebControls.Unit(this.Height.Value - 10);
            pm.Width = this.Width;
            pm.ScrollBars = System.Web.UI.WebControls.ScrollBars.Both;
            // The body is moved up 19 pixels, the height of the spacer block beside the header.
            pm.Attributes.Add("style", "position:relative;top:-19px; left-1; background-color:white;");
            // Keeps the header's horizontal scroll aligned with the body through the registered
            // move_up function.
            pm.Attributes.Add("onscroll", "javascript:" + this.ClientID + "move_up(this);");

            TemplateBuilder routeHeader = new TemplateBuilder();
            // The table id ClientID+"MainTable" is what the row-click function searches to reset
            // row colours.
            routeHeader.AppendLiteralString("<table ID=\"" + this.ClientID + "MainTable\" border=\"0\" cellpadding=\"1px\" cellspacing=\"1px\" style=\"background-color:Black;\">");
            r.HeaderTemplate = routeHeader;
            TemplateBuilder routeEnd = new TemplateBuilder();
            routeEnd.AppendLiteralString("</table>");
            r.FooterTemplate = routeEnd;
            r.ItemTemplate = new GalroZaDataRow(this.Columns, this.ClientID);
            r.DataSource = this.DataSource;
            // Binding here fires r_ItemCreated for every item, which may auto-select a row and
            // raise Click.
            r.DataBind();

            pm.Controls.Add(r);
            // With the default height of 200 the body ends up 181 pixels high.
            pm.Height = new System.Web.UI.WebControls.Unit(this.Height.Value - 19);
            this.Controls.Add(pm);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            base.RenderControl(writer);
        }

        /// <summary>
        /// Adds every column's HeaderWidth, zero-width ones included; with no columns it returns 0.
        /// </summary>
        private double HeadersWith()
        {
            double d = 0;
            if (Columns != null)
            {
                foreach (GalroZaGridColumn col in this.Columns)
                    d += col.HeaderWidth.Value;
            }
            return d;
        }

        /// <summary>
        /// Gera script nescessário para o controle
        /// </summary>
        private void doPrepareScript()
        {
            // The block is keyed by type, the name "script" and the ClientID, so within one page
            // it is registered at most once per instance.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "script" + this.ClientID, "<script language='javascript' type='text/javascript' >" +
                "function " + this.ClientID + "move_up(value) {" + this.ClientID + "Header.scrollLeft = value.scrollLeft;}" +
                "</script>");
        }

        /// <summary>
        /// The three hidden inputs carry the key and scroll offsets back to OnInit on the next
        /// post. lID is attribute-encoded, while the offsets are inserted raw because
        /// ToScrollPosition made them numeric.
        /// </summary>
        private void GenerateScripts()
        {
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            SB.Append("\n<input type=\"hidden\" id=\"" + this.ClientID + "_txtID\" name=\"" + this.ClientID + "_txtID\" value=\"" + HttpUtility.HtmlAttributeEncode(lID) + "\"  />\n");
            SB.Append("\n<input type=\"hidden\" id=\"" + this.ClientID + "_x\" name=\"" + this.ClientID + "_x\" value=\"" + lPosX + "\"/>\n");
            SB.Append("\n<input type=\"hidden\" id=\"" + this.ClientID + "_y\" name=\"" + this.ClientID + "_y\" value=\"" + lPosY + "\"/>\n");
            SB.Append("<script language=\"javascript\" type=\"text/javascript\">\n");
            // Variaveis de cores
            SB.Append("var s = '" + StyleSchema.BackgroundRowSelected + "'; var u = '" + StyleSchema.BackgroundRow + "'; var a = '" + StyleSchema.BackgroundRowAlternating + "';\n");
            // Over
            SB.Append("\n\nfunction over(obj)\n");
            SB.Append("{\n");
            SB.Append("   obj.style.borderColor='" + StyleSchema.BorderColorLight + "';\n");
            SB.Append("   obj.style.backgroundColor='" + StyleSchema.GradientUnselectedEnd + "';\n");
            SB.Append("   obj.style.filter='progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=" + StyleSchema.GradientSelectedStart + ",endColorStr=" + StyleSchema.GradientSelectedEnd + ")';\n");
            SB.Append("}\n");
            // Out
            SB.Append("function out(obj)\n");
            SB.Append("{\n");
            SB.Append("   obj.style.borderColor='" + StyleSchema.BorderColorLight + "';\n");
            SB.Append("   obj.style.backgroundColor='" + StyleSchema.GradientUnselectedEnd + "';\n");
            SB.Append("   obj.style.filter='progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=" + StyleSchema.GradientUnselectedStart + ",endColorStr=" + StyleSchema.GradientUnselectedEnd + ")';\n");
            SB.Append("}\n");
            // Press
            SB.Append("function press(obj)\n");
            SB.Append("{\n");
            SB.Append("   obj.style.borderColor='" + StyleSchema.BorderColorLight + "';\n");
            SB.Append("   obj.style.backgroundColor='" + StyleSchema.GradientUnselectedEnd + "';\n");
            SB.Append("   obj.style.filter='progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=" + StyleSchema.GradientPressedStart + ",endColorStr=" + StyleSchema.GradientPresserEnd + ")';\n");
            SB.Append("}\n");
            SB.Append("</script>");
            liJavaScript.Text = SB.ToString();
        }

        /// <summary>
        /// Builds the startup script. It restores scroll and the selection, defines ClientID+"_oc"
        /// for row clicks, and defines GalroZaCallback. Key parts map to fields of Selecteds by
        /// position: with KeyField "Id;Code" and SelectedValue "5;A;", Selecteds.Id is "5" and
        /// Selecteds.Code is "A".
        /// </summary>
        private string GenerateJavaOnClick(String callbackFunction)
        {
            // Javascript responsável pela execução do CallBack
            System.Text.StringBuilder stb = new StringBuilder();

            stb.Append("\n");
            stb.Append(" var y = " + lPosY + ";\n");
            stb.Append(" var x = " + lPosX + ";\n");
            stb.Append(" var SelectedValue = '" + HttpUtility.JavaScriptStringEncode(SelectedKeyValue) + "';\n");

            stb.Append(" var Selecteds = new Array();\n");
            string[] c = KeyField.Split(';');
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i].Length > 0)
                    stb.Append(" Selecteds." + c[i] + " = SelectedValue.split(';')[" + i.ToString() + "];\n");
            }

            // Restores the scroll offsets that were posted in the hidden inputs, so the body keeps
            // its place across postbacks.
            stb.Append(" document.getElementById('" + this.ClientID + "Main').scrollTop =  " + lPosY + ";\n");
            stb.Append(" document.getElementById('" + this.ClientID + "Main').scrollLeft =" + lPosX + ";\n");

            // Called from each keyed row with the row element and its key.
            stb.Append("\n\nfunction " + this.ClientID + "_oc(tr,id){\n");
            stb.Append("  SelectedValue = id;\n");
            stb.Append("  var obj = document.getElementById('" + this.ClientID + "MainTable');\n");
            stb.Append("  if (obj)\n");
            stb.Append("   {\n");
            stb.Append("    elements = obj.getElementsByTagName('tr');\n");
            stb.Append("    for(i=0;i<elements.length;i++)\n");
            stb.Append("     {\n");
            // Counting from 0, even rows get the plain colours and odd rows the alternating ones,
            // matching the Item and AlternatingItem order the Repeater produces.
            stb.Append("      if(i%2 == 0)\n");
            stb.Append("      {\n");
            stb.Append("       elements[i].style.backgroundColor=u;\n");
            stb.Append("       elements[i].style.color='" + StyleSchema.TextRow + "';\n");
            stb.Append("      }else{\n");
            stb.Append("       elements[i].style.backgroundColor=a;\n");
            stb.Append("       elements[i].style.color='" + StyleSchema.TextRowAlternating + "';\n");
            stb.Append("      }\n");
            stb.Append("     }\n");
            stb.Append("   }\n");
            stb.Append("  tr.style.backgroundColor=s;\n");
            stb.Append("  tr.style.color='" + StyleSchema.TextRowSelected + "';\n");
            stb.Append("  var context;\n");
            // message is assigned without var, so it is the page-level variable that the callback
            // expression sends to the server.
            stb.Append("  message = id;\n");

            for (int i = 0; i < c.Length; i++)
            {
                if (c[i].Length > 0)
                    stb.Append("  Selecteds." + c[i] + " = SelectedValue.split(';')[" + i.ToString() + "];\n");
            }

            // Hidden inputs are filled before any callback or postback, so the server reads the
            // current key and scroll offsets in OnInit.
            stb.Append("  document.getElementById('" + this.ClientID + "_txtID').value = SelectedValue;\n");
            stb.Append("  document.getElementById('" + this.ClientID + "_x').value = " + this.ClientID + "Main.scrollLeft;\n");
            stb.Append("  document.getElementById('" + this.ClientID + "_y').value = " + this.ClientID + "Main.scrollTop;\n");
            stb.Append("  y = " + this.ClientID + "Main.scrollTop;\n");
            stb.Append("  x = " + this.ClientID + "Main.scrollLeft;\n");

            if (EnableCallback)
            {
                // The server runs RaiseCallbackEvent with the key and then GetCallbackResult,
                // whose value reaches GalroZaCallback as its first argument.
                stb.Append("  " + callbackFunction + "\n");
            }

            if (EnablePostback)
            {
                // The "onclick" argument is not used; RaisePostBackEvent takes the key from the
                // hidden input filled just above.
                stb.Append("  " + this.Page.ClientScript.GetPostBackEventReference(this, "onclick") + "\n");
            }
            stb.Append("}\n\n");

            stb.Append("function GalroZaCallback(context) {\n");
            // Writes the callback result, the selected key, into the element named by
            // CallBackReturnControlClientID.
            stb.Append("  document.getElementById('" + this.CallBackReturnControlClientID + "').value = context;\n");
            stb.Append("}\n");

            return stb.ToString();
        }


        private void ExportToExcel()
        {
            this.Context.Response.Clear();

            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            SB.Append("aa;bb;cc;dd\n");
            SB.Append("aa;bb;cc;dd\n");
            SB.Append("aa;bb;cc;dd\n");
            SB.Append("aa;bb;cc;dd\n");
            SB.Append("aa;bb;cc;dd\n");

            int b = SB.ToString().Length;

            byte[] oByte;
            GalroZaGrid.StringToByte(out oByte, SB.ToString());
            this.Context.Response.ContentType = "application/vnd.ms-excel";
            this.Context.Response.AppendHeader("Content-Disposition", "attachment;filename=" + System.DateTime.Now.ToShortDateString() + ".xls");
            this.Context.Response.OutputStream.Write(oByte, 0, b);
            this.Context.Response.End();
        }

        /// <summary>
        /// Copies each char as its low 8 bits, so 'é' (U+00E9) becomes 0xE9 while characters above
        /// U+00FF lose their high byte; the array is as long as the string.
        /// </summary>
        private static void StringToByte(out byte[] b, string str)
        {
            b = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                b[i] = (byte)(str[i]);
            }
        }

        public string GetCallbackResult()
        {
            // Runs after RaiseCallbackEvent in the same request, so it returns the key just
            // stored.
            return SelectedKeyValue;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // Receives the message value sent by the row-click script, which is the clicked row's
            // key.
            this.SelectedKeyValue = eventArgument;
        }

        protected virtual void OnClick(System.EventArgs e)
        {
            // Handlers run synchronously; with none attached nothing happens.
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }

        #region "IPostBackEventHandler"

        public void RaisePostBackEvent(string eventArgument)
        {
            // lID was read from the form in OnInit, which runs before postback events are raised,
            // so it holds the key the client stored.
            SelectedKeyValue = lID;
            OnClick(System.EventArgs.Empty);
        }

        #endregion

        #region "Evento de postback"

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Reads the field named by UniqueID; returning false means no data-changed event is
        /// requested through the return value.
        /// </summary>
        public bool LoadPostData(String postDataKey, NameValueCollection postCollection)
        {
            this._value = postCollection[this.UniqueID].ToString();
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
            // Raises Click with empty arguments, the same as a postback.
            this.OnClick(System.EventArgs.Empty);
        }

        #endregion

    }
}
