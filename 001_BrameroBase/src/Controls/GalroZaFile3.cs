using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using Bramero.Base.Data;
using Bramero.Base.Controls.Support;


namespace Bramero.Base.Controls
{
    /// <summary>
    /// Kontrolka służącą do załadowania załącznika do systemu.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaFile3 runat=server></{0}:GalroZaFile3>")]
    public class GalroZaFile3 : WebControl, Support.IARxControl, Support.IARxKOBindableControl
    {
        /// <summary>
        /// Raw value of the posted "&lt;ClientID&gt;_h" field. fieldID takes it over only when that
        /// field was actually posted.
        /// </summary>
        private string pid = null;
       
        /// <summary>
        /// A null or "" fieldID means no attachment. Render and doLoad both test for both values.
        /// </summary>
        public string fieldID;
        public string fieldDesc;

        private Literal liJavaScript = new Literal();

        public Support.GalroZaStyle StyleSchema = new Support.GalroZaStyle();

        /// <summary>
        /// This runs before ViewState is loaded. fieldID and fieldDesc are plain fields that are
        /// not kept in ViewState, so on postback they come from the posted form and the file data.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The style returned by Support.getGalroZaStyle replaces the instance created in the field
            // initialiser, and registerFI3 is set on it for every instance of this control.
            StyleSchema = Support.Support.getGalroZaStyle(this);
            StyleSchema.registerFI3 = true;

            if (this.Page.IsPostBack)
            {
                pid = this.Page.Request.Form[this.ClientID + "_h"];
                // A missing "_h" key leaves fieldID unchanged, so a value set earlier survives.
                if (pid != null)
                {
                    fieldID = pid;
                }

                // Unlike fieldID, this is overwritten on every postback. The "<ClientID>_l" link is
                // not posted, so the name is read again for the file id.
                fieldDesc = this.Page.Request.Form[this.ClientID + "_l"];
                if (fieldDesc == null)
                {
                    doLoad();
                }
            }
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // ustawia zmienną enctype jako multipart; not in OnInit, which runs before the form's own Init
            this.Page.Form.Enctype = "multipart/form-data";
            base.OnLoad(e);
        }

        /// <summary>
        /// Obiekt typu NULL jeżeli nie został załadowany żaden załącznik.
        /// String z ID załącznika jeżeli załadowany został załącznik.
        /// </summary>
        public object GalroZaValue
        {
            get { return fieldID; }
            set
            {
                // null, DBNull and "0" all mean no attachment and are stored as null. Any other
                // value is kept as its ToString, so 125 becomes "125".
                fieldID = value == null || value == DBNull.Value ? null : value.ToString();
                if (fieldID == "0")
                {
                    fieldID = null;
                }
                // Setting the value always resets fieldDesc. For a non-empty id this also reads
                // the file record from the database.
                doLoad();
            }
        }

        /// <summary>
        /// Pole służące do wyłączania lub włączania danej kontrolki dla użytkownika.
        /// W przypadku gdy False, użytkownik może załączyć załącznik,
        /// w przypadku gdy True, użytkownik może jedynie zobaczyć załącznik.
        /// </summary>
        public bool GalroZaReadOnly
        {
            // GalroZaIsSaved reads and writes the same Enabled flag, so setting either property
            // changes both.
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }

        /// <summary>
        /// Ścieżka do strony, na której znajduje się załącznik.
        /// </summary>
        public string PopupPage
        {
            get
            {
                // The ViewState-backed string properties in this class return "" rather than null
                // when never set.
                string s = (string)ViewState["PopupPage"];
                if (s != null)
                {
                    return s;
                }
                return "";
            }
            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        /// <summary>
        /// Ścieżka do strony, z której zostanie pobrany załącznik.
        /// </summary>
        public string GetFilePage
        {
            get
            {
                string s = (string)ViewState["GetFilePage"];
                if (s != null)
                {
                    return s;
                }
                return "";
            }
            set
            {
                ViewState["GetFilePage"] = value;
            }
        }


        /// <summary>
        /// Ścieżka do załącznika. Pole służące do wykonania GalroZaFit. 
        /// Działa analogicznie do pola fieldid tylko jest to ścieżka 
        /// do załącznika która ma być wykorzystana do formatki.
        /// </summary>
        public string GalroZaFilePath
        {
            get
            {
                string v = (string)ViewState["FilePath"];
                if (v != null)
                {
                    return v;
                }
                return "";
            }
            set
            {
                ViewState["FilePath"] = value;
            }
        }

        /// <summary>
        /// Pole służące do wykonania GalroZaFit. Ścieżka do załącznika. Działa analogicznie do pola fieldid tylko jest to ścieżka do załącznika która ma być wykorzystana do formatki. Pole wykorzystywane do edytowania danych. Przekazywany jest do niego adres tymczasowego pliku, który jest załączony w bazie danych, ale nie jest jeszcze zapisany do konkretnego dokumentu.
        /// </summary>
        public string GalroZaTMPFilePath
        {
            get
            {
                string v = (string)ViewState["GalroZaTMPFilePath"];
                if (v != null)
                {
                    return v;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaTMPFilePath"] = value;
            }
        }

        /// <summary>
        /// Pole służące do sprawdzenia czy załącznik został zapisany na serwerze lub czy jest do zapisu przy zapisie dokumentu, do którego został załadowny.
        /// </summary>
        public bool GalroZaIsSaved
        {
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }

        /// <summary>
        /// Ścieżka do formatki, która wykonana zostanie w kontekście załadowanego pliku.
        /// </summary>
        public string GalroZaType
        {
            get
            {
                string s = (string)ViewState["GalroZaType"];
                if (s != null)
                {
                    return s;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// Szerokość kontrolki.
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        #region Metody prywatne SAME


        /// <summary>
        /// fieldDesc is cleared first, so an empty id or a missing record leaves "" rather than the
        /// previous file's name.
        /// </summary>
        private void doLoad()
        {
            fieldDesc = "";
            if (fieldID != null && fieldID != "")
            {
                // Only F_FileName is used from the record. A null result leaves fieldDesc as "".
                dtSYFiles fl = dtSYFiles.DB_GetByID2WithoutData(fieldID);
                if (fl != null)
                {
                    fieldDesc = fl.F_FileName;
                }
                fl = null;
            }
        }

        /// <summary>
        /// This renders a div holding the file input, the upload button, a label and the hidden id
        /// field, followed by a table. The table holds one row for the linked file, or no rows when
        /// there is none.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // GalroZaClassName is appended after "filediv" only when it is non-empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "filediv" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            // When a file is linked, the upload div is hidden and only the file row in the table
            // stays visible.
            if (fieldID != null && fieldID != "")
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:none;");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_filediv");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            // Every instance renders its input with the name "file", so several of these controls
            // on one page post their files under the same name.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);

            // The Knockout enable binding is added only when the control is editable and
            // GalroZaGridMultiselectActive is explicitly false. null and true add no binding.
            if (!this.GalroZaReadOnly)
            {
                if (this.GalroZaGridMultiselectActive.HasValue)
                {
                    if (!this.GalroZaGridMultiselectActive.Value)
                    {
                        writer.AddAttribute("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName);
                    }
                }
            }

            // This is added whether or not the control is read-only. It passes the ClientID to
            // fu_setOpts.
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "fu_setOpts('" + this.ClientID + "');");

            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();


            // button
            HtmlButton btn = new HtmlButton();
            btn.InnerText = "Upload";
            
            if (!this.GalroZaReadOnly)
            {
                if (this.GalroZaGridMultiselectActive.HasValue)
                {
                    if (!this.GalroZaGridMultiselectActive.Value)
                    {
                        // The text colour follows the same observable as enable:
                        // StyleSchema.ButtonFontColor when it returns true, otherwise silver. It
                        // falls back to black when StyleSchema is null.
                        btn.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { color: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? '" + (this.StyleSchema != null ? this.StyleSchema.ButtonFontColor : "black") + "' : 'silver' }");
                    }
                }
            }
            btn.RenderControl(writer);



            writer.AddAttribute(HtmlTextWriterAttribute.Class, "js");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.Write("Upload files");
            writer.RenderEndTag();

            // hidden input
            HtmlInputHidden ih = new HtmlInputHidden();
            // The value is null when no file is linked.
            ih.Value = fieldID;
            ih.EnableViewState = true;
            // This control is rendered directly without being added to the page's control tree.
            // Its id and name come out as ClientID + "_h", which is the key OnInit reads back.
            ih.ID = this.ClientID + "_h";
            ih.RenderControl(writer);


            // This closes the upload div. The table comes after it, so hiding the div does not
            // hide the file row.
            writer.RenderEndTag();


            // table
            HtmlTable tb = new HtmlTable();
            tb.ID = this.ClientID + "_files";

            // With no file linked, an empty table with id ClientID + "_files" is still rendered.
            if (fieldID != null && fieldID != "")
            {

                HtmlTableRow row = new HtmlTableRow();
                // The row records the ids of the upload div and the hidden field, and data-id
                // holds the file id.
                row.Attributes.Add("upload-div", this.ClientID + "_filediv");
                row.Attributes.Add("value-field", this.ClientID + "_h");
                row.Attributes.Add("data-id", fieldID);
                

                HtmlTableCell cell1 = new HtmlTableCell();
                // The id is encoded from the inside out: URL for the query string, then JavaScript
                // string for the quoted window.open argument, then HTML attribute for onclick.
                // Each layer must wrap the previous one. Example: "a b" becomes "a+b" in the URL.
                string idForLink = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(fieldID)));
                // fieldDesc is encoded twice: as an attribute for the title and as HTML text for
                // the link body.
                cell1.InnerHtml = @"<a onclick=""javascript:window.open('FileMan.aspx?O=G&amp;P="
                    + "&amp;ID=" + idForLink + "', '','top=300"
                    + " left=300 width=650 height=400,scrollbars=yes,menubar=no,resizable=yes');\" href=\"javascript:void(0);\" title=\""
                    + HttpUtility.HtmlAttributeEncode(fieldDesc) + "\">" + HttpUtility.HtmlEncode(fieldDesc) + "</a>" + GetDeleteButton();

                row.Controls.Add(cell1);

                tb.Controls.Add(row);
            }
            tb.RenderControl(writer);

        }

        /// <summary>
        /// There are three variants. Editable with GalroZaGridMultiselectActive false gives a
        /// Knockout-bound enable. Any other editable case gives a plain button. Read-only gives a
        /// button with the disabled attribute.
        /// </summary>
        private string GetDeleteButton()
        {
            if (!this.GalroZaReadOnly)
            {
                if (this.GalroZaGridMultiselectActive.HasValue)
                {
                    if (!this.GalroZaGridMultiselectActive.Value)
                    {
                        return @"<button class=""ui-state-default ui-corner-all file_download_delete"" title=""Delete"" data-bind=""enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + @"""><span class=""ui-icon ui-icon-trash""></span></button>";
                    }
                }

                return @"<button class=""ui-state-default ui-corner-all file_download_delete"" title=""Delete""><span class=""ui-icon ui-icon-trash""></span></button>";
            }
            else
            {
                return @"<button class=""ui-state-default ui-corner-all file_download_delete"" title=""Delete"" disabled><span class=""ui-icon ui-icon-trash""></span></button>";
            }
        }

        #endregion

        #region Metody niewykorzystywane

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

        public bool GalroZaVisible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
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

        public Unit GalroZaHeight
        {
            get
            {
                // An unset height reports 16 pixels, while Height itself stays Empty.
                if (this.Height == Unit.Empty)
                {
                    return new Unit(16);
                }
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        public event EventHandler BindParams;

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
                string result = (string)ViewState["GalroZaWaterText"];

                if (result != null)
                {
                    return result;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        public string GalroZaCaptionCtrlID { get { throw new NotImplementedException(); } set { } }
        public string GalroZaZoneID { get { throw new NotImplementedException(); } set { } }

        public string GalroZaClassName
        {
            get
            {
                // An unset class name is returned as "", which Render treats as no extra class.
                return (string)ViewState["GalroZaClassName"] ?? "";
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }
        #endregion



        /// <summary>
        /// The value has three states. null means never set, and only false adds the Knockout
        /// bindings in Render and GetDeleteButton.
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
