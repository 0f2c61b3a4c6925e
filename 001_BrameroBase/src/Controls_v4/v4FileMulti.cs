/*
 * Renders a WebForms control with a multi-file upload area and a list of stored files, and
 * attaches a jQuery uploadFile plugin to it through a startup script. v4FileMulti keeps its value
 * in fieldID. OnInit restores fieldID from a hidden input on postback, and Render writes it back
 * into that input, so the value survives round trips. Render builds the markup and then, when
 * fileData is set, registers a script. That script configures the plugin from a v4FileMultiOptions
 * object and derives the list, delete and upload endpoints from one URL. v4FileMultiOptions starts
 * from built-in defaults and overrides them from an XML fragment. Its static GetFIMData bundles
 * those options with the control id, URL and read-only flag for FileDataAdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Web.UI.HtmlControls;
using Bramero.Tools;

namespace Bramero.Base.Controls_v4
{
    /// <summary>
    /// Exposes the Iv4Control properties below. v4ReadOnly, v4Enabled, v4Visible, v4ToolTip,
    /// v4CssClass and GalroZaWidth map onto the WebControl's own properties; the remaining v4
    /// members are plain stored values.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:v4FileMulti runat=server></{0}:v4FileMulti>")]
    public class v4FileMulti : WebControl, Iv4Control
    {
        /// <summary>
        /// Raw value of the hidden field posted with the last postback. It is null when the form
        /// carried no such key, and in that case fieldID keeps whatever it already held.
        /// </summary>
        private string pid;
        /// <summary>
        /// Current value of the control, exchanged through v4Value. Render writes it into the
        /// hidden input ClientID + "_h", and OnInit reads it back from the same form key on the
        /// next postback.
        /// </summary>
        public string fieldID;
        /// <summary>
        /// Filled only on postback from the form key ClientID + "_l"; null when that key was not
        /// posted.
        /// </summary>
        public string fieldDesc;

        /// <summary>
        /// Stored files that Render shows as numbered download links, in list order. The list is
        /// empty by default, and then the whole file list block is left out of the markup.
        /// </summary>
        public List<v4FileMultiValue> values = new List<v4FileMultiValue>();
        /// <summary>
        /// Upload plugin configuration. Render emits the plugin script only when this is not null,
        /// and it reads fileMultiID, URL, ReadOnly and options from it. The script needs options to
        /// be filled, as GetFIMData does.
        /// </summary>
        public v4FileMultiData fileData = new v4FileMultiData();

        /// <summary>
        /// Appends without checking for duplicates. Call it before Render for the file to appear in
        /// the list.
        /// </summary>
        public void ItemAdd(v4FileMultiValue item)
        {
            values.Add(item);
        }
        /// <summary>
        /// Replaces the current configuration instead of merging into it. Passing null suppresses
        /// the plugin script altogether.
        /// </summary>
        public void FileDataAdd(v4FileMultiData item)
        {
            fileData = item;
        }
        /// <summary>
        /// Inverse view of Enabled: setting it true disables the control, and Render then disables
        /// both buttons and gives the toggle button no click script. v4Enabled writes the same flag
        /// in the opposite sense.
        /// </summary>
        public bool v4ReadOnly
        {
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }

        public object v4Value
        {
            get { return fieldID; }
            // The getter returns the stored string, not the object that was assigned. Null and
            // DBNull become null, and the text "0" is also treated as no value. For example, 42
            // becomes "42", while 0 becomes "0" and then null.
            set
            {
                fieldID = (value == null || value == DBNull.Value) ? null : value.ToString();
                if (fieldID == "0") fieldID = null;
            }
        }

        public Color v4BGColorRequire { get; set; }

        public Color v4BGColorReadonly { get; set; }

        public bool v4Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        public bool v4Require { get; set; }

        public string v4Style { get; set; }

        public string v4ToolTip
        {
            get { return this.ToolTip; }
            set { this.ToolTip = value; }
        }

        public string v4CssClass
        {
            get { return this.CssClass ; }
            set { this.CssClass = value ; }
        }
         
        public bool v4Enabled
        {
            get { return this.Enabled; }
            set
            {
                this.Enabled = value;
                
            }
        }

        public String v4WaterText { get; set; }

        public int v4MaxLength { get; set; }

        public String v4Format { get; set; }

        public v4ControlTextCase v4FontCase { get; set; }

        public Boolean v4ACEnable { get; set; }

        public String v4ACServicePath { get; set; }

        public String v4ACServiceMethod { get; set; }

        public Int32 v4ACMinPrefixLength { get; set; }

        public String v4ACContextKey { get; set; }

        public Int32 v4ACCompletionSetCount { get; set; }

        /// <summary>
        /// These ViewState-backed settings return an empty string when never set or set to null, so
        /// their getters never return null.
        /// </summary>
        public string PopupPage
        {
            get { string s = (string)ViewState["PopupPage"]; return s == null ? "" : s; }
            set { ViewState["PopupPage"] = value; }
        }

        /// <summary>
        /// Path and query of the download page, without a leading slash. Render prefixes "/" and
        /// appends "&amp;ID=" plus the file id, so the value must already contain a query part. For
        /// example, "Files.aspx?O=G" with id 7 gives "/Files.aspx?O=G&amp;ID=7".
        /// </summary>
        public string GetFilePage
        {
            get { string s = (string)ViewState["GetFilePage"]; return s == null ? "" : s; }
            set { ViewState["GetFilePage"] = value; }
        }

        public string GalroZaTMPFilePath
        {
            get { string s = (string)ViewState["GalroZaTMPFilePath"]; return s == null ? "" : s; }
            set { ViewState["GalroZaTMPFilePath"] = value; }
        }

        /// <summary>
        /// Stored under the ViewState key "FilePath" rather than a key named after the property, so
        /// any code reading that key shares this value.
        /// </summary>
        public string GalroZaFilePath
        {
            get { string s = (string)ViewState["FilePath"]; return s == null ? "" : s; }
            set { ViewState["FilePath"] = value; }
        }

        /// <summary>
        /// When not empty, this class is appended after FIM_dConMain on the outer div. For example,
        /// "x" gives class "FIM_dConMain x".
        /// </summary>
        public string GalroZaClassName
        {
            get { string s = (string)ViewState["GalroZaClassName"]; return s == null ? "" : s; }
            set { ViewState["GalroZaClassName"] = value; }
        }

        /// <summary>
        /// Label of the toggle button rendered in the _tab block.
        /// </summary>
        public string GalroZaFileBtnText
        {
            get { string s = (string)ViewState["GalroZaFileBtnText"]; return s == null ? "" : s; }
            set { ViewState["GalroZaFileBtnText"] = value; }
        }

        /// <summary>
        /// Defaults to 30 when unset, and a stored value that Int32.Parse rejects also falls back
        /// to 30. Render applies it to the toggle button's Width.
        /// </summary>
        public Int32 GalroZaFileBtnWidth
        {
            get
            {
                Int32 width = 30;
                if (ViewState["GalroZaFileBtnWidth"] == null)
                    width = 30;
                else
                {
                    try { width = Int32.Parse(ViewState["GalroZaFileBtnWidth"].ToString()); }
                    catch { width = 30; }
                }
                return width;
            }
            set { ViewState["GalroZaFileBtnWidth"] = value; }
        }

        public string GalroZaFileTextFailureFile
        {
            get { string s = (string)ViewState["GalroZaFileTextFailureFile"]; return s == null ? "" : s; }
            set { ViewState["GalroZaFileTextFailureFile"] = value; }
        }

        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        /// <summary>
        /// Three-state value that stays null until set. Render passes it unchanged to the upload
        /// button.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get { return (bool?)this.ViewState["GridMultiselectActive"]; }
            set { this.ViewState["GridMultiselectActive"] = value; }
        }

        //inicjalizacja= odtworzenie/aktualizacja stanu z rzutu
        protected override void OnInit(EventArgs e)
        {
            // Runs only on postback. The hidden input written by Render has the id ClientID +
            // "_h", and its posted value replaces fieldID before Load-phase code runs. If the key
            // is missing, fieldID keeps its value.
            if (Page.IsPostBack)
            {
                pid = Page.Request.Form[this.ClientID + "_h"];
                if (pid != null) fieldID = pid;
                fieldDesc = Page.Request.Form[this.ClientID + "_l"];
            }
            // Base initialization runs after the restore, so handlers of the Init event already
            // see the restored fieldID.
            base.OnInit(e);
        }

        /// <summary>
        /// Writes all markup directly instead of through child controls. An outer ClientID_main div
        /// holds the ClientID div, which contains the upload button, title, upload container and
        /// file list. The _tab div with the hidden value and toggle button sits beside it, and a
        /// script element follows the outer div.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_main");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dConMain" + ((!string.IsNullOrEmpty(this.GalroZaClassName)) ? " " + GalroZaClassName : ""));
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            // This element's id is exactly ClientID. The toggle button's script looks it up as f
            // and scrolls it back to the top.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dCon2");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            //UploadFile
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dBtnUploadFile");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Upload trigger. The startup script hides it on page ready and binds its click to
            // uf.startUpload(), and the toggle button shows it again when the upload area opens.
            // It is disabled when v4ReadOnly is true.
            Bramero.Base.Controls.GalroZaButtonHTML HAB = new Bramero.Base.Controls.GalroZaButtonHTML() { ID = this.ClientID + "_bu", GalroZaText = "Wyślij", GalroZaClassName = "btn btn-bramero btn-primary FIM_btnUploadFile", Enabled = !v4ReadOnly, GalroZaGridMultiselectActive = this.GalroZaGridMultiselectActive };
            HAB.RenderControl(writer);

            // Empty on the server; the startup script fills it with options.Title.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_title");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dTitle");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            writer.RenderEndTag();

            //UploadFile

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_b");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer1");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            // _d is the element the uploadFile plugin is attached to, and the toggle button shows
            // or hides it through its display style. The iframe _i inside it is rendered empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_d");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer2");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_i");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer_i");
            writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            //Pokaż pliki
            if (values.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dFileDownload");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                for (int i = 0; i < values.Count; i++)
                {
                    string fiName = values[i].name;
                    // fileID is appended as it is, without URL encoding.
                    string fiURL = "/" + GetFilePage + "&ID=" + values[i].fileID;
                    string fiSize = "";
                    // fileSize is text. An empty value shows no size, and a value that
                    // decimal.Parse rejects is swallowed by the empty catch, so the link simply
                    // has no size.
                    try
                    {
                        if (!string.IsNullOrEmpty(values[i].fileSize))
                        {
                            decimal nFileSize = decimal.Parse(values[i].fileSize);
                            // KB uses 1024 as the divisor, but MB uses 1024000. For example, "500"
                            // gives [500 bajtów], "2048" gives 2048/1024 = [2.00 KB], and
                            // "1536000" is above 1024000, so it gives 1536000/1024000 = [1.50 MB].
                            // The decimal separator follows the current culture.
                            if (nFileSize < 1024)
                                fiSize = "&nbsp;[" + nFileSize.ToString() + "&nbsp;bajtów]";
                            else if (nFileSize >= 1024 && nFileSize <= 1024000)
                            {
                                nFileSize = nFileSize / 1024;
                                fiSize = "&nbsp;[" + nFileSize.ToString("0.00") + "&nbsp;KB]";
                            }
                            else
                            {
                                nFileSize = nFileSize / 1024000;
                                fiSize = "&nbsp;[" + nFileSize.ToString("0.00") + "&nbsp;MB]";
                            }
                        }
                    }
                    catch { }
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-bramero");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // Entries are numbered from 1, as in "1). ", while anchor ids use the
                    // zero-based index: ClientID_l0, ClientID_l1 and so on.
                    writer.Write(((int)(i + 1)).ToString() + "). ");
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_l" + i.ToString());
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, fiName);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, fiURL);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    // The name is HTML-encoded as link text. fiSize is written raw because it
                    // contains &nbsp; entities.
                    writer.WriteEncodedText(fiName);
                    writer.RenderEndTag(); // A
                    writer.Write(fiSize);
                    writer.RenderEndTag(); //div
                }
                writer.RenderEndTag();
            }
            // Closes the ClientID div. The _tab block below is its sibling inside the _main div.
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_tab");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dTab");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            //Hidden do przechowywania wskazań wybranych dokumentów - lista dok po przecinakch
            new HtmlInputHidden() { Value = this.fieldID, EnableViewState = true, ID = this.ClientID + "_h" }.RenderControl(writer);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dBtnOpen mx-3");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            Bramero.Base.Controls.GalroZaButtonHTML HAB1 = new Bramero.Base.Controls.GalroZaButtonHTML();
            HAB1.GalroZaText = GalroZaFileBtnText;
            HAB1.GalroZaClassName = "btn btn-secondary btn-sm FIM_btnOpen";
            // In read-only mode the button gets no click script. Otherwise the inline script
            // chooses a state by checking whether _d is hidden. Opening shows _d and _bu, hides
            // the title and sets the top margin of _tab to 0px; closing hides _d and _bu and shows
            // the title. Both branches scroll the ClientID div to the top.
            if (v4ReadOnly) HAB1.GalroZaOnClick = "";
            else HAB1.GalroZaOnClick = "javascript: var f = $('#" + this.ClientID + "').attr('id'), d = $('#" + this.ClientID + "_d').attr('id'), t = $('#" + this.ClientID + "_title').attr('id'), bu = $('#" + this.ClientID + "_bu').attr('id'), ta = $('#"+this.ClientID+"_tab').attr('id'); if ($('#' + d).css('display') == 'none') { $('#' + d).css('display', 'block'); $('#' + t).css('display', 'none'); $('#' + bu).show(); $('#' + ta).css('margin-top', '0px'); $('#' + f).animate({scrollTop: 0}, 100);} else { $('#' + d).css('display', 'none'); $('#' + t).css('display', 'block'); $('#' + bu).css('display', 'none'); $('#' + f).animate({scrollTop: 0}, 100);}";
            HAB1.Enabled = !v4ReadOnly;
            // The int from GalroZaFileBtnWidth, 30 unless set, becomes the button's width.
            HAB1.Width = GalroZaFileBtnWidth;
            HAB1.GalroZaType = "INPUT";
            HAB1.RenderControl(writer);
            writer.RenderEndTag(); 
            writer.RenderEndTag();
            writer.RenderEndTag();

            //Skrypt
            writer.RenderBeginTag(HtmlTextWriterTag.Script);
            // The script text is not written into the script element rendered here. It goes to
            // ScriptManager.RegisterStartupScript at the end, and this element is closed without
            // content.
            StringBuilder str = new StringBuilder();
            if (fileData != null)
            {
                // Everything runs in a jQuery ready handler, looking up elements by ids built from
                // fileMultiID. Those ids only reach this control's markup when fileMultiID equals
                // its ClientID.
                str.Append("$(document).ready(function () {");

                str.Append("var pbValue = '" + fileData.fileMultiID + "';");
                str.Append("pbValue = pbValue.split('_').join('$');");
                // Sets the title div's content with .html() and then hides the upload button until
                // the toggle opens the area.
                str.Append("$(\"#" + fileData.fileMultiID + "_title\").html('" + fileData.options.Title + "');");
                str.Append("$(\"#" + fileData.fileMultiID + "_bu\").hide();");
                // uf keeps the plugin instance so the _bu click handler bound after the options
                // can call startUpload on it.
                str.Append("var uf =  $(\"#" + fileData.fileMultiID + "_d\")");
                str.Append('.');
                str.Append("uploadFile({");
                // The URL is inserted without quotes, so fileData.URL must already be a JavaScript
                // expression, for example a quoted string. The same text with Type=U replaced also
                // feeds the list and delete requests below.
                str.Append("url:" + fileData.URL + ",");
                str.Append("returnType:'json',");
                // Numbers are written with ToString. Booleans go through ToString().ToLower(),
                // which turns True and False into the JavaScript literals true and false.
                str.Append("dragdropWidth: " + fileData.options.dragDropWidth.ToString() + ",");
                str.Append("allowedFiles: '" + fileData.options.allowedFiles + "',");
                str.Append("allowedTypes: '" + fileData.options.allowedTypes + "',");
                str.Append("maxFileSize: " + fileData.options.maxFileSize.ToString() + ",");
                str.Append("maxFileCount: " + fileData.options.maxFileCount.ToString() + ",");
                str.Append("multiple: " + fileData.options.multiple.ToString().ToLower() + ",");
                str.Append("dragDrop: " + fileData.options.dragDrop.ToString().ToLower() + ",");
                str.Append("allowDuplicates: " + fileData.options.allowDuplicates.ToString().ToLower() + ",");
                str.Append("autoSubmit: " + fileData.options.autoSubmit.ToString().ToLower() + ",");
                str.Append("showCancel: " + fileData.options.showCancel.ToString().ToLower() + ",");

                str.Append("showAbort: " + fileData.options.showAbort.ToString().ToLower() + ",");
                str.Append("showDone: " + fileData.options.showDone.ToString().ToLower() + ",");
                // A true showDelete is narrowed by the read-only flag. Option true with ReadOnly
                // false gives true, and with ReadOnly true gives false. Option false stays false
                // whatever ReadOnly is.
                str.Append("showDelete: " + ((fileData.options.showDelete == true) ? !fileData.ReadOnly : fileData.options.showDelete).ToString().ToLower() + ",");
                str.Append("showDownload: " + fileData.options.showDownload.ToString().ToLower() + ",");
                str.Append("showError: " + fileData.options.showError.ToString().ToLower() + ",");
                str.Append("showStatusAfterSuccess: " + fileData.options.showStatusAfterSuccess.ToString().ToLower() + ",");
                str.Append("showStatusAfterError: " + fileData.options.showStatusAfterError.ToString().ToLower() + ",");
                str.Append("showFileCounter: " + fileData.options.showFileCounter.ToString().ToLower() + ",");
                str.Append("fileCounterStyle: '" + fileData.options.fileCounterStyle + "',");
                str.Append("dragDropStr: '" + fileData.options.dragDropStr + "',");
                str.Append("uploadStr: '" + fileData.options.uploadStr + "',");
                str.Append("abortStr: '" + fileData.options.abortStr + "',");
                str.Append("cancelStr: '" + fileData.options.cancelStr + "',");
                str.Append("deleteStr: '" + fileData.options.deleteStr + "',");
                str.Append("doneStr: '" + fileData.options.doneStr + "',");
                str.Append("multiDragErrorStr: '" + fileData.options.multiDragErrorStr + "',");
                str.Append("extErrorStr: '" + fileData.options.extErrorStr + "',");
                str.Append("duplicateErrorStr: '" + fileData.options.duplicateErrorStr + "',");
                str.Append("sizeErrorStr: '" + fileData.options.sizeErrorStr + "',");
                str.Append("uploadErrorStr: '" + fileData.options.uploadErrorStr + "',");
                str.Append("maxFileCountErrorStr: '" + fileData.options.maxFileCountErrorStr + "',");
                str.Append("downloadStr: '" + fileData.options.downloadStr + "',");
                str.Append("customErrorKeyStr: '" + fileData.options.customErrorKeyStr + "',");
                str.Append("deleteConfirmStr: '" + fileData.options.deleteConfirmStr + "',");
                str.Append("deleteConfirmTitleStr: '" + fileData.options.deleteConfirmTitleStr + "',");
                str.Append("deleteConfirmBtnOkStr: '" + fileData.options.deleteConfirmBtnOkStr + "',");
                str.Append("deleteConfirmBtnCancelStr: '" + fileData.options.deleteConfirmBtnCancelStr + "',");
                str.Append("deleteConfirmCancelStr: '" + fileData.options.deleteConfirmCancelStr + "',");
                //obluga eventow
                str.Append("onLoad:function(obj){");
                // cache: false stops the browser from answering the listing request with an
                // earlier response.
                str.Append("   \t$.ajax({");
                str.Append("\t    \tcache: false,");
                // The listing endpoint is the upload URL with Type=U replaced by Type=G. For
                // example, 'H.ashx?Type=U&K=5' becomes 'H.ashx?Type=G&K=5'. A URL without Type=U
                // is called unchanged.
                str.Append("\t\t\turl:" + fileData.URL.Replace("Type=U", "Type=G") + ",");
                str.Append("\t    \tdataType: 'json',");
                str.Append("\t\t    success: function(data)");
                str.Append("\t\t    {");
                // Each item in the JSON array must carry name, path, size and id, which
                // createProgress turns into one file row.
                str.Append("\t\t\t    for(var i=0;i<data.length;i++)");
                str.Append("   \t    \t{");
                str.Append("       \t\t\tobj.createProgress(data[i]['name'],data[i]['path'],data[i]['size'],data[i]['id']);");
                str.Append("       \t\t}");
                str.Append("\t        }");
                str.Append("\t\t});");
                str.Append("  },");
                str.Append("onSelect:function(files)");
                str.Append("{");
                // Returns true for every selection, so this handler rejects no file.
                str.Append("    files[0].name;");
                str.Append("    files[0].size;");
                str.Append("    return true;");
                str.Append("},");
                str.Append("deleteCallback: function (data, pd) {");
                // Posts the first entry's id to the URL with Type=U replaced by Type=D. The
                // success message shows data[0]['filename'], and the status bar is hidden as soon
                // as the post is sent, without waiting for the response.
                str.Append("        $.post(" + fileData.URL.Replace("Type=U", "Type=D") + ", {id:data[0]['id']},");
                str.Append("            function (resp,textStatus, jqXHR) {");
                str.Append("                alertify.success('Plik \"' + data[0]['filename'] + '\" został usunięty.');");
                str.Append("            });");
                str.Append("    pd.statusbar.hide();");
                str.Append("},");
                str.Append("downloadCallback:function(data, pd)");
                str.Append("{ ");
                // Downloads go to FileMan.aspx with O=G, not to the GetFilePage used by the
                // server-rendered list. They happen only when the id is neither undefined nor
                // null.
                str.Append("if(data[0]['id']!=undefined &&  data[0]['id'] != null){");
                str.Append(" location.href='FileMan.aspx?O=G&ID='+data[0]['id'];");
                str.Append("}},");
                str.Append("}); ");

                // Manual upload start: clicking _bu calls startUpload on the plugin instance kept
                // in uf.
                str.Append("$(\"#" + fileData.fileMultiID + "_bu\").click(function(){");
                str.Append("uf.startUpload();");
                str.Append("}); ");

                str.Append("}); ");
                // The key "FIM" + fileMultiID, together with the page type, identifies the script.
                // Registering again with the same type and key adds nothing, so each id gets one
                // startup script per request.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "FIM" + fileData.fileMultiID, str.ToString(), true);
            }

            writer.RenderEndTag();
        }

        public event EventHandler Click;
        /// <summary>
        /// Raises Click with empty arguments and ignores eventArgument.
        /// </summary>
        public void RaisePostBackEvent(String eventArgument)
        {
            this.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Invokes subscribers only when at least one is attached. Subclasses can override it to
        /// act before or instead of raising Click.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

    }

    /// <summary>
    /// Read-only from outside: every property has only a getter, and the fields are set only by
    /// SetDefault and setFromControlSource. The constructor runs those two in that order.
    /// </summary>
    public class v4FileMultiOptions
    {
        /// <summary>
        /// Backing fields, one per public property. pDragDropWidht backs dragDropWidth and is
        /// filled from the XML element dragDropWidht.
        /// </summary>
        private string pAllowedTypes;
        private string pAllowedFiles;
        private int pMaxFileSize;
        private int pMaxFileCount;
        private bool pMultiple;
        private bool pDragDrop;
        private bool pAllowDuplicates;
        private bool pAutoSubmit;
        private bool pShowCancel;
        private bool pShowAbort;
        private bool pShowDone;
        private bool pShowDelete;
        private bool pShowDownload;
        private bool pShowError;
        private bool pShowStatusAfterSuccess;
        private bool pShowStatusAfterError;
        private bool pShowFileCounter;
        private string pFileCounterStyle;
        private string pUploadSQL;
        private string pDisplaySQL;
        private string pDeleteSQL;
        private string pDragDropStr;
        private string pUploadStr;
        private string pAbortStr;
        private string pCancelStr;
        private string pDeleteStr;
        private string pDoneStr;
        private string pMultiDragErrorStr;
        private string pExtErrorStr;
        private string pDuplicateErrorStr;
        private string pSizeErrorStr;
        private string pUploadErrorStr;
        private string pMaxFileCountErrorStr;
        private string pDownloadStr;
        private string pCustomErrorKeyStr;
        private string pDeleteConfirmStr;
        private string pDeleteConfirmTitleStr;
        private string pDeleteConfirmBtnOkStr;
        private string pDeleteConfirmBtnCancelStr;
        private string pDeleteConfirmCancelStr;
        private int pDragDropWidht;
        private string pTitle;

        public string allowedTypes { get { return pAllowedTypes; } }
        public string allowedFiles { get { return pAllowedFiles; } }
        public int maxFileSize { get { return pMaxFileSize; } }
        public int maxFileCount { get { return pMaxFileCount; } }
        public bool multiple { get { return pMultiple; } }
        public bool dragDrop { get { return pDragDrop; } }
        public bool allowDuplicates { get { return pAllowDuplicates; } }
        public bool autoSubmit { get { return pAutoSubmit; } }
        public bool showCancel { get { return pShowCancel; } }
        public bool showAbort { get { return pShowAbort; } }
        public bool showDone { get { return pShowDone; } }
        public bool showDelete { get { return pShowDelete; } }
        public bool showDownload { get { return pShowDownload; } }
        public bool showError { get { return pShowError; } }
        public bool showStatusAfterSuccess { get { return pShowStatusAfterSuccess; } }
        public bool showStatusAfterError { get { return pShowStatusAfterError; } }
        public bool showFileCounter { get { return pShowFileCounter; } }
        public string fileCounterStyle { get { return pFileCounterStyle; } }
        public string uploadSQL { get { return pUploadSQL; } }
        public string displaySQL { get { return pDisplaySQL; } }
        public string deleteSQL { get { return pDeleteSQL; } }
        public string dragDropStr { get { return pDragDropStr; } }
        public string uploadStr { get { return pUploadStr; } }
        public string abortStr { get { return pAbortStr; } }
        public string cancelStr { get { return pCancelStr; } }
        public string deleteStr { get { return pDeleteStr; } }
        public string doneStr { get { return pDoneStr; } }
        public string multiDragErrorStr { get { return pMultiDragErrorStr; } }
        public string extErrorStr { get { return pExtErrorStr; } }
        public string duplicateErrorStr { get { return pDuplicateErrorStr; } }
        public string sizeErrorStr { get { return pSizeErrorStr; } }
        public string uploadErrorStr { get { return pUploadErrorStr; } }
        public string maxFileCountErrorStr { get { return pMaxFileCountErrorStr; } }
        public string downloadStr { get { return pDownloadStr; } }
        public string customErrorKeyStr { get { return pCustomErrorKeyStr; } }
        public string deleteConfirmStr { get { return pDeleteConfirmStr; } }
        public string deleteConfirmTitleStr { get { return pDeleteConfirmTitleStr; } }
        public string deleteConfirmBtnOkStr { get { return pDeleteConfirmBtnOkStr; } }
        public string deleteConfirmBtnCancelStr { get { return pDeleteConfirmBtnCancelStr; } }
        public string deleteConfirmCancelStr { get { return pDeleteConfirmCancelStr; } }
        public int dragDropWidth { get { return pDragDropWidht; } }
        public String Title { get { return pTitle; } }

        /// <summary>
        /// ControlSource is a fragment of sibling elements, wrapped in &lt;ad&gt; so it parses as
        /// one document. For example,
        /// "&lt;maxFileCount&gt;3&lt;/maxFileCount&gt;&lt;multiple&gt;false&lt;/multiple&gt;" sets
        /// those two options and leaves the rest at their defaults. Null or empty gives
        /// "&lt;ad&gt;&lt;/ad&gt;" and all defaults. Malformed XML makes LoadXml throw out of the
        /// constructor.
        /// </summary>
        public v4FileMultiOptions(String ControlSource)
        {
            // Defaults must be set first so that elements missing from the XML keep them.
            SetDefault();
            String s = "<ad>" + ControlSource + "</ad>";
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(s);
            setFromControlSource(xd);
        }

        /// <summary>
        /// Public, so calling it again resets every option to its built-in value, including the
        /// three SQL texts to empty. The size and count limits default to -1 and are passed to the
        /// plugin as -1.
        /// </summary>
        public void SetDefault()
        {
            //Ustawienia dom
            pAllowedTypes = "*";
            pAllowedFiles = "*";
            pMaxFileSize = -1;
            pMaxFileCount = -1;
            pMultiple = true;
            pDragDrop = true;
            pAllowDuplicates = true;
            pAutoSubmit = true;
            pShowCancel = true;
            pShowAbort = true;
            pShowDone = false;
            pShowDelete = true;
            pShowDownload = true;
            pShowError = true;
            pShowStatusAfterSuccess = true;
            pShowStatusAfterError = true;
            pShowFileCounter = true;
            pFileCounterStyle = "). ";
            pUploadSQL = "";
            pDisplaySQL = "";
            pDeleteSQL = "";
            pDragDropStr = "<span><b>Drag & Drop Files</b></span>";
            pUploadStr = "Przeglądaj";
            pAbortStr = "Przerwij";
            pCancelStr = "Anuluj";
            pDeleteStr = "Usuń";
            pDoneStr = "Gotowe";
            pMultiDragErrorStr = "=Drag &amp; Drop nie dostępne";
            pExtErrorStr = "Nie właściwy typ pliku. Dozwolone rozszerzenia: ";
            pDuplicateErrorStr = "Plik jest już dodany";
            pSizeErrorStr = "Przekroczono maksymalną wielkość pliku. Dozwolona wielkość: ";
            pUploadErrorStr = "Błąd wysyłania";
            pMaxFileCountErrorStr = " Przekroczono ilość plików do wysłania. Maksymalna ilość:";
            pDownloadStr = "Pobierz";
            pCustomErrorKeyStr = "jquery-upload-file-error";
            pDeleteConfirmStr = "Czy na pewno chcesz usunąć plik?";
            pDeleteConfirmTitleStr = "Potwierdzenie";
            pDeleteConfirmBtnOkStr = "Usuń";
            pDeleteConfirmBtnCancelStr = "Anuluj";
            pDeleteConfirmCancelStr = "Usuwanie zostało anulowane";
            // Default width 400, written as a number into the plugin's dragdropWidth option.
            pDragDropWidht = 400;
            pTitle = "Dodaj pliki klikając w \"...\"";
        }
        //Odczyt ustawień z Control Source
        public void setFromControlSource(XmlDocument xd)
        {
            // Each setting is read from an absolute path under the <ad> root, so only direct
            // children of the root count, and the first of any duplicates wins. A missing element
            // leaves the current value. Numbers go through Convert.ToInt32 and flags through
            // Convert.ToBoolean. Convert.ToBoolean accepts "true" or "false" in any letter case
            // but throws FormatException on "1" or "yes", and that stops the remaining reads. Text
            // settings take InnerText, so any nested markup is reduced to its text.
            if (xd.DocumentElement.SelectSingleNode("/ad/allowedTypes") != null)
            {
                pAllowedTypes = xd.DocumentElement.SelectSingleNode("/ad/allowedTypes").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/allowedFiles") != null)
            {
                pAllowedFiles = xd.DocumentElement.SelectSingleNode("/ad/allowedFiles").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileSize") != null)
            {
                pMaxFileSize = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileSize").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileCount") != null)
            {
                pMaxFileCount = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileCount").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/multiple") != null)
            {
                pMultiple = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/multiple").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDrop") != null)
            {
                pDragDrop = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/dragDrop").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates") != null)
            {
                pAllowDuplicates = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/autoSubmit") != null)
            {
                pAutoSubmit = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/autoSubmit").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showCancel") != null)
            {
                pShowCancel = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showCancel").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showAbort") != null)
            {
                pShowAbort = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showAbort").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDone") != null)
            {
                pShowDone = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDone").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDelete") != null)
            {
                pShowDelete = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDelete").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDownload") != null)
            {
                pShowDownload = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDownload").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showError") != null)
            {
                pShowError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess") != null)
            {
                pShowStatusAfterSuccess = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError") != null)
            {
                pShowStatusAfterError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showFileCounter") != null)
            {
                pShowFileCounter = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showFileCounter").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle") != null)
            {
                pFileCounterStyle = xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/uploadSQL") != null)
            {
                pUploadSQL = xd.DocumentElement.SelectSingleNode("/ad/uploadSQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/displaySQL") != null)
            {
                pDisplaySQL = xd.DocumentElement.SelectSingleNode("/ad/displaySQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/deleteSQL") != null)
            {
                pDeleteSQL = xd.DocumentElement.SelectSingleNode("/ad/deleteSQL").InnerText;
            }
            // The element name is spelled dragDropWidht, as here, not dragDropWidth.
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht") != null)
            {
                pDragDropWidht = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht").InnerText);
            }
            // Render later inserts Title into the page with jQuery .html(), so any markup in it is
            // rendered as HTML.
            if (xd.DocumentElement.SelectSingleNode("/ad/Title") != null)
            {
                pTitle = xd.DocumentElement.SelectSingleNode("/ad/Title").InnerText;
            }
        }

        public void SetTranslate()
        {
        }

        /// <summary>
        /// Factory that pairs options parsed from _ControlSource with the control id, upload URL
        /// and read-only flag. The result is meant for v4FileMulti.FileDataAdd. XML and conversion
        /// errors from parsing _ControlSource propagate out of this call.
        /// </summary>
        public static v4FileMultiData GetFIMData(String _FileMultiID, String _URL, String _ControlSource, Boolean ReadOnly)
        {
            return new v4FileMultiData()
            {
                fileMultiID = _FileMultiID,
                URL = _URL,
                options = new v4FileMultiOptions(_ControlSource),
                ReadOnly = ReadOnly

            };
        }
    }
}
