/*
 * Renders a file-upload widget with a numbered list of download links for stored files, and
 * registers a startup script that configures the client-side uploadFile jQuery plugin on the
 * widget's drop zone. v4FileOptions builds plugin settings by applying an XML fragment over fixed
 * defaults. GetFIData packs those options with an element-id prefix and an upload URL into a
 * v4FileData, which a caller hands to the control through FileDataAdd, while already stored files
 * arrive through ItemAdd; both must be supplied before Render runs. The id of the current file
 * travels in a hidden input: the client script writes it after an upload and clears it after a
 * delete, and OnInit reads it back into fieldID on postback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Xml;

namespace Bramero.Base.Controls_v4
{
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:v4File runat=server></{0}:v4File>")]
    public class v4File : WebControl, Iv4Control
    {
        /// <summary>
        /// Files shown as download links by Render, numbered from 1 in list order; ItemAdd appends
        /// without any duplicate check, and an empty list suppresses the whole download block.
        /// </summary>
        public List<v4FileValue> values = new List<v4FileValue>();
        /// <summary>
        /// Starts as an empty v4FileData whose URL and options are null, yet Render builds its
        /// script whenever fileData is non-null and reads both, so a populated item must be
        /// supplied through FileDataAdd before rendering.
        /// </summary>
        public v4FileData fileData = new v4FileData();
        /// <summary>
        /// Holds the raw posted hidden-field value only while OnInit decides whether it replaces
        /// fieldID.
        /// </summary>
        private string pid;
        /// <summary>
        /// Id of the stored file, exposed through v4Value, written into the hidden input by Render
        /// and restored from the posted form by OnInit.
        /// </summary>
        public string fieldID;
        /// <summary>
        /// Filled on every postback from the form key made of ClientID plus "_l"; it is null when
        /// the form carries no such key.
        /// </summary>
        public string fieldDesc;

        
        public void ItemAdd(v4FileValue item)
        {
            values.Add(item);
        }

        /// <summary>
        /// Replaces the current settings instead of merging them, so the last call before Render
        /// wins.
        /// </summary>
        public void FileDataAdd(v4FileData item)
        {
            fileData = item;
        }


        /// <summary>
        /// Inverse view of Enabled; Render uses it to pick the drop-zone class and to turn off the
        /// plugin's delete button.
        /// </summary>
        public bool v4ReadOnly { get { return !Enabled; } set { Enabled = !value; } }

        /// <summary>
        /// Setting null, DBNull or anything whose text is "0" stores null, so an id of 0 reads back
        /// as null while 15 reads back as "15"; the getter returns the string, not the original
        /// object.
        /// </summary>
        public object v4Value
        {
            get { return fieldID; }
            set { fieldID = ((value == null) || (value == DBNull.Value)) ? null : value.ToString(); if (fieldID == "0") { fieldID = null; } }
        }
        public Color v4BGColorRequire { get; set; }
        public Color v4BGColorReadonly { get; set; }
        public bool v4Visible { get { return Visible; } set { Visible = value; } }
        public bool v4Require { get; set; }
        public string v4Style { get; set; }
        public string v4ToolTip { get { return ToolTip; } set { ToolTip = value; } }
        public string v4CssClass { get { return CssClass; } set { CssClass = value; } }

      
        public bool v4Enabled { get { return Enabled; } set { Enabled = value; } }
        public string v4WaterText { get; set; }
        public int v4MaxLength { get; set; }
        public string v4Format { get; set; }
        public v4ControlTextCase v4FontCase { get; set; }
        public bool v4ACEnable { get; set; }
        public string v4ACServicePath { get; set; }
        public string v4ACServiceMethod { get; set; }
        public int v4ACMinPrefixLength { get; set; }
        public string v4ACContextKey { get; set; }
        public int v4ACCompletionSetCount { get; set; }
        /// <summary>
        /// Backed by ViewState so the value survives postbacks; like the other ViewState properties
        /// here, it returns an empty string rather than null when unset.
        /// </summary>
        public string PopupPage
        {
            get
            {
                String s = (String)ViewState["PopupPage"];
                return s == null ? "" : s;
            }
            set { ViewState["PopupPage"] = value; }
        }

        /// <summary>
        /// Prefix of every download link: Render builds "/" + GetFilePage + "&amp;ID=" + fileID, so
        /// a value of "Get.aspx?O=G" with file id 42 yields "/Get.aspx?O=G&amp;ID=42"; the value
        /// therefore needs to contain a query string already.
        /// </summary>
        public string GetFilePage
        {
            get
            {
                String s = (String)ViewState["GetFilePage"];
                return s == null ? "" : s;
            }
            set { ViewState["GetFilePage"] = value; }
        }

        public string v4TMPFilePath  //Obowiązkowy parametr, ściezka na serwerze do fizycznego przechowywania pliku
        {
            get
            {
                String s = (String)ViewState["v4TMPFilePath"];
                return s == null ? "" : s;
            }
            set { ViewState["v4TMPFilePath"] = value; }
        }

        public string v4FilePath  //Ścieżka do pliku
        {
            get
            {
                String s = (String)ViewState["FilePath"];
                return s == null ? "" : s;
            }
            set { ViewState["FilePath"] = value; }
        }

        public string v4FileBtnText  //Tekst na przycisku
        {
            get
            {
                String s = (String)ViewState["v4FileBtnText"];
                return s == null ? "" : s;
            }
            set { ViewState["v4FileBtnText"] = value; }
        }

        /// <summary>
        /// Stored as an int but read back through ToString and int.Parse; a missing entry or text
        /// that fails to parse yields 30.
        /// </summary>
        public int v4FileBtnWidth  //Szerokość przycisku
        {
            get
            {
                int s = 30;
                if (ViewState["v4FileBtnWidth"] == null) { s = 30; } else { try { s = int.Parse(ViewState["v4FileBtnWidth"].ToString()); } catch { s = 30; } }
                return s;
            }
            set { ViewState["v4FileBtnWidth"] = value; }
        }

        public string v4FileTextFailureFile  //Komunikat o niepoprawanym typie (rozszerzeniu) pliku
        {
            get
            {
                String s = (String)ViewState["v4FileTextFailureFile"];
                return s == null ? "" : s;
            }
            set { ViewState["v4FileTextFailureFile"] = value; }
        }

        public Unit v4Width { get { return Width; } set { Width = value; } }

        /// <summary>
        /// The getter returns null whatever is assigned, because the setter discards its value.
        /// </summary>
        public string v4CaptionCtrlID
        {
            get
            {
                return null;
            }
            set
            {
            }
        }




        /// <summary>
        /// Reading the form before base.OnInit lets handlers of the Init event already see the
        /// posted file id.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            if (this.Page.IsPostBack)
            {
                // This key matches the ID given to the hidden input in Render; fieldID is replaced
                // only when the key is present, so a value assigned earlier survives a postback
                // that lacks the field.
                pid = Page.Request.Form[ClientID + "_h"];
                if (pid != null)
                {
                    fieldID = pid;
                }
                fieldDesc = Page.Request.Form[ClientID + "_l"];
            }
            
            base.OnInit(e);
        }





        /// <summary>
        /// Emits the outer container, the inner styled container holding the upload area, the
        /// optional download list and the hidden-field block, then registers the plugin script
        /// through ScriptManager; the script element written here stays empty because the code goes
        /// out as a startup script.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_main");
            // v4ClassName is appended after a space only when non-empty, so the default output is
            // just "FI_dConMain".
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dConMain" + (!string.IsNullOrEmpty(v4ClassName) ? " " + v4ClassName : ""));
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_b");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dfileUploadContainer1");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
           
            // This empty div with suffix "_d" is the element the registered script turns into the
            // upload area.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_d");
            String classStyle = "";
            // The client script toggles between these same two classes: it moves to
            // FI_dfileUploadH after loading or uploading files and back to FI_dfileUploadS after a
            // delete, so read-only starts in the former state.
            if (v4ReadOnly)
            {
                classStyle = "FI_dfileUploadContainer2 FI_dfileUploadH";
            }
            else
            {
                classStyle = "FI_dfileUploadContainer2 FI_dfileUploadS";
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, classStyle);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();

           
           
            // Closes the "_b" container; the download list and the hidden-field block are siblings
            // of it inside the element with id ClientID.
            writer.RenderEndTag();
            //Rendering File Download
            string filename, filepath;
            string size = "";
            // With no values the whole FI_dFileDownload wrapper is skipped, not rendered empty.
            if (values.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dFileDownload");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                for (int i = 0; i < values.Count; i++)
                {
                    
                    // The file id is appended as is after "&ID=", so it must already be valid in a
                    // URL.
                    filepath  = "/"+ GetFilePage + "&ID=" + values[i].fileID;
                    filename = values[i].name;
                    size = "";
                    // Any failure here, such as a fileSize that is not a number, is swallowed and
                    // leaves size empty, so the link still renders without a size note.
                    try
                    {
                        if (!string.IsNullOrEmpty(values[i].fileSize))
                        {
                            decimal sizeFile = decimal.Parse(values[i].fileSize);

                            // Sizes are bytes: below 1024 they print as is; from 1024 to 1024000
                            // inclusive they are divided by 1024, so "1500" gives "1.46 KB" and
                            // "1024000" gives "1000.00 KB"; above that they are divided by
                            // 1024000, so "5120000" gives "5.00 MB". Parsing and the "0.00" format
                            // both follow the current culture.
                            if (sizeFile < 1024)
                            {
                                size = "&nbsp;[" + sizeFile.ToString() + "&nbsp;bajtów]"; 
                            }
                            else if ((sizeFile >= 1024) && (sizeFile <= 1024000))
                            {
                                sizeFile = sizeFile / 1024;
                                size = "&nbsp;[" + sizeFile.ToString("0.00") + "&nbsp;KB]"; 
                            }
                            else
                            {
                                sizeFile = sizeFile / 1024000;
                                size = "&nbsp;[" + sizeFile.ToString("0.00") + "&nbsp;MB]"; 
                            }
                        
                            
                        }
                    }
                    catch
                    {
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-bramero");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    // Each entry is prefixed with its 1-based position, so the first link reads
                    // "1). ".
                    writer.Write((i + 1).ToString()+"). ");
                    // Link ids carry the zero-based index after "_l", so the first link gets
                    // ClientID plus "_l0".
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_l" + i.ToString());
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, filename);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, filepath);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    // The visible name is HTML-encoded, and a null name renders as empty text.
                    writer.WriteEncodedText(filename ?? "");
                    writer.RenderEndTag();
                    // Written raw because size already holds HTML entities for the non-breaking
                    // spaces.
                    writer.Write(size);

                    writer.RenderEndTag();


                }
                writer.RenderEndTag();
                
            }
            // Closes the inner container with id ClientID opened near the top.
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_tab");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dTab");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Carries fieldID to the browser; the client callbacks write or clear its value, and
            // OnInit reads it back on the next postback.
            var tField = new HtmlInputHidden { Value = fieldID, EnableViewState = true, ID = ClientID + "_h" };
            tField.RenderControl(writer);
            writer.RenderEndTag();

            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Script);

            StringBuilder sb = new StringBuilder();
            // The default fileData is non-null, so this block is skipped only if a caller sets the
            // field to null.
            if (fileData != null)
            {
                sb.Append("$(document).ready(function () {");
                // Every selector in the script is built from fileData.fileID rather than ClientID,
                // so fileData.fileID must equal the control's ClientID for the script to reach the
                // "_d" and "_h" elements rendered above.
                sb.Append("$(\"#" + fileData.fileID + "_title\").html('" + fileData.options.Title + "');");
               
                sb.Append("$(\"#" + fileData.fileID + "_bu\").hide();");
                sb.Append("var uf =  $(\"#" + fileData.fileID + "_d\").uploadFile({");
                // The URL is inserted without quotes, so fileData.URL must already be a JavaScript
                // expression, typically a quoted string literal.
                sb.Append("url:" + fileData.URL.ToString() + ",");
                sb.Append("returnType:'json', ");
                sb.Append("dragdropWidth: " + fileData.options.dragDropWidth.ToString() + ",");
                // String options are placed between single quotes exactly as stored, so every such
                // value must be valid inside a single-quoted JavaScript string.
                sb.Append("allowedFiles: " + "'" + fileData.options.allowedFiles + "'" + ",");
                sb.Append("allowedTypes: " + "'" + fileData.options.allowedTypes + "'" + ",");
                sb.Append("maxFileSize: " + fileData.options.maxFileSize.ToString() + ",");
                sb.Append("maxFileCount: " + fileData.options.maxFileCount.ToString() + ",");
                // C# prints booleans as "True" or "False"; lowering them gives the JavaScript
                // literals true and false.
                sb.Append("multiple: " + fileData.options.multiple.ToString().ToLower() + ",");
                sb.Append("dragDrop: " + fileData.options.dragDrop.ToString().ToLower() + ",");
                sb.Append("allowDuplicates: " + fileData.options.allowDuplicates.ToString().ToLower() + ",");
                sb.Append("autoSubmit: " + fileData.options.autoSubmit.ToString().ToLower() + ",");
                sb.Append("showCancel: " + fileData.options.showCancel.ToString().ToLower() + ",");
                sb.Append("showAbort: " + fileData.options.showAbort.ToString().ToLower() + ",");
                sb.Append("showDone: " + fileData.options.showDone.ToString().ToLower() + ",");
                
                // The delete button appears only when the options allow it and the control is not
                // read-only, so read-only files cannot be removed from this widget.
                sb.Append("showDelete: " + (fileData.options.showDelete && !v4ReadOnly).ToString().ToLower() + ",");
                sb.Append("showDownload: " + fileData.options.showDownload.ToString().ToLower() + ",");
                sb.Append("showError: " + fileData.options.showError.ToString().ToLower() + ",");
                sb.Append("showStatusAfterSuccess: " + fileData.options.showStatusAfterSuccess.ToString().ToLower() + ",");
                sb.Append("showStatusAfterError: " + fileData.options.showStatusAfterError.ToString().ToLower() + ",");
                sb.Append("showFileCounter: " + fileData.options.showFileCounter.ToString().ToLower() + ",");
                sb.Append("fileCounterStyle: " + "'" + fileData.options.fileCounterStyle + "'" + ",");
                sb.Append("dragDropStr: " + "'" + fileData.options.dragDropStr + "'" + ",");
                sb.Append("uploadStr: " + "'" + fileData.options.uploadStr + "'" + ",");
                sb.Append("abortStr: " + "'" + fileData.options.abortStr + "'" + ",");
                sb.Append("cancelStr: " + "'" + fileData.options.cancelStr + "'" + ",");
                sb.Append("deleteStr: " + "'" + fileData.options.deleteStr + "'" + ",");
                sb.Append("doneStr: " + "'" + fileData.options.doneStr + "'" + ",");
                sb.Append("multiDragErrorStr: " + "'" + fileData.options.multiDragErrorStr + "'" + ",");
                sb.Append("extErrorStr: " + "'" + fileData.options.extErrorStr + "'" + ",");
                sb.Append("duplicateErrorStr: " + "'" + fileData.options.duplicateErrorStr + "'" + ",");
                sb.Append("sizeErrorStr: " + "'" + fileData.options.sizeErrorStr + "'" + ",");
                sb.Append("uploadErrorStr: " + "'" + fileData.options.uploadErrorStr + "'" + ",");
                sb.Append("maxFileCountErrorStr: " + "'" + fileData.options.maxFileCountErrorStr + "'" + ",");
                sb.Append("downloadStr: " + "'" + fileData.options.downloadStr + "'" + ",");
                sb.Append("customErrorKeyStr: " + "'" + fileData.options.customErrorKeyStr + "'" + ",");
                sb.Append("deleteConfirmStr: " + "'" + fileData.options.deleteConfirmStr + "'" + ",");
                sb.Append("deleteConfirmTitleStr: " + "'" + fileData.options.deleteConfirmTitleStr + "'" + ",");
                sb.Append("deleteConfirmBtnOkStr: " + "'" + fileData.options.deleteConfirmBtnOkStr + "'" + ",");
                sb.Append("deleteConfirmBtnCancelStr: " + "'" + fileData.options.deleteConfirmBtnCancelStr + "'" + ",");
                sb.Append("deleteConfirmCancelStr: " + "'" + fileData.options.deleteConfirmCancelStr + "'" + ",");
                // On load the upload URL has "Type=U" replaced with "Type=G", so a URL of
                // 'Files.aspx?Type=U&K=7' fetches the list from 'Files.aspx?Type=G&K=7'; each
                // returned item is redrawn through createProgress, and at least one item switches
                // the drop zone class. A URL without "Type=U" is left unchanged.
                sb.Append("onLoad:function(obj){");
                sb.Append("$.ajax({");
                sb.Append(" cache: false,");
                sb.Append("\turl:" + fileData.URL.Replace("Type=U", "Type=G").ToString() + ",");
                sb.Append("\tdataType: 'json',");
                sb.Append("\tsuccess: function(data)");
                sb.Append("\t{");
                sb.Append("\tvar fileCount = 0;");
                sb.Append("\tfor(var i=0;i<data.length;i++)");
                sb.Append(" {fileCount = fileCount +1;");
                sb.Append("  obj.createProgress(data[i]['name'],data[i]['path'],data[i]['size'],data[i]['id']);");
                sb.Append("  };");
                sb.Append("\tif (fileCount > 0) {$(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadS').addClass('FI_dfileUploadH');};");
                sb.Append("\t }});");
                sb.Append("  },");
                // Only the id of the first element of the upload response is stored, so when a
                // response lists several files the hidden field keeps just the first id.
                sb.Append("onSuccess:function(files,data,xhr,pd)");
                sb.Append("{");


                sb.Append("if(data[0]['id']!=undefined && data[0]['id'] != null){");
                sb.Append("$(\"#" + fileData.fileID + "_h\").val(data[0]['id']);");
                sb.Append("}},");
               

                // The callback reads the name and size of the first file without using them and
                // returns true, so it accepts every selection.
                sb.Append("onSelect:function(files)");
                sb.Append("{");


                sb.Append("    files[0].name;");
                sb.Append("    files[0].size;");
                sb.Append("    return true;");
                sb.Append("},");
                // Posts the id to the URL with "Type=U" replaced by "Type=D"; when the response
                // arrives it clears the hidden field, restores the FI_dfileUploadS class and shows
                // an alertify notice with the file name escaped through jQuery's text and html.
                // The status bar is hidden at once, before that response arrives.
                sb.Append("deleteCallback: function (data, pd) {");
                sb.Append("        $.post(" + fileData.URL.Replace("Type=U", "Type=D").ToString() + ", {id:data[0]['id']},");
                sb.Append("            function (resp,textStatus, jqXHR) {");
                sb.Append("\t\t\t\t   $(\"#" + fileData.fileID + "_h\").val('');");
               
                sb.Append("\t\t\t\t   $(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadH').addClass('FI_dfileUploadS');");
                sb.Append("                alertify.success('Plik \"' + $('<div/>').text(data[0]['filename']).html() + '\" został usunięty.');");
                sb.Append("            });");
                sb.Append("    pd.statusbar.hide();");
                sb.Append("},");

               
                
                    // Downloads go to the fixed relative page FileMan.aspx with O=G and the file
                    // id, independent of GetFilePage.
                    sb.Append("downloadCallback:function(data, pd)");
                    sb.Append("{ ");
                sb.Append("if(data[0]['id']!=undefined &&  data[0]['id'] != null){");

                    sb.Append(" location.href='FileMan.aspx?O=G&ID='+data[0]['id'];");
                sb.Append("}},");

                
                // After all uploads finish the drop zone switches to FI_dfileUploadH, the same
                // state the load callback sets when files exist.
                sb.Append("afterUploadAll:function(){");
                sb.Append("$(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadS').addClass('FI_dfileUploadH');");
                sb.Append("}, ");
                sb.Append("}); ");
                // Clicking the "_bu" element starts the upload through the plugin object, which is
                // how queued files get sent when autoSubmit is false.
                sb.Append("$(\"#" + fileData.fileID + "_bu\").click(function(){");
                sb.Append("uf.startUpload();");
                sb.Append("}); ");
                sb.Append("}); ");
                // ScriptManager registers a given type and key only once per page, so two controls
                // whose fileData share a fileID produce a single script; the final true makes
                // ScriptManager add the script tags.
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "FI2" + fileData.fileID, sb.ToString(), true);
 

            }



            writer.RenderEndTag();

        }

        /// <summary>
        /// ViewState-backed extra CSS class that Render appends to the outermost div.
        /// </summary>
        public string v4ClassName
        {
            get
            {
                String s = (String)ViewState["v4ClassName"];
                return s == null ? "" : s;
            }
            set { ViewState["v4ClassName"] = value; }
        }

        /// <summary>
        /// RaisePostBackEvent ignores its argument and only forwards to OnClick.
        /// </summary>
        public event EventHandler Click;
        public void RaisePostBackEvent(string eventArgument)
        {
            OnClick(EventArgs.Empty);
        }
        /// <summary>
        /// The null check skips raising the event when no handler is subscribed.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

    }

    /// <summary>
    /// Settings for the upload plugin, exposed through read-only properties; the only ways to
    /// change them are the constructor, SetDefault and setFromControlSource.
    /// </summary>
    public class v4FileOptions
    {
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
        /// <summary>
        /// The three SQL strings and the table name are read only through their getters; Render
        /// never places them in the client script.
        /// </summary>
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
        /// <summary>
        /// The XML element that sets this is spelled "dragDropWidht", while the public property is
        /// dragDropWidth; a fragment using the second spelling is ignored and the default of 400
        /// stays.
        /// </summary>
        private int pDragDropWidht;
        private string pTitle;
        private string pTableName;

        public string allowedTypes
        {
            get { return this.pAllowedTypes; }
        }

        public string allowedFiles
        {
            get { return this.pAllowedFiles; }
        }

        public int maxFileSize
        {
            get { return this.pMaxFileSize; }
        }

        public int maxFileCount
        {
            get { return this.pMaxFileCount; }
        }
        public bool multiple
        {
            get { return this.pMultiple; }
        }
        public bool dragDrop
        {
            get { return this.pDragDrop; }
        }

        public bool allowDuplicates
        {
            get { return this.pAllowDuplicates; }
        }
        public bool autoSubmit
        {
            get { return this.pAutoSubmit; }
        }
        public bool showCancel
        {
            get { return this.pShowCancel; }
        }
        public bool showAbort
        {
            get { return this.pShowAbort; }
        }
        public bool showDone
        {
            get { return this.pShowDone; }
        }
        public bool showDelete
        {
            get { return this.pShowDelete; }
        }
        public bool showDownload
        {
            get { return this.pShowDownload; }
        }
        public bool showError
        {
            get { return this.pShowError; }
        }
        public bool showStatusAfterSuccess
        {
            get { return this.pShowStatusAfterSuccess; }
        }
        public bool showStatusAfterError
        {
            get { return this.pShowStatusAfterError; }
        }
        public bool showFileCounter
        {
            get { return this.pShowFileCounter; }
        }
        public string fileCounterStyle
        {
            get { return this.pFileCounterStyle; }
        }
        public string uploadSQL
        {
            get { return this.pUploadSQL; }
        }

        public string displaySQL
        {
            get { return this.pDisplaySQL; }
        }

        public string deleteSQL
        {
            get { return this.pDeleteSQL; }
        }

        public string dragDropStr
        {
            get { return this.pDragDropStr; }
        }
        public string uploadStr
        {
            get { return this.pUploadStr; }
        }
        public string abortStr
        {
            get { return this.pAbortStr; }
        }
        public string cancelStr
        {
            get { return this.pCancelStr; }
        }
        public string deleteStr
        {
            get { return this.pDeleteStr; }
        }
        public string doneStr
        {
            get { return this.pDoneStr; }
        }
        public string multiDragErrorStr
        {
            get { return this.pMultiDragErrorStr; }
        }
        public string extErrorStr
        {
            get { return this.pExtErrorStr; }
        }
        public string duplicateErrorStr
        {
            get { return this.pDuplicateErrorStr; }
        }
        public string sizeErrorStr
        {
            get { return this.pSizeErrorStr; }
        }
        public string uploadErrorStr
        {
            get { return this.pUploadErrorStr; }
        }
        public string maxFileCountErrorStr
        {
            get { return this.pMaxFileCountErrorStr; }
        }
        public string downloadStr
        {
            get { return this.pDownloadStr; }
        }
        public string customErrorKeyStr
        {
            get { return this.pCustomErrorKeyStr; }
        }
        public string deleteConfirmStr
        {
            get { return this.pDeleteConfirmStr; }
        }
        public string deleteConfirmTitleStr
        {
            get { return this.pDeleteConfirmTitleStr; }
        }
        public string deleteConfirmBtnOkStr
        {
            get { return this.pDeleteConfirmBtnOkStr; }
        }
        public string deleteConfirmBtnCancelStr
        {
            get { return this.pDeleteConfirmBtnCancelStr; }
        }
        public string deleteConfirmCancelStr
        {
            get { return this.pDeleteConfirmCancelStr; }
        }
        public int dragDropWidth
        {
            get { return this.pDragDropWidht; }
        }
        public string Title
        {
            get { return this.pTitle; }
        }
        public string tableName
        {
            get { return this.pTableName; }
        }
        /// <summary>
        /// Defaults are set first, so any element absent from the fragment keeps its default. The
        /// fragment is wrapped in an ad root, letting callers pass bare sibling elements such as
        /// "&lt;maxFileCount&gt;3&lt;/maxFileCount&gt;&lt;multiple&gt;true&lt;/multiple&gt;"; a
        /// null source becomes an empty root and yields pure defaults, while malformed XML makes
        /// LoadXml throw.
        /// </summary>
        public v4FileOptions(string ControlSource)
        {
            this.SetDefault();
            
            string ss = "<ad>"+ControlSource+"</ad>";
            System.Xml.XmlDocument pDocument = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced by the fragment are not
            // fetched.
            pDocument.XmlResolver = null;

            pDocument.LoadXml(ss);
            this.setFromControlSource(pDocument);

        }

        /// <summary>
        /// Resets every option except the table name, which keeps whatever it held and is null on a
        /// new instance; the size limit of -1 and the other values pass to the plugin as they are.
        /// </summary>
        public void SetDefault()
        {
            this.pAllowedTypes = "*";
            this.pAllowedFiles = "*";
            this.pMaxFileSize = -1;
            this.pMaxFileCount = 1;
            this.pMultiple = false;
            this.pDragDrop = false;
            this.pAllowDuplicates = true;
            this.pAutoSubmit = true;
            this.pShowCancel = true;
            this.pShowAbort = true;
            this.pShowDone = false;
            this.pShowDelete = true;
            this.pShowDownload = true;
            this.pShowError = true;
            this.pShowStatusAfterSuccess = true;
            this.pShowStatusAfterError = true;
            this.pShowFileCounter = false;
            this.pFileCounterStyle = "). ";
            this.pUploadSQL = "";
            this.pDisplaySQL = "";
            this.pDeleteSQL = "";
            this.pDragDropStr = "<span><b>Drag & Drop Files</b></span>";
            this.pUploadStr = "Dodaj";
            this.pAbortStr = "Przerwij";
            this.pCancelStr = "Anuluj";
            this.pDeleteStr = "Usuń";
            this.pDoneStr = "Gotowe";
            this.pMultiDragErrorStr = "=Drag &amp; Drop nie dostępne";
            this.pExtErrorStr = "Nie właściwy typ pliku. Dozwolone rozszerzenia: ";
            this.pDuplicateErrorStr = "Plik jest już dodany";
            this.pSizeErrorStr = "Przekroczono maksymalną wielkość pliku. Dozwolona wielkość: ";
            this.pUploadErrorStr = "Błąd wysyłania";
            this.pMaxFileCountErrorStr = " Przekroczono ilość plików do wysłania. Maksymalna ilość:";
            this.pDownloadStr = "Pobierz";
            this.pCustomErrorKeyStr = "jquery-upload-file-error";
            this.pDeleteConfirmStr = "Czy na pewno chcesz usunąć plik?";
            this.pDeleteConfirmTitleStr = "Potwierdzenie";
            this.pDeleteConfirmBtnOkStr = "Usuń";
            this.pDeleteConfirmBtnCancelStr = "Anuluj";
            this.pDeleteConfirmCancelStr = "Usuwanie zostało anulowane";
            this.pDragDropWidht = 400;
            this.pTitle = "Dodaj pliki klikając w \"...\"";
            

        }


        /// <summary>
        /// The XPath expressions are absolute and start at /ad, so the document root must be named
        /// ad; element names are case-sensitive and only the first match of each name counts.
        /// Numeric and boolean texts go through Convert, so text like "yes" or an empty element
        /// throws FormatException, while booleans accept "true" or "False" in any case.
        /// </summary>
        public void setFromControlSource(System.Xml.XmlDocument xd)
        {

            if (xd.DocumentElement.SelectSingleNode("/ad/allowedTypes") != null)
            {
                this.pAllowedTypes = xd.DocumentElement.SelectSingleNode("/ad/allowedTypes").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/allowedFiles") != null)
            {
                this.pAllowedFiles = xd.DocumentElement.SelectSingleNode("/ad/allowedFiles").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileSize") != null)
            {
                this.pMaxFileSize = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileSize").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileCount") != null)
            {
                this.pMaxFileCount = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileCount").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/multiple") != null)
            {
                this.pMultiple = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/multiple").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDrop") != null)
            {
                this.pDragDrop = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/dragDrop").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates") != null)
            {
                this.pAllowDuplicates = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/autoSubmit") != null)
            {
                this.pAutoSubmit = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/autoSubmit").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showCancel") != null)
            {
                this.pShowCancel = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showCancel").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showAbort") != null)
            {
                this.pShowAbort = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showAbort").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDone") != null)
            {
                this.pShowDone = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDone").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDelete") != null)
            {
                this.pShowDelete = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDelete").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDownload") != null)
            {
                this.pShowDownload = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDownload").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showError") != null)
            {
                this.pShowError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess") != null)
            {
                this.pShowStatusAfterSuccess = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError") != null)
            {
                this.pShowStatusAfterError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showFileCounter") != null)
            {
                this.pShowFileCounter = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showFileCounter").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle") != null)
            {
                this.pFileCounterStyle = xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/uploadSQL") != null)
            {
                this.pUploadSQL = xd.DocumentElement.SelectSingleNode("/ad/uploadSQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/displaySQL") != null)
            {
                this.pDisplaySQL = xd.DocumentElement.SelectSingleNode("/ad/displaySQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/deleteSQL") != null)
            {
                this.pDeleteSQL = xd.DocumentElement.SelectSingleNode("/ad/deleteSQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht") != null)
            {
                this.pDragDropWidht = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/Title") != null)
            {
                this.pTitle = xd.DocumentElement.SelectSingleNode("/ad/Title").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/tableName") != null)
            {
                this.pTableName = xd.DocumentElement.SelectSingleNode("/ad/tableName").InnerText;
            }
        }

        public void SetTranslate()
        {
        }

        /// <summary>
        /// Builds the data package in one step; an exception from parsing the control source
        /// propagates to the caller and no item is returned. The ReadOnly flag is only stored here,
        /// since v4File's Render decides delete visibility from the control's own v4ReadOnly.
        /// </summary>
        public static v4FileData GetFIData(string _FileID, string _URL, string _ControlSource, bool ReadOnly) 
        {
            v4FileData item = new v4FileData();
            {
                item.fileID = _FileID;
                item.URL = _URL;
                item.options = new v4FileOptions(_ControlSource);
                item.ReadOnly = ReadOnly;
               
            }
                
            return item;

        }
    }

    /// <summary>
    /// Plain holder passed from GetFIData to v4File: fileID is the element-id prefix used by the
    /// client script, URL is inserted into that script as a JavaScript expression, and options
    /// supplies every plugin setting.
    /// </summary>
    public class v4FileData
    {
        public string fileID;
        public string URL;

        public v4FileOptions options;

        public bool ReadOnly;
    }
}
