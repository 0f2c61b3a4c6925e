/*
 * Renders an image upload field with a crop step and, on request, crops the stored image in the
 * database. On a postback, OnInit reads the chosen file id from a hidden field. Render writes the
 * upload container, any download links, the preview or crop area built by GenPreview and that
 * hidden field, then registers a jQuery uploadFile startup script. That script's callbacks put a
 * file id into the hidden field and click it to post back. A postback whose argument holds six
 * '$'-separated numbers reaches RaisePostBackEvent, which runs CropPicture and then raises Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using Bramero.Base.Data;
using FredCK.FCKeditorV2;
using System.IO;

namespace Bramero.Base.Controls_v4
{

    /// <summary>
    /// Settings that must survive postbacks are kept in ViewState. The current file id is carried
    /// in fieldID, and pid holds the raw posted id.
    /// </summary>
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:v4FileCrop runat=server></{0}:v4FileCrop>")
    ]
    public class v4FileCrop : WebControl, Iv4Control, IPostBackEventHandler
    {

        /// <summary>
        /// Posted value of the ClientID + "_h" form field, set only in OnInit during a postback.
        /// CropPicture looks the image up by this value, so cropping depends on OnInit having run
        /// on the same postback.
        /// </summary>
        private string pid;

        /// <summary>
        /// Files rendered as the numbered download list. An empty list writes no download block at
        /// all.
        /// </summary>
        public List<v4FileCropValue> values = new List<v4FileCropValue>();

        /// <summary>
        /// Settings for the client upload script. It starts as an empty instance, so the script
        /// block is emitted unless FileDataAdd is given null.
        /// </summary>
        public v4FileCropData fileData = new v4FileCropData();

        /// <summary>
        /// Id of the selected file, used as the control value, as the hidden field's value and as
        /// the image id in preview URLs. Null or empty means no file is selected.
        /// </summary>
        public string fieldID;

        /// <summary>
        /// Posted value of the ClientID + "_l" form field, read in OnInit.
        /// </summary>
        public string fieldDesc;

        /// <summary>
        /// Appends one entry to the download list. Nothing checks for duplicates.
        /// </summary>
        public void ItemAdd(v4FileCropValue item)
        {
            values.Add(item);
        }

        /// <summary>
        /// Replaces the whole upload configuration rather than adding to it; the last call wins.
        /// </summary>
        public void FileDataAdd(v4FileCropData item)
        {
            fileData = item;
        }
      


        /// <summary>
        /// Inverse view of Enabled. Read-only changes the upload container class, turns off the
        /// delete option in the script and disables the crop button.
        /// </summary>
        public bool v4ReadOnly
        {
            get
            {
                return !(this.Enabled);
            }
            set
            {
                this.Enabled = !value;
            }
        }

        /// <summary>
        /// Exposes the selected file id as the control value.
        /// </summary>
        public object v4Value
        {
            get
            {
                return fieldID;
            }
            set
            {
                // Null and DBNull both become null; any other value is stored as its string form.
                fieldID = value == null || value == DBNull.Value ? null : value.ToString();
                // "0" also counts as no file, so an id of 0 clears the value just like null does.
                if (fieldID == "0") {
                    fieldID = null;
                }
            }
        }

        public Color v4BGColorRequire
        {
            get;
            set;
        }

        public Color v4BGColorReadonly
        {
            get;
            set;
        }

        public bool v4Visible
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

        public bool v4Require
        {
            get;
            set;
        }

        public string v4Style
        {
            get;
            set;
        }

        public string v4ToolTip
        {
            get
            {
                return this.ToolTip;
            }
            set
            {
                this.ToolTip = value;
            }
        }

        public string v4CssClass
        {
            get
            {
                return this.CssClass;
            }
            set
            {
                this.CssClass = value;
            }
        }

        public bool v4Enabled
        {
            get
            {
                return (this.Enabled);
            }
            set
            {
                this.Enabled = value;
            }
        }

        public string v4WaterText
        {
            get;
            set;
        }

        public int v4MaxLength
        {
            get;
            set;
        }

        public string v4Format
        {
            get;
            set;
        }

        public v4ControlTextCase v4FontCase
        {
            get;
            set;
        }

        public bool v4ACEnable
        {
            get;
            set;
        }

        public string v4ACServicePath
        {
            get;
            set;
        }

        public string v4ACServiceMethod
        {
            get;
            set;
        }

        public int v4ACMinPrefixLength
        {
            get;
            set;
        }

        public string v4ACContextKey
        {
            get;
            set;
        }

        public int v4ACCompletionSetCount
        {
            get;
            set;
        }


        /// <summary>
        /// ViewState-backed string that returns "" when it was never set.
        /// </summary>
        public string PopupPage
        {
            get
            {
                string s = (string)ViewState["PopupPage"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        /// <summary>
        /// Used as the base of each download link in Render, with "&amp;ID=" and the file id
        /// appended, so it is expected to carry its own query string.
        /// </summary>
        public string GetFilePage
        {
            get
            {
                string s = (string)ViewState["GetFilePage"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["GetFilePage"] = value;
            }
        }
    
      

        public string v4TMPFilePath
        {
            get
            {
                string s = (string)ViewState["v4TMPFilePath"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["v4TMPFilePath"] = value;
            }
        }

        public string v4FilePath
        {
            get
            {
                string s = (string)ViewState["FilePath"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["FilePath"] = value;
            }

        }

        public string v4FileBtnText
        {
            get
            {
                string s = (string)ViewState["v4FileBtnText"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["v4FileBtnText"] = value;
            }
        }

        /// <summary>
        /// Defaults to 30 when ViewState has no value or the stored value does not parse as an
        /// integer.
        /// </summary>
        public int v4FileBtnWidth
        {
            get
            {
                int s = 30;
                if (ViewState["v4FileBtnWidth"] == null) { s = 30; } else { try { s = int.Parse(ViewState["v4FileBtnWidth"].ToString()); } catch { s = 30; } }
                return s;
            }
            set
            {
                ViewState["v4FileBtnWidth"] = value;
            }
        }

        public string v4FileTextFailureFile
        {
            get
            {
                string s = (string)ViewState["v4FileTextFailureFile"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["v4FileTextFailureFile"] = value;
            }

        }
      
        

        public Unit v4Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        /// <summary>
        /// Always returns null, and the setter discards its value.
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
        /// Target width of the full-size image as text. When empty, GenPreview uses the stored
        /// image width instead.
        /// </summary>
        public string v4BigFileWidth
        {
            get
            {
                return (string)ViewState["v4BigFileWidth"] ?? "";
            }
            set
            {
                ViewState["v4BigFileWidth"] = value;
            }
        }

        public string v4BigFileHeight
        {
            get
            {
                return (string)ViewState["v4BigFileHeight"] ?? "";
            }
            set
            {
                ViewState["v4BigFileHeight"] = value;
            }
        }

        /// <summary>
        /// Width and height of the small cropped image. When empty, both GenPreview and CropPicture
        /// use 100, and the values must parse as integers.
        /// </summary>
        public string v4SmallFileWidth
        {
            get
            {
                return (string)ViewState["v4SmallFileWidth"] ?? "";
            }
            set
            {
                ViewState["v4SmallFileWidth"] = value;
            }
        }

        public string v4SmallFileHeight
        {
            get
            {
                return (string)ViewState["v4SmallFileHeight"] ?? "";
            }
            set
            {
                ViewState["v4SmallFileHeight"] = value;
            }
        }

        /// <summary>
        /// The posted hidden value is read before base.OnInit, so fieldID already reflects the
        /// client's upload or delete when later stages run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (Page.IsPostBack)
            {
                // A missing field (null) keeps whatever fieldID already held. An empty string,
                // which the delete callback posts, replaces it and so clears the preview.
                pid = Page.Request.Form[this.ClientID + "_h"];
                if (pid != null)
                {
                    fieldID = pid;
                }
                fieldDesc = Page.Request.Form[this.ClientID + "_l"];
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Output nests as: outer _main div, styled ClientID div (upload container, download list,
        /// preview), _tab div with the hidden field. The upload script is then registered
        /// separately through ScriptManager.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_main");
            // An extra class from v4ClassName is appended only when it is not empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dConMain" + (!string.IsNullOrEmpty(v4ClassName) ? " " + v4ClassName : ""));
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

        

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, (v4ControlSupport.buildControlStyle(this)));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2Crop Crop");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            // The _d div is the element the upload plugin attaches to. Its class pair S/H is
            // swapped later by the client script whenever a file is present or removed.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_b");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dfileUploadContainer1");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_d");
            string cssClass = "";
            // Read-only starts the container with the same H class that the script sets once a
            // file exists.
            if (v4ReadOnly) cssClass = "FI_dfileUploadContainer2 FI_dfileUploadH"; else cssClass = "FI_dfileUploadContainer2 FI_dfileUploadS";
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            writer.RenderEndTag();

            if (values.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dFileDownload");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                for (int i = 0; i < values.Count; i++)
                {
                    string lb = values[i].name;
                    // Built as "/" + GetFilePage + "&ID=" + fileID. For example, GetFilePage
                    // "GetFile.aspx?O=G" with id 7 gives "/GetFile.aspx?O=G&ID=7".
                    string url = "/" + GetFilePage + "&ID=" + values[i].fileID;
                    string legendArrtibute = "";
                    // A fileSize that does not parse as a decimal is caught, and the entry is
                    // shown without a size legend.
                    try
                    {
                        if (!string.IsNullOrEmpty(values[i].fileSize))
                        {
                            decimal sizeLegend = decimal.Parse(values[i].fileSize);
                            // Sizes below 1024 are shown as bytes. Up to 1024000 they are divided
                            // by 1024 and shown as KB, so 2048 becomes "2.00" and 1024000 becomes
                            // "1000.00" KB. Above that they are divided by 1024000 and shown as
                            // MB, so 2048000 becomes "2.00".
                            if (sizeLegend < 1024)
                            {
                                legendArrtibute = "&nbsp;[" + sizeLegend.ToString() + "&nbsp;bajtów]";
                            }
                            else if (sizeLegend >= 1024 && sizeLegend <= 1024000)
                            {
                                sizeLegend = sizeLegend / 1024;
                                legendArrtibute = "&nbsp;[" + sizeLegend.ToString("0.00") + "&nbsp;KB]";
                            }
                            else
                            {
                                sizeLegend = sizeLegend / 1024000;
                                legendArrtibute = "&nbsp;[" + sizeLegend.ToString("0.00") + "&nbsp;MB]";
                            }
                        }
                    }
                    catch { }

                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-bramero");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.Write((i + 1).ToString() + "). ");
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_l" + i.ToString());
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, lb);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, url);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(lb ?? "");
                    writer.RenderEndTag();
                    writer.Write(legendArrtibute);
                    writer.RenderEndTag();

                }

                writer.RenderEndTag();
                
            }


            // Writes the image preview or crop area for the current fieldID. It writes nothing
            // when there is no id or the file is not a sized image.
            GenPreview(writer, fieldID);

               
            writer.RenderEndTag();
            
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_tab");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dTab");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Hidden field carrying the file id. Its id is ClientID + "_h", the same key OnInit
            // reads from the form on the next postback.
            HtmlInputHidden cmd = new HtmlInputHidden();
            cmd.Value = fieldID;
            cmd.EnableViewState = true;
            cmd.ID = this.ClientID + "_h";
            // The script's callbacks set this field's value and call click() on it. This inline
            // handler then posts back to a target made from the ClientID with underscores turned
            // into '$', using an empty argument.
            cmd.Attributes.Add("Onclick", "__doPostBack('" + this.ClientID.Replace("_", "$") + "', '');");
            cmd.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();

            if (fileData != null)
            {
                // The script text itself is registered through ScriptManager below; only the
                // script tag is written to this writer.
                writer.RenderBeginTag(HtmlTextWriterTag.Script);
                System.Text.StringBuilder scr = new System.Text.StringBuilder();
                scr.Append("$(document).ready(function () {");
                // Every selector in the script is built from fileData.fileID. It reaches this
                // control's _d and _h elements only when that id equals the control's ClientID.
                scr.Append("$(\"#" + fileData.fileID + "_title\").html('" + fileData.options.Title + "');");
                scr.Append("$(\"#" + fileData.fileID + "_bu\").hide();");

                // When downloads are enabled, the client still turns them off if the page contains
                // this control's crop button. That button is rendered only in GenPreview's crop
                // branch.
                scr.Append("var showDownload=").Append(fileData.options.showDownload.ToString().ToLower()).Append(";");
                if (fileData.options.showDownload)
                {
                    scr.Append("if ($('#").Append(this.ClientID + "_Crop_btn").Append("').length > 0) {");
                    scr.Append("showDownload=false;");
                    scr.Append("};");
                }
                scr.Append("var uf =  $(\"#" + fileData.fileID + "_d\").uploadFile({");
                // fileData.URL is written without quotes, so it must already be a valid JavaScript
                // expression, such as a quoted string. Its "Type=U" part is replaced below to
                // build the list and delete URLs.
                scr.Append("url:" + fileData.URL + ",");
                scr.Append("returnType:'json', ");
                scr.Append("dragdropWidth: " + fileData.options.dragDropWidth.ToString() + ",");
                scr.Append("allowedFiles: '" + fileData.options.allowedFiles + "',");
                scr.Append("allowedTypes: '" + fileData.options.allowedTypes + "',");
                scr.Append("maxFileSize: " + fileData.options.maxFileSize.ToString() + ",");
                scr.Append("maxFileCount: " + fileData.options.maxFileCount.ToString() + ",");
                scr.Append("multiple: " + fileData.options.multiple.ToString().ToLower() + ",");
                scr.Append("dragDrop: " + fileData.options.dragDrop.ToString().ToLower() + ",");
                scr.Append("allowDuplicates: " + fileData.options.allowDuplicates.ToString().ToLower() + ",");
                scr.Append("autoSubmit: " + fileData.options.autoSubmit.ToString().ToLower() + ",");
                scr.Append("showCancel: " + fileData.options.showCancel.ToString().ToLower() + ",");
                scr.Append("showAbort: " + fileData.options.showAbort.ToString().ToLower() + ",");
                scr.Append("showDone: " + fileData.options.showDone.ToString().ToLower() + ",");
                // A true showDelete is reduced to false for read-only controls; a false value
                // stays false either way.
                scr.Append("showDelete: " + (fileData.options.showDelete == true ? !(v4ReadOnly) : fileData.options.showDelete).ToString().ToLower() + ",");
                scr.Append("showDownload: showDownload,");
                scr.Append("showError: " + fileData.options.showError.ToString().ToLower() + ",");
                scr.Append("showStatusAfterSuccess: " + fileData.options.showStatusAfterSuccess.ToString().ToLower() + ",");
                scr.Append("showStatusAfterError: " + fileData.options.showStatusAfterError.ToString().ToLower() + ",");
                scr.Append("showFileCounter: " + fileData.options.showFileCounter.ToString().ToLower() + ",");
                scr.Append("fileCounterStyle: '" + fileData.options.fileCounterStyle + "',");
                scr.Append("dragDropStr: '" + fileData.options.dragDropStr + "',");
                scr.Append("uploadStr: '" + fileData.options.uploadStr + "',");
                scr.Append("abortStr: '" + fileData.options.abortStr + "',");
                scr.Append("cancelStr: '" + fileData.options.cancelStr + "',");
                scr.Append("deleteStr: '" + fileData.options.deleteStr + "',");
                scr.Append("doneStr: '" + fileData.options.doneStr + "',");
                scr.Append("multiDragErrorStr: '" + fileData.options.multiDragErrorStr + "',");
                scr.Append("extErrorStr: '" + fileData.options.extErrorStr + "',");
                scr.Append("duplicateErrorStr: '" + fileData.options.duplicateErrorStr + "',");
                scr.Append("sizeErrorStr: '" + fileData.options.sizeErrorStr + "',");
                scr.Append("uploadErrorStr: '" + fileData.options.uploadErrorStr + "',");
                scr.Append("maxFileCountErrorStr: '" + fileData.options.maxFileCountErrorStr + "',");
                scr.Append("downloadStr: '" + fileData.options.downloadStr + "',");
                scr.Append("customErrorKeyStr: '" + fileData.options.customErrorKeyStr + "',");
                scr.Append("deleteConfirmStr: '" + fileData.options.deleteConfirmStr + "',");
                scr.Append("deleteConfirmTitleStr: '" + fileData.options.deleteConfirmTitleStr + "',");
                scr.Append("deleteConfirmBtnOkStr: '" + fileData.options.deleteConfirmBtnOkStr + "',");
                scr.Append("deleteConfirmBtnCancelStr: '" + fileData.options.deleteConfirmBtnCancelStr + "',");
                scr.Append("deleteConfirmCancelStr: '" + fileData.options.deleteConfirmCancelStr + "',");
                // After the plugin loads, it fetches the existing files from the "Type=G" variant
                // of the URL and adds a progress row for each one. If at least one file comes
                // back, the container switches to the H class.
                scr.Append("onLoad:function(obj){");
                scr.Append("$.ajax({");
                scr.Append(" cache: false,");
                scr.Append("\turl:" + fileData.URL.Replace("Type=U", "Type=G") + ",");
                scr.Append("\tdataType: 'json',");
                scr.Append("\tsuccess: function(data)");
                scr.Append("\t{");
                scr.Append("\tvar fileCount = 0;");
                scr.Append("\tfor(var i=0;i<data.length;i++)");
                scr.Append(" {fileCount = fileCount +1;");
                scr.Append("  obj.createProgress(data[i]['name'],data[i]['path'],data[i]['size'],data[i]['id']);");
                scr.Append("  };");
                scr.Append("\tif (fileCount > 0) {$(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadS').addClass('FI_dfileUploadH');};");
                scr.Append("\t }});");
                scr.Append("  },");
                // After an upload, the first returned id is written into the hidden field.
                // Clicking the field then posts back, and OnInit takes the new id as fieldID.
                scr.Append("onSuccess:function(files,data,xhr,pd)");
                scr.Append("{");

                scr.Append("if(data[0]['id']!=undefined && data[0]['id'] != null){");
                scr.Append("$(\"#" + fileData.fileID + "_h\").val(data[0]['id']);");
                scr.Append("$(\"#" + fileData.fileID + "_h\").click();");
                scr.Append("}},");
                scr.Append("onSelect:function(files)");
                scr.Append("{");
                scr.Append("    files[0].name;");
                scr.Append("    files[0].size;");
                scr.Append("    return true;");
                scr.Append("},");
                // Deleting posts the id to the "Type=D" URL. When the server responds, the hidden
                // field is emptied, the container goes back to the S class, a success message is
                // shown and the field is clicked so the page posts back with no file.
                scr.Append("deleteCallback: function (data, pd) {");
                scr.Append("        $.post(" + fileData.URL.Replace("Type=U", "Type=D") + ", {id:data[0]['id']},");
                scr.Append("            function (resp,textStatus, jqXHR) {");
                scr.Append("\t\t\t\t   $(\"#" + fileData.fileID + "_h\").val('');");
                scr.Append("\t\t\t\t   $(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadH').addClass('FI_dfileUploadS');");
                scr.Append("                alertify.success('Plik \"' + data[0]['filename'] + '\" został usunięty.');");
                scr.Append("\t\t\t\t $(\"#" + fileData.fileID + "_h\").click();");
                scr.Append("            });");
                scr.Append("    pd.statusbar.hide();");
                scr.Append("},");
                // Downloads navigate to FileMan.aspx with the file id, but only when the response
                // carries an id.
                scr.Append("downloadCallback:function(data, pd)");
                scr.Append("{ ");
                scr.Append("if(data[0]['id']!=undefined &&  data[0]['id'] != null){");
                scr.Append(" location.href='FileMan.aspx?O=G&ID='+data[0]['id'];");
                scr.Append("}},");
                scr.Append("afterUploadAll:function(){");
                scr.Append("$(\"#" + fileData.fileID + "_d\").removeClass('FI_dfileUploadS').addClass('FI_dfileUploadH');");
                scr.Append("}, ");
                scr.Append("}); ");
                // The _bu button was hidden earlier in the script; clicking it starts any queued
                // uploads by hand.
                scr.Append("$(\"#" + fileData.fileID + "_bu\").click(function(){");
                scr.Append("uf.startUpload();");
                scr.Append("}); ");
                scr.Append("}); ");


                // The key includes fileData.fileID. ScriptManager ignores a second registration
                // with the same key, so two controls sharing a fileID get only one script.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "FIC" + fileData.fileID, scr.ToString(), true);
                writer.RenderEndTag();
            }




        }

        /// <summary>
        /// Shows the stored image for a file id. If the image already has the small crop size, it
        /// is shown as-is. Otherwise an original image, a fixed-size preview box and a crop button
        /// are written. Any exception ends the method without being reported.
        /// </summary>
        private void GenPreview(HtmlTextWriter writer,  string FileID)
        {
            try
            {

                if (FileID != string.Empty && FileID != null)
                {
                    var dtFileData = dtSYFiles.DB_GetByID2(FileID);
                    // The preview needs a record whose content type starts with "image" and whose
                    // width and height are both above zero.
                    if (dtFileData!=null && dtFileData.F_FileContentType.StartsWith("image") && dtFileData.F_ImgWidth >0 && dtFileData.F_ImgHeight > 0)
                    {
                        // The full-size width comes from v4BigFileWidth, or else from the stored
                        // width. Without v4BigFileHeight, the height keeps the stored aspect
                        // ratio: width "800" on a 1600x1200 image gives 800 / 1600 * 1200 = 600.
                        var imgWidth = !string.IsNullOrEmpty(v4BigFileWidth) ? v4BigFileWidth :dtFileData.F_ImgWidth.ToString();
                        var imgHeight = !string.IsNullOrEmpty(v4BigFileHeight) ? v4BigFileHeight : Convert.ToInt32(Convert.ToDouble(imgWidth) / dtFileData.F_ImgWidth * dtFileData.F_ImgHeight).ToString();
                        var cropWidth = !string.IsNullOrEmpty(v4SmallFileWidth) ? v4SmallFileWidth : "100";
                        var cropHeight = !string.IsNullOrEmpty(v4SmallFileHeight) ? v4SmallFileHeight : "100";
                        // The full-size width is also posted as the _BW hidden field.
                        new HtmlInputHidden() { Value = imgWidth, EnableViewState = true, ID = this.ClientID + "_BW" }.RenderControl(writer);
                        // CropPicture stores the small image at exactly cropWidth by cropHeight.
                        // Once a crop has been saved, the next render takes this branch and shows
                        // the plain image.
                        if (Convert.ToInt32(cropWidth) == dtFileData.F_ImgWidth && Convert.ToInt32(cropHeight) == dtFileData.F_ImgHeight)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_NoCrop_img_main");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_NoCrop_img_main");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            // The current time in the query makes each render's URL different, so
                            // a browser cache cannot serve the image from before a crop.
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, string.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, dtFileData.F_ImgWidth.ToString());
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, dtFileData.F_ImgHeight.ToString());
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_NoCrop_img");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_NoCrop_img");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                        }
                        else
                        {
                            // Crop layout: the _Crop div with the original image, then the
                            // _Crop_preview box holding a copy of the image, then the _Crop_Div
                            // holding the crop button.
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_DivImgOrgCrop");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_DivImgOrgCropLbl");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            new Label() { Text = "Wybierz obszar kadrowania" }.RenderControl(writer);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Src, string.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_img");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_ImgOrgCrop");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_ImgCrop_preview_mainLbl");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            new Label() { Text = "Podgląd obrazka po wykadrowaniu" }.RenderControl(writer);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_preview_main");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_ImgCrop_preview_main");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            // The preview box is sized to the target crop, for example 100x100 px
                            // by default, matching the size CropPicture will produce.
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:{0}px;height:{1}px;", cropWidth, cropHeight));
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_preview");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_ImgCrop_preview");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, string.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_preview_img");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_Div");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FI_dCon2_Crop_Div");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            // The crop button is rendered standalone with the id ClientID +
                            // "_Crop_btn". The upload script checks for that id to decide whether
                            // to offer downloads.
                            v4Button btnCrop = new v4Button();
                            btnCrop.ID = this.ClientID + "_Crop_btn";
                            btnCrop.Text = "Kadruj";
                            btnCrop.CssClass = "btn btn-primary btn-bramero" + (v4ClassName != "" ? " " + v4ClassName : "");
                            // The postback reference names this control with a null argument, so
                            // the server receives it through RaisePostBackEvent.
                            btnCrop.Attributes.Add("onclick", Page.ClientScript.GetPostBackEventReference(this, null));
                            btnCrop.Enabled = !v4ReadOnly;
                            btnCrop.Width = 100;
                            btnCrop.UseSubmitBehavior = false;
                            btnCrop.RenderControl(writer);
                            writer.RenderEndTag();
                        }

                    }
                    
                }
            }
            catch (Exception)
            {
                
            }
           
                   
        }
     
        /// <summary>
        /// Extra CSS class, empty by default. It is appended to the outer div and to the crop
        /// button.
        /// </summary>
        public string v4ClassName
        {
            get
            {
                string s = (string)ViewState["v4ClassName"];
                if (s != null) { return (s); } else { return ""; }
            }
            set
            {
                ViewState["v4ClassName"] = value;
            }

        }

        /// <summary>
        /// Raised after every postback handled by RaisePostBackEvent, whether or not a crop ran.
        /// </summary>
        public event EventHandler Click;

        public void RaisePostBackEvent(string eventArgument)
        {
            // An empty argument only raises Click; nothing is cropped.
            if (string.IsNullOrEmpty(eventArgument))
            {
                this.OnClick(EventArgs.Empty);
                return;
            }
            // The argument is expected to hold six integers separated by '$':
            // startX$startY$endX$endY$width$height, for example "10$20$310$220$300$200". Fewer
            // parts or non-numeric parts throw before Click is raised.
            string[] imgParts = eventArgument.Split('$');

            CropPicture(Convert.ToInt32(imgParts[0]), Convert.ToInt32(imgParts[1]), Convert.ToInt32(imgParts[2]), Convert.ToInt32(imgParts[3]), Convert.ToInt32(imgParts[4]), Convert.ToInt32(imgParts[5]));

            this.OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }
     
        /// <summary>
        /// Crops the image whose id is in pid. The selected region is first saved as a separate
        /// full-size record, then the same region is scaled into cropWidth by cropHeight and
        /// written over the original record, which is linked to the full-size record.
        /// </summary>
        public void CropPicture(int startX, int startY, int endX, int endY, int width, int height)
        {

            var dtFileData = dtSYFiles.DB_GetByID2(pid);

            if (dtFileData != null)
            {
                var imgWidthBigFile = dtFileData.F_ImgWidth;
                var cropWidth = !string.IsNullOrEmpty(v4SmallFileWidth) ? Convert.ToInt32(v4SmallFileWidth) : 100;
                var cropHeight = !string.IsNullOrEmpty(v4SmallFileHeight) ? Convert.ToInt32(v4SmallFileHeight) : 100;

                // An image that already has the target small size is left untouched, so repeating
                // the crop does not scale an already cropped image again.
                if (cropHeight == dtFileData.F_ImgHeight && cropWidth == dtFileData.F_ImgWidth)
                {
                    return;
                }
                Bramero.Base.Data.dtSYFiles dtBigFile;
                // Both operands are the same stored width, so for any non-zero width the scale is
                // 1 and the client coordinates are used as pixel positions directly.
                double scale = Convert.ToDouble(dtFileData.F_ImgWidth) / imgWidthBigFile;

                // plik zdjecia duzego
                if (string.IsNullOrEmpty(dtFileData.F_FileBigID))
                {
                    // First crop: a new full-size record gets an upper-case GUID as F_FileID2 and
                    // copies the table, alt text, content type, name and F_ID. It points back to
                    // the small record through F_FileSmallID; later crops reuse the record named
                    // by F_FileBigID.
                    dtBigFile = new dtSYFiles();
                    dtBigFile.F_FileID2 = Guid.NewGuid().ToString().ToUpper();

                    dtBigFile.F_TableName = dtFileData.F_TableName;
                    dtBigFile.F_Alt = dtFileData.F_Alt;
                    dtBigFile.F_CreateDate = DateTime.Now;
                    dtBigFile.F_FileContentType = dtFileData.F_FileContentType;
                    dtBigFile.F_FileName = dtFileData.F_FileName;

                    dtBigFile.F_FileSmallID = dtFileData.F_FileID2;
                    dtBigFile.F_ID = dtFileData.F_ID;
                    dtBigFile.F_FileID = 0;
                }
                else
                {
                    dtBigFile = dtSYFiles.DB_GetByID2(dtFileData.F_FileBigID);
                }



                using (var img = System.Drawing.Image.FromStream(new MemoryStream(dtFileData.F_img)))
                {
                    // The full-size bitmap is exactly the selected width by height. For example, a
                    // 300x200 selection gives a 300x200 JPEG.
                    using (var bmp = new Bitmap(Convert.ToInt32(scale * width), Convert.ToInt32(scale * height)))
                    {
                        using (var g = Graphics.FromImage(bmp))
                        {
                            var destRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                            // The source rectangle takes the selection's start and size; the end
                            // coordinates are not used here.
                            var srcRect = new Rectangle(Convert.ToInt32(scale * startX), Convert.ToInt32(scale * startY), Convert.ToInt32(scale * width), Convert.ToInt32(scale * height));

                            g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);

                            var ms = new MemoryStream();
                            // Saved as JPEG whatever the original format. Height, width and size
                            // are then taken from the new bitmap and bytes.
                            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                            var outfmt = ms.ToArray();
                            dtBigFile.F_img = outfmt;
                            dtBigFile.F_ImgHeight = bmp.Height;
                            dtBigFile.F_ImgWidth = bmp.Width;
                            dtBigFile.F_FileSize = outfmt.Length;

                            // The full-size record is saved before the original record's bytes are
                            // replaced, so both passes read the original image from
                            // dtFileData.F_img.
                            dtBigFile.DB_Update2();
                        }
                    }
                }
                using (var img = System.Drawing.Image.FromStream(new MemoryStream(dtFileData.F_img)))
                {
                    // DrawImage stretches the same source region into this fixed box. A 300x200
                    // selection drawn into 100x100 is squeezed unevenly.
                    using (var bmp = new Bitmap(cropWidth, cropHeight))
                    {
                        using (var g = Graphics.FromImage(bmp))
                        {
                            var destRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                            var srcRect = new Rectangle(Convert.ToInt32(scale * startX), Convert.ToInt32(scale * startY), Convert.ToInt32(scale * width), Convert.ToInt32(scale * height));
                            g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);

                            var ms = new MemoryStream();
                            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                            var outfmt = ms.ToArray();
                            dtFileData.F_img = outfmt;
                            // Storing exactly cropWidth and cropHeight is what lets the size check
                            // at the top of CropPicture, and the one in GenPreview, recognise the
                            // image as already cropped.
                            dtFileData.F_ImgHeight = cropHeight;
                            dtFileData.F_ImgWidth = cropWidth;
                            dtFileData.F_FileSize = outfmt.Length;
                            // Links the small record to the full-size record saved above. The next
                            // crop then updates that record instead of creating another.
                            dtFileData.F_FileBigID = dtBigFile.F_FileID2;

                            dtFileData.DB_Update2();

                        }
                    }

                }
            }
        }

      



    }
}
