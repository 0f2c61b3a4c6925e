/*
 * Supplies the pieces a v4Grid uses to edit rows in place. These are a BoundField subtype whose
 * settings live in view state, a template that creates one v4 input control per cell according to
 * the column's FieldType, event arguments for paging and editor configuration, and a parser for
 * grid display options. During data binding each created editor gets a per-row ID and is handed to
 * the grid's OnConfigureEditor. It then takes its value either from the posted form or from the
 * row's data item.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Bramero.Tools;
using Bramero.Base.Controls;
using Bramero.Base.BaseClass;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls_v4
{
    /// <summary>
    /// Column settings are stored in the field's view state. FieldType, FieldID, AllowSort,
    /// AllowEdit, v4Require and the two width limits must be set before they are read, because an
    /// absent key makes their getters throw a NullReferenceException. DataFormat and
    /// RequireBackgroungColor fall back to an empty string.
    /// </summary>
    public class v4GridColumn : BoundField
    {
        public string FieldType
        {//輸入類型(TXT,DDL,CHL,NTX,CHK,DTJ,DTX)
            get { return ((string)ViewState["FieldType"]).ToString(); }
            set { ViewState["FieldType"] = value; }
        }

        public bool AllowSort
        {//是否啟用標題連結進行排序
            get { return Boolean.Parse(ViewState["AllowSort"].ToString()); }
            set { ViewState["AllowSort"] = value; }
        }

        public string FieldID
        {//Table欄位物件代碼
            get { return ((string)ViewState["FieldID"]).ToString(); }
            set { ViewState["FieldID"] = value; }
        }

        public int GridColWidthMin
        {//Table欄位可設定最小寬度
            get { return (int)ViewState["GridColWidthMin"]; }
            set { ViewState["GridColWidthMin"] = value; }
        }

        public int GridColWidthMax
        {//Table欄位可設定最大寬度
            get { return (int)ViewState["GridColWidthMax"]; }
            set { ViewState["GridColWidthMax"] = value; }
        }

        public bool AllowEdit
        {//是否啟用編輯格式
            get { return Boolean.Parse(ViewState["AllowEdit"].ToString()); }
            set { ViewState["AllowEdit"] = value; }
        }

        public string DataFormat
        {//數字依格式設定
            get
            {
                if (ViewState["v4DataFormat"] == null)
                {
                    return "";
                }
                else
                {
                    return ((string)ViewState["v4DataFormat"]).ToString();
                }
            }
            set { ViewState["v4DataFormat"] = value; }
        }

        public bool v4Require
        {//是否強制操作人輸入
            get { return Boolean.Parse(ViewState["v4Require"].ToString()); }
            set { ViewState["v4Require"] = value; }
        }

        public string RequireBackgroungColor
        {//依強制操作人輸入設定底色
            get
            {
                if (ViewState["RequireBackgroungColor"] == null)
                {
                    return "";
                }
                else
                {
                    return ((string)ViewState["RequireBackgroungColor"]).ToString();
                }
            }
            set { ViewState["RequireBackgroungColor"] = value; }
        }

        /// <summary>
        /// Tooltip is a plain field, not view state, so it is not kept between requests by this
        /// class.
        /// </summary>
        public string Tooltip = "";

        public v4GridColumn()
            : base()
        { }
    }

    // Create a new event target for the paging event in dataview
    public class PageEventArgv4 : EventArgs
    {
        /// <summary>
        /// Page indexes before and after the page change.
        /// </summary>
        public int OldPage;
        public int NewPage;
        public PageEventArgv4(int oldPage, int newPage)
        {
            this.OldPage = oldPage;
            this.NewPage = newPage;
        }
    }

    /// <summary>
    /// One instance serves one column and is instantiated once per row. The text, check, numeric
    /// and list cases overwrite Control on each call, so it refers to the most recently created of
    /// those editors, not to every row's.
    /// </summary>
    public class v4GridColTemplate : ITemplate
    {
        public v4GridColumn Column;

        bool _changeTrack;

        public Iv4Control Control;

        // Constructor connecting inner and actual object
        public v4GridColTemplate(v4GridColumn f, bool vChangeTrack)
        {
            this.Column = f;
            this._changeTrack = vChangeTrack;
        }

        public void InstantiateIn(Control container)
        {
            // FieldType selects the editor: TXT a text box, CHK a check box, NTX a numeric box,
            // DDL and CHL drop-down lists, and DTX and DTJ date boxes. Any other value leaves the
            // cell empty.
            switch (Column.FieldType)
            {
                case "TXT":
                    v4TextBox txt = new v4TextBox();
                    txt.DataBinding += new EventHandler(this.edit_DataBind);
                    this.Control = txt;
                    container.Controls.Add(txt);
                    break;
                
                case "CHK":
                    v4CheckBox chk = new v4CheckBox();
                    chk.BorderWidth = 0;
                    chk.DataBinding += new EventHandler(this.edit_DataBind);
                    this.Control = chk;
                    container.Controls.Add(chk);
                    break;
                case "NTX":
                    v4NumericBox txtN = new v4NumericBox();
                    // The numeric box is stretched to the cell width with no padding or margin, so
                    // it fits inside the grid cell.
                    txtN.v4Style = "padding:0px;margin:0px;";
                    txtN.Width = Unit.Percentage(100);
                    txtN.DataBinding += new EventHandler(this.edit_DataBind);
                    this.Control = txtN;
                    container.Controls.Add(txtN);
                    break;

                case "DDL":
                    v4DropDownList ddl = new v4DropDownList();
                    ddl.DataBinding += new EventHandler(this.edit_DataBind);
                    this.Control = ddl;
                    container.Controls.Add(ddl);
                    break;

                case "CHL":
                    v4DropDownList chl = new v4DropDownList();
                    chl.DataBinding += new EventHandler(this.edit_DataBind);
                    this.Control = chl;
                    container.Controls.Add(chl);
                    break;


                case "DTX":
                    v4DateBox dtx = new v4DateBox();
                    dtx.DataBinding += new EventHandler(this.edit_DataBind);
                    container.Controls.Add(dtx);
                    break;

                case "DTJ":
                    v4DateBox dtj = new v4DateBox();
                    dtj.DataBinding += new EventHandler(this.edit_DataBind);
                    container.Controls.Add(dtj);
                    break;
            }
        }

        /// <summary>
        /// Runs when each editor data-binds. The sender's naming container is the GridViewRow, and
        /// that row's naming container is the grid, which is why both casts hold for controls
        /// created by InstantiateIn.
        /// </summary>
        private void edit_DataBind(object sender, EventArgs e)
        {
            Iv4Control txt = (Iv4Control)sender;
            // The ID is DataField plus DataItemIndex, so field "Qty" on data item 3 gives "Qty3"
            // and editors stay unique per row. It must be set before UniqueID is read below, since
            // UniqueID is built from it.
            GridViewRow row = (GridViewRow)((WebControl)txt).NamingContainer;
            ((WebControl)txt).ID = Column.DataField + row.DataItemIndex.ToString();

            //呼叫FormDesigner OnConfigureEditor
            ((v4Grid)row.NamingContainer).OnConfigureEditor(txt, this.Column.FieldID);

            // On a postback with the grid's isCacheToRead set, the value comes from Request.Form
            // under the editor's UniqueID, which keeps what the user typed; otherwise it is the
            // data item's field as a string. Any exception, such as a missing field or a null data
            // item, is swallowed and leaves the editor's value as it was.
            try
            {
                //postback由form取value,其餘由db取value
                if (((WebControl)txt).Page.IsPostBack && ((v4Grid)(((WebControl)txt).NamingContainer).NamingContainer).isCacheToRead)
                {
                    txt.v4Value = ((WebControl)txt).Page.Request.Form[((WebControl)txt).UniqueID];
                }
                else
                {
                    txt.v4Value = DataBinder.Eval(row.DataItem, Column.DataField).ToString();
                }
            }
            catch (Exception) { }
        }

        private void chk_DataBind(object sender, EventArgs e)
        {
            v4CheckBox chk = (v4CheckBox)sender;
            GridViewRow row = (GridViewRow)chk.NamingContainer;
            chk.ID = Column.DataField + row.DataItemIndex.ToString();
            string list = DataBinder.Eval(row.DataItem, Column.DataField).ToString();
            
            //呼叫FormDesigner OnConfigureEditor
            ((v4Grid)row.NamingContainer).OnConfigureEditor(chk, this.Column.FieldID);
            
            // The literal "&nbsp;" is turned into "" before assignment.
            chk.v4Value = ((list == "&nbsp;")?"":list);
        }
    }

    /// <summary>
    /// Carries an editor together with its column's FieldID so handlers can configure it.
    /// </summary>
    public class v4GridCtrlEventArg : EventArgs
    {
        public Iv4Control control;
        public string FieldID = "";

        public v4GridCtrlEventArg(Iv4Control ctrl, string fieldID)
        {
            this.control = ctrl;
            this.FieldID = fieldID;
        }
    }

    /// <summary>
    /// Holds the five grid display options read from a control-source string. All start empty
    /// except GridHiddenColCollapseWidth, which stays null until a source sets it.
    /// </summary>
    public class v4GridOptions
    {
        private string pGridZoneShow;
        private string pGridZoneHide;
        private string pGridHiddenColCollapseShow;
        private string pGridHiddenColCollapseHide;
        private string pGridHiddenColCollapseWidth;

        public string GridZoneShow
        {
            get { return pGridZoneShow; }
        }
        public string GridZoneHide
        {
            get { return pGridZoneHide; }
        }
        public string GridHiddenColCollapseShow
        {
            get { return pGridHiddenColCollapseShow; }
        }
        public string GridHiddenColCollapseHide
        {
            get { return pGridHiddenColCollapseHide; }
        }
        public string GridHiddenColCollapseWidth
        {
            get { return pGridHiddenColCollapseWidth; }
        }

        /// <summary>
        /// A null source keeps all defaults. Every '&amp;', '&lt;' and '&gt;' is escaped first, then only
        /// the five known option tags are restored, so other markup inside an option survives as
        /// text. Example: "&lt;GridZoneShow&gt;a&lt;b&gt;&lt;/GridZoneShow&gt;" gives GridZoneShow
        /// = "a&lt;b&gt;".
        /// </summary>
        public v4GridOptions(string ControlSource)
        {
            // Defaults are set first, so options absent from the source keep them.
            SetDefault();
            if (ControlSource != null)
            {
                XmlDocument xd;
                string i = ControlSource;
                //把GridHiddenColCollapseShow,GridHiddenColCollapseHide,GridZoneShow,GridZoneHide從"&lt;"改成"<"
                i = i.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                i = i.Replace("&lt;GridHiddenColCollapseShow&gt;", "<GridHiddenColCollapseShow>").Replace("&lt;/GridHiddenColCollapseShow&gt;", "</GridHiddenColCollapseShow>");
                i = i.Replace("&lt;GridHiddenColCollapseHide&gt;", "<GridHiddenColCollapseHide>").Replace("&lt;/GridHiddenColCollapseHide&gt;", "</GridHiddenColCollapseHide>");
                i = i.Replace("&lt;GridZoneShow&gt;", "<GridZoneShow>").Replace("&lt;/GridZoneShow&gt;", "</GridZoneShow>");
                i = i.Replace("&lt;GridZoneHide&gt;", "<GridZoneHide>").Replace("&lt;/GridZoneHide&gt;", "</GridZoneHide>");
                i = i.Replace("&lt;GridHiddenColCollapseWidth&gt;", "<GridHiddenColCollapseWidth>").Replace("&lt;/GridHiddenColCollapseWidth&gt;", "</GridHiddenColCollapseWidth>");
                string ichk0;
                // Wrapping the text in an <ad> root lets several option elements sit side by side
                // as one XML document. LoadXml throws an XmlException if a restored tag is left
                // unclosed, for example "<GridZoneShow>x" with no end tag.
                ichk0 = "<ad>" + i + "</ad>";
                xd = new XmlDocument();
                xd.LoadXml(ichk0);
                setFromControlSource(xd);
            }
        }

        public void SetDefault()
        {
            pGridZoneShow = "";
            pGridZoneHide = "";
            pGridHiddenColCollapseShow = "";
            pGridHiddenColCollapseHide = "";
        }

        public void setFromControlSource(XmlDocument xd)
        {
            // "/ad" matches only the root, so the loop runs once. xn[name] takes the first child
            // element of that name, so a repeated option keeps its first value, and InnerText
            // turns escaped text back into its characters.
            foreach (XmlNode xn in xd.SelectNodes("/ad"))
            {
                if (xn["GridZoneShow"] != null)
                {
                    pGridZoneShow = xn["GridZoneShow"].InnerText;
                }
                if (xn["GridZoneHide"] != null)
                {
                    pGridZoneHide = xn["GridZoneHide"].InnerText;
                }
                if (xn["GridHiddenColCollapseShow"] != null)
                {
                    pGridHiddenColCollapseShow = xn["GridHiddenColCollapseShow"].InnerText;
                }
                if (xn["GridHiddenColCollapseHide"] != null)
                {
                    pGridHiddenColCollapseHide = xn["GridHiddenColCollapseHide"].InnerText;
                }
                //增加GridHiddenColCollapseWidth參數設定
                if (xn["GridHiddenColCollapseWidth"] != null)
                {
                    pGridHiddenColCollapseWidth = xn["GridHiddenColCollapseWidth"].InnerText;
                }
            }
        }
    }

}
