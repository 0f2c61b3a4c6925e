/*
 * Two web controls that show a stored file reference as a download link next to a button that
 * opens a picker page. The selected file ID travels in a hidden input named with the control's
 * client ID plus _h, and the link carries the id ClientID_l. On postback OnInit reads the ID back
 * from the posted form, and when no _l value was posted, doLoad looks up the file name through
 * dtSYFiles. Setting GalroZaValue runs the same lookup. Render then writes the hidden field, a
 * link to GetFilePage with the ID, and a GalroZaButtonHTML button. GalroZaFile opens the picker in
 * a new browser window, while GalroZaFile2 loads it into an inline iframe that the button shows
 * and hides.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;

using Bramero.Tools;
using Bramero.Base.Controls.Support;
using Bramero.Base.Data;
namespace Bramero.Base.Controls
{
    /// <summary>
    /// Single-row table: a cell with the hidden ID, a cell with the link sized to the remaining
    /// width, and a cell with the button that opens PopupPage in a separate window.
    /// </summary>
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaFile runat=server></{0}:GalroZaFile>"),
    ToolboxBitmap(typeof(GalroZaDropDownList), "Resource.GalroZaDropDownList.bmp")
    ]
    public class GalroZaFile : WebControl, IARxKOBindableControl
    {
        #region properties
        public GalroZaStyle StyleSchema = new GalroZaStyle();
        /// <summary>
        /// Scratch copy of the posted hidden value, so a missing form field leaves fieldID
        /// unchanged.
        /// </summary>
        private String pid;
        /// <summary>
        /// Selected file ID as text, or null when nothing is selected; Render writes it into the
        /// hidden input and the download link.
        /// </summary>
        public String fieldID;
        /// <summary>
        /// File name shown as the link text and title when fieldID is set.
        /// </summary>
        public String fieldDesc;

        protected override void OnInit(EventArgs e)
        {
            // Only postbacks are handled here: a posted hidden value replaces fieldID, and when
            // the form has no _l value the name is fetched again from the database. On a first
            // request both fields keep whatever GalroZaValue set, or stay null.
            if (this.Page.IsPostBack)
            {
                pid = this.Page.Request.Form[this.ClientID + "_h"];
                if (pid != null) fieldID = pid;
                fieldDesc = this.Page.Request.Form[this.ClientID + "_l"];
                // This class's doLoad assigns fieldDesc only when fieldID is non-null and a record
                // is found; otherwise fieldDesc stays null and Render writes an empty link text.
                if (fieldDesc == null) doLoad();
            }
            base.OnInit(e);
        }

        public object GalroZaValue
        {
            get
            {
                return fieldID;
            }
            set
            {
                // Null and DBNull both clear the selection, and the string "0" counts as no file
                // as well. For example, setting 42 stores "42" and loads its name, while setting
                // the integer 0 gives "0" and then null, so the lookup is skipped and the failure
                // text is shown.
                fieldID = value == null || value == System.DBNull.Value ? null : value.ToString();
                if (fieldID == "0") fieldID = null;
                doLoad();

            }
        }

        /// <summary>
        /// Read-only is the inverse of WebControl.Enabled; Render disables the button from it.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        /// <summary>
        /// Picker page address; Render appends its parameters with "&amp;" directly, so this value
        /// needs to contain a query string already for the result to be a valid URL.
        /// </summary>
        public String PopupPage
        {
            get
            {
                String s = (String)ViewState["PopupPage"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        /// <summary>
        /// Download page path; Render prefixes it with "/" and appends &amp;ID= with the
        /// URL-encoded file ID.
        /// </summary>
        public String GetFilePage
        {
            get
            {
                String s = (String)ViewState["GetFilePage"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["GetFilePage"] = value;
            }
        }
        /// <summary>
        /// Sent to the picker page as the P query parameter.
        /// </summary>
        public String GalroZaFilePath
        {
            get
            {
                String s = (String)ViewState["FilePath"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["FilePath"] = value;
            }
        }

        /// <summary>
        /// Total control width; the link area gets this value minus GalroZaFileBtnWidth. Only the
        /// numeric Value is used, so the unit type is dropped.
        /// </summary>
        public Unit GalroZaWidth
        {
            set
            {
                base.Width = value;
            }
            get
            {
                return base.Width;
            }
        }

        /// <summary>
        /// Copies the file name of the record found for fieldID into fieldDesc; if no record is
        /// found, fieldDesc keeps its previous value.
        /// </summary>
        private void doLoad()
        {
            if (fieldID != null)
            {
                dtSYFiles dtfile = dtSYFiles.DB_GetByID2WithoutData(fieldID);
                if (dtfile != null)
                    fieldDesc = dtfile.F_FileName;
                dtfile = null;
            }

        }
        public string GalroZaFileBtnText
        {
            get
            {
                string s = (string)ViewState["GalroZaFileBtnText"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaFileBtnText"] = value;
            }
        }
        /// <summary>
        /// Text shown in the link, its title and an alert when no file is selected.
        /// </summary>
        public string GalroZaFileTextFailureFile
        {
            get
            {
                string s = (string)ViewState["GalroZaFileTextFailureFile"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaFileTextFailureFile"] = value;
            }
        }
        /// <summary>
        /// Button width, 16 by default; a stored value that does not parse also falls back to 16
        /// instead of throwing. For example, GalroZaWidth 200 with the default leaves 184 for the
        /// link area.
        /// </summary>
        public int GalroZaFileBtnWidth
        {
            get
            {
                int i = 16;
                if (this.ViewState["GalroZaFileBtnWidth"] == null)
                {
                    i = 16;
                }
                else
                {
                    try
                    {
                        i = int.Parse(this.ViewState["GalroZaFileBtnWidth"].ToString());
                    }
                    catch
                    {
                        i = 16;
                    }
                }
                return i;
            }
            set { this.ViewState["GalroZaFileBtnWidth"] = value; }
        }

        #endregion
        /// <summary>
        /// The ids written here are the link to the picker page: the popup URL carries the hidden
        /// input's name as H and the link id as L, so the picker is told which fields belong to
        /// this control.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Table);// Table 
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);// Tr 
            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td

            // Hidden
            HtmlInputHidden hidden = new HtmlInputHidden();
            // The hidden input is created and rendered directly rather than added to the control
            // tree, which is why OnInit reads its posted value by name from Request.Form.
            hidden.Value = fieldID;
            hidden.EnableViewState = true;
            hidden.ID = this.ClientID + "_h";
            hidden.RenderControl(writer);

            writer.RenderEndTag();// Td

            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td

            // No unit suffix is written here; with width 200 and button 16 the style gets
            // width:184.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left; white-space:nowrap; overflow:hidden; height:14px; width:" + (GalroZaWidth.Value - GalroZaFileBtnWidth).ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            string ttext = "";
            // With a file selected, the link points at the download page. Otherwise it stays on
            // the page and shows the failure text in an alert, JavaScript-encoded so quotes in the
            // text do not close the string literal.
            if (!string.IsNullOrEmpty(fieldID))
            {

                ttext = fieldDesc;
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "/" + GetFilePage + "&ID=" + HttpUtility.UrlEncode(fieldID));
            }
            else
            {
                ttext = GalroZaFileTextFailureFile;
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:alert('" + HttpUtility.JavaScriptStringEncode(ttext) + "');");
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0);");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_l");
            // The title repeats the text, so a name cut off by overflow:hidden can still be read
            // on hover.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, ttext);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText(ttext ?? "");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();// Td

            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td
            GalroZaButtonHTML btn1 = new GalroZaButtonHTML();
            btn1.GalroZaText = GalroZaFileBtnText;
            btn1.CssClass = "btn";
            btn1.Width = GalroZaFileBtnWidth;
            // The hidden value is read in the browser at click time, so the ID currently in the
            // field is sent even if it changed without a postback. P, H and L carry the file path
            // and the ids of the hidden field and the link.
            btn1.GalroZaOnClick = "javascript:window.open('" + PopupPage + "&P=" + GalroZaFilePath + "&ID=' + document.getElementById('" + hidden.UniqueID + "').value +'&H=" + hidden.UniqueID + "&L=" + this.ClientID + "_l','','top=300 left=300 width=1070 height=630,scrollbars=yes,menubar=no,resizable=yes');";
            btn1.Enabled = !GalroZaReadOnly;
            btn1.GalroZaGridMultiselectActive = GalroZaGridMultiselectActive;
            btn1.GalroZaType = "INPUT";
            btn1.RenderControl(writer);
            writer.RenderEndTag();// Td
            writer.RenderEndTag();// Tr
            writer.RenderEndTag();// Table
        }
        /// <summary>
        /// Nullable flag kept in ViewState and passed straight to the button; when never set it
        /// stays null rather than false.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get
            {
                return (bool?)ViewState["GridMultiselectActive"];
            }
            set
            {
                ViewState["GridMultiselectActive"] = value;
            }
        }
    }

    /// <summary>
    /// Variant that shows the picker in an iframe inside the control instead of a window, draws a
    /// border, supports an extra CSS class and implements the wider IARxControl interface.
    /// </summary>
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaFile2 runat=server></{0}:GalroZaFile2>")
    ]
    public class GalroZaFile2 : WebControl, IARxControl, IARxKOBindableControl
    {
        #region properties
        public GalroZaStyle StyleSchema = new GalroZaStyle();
        private String pid;
        public String fieldID;
        public String fieldDesc;

        protected override void OnInit(EventArgs e)
        {
            // The style schema is fetched for this control at every Init, so the border colour and
            // the VisionNavy check in Render follow the control's current style.
            StyleSchema = Support.Support.getGalroZaStyle(this);
            if (Page.IsPostBack)
            {
                pid = Page.Request.Form[this.ClientID + "_h"];
                if (pid != null) fieldID = pid;
                // As in GalroZaFile, a missing _l form value triggers doLoad; here doLoad first
                // resets fieldDesc to empty.
                fieldDesc = Page.Request.Form[this.ClientID + "_l"];
                if (fieldDesc == null) doLoad();
            }
            base.OnInit(e);
        }

        public object GalroZaValue
        {
            get
            {
                return fieldID;
            }
            set
            {
                // Null, DBNull and "0" all clear the selection; any other value is stored as its
                // string form and its file name is looked up.
                fieldID = value == null || value == System.DBNull.Value ? null : value.ToString();
                if (fieldID == "0") fieldID = null;
                doLoad();

            }
        }

        public string GalroZaType
        {
            get
            {
                string s = (string)ViewState["GalroZaType"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }
        /// <summary>
        /// Shares Enabled with GalroZaIsSaved. When true, the button is disabled and gets no
        /// onclick, so the iframe cannot be opened.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        public String PopupPage
        {
            get
            {
                String s = (String)ViewState["PopupPage"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        public String GetFilePage
        {
            get
            {
                String s = (String)ViewState["GetFilePage"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["GetFilePage"] = value;
            }
        }
        public String GalroZaFilePath
        {
            get
            {
                String s = (String)ViewState["FilePath"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["FilePath"] = value;
            }
        }

        public string GalroZaTMPFilePath
        {
            get
            {
                string s = (string)ViewState["GalroZaTMPFilePath"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaTMPFilePath"] = value;
            }
        }

        /// <summary>
        /// Uses the same Enabled flag as GalroZaReadOnly, so setting either one changes both.
        /// </summary>
        public bool GalroZaIsSaved
        {
            get
            {
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }
        public Unit GalroZaWidth
        {
            set
            {
                base.Width = value;
            }
            get
            {
                return base.Width;
            }
        }

        /// <summary>
        /// Unlike GalroZaFile.doLoad, this clears fieldDesc first and also skips the lookup for an
        /// empty ID, so a name never carries over from an earlier value.
        /// </summary>
        private void doLoad()
        {
            fieldDesc = "";
            if (fieldID != null && fieldID != "")
            {
                dtSYFiles dtfile = dtSYFiles.DB_GetByID2WithoutData(fieldID);
                if (dtfile != null)
                    fieldDesc = dtfile.F_FileName;
                dtfile = null;
            }

        }
        public string GalroZaFileBtnText
        {
            get
            {
                string s = (string)ViewState["GalroZaFileBtnText"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaFileBtnText"] = value;
            }
        }
        public string GalroZaFileTextFailureFile
        {
            get
            {
                string s = (string)ViewState["GalroZaFileTextFailureFile"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaFileTextFailureFile"] = value;
            }
        }
        /// <summary>
        /// Button width, 16 by default or when the stored value does not parse; it is subtracted
        /// from GalroZaWidth for both the link area and the iframe.
        /// </summary>
        public int GalroZaFileBtnWidth
        {
            get
            {
                int i = 16;
                if (this.ViewState["GalroZaFileBtnWidth"] == null)
                {
                    i = 16;
                }
                else
                {
                    try
                    {
                        i = int.Parse(this.ViewState["GalroZaFileBtnWidth"].ToString());
                    }
                    catch
                    {
                        i = 16;
                    }
                }
                return i;
            }
            set { this.ViewState["GalroZaFileBtnWidth"] = value; }
        }

        #endregion
        /// <summary>
        /// The outer div is 2px wider than GalroZaWidth to make room for the 1px border on each
        /// side, e.g. 200 gives 202px. Its height comes from GalroZaHeight, which defaults to 16px.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;border: solid 1px " + StyleSchema.BorderColorLight + ";width:" + (GalroZaWidth.Value + 2).ToString() + "px;height:" + GalroZaHeight.ToString() + ";");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            if (GalroZaClassName != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Class, GalroZaClassName);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            //-----Iframe
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;display:none;position:absolute;border: solid 1px " + StyleSchema.BorderColorLight + ";height:30px;width:" + (GalroZaWidth.Value - GalroZaFileBtnWidth).ToString() + "px;");
            // Popup container, hidden at first, positioned absolutely, 30px high and as wide as
            // the link area. It holds the iframe ClientID_i that the button loads, and the button
            // toggles it by its id ClientID_d.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_d");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_i");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;border:none;width:" + (GalroZaWidth.Value - GalroZaFileBtnWidth).ToString() + "px;height:30px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
            writer.RenderEndTag();
            writer.RenderEndTag();
            // Zero spacing and padding keep the table cells flush inside the bordered div.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);// Table 
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);// Tr 
            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td

            // Hidden
            HtmlInputHidden hidden = new HtmlInputHidden();
            hidden.Value = fieldID;
            hidden.EnableViewState = true;
            hidden.ID = this.ClientID + "_h";
            hidden.RenderControl(writer);

            writer.RenderEndTag();// Td

            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td

            // VisionNavy gets an 18px text row and every other schema 14px. The link area is
            // GalroZaWidth minus the button width plus 3; for example, 200 and 16 give 200 - 13 =
            // 187px.
            if (StyleSchema.StyleSchema.ToString() == GalroZaStyleSchema.VisionNavy.ToString())
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;white-space:nowrap; overflow:hidden; height:18px; width:" + (GalroZaWidth.Value - (GalroZaFileBtnWidth - 3)).ToString() + "px;");
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;white-space:nowrap; overflow:hidden; height:14px; width:" + (GalroZaWidth.Value - (GalroZaFileBtnWidth - 3)).ToString() + "px;");
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            string ttext = "";
            if (!string.IsNullOrEmpty(fieldID))
            {

                ttext = fieldDesc;
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "/" + GetFilePage + "&ID=" + HttpUtility.UrlEncode(fieldID));
            }
            else
            {
                ttext = GalroZaFileTextFailureFile;
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:alert('" + HttpUtility.JavaScriptStringEncode(ttext) + "');");
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0);");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_l");
            writer.AddAttribute(HtmlTextWriterAttribute.Title, ttext);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText(ttext ?? "");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();// Td

            writer.RenderBeginTag(HtmlTextWriterTag.Td);// Td
            GalroZaButtonHTML btn1 = new GalroZaButtonHTML();
            btn1.GalroZaText = GalroZaFileBtnText;
            // The custom class name is added after btn, so the button shares the styling class
            // given to the outer div.
            btn1.CssClass = "btn" + (GalroZaClassName != "" ? " " + GalroZaClassName : "");

            // The onclick is set only when editable. A click while the container is hidden shows
            // it and points the iframe at PopupPage with P, the current hidden ID, H, L and W,
            // where W is the link-area width (184 for 200 and 16). A click while it is shown hides
            // it again.
            if (!GalroZaReadOnly)
            {
                btn1.GalroZaOnClick = "javascript:var d=document.getElementById('" + this.ClientID + "_d'); if(d.style.display=='none'){d.style.display='block';document.getElementById('" + this.ClientID + "_i').src='" + PopupPage + "&P=" + GalroZaFilePath + "&ID=' + document.getElementById('" + hidden.UniqueID + "').value +'&H=" + hidden.UniqueID + "&L=" + this.ClientID + "_l&W=" + (GalroZaWidth.Value - GalroZaFileBtnWidth).ToString() + "';}else d.style.display='none';";
            }
            btn1.Enabled = !GalroZaReadOnly;
            btn1.Width = GalroZaFileBtnWidth;
            btn1.Style.Add(HtmlTextWriterStyle.Top, "-1");
            btn1.GalroZaGridMultiselectActive = GalroZaGridMultiselectActive;
            // Any label other than "..." gets 4px padding with the top padding removed; the "..."
            // label keeps the button's default padding.
            if (GalroZaFileBtnText != "...")
            {
                btn1.GalroZaStyle = "padding:4px; padding-top:0px;";
            }
            btn1.GalroZaType = "INPUT";
            btn1.RenderControl(writer);
            writer.RenderEndTag();// Td
            writer.RenderEndTag();// Tr
            writer.RenderEndTag();// Table
            writer.RenderEndTag();// EndTag div

        }
        #region Not implement
        public string GalroZaCallbackQuery
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaCallbackMessage
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public System.Drawing.Color GalroZaBGColorRequire
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public System.Drawing.Color GalroZaBGColorReadonly
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Mapped straight to Control.Visible, so hiding the control also skips its rendering.
        /// </summary>
        public bool GalroZaVisible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
        public bool GalroZaRequire
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }
        public string GalroZaRequireMsg
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public int GalroZaMaxLength
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaValidateReq
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaValidateMsg
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaValidateGroup
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaTooltip
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }
        /// <summary>
        /// Defaults to a 16-pixel Unit when no Height is set; Render writes it through
        /// Unit.ToString, which yields "16px" for the default.
        /// </summary>
        public Unit GalroZaHeight
        {
            get
            {
                if (this.Height == Unit.Empty) return new Unit(16);
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }
        public event System.EventHandler BindParams;

        public void onBindParams()
        {
            throw new NotImplementedException();
        }

        public SqlParameter[] GalroZaBindedParams
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool GalroZaACEnable
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaACServicePath
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaACServiceMethod
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public int GalroZaACMinPrefixLength
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaACContextKey
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public int GalroZaACCompletionSetCount
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaFormat
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaStyle
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public string GalroZaWaterText
        {
            get
            {
                string s = (string)ViewState["GalroZaWaterText"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }
        public string GalroZaCaptionCtrlID
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                ;
            }
        }
        public string GalroZaZoneID
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }
        #endregion
        /// <summary>
        /// Optional CSS class for both the outer div and the button; when empty, the div gets no
        /// class attribute and the button gets only btn.
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                string s = (string)ViewState["GalroZaClassName"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }
        /// <summary>
        /// Nullable flag kept in ViewState and passed unchanged to the button; it stays null when
        /// never set.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get
            {
                return (bool?)ViewState["GridMultiselectActive"];
            }
            set
            {
                ViewState["GridMultiselectActive"] = value;
            }
        }
    }
}
