/*
 * Renders a GridView with its own postback commands for paging and sorting, row selection kept in
 * ViewState, optional inline editors, row colouring from an options column, and a custom pager
 * with client script. During data binding, OnRowCreated styles each row and OnRowDataBound reads
 * each column's v4GridColumn metadata to build header links, cell tools, widths and editors.
 * Selection state lives in the ViewState keys PreviousRowIndex and SelectedKeyValue, which
 * setSelected, OnRowDataBound and the selection properties all share. Render wraps the base table
 * and adds the pager and script functions, and those functions post back "page$n", "sort$field" or
 * "Select$n". RaisePostBackEvent turns those arguments back into state changes and raises
 * PageChanged, SortChange and Click.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Bramero.Base.BaseClass;
using System.Text.RegularExpressions;
using Bramero.Base.Controls;

namespace Bramero.Base.Controls_v4
{
    /// <summary>
    /// Every column is expected to be a v4GridColumn, or a TemplateField whose ItemTemplate is a
    /// v4GridColTemplate. Almost all configuration is kept in ViewState, so it survives postbacks
    /// without being set again.
    /// </summary>
    [ToolboxData("<{0}:v4Grid runat=server></{0}:v4Grid>")]
    public class v4Grid : GridView
    {

        /// <summary>
        /// When true, OnRowCreated hides every data row. This is a plain property rather than
        /// ViewState, so it starts false again on each request.
        /// </summary>
        public bool isEmptyRows { get; set; }

        /// <summary>
        /// Set true at the start of every postback command RaisePostBackEvent handles, and set
        /// false just before PageChanged or SortChange is raised. The grid itself never reads it;
        /// handlers can check it to tell the two phases apart.
        /// </summary>
        public bool isCacheToRead { get; set; }


        /// <summary>
        /// Clears isCacheToRead only when SortChange has a subscriber. With no subscriber the flag
        /// keeps the true value that RaisePostBackEvent gave it.
        /// </summary>
        public virtual void OnSortChange(EventArgs e)
        {
            if (SortChange != null)
            {
                this.isCacheToRead = false;
                SortChange(this, e);
            }
        }

        /// <summary>
        /// Raised after a page change and after every selection made through
        /// OnSelectedIndexChanged, so Click is the common notification for both.
        /// </summary>
        public virtual void OnClick(EventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }

        /// <summary>
        /// Passes the old and new page index in a PageEventArgv4, then also raises Click. When
        /// PageChanged has no subscriber, neither event fires.
        /// </summary>
        protected virtual void OnPageChanged(Int32 oldPage, Int32 newPage)
        {
            if (PageChanged != null)
            {
                this.isCacheToRead = false;
                PageChanged(this, new PageEventArgv4(oldPage, newPage));
                OnClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Forwards an editor control and its field ID to ConfigureEditor subscribers, wrapped in a
        /// v4GridCtrlEventArg.
        /// </summary>
        public virtual void OnConfigureEditor(Iv4Control ctrl, string fieldID)
        {
            if (ConfigureEditor != null)
                ConfigureEditor(this, new v4GridCtrlEventArg(ctrl, fieldID));
        }

        /// <summary>
        /// Composite format string that Render fills with v4TotalRows as {0}. The first read stores
        /// the default into ViewState, so later reads come from there.
        /// </summary>
        public string v4RecordCountPrompt
        {
            get
            {
                if (this.ViewState["RecordCountPrompt"] == null)
                { this.ViewState["RecordCountPrompt"] = "Rekordów: {0}"; }
                return (string)this.ViewState["RecordCountPrompt"];
            }
            set { this.ViewState["RecordCountPrompt"] = value; }
        }

        /// <summary>
        /// Label written before the page-jump drop-down, which Render shows only when there are
        /// more than nine pages.
        /// </summary>
        public string v4GoToPrompt
        {
            get
            {
                if (this.ViewState["GoToPrompt"] == null)
                { this.ViewState["GoToPrompt"] = "Przejdź na stronę"; }
                return (string)this.ViewState["GoToPrompt"];
            }
            set { this.ViewState["GoToPrompt"] = value; }
        }

        /// <summary>
        /// When true, Render leaves out the export link. Defaults to false while nothing is stored.
        /// </summary>
        public bool v4CustomReadOnly
        {
            get
            {
                object result = this.ViewState["CustomReadOnly"];
                if (result == null) return false;
                return (bool)result;
            }
            set { this.ViewState["CustomReadOnly"] = value; }
        }


        /// <summary>
        /// Enables ViewState because every v4 property below keeps its value there.
        /// </summary>
        public v4Grid()
            : base()
        {
            this.EnableViewState = true;
            //
            // set default values
            //
            this.EmptyDataText = "BRAK DANYCH";
            this.isCacheToRead = false;
            this.CellSpacing = 0;
            this.BorderWidth = 0;
        }

        /// <summary>
        /// The argument is split on '$': the first segment is the command and the second is its
        /// value. For example, "page$12" moves to page index 12 and "sort$Name" sorts by Name. Any
        /// other argument, such as the "Select$3" posted by the row click script, goes to GridView.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            string[] s = eventArgument.Split('$');
            this.isCacheToRead = true;
            switch (s[0])
            {
                case "page":
                    // The old page is read from the base PageIndex, while the new one is written
                    // to v4PageIndex.
                    Int32 oldPage = this.PageIndex;
                    // A second segment that is not numeric makes Int32.Parse throw a
                    // FormatException, which is not caught here.
                    this.v4PageIndex = Int32.Parse(s[1]);
                    OnPageChanged(oldPage, this.v4PageIndex);

                    // Runs after the PageChanged handlers, so Rows holds whatever they bound.
                    // Selecting row 0 goes through OnSelectedIndexChanged and raises Click again.
                    if (this.Rows.Count > 0)
                        this.SelectIndex(0);
                    break;

                case "sort":
                    // Toggle rule: sorting the same field while ascending switches to descending,
                    // and every other case starts ascending. Posting sort$Name three times gives
                    // Ascending, Descending, Ascending. On the first sort v4SortExpression is
                    // null, so the && stops before v4SortDirection is read.
                    if (this.v4SortExpression == s[1] && this.v4SortDirection == SortDirection.Ascending)
                        this.v4SortDirection = SortDirection.Descending;
                    else
                        this.v4SortDirection = SortDirection.Ascending;

                    this.v4SortExpression = s[1];
                    OnSortChange(new EventArgs());

                    if (this.Rows.Count > 0)
                        this.SelectIndex(0);
                    break;

                // GridView handles its built-in commands, including "Select$n", which sets
                // SelectedIndex and calls the OnSelectedIndexChanged override below.
                default:
                    base.RaisePostBackEvent(eventArgument);
                    break;
            }
        }

        #region Selection

        /// <summary>
        /// The getter joins every value of the selected DataKey, each followed by ';'. Keys 5 and
        /// "A" give "5;A;". It gives "" when no row is selected.
        /// </summary>
        public string SelectedDataKey_v4
        {
            get
            {
                String tmp = "";
                if ((this.SelectedIndex > -1) & (this.SelectedDataKey != null))
                    for (int j = 0; j < this.DataKeyNames.Length; j++)
                        tmp = tmp + this.SelectedDataKey[j].ToString() + ";";
                return tmp;
            }
            // The setter compares the value with DataKeys[i].Value, which is only the first key
            // value, and selects the first matching row. When nothing matches, it falls back to
            // row 0 if the grid has any rows.
            set
            {
                for (int i = 0; i < DataKeys.Count; i++)
                {
                    if (this.DataKeys[i].Value.ToString() == value)
                    {
                        this.SelectedKeyValue = value;
                        this.SelectIndex(i);
                        return;
                    }
                }
                if (this.Rows.Count > 0)
                    this.SelectIndex(0);
            }
        }

        /// <summary>
        /// Semicolon-separated column names that KeyValues reads from each bound DataRowView. It is
        /// separate from DataKeyNames and is "" when not set.
        /// </summary>
        public string KeyField
        {
            get
            {
                if (this.ViewState["KeyField"] == null)
                    return "";
                else
                    return (string)this.ViewState["KeyField"];
            }
            set
            {
                this.ViewState["KeyField"] = value;
            }
        }

        /// <summary>
        /// Builds "v1;v2;" from the KeyField columns in order, skipping empty segments, so
        /// "Id;;Code" reads only Id and Code. An empty KeyField gives "" without touching drv. A
        /// column name missing from the row makes the DataRow indexer throw.
        /// </summary>
        private string KeyValues(DataRowView drv)
        {
            string[] keyColNames = this.KeyField.Split(new char[] { ';' });
            String keyValues = "";
            foreach (string s in keyColNames)
            {
                if (s.Length > 0)
                    keyValues += drv.Row[s].ToString() + ";";
            }
            return keyValues;
        }

        /// <summary>
        /// Sets the index and then calls the override below, which repaints the selection and
        /// raises Click.
        /// </summary>
        public void SelectIndex(int index)
        {
            this.SelectedIndex = index;
            this.OnSelectedIndexChanged(new EventArgs());
        }

        /// <summary>
        /// Selects and repaints without raising Click.
        /// </summary>
        public void SelectIndex(int index, Boolean dontRiseOnclick)
        {
            this.SelectedIndex = index;
            setSelected(this.SelectedIndex);
        }

        protected override void OnDataBinding(EventArgs e)
        {
            int x = this.Rows.Count;
            base.OnDataBinding(e);
        }


        /// <summary>
        /// Runs for new rows during binding and for rows rebuilt from ViewState on postback. In the
        /// rebuilt case DataItem is null, so only the id is set. All errors are swallowed, so a row
        /// without an options column or without a DataRowView item is simply left unstyled.
        /// </summary>
        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                    break;
                case DataControlRowType.Footer:
                    break;
                case DataControlRowType.DataRow:
                    break;
                case DataControlRowType.Separator:
                    break;
                case DataControlRowType.Pager:
                    break;
                case DataControlRowType.EmptyDataRow:
                    break;
            }


            string colorsVal = "";
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    if (this.isEmptyRows)
                    {
                        e.Row.Visible = false;
                    }
                    else
                    {
                        try
                        {
                            if (e.Row.DataItem != null)
                            {
                                // DataColumnCollection returns null for a column name that does
                                // not exist, so rows from tables without the options column skip
                                // all colouring.
                                if (((System.Data.DataRowView)e.Row.DataItem).Row.Table.Columns[Shareds.GridColumnOptionsName] != null)
                                {
                                    colorsVal = ((System.Data.DataRowView)e.Row.DataItem)[Shareds.GridColumnOptionsName].ToString();

                                    string onlyColor = "";
                                    if (colorsVal != "")
                                    {
                                        // Finds a "color:" declaration that starts the string or
                                        // follows a non-alphanumeric character, with at least two
                                        // alphanumerics after an optional '#'. For example,
                                        // "color:#ff0000;font-weight:bold" matches
                                        // "color:#ff0000;".
                                        Regex textRx = new Regex(@"(^|[^a-z0-9])color\s*\:\s?[#]?[a-z0-9]{2,}[;]?", RegexOptions.IgnoreCase);
                                        onlyColor = textRx.Match(colorsVal).Value;
                                        if (onlyColor != "")
                                        {
                                            try
                                            {
                                                // Drops ';' and keeps the text after the colon, so
                                                // the match above stores "#ff0000" in data-color.
                                                // setSelected later uses data-color to restore the
                                                // text colour after painting it as a background.
                                                e.Row.Attributes.Add("data-color", onlyColor.Replace(";", "").Split(':')[1]);
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        // The whole options string becomes the row style, whether
                                        // or not a colour was found.
                                        e.Row.Attributes.Add("style", colorsVal);
                                    }
                                }
                            }
                            // Gives each row a predictable client id: ClientID "Grid1" and row 3
                            // give "Grid1_3".
                            e.Row.Attributes["id"] = this.ClientID + "_" + e.Row.RowIndex.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            base.OnRowCreated(e);
        }

        /// <summary>
        /// Header rows get sort links or labels and width styles. Data rows get selection marking,
        /// zone tool buttons, widths, click handlers and, per FieldType, editors or reformatted
        /// text. Each option below builds its own v4GridOptions from the v4AdvOptions string.
        /// </summary>
        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            // With no option set, a default button is used. Custom markup is wrapped in a div with
            // the same class, so the show and hide toggles can still be told apart.
            string col_ShowToggle = new v4GridOptions(this.v4AdvOptions).GridHiddenColCollapseShow;
            if (string.IsNullOrEmpty(col_ShowToggle))
                col_ShowToggle = "<div class=\"GridColumnBtnShowIcon\"><button type=\"button\" class=\"btn BrameroGridColumnBtn\"><i class=\"text-primary glyphicon BrameroGridColumnBtnIcon\"></i></button></div>";
            else
                col_ShowToggle = "<div class=\"GridColumnBtnShowIcon\">" + col_ShowToggle + "</div>";

            string col_HideToggle = new v4GridOptions(this.v4AdvOptions).GridHiddenColCollapseHide;
            if (string.IsNullOrEmpty(col_HideToggle))
                col_HideToggle = "<div class=\"GridColumnBtnHideIcon\"><button type=\"button\" class=\"btn BrameroGridColumnBtn\"><i class=\"text-primary glyphicon BrameroGridColumnBtnIcon\"></i></button></div>";
            else
                col_HideToggle = "<div class=\"GridColumnBtnHideIcon\">" + col_HideToggle + "</div>";

            // Pixel width as text for the toggle column, parsed as an int in the header loop.
            string col_ToggleWidth = new v4GridOptions(this.v4AdvOptions).GridHiddenColCollapseWidth;

            string btnZoneShowHtml = new v4GridOptions(this.v4AdvOptions).GridZoneShow;
            string btnZoneHideHtml = new v4GridOptions(this.v4AdvOptions).GridZoneHide;

            // Header pass. A TemplateField whose ItemTemplate is not a v4GridColTemplate, or a
            // plain column that is not a v4GridColumn, throws InvalidCastException here, and
            // nothing catches it.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                //Ukrywam nagłówek kolumn kontrolek niewidocznych
                int visibleColumns = 0;
                for (int i = 0; i < Columns.Count; i++)
                {
                    v4GridColumn ti = null;
                    if (Columns[i] is TemplateField)
                    {
                        v4GridColTemplate tmpl = (v4GridColTemplate)((TemplateField)Columns[i]).ItemTemplate;
                        if (tmpl != null)
                        {
                            if (tmpl.Column != null)
                            {
                                ti = tmpl.Column;
                            }
                        }
                    }
                    else
                    {
                        ti = (v4GridColumn)Columns[i];
                    }

                    // A TemplateField with no template or column metadata keeps the header the
                    // base control produced.
                    if (ti == null)
                        continue;

                    // visibleColumns counts visible columns up to and including this one. A value
                    // of 1 marks the first visible column, which gets a grid-tools placeholder
                    // when v4GridInputMask is set.
                    if (ti.Visible)
                        visibleColumns++;

                    System.Text.StringBuilder td_style = new StringBuilder("");


                    //Wyłapuję kolumnę przełączającą ukrycie pozostałych i dopasowuję jej wielkość
                    if (ti.FieldID == "BrameroGridColumnBtn" && !string.IsNullOrEmpty(col_ToggleWidth))
                    {
                        // The toggle-width option overrides both widths of the toggle column: "40"
                        // gives min-width and width of 40px. A value that is not numeric is
                        // ignored by the empty catch, and the column keeps its own widths.
                        try
                        {
                            ti.GridColWidthMin = int.Parse(col_ToggleWidth);
                            ti.GridColWidthMax = int.Parse(col_ToggleWidth);
                        }
                        catch
                        { }
                    }

                    // Min 80 and max 120 produce "min-width:80px;width:120px;". A zero or negative
                    // value leaves that part out, and an empty result adds no style.
                    if (ti.GridColWidthMin > 0) td_style.Append("min-width:").Append(ti.GridColWidthMin).Append("px;");
                    if (ti.GridColWidthMax > 0) td_style.Append("width:").Append(ti.GridColWidthMax).Append("px;");
                    if (td_style.ToString() != "")
                        e.Row.Cells[i].Attributes.Add("style", td_style.ToString());

                    if (ti != null)
                    {
                        // Sortable headers post "sort$" plus the column's DataField to this
                        // control's UniqueID, which RaisePostBackEvent handles. Tooltip and
                        // HeaderText are inserted into the markup as they are.
                        if (ti.AllowSort)
                        {
                            if (visibleColumns == 1 && !string.IsNullOrEmpty(this.v4GridInputMask))
                                e.Row.Cells[i].Text = "<div class=\"grid-tools\"></div> <a " + (ti.Tooltip.Length > 0 ? "title=\"" + ti.Tooltip + "\" " : "") + "href=\"javascript:__doPostBack('" + this.UniqueID + "','sort$" + ti.DataField + "');\">" + ti.HeaderText + "</a>";
                            else
                                e.Row.Cells[i].Text = "<a " + (ti.Tooltip.Length > 0 ? "title=\"" + ti.Tooltip + "\" " : "") + "href =\"javascript:__doPostBack('" + this.UniqueID + "','sort$" + ti.DataField + "');\">" + ti.HeaderText + "</a>";
                        }
                        else
                        {
                            // Non-sortable headers get a span, and the toggle column's header is
                            // left blank.
                            if (visibleColumns == 1 && !string.IsNullOrEmpty(this.v4GridInputMask))
                                e.Row.Cells[i].Text = "<div class=\"grid-tools\"></div><span " + (ti.Tooltip.Length > 0 ? "title=\"" + ti.Tooltip + "\" " : "") + ">" + ti.HeaderText + "</span>";
                            else if (ti.FieldID == "BrameroGridColumnBtn")
                                e.Row.Cells[i].Text = "";
                            else
                            {
                                e.Row.Cells[i].Text = "<span " + (ti.Tooltip.Length > 0 ? "title=\"" + ti.Tooltip + "\" " : "") + ">" + ti.HeaderText + "</span>";
                            }
                        }
                    }


                }
            }



            // Data row pass. The bound item must be a DataRowView; any other type fails the cast
            // below, and that cast sits outside any try.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                #region selected key attribute ( SelectedIndex="x")
                // Builds this row's composite key in the same "v1;v2;" form that SelectedKeyValue
                // holds.
                string actualKey = this.KeyValues((DataRowView)e.Row.DataItem);

                // Selection by key: when a stored key matches this row, the row becomes selected
                // even if a re-sort or new page moved it. An empty key never matches.
                if (!string.IsNullOrEmpty(actualKey) && actualKey == this.SelectedKeyValue)
                {
                    this.SelectedIndex = e.Row.RowIndex;
                    this.ViewState["PreviousRowIndex"] = SelectedIndex;

                }
                #endregion

                //ZAZNACZENIE *********************************************************************
                if (this.ViewState["PreviousRowIndex"] != null)
                {
                    // During binding, Rows.Count equals the number of rows already bound, which is
                    // the index of the row being bound. A stored index of 2 therefore marks the
                    // third data row.
                    int id = (int)this.ViewState["PreviousRowIndex"];
                    if ((id >= 0) && (this.Rows.Count == id))
                    {
                        // Recolours the selected row: its text colour becomes the background, and
                        // the text becomes white.
                        e.Row.CssClass = "selected";

                        try
                        {
                            string colorsVal = "";
                            if (((System.Data.DataRowView)e.Row.DataItem).Row.Table.Columns[Shareds.GridColumnOptionsName] != null)
                            {
                                colorsVal = ((System.Data.DataRowView)e.Row.DataItem)[Shareds.GridColumnOptionsName].ToString();

                                string onlyColor = "";
                                if (colorsVal != "")
                                {
                                    Regex textRx = new Regex(@"(^|[^a-z0-9])color\s*\:\s?[#]?[a-z0-9]{2,}[;]?", RegexOptions.IgnoreCase);
                                    onlyColor = textRx.Match(colorsVal).Value;
                                }
                                if (onlyColor != "")
                                {
                                    try
                                    {
                                        // Every "color" is renamed. "color:#c00;" becomes
                                        // "background-color:#c00; color:#FFFFFF;", which replaces
                                        // the style that OnRowCreated set.
                                        colorsVal = colorsVal.Replace("color", "background-color") + " color:#FFFFFF;";
                                        e.Row.Attributes.Add("style", colorsVal);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                    e.Row.Attributes.Add("style", colorsVal);

                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }


                //Ukrywam opcję w wierszu dla kolumn kontrolek niewidocznych
                int visibleColumns = 0;


                //CELL **************************************************************************
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    // Parse targets for the checkbox branches: c for the integer form and b for
                    // the boolean form.
                    int c = 0;
                    bool b = false;
                    // Per-cell guard. A missing column metadata, a failed cast or a cell index
                    // beyond Columns stops work on this cell only, and the loop goes on to the
                    // next cell.
                    try
                    {
                        v4GridColumn ti = null;
                        if (Columns[i] is TemplateField)
                        {
                            v4GridColTemplate tmpl = (v4GridColTemplate)((TemplateField)Columns[i]).ItemTemplate;
                            if (tmpl != null)
                            {
                                if (tmpl.Column != null)
                                {
                                    ti = tmpl.Column;
                                }
                            }
                        }
                        else
                        {
                            ti = (v4GridColumn)Columns[i];
                        }


                        //Ukrywam opcję w wierszu dla kolumn kontrolek niewidocznych
                        if (ti.Visible)
                            visibleColumns++;

                        // The first visible column gets show and hide tool buttons in front of its
                        // text. Their ids end in Rows.Count, the current row index, so they are
                        // unique per row. The data-zoneid is ClientID with the control's own ID
                        // removed, plus the mask: ClientID "Main_Grid1", ID "Grid1" and mask "Z1"
                        // give "Main_Z1".
                        if (visibleColumns == 1 && !string.IsNullOrEmpty(this.v4GridInputMask))
                        {


                            System.Text.StringBuilder zonesBtnShow = new StringBuilder("");
                            zonesBtnShow.Append("<div class=\"grid-tools grid-tools-show\" id=\"" + this.ClientID + "_btnGridToolMainShow_" + this.Rows.Count.ToString() + "\" data-contid=\"" + this.ID + "\">");
                            zonesBtnShow.Append("<div id=\"" + this.ClientID + "_btnGridToolShow_" + this.Rows.Count.ToString() + "\" ");
                            if (!string.IsNullOrEmpty(btnZoneShowHtml))
                            {
                                // Custom markup that already contains a button element gets the
                                // div-grid-tool class instead of btn-grid-tool, so the wrapper
                                // itself is not styled as a button.
                                if (!btnZoneShowHtml.Contains("<button") && !btnZoneShowHtml.Contains("< button"))
                                    zonesBtnShow.Append("class=\"btn-grid-tool\" ");
                                else
                                    zonesBtnShow.Append("class=\"div-grid-tool\" ");
                            }
                            else
                                zonesBtnShow.Append("class=\"btn-grid-tool\" ");

                            // data-hdfzones and data-zone copy v4hdfZones and v4GridInputMask
                            // verbatim, and data-gridrow repeats the row index used in the ids.
                            zonesBtnShow.Append("data-widget=\"grid-collapse\" data-hdfzones=\"" + this.v4hdfZones + "\" data-zone=\"" + this.v4GridInputMask + "\" data-zoneid=\"" + this.ClientID.Replace(this.ID, "") + this.v4GridInputMask + "\" data-gridrow=\"" + Rows.Count.ToString() + "\">");
                            if (!string.IsNullOrEmpty(btnZoneShowHtml))
                                zonesBtnShow.Append(btnZoneShowHtml);
                            else
                                zonesBtnShow.Append("<i class=\"text-primary fas fa-plus\"></i>");
                            zonesBtnShow.Append("</div></div>");


                            // Hide button, built the same way as the show button but with its own
                            // ids, class pair and default minus icon.
                            System.Text.StringBuilder zonesBtnHide = new StringBuilder("");
                            zonesBtnHide.Append("<div class=\"grid-tools grid-tools-hide\" id=\"" + this.ClientID + "_btnGridToolMainHide_" + this.Rows.Count.ToString() + "\" data-contid=\"" + this.ID + "\">");
                            zonesBtnHide.Append("<div id=\"" + this.ClientID + "_btnGridToolHide_" + this.Rows.Count.ToString() + "\" ");
                            if (!string.IsNullOrEmpty(btnZoneHideHtml))
                            {
                                if (!btnZoneHideHtml.Contains("<button") && !btnZoneHideHtml.Contains("< button"))
                                    zonesBtnHide.Append("class=\"btn-grid-tool\" ");
                                else
                                    zonesBtnHide.Append("class=\"div-grid-tool\" ");
                            }
                            else
                                zonesBtnHide.Append("class=\"btn-grid-tool\" ");

                            zonesBtnHide.Append("data-widget=\"grid-collapse\" data-hdfzones=\"" + this.v4hdfZones + "\" data-zone=\"" + this.v4GridInputMask + "\" data-zoneid=\"" + this.ClientID.Replace(this.ID, "") + this.v4GridInputMask + "\" data-gridrow=\"" + Rows.Count.ToString() + "\">");
                            if (!string.IsNullOrEmpty(btnZoneHideHtml))
                                zonesBtnHide.Append(btnZoneHideHtml);
                            else
                                zonesBtnHide.Append("<i class=\"text-primary fas fa-minus\"></i>");

                            zonesBtnHide.Append("</div></div>");

                            // Prepends to the cell's Text, so this only shows for branches that
                            // keep text. Cells that receive editor controls below render those
                            // controls instead.
                            e.Row.Cells[i].Text = zonesBtnShow.ToString() + zonesBtnHide.ToString() + e.Row.Cells[i].Text;

                        }

                        // Same width rule as the header, so header and data cells line up.
                        System.Text.StringBuilder td_style = new StringBuilder("");

                        //wielkość kolumny
                        if (ti.GridColWidthMin > 0) td_style.Append("min-width:").Append(ti.GridColWidthMin).Append("px;");
                        if (ti.GridColWidthMax > 0) td_style.Append("width:").Append(ti.GridColWidthMax).Append("px;");
                        if (td_style.ToString() != "")
                            e.Row.Cells[i].Attributes.Add("style", td_style.ToString());

                        // In read-only grids, every cell except the toggle column calls the
                        // generated _oc script. That script stores the scroll position and posts
                        // "Select$" plus the row index.
                        if (!this.v4Editable)
                            if (ti.FieldID != "BrameroGridColumnBtn")
                                e.Row.Cells[i].Attributes["onclick"] = this.ClientID + "_oc('" + this.UniqueID + "','" + e.Row.RowIndex.ToString() + "')";


                        // The toggle column always shows both toggles, whatever its FieldType.
                        if (ti.FieldID == "BrameroGridColumnBtn")
                            e.Row.Cells[i].Text = col_ShowToggle + col_HideToggle;
                        else
                        {
                            switch (ti.FieldType)
                            {
                                // CHK: in editable grids a v4CheckBox is added with an ID of
                                // DataField plus the row index, for example "Active3". The cell
                                // text decides its state: "0" is unchecked, any other integer is
                                // checked, and otherwise "True" in any case is checked.
                                case "CHK":
                                    if (v4Editable && ti.AllowEdit)
                                    {
                                        v4CheckBox t_chk = new v4CheckBox();
                                        t_chk.ID = ti.DataField + e.Row.RowIndex.ToString();
                                        t_chk.BorderWidth = 0;

                                        if (int.TryParse(e.Row.Cells[i].Text, out c))
                                        {
                                            if (c == 0)
                                                t_chk.Checked = false;
                                            else
                                                t_chk.Checked = true;
                                        }
                                        else
                                        {
                                            if (bool.TryParse(e.Row.Cells[i].Text, out b) && b)
                                            {
                                                if (b)
                                                    t_chk.Checked = true;
                                                else
                                                    t_chk.Checked = false;
                                            }
                                        }
                                        // Once the checkbox is added, the cell renders its
                                        // controls rather than its Text.
                                        e.Row.Cells[i].Controls.Add(t_chk);
                                    }
                                    else
                                    {
                                        // Read-only CHK renders a disabled HTML checkbox.
                                        // "&nbsp;", which GridView writes for empty values, counts
                                        // as empty and gives unchecked. "1" or "true" gives
                                        // checked; "0" or "False" does not.
                                        String t_chk = "";
                                        t_chk = "<input type=\"checkbox\" disabled=\"disabled\" ";

                                        if (int.TryParse(e.Row.Cells[i].Text == "&nbsp;" ? "" : e.Row.Cells[i].Text, out c))
                                        {
                                            if (c != 0)
                                                t_chk += "checked=\"checked\"";
                                        }
                                        else if (bool.TryParse(e.Row.Cells[i].Text == "&nbsp;" ? "" : e.Row.Cells[i].Text, out b) && b)
                                        {
                                            t_chk += (b ? "checked=\"checked\"" : "");
                                        }

                                        t_chk += " />";
                                        e.Row.Cells[i].Text = t_chk;
                                    }
                                    break;

                                // TXT: editable cells get a v4TextBox inside a panel whose ID is
                                // the column's FieldID. Read-only TXT cells keep the bound text
                                // unchanged.
                                case "TXT":
                                    if (v4Editable && ti.AllowEdit)
                                    {
                                        Panel pan_Text = new System.Web.UI.WebControls.Panel();
                                        pan_Text.CssClass = "col-sm-12 col-xs-12";

                                        pan_Text.ID = ti.FieldID;
                                        v4TextBox t_txt = new v4TextBox();
                                        t_txt.ID = ti.DataField + e.Row.RowIndex.ToString();
                                        if (!string.IsNullOrEmpty(ti.DataFormat))
                                        {
                                            t_txt.v4Format = ti.DataFormat;
                                        }

                                        // Decodes the cell's HTML encoding and turns line breaks
                                        // into "<br />": "a&amp;b" becomes "a&b".
                                        string a = System.Web.HttpUtility.HtmlDecode((e.Row.Cells[i].Text == "&nbsp;") ? "" : e.Row.Cells[i].Text).Replace(System.Environment.NewLine, "<br />").Replace("\n", "<br />");
                                        t_txt.v4Value = a;

                                        t_txt.v4CssClass = "form-control input-bramero input-width-100Pe";

                                        // Required fields get the GridReq class and the column's
                                        // background colour as an inline style.
                                        if (ti.v4Require)
                                        {
                                            t_txt.v4CssClass += " GridReq";
                                            t_txt.Attributes.Add("style", "background-color:" + ti.RequireBackgroungColor);
                                        }

                                        pan_Text.Controls.Add(t_txt);
                                        e.Row.Cells[i].Controls.Add(pan_Text);
                                    }
                                    break;

                                // NTX: editable cells get a v4NumericBox. Value and format are set
                                // only when the cell text, with tags removed, is not empty. The
                                // raw cell text, not the stripped text, becomes the value.
                                case "NTX":
                                    if (v4Editable && ti.AllowEdit)
                                    {
                                        Panel pan_NText = new System.Web.UI.WebControls.Panel();
                                        pan_NText.CssClass = "col-sm-12 col-xs-12";

                                        pan_NText.ID = ti.FieldID;
                                        v4NumericBox t_txt = new v4NumericBox();
                                        t_txt.ID = ti.DataField + e.Row.RowIndex.ToString();

                                        string tmp_cell = Shareds.RemoveHtmlTags(e.Row.Cells[i].Text);
                                        if (tmp_cell == "&nbsp;") tmp_cell = "";

                                        if (tmp_cell != "")
                                        {
                                            if (!string.IsNullOrEmpty(ti.DataFormat))
                                            {
                                                t_txt.v4Format = ti.DataFormat;
                                            }
                                            t_txt.v4Value = e.Row.Cells[i].Text;

                                        }
                                        t_txt.v4CssClass = "text-right form-control input-bramero input-width-100Pe numeric";

                                        if (ti.v4Require)
                                        {
                                            t_txt.v4CssClass += " GridReq";
                                            t_txt.Attributes.Add("style", "background-color:" + ti.RequireBackgroungColor);
                                        }

                                        pan_NText.Controls.Add(t_txt);
                                        e.Row.Cells[i].Controls.Add(pan_NText);
                                    }
                                    break;

                                // Other field types: when HtmlEncode is true the encoded text is
                                // kept, otherwise it is decoded so markup in the data renders.
                                // Either way "a\nb" becomes "a<br />b".
                                default:
                                    if (ti.FieldID == "BrameroGridColumnBtn")
                                        e.Row.Cells[i].Text = col_ShowToggle + col_HideToggle;
                                    else
                                    {
                                        string t_tekst = (ti.HtmlEncode ? e.Row.Cells[i].Text : System.Web.HttpUtility.HtmlDecode(e.Row.Cells[i].Text)).Replace(System.Environment.NewLine, "<br />").Replace("\n", "<br />");
                                        e.Row.Cells[i].Text = t_tekst;
                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is captured and discarded, so a failing cell leaves no
                        // trace.
                        string s = ex.Message;
                    }
                } //CELL ***************************************************************
            }
            // Called last, so RowDataBound subscribers see the row after all the changes above.
            base.OnRowDataBound(e);
        }

        /// <summary>
        /// Selection changes are reported through Click after the rows are repainted. The base
        /// SelectedIndexChanged event is not raised from here.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            setSelected(this.SelectedIndex);
            this.OnClick(new EventArgs());
        }

        protected override void OnRowCommand(GridViewCommandEventArgs e)
        {
            base.OnRowCommand(e);
        }

        /// <summary>
        /// First unpaints the row recorded in PreviousRowIndex, then paints and records the new
        /// one. A negative index only clears the record. An index at or beyond Rows.Count makes
        /// Rows[ind] throw outside any try.
        /// </summary>
        private void setSelected(int index)
        {
            if (ViewState["PreviousRowIndex"] != null)
            {
                int pri = (int)ViewState["PreviousRowIndex"];
                if (this.Rows.Count > pri)
                {
                    if (this.Rows[pri] != null)
                    {
                        GridViewRow row1 = this.Rows[pri];
                        row1.CssClass = "";

                        try
                        {
                            // Restores a coloured row. "background-color:#c00; color:#FFFFFF;"
                            // loses the white text and becomes "color:#c00; ". Without a
                            // background colour, the style is reset to "color:" plus data-color.
                            if (!string.IsNullOrEmpty(row1.Attributes["data-color"]))
                            {
                                string color = row1.Attributes["data-color"].ToString();
                                if (!string.IsNullOrEmpty(color))
                                {
                                    string setStyle = "";
                                    if (!string.IsNullOrEmpty(row1.Attributes["style"]))
                                    {
                                        setStyle = row1.Attributes["style"].ToString();
                                        Regex textRx = new Regex(@"(^|[^a-z0-9])background-color\s*\:\s?[#]?[a-z0-9]{2,}[;]?", RegexOptions.IgnoreCase);

                                        if (textRx.Match(setStyle).Value != "")
                                        {
                                            setStyle = setStyle.Replace("color:#FFFFFF;", "");
                                            setStyle = setStyle.Replace("color:#FFFFFF", "");
                                            setStyle = setStyle.Replace("background-color", "color");
                                        }
                                        else
                                        {
                                            setStyle = setStyle.Replace("color:#FFFFFF;", "");
                                            setStyle = "color:" + color + ";";
                                        }

                                        row1.Attributes.Add("style", setStyle);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string s = ex.Message;
                        }
                    }
                }
            }



            // Clearing the record means the next bind's index check in OnRowDataBound marks no
            // row.
            if (index < 0)
            {
                this.ViewState["PreviousRowIndex"] = null;
                return;
            }

            int ind = int.Parse(index.ToString());
            GridViewRow row = this.Rows[ind];
            try
            {
                // Paints only rows that have data-color. "color:#c00;" becomes
                // "background-color:#c00; color:#FFFFFF;", and a row without a style gets that
                // same value built from data-color.
                if (!string.IsNullOrEmpty(row.Attributes["data-color"]))
                {
                    string color = row.Attributes["data-color"].ToString();

                    string setStyle = "";

                    if (!string.IsNullOrEmpty(row.Attributes["style"]))
                    {
                        setStyle = row.Attributes["style"].ToString();
                        Regex textRx = new Regex(@"(^|[^a-z0-9])color\s*\:\s?[#]?[a-z0-9]{2,}[;]?", RegexOptions.IgnoreCase);
                        if (textRx.Match(setStyle).Value != "")
                        {
                            setStyle = setStyle.Replace("color", "background-color") + " color:#FFFFFF;";
                        }
                        else
                        {
                            setStyle = "background-color:" + color + "; color:#FFFFFF;";
                        }
                    }
                    else
                        setStyle = "background-color:" + color + "; color:#FFFFFF;";

                    row.Attributes.Add("style", setStyle);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }


            // Second cleanup of the previous row: removes the "selected" substring from its class,
            // so "selected odd" becomes " odd". Failures are swallowed.
            if (this.ViewState["PreviousRowIndex"] != null)
            {
                try
                {
                    GridViewRow row1 = this.Rows[(int)this.ViewState["PreviousRowIndex"]];
                    if (!string.IsNullOrEmpty(row1.CssClass) && row1.CssClass.Contains("selected"))
                    {
                        string s = row1.CssClass.Replace("selected", "");

                        row1.CssClass = s;
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            // Clears the key so the key match in OnRowDataBound, which ignores empty values,
            // cannot override this index-based choice.
            this.SelectedKeyValue = "";
            row.CssClass = "selected";
            this.ViewState["PreviousRowIndex"] = ind;

        }

        #region Selection properties

        /// <summary>
        /// Composite key in the "v1;v2;" form that KeyValues builds. It is "" when nothing is
        /// stored.
        /// </summary>
        public string SelectedKeyValue
        {
            get
            {
                if (this.ViewState["SelectedKeyValue"] == null)
                    return "";
                else
                    return (string)this.ViewState["SelectedKeyValue"];
            }
            set { this.ViewState["SelectedKeyValue"] = value; }
        }

        /// <summary>
        /// Text view of the stored row index, or "" when no row is recorded.
        /// </summary>
        public string PreviousRowIndex
        {
            get
            {
                if (this.ViewState["PreviousRowIndex"] == null)
                    return "";
                else
                    return this.ViewState["PreviousRowIndex"].ToString();
            }
            set { this.ViewState["PreviousRowIndex"] = value; }
        }

        /// <summary>
        /// ViewState-backed flag that defaults to false when never set.
        /// </summary>
        public bool v4RemoveHTMLTag
        {
            get
            {
                object result = this.ViewState["v4RemoveHTMLTag"];
                if (result == null) return false;
                return (bool)result;
            }
            set { this.ViewState["v4RemoveHTMLTag"] = value; }
        }

        #endregion Selection properties

        #endregion choice



        /// <summary>
        /// Table rows go into thead, and the table sits inside two divs. A positive v4ControlHeight
        /// adds 37 pixels: 400 gives height:437px.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HeaderRow != null)
            {
                HeaderRow.TableSection = TableRowSection.TableHeader;
            }


            writer.Write("<div id=\"" + this.ID + "_dataTablesControl\" " + (this.v4ControlHeight > 0 ? " style=\"height:" + (this.v4ControlHeight + 37).ToString() + "px;\"" : "") + ">");
            writer.Write("<div class=\"table-bordered dataTables_main\" " + (this.v4ControlHeight > 0 ? " style=\"height:" + (this.v4ControlHeight + 37).ToString() + "px;\"" : "") + ">");
            base.Render(writer);
            writer.Write("</div>");
            writer.Write("</div>");

            // The pager and its script function appear only for a positive v4PageSize.
            if (this.v4PageSize > 0)
            {
                writer.Write("<div class=\"dataTables_wrapper d-flex\">");

                writer.Write("<div class=\"dataTables_paginate paging_simple_numbers\">");
                writer.Write("<ul class=\"pagination\">");
                // Rounds up: 523 rows at 50 per page give 11 pages, and 0 rows give 0 pages.
                int pageCount = (int)System.Math.Ceiling(((double)this.v4TotalRows / (double)this.v4PageSize));

                int c1 = pageCount;
                int lowI = 0;
                // Page links come in windows of ten. Indexes 0 to 8 show pages 0 to 8. After that,
                // index 12 gives (13)/10 = 1, so lowI is 9 and hightI is 19, showing links 10 to
                // 19. Index 19 gives the window 19 to 28.
                int hightI = (this.v4PageIndex + 1) / 10;

                if (this.v4PageIndex > 8)
                {
                    lowI = (hightI * 10) - 1;
                    hightI = lowI + 10;

                    writer.Write("<li class=\"paginate_button page-item\">");
                    writer.Write("<a href=\"javascript:");
                    // The previous arrow jumps ten pages back from the window start, or to 0: lowI
                    // 19 goes to 9, and lowI 9 goes to 0.
                    writer.Write(this.ClientID+ "_page('" + this.UniqueID + "','" + ((lowI > 10) ? (lowI - 10) : 0).ToString() + "')");
                    writer.Write(";\" aria-label=\"\" class=\"page-link\">");
                    writer.Write("<span aria-hidden=\"true\">&laquo;</ span >");
                    writer.Write("</a>");
                    writer.Write("</li>");

                }
                else
                {
                    hightI = 9;

                    writer.Write("<li class=\"paginate_button page-item disabled\">");
                    writer.Write("<a href=\"#\" onclick=\"return false;\" aria-label=\"\" class=\"page-link\">");
                    writer.Write("<span aria-hidden=\"true\">&laquo;</ span >");
                    writer.Write("</a>");
                    writer.Write("</li>");
                }

                // Caps the window at the page count: 11 pages at index 10 show only indexes 9 and
                // 10.
                if (hightI > c1)
                {
                    hightI = c1;
                }


                for (int t = lowI; t < hightI; t++)
                {
                    writer.Write("<li");
                    if (this.v4PageIndex == t)
                    {
                        writer.Write(" class=\"paginate_button page-item active\"");
                    }
                    writer.Write("><a href=\"javascript:");
                    writer.Write(this.ClientID + "_page('" + this.UniqueID + "','" + t.ToString() + "')");
                    writer.Write(";\" class=\"page-link\">");
                    writer.Write((t + 1));
                    writer.Write("</a></li>");

                }

                // The next arrow opens the next window at hightI: with 30 pages and index 3 it
                // goes to 9. When the window reaches the last page, the arrow is disabled.
                if (c1 > hightI)
                {
                    writer.Write("<li class=\"paginate_button page-item\">");
                    writer.Write("<a href=\"javascript:");
                    writer.Write(this.ClientID + "_page('" + this.UniqueID + "','" + hightI.ToString() + "')");
                    writer.Write(";\" aria-label=\"\" class=\"page-link\">");
                    writer.Write("<span aria-hidden=\"true\" >&raquo;</span>");
                    writer.Write("</a>");
                    writer.Write("</li>");
                }
                else
                {
                    writer.Write("<li class=\"paginate_button page-item  disabled\">");
                    writer.Write("<a href=\"#\" onclick=\"return false;\" aria-label=\"\" class=\"page-link\">");
                    writer.Write("<span aria-hidden=\"true\" >&raquo;</span>");
                    writer.Write("</a>");
                    writer.Write("</li>");
                }

                writer.Write("</ul></div>");

                writer.Write("<div class=\"dataTables_info px-2\">");
                // Fills {0} with the total row count, so a custom prompt must keep at most that
                // one placeholder.
                writer.Write(string.Format(this.v4RecordCountPrompt, this.v4TotalRows));
                writer.Write("</div>");

                // With more than nine pages, a drop-down jumps to the start of each window. The
                // framework builds __doPostBack('id','page$'), and the Replace turns it into
                // __doPostBack('id','page$' + this.value), so the chosen value is posted.
                if (c1 > 9)
                {
                    writer.Write("<div class=\"dataTables_info dataTables_select_page d-flex\">");
                    writer.Write("<div class=\"dataTables_select_page_desc px-2\">");
                    writer.Write(this.v4GoToPrompt);
                    writer.Write("</div>");
                    writer.Write("<div class=\"dataTables_select_page_ddl\">");

                    writer.AddAttribute(HtmlTextWriterAttribute.Onchange, "javascript:" + this.Page.ClientScript.GetPostBackEventReference(this, "page$").Replace("page$'", "page$' + this.value") + ";");
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "form-control input-bramero");
                    writer.RenderBeginTag(HtmlTextWriterTag.Select);

                    writer.AddAttribute(HtmlTextWriterAttribute.Value, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Option);
                    writer.Write("<...>");
                    writer.RenderEndTag();

                    // Option values start at 9 and step by 10, labelled one higher: 25 pages give
                    // options 9 and 19, labelled 10 and 20.
                    for (int c2 = 9; c2 < c1; c2 += 10)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Value, c2.ToString());
                        if (v4PageIndex == c2)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Selected,"selected");
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.Option);
                        writer.Write(c2 + 1);

                        writer.RenderEndTag();
                    }

                    writer.RenderEndTag();
                    writer.Write("</div>");
                    writer.Write("</div>");
                }

                // The export link is root-relative ("/" plus v4ExportPage) and is hidden for
                // custom read-only grids.
                if (!string.IsNullOrEmpty(this.v4ExportPage) && !this.v4CustomReadOnly)
                {
                    writer.Write("<div class=\"dataTables_info dataTableExportPage\">");
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "/" + this.v4ExportPage);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("<i class=\"fas fa-file-excel\"></i>");
                    writer.RenderEndTag();
                    writer.Write("</div>");
                }

                writer.Write("</div>");
            }

            #region scripts

            // Per-grid script. Function names carry the ClientID so several grids can share a
            // page.
            System.Text.StringBuilder script = new System.Text.StringBuilder();

            // When the document is ready, and after each partial postback through the end-request
            // handler, the cells of the selected row lose their onclick. Clicking the selected row
            // again therefore posts nothing.
            script.Append("$(document).ready(function(){" + this.ClientID + "_removeClickIsSelect(); setScrollPosition();});");

            script.Append("var " + this.ClientID + "Scroll_y=0;\n");
            // _oc saves the scroll offset before posting the select command, so setScrollPosition
            // can restore it after the update.
            script.Append("function " + this.ClientID + "_oc(tr,id){\n");
            script.Append("  " + this.ClientID + "Scroll_y= $('#" + this.ID + "_dataTablesControl .dataTables_scrollBody').scrollTop();\n");
            script.Append("  __doPostBack(tr,'Select$' + id);\n");
            script.Append("};\n");

            // Removing before adding keeps repeated renders during partial postbacks from stacking
            // duplicate handlers. This needs the ASP.NET AJAX client runtime on the page.
            script.Append("	Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + this.ID + "_EndRequestHandler); \n");
            script.Append("	Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + this.ID + "_EndRequestHandler); \n");

            script.Append("function " + this.ID + "_EndRequestHandler(sender, args) {setScrollPosition(); " + this.ClientID + "_removeClickIsSelect()};\n");

            script.Append("function setScrollPosition() ");
            script.Append("{$('#" + this.ID + "_dataTablesControl .dataTables_scrollBody').scrollTop(" + this.ClientID + "Scroll_y)};\n");

            script.Append("function " + this.ClientID + "_removeClickIsSelect() ");
            script.Append("{$('#" + this.ClientID + " tr.selected td').attr('onclick', '').unbind('click');};\n");

            if (this.v4PageSize > 0)
            {
                // _page posts "page$" plus the index and resets the saved scroll offset, so a new
                // page opens at the top.
                script.Append("function " + this.ClientID + "_page(t,id){\n");
                script.Append("  __doPostBack(t,'page$' + id);\n");
                script.Append(this.ClientID + "Scroll_y=0;\n");
                script.Append("};");
            }

            // One script block is written on each render, after the pager.
            writer.Write("<script language=\"javascript\" type=\"text/javascript\">\n" + script.ToString() + "</script>");
            #endregion scripts

        }


        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        /// <summary>
        /// Rows per page, defaulting to 50. Zero or less hides the pager and the _page script. This
        /// class does not link it to the base PageSize.
        /// </summary>
        public int v4PageSize
        {
            get
            {
                return this.ViewState["v4PageSize"] != null ? (int)this.ViewState["v4PageSize"] : 50;
            }
            set { this.ViewState["v4PageSize"] = value; }
        }

        /// <summary>
        /// Total record count across all pages. It drives the page count and the record prompt, and
        /// defaults to 0.
        /// </summary>
        public int v4TotalRows
        {
            get
            {
                return this.ViewState["v4TotalRows"] != null ? (int)this.ViewState["v4TotalRows"] : 0;
            }
            set { this.ViewState["v4TotalRows"] = value; }
        }

        /// <summary>
        /// Zero-based current page. There is no default, so it must be set before Render draws a
        /// pager; unboxing a missing value throws.
        /// </summary>
        public int v4PageIndex
        {
            get
            {
                return (int)this.ViewState["v4PageIndex"];
            }
            set { this.ViewState["v4PageIndex"] = value; }
        }
     
        /// <summary>
        /// DataField of the last sorted column, or null until the first sort.
        /// </summary>
        public string v4SortExpression
        {
            get
            {
                return (string)this.ViewState["v4SortExpression"];
            }
            set { this.ViewState["v4SortExpression"] = value; }
        }

        /// <summary>
        /// No default is stored. RaisePostBackEvent reads it only once a sort expression matches,
        /// and by then a direction has been assigned.
        /// </summary>
        public SortDirection v4SortDirection
        {
            get
            {
                return (SortDirection)this.ViewState["v4SortDirection"];
            }
            set { this.ViewState["v4SortDirection"] = value; }
        }

        /// <summary>
        /// Must be assigned before binding: with nothing stored, ToString on null throws in
        /// OnRowDataBound.
        /// </summary>
        public bool v4Editable
        {
            get
            {
                return Boolean.Parse(this.ViewState["v4Editable"].ToString());
            }
            set { this.ViewState["v4Editable"] = value; }
        }
        /// <summary>
        /// Height of the table wrappers in pixels. Zero, the default, leaves them without a fixed
        /// height.
        /// </summary>
        public int v4ControlHeight
        {
            get
            {
                return this.ViewState["v4ControlHeight"] != null ? (int)this.ViewState["v4ControlHeight"] : 0;
            }
            set { this.ViewState["v4ControlHeight"] = value; }
        }

        /// <summary>
        /// Zone name. When it is not empty, the first visible column gets the header placeholder
        /// and the per-row show and hide tools.
        /// </summary>
        public string v4GridInputMask
        {
            get
            {
                return (string)this.ViewState["v4GridInputMask"];
            }
            set { this.ViewState["v4GridInputMask"] = value; }
        }

        /// <summary>
        /// Copied verbatim into each tool button's data-hdfzones attribute.
        /// </summary>
        public string v4hdfZones
        {
            get
            {
                return (string)this.ViewState["v4hdfZones"];
            }
            set { this.ViewState["v4hdfZones"] = value; }
        }

        public string v4GridColCaption
        {
            get
            {
                return (string)this.ViewState["v4GridColCaption"];
            }
            set { this.ViewState["v4GridColCaption"] = value; }
        }

        /// <summary>
        /// Raised for selection changes and, after PageChanged, for page changes.
        /// </summary>
        public event System.EventHandler Click;
        public event PageChangedHandler PageChanged;
        public event System.EventHandler SortChange;
        /// <summary>
        /// Raised only through OnConfigureEditor.
        /// </summary>
        public event EditControlConfigure ConfigureEditor;

        /// <summary>
        /// Option string that OnRowDataBound parses through v4GridOptions for the toggle markup,
        /// the toggle width and the zone button markup.
        /// </summary>
        public string v4AdvOptions
        {
            get
            {
                return (string)this.ViewState["v4AdvOptions"];
            }
            set { this.ViewState["v4AdvOptions"] = value; }
        }

        /// <summary>
        /// Relative page for the export link. It returns "" when unset, which hides the link.
        /// </summary>
        public string v4ExportPage
        {
            get
            {
                if (this.ViewState["v4ExportPage"] == null)
                    return "";
                else
                    return (string)this.ViewState["v4ExportPage"];
            }
            set
            {
                this.ViewState["v4ExportPage"] = value;
            }
        }

    }

}
