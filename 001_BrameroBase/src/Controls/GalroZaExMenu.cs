/*
 * Renders two server-side menu controls as nested HTML lists, each built from an in-memory tree of
 * items. Callers build the tree with ItemAdd on the control and on each item. The render pass then
 * walks it depth-first, writing each item's Text as link text and, when Url is non-empty, writing
 * Url as the link's onclick script. GalroZaExMenuNew wraps its list in a div and nav whose class
 * names carry the control ID, while GalroZaExMenuTop uses a fixed topMenu div. The item trees are
 * plain fields and are not kept in ViewState, so they have to be filled on every request before
 * rendering.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Data.SqlClient;

using Bramero.Tools;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls
{
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaExMenuNew runat=server></{0}:GalroZaExMenuNew>")
    ]
    public class GalroZaExMenuNew : Control
    {
        /// <summary>
        /// Top-level items in insertion order, which Render follows; an empty list renders only the
        /// outer div.
        /// </summary>
        public List<GalroZaExMenuNewItem> childs = new List<GalroZaExMenuNewItem>();

        public void ItemAdd(GalroZaExMenuNewItem item)
        {
            childs.Add(item);
        }
        protected override void Render(HtmlTextWriter output)
        {
            // The control ID is appended to the class names and used as the ul id, so several
            // instances on one page can be styled and scripted apart; with no ID set, only the
            // bare prefixes are written.
            output.Write("<div class=\"sm-navbar-" + ID + "\">");
            if (childs.Count > 0)
            {
                output.Write("<nav class=\"main-nav-" + ID + "\">");
                output.Write("<ul id=\"" + ID + "\" class=\"sm sm-bramero-def\" data-sm-options=\"{ showTimeout:50, hideTimeout:50,}\">");
                GalroZaExMenuNewItem item;
                for (int i = 0; i < childs.Count; i++)
                {
                    item = childs[i];
                    // Only under the VisionWhite or VisionGold skin does the first top-level item
                    // get the menuHorizontalBorderLNone class; later items, and all items under
                    // any other skin, get a plain li.
                    if (GalroZaSkinID == GalroZaStyleSchema.VisionWhite.ToString() || GalroZaSkinID == GalroZaStyleSchema.VisionGold.ToString())
                    {
                        if (i == 0)
                        {
                            output.Write("<li class=\"menuHorizontalBorderLNone\"><a href=\"#\"");
                        }
                        else
                        {
                            output.Write("<li><a href=\"#\"");
                        }
                    }
                    else
                    {
                        output.Write("<li><a href=\"#\"");
                    }
                    // With an empty Url the link keeps only href="#"; a non-empty Url is written
                    // as it stands into onclick.
                    if (item.Url != "") { output.Write(" class=\"\" onclick=\"" + item.Url + "\""); }

                    output.Write(">");
                    output.Write(item.Text);
                    output.Write("</a>");

                    // Children go to renderItem, which nests each level in its own ul inside the
                    // parent li and recurses to any depth.
                    if (item.childs.Count > 0)
                    {
                        renderItem(output, childs[i]);
                    }

                    output.Write("</li>");
                }
                output.Write("</ul></nav>");
            }
            output.Write("</div>");
        }
        /// <summary>
        /// Writes one nested ul for parentItem's children and recurses for deeper levels;
        /// sub-levels never get the first-item border class, which only the top level in Render
        /// applies. A childless item writes nothing.
        /// </summary>
        private void renderItem(HtmlTextWriter output, GalroZaExMenuNewItem parentItem)
        {
            if (parentItem.childs.Count > 0)
            {
                output.Write("<ul>");
                GalroZaExMenuNewItem item;
                for (int i = 0; i < parentItem.childs.Count; i++)
                {
                    item = parentItem.childs[i];

                    output.Write("<li><a href=\"#\"");
                    if (item.Url != "") { output.Write(" class=\"\" onclick=\"" + item.Url + "\""); }
                    output.Write(">");
                    output.Write(item.Text);
                    output.Write("</a>");

                    if (item.childs.Count > 0)
                    {
                        renderItem(output, item);
                    }
                    output.Write("</li>");
                }
                output.Write("</ul>");
            }
        }

        /// <summary>
        /// Skin name held in ViewState so it survives postbacks; when unset it reads as an empty
        /// string, which matches neither skin tested in Render.
        /// </summary>
        public string GalroZaSkinID
        {
            get
            {
                String s = (String)ViewState["GalroZaSkinID"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["GalroZaSkinID"] = value;
            }
        }
    }

    /// <summary>
    /// Tree node for GalroZaExMenuNew: Text becomes the link text, a non-empty Url the onclick
    /// script, and items added through ItemAdd a nested submenu.
    /// </summary>
    public class GalroZaExMenuNewItem
    {
        public List<GalroZaExMenuNewItem> childs = new List<GalroZaExMenuNewItem>();
        public bool Separator;
        public void ItemAdd(GalroZaExMenuNewItem item)
        {
            childs.Add(item);
        }

        public string MenuID = "";
        public string Text = "";
        public string Url = "";
        public string Tooltip = "";
    }

    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaExMenuTop runat=server></{0}:GalroZaExMenuTop>")
    ]
    public class GalroZaExMenuTop : Control
    {
        public List<GalroZaExMenuTopItem> childs = new List<GalroZaExMenuTopItem>();

        public void ItemAdd(GalroZaExMenuTopItem item)
        {
            childs.Add(item);
        }
        /// <summary>
        /// Unlike GalroZaExMenuNew, the wrapper div has the fixed id topMenu whatever the control
        /// ID is, and each top-level item goes through renderItem.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            output.Write("<div id=\"topMenu\" class=\"topMenu\">");
            if (childs.Count > 0)
            {
                output.Write("<ul>");
                for (int i = 0; i < childs.Count; i++)
                {
                    renderItem(output, childs[i]);
                }
                output.Write("</ul>");
            }
            output.Write("</div>");
        }

        /// <summary>
        /// Top-level entry: writes a topMenuLeftBG div before the link, then hands each child to
        /// renderItemSub.
        /// </summary>
        private void renderItem(HtmlTextWriter output, GalroZaExMenuTopItem item)
        {
            output.Write("<li><div class=\"topMenuLeftBG\"></div><a href=\"#\"");
            if (item.Url != "") { output.Write(" class=\"topMenuCursorYes\" onclick=\"" + item.Url + "\""); }

            output.Write(" class=\"topMenuCursorNone\">" + item.Text + "</a>");

            if (item.childs.Count > 0)
            {
                output.Write("<ul>");
                for (int i = 0; i < item.childs.Count; i++)
                {
                    renderItemSub(output, item.childs[i]);
                }
                output.Write("</ul>");
            }
            output.Write("</li>");
        }
        /// <summary>
        /// Writes second and deeper levels without the background div, recursing so each level of
        /// children becomes its own ul inside the parent li.
        /// </summary>
        private void renderItemSub(HtmlTextWriter output, GalroZaExMenuTopItem item)
        {
            output.Write("<li><a href=\"#\"");
            if (item.Url != "") { output.Write(" class=\"topMenuCursorYes\" onclick=\"" + item.Url + "\""); }

            output.Write(" class=\"topMenuCursorNone\">" + item.Text + "</a>");

            if (item.childs.Count > 0)
            {
                output.Write("<ul>");
                for (int i = 0; i < item.childs.Count; i++)
                {
                    renderItemSub(output, item.childs[i]);
                }
                output.Write("</ul>");
            }
            output.Write("</li>");
        }

        public string GalroZaSkinID
        {
            get
            {
                String s = (String)ViewState["GalroZaSkinID"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["GalroZaSkinID"] = value;
            }
        }
    }

    /// <summary>
    /// Tree node for GalroZaExMenuTop with the same shape as GalroZaExMenuNewItem: Text is the link
    /// text, a non-empty Url is the onclick script, and ItemAdd children form a nested ul.
    /// </summary>
    public class GalroZaExMenuTopItem
    {
        public List<GalroZaExMenuTopItem> childs = new List<GalroZaExMenuTopItem>();
        public bool Separator;
        public void ItemAdd(GalroZaExMenuTopItem item)
        {
            childs.Add(item);
        }

        public string MenuID = "";
        public string Text = "";
        public string Url = "";
        public string Tooltip = "";
    }


}
