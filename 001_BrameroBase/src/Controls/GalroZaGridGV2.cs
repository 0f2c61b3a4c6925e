/*
 * Renders a scrollable, data-bound grid as a GridView subclass, with its own header table, row
 * markup, quick-filter inputs, multi-select checkboxes and footer pager, all inside one outer div.
 * The page fills ColumnsGV and KeyField, then assigns a DataTable to DataSource. BindDataSource
 * filters and sorts the table's DefaultView and binds it, while the DataBinding and RowCreated
 * handlers rebuild the columns and collect one key per shown row into Keys. Generated script and
 * links send clicks, sorting, paging and filtering back as "name$value" strings, and
 * RaisePostBackEvent or RaiseCallbackEvent turn these into ViewState changes and events.
 * OnPreRender then rebinds on each postback, so the new state shows in the same response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

using Bramero.Base.Controls.Support;
using Bramero.Base.BaseClass;
using Bramero.Base.Configuration;
using System.Xml.XPath;

namespace Bramero.Base.Controls
{
    #region

    
    /// <summary>
    /// Almost every setting lives in ViewState, and each getter supplies a default, so a value set
    /// on the first request survives postbacks. pDataSource is a plain field, so the page must
    /// assign a DataTable to DataSource on every postback, because OnPreRender rebinds from it
    /// then.
    /// </summary>
    [ToolboxData("<{0}:GalroZaGridGV runat=server></{0}:GalroZaGridGV>")]
    public class GalroZaGridGV2 : GridView, ICallbackEventHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Jest przekazane o jest filtrowanie po kolumnach
        /// </summary>
        private bool isQuickFiltered;

        /// <summary>
        /// Czy w gridzie jest wskaz/zaznaczony wiersz - jest to u¿ywane przy renderowaniu 
        /// poniewa¿ w linii jest inny kolor wypelnienia wskazanego wiersza
        /// </summary>
        private bool lFindSelected;

        /// <summary>
        /// Inforamcja o iloœci wierszy w Gridzie
        /// </summary>
        public int RowCount; 

        /// <summary>
        /// Tekst JavaScript'u który musi siê znaleŸæ nad inputem który zawiera wybran¹ wartoœæ
        /// </summary>
        private string sCallBackFunctionInvocationOnClick;

        /// <summary>
        /// Przechowuje DataSource.
        /// </summary>
        private object pDataSource;

        /// <summary>
        /// Event wywo³ywany przy klikniêciu w gridzie.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Event wywo³ywany przy uaktywnieniu dodatkowych filter zbudowanych 
        /// z kontrolek ?? pozwala wykonywaæ metody zwi¹zane z filtrowaniem
        /// </summary>
        public event EventHandler QuickFilterClick;

        /// <summary>
        /// Event wywo³ywany przy uaktywnieniu dodatkowych filter zbudowanych 
        /// z kontrolek ?? pozwala wykonywaæ metody zwi¹zane z filtrowaniem
        /// </summary>
        public event EventHandler ShowQuickFilterClick;

        /// <summary>
        /// Event wywo³ywany przy zmianie sortowania
        /// </summary>
        public event EventHandler SortChange;

        /// <summary>
        /// Event wywo³ywany przy zmianie strony w paginacji
        /// </summary>
        public event PageChangedHandler PageChanged;

        /// <summary>
        /// Raised for each editor that a grid column template makes, so the page can set it up.
        /// </summary>
        public event EditControlConfigure ConfigureEditor;

        /// <summary>
        /// Wraps the editor and its field name in GridCtrlEventArg and raises ConfigureEditor with
        /// this grid as sender. Nothing happens when no handler is attached.
        /// </summary>
        public virtual void OnConfigureEditor(IARxControl ctrl, string fieldID)
        {
            if (ConfigureEditor != null)
                ConfigureEditor(this, new GridCtrlEventArg(ctrl, fieldID));
        }

        /// <summary>
        /// Tablica zawieraj¹ca textBoxy zwi¹zane z filtrowaniem danych
        /// </summary>
        public string[] quickFilters
        {
            // Stores an empty array on first read, so readers get an empty array even after the
            // "filter" postback sets the property to null. Entries line up with ColumnsGV by
            // index, and filterDoSearch fills only the columns wider than zero.
            get
            {
                if (this.ViewState["quickFilters"] == null)
                {
                    this.ViewState["quickFilters"] = new string[0];
                }
                return (string[])this.ViewState["quickFilters"];
            }
            set
            {
                this.ViewState["quickFilters"] = value;
            }
        }

        /// <summary>
        /// Przechowuje Klucze wiersza
        /// </summary>
        public List<string> Keys
        {
            // Holds one entry per data row of the page currently bound, in row order, each being
            // the KeyValues string of that row. It is cleared at the header row and in
            // BindDataSource, rebuilt by RowCreated, and read back by KeyOfRow when a click or
            // callback arrives.
            get
            {
                if (this.ViewState["Keys"] == null)
                {
                    this.ViewState["Keys"] = new List<string>();
                }
                return (List<string>)this.ViewState["Keys"];
            }
            set
            {
                this.ViewState["Keys"] = value;
            }
        }

        public string GalroZaRecordCountPrompt
        {
            get
            {
                if (this.ViewState["RecordCountPrompt"] == null)
                {
                    // The footer fills {0} with GalroZaTotalRows under SQL paging and with
                    // RowCount otherwise.
                    this.ViewState["RecordCountPrompt"] = "Rekordów: {0}";
                }
                return (string)this.ViewState["RecordCountPrompt"];
            }
            set
            {
                this.ViewState["RecordCountPrompt"] = value;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Styl kontrolki
        /// </summary>
        public GalroZaStyle StyleSchema = new GalroZaStyle();

        /// <summary>
        /// Pierwszy klucz
        /// </summary>
        private string lFirstKeyValue = "";
        /// <summary>
        /// Ostatnia pozycja Y scrolla
        /// </summary>
        private string lPosY = "0";
        /// <summary>
        /// The scroll offsets and checked keys are raw strings taken from the hidden _x, _y and _m
        /// inputs on postback. Render writes them back into those inputs attribute-encoded, and the
        /// script gets the offsets only through ScrollPosition.
        /// </summary>
        private string lPosX = "0";

        /// <summary>
        /// Id zaznaczonych checkBoxow w Grid
        /// </summary>
        private string lMultiSelectIDs = "";

        #endregion

        #region Konstruktory
        /// <summary>
        /// Konstruktor kontrolki
        /// </summary>
        public GalroZaGridGV2()
            : base()
        {
            //Domyœlnie wy³¹czamy nag³ówek.
            this.ShowHeader = false;
            //Umo¿liwiamy sortowanie
            this.AllowSorting = true;
            //W³¹czamy ViewState - dziêki temu informacje o wszystkich "selectedRow" itp. przechowywane s¹ miêdzy postbackami.
            this.EnableViewState = true;

            // DataBinding rebuilds Columns from ColumnsGV before any rows exist. RowCreated then
            // gives each row its key, click handlers, colours and the custom cell renderer.
            this.RowCreated+=new GridViewRowEventHandler(GalroZaGridGV_RowCreated);
            this.DataBinding += new EventHandler(GalroZaGridGV_DataBinding);
        }

        /// <summary>
        /// Metoda wywo³ywana przy zmianie paginacji - resetujemy szukanie do pierwszego rekordu
        /// </summary>
        private void GalroZaGridGV_PageIndexChanged(object sender, EventArgs e)
        {
            this.GalroZaPageIndex = 1;
        }

        /// <summary>
        /// Obs³uga postbacków w tej kontrolce
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // On postback this picks up the state the client script left in the hidden inputs;
            // Request.Form returns null for any input that was not posted. On the first request
            // the selection is reset to none (-1 and an empty key), which lets AutoSelectFirstRow
            // choose row 0.
            if (this.Page.IsPostBack)
            {
                lPosX = this.Page.Request.Form[this.ClientID + "_x"];
                lPosY = this.Page.Request.Form[this.ClientID + "_y"];
                lMultiSelectIDs = this.Page.Request.Form[ClientID + "_m"];
            }
            else
            {
                //Index zaznaczenia
                this.GalroZaSelectedIndex = -1;
                //Klucz wiersza
                this.GalroZaSelectedKeyValue = "";
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Dodawanie kolumn z wartoœci przechowywanej w ColumnsGV
        /// </summary>
        private void GalroZaGridGV_DataBinding(object sender, EventArgs e)
        {
            //Jeœli mamy zdefiniowane jakieœ kolumny
            if (this.ColumnsGV.Count > 0)
            {
                //Jeœli nie uaktywniliœmy jeszcze filtrów to bindowanie bêdzie tylko raz ;)
                if (this.GalroZaShowQuickFilter && this.Context.Request.Form.Count == 0 && !this.isQuickFiltered)
                {
                    // The flag is set before BindDataSource because that method calls
                    // base.DataBind, which raises DataBinding again. The nested pass sees the flag
                    // and only rebuilds the columns. This branch runs only on a request with no
                    // posted form and the filter row already switched on.
                    this.isQuickFiltered = true;
                    BindDataSource();
                }
                //Wy³¹czamy auto generowanie kolumn
                this.AutoGenerateColumns = false;
                //Musimy wyczyœciæ obecnie wyœwietlane kolumny - w ten sposób mo¿na "dynamicznie" sterowaæ wyœwietlanymi kolumnami.
                this.Columns.Clear();
                //Dodajemy kolumny
                foreach (GalroZaGridColumn grdColumn in this.ColumnsGV)
                {
                    // Adds one BoundField per ColumnsGV entry, in the same order, so cell i of a
                    // row belongs to ColumnsGV[i]; RenderRow and the width loop in RowCreated rely
                    // on this. A negative HeaderWidth hides the field rather than dropping it. The
                    // column's format string is wrapped as a composite format, so "N2" becomes
                    // "{0:N2}".
                    BoundField bField = new BoundField();
                    //Nag³ówek
                    bField.HeaderText = this.GalroZaRemoveHTMLTag ? Shareds.RemoveHtmlTags(grdColumn.HeaderText) : grdColumn.HeaderText;
                    //Szerokoœc nag³ówka(i tym samym kolumny)
                    if (grdColumn.HeaderWidth.Value < 0) bField.Visible = false;
                    else bField.HeaderStyle.Width = grdColumn.HeaderWidth;

                    //Nazwa pola w DataSource
                    bField.DataField = grdColumn.FieldName;
                    //Format wyœwietlenia
                    bField.DataFormatString = "{0:" + grdColumn.DataFormatString + "}";
                    //Html nie kodujemy anie go nie dekodujemy
                    bField.HtmlEncode = false;

                    bField.ItemStyle.HorizontalAlign = grdColumn.Align;
                    bField.HeaderStyle.HorizontalAlign = grdColumn.Align;
                    this.Columns.Add(bField);
                }

                // The grid width is the sum of all HeaderWidth values, negative ones included (see
                // HeadersWidth).
                this.Width = new Unit(this.HeadersWidth());
            }
        }

        /// <summary>
        /// Joins the values of the columns named in KeyField and puts a semicolon after each one.
        /// Empty names, such as the one after a trailing separator, are skipped. For example,
        /// KeyField "Id;Code" with a row where Id is 5 and Code is A gives "5;A;". An empty
        /// KeyField gives an empty key.
        /// </summary>
        private string KeyValues(DataRowView drv)
        {
            string[] mKeys = this.KeyField.Split(';');
            string eResult = "";
            foreach (string mKey in mKeys)
                if (mKey.Length > 0)
                    eResult += drv.Row[mKey].ToString() + ";";

            return eResult;
        }

        private void AddNextKey(string key)
        {
            Keys.Add(key);
        }

        /// <summary>
        /// The key of the row of the given index. The index counts from the first row of the data
        /// (under Mono's GridView, from the first row of the page), and Keys holds the keys of the
        /// page shown.
        /// </summary>
        private string KeyOfRow(int rowIndex)
        {
            // With paging on, the absolute index is reduced to a position on the shown page. For
            // example, with PageSize 10, row index 23 reads Keys[3].
            return Keys[AllowPaging ? rowIndex % PageSize : rowIndex];
        }


        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
        }

        private void GalroZaGridGV_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // data stays empty for header, footer and pager rows; only data rows carry a
            // DataRowView to build a key from.
            string data = "";
            string onclick = "";
            string ondblclick = "";
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                data = KeyValues((DataRowView)e.Row.DataItem);
            }

            // When AutoSelectFirstRow is on and nothing is selected, the first data row created
            // becomes the selection. GalroZaSelectedIndex is 0 after that, so later rows skip this
            // branch.
            if (GalroZaSelectedIndex == -1 && e.Row.RowType == DataControlRowType.DataRow && this.AutoSelectFirstRow)
            {
                GalroZaSelectedIndex = 0;
                GalroZaSelectedKeyValue = data;
            }

            // The click script passes DataItemIndex, which counts across the whole data source,
            // not RowIndex within the page. The same number comes back as the callback argument or
            // in a "click$" postback, and KeyOfRow maps it to a key.
            onclick = "javascript:" + this.ClientID + "_oc(this,\"" + e.Row.DataItemIndex.ToString() + "\");";
            if (this.RowOnDblClick != "") ondblclick = "javascript:" + this.RowOnDblClick;

            DataRowView drv = (DataRowView)e.Row.DataItem;
            e.Row.Attributes.Add("width", this.HeadersWidth().ToString() + "px");

            // Pager rows are handed to RenderPager, while the visible pager is written at the end
            // of Render. Every other row gets a fixed width and a right border on each of its
            // first ColumnsGV.Count cells, so such a row must have at least that many cells.
            if (e.Row.RowType == DataControlRowType.Pager)
            {
                e.Row.SetRenderMethodDelegate(new RenderMethod(this.RenderPager));
            }
            else
            {
                for (int i = 0; i < ColumnsGV.Count; i++)
                {
                    e.Row.Cells[i].Attributes.Add("style", "width:" + ColumnsGV[i].HeaderWidth.ToString() + "; border-right:solid 1px " + StyleSchema.GradientUnselectedEnd + ";");
                }
            }

            switch (e.Row.RowType)
            {
                #region case DataControlRowType.Header:

                // A new header row starts a fresh key list, so Keys matches the rows of the latest
                // binding.
                case DataControlRowType.Header:
                    this.Keys = new List<string>();
                    break;
                #endregion
                #region case DataControlRowType.DataRow:
                case DataControlRowType.DataRow:
                    // Keys are appended in creation order, which is row order on the page. The
                    // modulo index in KeyOfRow depends on this.
                    this.AddNextKey(data);

                    // The key is copied onto the row so RenderRow can use it as the checkbox
                    // value.
                    if (GalroZaMultiSelect) e.Row.Attributes.Add("key", data);

                    // Click handlers are added only when KeyField is set, because without it every
                    // key would be empty.
                    if (this.KeyField != "")
                    {
                        e.Row.Attributes.Add("onclick", onclick);
                        if (ondblclick != "") e.Row.Attributes.Add("ondblclick", ondblclick);
                    }

                    // The selected row is matched by its absolute DataItemIndex and gets the
                    // selected colours. Other rows alternate colours by RowIndex parity within the
                    // page: RowIndex 0 uses BackgroundRow and RowIndex 1 uses
                    // BackgroundRowAlternating.
                    if (e.Row.DataItemIndex == this.GalroZaSelectedIndex)
                    {
                        this.lFindSelected = true;
                        e.Row.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowSelected);
                        e.Row.ForeColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.TextRowSelected);
                    }
                    else if (e.Row.RowIndex % 2 == 0)
                        e.Row.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRow);
                    else if (e.Row.RowIndex % 2 != 0)
                        e.Row.BackColor = System.Drawing.ColorTranslator.FromHtml(StyleSchema.BackgroundRowAlternating);

                    // From here on, the row's cells are written by RenderRow instead of by its
                    // child controls.
                    e.Row.SetRenderMethodDelegate(new RenderMethod(this.RenderRow));
                    break;
                    #endregion
            }

        }

        /// <summary>
        /// Renderowanie wiersza gridView
        /// </summary>
        private void RenderRow(HtmlTextWriter output, Control container)
        {
            // Writes a data row's cells by hand: an optional checkbox cell first, then one cell
            // per non-hidden column, holding either text or an editor control. The bound TableCell
            // is read only for its text, which BoundField has already formatted with
            // DataFormatString.
            System.Web.UI.WebControls.GridViewRow row = (GridViewRow)container;
            TableRow tableRow = (TableRow)container;

            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                //render checkbox
                if (GalroZaMultiSelect && i == 0)
                {
                    // The checkbox value is the row key set in RowCreated, so checkbox values
                    // collected on the client are row keys. On postback the box is shown ticked
                    // when Request.Form holds a value under ClientID + "chk" + DataItemIndex.
                    string val = row.Attributes["key"];
                    CheckBox chkColumn = new CheckBox();
                    chkColumn.EnableViewState = true;
                    chkColumn.ID = ClientID + "chk" + row.DataItemIndex.ToString();
                    chkColumn.InputAttributes.Add("value", val);

                    if (Page.IsPostBack && this.Page.Request.Form[ClientID + "chk" + row.DataItemIndex.ToString()] != null)
                    {
                        chkColumn.Checked = true;
                    }

                    output.Write("<td align=\"center\">");
                    chkColumn.RenderControl(output);
                    output.Write("</td>");
                }

                // Columns with a negative HeaderWidth were hidden in DataBinding and are skipped
                // here too. A width of 0 still produces a cell.
                if (ColumnsGV[i].HeaderWidth.Value > -1)
                {
                    TableCell tCell = (TableCell)container.Controls[i];

                    if (ColumnsGV[i].AllowEdit)
                    {
                        output.Write("<td align='" + ColumnsGV[i].Align.ToString() + "'><div style=\"overflow:hidden;padding:0px;margin:0px; width:" + ColumnsGV[i].HeaderWidth.ToString() + ";cursor:pointer;\">");

                        // An empty bound cell comes through as "&nbsp;", and every editor below
                        // treats that as no value. TXT editors start from the tag-stripped text
                        // whatever GalroZaRemoveHTMLTag says.
                        string value = Shareds.RemoveHtmlTags(tCell.Text);

                        // Editors are 2 pixels narrower than their column. Their ID joins
                        // ClientID, field name and DataItemIndex: grid "g1", field "Qty" and row 7
                        // give "g1Qty7", which is also the form key read on the next postback.
                        double wField = ColumnsGV[i].HeaderWidth.Value - 2;
                        string strID = this.ClientID + ColumnsGV[i].FieldName + row.DataItemIndex.ToString();
                        switch (ColumnsGV[i].FieldType)
                        {
                            case "TXT":
                                GalroZaTextBox fieldsText = new GalroZaTextBox();
                                fieldsText.ID = strID;
                                fieldsText.GalroZaStyle = "padding:0px;margin:0px;";

                                // On postback the typed text is taken from the form unless NoCache
                                // is set. Paging, sorting and the filter handlers set NoCache, so
                                // after rows move each box shows the data value instead of text
                                // posted for whatever row held that index before; OnClick clears
                                // the flag again.
                                if (this.Page.IsPostBack && !ColumnsGV[i].NoCache)
                                {
                                    string sValue = this.Page.Request.Form[strID];
                                    fieldsText.GalroZaValue = sValue;
                                }
                                else fieldsText.GalroZaValue = value == "&nbsp;" ? "" : value;

                                fieldsText.GalroZaWidth = new Unit(wField);
                                fieldsText.RenderControl(output);
                                break;
                            case "CHK":
                                // CHK and NTX editors parse the cell text with int.Parse and
                                // double.Parse, so such a cell must hold a plain integer, or a
                                // number in the current culture.
                                GalroZaCheckBox fieldsCHK = new GalroZaCheckBox() { ID = strID, GalroZaValue = value == "&nbsp;" ? null : (object)int.Parse(tCell.Text), GalroZaWidth = new Unit(wField) };
                                fieldsCHK.RenderControl(output);
                                break;
                            case "NTX":
                                GalroZaNumericBox fieldsNTX = new GalroZaNumericBox() { ID = strID, GalroZaValue = value == "&nbsp;" ? null : (object)double.Parse(tCell.Text), GalroZaWidth = new Unit(wField), GalroZaValidateReq = ColumnsGV[i].ValidateReq };
                                fieldsNTX.RenderControl(output);
                                break;
                        }
                    }
                    else
                    {
                        output.Write("<td align='" + ColumnsGV[i].Align.ToString() + "'><div style=\"overflow:hidden; width:" + ColumnsGV[i].HeaderWidth.ToString() + ";cursor:pointer;\">");

                        // A read-only CHK column shows a disabled checkbox, ticked for any
                        // non-zero integer and left empty for a blank cell.
                        if (ColumnsGV[i].FieldType == "CHK")
                        {
                            output.Write("<input type=\"checkbox\" disabled=\"disabled\" ");
                            output.Write(tCell.Text == "&nbsp;" || int.Parse(tCell.Text) == 0 ? "" : "checked=\"checked\"");
                            output.Write(" />");
                        }
                        else
                            output.Write(this.GalroZaRemoveHTMLTag ? Shareds.RemoveHtmlTags(tCell.Text) : tCell.Text);
                    }
                    output.Write("</div></td>");
                }

            }
        }

        /// <summary>
        /// Renderowanie paginacji
        /// </summary>
        private void RenderPager(HtmlTextWriter output, Control container)
        {
        }

        #region

        /// <summary>
        /// Informacja o tym jak maj¹ siê zachowwaæ wiersze np.: "postback:true;..."
        /// </summary>
        public string RowOnDblClick
        {
            // Script text placed after "javascript:" in each data row's ondblclick attribute. When
            // it is empty, no attribute is added.
            get
            {
                string s = (string)ViewState["onDblClick"];
                return (s != null) ? s : string.Empty;
            }
            set { ViewState["onDblClick"] = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Ustawiamy wstêpne wypadowanie kontrolki
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Builds the client call that sends the variable "message" to RaiseCallbackEvent and
            // passes the result to ClientID_cb. The final true argument makes the call
            // asynchronous. GenerateJavaOnClick embeds this call inside ClientID_oc.
            sCallBackFunctionInvocationOnClick = Page.ClientScript.GetCallbackEventReference(this, "message", ClientID + "_cb", "context", null, true);

            Page.ClientScript.RegisterStartupScript(typeof(GalroZaGrid), this.ClientID + "_WebDoCallback", GenerateJavaOnClick(sCallBackFunctionInvocationOnClick), true);
            // _scroll copies the data div's scrollLeft to the header and _scrollH does the
            // reverse, so the two stay aligned horizontally.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), this.ClientID, @"<script language=""javascript"" type=""text/javascript"" >function " + this.ClientID + "_scroll(obj) {document.getElementById('" + this.ClientID + "_Header').scrollLeft = obj.scrollLeft;}function " + this.ClientID + "_scrollH(obj) {document.getElementById('" + this.ClientID + "_Data').scrollLeft = obj.scrollLeft;}</script>");
            base.OnPreRender(e);
            // Rebinding happens after base.OnPreRender, and so after RaisePostBackEvent has
            // changed sort, filter, page or NoCache. That is why the response shows the new state.
            if (Page.IsPostBack)
            {
                BindDataSource();
            }
        }

        #endregion

        /// <summary>
        /// Czy automatycznie ma byæ zaznaczony pierwszy wiersz
        /// </summary>
        public bool AutoSelectFirstRow
        {
            get
            {
                object o = this.ViewState["AutoSelectFirstRow"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["AutoSelectFirstRow"] = value;
            }
        }

        /// <summary>
        /// Czy mozliwe jest zaznaczanie kilku wierszy
        /// </summary>
        public bool GalroZaMultiSelect
        {
            // Defaults to true. Unless it is switched off, rows get a checkbox column, the header
            // gets a check-all box, and the page gets the _m hidden input and the checkbox helper
            // functions.
            get
            {
                object o = this.ViewState["MultiSelect"];
                return (o == null ? true : (bool)o);
            }
            set
            {
                ViewState["MultiSelect"] = value;
            }
        }

        /// <summary>
        /// Czy wykonywaæ PostBack po zmienie rekordu
        /// </summary>
        public bool EnablePostback
        {
            // When true, a row click also posts "click$index", which RaisePostBackEvent turns into
            // a Click event.
            get
            {
                object o = this.ViewState["EnablePostback"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["EnablePostback"] = value;
            }
        }

        #region Other properties

        /// <summary>
        /// Hides GridView.DataSource. It keeps the raw object, while base.DataSource gets the
        /// filtered DataView. Setting a non-null value binds at once, so the columns, KeyField and
        /// filter settings are read at assignment time.
        /// </summary>
        public object DataSource
        {
            get
            {
                return pDataSource;
            }
            set
            {
                pDataSource = value;
                if (value != null) BindDataSource();
            }
        }

        private void BindDataSource() 
        {
            // Works on the table's DefaultView, so RowFilter and Sort are set on that shared view.
            // The value must be a DataTable, otherwise the cast throws.
            DataView dv = ((DataTable)DataSource).DefaultView;
            if (this.GalroZaShowQuickFilter)
            {
                // The filter starts as "1 = 1 " so each column can simply append " AND ..."; when
                // nothing was appended, RowFilter is cleared instead.
                string rFilter = "1 = 1 ";
                for (int i = 0; i < this.ColumnsGV.Count; i++)
                {
                    GalroZaGridColumn col = this.ColumnsGV[i];
                    // A column takes part only when it is visible (width above zero) and its entry
                    // in quickFilters is filled. quickFilters is indexed the same way as
                    // ColumnsGV.
                    if (col.HeaderWidth.Value > 0 &&
                        quickFilters != null &&
                        quickFilters.Length > 0 &&
                        quickFilters[i] != "")
                    {
                        // For DateTime columns the filter matches the whole day of the typed date,
                        // from 00:00:00 to 23:59:59, and text that does not parse falls back to
                        // today. All other types are converted to strings and must contain the
                        // typed text somewhere.
                        if (((DataTable)DataSource).Columns[col.FieldName].DataType.ToString() == "System.DateTime")
                        {
                            DateTime dt;
                            if (DateTime.TryParse(quickFilters[i], out dt))
                            {
                                rFilter += " AND Convert(" + col.FieldName + ",'System.DateTime') >= '" + dt.ToShortDateString() + " 00:00:00'" + " AND Convert(" + col.FieldName + ",'System.DateTime') <= '" + dt.ToShortDateString() + " 23:59:59' ";
                            }
                            else
                            {
                                rFilter += " AND Convert(" + col.FieldName + ",'System.DateTime') >= '" + DateTime.Now.ToShortDateString() + " 00:00:00'" + " AND Convert(" + col.FieldName + ",'System.DateTime') <= '" + DateTime.Now.ToShortDateString() + " 23:59:59' ";
                            }
                        }
                        else
                        {
                            // EscapeLikeValue makes quotes and wildcard characters literal, so
                            // typing "50%" searches for the text "50%" itself.
                            rFilter += " AND Convert(" + col.FieldName + ",'System.String') LIKE '%" + EscapeLikeValue(this.quickFilters[i]) + "%'";
                        }
                    }
                }

                if (rFilter != "1 = 1 ")
                    dv.RowFilter = rFilter;
                else
                    dv.RowFilter = "";
            }
            else
                dv.RowFilter = "";

            // The column name is bracketed for the DataView sort syntax; expression "Name" with
            // descending direction gives "[Name] DESC ". An empty expression keeps the view's
            // current order.
            if (this.GalroZaSortExpression != "")
                dv.Sort = "[" + GalroZaSortExpression + "]" + ((this.GalroZaSortDirection == SortDirection.Ascending) ? "" : " DESC ");

            // Keys is emptied before DataBind, so RowCreated fills it only with the rows of this
            // binding. RowCount is the filtered count, not the size of the table.
            base.DataSource = dv;
            this.Keys = new List<string>();
            base.DataBind();
            this.RowCount = dv.Count;
        }

        /// <summary>
        /// Zabezpiecza wartoœæ filtra wstawian¹ do wyra¿enia LIKE
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // A quote is doubled so it stays inside the quoted literal. [, ], * and % are wrapped
            // in brackets, which is how DataColumn expressions match them literally. For example,
            // O'Ne*l becomes O''Ne[*]l. A null input comes back as null.
            if (value == null) return value;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '\'') sb.Append("''");
                else if (ch == '[' || ch == ']' || ch == '*' || ch == '%') sb.Append('[').Append(ch).Append(']');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Ustawiamy / zczytujemy kolumny
        /// </summary>
        public List<GalroZaGridColumn> ColumnsGV
        {
            get
            {
                // The list is created on first read and kept in ViewState so it survives
                // postbacks, which means its items must be serializable for ViewState. AddColumn
                // changes this list in place, and ClearColumns replaces it.
                if (this.ViewState["Columns"] == null)
                    this.ColumnsGV = new List<GalroZaGridColumn>();

                return (List<GalroZaGridColumn>)this.ViewState["Columns"];
            }
            set
            {
                this.ViewState["Columns"] = value;
            }
        }

        public string GalroZaExportPage
        {
            // When this is not empty, the header corner shows an Excel icon that opens this URL in
            // a popup window.
            get { return this.ViewState["ExportPage"] == null ? "" : this.ViewState["ExportPage"].ToString(); }
            set { this.ViewState["ExportPage"] = value; }

        }

        /// <summary>
        /// Wartoœæ zwi¹zana z aktualnie klikniêtym wierszem
        /// </summary>
        public string GalroZaSelectedKeyValue
        {
            // Holds the KeyValues string of the selected row, for example "5;A;". Row clicks,
            // callbacks and AutoSelectFirstRow set it.
            get { return this.ViewState["SelectedKeyValue"] == null ? "" : this.ViewState["SelectedKeyValue"].ToString(); }
            set { this.ViewState["SelectedKeyValue"] = value; }

        }

        public SortDirection GalroZaSortDirection
        {
            get { return this.ViewState["GalroZaSortDirection"] == null ? SortDirection.Ascending : (SortDirection)this.ViewState["GalroZaSortDirection"]; }
            set { this.ViewState["GalroZaSortDirection"] = value; }

        }

        /// <summary>
        /// A column FieldName used for the Sort in BindDataSource. The "sort$" postback sets it,
        /// and an empty value leaves the data unsorted.
        /// </summary>
        public string GalroZaSortExpression
        {
            get { return this.ViewState["GalroZaSortExpression"] == null ? "" : this.ViewState["GalroZaSortExpression"].ToString(); }
            set { this.ViewState["GalroZaSortExpression"] = value; }
        }

        public void AddColumn(GalroZaGridColumn column)
        {
            this.ColumnsGV.Add(column);
        }
        public void ClearColumns()
        {
            this.ColumnsGV = new List<GalroZaGridColumn>();
        }
        /// <summary>
        /// Semicolon-separated column names that make up the row key. When it is empty, rows get no
        /// click handlers.
        /// </summary>
        public string KeyField
        {
            get
            {
                return this.ViewState["KeyField"] == null ? "" : this.ViewState["KeyField"].ToString();
            }
            set { this.ViewState["KeyField"] = value; }
        }

        /// <summary>
        /// Czy wywietla filter w kolumnach
        /// </summary>
        public bool GalroZaShowQuickFilter
        {
            // Decides whether the filter inputs are shown and applied; the "filter" postback
            // toggles it. When on, it adds 20 pixels to the header and takes them from the data
            // area.
            get
            {
                object o = this.ViewState["GalroZaShowQuickFilter"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["GalroZaShowQuickFilter"] = value;
            }
        }

        public bool GalroZaRemoveHTMLTag
        {
            get
            {
                // When true, header texts and read-only cell texts go through
                // Shareds.RemoveHtmlTags before they are written.
                object o = this.ViewState["GalroZaRemoveHTMLTag"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["GalroZaRemoveHTMLTag"] = value;
            }
        }
        /// <summary>
        /// Czy mo¿na filtrowaæ
        /// </summary>
        public bool GalroZaAlowQuickFilter
        {
            get
            {
                // Controls only whether the page-wide key handler that posts "filter" is emitted.
                // GalroZaShowQuickFilter decides whether filters apply.
                object o = this.ViewState["GalroZaAlowQuickFilter"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["GalroZaAlowQuickFilter"] = value;
            }
        }

        protected override void CreateChildControls()
        {
            // Replaces the default StyleSchema with the one Support.getGalroZaStyle returns for
            // this control. No child controls are added.
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
        }

        public Unit GalroZaHeaderHeight
        {
            get
            {
                // Defaults to 24px. Render adds 20 pixels when the filter row is on and subtracts
                // the total from the height of the data div.
                return this.ViewState["GalroZaHeaderHeight"] == null ? new Unit("24px") : (Unit)this.ViewState["GalroZaHeaderHeight"];
            }
            set
            {
                this.ViewState["GalroZaHeaderHeight"] = value;
            }
        }

        public Unit GalroZaWidth
        {
            get
            {
                // GenerateJavaOnClick compares the string "100%" literally to decide whether to
                // emit script that fits the grid to the window width.
                return this.ViewState["GalroZaWidth"] == null ? new Unit("200px") : (Unit)this.ViewState["GalroZaWidth"];
            }
            set
            {
                this.ViewState["GalroZaWidth"] = value;
            }
        }

        public Unit GalroZaHeight
        {
            get
            {
                // Compared literally with "100%" in GenerateJavaOnClick to decide whether the grid
                // height follows the window.
                return this.ViewState["GalroZaHeight"] == null ? new Unit("200px") : (Unit)this.ViewState["GalroZaHeight"];
            }
            set
            {
                this.ViewState["GalroZaHeight"] = value;
            }
        }

        public ScrollBars GalroZaScrollBars
        {
            get
            {
                return this.ViewState["GalroZaScrollBars"] == null ? ScrollBars.None : (ScrollBars)this.ViewState["GalroZaScrollBars"];
            }
            set
            {
                this.ViewState["GalroZaScrollBars"] = value;
            }
        }

        public int GalroZaTotalRows
        {
            // The total record count the page supplies under SQL paging. It drives the page count
            // and the record prompt there, and is -1 when unset.
            get { return this.ViewState["TotalRows"] == null ? -1 : (int)this.ViewState["TotalRows"]; }
            set { this.ViewState["TotalRows"] = value; }
        }

        public int GalroZaSelectedIndex
        {
            // DataItemIndex of the selected row, or -1 for none. It is written into the _txtID
            // input that ClientID_oc compares against.
            get { return this.ViewState["GalroZaSelectedIndex"] == null ? -1 : (int)this.ViewState["GalroZaSelectedIndex"]; }
            set { this.ViewState["GalroZaSelectedIndex"] = value; }
        }

        public bool GalroZaAllowPaging
        {
            get
            {
                // Defaults to false. When on, Render writes the footer pager and the data div
                // loses 24 pixels instead of 1.
                object o = this.ViewState["GalroZaAllowPaging"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["GalroZaAllowPaging"] = value;

                // Under SQL paging only the flag is stored, and the page is expected to fetch a
                // single page itself. Otherwise GridView paging is switched on as well.
                if (!Configure.AllowSQLPaging)
                {
                    this.AllowPaging = value;
                }
            }
        }

        public int GalroZaPageIndex
        {
            get 
            {
                // Zero-based. Without SQL paging it reads and writes GridView.PageIndex, so
                // GridView pages the DataView. With SQL paging the value lives only in ViewState,
                // for the page to use.
                if (!Configure.AllowSQLPaging) return this.PageIndex;

                return this.ViewState["GalroZaPageIndex"] == null ? 0 : (int)this.ViewState["GalroZaPageIndex"]; 
            }
            set
            {
                if (!Configure.AllowSQLPaging)
                {
                    this.PageIndex = value;
                }

                this.ViewState["GalroZaPageIndex"] = value; 
            }
        }

        public int GalroZaPageSize
        {
            get { return this.ViewState["GalroZaPageSize"] == null ? 0 : (int)this.ViewState["GalroZaPageSize"]; }
            set 
            { 
                // Always stored, and copied to GridView.PageSize when GridView does the paging.
                // SQL paging divides GalroZaTotalRows by it.
                this.ViewState["GalroZaPageSize"] = value;
                if (!Configure.AllowSQLPaging)
                {
                    this.PageSize = value;
                }
            }
        }


        #endregion Other properties


        #region Renderowany HTML
        /// <summary>
        /// Renderujemy element GalroZaGrid
        /// </summary>
        /// <param name="writer">HtmlTextWriter</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Writes the whole control: outer div, hidden state inputs, export corner, header
            // table with sort links and filter inputs, the GridView table inside a scrolling data
            // div, and the optional footer pager. The VisionNavy schema draws no outer border.
            if (StyleSchema.StyleSchema.ToString() == GalroZaStyleSchema.VisionNavy.ToString())
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style
                    , "overflow:hidden;"
                    + "border: none 0px; "
                    + "width:" + this.GalroZaWidth.ToString() + ";"
                    + "height:" + this.GalroZaHeight.ToString() + ";" + "");
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style
                    , "overflow:hidden;border: solid 1px " + StyleSchema.BorderColor + ";"
                    + "width:" + this.GalroZaWidth.ToString() + ";"
                    + "height:" + this.GalroZaHeight.ToString() + ";" + "");
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            // The hidden inputs below carry state to the next request: _txtID holds the selected
            // index checked by ClientID_oc, _x and _y hold the scroll offsets read in OnInit, _f
            // holds the filter-row height used by setGridHeight, and _m holds the checked keys.
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            //ID zaznaczonego wiersza
            writer.Write("<input type=\"hidden\" id=\"" + this.ClientID + "_txtID\" "
                + "name=\"" + this.ClientID + "_txtID\" value=\"" + GalroZaSelectedIndex.ToString() + "\" >");
            //Ostatnia pozycja poziomego scrolla
            writer.Write("<input type=\"hidden\" id=\"" + this.ClientID + "_x\" "
                + "name=\"" + this.ClientID + "_x\" value=\"" + HttpUtility.HtmlAttributeEncode(lPosX) + "\">");
            //Ostatnia pozycja pionowego scrolla
            writer.Write("<input type=\"hidden\" id=\"" + this.ClientID + "_y\" "
                + "name=\"" + this.ClientID + "_y\" value=\"" + HttpUtility.HtmlAttributeEncode(lPosY) + "\">");
            //Czy filter grida jest aktywny
            writer.Write("<input type=\"hidden\" id=\"" + this.ClientID + "_f\" "
                + "name=\"" + this.ClientID + "_f\" value=\"" + (this.GalroZaShowQuickFilter ? 20 : 0).ToString() + "\">");
            //IDs zaznaczonych checkBoxow
            if (GalroZaMultiSelect)
            {
                writer.Write("<input type=\"hidden\" id=\"" + this.ClientID + "_m\" "
                    + "name=\"" + this.ClientID + "_m\" value=\"" + HttpUtility.HtmlAttributeEncode(lMultiSelectIDs) + "\">");
            }

            // The corner div sits 18 pixels in from the right edge, above the data div's
            // scrollbar, and is as tall as the header; a 24px header with filters on gives 44px.
            writer.AddAttribute(HtmlTextWriterAttribute.Style
                , "position:absolute; margin-left:" + new Unit(this.GalroZaWidth.Value - 18, UnitType.Pixel).ToString() + "; width:17px; border-collapse:collapse; "
                + "border: solid 1px " + StyleSchema.BorderColor + "; overflow:hidden; background:" + StyleSchema.BackgroundColorWorkArea + "; "
                + "height:" + (this.GalroZaHeaderHeight.Value + (this.GalroZaShowQuickFilter?20:0)).ToString() + "px;");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_HeaderExcell");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            if (this.GalroZaExportPage != "")
            {
                writer.Write("<img src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.GalroZaExcel.png") + "\" alt=\"export do xls\" onclick=\"javascript:window.open('" + this.GalroZaExportPage + "','','top=300 left=300 width=550 height=400,scrollbars=yes,menubar=no,resizable=yes');\" >");
            }

            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Style
                , "border-collapse:collapse;border:solid 1px " + StyleSchema.BorderColor + ";overflow:hidden;background:" + StyleSchema.BackgroundColorWorkArea + "; "
                + "height:" + (this.GalroZaHeaderHeight.Value+ (this.GalroZaShowQuickFilter ? 20 : 0)).ToString() + "px;width:" + this.GalroZaWidth.ToString() + ";");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Header");
            // Scrolling the header moves the data div, and the data div's own onscroll moves the
            // header, through the functions registered in OnPreRender.
            writer.AddAttribute("onscroll", "javascript:" + this.ClientID + "_scrollH(this);");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_HeaderTable");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "GalroZaListLight");
            // The header table uses this.Width, the summed column widths set in DataBinding, so it
            // lines up with the data table. The 17px right margin matches the corner div width.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;height:" + (this.GalroZaHeaderHeight.Value + (this.GalroZaShowQuickFilter ? 20 : 0)).ToString() + ";width:" + this.Width.ToString() + ";margin-right:17px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            //Render checkbox
            if (GalroZaMultiSelect)
            {
                // The check-all box ticks or clears every checkbox inside the data div through
                // checkAll.
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:solid 1px;");
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.Write("<input type=\"checkbox\" onclick=\"javascript:checkAll('" + ClientID + "_Data', this);\" />");

                writer.RenderEndTag();
            }

            //Render headers
            for (int i = 0; i < this.ColumnsGV.Count; i++)
            {
                GalroZaGridColumn Column = this.ColumnsGV[i];
                // Header cells appear only for widths above zero, which matches the filter rule in
                // BindDataSource.
                if (Column.HeaderWidth.Value > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, Column.HeaderWidth.ToString());
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:solid 1px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Th);
                    writer.Write("<div style=\"overflow:hidden; width:" + Column.HeaderWidth.ToString() + "\">");

                    if (Column.AllowSorting)
                        writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "sort$" + Column.FieldName) + ";\">");

                    writer.Write(this.GalroZaRemoveHTMLTag ? Shareds.RemoveHtmlTags(Column.HeaderText) : Column.HeaderText);
                    if (Column.AllowSorting)
                        writer.Write("</a>");

                    if (this.GalroZaShowQuickFilter)
                    {
                        // Filter inputs are named ClientID + FieldName, the same form keys
                        // filterDoSearch reads; pressing key code 119 in one of them posts
                        // filterDoSearch.
                        if (Column.AllowFilter)
                        {
                            // For DateTime columns the stored filter text is shown as a short
                            // date, or as today's date when it does not parse, which mirrors what
                            // BindDataSource filters on. This reads DataSource as a DataTable
                            // again.
                            if (((DataTable)DataSource).Columns[Column.FieldName].DataType.ToString() == "System.DateTime")
                            {

                                DateTime dt;
                                string dateValue = "";
                                if (this.quickFilters != null && this.quickFilters.Length > 0)
                                {
                                    if (this.quickFilters[i] != "")
                                    {
                                        if (DateTime.TryParse(this.quickFilters[i], out dt))
                                        {
                                            dateValue = dt.ToShortDateString();
                                        }
                                        else
                                        {
                                            dateValue = DateTime.Now.ToShortDateString();
                                        }
                                    }

                                    writer.Write("<br />" +
                                        "<input value=\"" + (this.quickFilters[i] != "" ? dateValue : "") + "\" id=\"" + this.ClientID + Column.FieldName + "\" name=\"" + this.ClientID + Column.FieldName + "\" type=\"text\" " +
                                        "style=\"width:" + (Column.HeaderWidth.Value - 5).ToString() + ";\" onkeyup=\"javascript:filterOnEnter(event);\" onclick=\"javascript:this.select();\" />");
                                }
                                else
                                {
                                    writer.Write("<br />" +
                                        "<input value=\"\" id=\"" + this.ClientID + Column.FieldName + "\" name=\"" + this.ClientID + Column.FieldName + "\" type=\"text\" " +
                                        "style=\"width:" + (Column.HeaderWidth.Value - 5).ToString() + ";\" onkeyup=\"javascript:filterOnEnter(event);\" onclick=\"javascript:this.select();\" />");
                                }


                            }
                            else
                            {
                                // Text filters echo the stored value, attribute-encoded, so the
                                // typed text is back in its box after the postback.
                                writer.Write("<br />" +
                                    "<input value=\"" + (this.quickFilters != null && this.quickFilters.Length > 0 ? HttpUtility.HtmlAttributeEncode(this.quickFilters[i]) : "") + "\" id=\"" + this.ClientID + Column.FieldName + "\" name=\"" + this.ClientID + Column.FieldName + "\" type=\"text\" " +
                                    "style=\"width:" + (Column.HeaderWidth.Value - 5).ToString() + ";\" onkeyup=\"javascript:filterOnEnter(event);\" onclick=\"javascript:this.select();\" />");
                            }
                        }
                    }

                    writer.Write("</div>");
                    writer.RenderEndTag();
                }
            }


            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Data");
            // The data div gets the height left over: total height minus header height, minus 24
            // with the pager or 1 without, minus 20 for the filter row. With the defaults: 200 -
            // 24 - 1 - 0 = 175.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "height:" + ((this.GalroZaHeight.Value - this.GalroZaHeaderHeight.Value) - (this.GalroZaAllowPaging ? 24 : 1) - (this.GalroZaShowQuickFilter ? 20 : 0)).ToString() + "; width:" + this.GalroZaWidth.ToString() + "; overflow:scroll;");
            writer.AddAttribute("onscroll", "javascript:" + this.ClientID + "_scroll(this);");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // base.Render writes the GridView table itself, and its data rows go through
            // RenderRow.
            base.Render(writer);
            writer.RenderEndTag();
            
            if (this.GalroZaAllowPaging)
            {
                #region

                if (Configure.AllowSQLPaging)
                {
                    #region SQL Paging
                    double totalPages = 0;
                    // pageCount rounds the quotient up when there is a remainder. For 25 rows at
                    // size 10, 25 / 10 = 2, and 2.5 > 2 raises it to 3. GalroZaPageSize must be
                    // non-zero because of the integer division.
                    totalPages = (double)this.GalroZaTotalRows / (double)this.GalroZaPageSize;

                    int pageCount = this.GalroZaTotalRows / this.GalroZaPageSize;
                    if ((pageCount * this.GalroZaPageSize <= this.GalroZaPageSize)  || totalPages > pageCount) pageCount++;

                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_pager");
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "footerGV");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:" + this.GalroZaWidth.ToString() + "; height:24px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                    int pStart = 0;
                    // Page links come in blocks of ten. At index 12, pEnd = 13 / 10 = 1, so pStart
                    // = 10 and pEnd = 20, which lists pages 11 to 20 with a "<<..." link posting
                    // page$9. Indices 0 to 9 show the first block. pEnd is then capped at
                    // pageCount.
                    int pEnd = ((this.GalroZaPageIndex + 1) / 10);
                    if (this.GalroZaPageIndex > 9)
                    {
                        pStart = pEnd * 10;
                        pEnd = pStart + 10;

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (pStart - 1).ToString()) + ";\">");
                        writer.Write("<<...");
                        writer.Write("</a>");
                        writer.RenderEndTag();

                    }
                    else
                    {
                        pEnd = 10;
                    }

                    if (pEnd > pageCount) pEnd = pageCount;

                    for (int i = pStart; i < pEnd; i++)
                    {
                        // The current page is plain text with a gradient filter style. Every other
                        // page posts "page$" with its one-based number, which RaisePostBackEvent
                        // turns back into a zero-based index.
                        if (i == this.GalroZaPageIndex)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='" + StyleSchema.GradientUnselectedEnd + "', EndColorStr='" + StyleSchema.GradientUnselectedStart + "');");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            writer.Write(i + 1);
                            writer.RenderEndTag();
                        }
                        else
                        {
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (i + 1).ToString()) + ";\">");
                            writer.Write(i + 1);
                            writer.Write("</a>");
                            writer.RenderEndTag();
                        }
                    }

                    // When more pages follow the block, "...>>" posts page$(pEnd + 1), the first
                    // page of the next block; for the block 11 to 20 that is page$21.
                    if (pageCount > pEnd)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (pEnd + 1).ToString()) + ";\">");
                        writer.Write("...>>");
                        writer.Write("</a>");
                        writer.RenderEndTag();
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:10px; border:none 0px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("&nbsp;");
                    writer.RenderEndTag();

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:10px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format(GalroZaRecordCountPrompt, this.GalroZaTotalRows));
                    writer.RenderEndTag();

                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();

                    #endregion
                }
                else
                {
                    #region Standard Paging
                    // Same layout as the SQL branch, but the page count comes from
                    // GridView.PageCount and the record count from RowCount, the size of the
                    // filtered view.
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_pager");
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "footerGV");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:" + this.GalroZaWidth.ToString() + "; height:24px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                    int pStart = 0;
                    int pEnd = ((this.GalroZaPageIndex + 1) / 10);
                    if (this.GalroZaPageIndex > 9)
                    {
                        pStart = pEnd * 10;
                        pEnd = pStart + 10;

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (pStart - 1).ToString()) + ";\">");
                        writer.Write("<");
                        writer.Write("</a>");
                        writer.RenderEndTag();

                    }
                    else
                    {
                        pEnd = 10;
                    }

                    if (pEnd > this.PageCount) pEnd = this.PageCount;

                    for (int i = pStart; i < pEnd; i++)
                    {
                        if (i == this.GalroZaPageIndex)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='" + StyleSchema.GradientUnselectedEnd + "', EndColorStr='" + StyleSchema.GradientUnselectedStart + "');");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            writer.Write(i + 1);
                            writer.RenderEndTag();
                        }
                        else
                        {
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (i + 1).ToString()) + ";\">");
                            writer.Write(i + 1);
                            writer.Write("</a>");
                            writer.RenderEndTag();
                        }
                    }

                    if (this.PageCount > pEnd)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, "page$" + (pEnd + 1).ToString()) + ";\">");
                        writer.Write(">");
                        writer.Write("</a>");
                        writer.RenderEndTag();
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:10px; border:none 0px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("&nbsp;");
                    writer.RenderEndTag();

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:10px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format(GalroZaRecordCountPrompt, this.RowCount));
                    writer.RenderEndTag();

                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    #endregion
                }

                #endregion
            }
            writer.RenderEndTag();
        }

        #endregion

        #region Implementacja - ICallbackEventHandler
        /// <summary>
        /// Okreœla czy zaszed³ event Callback
        /// </summary>
        protected override string GetCallbackResult()
        {
            // The result goes to ClientID_cb: the selected key followed by the x and y offsets,
            // each ended by a semicolon. Key "5;" with offsets 0 and 120 gives "5;0;120;", and the
            // client keeps only the part before the first semicolon.
            return GalroZaSelectedKeyValue + lPosX.ToString() + ";" + lPosY.ToString() + ";";
        }

        /// <summary>
        /// Przechowujemy klucz zaznaczonego wiersza.
        /// </summary>
        protected override void RaiseCallbackEvent(string eventArgument)
        {
            // eventArgument is the DataItemIndex sent by ClientID_oc, and the key is looked up in
            // Keys for the current binding. The selected index itself is left unchanged here.
            this.GalroZaSelectedKeyValue = KeyOfRow(int.Parse(eventArgument));
        }
        #endregion

        /// <summary>
        /// A click leaves the rows where they are, so NoCache is cleared and TXT editors keep their
        /// posted text on the next render.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                ColumnsGV[i].NoCache = false;
            }

            if (Click != null)
                Click(this, e);
        }

        /// <summary>
        /// Receives the zero-based page indices from before and after the change and passes both to
        /// PageChanged handlers.
        /// </summary>
        protected virtual void OnPageChanged(int oldPage, int newPage)
        {
            //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                ColumnsGV[i].NoCache = true;
            }

            if (PageChanged != null)
            {
                PageChanged(this, new PageEventArg(oldPage, newPage));
            }
        }

        protected virtual void OnQuickFilterClick(EventArgs e)
        {
            //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                ColumnsGV[i].NoCache = true;
            }

            if (QuickFilterClick != null)
                QuickFilterClick(this, e);
        }

        protected virtual void OnShowQuickFilterClick(EventArgs e)
        {
            //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                ColumnsGV[i].NoCache = true;
            }

            if (ShowQuickFilterClick != null)
                ShowQuickFilterClick(this, e);
        }

        protected virtual void OnSortChange(EventArgs e)
        {
            //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
            for (int i = 0; i < ColumnsGV.Count; i++)
            {
                ColumnsGV[i].NoCache = true;
            }

            if (SortChange != null)
                SortChange(this, e);
        }

        protected override void RaisePostBackEvent(String eventArgument)
        {
            // Arguments have the form "name$value", coming from the generated script and links:
            // click$index, sort$field, page$number, plus filter and filterDoSearch with no value.
            // Any other name does nothing.
            String[] ps = eventArgument.Split('$');
            switch (ps[0])
            {

                case "click":
                    // Both the index and the key are stored before Click is raised, so handlers
                    // can read GalroZaSelectedKeyValue.
                    GalroZaSelectedIndex = int.Parse(ps[1]);
                    GalroZaSelectedKeyValue = KeyOfRow(GalroZaSelectedIndex);
                    OnClick(EventArgs.Empty);
                    break;
                case "sort":
                    //Je¿el by³a inna strona to next postback nale¿y wywo³aæ z cache.
                    for (int i = 0; i < ColumnsGV.Count; i++)
                    {
                        ColumnsGV[i].NoCache = true;
                    }

                    string strOrderBy = ps[1];
                    // Clicking the same column again flips the direction, and a new column starts
                    // ascending; clicking Name twice gives ascending, then descending.
                    if (strOrderBy == this.GalroZaSortExpression)
                    {
                        if (this.GalroZaSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                        {
                            this.GalroZaSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                        }
                        else
                        {
                            this.GalroZaSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                        }

                    }
                    else
                    {
                        this.GalroZaSortExpression = strOrderBy;
                        this.GalroZaSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                    }
                    OnSortChange(EventArgs.Empty);
                    break;
                case "page":
                    int prevPage = this.GalroZaPageIndex;
                    // page$N is one-based, so page$3 becomes index 2.
                    this.GalroZaPageIndex = int.Parse(ps[1]) - 1;
                    OnPageChanged(prevPage, this.GalroZaPageIndex);
                    break;
                case "filter":
                    // Toggles the filter row. Turning it off drops all stored filter values and
                    // raises QuickFilterClick for the now unfiltered data. ShowQuickFilterClick is
                    // raised either way.
                    this.GalroZaShowQuickFilter = !this.GalroZaShowQuickFilter;
                    if (!this.GalroZaShowQuickFilter)
                    {
                        this.quickFilters = null;
                        OnQuickFilterClick(EventArgs.Empty);
                    }
                    OnShowQuickFilterClick(EventArgs.Empty);
                    break;
                case "filterDoSearch":
                    // A fresh array sized to ColumnsGV keeps the indexes aligned, and hidden
                    // columns stay null. A missing form value becomes an empty string, which
                    // BindDataSource treats as no filter.
                    string[] fields = new string[this.ColumnsGV.Count];
                    for (int i = 0; i < this.ColumnsGV.Count; i++)
                    {
                        GalroZaGridColumn col = this.ColumnsGV[i];
                        if (col.HeaderWidth.Value > 0)
                        {
                            try
                            {
                                fields[i] = Context.Request.Form[this.ClientID + col.FieldName] ?? "";
                            }
                            catch (Exception) { }
                        }
                    }
                    this.quickFilters = fields;
                    OnQuickFilterClick(EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Raises Click the same way a click postback does, but leaves the selection unchanged.
        /// </summary>
        public void RaisePostDataChangedEvent()
        {
            OnClick(EventArgs.Empty);
        }

        private static string ScrollPosition(string value)
        {
            // Reparses a posted scroll offset as an invariant-culture number, so the generated
            // script receives only a number, or "0" when the value is null or does not parse.
            // "120.5" stays "120.5"; "abc" becomes "0".
            double pos;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out pos)
                ? pos.ToString(CultureInfo.InvariantCulture)
                : "0";
        }

        private double HeadersWidth()
        {
            // Sums HeaderWidth.Value over every column, including hidden ones with negative
            // widths: widths 100, 50 and -1 give 149. The result sets the table width and each
            // row's width attribute.
            double eResult = 0;
            if (this.ColumnsGV != null)
                foreach (GalroZaGridColumn grdColumn in this.ColumnsGV)
                    eResult += grdColumn.HeaderWidth.Value;

            return eResult;
        }

        /// <summary>
        /// Funckja odpowiedzialna za generowanie JAVAscriptu, szerokoœci
        /// </summary>
        private string GenerateJavaOnClick(string callbackFunction)
        {
            // Builds this grid's startup script: a key handler that toggles filters, row-click
            // handling by callback or postback, the callback receiver, scroll restore after
            // partial postbacks, window fitting for 100% sizes, the filter key handler and the
            // multi-select helpers. Settings are baked in as they stand at OnPreRender.
            StringBuilder script = new StringBuilder("\n");

            script.Append("var isCtrl = false;\n");

            if (this.GalroZaAlowQuickFilter)
            {
                script.Append("document.onkeyup=function(e){\n");
                script.Append("\tvar x = '';\n");
                script.Append("  if (document.all)\n");
                script.Append("  {\n");
                script.Append("    var evnt = window.event;\n");
                script.Append("    x = evnt.keyCode;\n");
                script.Append("    var evnt = window.event;\n");
                script.Append("  }\n");
                script.Append("  else\n");
                script.Append("  {\n");
                script.Append("    x = e.keyCode;\n");
                script.Append("  }\n");
                // Key code 118 posts "filter", which toggles the filter row.
                script.Append("  if (x == '118') " + Page.ClientScript.GetPostBackEventReference(this, "filter") + ";\n");
                script.Append("};\n");
            }

            // Scroll offsets pass through ScrollPosition, so only numbers are written into the
            // script.
            script.Append(" var " + this.ClientID + "y = " + ScrollPosition(this.lPosY) + ";\n");
            script.Append(" var " + this.ClientID + "x = " + ScrollPosition(this.lPosX) + ";\n");
            script.Append(" var " + this.ClientID + "SelectedValue = " + this.GalroZaSelectedIndex.ToString() + ";\n");
            // The row colours are exposed to the client under names prefixed with ClientID.
            script.Append("var " + this.ClientID + "s = '" + StyleSchema.BackgroundRowSelected + "'; var " + this.ClientID + "u = '" + StyleSchema.BackgroundRow + "'; var " + this.ClientID + "a = '" + StyleSchema.BackgroundRowAlternating + "';\n");
            script.Append("function selectb(){return true;}\n");

            // When the clicked row is already the index in _txtID, this returns at once. Otherwise
            // it records the new index and the current scroll offsets in the hidden inputs, fires
            // the callback and/or postback, and then restores the data div's scroll from those
            // inputs.
            script.Append("\n\nfunction " + this.ClientID + "_oc(tr,id){\n");
            script.Append("  " + this.ClientID + "SelectedValue = id;\n");

            script.Append("var change=false;\n");
            script.Append("if (document.getElementById('" + this.ClientID + "_txtID').value != " + this.ClientID + "SelectedValue)\n");
            script.Append(" change=true;\n");
            script.Append("if (!change) return;\n");

            script.Append("  var context;\n");
            script.Append("  message = id;\n");
            script.Append("  document.getElementById('" + this.ClientID + "_txtID').value = " + this.ClientID + "SelectedValue;\n");
            script.Append("  document.getElementById('" + this.ClientID + "_x').value = document.getElementById('" + this.ClientID + "_Data').scrollLeft;\n");
            script.Append("  document.getElementById('" + this.ClientID + "_y').value = document.getElementById('" + this.ClientID + "_Data').scrollTop;\n");
            script.Append("  " + this.ClientID + "y = document.getElementById('" + this.ClientID + "_Data').scrollTop;\n");
            script.Append("  " + this.ClientID + "x = document.getElementById('" + this.ClientID + "_Data').scrollLeft;\n");

            // With EnableCallback and EnablePostback both off, a click only updates the hidden
            // inputs and the scroll.
            if (this.EnableCallback)
            {
                script.Append("  " + callbackFunction + ";\n");
            }

            if (this.EnablePostback)
                script.Append("  __doPostBack('" + this.UniqueID + "','click$'+id);\n");

            script.Append("  document.getElementById('" + this.ClientID + "_Data').scrollLeft = document.getElementById('" + this.ClientID + "_x').value;//context.split(\";\")[1];\n");
            script.Append("  document.getElementById('" + this.ClientID + "_Data').scrollTop = document.getElementById('" + this.ClientID + "_y').value;//context.split(\";\")[2];\n");

            script.Append("}\n\n");

            // Writes the first field of the callback result, the first part of the key, into the
            // control named by CallBackReturnControlClientID, then calls refreshFields on the
            // page.
            script.Append("function " + this.ClientID + "_cb(context) {\n");
            if (this.CallBackReturnControlClientID != "")
                script.Append("  document.getElementById('" + this.CallBackReturnControlClientID + "').value = context.split(\";\")[0];\n");
            script.Append(" refreshFields();\n");
            script.Append("}\n");


            // Removing the handler before adding it keeps a single EndRequestHandler attached even
            // when this script runs again after a partial postback. The ASP.NET AJAX client
            // library (Sys) must be loaded on the page.
            script.Append("Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(EndRequestHandler); \n");
            script.Append("Sys.WebForms.PageRequestManager.getInstance().add_endRequest(EndRequestHandler); \n");
            script.Append("function EndRequestHandler(sender, args) \n");
            script.Append("{ \n");
            script.Append("  setScrollPosition(); \n");
            script.Append("} \n");
            script.Append("function setScrollPosition() \n");
            script.Append("{ \n");
            // setScrollPosition resizes first when a size is 100%, then restores the scroll from
            // the hidden inputs.
            if (this.GalroZaWidth.ToString() == "100%")
            {
                script.Append("setGridWidth();  \n");
            }

            if (this.GalroZaHeight.ToString() == "100%")
            {
                script.Append("setGridHeight();  \n");
            }

            script.Append("  if(document.getElementById('" + this.ClientID + "') != null)");
            script.Append("  { \n");
            script.Append("      document.getElementById('" + this.ClientID + "_Data').scrollLeft = document.getElementById('" + this.ClientID + "_x').value; \n");
            script.Append("      document.getElementById('" + this.ClientID + "_Data').scrollTop = document.getElementById('" + this.ClientID + "_y').value; \n");
            script.Append("  } \n");
            script.Append("} \n");

            if (this.GalroZaWidth.ToString() == "100%"  || this.GalroZaHeight.ToString() == "100%" )
            {
                // findPos adds up offsetLeft and offsetTop along the offsetParent chain to get the
                // element's position on the page.
                script.Append("function findPos(obj)  \n");
                script.Append("{ \n");
                script.Append("    var nleft = 0; \n");
                script.Append("    var ntop = 0; \n");
                script.Append("    if (obj.offsetParent) \n");
                script.Append("    { \n");
                script.Append("        nleft = obj.offsetLeft; \n");
                script.Append("        ntop = obj.offsetTop; \n");
                script.Append("        while (obj = obj.offsetParent) \n");
                script.Append("        { \n");
                script.Append("            nleft += obj.offsetLeft; \n");
                script.Append("            ntop += obj.offsetTop; \n");
                script.Append("        } \n");
                script.Append("    } \n");
                script.Append("    return [nleft,ntop]; \n");
                script.Append("} \n");
            }

            if (this.GalroZaWidth.ToString() == "100%")
            {
                script.Append("function setGridWidth()  \n");
                script.Append("{ \n");
                script.Append("  if(document.getElementById('" + this.ClientID + "') != null)");
                script.Append("  { \n");
                script.Append("      var gridLeft = 0; \n");
                script.Append("      gridLeft = findPos(document.getElementById('" + this.ClientID + "'))[0];\n");
                // The width fills the window from the grid's left edge, less 18 pixels, and the
                // export corner moves to match the new width.
                script.Append("      document.getElementById('" + this.ClientID + "').style.width = (document.documentElement.clientWidth - 18 - gridLeft) + 'px'; \n");
                script.Append("      document.getElementById('" + this.ClientID + "_HeaderExcell').style.marginLeft = (document.getElementById('" + this.ClientID + "').offsetWidth - 20) + 'px'; \n");
                if (this.GalroZaAllowPaging)
                {
                    script.Append("      document.getElementById('" + this.ClientID + "_pager').style.width = (document.documentElement.clientWidth - 18 - gridLeft) + 'px'; \n");
                }
                script.Append("  } \n");
                script.Append("} \n");
            }

            if (this.GalroZaHeight.ToString() == "100%")
            {
                script.Append("function setGridHeight()  \n");
                script.Append("{ \n");
                script.Append("  if(document.getElementById('" + this.ClientID + "') != null)");
                script.Append("  { \n");
                script.Append("      var gridTop = 0; \n");
                script.Append("      gridTop = findPos(document.getElementById('" + this.ClientID + "'))[1]; \n");
                // The outer height is clientHeight - top - 45. The data div further subtracts 47,
                // the header height, 24 or 1 for the pager and the _f value. With clientHeight
                // 800, top 100, header 24, no pager and filters off, this gives 655 and 628.
                script.Append("      document.getElementById('" + this.ClientID + "').style.height = (document.documentElement.clientHeight - gridTop - 45) + 'px'; \n");
                script.Append("      document.getElementById('" + this.ClientID + "_Data').style.height = (document.documentElement.clientHeight - gridTop - 47 - " + this.GalroZaHeaderHeight.Value.ToString() + " - " + (this.GalroZaAllowPaging ? 24 : 1).ToString() + " - document.getElementById('" + this.ClientID + "_f').value) + 'px'; \n");
                script.Append("  } \n");
                script.Append("} \n");
            }

            if (this.GalroZaWidth.ToString() == "100%")
            {
                // Sizing runs once when the script first executes, and again after each partial
                // postback through setScrollPosition.
                script.Append("  setGridWidth();");
            }

            if (this.GalroZaHeight.ToString() == "100%")
            {
                script.Append("  setGridHeight();");
            }

            script.Append("function filterOnEnter(event)  \n");
            script.Append("{ \n");
            // Key code 119 in a filter input posts "filterDoSearch", which reads every filter
            // input at once.
            script.Append("  if ((event.which ? event.which : event.keyCode) == 119){\n");
            script.Append("  " + Page.ClientScript.GetPostBackEventReference(this, "filterDoSearch") + ";\n");
            script.Append("  ;}\n");
            script.Append("} \n");

            if (this.GalroZaMultiSelect)
            {
                // Sets every checkbox inside the element named by objID to the state of the
                // clicked box.
                script.Append("function checkAll(objID, chk){ \n");
                script.Append("  var obj = document.getElementById(objID);\n");
                script.Append("  if(obj) {\n");
                script.Append("      var elements = obj.getElementsByTagName('input');\n");
                script.Append("      for(i=0;i<elements.length;i++){\n");
                script.Append("          var b = elements[i];\n");
                script.Append("          if (b.type == 'checkbox')\n");
                script.Append("              b.checked = chk.checked;\n");
                script.Append("      };\n");
                script.Append("  };\n");
                script.Append("}\n");


                // Concatenates the values of the ticked checkboxes in the given element. Each
                // value is a row key ending in ";", so keys "5;" and "7;" give "5;7;". The result
                // goes into the _m input, which OnInit reads back.
                script.Append("function getAllChecked(objID){ \n");
                script.Append("  var ids = '';");
                script.Append("  var obj = document.getElementById(objID);\n");
                script.Append("  if(obj) {\n");
                script.Append("      var elements = obj.getElementsByTagName('input');\n");
                script.Append("      for(i=0;i<elements.length;i++){\n");
                script.Append("          var b = elements[i];\n");
                script.Append("          if (b.type == 'checkbox')\n");
                script.Append("              if (b.checked)\n");
                script.Append("                  ids += b.value;\n");
                script.Append("      };\n");
                script.Append("  };\n");
                script.Append("  obj = document.getElementById('" + this.ClientID + "_m');\n");
                script.Append("  if(obj) {\n");
                script.Append("      obj.value = ids;");
                script.Append("  };\n");
                script.Append("}\n");
            }

            return script.ToString();
        }

        public bool EnableCallback
        {
            get
            {
                // When true, ClientID_oc sends the row index through the callback built in
                // OnPreRender.
                object o = this.ViewState["EnableCallback"];
                return (o == null ? false : (bool)o);
            }
            set
            {
                ViewState["EnableCallback"] = value;
            }
        }

        /// <summary>
        /// Kontrolka która bêdzie zawiera³a wybran¹ wartoœc wykorzystana w callbacku.
        /// </summary>
        public string CallBackReturnControlClientID
        {
            get
            {
                // Client id of the input that receives the first key part after a callback. When
                // it is empty, ClientID_cb writes nothing and only calls refreshFields.
                string s = (string)ViewState["CallBackReturnControlClientID"];
                return (s != null) ? s : string.Empty;
            }
            set { ViewState["CallBackReturnControlClientID"] = value; }
        }
    }
    #endregion
}
