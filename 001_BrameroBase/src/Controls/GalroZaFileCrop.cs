/*
 * Holds the ID of a stored file record, shows that file's name as a link, and for images renders a
 * large image, a fixed-size preview box and a crop button that posts back to the control. On
 * postback, OnInit reads the hidden field ClientID+"_h" and the key ClientID+"_l" from the form;
 * the GalroZaValue setter and doLoad look up the file name through dtSYFiles. Render calls
 * GenPreview first, then writes a bordered div holding a hidden iframe popup, the hidden ID field,
 * the name link and a button that toggles the popup. RaisePostBackEvent splits a '$'-separated
 * argument into six integers and calls CropPicture. CropPicture writes a large cropped JPEG into a
 * linked record, replaces the original record's image with a small thumbnail, and then Click is
 * raised. All settings other than the current file ID and name are kept in ViewState.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Bramero.Base.Controls.Support;
using Bramero.Tools;

namespace Bramero.Base.Controls {

    /// <summary>
    /// Web control that binds to a file record by its string ID, posts back through
    /// IPostBackEventHandler, and never puts its hidden field, iframe or buttons into the control
    /// tree, so their postback names come from fixed ID suffixes.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaFileCrop runat=server></{0}:GalroZaFileCrop>")]
    public class GalroZaFileCrop : WebControl, IARxControl, IARxKOBindableControl, IPostBackEventHandler
    {
        /// <summary>
        /// ID read from the posted hidden field in OnInit; CropPicture loads the record through
        /// this value, so it is only set on postbacks where the form carries ClientID+"_h".
        /// </summary>
        private string pid;
        /// <summary>
        /// Current file record ID as a string; null or empty means no file, and Render, GenPreview
        /// and doLoad all test it for both.
        /// </summary>
        public string fieldID;
        /// <summary>
        /// File name shown in the link; doLoad sets it to "" first and fills it only when a record
        /// is found.
        /// </summary>
        public string fieldDesc;
        /// <summary>
        /// Replaced in OnInit by the style that Support.getGalroZaStyle resolves for this control,
        /// so the initializer value is only seen before OnInit runs.
        /// </summary>
        public GalroZaStyle StyleSchema = new GalroZaStyle();

        /// <summary>
        /// Restores the selected file from the posted form before base initialization, so values
        /// set later in markup or code override the posted ones.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            StyleSchema = Support.Support.getGalroZaStyle(this);
            if (Page.IsPostBack)
            {
                // The hidden input is rendered with ID ClientID+"_h", and that ID is also its form
                // name, so this key matches it.
                pid = Page.Request.Form[ClientID + "_h"];
                // An absent key leaves fieldID as it was; only a posted value, even an empty one,
                // replaces it.
                if (pid != null)
                {
                    fieldID = pid;
                }
                // When the form has no value under this key, doLoad reloads the name for the
                // current fieldID, so the link text survives the postback.
                fieldDesc = Page.Request.Form[ClientID + "_l"];
                if (fieldDesc == null)
                {
                    doLoad();
                }
            }
            
            base.OnInit(e);
        }

        /// <summary>
        /// Data-binding value; the getter returns the raw string ID and the setter normalizes its
        /// input and reloads the file name.
        /// </summary>
        public object GalroZaValue { 
            get
            {
                return fieldID;
            }
            set
            {
                // Both null and DBNull map to "no file"; any other value is stored through
                // ToString, so the integer 5 becomes "5".
                fieldID = value == null || value == DBNull.Value ? null : value.ToString();
                // "0" is also treated as no file, so a zero foreign key renders the failure text
                // instead of a link.
                if (fieldID == "0")
                {
                    fieldID = null;
                }
                // Reloads fieldDesc at once, so the name always matches the ID that was just set.
                doLoad();
            }
        }

        /// <summary>
        /// Stored in ViewState and returns "" when unset; no other code in this control reads it.
        /// </summary>
        public string GalroZaType
        {
            get
            {
                if (ViewState["GalroZaType"] != null)
                {
                    return (string)ViewState["GalroZaType"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// Read-only is the inverse of Enabled; Render passes the inverse to both buttons, so
        /// read-only disables the popup and crop buttons.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                return  !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        /// <summary>
        /// Base URL of the upload popup loaded into the iframe; Render appends "&amp;P=..."
        /// straight to it, so it should already carry a query string.
        /// </summary>
        public string PopupPage
        {
            get
            {
                if (ViewState["PopupPage"] != null)
                {
                    return (string)ViewState["PopupPage"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        /// <summary>
        /// Base URL for viewing the file; the link's onclick appends "&amp;P=" and "&amp;ID="
        /// directly to it.
        /// </summary>
        public string GetFilePage
        {
            get
            {
                if (ViewState["GetFilePage"] != null)
                {
                    return (string)ViewState["GetFilePage"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GetFilePage"] = value;
            }
        }

        /// <summary>
        /// Kept under the ViewState key "FilePath"; it is sent as the P parameter to both the popup
        /// and the file-view page.
        /// </summary>
        public string GalroZaFilePath
        {
            get
            {
                if (ViewState["FilePath"] != null)
                {
                    return (string)ViewState["FilePath"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["FilePath"] = value;
            }
        }


        /// <summary>
        /// Stored in ViewState and returns "" when unset; no other code in this control reads it.
        /// </summary>
        public string GalroZaTMPFilePath
        {
            get
            {
                if (ViewState["GalroZaTMPFilePath"] != null)
                {
                    return (string)ViewState["GalroZaTMPFilePath"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaTMPFilePath"] = value;
            }
        }

        /// <summary>
        /// Display width of the large image in pixels; when empty, GenPreview uses the stored image
        /// width and CropPicture uses it as the scaling base.
        /// </summary>
        public string GalroZaBigFileWidth
        {
            get
            {
                if (ViewState["GalroZaBigFileWidth"] != null)
                {
                    return (string)ViewState["GalroZaBigFileWidth"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaBigFileWidth"] = value;
            }
        }

        /// <summary>
        /// Stored in ViewState but never read here; the big height is always derived from the width
        /// and the image's aspect ratio.
        /// </summary>
        public string GalroZaBigFileHeight
        {
            get
            {
                if (ViewState["GalroZaBigFileHeight"] != null)
                {
                    return (string)ViewState["GalroZaBigFileHeight"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaBigFileHeight"] = value;
            }
        }

        /// <summary>
        /// Thumbnail width in pixels, 100 when empty; must parse as an integer, because GenPreview
        /// and CropPicture convert it.
        /// </summary>
        public string GalroZaSmallFileWidth
        {
            get
            {
                if (ViewState["GalroZaSmallFileWidth"] != null)
                {
                    return (string)ViewState["GalroZaSmallFileWidth"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaSmallFileWidth"] = value;
            }
        }

        /// <summary>
        /// Thumbnail height in pixels, 100 when empty; used for the preview box and the saved
        /// thumbnail size.
        /// </summary>
        public string GalroZaSmallFileHeight
        {
            get
            {
                if (ViewState["GalroZaSmallFileHeight"] != null)
                {
                    return (string)ViewState["GalroZaSmallFileHeight"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaSmallFileHeight"] = value;
            }
        }

        /// <summary>
        /// Only the value "H" is checked; it decides whether the preview and button are nested
        /// inside the image div or placed after it.
        /// </summary>
        public string GalroZaOrientation
        {
            get
            {
                if (ViewState["GalroZaOrientation"] != null)
                {
                    return (string)ViewState["GalroZaOrientation"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaOrientation"] = value;
            }
        }





        /// <summary>
        /// Kept under the ViewState key "AcceptFileTypes" and returns "" when unset; no other code
        /// in this control reads it.
        /// </summary>
        public string GalroZaAcceptFileTypes
        {
            get
            {
                if (ViewState["AcceptFileTypes"] != null)
                {
                    return (string)ViewState["AcceptFileTypes"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["AcceptFileTypes"] = value;
            }
        }

        /// <summary>
        /// Shares its state with GalroZaReadOnly through Enabled, so setting either one changes
        /// both.
        /// </summary>
        public bool GalroZaIsSaved
        {
            set
            {
                Enabled = !value;
            }
            get
            {
                return !Enabled;
            }
        }


        /// <summary>
        /// Alias for Width; Render uses its numeric Value as a pixel count whatever the unit type.
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return Width; }
            set { Width = value; }
        }

       
        /// <summary>
        /// Resets the name and then fills it from the record for fieldID; without a record, or with
        /// no ID, the name stays "".
        /// </summary>
        private void doLoad()
        {
            fieldDesc = "";
            if (fieldID != null && fieldID != "")
            {
                // Only F_FileName is read from this record, and the reference is dropped right
                // after.
                Data.dtSYFiles l_item = Data.dtSYFiles.DB_GetByID2WithoutData(fieldID);
                if (l_item != null)
                {
                    fieldDesc = l_item.F_FileName;
                }
                l_item = null;
            }
        }

        /// <summary>
        /// Caption of the popup toggle button; the value "..." also turns off the extra padding in
        /// Render.
        /// </summary>
        public string GalroZaFileBtnText
        {
            get
            {
                if (ViewState["GalroZaFileBtnText"] != null)
                {
                    return (string)ViewState["GalroZaFileBtnText"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaFileBtnText"] = value;
            }
        }

        /// <summary>
        /// Text shown in the link and in an alert when no file is selected.
        /// </summary>
        public string GalroZaFileTextFailureFile
        {
            get
            {
                if (ViewState["GalroZaFileTextFailureFile"] != null)
                {
                    return (string)ViewState["GalroZaFileTextFailureFile"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["GalroZaFileTextFailureFile"] = value;
            }
        }

       

        /// <summary>
        /// Button width in pixels, default 16; Render subtracts it from the control width to size
        /// the popup and the name box.
        /// </summary>
        public int GalroZaFileBtnWidth
        {
            get
            {
                int l_size = 16;
                if (ViewState["GalroZaFileBtnWidth"] == null)
                {
                    l_size = 16;
                }
                else
                {
                    // The setter stores an int, so ToString then parse round-trips it; anything
                    // that fails to parse falls back to 16.
                    String l_value = ViewState["GalroZaFileBtnWidth"].ToString();
                    if (l_value != null)
                    {
                        try
                        {
                            l_size = int.Parse(l_value);
                        }
                        catch
                        {
                            l_size = 16;
                        }
                    }
                }
                return l_size;
            }
            set
            {
                ViewState["GalroZaFileBtnWidth"] = value;
            }
        }


        /// <summary>
        /// Writes the image preview first, then a table with the hidden ID field, the file-name
        /// link and the popup button inside a bordered div.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Outputs nothing unless the current file is an image with known dimensions.
            GenPreview(writer, fieldID);

            // Outer box is two pixels wider than GalroZaWidth to leave room for the 1px border;
            // width 200 gives "width:202px" and, with Height empty, "height:16px".
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "clear:both;overflow:hidden;border: solid 1px " + StyleSchema.BorderColorLight + ";width:" + (GalroZaWidth.Value + 2).ToString() + "px;height:" + GalroZaHeight.ToString() + ";");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (this.GalroZaClassName != "")
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, GalroZaClassName);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "Crop");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);


            // Popup container starts hidden and absolutely positioned, with width control minus
            // button; 200 and 16 give 184px.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;display:none;position:absolute;border: solid 1px " + StyleSchema.BorderColorLight + ";height:30px;width:" + (GalroZaWidth.Value - GalroZaFileBtnWidth) + "px;");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_d");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
         
            // The iframe has no src here; the toggle button's script sets it each time the popup
            // is opened.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_i");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "overflow:hidden;border:none;width:" + (GalroZaWidth.Value - GalroZaFileBtnWidth).ToString() + "px;height:30px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
            writer.RenderEndTag();

            writer.RenderEndTag();


            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);




            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Carries the selected ID back to the server; OnInit reads it by the same "_h" ID, and
            // client scripts read its current value when they build URLs.
            HtmlInputHidden oField = new HtmlInputHidden();
            oField.Value = fieldID;
            oField.EnableViewState = true;
            oField.ID = ClientID + "_h";
            // Turns the client ID into the postback target by replacing each underscore with '$',
            // so "ctl00_f1" becomes "ctl00$f1".
            oField.Attributes.Add("Onclick", "__doPostBack('" + ClientID.Replace("_", "$") + "', '');");
            oField.RenderControl(writer);
            writer.RenderEndTag();


            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Both style branches differ only in box height: 18px for VisionNavy and 14px
            // otherwise. Width is control width minus (button width - 3), so 200 and 16 give
            // 187px.
            if (this.StyleSchema.StyleSchema.ToString() == GalroZaStyleSchema.VisionNavy.ToString())
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;white-space:nowrap; overflow:hidden; height:18px; width:" + (GalroZaWidth.Value - (GalroZaFileBtnWidth - 3)).ToString() + "px;");

            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;white-space:nowrap; overflow:hidden; height:14px; width:" + (GalroZaWidth.Value - (GalroZaFileBtnWidth - 3)).ToString() + "px;");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            string l_Desc = "";
            // With a file, the link opens the view page in a new window and reads the ID from the
            // hidden field when clicked, so an ID placed there by the popup is used without a
            // postback.
            if (fieldID != null && fieldID != "")
            {
                l_Desc = fieldDesc;
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:window.open('" + GetFilePage + "&P=" + GalroZaFilePath + "&ID=' + document.getElementById('" + oField.UniqueID + "').value, '','top=300 left=300 width=1070 height=630,scrollbars=yes,menubar=no,resizable=yes');");
            }
            else
            {
                // Without a file, the failure text is both the link caption and the alert message.
                l_Desc = GalroZaFileTextFailureFile;
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "javascript:alert('" + l_Desc + "');");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0);");
            // The "_l" ID lets the popup script find this link; its ID is sent as the L parameter.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_l");
            writer.AddAttribute(HtmlTextWriterAttribute.Title, l_Desc);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            // The caption is HTML-encoded, and a null name becomes an empty string.
            writer.WriteEncodedText(l_Desc ?? "");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            
            // Popup toggle button, rendered directly into the output rather than added to the
            // control tree.
            GalroZaButtonHTML l_btn = new GalroZaButtonHTML();
            l_btn.GalroZaText = GalroZaFileBtnText;
            // CSS class is "btn", plus a space and GalroZaClassName when that is set, for example
            // "btn wide".
            l_btn.CssClass = "btn" + (GalroZaClassName == "" ? "" : " " + GalroZaClassName);
            // Toggles the "_d" div. When opening, it loads PopupPage with P = file path, ID =
            // current hidden value, H = hidden field name, L = link ID and W = popup width, so
            // each opening reflects the current selection.
            l_btn.GalroZaOnClick = "javascript:var d=document.getElementById('" + this.ClientID + "_d'); if(d.style.display=='none'){d.style.display='block';document.getElementById('" + this.ClientID + "_i').src='" + PopupPage + "&P=" + GalroZaFilePath + "&ID=' + document.getElementById('" + oField.UniqueID + "').value +'&H=" + oField.UniqueID + "&L=" + this.ClientID + "_l&W=" + (GalroZaWidth.Value - GalroZaFileBtnWidth) + "';}else {d.style.display='none';}";
            l_btn.Enabled = !GalroZaReadOnly;
            l_btn.Width = GalroZaFileBtnWidth;
            l_btn.Style.Add(HtmlTextWriterStyle.Top, "-1");
            l_btn.GalroZaGridMultiselectActive = GalroZaGridMultiselectActive;
            // Extra padding is applied to any caption except the default-looking "...".
            if (GalroZaFileBtnText != "...")
            {
                l_btn.GalroZaStyle = "padding:4px; padding-top:0px;";
            }
            // The type value "INPUT" is passed on to GalroZaButtonHTML unchanged.
            l_btn.GalroZaType = "INPUT";
            l_btn.RenderControl(writer);
            writer.RenderEndTag();


            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        #region IARxControl Members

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
        /// Maps straight to the base Visible, so hiding the control suppresses all of its
        /// rendering.
        /// </summary>
        public bool GalroZaVisible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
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
        /// An unset Height falls back to 16 pixels, so the outer div's height style is always
        /// filled.
        /// </summary>
        public Unit GalroZaHeight {
            get
            {
                if (Height == Unit.Empty)
                {
                    return new Unit(16);
                }
                return Height;
            }
            set {
                Height = value;
            }
        }

        public event EventHandler BindParams;

        public void onBindParams()
        {
            throw new NotImplementedException();
        }

        public System.Data.SqlClient.SqlParameter[] GalroZaBindedParams
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        #endregion


        #region IARxControl Members


        public bool GalroZaACEnable
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string GalroZaACServicePath
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string GalroZaACServiceMethod
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int GalroZaACMinPrefixLength
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string GalroZaACContextKey
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int GalroZaACCompletionSetCount
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string GalroZaFormat
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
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

        /// <summary>
        /// Stored in ViewState and returns "" when unset; no other code in this control reads it.
        /// </summary>
        public string GalroZaWaterText
        {
            get 
            {
                if (ViewState["GalroZaWaterText"] != null)
                {
                    return (string)ViewState["GalroZaWaterText"];
                }
                else
                {
                    return "";
                }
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

        

        /// <summary>
        /// Optional extra CSS class; "" means none, and it is appended to the outer div and to both
        /// buttons.
        /// </summary>
        public string GalroZaClassName
        {
            get 
            {
                if (ViewState["GalroZaClassName"] != null)
                {
                    return (string)ViewState["GalroZaClassName"];
                }
                else
                {
                    return "";
                }
            }
            set 
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        /// <summary>
        /// Tri-state flag copied onto both buttons; null when never set, because the cast of a
        /// missing ViewState entry gives null.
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

        #endregion

        /// <summary>
        /// Renders the crop UI only for image records with positive stored dimensions; it loads the
        /// full record, including its image data, each time it renders.
        /// </summary>
        private void GenPreview(HtmlTextWriter writer, string FileID)
        {
            try
            {
                // The ID check comes first, so no database lookup is made when no file is
                // selected.
                if (FileID != string.Empty && FileID != null)
                {
                    Data.dtSYFiles l_file = Data.dtSYFiles.DB_GetByID2(FileID);
                    if (l_file != null && l_file.F_FileContentType.StartsWith("image") && l_file.F_ImgWidth > 0 && l_file.F_ImgHeight > 0)
                    {
                        // Large display width is GalroZaBigFileWidth when set, otherwise the
                        // stored width; it must parse as a number.
                        string l_bigW = !String.IsNullOrEmpty(GalroZaBigFileWidth) ? GalroZaBigFileWidth : l_file.F_ImgWidth.ToString();
                        // Height keeps the aspect ratio: big width "600" on a 1200x800 image gives
                        // 600/1200*800 = 400.
                        string l_bigH = Convert.ToInt32(Convert.ToDouble(l_bigW) / l_file.F_ImgWidth * l_file.F_ImgHeight).ToString();
                        // The thumbnail size defaults to 100x100 when width or height is unset.
                        string l_smallW = !String.IsNullOrEmpty(GalroZaSmallFileWidth) ? GalroZaSmallFileWidth : "100";
                        string l_smallH = !String.IsNullOrEmpty(GalroZaSmallFileHeight) ? GalroZaSmallFileHeight : "100";

                        // A stored image already exactly at thumbnail size gets a plain img with
                        // no cropper; CropPicture leaves such images unchanged, so a record that
                        // has been cropped shows only this branch.
                        if (Convert.ToInt32(l_smallW) == l_file.F_ImgWidth && Convert.ToInt32(l_smallH) == l_file.F_ImgHeight)
                        {
                            // The current time in the URL makes it different on every render, so
                            // the browser fetches the image again instead of reusing a cached copy
                            // after a crop.
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, String.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, l_file.F_ImgWidth.ToString());
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, l_file.F_ImgHeight.ToString());
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_NoCrop_img");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                        }
                        else
                        {
                            //Image Cropper
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Crop");
                            // The div and the image both get the big dimensions, so the selection
                            // coordinates posted back are in these display pixels.
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, l_bigW);
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, l_bigH);
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left;");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, String.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, l_bigW);
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, l_bigH);
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_img");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                            // Unless the orientation is "H", the crop div is closed here, and the
                            // preview and button follow it as siblings.
                            if (GalroZaOrientation != "H")
                            {
                                writer.RenderEndTag();
                            }

                            //Preview
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, String.Format("width:{0}px;height:{1}px;overflow:hidden;margin-left:5px;margin-top:5px;float:left;", l_smallW, l_smallH));
                            // The preview box has the thumbnail size with overflow hidden; the
                            // image inside it has no size set.
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Crop_preview");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, String.Format("/GetFile.aspx?O=S&ID={0}&dt={1}", fieldID, DateTime.Now));
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Crop_preview_img");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();
                            writer.RenderEndTag();

                            //Button
                            GalroZaButton l_btn = new GalroZaButton()
                            {
                                ID = ClientID + "_Crop_btn",
                                Text = "Kadruj"
                            };

                            // Crop button with the same CSS class rule as the popup button; its ID
                            // ends in "_Crop_btn".
                            l_btn.CssClass = "btn" + (GalroZaClassName == "" ? "" : " " + GalroZaClassName);
                            // With a null argument the rendered postback sends an empty event
                            // argument, which RaisePostBackEvent handles as a plain Click with no
                            // crop.
                            l_btn.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(this, null));
                            l_btn.Enabled = !GalroZaReadOnly;
                            l_btn.Width = 100;
                            l_btn.GalroZaGridMultiselectActive = GalroZaGridMultiselectActive;
                            l_btn.RenderControl(writer);
                            // For the "H" orientation the crop div, still open since the image, is
                            // closed here, after the preview and button.
                            if (GalroZaOrientation == "H")
                            {
                                writer.RenderEndTag();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        #region IPostBackEventHandler Members

        /// <summary>
        /// Raised after every postback to this control, whether or not a crop was done.
        /// </summary>
        public event System.EventHandler Click;

        /// <summary>
        /// An empty argument only raises Click; any other argument is cropped first and Click is
        /// raised afterwards.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument))
            {
                this.OnClick(EventArgs.Empty);
            }
            else
            {
                // Expected form is six '$'-separated integers, for example
                // "10$20$110$120$100$100". Fewer parts cause an index error, and non-numeric parts
                // cause a format error.
                string[] args = eventArgument.Split('$');
                // The parts map in order to startX, startY, endX, endY, width and height.
                this.CropPicture(Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), Convert.ToInt32(args[2]), Convert.ToInt32(args[3]), Convert.ToInt32(args[4]), Convert.ToInt32(args[5]));
                this.OnClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks for subscribers before invoking, so a postback with no handlers does nothing
        /// further.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Coordinates are in displayed big-image pixels and are scaled back to stored pixels. The
        /// big crop goes into a linked record, and the original record is overwritten with the
        /// thumbnail.
        /// </summary>
        public void CropPicture(int startX, int startY, int endX, int endY, int width, int height)
        {
            // Loads the record by pid, the ID posted in the hidden field, rather than by fieldID;
            // a missing record does nothing.
            Data.dtSYFiles l_origFile = Data.dtSYFiles.DB_GetByID2(pid);

            if (l_origFile != null)
            {
                // Must use the same big width GalroZaBigFileWidth that GenPreview displayed,
                // otherwise the ratio would not match the posted coordinates.
                int l_newBigW = !String.IsNullOrEmpty(GalroZaBigFileWidth) ? Convert.ToInt32(GalroZaBigFileWidth) : l_origFile.F_ImgWidth;
                int l_newSmallW = !String.IsNullOrEmpty(GalroZaSmallFileWidth) ? Convert.ToInt32(GalroZaSmallFileWidth) : 100;
                int l_newSmallH = !String.IsNullOrEmpty(GalroZaSmallFileHeight) ? Convert.ToInt32(GalroZaSmallFileHeight) : 100;

                // Returns when the stored image already has thumbnail dimensions, matching the
                // GenPreview branch that shows no cropper.
                if (l_newSmallH == l_origFile.F_ImgHeight && l_newSmallW == l_origFile.F_ImgWidth)
                {
                    return;
                }
                // Stored-to-display ratio; 1200 stored and 600 displayed give 2.0, so startX 50
                // and width 100 map to source x 100, width 200.
                double l_ratio = Convert.ToDouble(l_origFile.F_ImgWidth) / l_newBigW;

                Data.dtSYFiles l_bigFile;
                //Ukoliko slika ne postoji napravi novi zapis
                if (String.IsNullOrEmpty(l_origFile.F_FileBigID))
                {
                    l_bigFile = new Data.dtSYFiles();
                    // New record ID is an uppercase GUID string, which later goes into the
                    // original's F_FileBigID.
                    l_bigFile.F_FileID2 = Guid.NewGuid().ToString().ToUpper();
                    l_bigFile.F_TableName = l_origFile.F_TableName;
                    l_bigFile.F_Alt = l_origFile.F_Alt;
                    l_bigFile.F_CreateDate = DateTime.Now;
                    l_bigFile.F_FileContentType = l_origFile.F_FileContentType;
                    l_bigFile.F_FileName = l_origFile.F_FileName;
                    // The new record points back to the original through F_FileSmallID, and the
                    // original points forward at the end through F_FileBigID.
                    l_bigFile.F_FileSmallID = l_origFile.F_FileID2;
                    l_bigFile.F_ID = l_origFile.F_ID;
                    l_bigFile.F_FileID = 0;
                }
                else //U suprotnom preuzmi zapis sa baze
                {
                    // An existing linked record is loaded and overwritten in place.
                    l_bigFile = Data.dtSYFiles.DB_GetByID2(l_origFile.F_FileBigID);
                }

                // Decodes the original bytes; this pass runs before the thumbnail pass overwrites
                // F_img, so both passes read the untouched source image.
                using (System.Drawing.Image l_img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(l_origFile.F_img)))
                {
                    // Large output keeps the selection at stored resolution: 100x80 selected at
                    // ratio 2.0 gives a 200x160 bitmap; Convert.ToInt32 rounds halves to even.
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Convert.ToInt32(l_ratio * width), Convert.ToInt32(l_ratio * height)))
                    {
                        using (System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            System.Drawing.Rectangle l_destRectangle = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                            // Source rectangle is the selection scaled by the ratio; the same
                            // rectangle is used again for the thumbnail.
                            System.Drawing.Rectangle l_srcRectangle = new System.Drawing.Rectangle(Convert.ToInt32(l_ratio * startX), Convert.ToInt32(l_ratio * startY), Convert.ToInt32(l_ratio * width), Convert.ToInt32(l_ratio * height));

                            graphic.DrawImage(l_img, l_destRectangle, l_srcRectangle, System.Drawing.GraphicsUnit.Pixel);
                            System.IO.MemoryStream l_memoryStream = new System.IO.MemoryStream();
                            // The crop is always re-encoded as JPEG whatever the original type,
                            // while F_FileContentType is copied from the original unchanged.
                            bitmap.Save(l_memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                            byte[] l_array = l_memoryStream.ToArray();
                            l_bigFile.F_img = l_array;
                            l_bigFile.F_ImgHeight = bitmap.Height;
                            l_bigFile.F_ImgWidth = bitmap.Width;
                            l_bigFile.F_FileSize = l_array.Length;
                            // Saves the big record before the original is changed, so the
                            // original's link never points to an unsaved ID.
                            l_bigFile.DB_Update2();
                        }
                    }
                }

                using (System.Drawing.Image l_img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(l_origFile.F_img)))
                {
                    // Thumbnail bitmap has a fixed size, and the same source rectangle is
                    // stretched into it whatever the selection's aspect ratio.
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(l_newSmallW, l_newSmallH))
                    {
                        using (System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            System.Drawing.Rectangle l_destRectangle = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                            System.Drawing.Rectangle l_srcRectangle = new System.Drawing.Rectangle(Convert.ToInt32(l_ratio * startX), Convert.ToInt32(l_ratio * startY), Convert.ToInt32(l_ratio * width), Convert.ToInt32(l_ratio * height));

                            graphic.DrawImage(l_img, l_destRectangle, l_srcRectangle, System.Drawing.GraphicsUnit.Pixel);
                            System.IO.MemoryStream l_memoryStream = new System.IO.MemoryStream();
                            bitmap.Save(l_memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                            byte[] l_array = l_memoryStream.ToArray();
                            // The original record's bytes are replaced here; after this the
                            // uncropped image exists only as the big cropped copy.
                            l_origFile.F_img = l_array;
                            // Stored dimensions become exactly the thumbnail size, which makes
                            // later renders and crops take their no-crop paths.
                            l_origFile.F_ImgHeight = l_newSmallH;
                            l_origFile.F_ImgWidth = l_newSmallW;
                            l_origFile.F_FileSize = l_array.Length;
                            // Links the original to the big copy, so a later crop reuses that
                            // record through the F_FileBigID branch.
                            l_origFile.F_FileBigID = l_bigFile.F_FileID2;
                            l_origFile.DB_Update2();
                        }
                    }
                }
            }
        }
    }
}
