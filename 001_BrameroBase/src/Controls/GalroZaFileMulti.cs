/*
 * Renders a multi-file upload widget as nested divs: an upload button with a title area, a
 * container holding an empty iframe, a numbered list of download links built from the values list,
 * and a toggle button whose inline jQuery shows or hides the iframe container. On postback OnInit
 * reads two hidden form fields into fieldID and fieldDesc. Setting GalroZaValue normalises the ID
 * and looks up the file name through doLoad. Most settings live in ViewState and survive
 * postbacks, but values does not, so ItemAdd must fill it on every request before Render runs. A
 * postback aimed at the control raises Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// The control holds one file ID with its name in fieldID and fieldDesc, and separately lists
    /// any number of files from values; no member of this class connects the two.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaFileMulti runat=server></{0}:GalroZaFileMulti>")]
    public class GalroZaFileMulti : WebControl, Bramero.Base.Controls.Support.IARxControl, Support.IARxKOBindableControl, IPostBackEventHandler
    {
        /// <summary>
        /// Replaced in OnInit by the style returned from Support.getGalroZaStyle, so the instance
        /// created here only lasts until Init.
        /// </summary>
        public Controls.Support.GalroZaStyle StyleSchema = new Bramero.Base.Controls.Support.GalroZaStyle();
        /// <summary>
        /// Raw value of the posted hidden ID field; it is copied into fieldID only when the field
        /// was posted, so a postback without it leaves fieldID as it was.
        /// </summary>
        private string pid;

        /// <summary>
        /// Current file ID as text, or null for no file; it is filled from the post in OnInit or
        /// through the GalroZaValue setter.
        /// </summary>
        public string fieldID = null;
        /// <summary>
        /// Display name of the current file; doLoad sets it to an empty string first and then to
        /// the stored file name if a record is found.
        /// </summary>
        public string fieldDesc = null;

        protected override void OnInit(EventArgs e)
        {
            this.StyleSchema = Support.Support.getGalroZaStyle(this);


            // The hidden fields named ClientID plus _h (the ID) and ClientID plus _l (the name)
            // are read only on postback; on a first request both fields keep their initial null.
            if (Page.IsPostBack)
            {
                pid = Page.Request.Form[this.ClientID + "_h"];
                if (pid != null)
                    fieldID = pid;

                // Unlike the ID, the name is assigned without a null check, so a post lacking the
                // _l field sets fieldDesc to null.
                fieldDesc = Page.Request.Form[this.ClientID + "_l"];
            }

            // base.OnInit raises the Init event, so handlers attached to Init already see the
            // posted values.
            base.OnInit(e);
        }

        /// <summary>
        /// Text control
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                return fieldID;
            }
            set
            {
                // null and DBNull both clear the ID; any other object is stored through ToString,
                // so an int 42 becomes "42".
                if (value != null && value != DBNull.Value)
                    fieldID = value.ToString();
                else
                    fieldID = null;

                // The text "0" also means no file, so a value of 0 ends up as null after the
                // ToString above.
                if (fieldID == "0") fieldID = null;

                // Every set runs doLoad, which queries the file record again even if the ID did
                // not change; with a null ID no query is made and the name becomes empty.
                doLoad();
            }
        }

        //<summary>
        //ActionType
        ///</summary>
        public string GalroZaType
        {
            get
            {
                // Like the other string properties here, the getter turns an unset ViewState entry
                // into an empty string, so callers never receive null.
                String _GalroZaType = (String)ViewState["GalroZaType"];
                return (_GalroZaType == null) ? "" : _GalroZaType;
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }


        public bool GalroZaReadOnly
        {
            get
            {
                // Read-only is stored only as the negation of Enabled, with no ViewState entry of
                // its own; Render disables both buttons from it.
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        public string PopupPage
        {
            get
            {
                String _PopupPage = (String)ViewState["PopupPage"];
                return (_PopupPage == null) ? "" : _PopupPage;
            }
            set
            {
                ViewState["PopupPage"] = value;
            }
        }

        public string GetFilePage
        {
            get
            {
                String _GetFilePage = (String)ViewState["GetFilePage"];
                return (_GetFilePage == null) ? "" : _GetFilePage;
            }
            set
            {
                ViewState["GetFilePage"] = value;
            }
        }

        public string GalroZaFilePath
        {
            get
            {
                String _GalroZaFilePath = (String)ViewState["FilePath"];
                return (_GalroZaFilePath == null) ? "" : _GalroZaFilePath;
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
                String _GalroZaTMPFilePath = (String)ViewState["GalroZaTMPFilePath"];
                return (_GalroZaTMPFilePath == null) ? "" : _GalroZaTMPFilePath;
            }
            set
            {
                ViewState["GalroZaTMPFilePath"] = value;
            }
        }

        /// <summary>
        /// Shares its backing state with GalroZaReadOnly, so setting either one changes both.
        /// </summary>
        public Boolean GalroZaIsSaved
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
        /// Pole szerokość w pixel'ach, tak aby w kontrolkach reszcie można było się do tego odwoływać
        /// </summary>
        public Unit GalroZaWidth
        {
            // Render reads Width.Value as a pixel count and adds 2 for the outer div, so a width
            // given in another unit is still written with px.
            get { return this.Width; }
            set { this.Width = value; }
        }
        public string GalroZaFileBtnText
        {
            get
            {
                string tmp = (string)ViewState["GalroZaFileBtnText"];
                if (tmp != null)
                    return tmp;
                return "";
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
                string tmp = (string)ViewState["GalroZaFileTextFailureFile"];
                if (tmp != null)
                    return tmp;
                return "";
            }
            set
            {
                ViewState["GalroZaFileTextFailureFile"] = value;

            }
        }

        /// <summary>
        /// Falls back to 18 when no entry is stored or when the stored value does not parse as an
        /// int; a stored 30 returns 30, while unparsable text returns 18.
        /// </summary>
        public int GalroZaFileBtnWidth
        {
            get
            {
                int w = 18;
                if (ViewState["GalroZaFileBtnWidth"] == null)
                    w = 18;
                else
                {
                    try
                    {
                        // The stored object is turned into text and parsed back, so any type whose
                        // ToString gives digits is accepted.
                        w = int.Parse(ViewState["GalroZaFileBtnWidth"].ToString());
                    }
                    catch
                    {
                        w = 18;
                    }
                }
                return w;
            }
            set
            {
                ViewState["GalroZaFileBtnWidth"] = value;
            }
        }


        /// <summary>
        /// Resets fieldDesc to an empty string before the lookup, so an empty or unknown ID never
        /// leaves the previous file name in place.
        /// </summary>
        private void doLoad()
        {            
            fieldDesc = "";
            if (fieldID != null && fieldID != "")
            {
                // Looks up the file record by the ID and copies its F_FileName; when no record
                // comes back the name stays empty.
                Data.dtSYFiles file = Data.dtSYFiles.DB_GetByID2WithoutData(fieldID);
                if (file != null)
                    fieldDesc = file.F_FileName;

                file = null;
            }
        }

        /// <summary>
        /// Files to list as download links; the list is not kept in ViewState, so after a postback
        /// it starts empty until ItemAdd is called again, and Render shows the entries in insertion
        /// order.
        /// </summary>
        public List<GalroZaFileMultiValue> values = new List<GalroZaFileMultiValue>();
        /// <summary>
        /// Builds the inline style of the upload button container from the read-only and required
        /// flags, followed by the GalroZaStyle text.
        /// </summary>
        private string getStyle()
        {
            System.Text.StringBuilder bld = new System.Text.StringBuilder();
            // Read-only colouring wins over required colouring, and GalroZaStyle is appended last, so
            // its rules can override the background.
            if (GalroZaReadOnly)
            {
                bld.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else if(GalroZaRequire)
            {
                bld.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }

            bld.Append(GalroZaStyle);
            return bld.ToString();
        }


        /// <summary>
        /// Writes the markup with RenderBeginTag and RenderEndTag pairs: _main1 and _main wrap a
        /// div with id ClientID, which holds the upload section, the _b and _d iframe container and
        /// the optional download list; the _tab section follows after the ClientID div closes, and
        /// the last two RenderEndTag calls close _main and _main1, so any added element must keep
        /// this count balanced.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {            
            // The outer div is two pixels wider than GalroZaWidth, for example a 200px width renders
            // as 202px.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:" + (this.GalroZaWidth.Value + 2).ToString() + "px;");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_main1");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dConMain1");
            // An extra class attribute is added only when GalroZaClassName is not empty.
            if (!string.IsNullOrEmpty(this.GalroZaClassName))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, this.GalroZaClassName);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //1

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_main");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dConMain");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            // This div takes the bare ClientID; the toggle script scrolls it back to the top.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dCon2");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //3             

            // Tworzę contener dla przycisku "wyślij"
            
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            // GalroZaClassName is appended to the fixed class, separated by a space, only when it
            // is not empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dBtnUploadFile" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //4
            

            // The upload button gets id ClientID_bu, which the toggle script hides, and it is
            // disabled whenever the control is read-only.
            new GalroZaButtonHTML { ID = this.ClientID + "_bu", GalroZaText = "Wyślij", GalroZaClassName = "btn btn-bramero btn-primary FIM_btnUploadFile", Enabled = !GalroZaReadOnly, GalroZaGridMultiselectActive = this.GalroZaGridMultiselectActive }.RenderControl(writer);
            // Tworzę contener dla napisu
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_title");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dTitle");
            // Empty div with id ClientID_title that the toggle script shows when the iframe
            // container is hidden and hides when it is shown.
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            // Closes the upload section; the title div is nested inside it.
            writer.RenderEndTag();

            // Opakowuję w contener obie części: kontrolkę file_mulit oraz jego kontener

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_b");
            // _b wraps _d, and _d is the element whose display value the toggle script checks and
            // switches.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer1");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); // 4
            // Dodanie div jako container
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_d");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer2");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);//10

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_i");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dfileUploadContainer_i");
            // The iframe with id ClientID_i is written without a src attribute.
            writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
            writer.RenderEndTag();

            writer.RenderEndTag();// end - 10

            writer.RenderEndTag();// end - 4


            // The download list is written only when at least one value was added.
            if (values.Count > 0)
            {

                writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dFileDownload");
                writer.RenderBeginTag(HtmlTextWriterTag.Div); //10
                for (int f = 0; f < values.Count; f++)
                {
                    string name = values[f].name;
                    // Only "&ID=" is appended, so GetFilePage must already hold a query string:
                    // with GetFilePage "get.aspx?t=1" and fileID 5 the link is
                    // "/get.aspx?t=1&ID=5".
                    string href = "/" + this.GetFilePage + "&ID=" + values[f].fileID;
                    string end = "";
                    try
                    {
                        // fileSize is text parsed as a decimal in the current culture; an empty or
                        // null size adds no suffix.
                        if (!string.IsNullOrEmpty(values[f].fileSize))
                        {
                            decimal size = decimal.Parse(values[f].fileSize);
                            // Sizes below 1024 show raw bytes, sizes from 1024 up to 1024000 are
                            // divided by 1024 as KB, and larger ones by 1024000 as MB: 500 stays
                            // 500, 2048 gives 2.00 KB, 1024000 gives 1000.00 KB and 2048000 gives
                            // 2.00 MB.
                            if (size < 1024)
                                end = "&nbsp;[" + size.ToString() + "&nbsp;bajtów]";
                            else
                                if (size >= 1024 && size <= 1024000)
                                {
                                    size = size / 1024;
                                    end = "&nbsp;[" + size.ToString("0.00") + "&nbsp;KB]";
                                }
                                else
                                {
                                    size = size / 1024000;
                                    end = "&nbsp;[" + size.ToString("0.00") + "&nbsp;MB]";
                                }
                        }
                    }
                    catch
                    {
                        // A size that fails to parse is swallowed, leaving the suffix empty while
                        // the link is still written.
                        ;
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-sm");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // Numbering starts at 1, although the link ids below use the zero-based index.
                    writer.Write((f+1).ToString() + @"). ");

                    // Link ids are ClientID_l plus the index, for example ClientID_l0, which is
                    // not the same name as the ClientID_l field read in OnInit.
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_l" + f.ToString());
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, name);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);

                    // The name is HTML-encoded as the link text.
                    writer.WriteEncodedText(name);

                    writer.RenderEndTag();

                    // end is written unencoded because it holds &nbsp; entities.
                    writer.Write(end);

                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }           

            // Closes the ClientID div, so the _tab section sits outside the element that the
            // toggle script scrolls.
            writer.RenderEndTag(); // end - 3
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_tab");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dTab");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); // 11
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "FIM_dBtnOpen");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); // 12
            GalroZaButtonHTML btnEdit = new GalroZaButtonHTML();
            btnEdit.GalroZaText = this.GalroZaFileBtnText;
            
               // The script needs jQuery on the page. When _d is hidden it shows _d, hides the
               // title and the upload button, sets the tab's margin-top to 0 and scrolls the
               // ClientID div to the top. Otherwise it hides _d, shows the title and scrolls to
               // the top. The upload button is hidden in both branches.
               btnEdit.GalroZaOnClick = "javascript: var f = $('#" + this.ClientID + @"').attr('id'), " +
                                                        @"d = $('#" + this.ClientID + @"_d').attr('id'), " +
                                                        @"t = $('#" + this.ClientID + @"_title').attr('id'), " +
                                                        @"bu = $('#" + this.ClientID + @"_bu').attr('id'), " +
                                                        @"ta = $('#" + this.ClientID + @"_tab').attr('id'); " +
                                                        @"if ($('#' + d).css('display') == 'none') {" +
                                                        @" $('#' + d).css('display', 'block');" +
                                                        @" $('#' + t).css('display', 'none');" +
                                                        @" $('#' + bu).css('display', 'none');" +
                                                        @" $('#' + ta).css('margin-top', '0px');" +
                                                        @" $('#' + f).animate({scrollTop: 0}, 100);" +
                                                        @"} else {" +
                                                        @" $('#' + d).css('display', 'none');" +
                                                        @" $('#' + t).css('display', 'block');" +

                                                        @" $('#' + bu).css('display', 'none');" +

                                                        @" $('#' + f).animate({scrollTop: 0}, 100);" +
                                                        @"}";

            btnEdit.Enabled = !GalroZaReadOnly;
            // The int width converts implicitly to a pixel Unit.
            btnEdit.Width = this.GalroZaFileBtnWidth;
            // A button text of exactly "..." gets the FIM_btnOpen class; any other text, including
            // the default empty text, gets inline padding instead.
            if (this.GalroZaFileBtnText != "...")
                btnEdit.GalroZaStyle = "padding:4px; padding-top:0px;";
            else
                btnEdit.GalroZaClassName = btnEdit.GalroZaClassName + (btnEdit.GalroZaClassName != "" ? " " : "") + "FIM_btnOpen";
            btnEdit.GalroZaType = "INPUT";
            btnEdit.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag(); // end - 11
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        ///<summary>
        ///Query to locate data in Database.
        ///</summary>    
        public string GalroZaCallbackQuery
        {
            get
            {
                // ViewState keys do not always match property names, as with CallbackQuery here;
                // renaming a key makes values in posted view state unreadable under the new name.
                String _GalroZaCallbackQuery = (String)ViewState["CallbackQuery"];
                return (_GalroZaCallbackQuery == null) ? "" : _GalroZaCallbackQuery;
            }
            set
            {
                ViewState["CallbackQuery"] = value;
            }
        }

        ///<summary>
        ///Message to display from Database.
        ///</summary>    
        public string GalroZaCallbackMessage
        {
            get
            {
                String _GalroZaCallbackMessage = (String)ViewState["CallbackMessage"];
                return (_GalroZaCallbackMessage == null) ? "" : _GalroZaCallbackMessage;
            }
            set
            {
                ViewState["CallbackMessage"] = value;
            }
        }
                        
        public Color GalroZaBGColorRequire
        {
            get
            {
                // Returns Color.Empty when unset; getStyle passes these colours through
                // ColorTranslator.ToHtml.
                object obj = ViewState["BGColorRequire"];
                return (obj == null ? Color.Empty : (Color)obj);
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        public Color GalroZaBGColorReadonly
        {
            get
            {
                object obj = ViewState["BGColorReadonly"];
                return (obj == null ? Color.Empty : (Color)obj);
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        public bool GalroZaVisible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        public bool GalroZaRequire
        {
            // Defaults to false when unset; getStyle applies the required colour only when the
            // control is not read-only.
            get { object obj = ViewState["Require"]; return (obj == null ? false : (bool)obj); }
            set { ViewState["Require"] = value; }
        }

        public string GalroZaRequireMsg
        {
            get { string _GalroZaRequireMsg = (String)ViewState["RequireMsg"]; return (_GalroZaRequireMsg == null) ? "" : _GalroZaRequireMsg; }
            set { ViewState["RequireMsg"] = value; }
        }        
    
        
        public Bramero.Base.Controls.GalroZaControlTextAlign GalroZaAlign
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

        public Bramero.Base.Controls.GalroZaControlTextCase GalroZaFontCase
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
        
        ///<summary>
        ///Format walidacji</br>
        ///galroza_form_nip</br>
        ///galroza_form_pesel</br>
        ///galroza_form_email</br>
        ///galroza_form_float</br>
        ///</summary>
        public string GalroZaValidateReq
        {
            get { String _GalroZaValidateReq = (String)ViewState["ValidateReq"]; return (_GalroZaValidateReq == null) ? "" : _GalroZaValidateReq; }
            set { ViewState["ValidateReq"] = value; }
        }

        ///<summary>
        ///Wiadomość walidacji
        ///</summary>
        public string GalroZaValidateMsg
        {
            get { String _GalroZaValidateMsg = (String)ViewState["ValidateMsg"]; return (_GalroZaValidateMsg == null) ? "" : _GalroZaValidateMsg; }
            set { ViewState["ValidateMsg"] = value; }
        }

        ///<summary>
        ///Grupa walidacji
        ///</summary>
        public string GalroZaValidateGroup
        {
            get { String _GalroZaValidateGroup = (String)ViewState["ValidateGroup"]; return (_GalroZaValidateGroup == null) ? "" : _GalroZaValidateGroup; }
            set { ViewState["ValidateGroup"] = value; }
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
        /// Pole wysokość w pixel'ach, tak aby w kontrolkach reszcie można było się do tego odwoływać, używane przy kontrolce GRID
        /// </summary>
        public Unit GalroZaHeight
        {
            // An empty Height reads as 16 pixels through the implicit int-to-Unit conversion,
            // while the setter stores the value as given, so setting Unit.Empty still reads back
            // 16.
            get { if (this.Height == Unit.Empty) return 16; else return this.Height; }
            set { this.Height = value; }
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

        /// <summary>
        /// Appends without checking for duplicates; items must be added on each request before
        /// Render, since values is not persisted.
        /// </summary>
        public void ItemAdd(GalroZaFileMultiValue item)
        {
            values.Add(item);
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


        /// <summary>
        /// Format stringa kontrolki dane:
        /// YYYY -> rok w cyfrach
        /// MM -> miesiac w cyfrach
        /// DD -> dzien w cyfrach
        /// hh -> godzin aw cyfrach
        /// mm -> minuty w cyfrach
        /// ss -> sekundy w cyfrach
        /// </summary>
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

        /// <summary>
        /// Styl w css
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string tmp = (string)ViewState["GalroZaStyle"];
                if (tmp != null)
                    return tmp;
                return "";
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }

        public string GalroZaWaterText
        {
            get
            {
                string tmp = (string)ViewState["GalroZaWaterText"];
                if (tmp != null)
                    return tmp;
                return "";
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        /// <summary>
        /// nazwa kontrolki, dla której zostanie wygenerowany label
        /// </summary>
        public string GalroZaCaptionCtrlID
        {
            get { String _CaptionCtrlID = (String)ViewState["CaptionCtrlID"]; return (_CaptionCtrlID == null) ? "" : _CaptionCtrlID; }
            set { ViewState["CaptionCtrlID"] = value; }
        }


        public string GalroZaZoneID
        {
            // The zone ID is stored as given but returned in lower case, and an unset value reads
            // as an empty string.
            get { string tmp = (string)ViewState["ZoneID"]; if (tmp != null) return tmp.ToLower(); else return ""; }
            set { ViewState["ZoneID"] = value; }

        }

        /// <summary>
        /// Nazwa arxa dodatkowej klasy css
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                string tmp = (string)ViewState["GalroZaClassName"];
                if (tmp != null)
                    return tmp;
                return "";
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        /// <summary>
        /// Informacja, czy kontrolka jest na gridzie CLASSIC, dzięki temu nie jest interpretowana jako cała strona w modal boxach.
        /// </summary>
        public Nullable<bool> GalroZaGridMultiselectActive
        {
            // A missing entry casts to null, and Render hands that null on to the upload button.
            get { return (Nullable<bool>)ViewState["GridMultiselectActive"]; }
            set { ViewState["GridMultiselectActive"] = value; }
        }


        public event EventHandler Click;

        /// <summary>
        /// The argument is ignored; any postback routed to this control raises Click.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            OnClick(EventArgs.Empty);
        }
        protected virtual void OnClick(EventArgs e)
        {
            // Click is raised only when a handler is attached.
            if (Click != null)
                Click(this, e);
        }




    }
}
