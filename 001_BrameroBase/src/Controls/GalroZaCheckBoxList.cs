/*
 * Builds a list of checkboxes, one for each row of a DataTable kept in ViewState, and exposes the
 * checked rows' values as one ';'-joined string. CreateChildControls makes a
 * GalroZaCheckBoxListItem for each row and keeps them in myItems. GalroZaValue reads and writes
 * the items' Checked flags, calling EnsureChildControls first so the items exist. Setting
 * DataSource drops the built items so they are made again from the new rows. The other properties
 * hold display settings in ViewState, and getStyle turns them into inline CSS.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls {

    [DefaultProperty("Text"),
    ToolboxBitmap(typeof(GalroZaDropDownList), "Resource.GalroZaDropDownList.bmp"),
    ToolboxData("<{0}:GalroZaCheckBoxList runat=server Text=text />"),
    ControlValueProperty("GalroZaValue")
    ]
    public class GalroZaCheckBoxList : CompositeControl {

        /// <summary>
        /// Filled in row order by CreateChildControls; index i holds the item whose ID is "Item" +
        /// i.
        /// </summary>
        private GalroZaCheckBoxListItem[] myItems;
        private GalroZaStyle StyleSchema = new GalroZaStyle();

        protected override void OnInit(System.EventArgs e) {

            base.OnInit(e);
        }

        #region 基本property

        [Browsable(false)]
        public object GalroZaValue {
            get {
                // Checked values are joined in row order with ';': items valued A, B and C with A
                // and C checked give "A;C". When nothing is checked the result is null rather than
                // "".
                string value = "";
                EnsureChildControls();
                foreach (GalroZaCheckBoxListItem item in myItems)
                    if (item.Checked) value += (value == "" ? "" : ";") + item.Value;
                return value == "" ? null : value;
            }
            set {
                EnsureChildControls();
                // Each item is checked exactly when its value appears among the parts, and cleared
                // otherwise; matching is exact and case-sensitive. "A;C" checks A and C and
                // unchecks B, while null becomes "", leaving only an item whose value is empty
                // checked.
                string[] values = Convert.ToString(value).Split(';');
                foreach (GalroZaCheckBoxListItem item in myItems)
                    item.Checked = Array.IndexOf(values, item.Value) >= 0;
            }
        }

        [Browsable(false)]
        public bool ReadOnly {
            // Inverts Enabled, so it shares that state with GalroZaReadOnly.
            get {
                return !this.Enabled;
            }
            set {
                this.Enabled = !(value);
            }
        }

        public string GetValue(object value) {
            return (value).ToString();
        }

        /// <summary>
        /// Font case maps to text-transform: Title and any other non-None value give capitalize,
        /// and Password adds nothing. The read-only colour wins over the required colour; with both
        /// flags set and a read-only colour of FromArgb(255,0,0) the result ends "background-color:
        /// #FF0000;". With all defaults the result is "text-align: left;".
        /// </summary>
        private string getStyle() {
            StringBuilder sb = new StringBuilder();

            if (GalroZaFontCase != GalroZaControlTextCase.None) {
                if (GalroZaFontCase == GalroZaControlTextCase.Upper) {
                    sb.Append("text-transform: uppercase;");
                } else if (GalroZaFontCase == GalroZaControlTextCase.Lower) {
                    sb.Append("text-transform: lowercase;");
                } else if (GalroZaFontCase == GalroZaControlTextCase.Password) {
                    sb.Append("");
                }else {
                    sb.Append("text-transform: capitalize;");
                }
            }

            if (GalroZaAlign == GalroZaControlTextAlign.Center)
                sb.Append("text-align: center;");

            if (GalroZaAlign == GalroZaControlTextAlign.Right)
                sb.Append("text-align: right;");

            if (GalroZaAlign == GalroZaControlTextAlign.Left)
                sb.Append("text-align: left;");

            if (GalroZaReadOnly) {
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            } else if (GalroZaRequire) {
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }

            return sb.ToString();
        }

        [Category("Bramero"),
        Description("The text align in this control."),
        Browsable(true),
        DefaultValue("Left")]
        public GalroZaControlTextAlign GalroZaAlign {
            get {
                object temp = this.ViewState["Align"];
                return temp == null ? GalroZaControlTextAlign.Left : (GalroZaControlTextAlign)temp;
            }
            set {
                this.ViewState["Align"] = value;
            }
        }

        [Category("Bramero"),
        Description("The color to display when this control is required but has no value."),
        Browsable(true),
        DefaultValue("Empty")]
        public Color GalroZaBGColorRequire {
            get {
                object temp = this.ViewState["BGColorRequire"];
                return temp == null ? Color.Empty : (Color)temp;
            }
            set {
                this.ViewState["BGColorRequire"] = value;
            }
        }

        [Category("Bramero"),
        Description("The color to display when this control is readonly."),
        Browsable(true),
        DefaultValue("Empty")]
        public Color GalroZaBGColorReadonly {
            get {
                object temp = this.ViewState["BGColorReadonly"];
                return temp == null ? Color.Empty : (Color)temp;
            }
            set {
                this.ViewState["BGColorReadonly"] = value;
            }
        }

        [Category("Bramero"),
        Description("To indicate readonly."),
        Browsable(true),
        DefaultValue(false)]
        public bool GalroZaReadOnly {
            // Unlike GalroZaRequire, this is not stored in ViewState; it reads and writes the
            // inverse of Enabled, just as ReadOnly does.
            get {
                return !this.Enabled;
            }
            set {
                this.Enabled = !value;
            }
        }

        [Category("Bramero"),
        Description("To indicate required."),
        Browsable(true),
        DefaultValue(false)]
        public bool GalroZaRequire {
            get {
                object temp = this.ViewState["Require"];
                return temp == null ? false : (bool)temp;
            }
            set {
                this.ViewState["Require"] = value;
            }
        }
        
        [Category("Bramero"),
        Description("To transform the text."),
        Browsable(true),
        DefaultValue("None")]
        public GalroZaControlTextCase GalroZaFontCase {
            get {
                object temp = this.ViewState["FontCase"];
                return temp == null ? GalroZaControlTextCase.None : (GalroZaControlTextCase)temp;
            }
            set {
                this.ViewState["FontCase"] = value;
            }
        }

        [Category("Bramero"),
        Description(""),
        Browsable(true),
        DefaultValue("")]
        public Unit GalroZaWidth {
            get {
                if (this.ViewState["GalroZaWidth"] == null) {
                    // Defaults to 100% of the container; CreateChildControls copies it onto Width.
                    return new Unit("100%");
                } else
                    return (Unit)this.ViewState["GalroZaWidth"];
            }
            set {
                this.ViewState["GalroZaWidth"] = value;
            }
        }

        [Category("Bramero"),
        Description(""),
        Browsable(true),
        DefaultValue("")]
        public Unit GalroZaHeight {
            get {
                if (this.ViewState["GalroZaHeight"] == null) {
                    // The string "100" parses as 100 pixels.
                    return new Unit("100");
                } else
                    return (Unit)this.ViewState["GalroZaHeight"];
            }
            set {
                this.ViewState["GalroZaHeight"] = value;
            }
        }

        [Browsable(false)]
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(false)]
        public DataTable DataSource {
            // The table is kept in ViewState so rows survive postback; a missing value yields a
            // fresh empty table, producing no items. Setting it makes the items again from its rows.
            get {
                object value = ViewState["DataSource"];
                return (value != null) ? (DataTable)value : new DataTable();
            }
            set {
                ViewState["DataSource"] = value;
                // Clearing the flag makes the next EnsureChildControls call, such as the one in
                // GalroZaValue, rebuild the items from the new rows.
                ChildControlsCreated = false;
            }
        }
        #endregion

        protected override void CreateChildControls() {
            // The GalroZa size settings overwrite the base Height and Width on every build.
            this.Height = GalroZaHeight;
            this.Width = GalroZaWidth;
            // Each item gets its Row before it builds its own children, which happens on first use
            // of Checked or Value. An empty table gives no items, so GalroZaValue then returns
            // null.
            myItems = new GalroZaCheckBoxListItem[DataSource.Rows.Count];
            for (int i = 0; i < DataSource.Rows.Count; i++) {
                DataRow myDataRow = DataSource.Rows[i];
                GalroZaCheckBoxListItem ListItem = new GalroZaCheckBoxListItem();
                ListItem.ID = "Item" + i;
                ListItem.Row = myDataRow;
                myItems[i] = ListItem;
                this.Controls.Add(ListItem);
            }

            base.CreateChildControls();
        }

    }
}
