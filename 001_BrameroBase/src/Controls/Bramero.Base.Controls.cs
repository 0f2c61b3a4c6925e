using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Data;
using System.Data.Sql;
using System.Security.Cryptography;
using System.Web.Security;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// GalroZaLabel is a label that, when GalroZaAssignControlID is set, writes a clickable help
    /// image in front of its text. The image's click calls the client function am with the first
    /// URL path segment, the assigned ID, the current value and the hash code of the style schema
    /// found for this label. With no assigned ID it renders as a plain label.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaLabel runat=server></{0}:GalroZaLabel>")]
    public class GalroZaLabel : System.Web.UI.WebControls.Label
    {
        /// <summary>
        /// Null and DBNull are stored as empty Text, and empty Text reads back as null. Any other
        /// value is kept only as its ToString, so a read returns a string and not the original
        /// type. Example: setting 42 stores "42", and reading gives back "42".
        /// </summary>
        public object GalroZaValue
        {
            set
            {
                Text = value == null || value == System.DBNull.Value ? "" : GetValue(value);
            }
            get
            {
                if (Text == "")
                {
                    return null;
                }
                else
                {
                    return GetValue(Text);
                }
            }
        }

        /// <summary>
        /// This throws on null, so callers check for null first, as the GalroZaValue setter does.
        /// </summary>
        public string GetValue(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// The value is kept in ViewState so it survives postbacks. It reads as an empty string
        /// when unset, and Render treats empty as "no help image".
        /// </summary>
        public string GalroZaAssignControlID
        {
            get
            {
                string s = (string)ViewState["GalroZaAssignControlID"];
                if (s != null)
                {
                    return s;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaAssignControlID"] = value;

            }
        }

        /// <summary>
        /// The help branch writes an img tag first and then the label tag. Attributes added to the
        /// writer wait for the next RenderBeginTag, which is why each AddAttribute group comes
        /// directly before the tag it belongs to.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {

            if (GalroZaAssignControlID != "")
            {
                Bramero.Base.Controls.Support.GalroZaStyle s = Support.Support.getGalroZaStyle(this);
                writer.AddAttribute("style", "display:inline; position:relative; z-index:1000;");
                writer.AddAttribute("src", "/Images/zhelp.png");
                // Segments[1] is the first path segment after the root. For /Orders/Edit.aspx this
                // is "Orders/".
                String strUrl = Page.Request.Url.Segments[1];
                // Each string argument is JavaScript-encoded before it goes inside single quotes,
                // so quotes in the value cannot end the literal early. The style is passed as the
                // decimal text of its hash code, not as its name.
                writer.AddAttribute("onclick", "javascript:am('" + HttpUtility.JavaScriptStringEncode(strUrl) + "','" + HttpUtility.JavaScriptStringEncode(GalroZaAssignControlID) + "','" + HttpUtility.JavaScriptStringEncode(GalroZaValue == null ? "" : GalroZaValue.ToString()) + "','" + s.StyleSchema.GetHashCode().ToString() + "');");
                writer.RenderBeginTag("img");
                writer.RenderEndTag();
                // This pending style lands on the label's own tag, which base.Render opens, and
                // pulls the text 5px to the left toward the icon.
                writer.AddAttribute("style", "display:inline; position:relative; left:-5px;");
                this.AddAttributesToRender(writer);
                base.Render(writer);
            }
            else
            {
                base.Render(writer);
            }

        }
    }

    /// <summary>
    /// GalroZaLookAndFeel holds the chosen style schema and writes the matching CSS and client
    /// script into the page. GalroZaMenu looks for this control among nearby controls and reuses
    /// its StyleShema instance.
    /// </summary>
    [ToolboxData("<{0}:GalroZaLookAndFeel runat=server />"), DefaultProperty("Text"), ToolboxBitmap(typeof(GalroZaLookAndFeel), "Resource.GalroZaLookAndFeel.bmp")]
    public class GalroZaLookAndFeel : Control
    {
        [Bindable(true),
        DefaultValue(""),
        Category("Appearance"),
        Localizable(true)
        ]
        public Bramero.Base.Controls.Support.GalroZaStyleSchema GalroZaStyle
        {
            // When nothing is stored in ViewState, the schema defaults to OfficeBlue.
            get
            {
                if (ViewState["LFS"] == null)
                {
                    return Support.GalroZaStyleSchema.OfficeBlue;
                }
                else
                {
                    return (Bramero.Base.Controls.Support.GalroZaStyleSchema)ViewState["LFS"];
                }
            }
            // The setter writes the value both to ViewState and to the shared StyleShema object,
            // so menus holding a reference to StyleShema see the change.
            set
            {
                ViewState["LFS"] = value;
                StyleShema.StyleSchema = value;
            }
        }

        /// <summary>
        /// This reads as false when unset. It is copied into StyleShema.miniStyle just before the
        /// CSS text is built.
        /// </summary>
        [Bindable(true),
        DefaultValue("false"),
        Category("Appearance"),
        Localizable(true)
        ]
        public bool MiniStyle
        {
            get
            {
                if (ViewState["MiniStyle"] == null)
                {
                    return false;
                }
                else
                {
                    return (bool)ViewState["MiniStyle"];
                }
            }
            set
            {
                ViewState["MiniStyle"] = value;
            }
        }

        Literal liStyle = new Literal();
        Literal liJScript = new Literal();

        /// <summary>
        /// This field is public so GalroZaMenu can take this exact instance by reference rather
        /// than build its own.
        /// </summary>
        public Support.GalroZaStyle StyleShema = new Support.GalroZaStyle();

        protected override void OnPreRender(EventArgs e)
        {
            // ConfigureStyle is deferred to PreRenderComplete, so the CSS reflects any property
            // changes made during other controls' PreRender. The literal is placed now while its
            // text is still empty and is filled in later.
            Page.PreRenderComplete += (s, a) => ConfigureStyle();
            // When the page has no server-side head, Page.Header is null and Add throws. The
            // literal is then added as this control's own child instead.
            try { Page.Header.Controls.Add(liStyle); }
            catch (Exception) { Controls.Add(liStyle); }
            base.OnPreRender(e);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }

        /// <summary>
        /// This builds a single style element from the schema's CSS text. Turning off view state
        /// keeps the generated CSS from being round-tripped. The script block is registered under
        /// the fixed key "lf", and ASP.NET ignores repeated registrations with the same type and
        /// key, so only one copy is emitted per page.
        /// </summary>
        private void ConfigureStyle()
        {
            liStyle.Text = "<style type=\"text/css\" >";
            StyleShema.miniStyle = MiniStyle;
            liStyle.Text += StyleShema.TextStyleToHTML;
            liStyle.Text += "</style>";
            liStyle.EnableViewState = false;
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "lf", StyleShema.getJScript(), true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }

    /// <summary>
    /// GalroZaMenu builds collapsible menu tables, one per menu group. The groups and their items
    /// come from dtSYMenus queries filtered by module, group, language, app code and department.
    /// The skin ID string, compared against GalroZaStyleSchema member names, chooses the markup and
    /// the client script.
    /// </summary>
    [ToolboxBitmap(typeof(GalroZaMenu), "Resource.GalroZaMenu.bmp"), DefaultProperty("Text"), ToolboxData("<{0}:GalroZaMenu runat=server />")]
    public class GalroZaMenu : WebControl, INamingContainer
    {
        Literal liStyle;
        Literal liJavaScript;
        protected override void OnInit(EventArgs e) { InitializeComponent(); base.OnInit(e); }
        private void InitializeComponent() { }

        [Bindable(true),
        DefaultValue(""),
        Category("Appearance"),
        Localizable(true)
        ]
        public string GalroZaModuleName
        {
            get
            {
                // This and the following ViewState-backed properties return an empty string when
                // unset. The empty string is then passed as-is to the dtSYMenus queries.
                String s = (String)ViewState["ModuleName"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["ModuleName"] = value;
            }
        }
        public string GalroZaGroupID
        {
            get
            {
                String s = (String)ViewState["GalroZaGroupID"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["GalroZaGroupID"] = value;
            }
        }
        public string GalroZaLangID
        {
            get
            {
                String s = (String)ViewState["GalroZaLangID"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["GalroZaLangID"] = value;
            }
        }
        public string GalroZaAppCode
        {
            get
            {
                String s = (String)ViewState["GalroZaAppCode"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["GalroZaAppCode"] = value;
            }
        }
        public string GalroZaDepID
        {
            get
            {
                String s = (String)ViewState["GalroZaDepID"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["GalroZaDepID"] = value;
            }
        }

        public string GalroZaSkinID
        {
            get
            {
                String s = (String)ViewState["GalroZaSkinID"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaSkinID"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance")
        ]
        public Unit GalroZaWidth
        {
            // The width defaults to 100% when nothing is stored in ViewState.
            get
            {
                if (ViewState["WD"] == null)
                {
                    return new Unit("100%");
                }
                else
                {
                    return (Unit)ViewState["WD"];
                }

            }
            set { ViewState["WD"] = value; }
        }

        /// <summary>
        /// When this is true, item clicks run the __checkConfirm and showWB scripts before
        /// navigating, instead of rendering plain anchor links.
        /// </summary>
        public bool GalroZaChangeTrack
        {
            get { object o = ViewState["ChangeTrack"]; return o == null ? false : (bool)o; }
            set { ViewState["ChangeTrack"] = value; }
        }

        #region GalroZaLookAndFeel props
        /// <summary>
        /// This field is replaced by a GalroZaLookAndFeel control's instance when one is found.
        /// Otherwise this default instance supplies both the CSS and the mouse-out colour.
        /// </summary>
        public Bramero.Base.Controls.Support.GalroZaStyle StyleSchema = new Support.GalroZaStyle();
        #endregion GalroZaLookAndFeel props

        protected override void CreateChildControls()
        {
            bool FoundReference = false;
            // Controls are matched by type name, ignoring case. The search looks at the siblings
            // first, then the parent's siblings, then the grandparent's siblings, and the first
            // match at the nearest level wins.
            foreach (Control ctrl in Parent.Controls)
            {
                string s = ctrl.GetType().Name.ToString();
                if (s.ToLower() == "GalroZaLookAndFeel".ToLower())
                {
                    StyleSchema = ((GalroZaLookAndFeel)ctrl).StyleShema;
                    FoundReference = true;
                    break;
                }
            }
            if (FoundReference == false && Parent.Parent != null)
            {
                foreach (Control ctrl in Parent.Parent.Controls)
                {
                    string s = ctrl.GetType().Name.ToString();
                    if (s.ToLower() == "GalroZaLookAndFeel".ToLower())
                    {
                        StyleSchema = ((GalroZaLookAndFeel)ctrl).StyleShema;
                        FoundReference = true;
                        break;
                    }
                }
            }
            if (FoundReference == false && Parent.Parent.Parent != null)
            {
                foreach (Control ctrl in Parent.Parent.Parent.Controls)
                {
                    string s = ctrl.GetType().Name.ToString();
                    if (s.ToLower() == "GalroZaLookAndFeel".ToLower())
                    {
                        StyleSchema = ((GalroZaLookAndFeel)ctrl).StyleShema;
                        FoundReference = true;
                        break;
                    }
                }
            }
            // The menu emits its own style block only when no shared look-and-feel control was
            // found. This avoids a second copy of the same CSS.
            if (FoundReference == false)
            {
                liStyle = new Literal();
                liStyle.EnableViewState = false;
                ConfigureStyle();
                this.Controls.Add(liStyle);
            }
            // A script literal is always added. Its functions are the ones named in the item
            // handlers, so menus must not be rendered without it.
            liJavaScript = new Literal();
            GenerateScripts();
            this.Controls.Add(liJavaScript);

            // Each group's items are fetched with a separate query keyed by the group's F_MenuKey.
            foreach (Bramero.Base.Data.dtSYMenus MG in Bramero.Base.Data.dtSYMenus.DB_GetVisibleGroupByModuleForUser(GalroZaModuleName, GalroZaGroupID, GalroZaLangID, GalroZaAppCode, GalroZaDepID))
            {
                Table tMenu = new Table();
                tMenu.CssClass = "GalroZaMenu";
                // The menu key is used as the outer table's server ID and also as the id attribute
                // of the inner item table. The header's click script refers to that id.
                tMenu.ID = MG.F_MenuKey;
                tMenu.Width = Width;
                // Every skin except VisionNavy gets a 1-pixel table border.
                if (GalroZaSkinID != Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionNavy.ToString())
                {
                    tMenu.BorderWidth = 1;
                }

                TableHeaderRow thrMenu = new TableHeaderRow();
                TableHeaderCell thcMenu = new TableHeaderCell();
                TableRow trMenu = new TableRow();
                TableCell tcMenu = new TableCell();

                Bramero.Base.Data.dtSYMenus[] MenuItems = Bramero.Base.Data.dtSYMenus.DB_GetVisibleItemsByGroupForUser(GalroZaModuleName, MG.F_MenuKey, GalroZaGroupID, GalroZaLangID, GalroZaAppCode, GalroZaDepID);
                // A group with no items gets only a header, with no toggle handler and an empty
                // body cell.
                if (MenuItems.Length > 0)
                {
                    Table tItem = new Table();
                    tItem.Attributes.Add("style", "display:block;");
                    tItem.Attributes.Add("id", MG.F_MenuKey);
                    tItem.ToolTip = MG.F_ToolTip;
                    // Clicking the header flips the item table between display:block and
                    // display:none. It reaches the table through the bare global name that
                    // browsers create for an element id. In VisionNavy the header also toggles its
                    // open class.
                    thcMenu.Attributes.Add("onclick", "javascript:if(" + MG.F_MenuKey + ".style.display=='block') " + MG.F_MenuKey + ".style.display='none'; else " + MG.F_MenuKey + ".style.display='block';" + (GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionNavy.ToString() ? " galrozaMenuHAddClass(this);" : ""));
                    thcMenu.Attributes.Add("id", "m_" + MG.F_MenuKey);
                    int cn = 0;
                    foreach (Bramero.Base.Data.dtSYMenus MI in MenuItems)
                    {
                        TableRow trItem = new TableRow();
                        TableCell tcItem = new TableCell();
                        cn++;
                        // The counter starts at 1, so the second, fourth and later even-numbered
                        // items get the alternating row class.
                        if (cn % 2 == 0)
                        {
                            tcItem.Attributes.Add("class", "BackgroundRowAlternating");
                        }
                        if (GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionNavy.ToString())
                        {
                            Label lVert = new Label();
                            lVert.Text = MI.F_MenuCaption;
                            lVert.CssClass = "v4MenuVerTabBg";
                            tcItem.Controls.Add(lVert);
                        }
                        else
                        {
                            tcItem.Text = MI.F_MenuCaption;
                        }
                        tcItem.ToolTip = MI.F_ToolTip;
                        // An item whose link starts with "/simpl" (any case, more than 6
                        // characters long) opens a popup window. The text after the leading slash
                        // is url|width|height. Example: "/simple.aspx|800|600" gives
                        // OpenWindow('simple.aspx',600,800,''). Height is passed before width, and
                        // the defaults are 600 wide by 500 high.
                        if (MI.F_MenuToolTip.Length > 6 && (MI.F_MenuToolTip.Substring(0, 6)).ToLower() == "/simpl")
                        {
                            string[] ml = (MI.F_MenuToolTip.Substring(1)).Split('|');
                            string mu;
                            string W = "600";
                            string H = "500";
                            mu = ml[0];
                            if (ml.Length > 1)
                            {
                                W = ml[1];
                            }
                            if (ml.Length > 2)
                            {
                                H = ml[2];
                            }
                            tcItem.Attributes.Add("onclick", "javascript:OpenWindow('" + HttpUtility.JavaScriptStringEncode(mu) + "'," + H + "," + W + ",'')");
                        }
                        else
                        {
                            if (GalroZaChangeTrack)
                            {
                                // The leading "~/" is stripped and the URL is JavaScript-encoded
                                // before it is placed in the single-quoted location.href
                                // assignment.
                                tcItem.Attributes.Add("onclick", "javascript:if(!__checkConfirm()) return false;showWB();location.href='" + HttpUtility.JavaScriptStringEncode(RemoveTylda(MI.F_MenuToolTip)) + "';");
                            }
                            else
                            {
                                // This replaces the caption text set earlier with an anchor. The
                                // URL is HTML-attribute-encoded, and the caption becomes the link
                                // text.
                                tcItem.Text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(RemoveTylda(MI.F_MenuToolTip)) + "\" >" + MI.F_MenuCaption + "</a>";
                            }
                        }
                        // These handler names must match the functions that GenerateScripts
                        // writes. Some skins define them as empty bodies.
                        tcItem.Attributes.Add("onmousemove", "m_over(this);");
                        tcItem.Attributes.Add("onmouseout", "m_out(this);");
                        tcItem.Attributes.Add("onmousedown", "m_press(this);");
                        trItem.Cells.Add(tcItem);
                        tItem.Rows.Add(trItem);
                    }
                    tcMenu.Controls.Add(tItem);
                }
                if (GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionNavy.ToString())
                {
                    Label lHead = new Label();
                    lHead.Text = MG.F_MenuCaption;
                    lHead.CssClass = "GalroZaMenuHeader";
                    thcMenu.Controls.Add(lHead);
                }
                else
                {
                    thcMenu.Text = MG.F_MenuCaption;
                }
                thrMenu.Cells.Add(thcMenu);
                tMenu.Rows.Add(thrMenu);
                trMenu.Cells.Add(tcMenu);
                tMenu.Rows.Add(trMenu);
                Controls.Add(tMenu);
            }
        }

        /// <summary>
        /// This strips a leading "~/", so "~/Orders/List.aspx" becomes "Orders/List.aspx", which is
        /// relative to the current page. Other URLs come back unchanged, and empty input returns
        /// empty. A one-character URL makes Substring(0, 2) throw, and a null URL throws on Length;
        /// both are caught and return the fixed error text.
        /// </summary>
        private string RemoveTylda(string Url)
        {
            try
            {
                if (Url.Length > 0)
                {
                    if (Url.Substring(0, 2) == "~/")
                    {
                        return Url.Substring(2, Url.Length - 2);
                    }
                    else
                    {
                        return Url;
                    }
                }
                else
                {
                    return ""; 
                }
            }
            catch (Exception)
            {
                return "BŁĄD URL";
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        /// <summary>
        /// This runs only on the path where liStyle was created, because no look-and-feel control
        /// was found.
        /// </summary>
        private void ConfigureStyle()
        {
            #region style
            liStyle.Text = "<style type=\"text/css\" >";
            liStyle.Text += StyleSchema.TextStyleToHTML;
            liStyle.Text += "</style>";
            #endregion
        }

        /// <summary>
        /// For the listed skins the hover and press functions are empty and styling is left to CSS,
        /// with galrozaMenuHAddClass toggling the class. For every other skin, hover and press set
        /// inline colours, and mouse-out restores the schema's BackgroundColorWorkArea for both
        /// border and background.
        /// </summary>
        private void GenerateScripts()
        {
            if (GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.Bramero.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionWhite.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionGold.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionRed.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionRed2.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionCoffee.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionNavy.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionYellow.ToString() ||
                GalroZaSkinID == Bramero.Base.Controls.Support.GalroZaStyleSchema.VisionLight.ToString())
            {
                liJavaScript.Text = "";
                liJavaScript.Text += "<script language=\"javascript\" type=\"text/javascript\">";
                liJavaScript.Text += "function galrozaMenuHAddClass(obj)";
                liJavaScript.Text += "{";
                // Any non-empty className counts as open and is cleared. An empty className is set
                // to GalroZaSubMenuOpen.
                liJavaScript.Text += "   obj.className ? obj.className = \"\" : obj.className = \"GalroZaSubMenuOpen\";";
                liJavaScript.Text += "}";
                liJavaScript.Text += "function m_over(obj)";
                liJavaScript.Text += "{";
                liJavaScript.Text += "}";
                liJavaScript.Text += "function m_out(obj)";
                liJavaScript.Text += "{";
                liJavaScript.Text += "}";
                liJavaScript.Text += "function m_press(obj)";
                liJavaScript.Text += "{";
                liJavaScript.Text += "}";
                liJavaScript.Text += "</script>";
            }
            else
            {
                liJavaScript.Text = "";
                liJavaScript.Text += "<script language=\"javascript\" type=\"text/javascript\">";
                liJavaScript.Text += "function m_over(obj)";
                liJavaScript.Text += "{;";
                liJavaScript.Text += "   obj.style.borderColor='#000080';";
                liJavaScript.Text += "   obj.style.backgroundColor='#ffd89e';";
                liJavaScript.Text += "}";
                liJavaScript.Text += "function m_out(obj)";
                liJavaScript.Text += "{";
                liJavaScript.Text += "   obj.style.borderColor='" + StyleSchema.BackgroundColorWorkArea + "';";
                liJavaScript.Text += "   obj.style.backgroundColor='" + StyleSchema.BackgroundColorWorkArea + "';";
                liJavaScript.Text += "}";
                liJavaScript.Text += "function m_press(obj)";
                liJavaScript.Text += "{";
                liJavaScript.Text += "   obj.style.borderColor='#000080';";
                liJavaScript.Text += "   obj.style.backgroundColor='#fe9752';";
                liJavaScript.Text += "}";
                liJavaScript.Text += "</script>";
            }
        }
    }

    /// <summary>
    /// GalroZaPopUp renders as an absolutely positioned div that is hidden by default. It is shown
    /// either by the client function ID_show at the mouse position or by a Click on the assigned
    /// fire button. A hidden input named ClientID plus "tx" carries the visible position through a
    /// postback, so the popup stays open.
    /// </summary>
    [ToolboxData("<{0}:GalroZaPopUp runat=server></{0}:GalroZaPopUp>"), DefaultProperty("Text"), ToolboxBitmap(typeof(GalroZaPopUp), "Resource.GalroZaPopUp.bmp")]
    public class GalroZaPopUp : GalroZaPanel
    {
        Unit _top = 0;
        Unit _left = 0;
        /// <summary>
        /// This holds the inline style written on the div. OnInit, the fire button handler and
        /// Render all share it.
        /// </summary>
        string _style = "position:absolute; display:none;";
        private GalroZaButton _FireButton;
        /// <summary>
        /// This is true only when a valid position was posted back. It decides whether the hidden
        /// input re-posts the style.
        /// </summary>
        private bool _visible;

        public GalroZaButton GalroZaFireButton
        {
            get
            {
                return _FireButton;
            }
            // Assigning a button also sets GalroZaClose and subscribes to the button's Click. Each
            // assignment adds another handler.
            set
            {
                _FireButton = value;
                GalroZaClose = true;
                _FireButton.Click += new EventHandler(_FireButton_Click);
            }
        }

        public Unit GalroZaTop { get { return _top; } set { _top = value; } }
        public Unit GalroZaLeft { get { return _left; } set { _left = value; } }

        void _FireButton_Click(object sender, EventArgs e)
        {
            // Unit converts to text with its unit, so a top of 10px and a left of 20px give
            // "top:10px; left:20px;". The Click event fires after OnInit, so this overrides the
            // position restored from the form.
            _style = "position:absolute; top:" + _top + "; left:" + _left + "; display:block;";
        }

        protected override void OnInit(EventArgs e)
        {
            string tx = "";

            // The posted value comes from the hidden input that Render writes and that the show
            // script fills in.
            if (Page.Request.Form[ClientID + "tx"] != null)
                tx = Page.Request.Form[ClientID + "tx"].ToString();
            // Only a non-empty value that passes the character check is placed in the style.
            // Anything else leaves the div hidden at GalroZaTop and GalroZaLeft.
            if (tx != "" && IsPositionStyle(tx))
            {
                _style = "position:absolute; " + tx + " display:block;";
                _visible = true;
            }
            else
            {
                _style = "position:absolute; top:" + _top + "; left:" + _left + "; display:none;";
            }
        }

        /// <summary>
        /// This accepts only letters, digits, whitespace, colon, semicolon, dot, percent and
        /// hyphen. "top:120px; left:40px; z-index:1000;" passes. Any text containing quotes, angle
        /// brackets or parentheses fails.
        /// </summary>
        private static bool IsPositionStyle(string value)
        {
            return Regex.IsMatch(value, @"^[A-Za-z0-9\s:;.%\-]*$");
        }

        protected override void CreateChildControls()
        {
            // The script is registered under this control's ID, so each popup with a distinct ID
            // gets its own show function.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), this.ID, this.getShowScript(), true);
            this.GalroZaClose = true;
            base.CreateChildControls();
        }

        /// <summary>
        /// The hidden input sits inside the div, ahead of the panel content. When the popup is
        /// visible it re-posts the current style, which then passes the check again on the next
        /// postback. When hidden it posts empty, so the popup stays closed.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, _style);
            writer.RenderBeginTag("div");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "tx");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, ClientID + "tx");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, _visible ? _style : "");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            base.Render(writer);
            writer.RenderEndTag();
        }

        /// <summary>
        /// The show function is named after the server ID. It takes the position from the event,
        /// falling back to window.event, and writes that position into the hidden input so OnInit
        /// can restore it after a postback.
        /// </summary>
        private string getShowScript()
        {
            string script = "";
            script += " function " + this.ID + "_show(obj,e){";
            script += "    var o= document.getElementById('" + this.ClientID + "');";
            script += "    if (o) { o.style.display='block';o.style.position='absolute'; o.style.zIndex=1000;o.style.top=(e=e||event).clientY; o.style.left=e.clientX;}";
            script += "    document.getElementById('" + this.ClientID + "tx').value='top:' + o.style.top + '; left:' + o.style.left + '; z-index:1000;'} ";
            return script;
        }
    }

    /// <summary>
    /// GalroZaRepeater is a repeater whose templates come from a GalroZaRepeaterOption handed over
    /// through Configure.
    /// </summary>
    [ToolboxData("<{0}:GalroZaRepeater runat=server></{0}:GalroZaRepeater>"), DefaultProperty("Text")]
    public class GalroZaRepeater : Repeater
    {
        Repeater rep;
        GalroZaRepeaterOption option;
        /// <summary>
        /// The option is bound every time child controls are created, so Configure must run before
        /// then. Without an option the repeater keeps whatever templates it already has.
        /// </summary>
        protected override void CreateChildControls()
        {
            rep = this;
            if (option != null)
            {
                option.Bind(rep);
            }
            base.CreateChildControls();
        }

        private void rep_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
        }

        private void RenderItem(HtmlTextWriter output, Control container)
        {
        }

        private void rep_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
        }

        public void Configure(GalroZaRepeaterOption o)
        {
            this.option = o;
        }

        #region options
        public string GalroZaOptions
        {
            get
            {
                string s = (string)this.ViewState["GalroZaOptions"];
                return (s == null) ? string.Empty : s;
            }
            set
            {
                this.ViewState["GalroZaOptions"] = value;
            }
        }

        public string GalroZaTooltip
        {
            get
            {
                string s = (String)ViewState["GalroZaTooltip"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaTooltip"] = value;
            }
        }

        /// <summary>
        /// This returns Unit.Empty when nothing is stored in ViewState.
        /// </summary>
        public Unit GalroZaWidth
        {
            get
            {
                object o = ViewState["GalroZaWidth"];
                Unit u = o == null ? Unit.Empty : (Unit)o;
                return u;
            }
            set { ViewState["GalroZaWidth"] = value; }
        }
        #endregion options
    }

    /// <summary>
    /// GalroZaRepeaterOption holds the header, item, alternating-item and footer template text plus
    /// two SQL strings. These are parsed from a line-based option text or set directly.
    /// </summary>
    public class GalroZaRepeaterOption
    {
        public System.Web.UI.TemplateBuilder Header;
        public System.Web.UI.TemplateBuilder Item;
        public string ItemTemplateString;
        public string ItemAltTemplateString;
        public string FooterTemplateString;
        public string HeaderTemplateString;
        public System.Web.UI.TemplateBuilder ItemAlt;
        public System.Web.UI.TemplateBuilder Footer;
        public string SQLQuery = null;
        public string SQLQueryConfig = null;

        public GalroZaRepeaterOption()
        {

        }

        /// <summary>
        /// Entries are separated by ";" plus Environment.NewLine. If that yields a single entry
        /// from non-empty text, the split is retried with ";\n" to handle text that has bare line
        /// feeds. Each entry is a one-letter key, a colon and a value, and Substring(2) keeps
        /// everything after the colon, so values may contain more colons. Example:
        /// "H:&lt;table&gt;;\nI:&lt;tr&gt;{0}&lt;/tr&gt;" sets the header to "&lt;table&gt;" and
        /// the item to "&lt;tr&gt;{0}&lt;/tr&gt;". Unknown keys are ignored, and a repeated key
        /// keeps its last value.
        /// </summary>
        public GalroZaRepeaterOption(string Options)
        {
            string[] t = new string[] { ";" + System.Environment.NewLine };
            string[] s = Options.Split(t, StringSplitOptions.RemoveEmptyEntries);
            if (Options != "" && s.Length == 1)
            {
                t = new string[] { ";\n" };
                s = Options.Split(t, StringSplitOptions.RemoveEmptyEntries);
            }
            for (int i = 0; i < s.Length; i++)
            {
                string[] ss = s[i].Split(':');
                if (ss[0] == "H")
                {
                    this.HeaderTemplateString = s[i].Substring(2);
                }
                if (ss[0] == "I")
                {
                    this.ItemTemplateString = s[i].Substring(2);
                }
                if (ss[0] == "A")
                {
                    // An empty "A:" entry copies the item template only if the "I:" entry came
                    // earlier in the text. Otherwise the copy is null and no alternating template
                    // is bound.
                    this.ItemAltTemplateString = s[i].Substring(2);
                    if (ItemAltTemplateString == "")
                    {
                        ItemAltTemplateString = ItemTemplateString;
                    }
                }
                if (ss[0] == "F")
                {
                    this.FooterTemplateString = s[i].Substring(2);
                }
                if (ss[0] == "S")
                {
                    this.SQLQuery = s[i].Substring(2);
                }
                if (ss[0] == "U")
                {
                    this.SQLQueryConfig = s[i].Substring(2);
                }
            }
        }

        /// <summary>
        /// The header and footer become plain literal text. The item template is set only when
        /// present. The alternating template is set only when non-empty; otherwise the repeater
        /// uses the item template for alternating rows too.
        /// </summary>
        public void Bind(Repeater rep)
        {
            Header = new TemplateBuilder();
            Header.AppendLiteralString(HeaderTemplateString);
            Footer = new TemplateBuilder();
            Footer.AppendLiteralString(FooterTemplateString);
            rep.HeaderTemplate = Header;
            if (ItemTemplateString != null)
            {
                rep.ItemTemplate = new GalroZaRITemplate(ItemTemplateString);
            }
            if (ItemAltTemplateString != null && ItemAltTemplateString != "")
            {
                rep.AlternatingItemTemplate = new GalroZaRITemplate(ItemAltTemplateString);
            }
            rep.FooterTemplate = Footer;
        }

        /// <summary>
        /// This formats the item template with the row's values as String.Format arguments, where
        /// {0} is the first column. Example: "&lt;td&gt;{0}&lt;/td&gt;&lt;td&gt;{1}&lt;/td&gt;"
        /// with a row ("A", 5) becomes "&lt;td&gt;A&lt;/td&gt;&lt;td&gt;5&lt;/td&gt;". The data
        /// item must be a DataRow or the cast throws. With no data item, the template text is added
        /// unformatted.
        /// </summary>
        private void __BuildControl__control3(System.Web.UI.Control __ctrl)
        {
            System.Web.UI.Control ControlToRepeat = __ctrl;
            RepeaterItem __ctrl2 = ((System.Web.UI.WebControls.RepeaterItem)(ControlToRepeat));
            System.Data.DataRow Item = ((System.Data.DataRow)(((System.Web.UI.WebControls.RepeaterItem)(__ctrl2)).DataItem));
            String __output = ItemTemplateString;
            if (Item != null)
            {
                __output = String.Format(__output, Item.ItemArray);
            }
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = new System.Web.UI.LiteralControl(__output);
            ((System.Web.UI.IParserAccessor)(ControlToRepeat)).AddParsedSubObject(__ctrl1);
        }

        /// <summary>
        /// Only the first row is read. Each column's value replaces "{ColumnName}" in all four
        /// templates, matched without regard to case. DBNull becomes empty, and null templates stay
        /// null. Example: a column Title with the value "Sales" turns "{title} report" into "Sales
        /// report". The column name is used as a regex pattern. This must run before Bind, which
        /// reads the strings.
        /// </summary>
        public void DynamicConfig(DataTable t)
        {
            if (t != null && t.Rows.Count > 0)
            {
                string NewValue = "";
                for (int i = 0; i < t.Columns.Count; i++)
                {
                    NewValue = t.Rows[0][i] == DBNull.Value ? "" : t.Rows[0][i].ToString();
                    Regex r = new Regex("{" + t.Columns[i].ColumnName + "}", RegexOptions.IgnoreCase);
                    this.HeaderTemplateString = this.HeaderTemplateString == null ? null : r.Replace(this.HeaderTemplateString, NewValue == null ? "" : NewValue);
                    this.FooterTemplateString = this.FooterTemplateString == null ? null : r.Replace(this.FooterTemplateString, NewValue == null ? "" : NewValue);
                    this.ItemTemplateString = this.ItemTemplateString == null ? null : r.Replace(this.ItemTemplateString, NewValue == null ? "" : NewValue);
                    this.ItemAltTemplateString = this.ItemAltTemplateString == null ? null : r.Replace(this.ItemAltTemplateString, NewValue == null ? "" : NewValue);
                }
            }
        }
    }
}
