// Stand-in for the AjaxControlToolkit HTML editor, which cannot be had here. There is no rich
// editing: the control renders its Content as the text of a textarea and takes the posted text
// back as Content on postback.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    public class Editor : WebControl, IPostBackDataHandler
    {
        public Editor()
            : base(HtmlTextWriterTag.Textarea)
        {
        }

        /// <summary>The edited HTML, kept as text.</summary>
        public string Content
        {
            get { return (string)ViewState["Content"] ?? ""; }
            set { ViewState["Content"] = value; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // A browser drops one newline right after <textarea>, so one is written first to keep
            // a leading newline of the content.
            writer.WriteLine();
            HttpUtility.HtmlEncode(Content, writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Content)
                return false;
            Content = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
