/*
 * Renders a horizontal navigation bar from a tree of menu items. Top-level items become nav links,
 * and any item with children opens a dropdown whose list renderItem writes, recursing to any
 * depth. Items are plain objects collected through ItemAdd before Render runs, and the bar ends
 * with a fixed log-off link on the right.
 */
using System.Collections.Generic;
using DayPilot;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;

using AjaxControlToolkit;

using Bramero.Base.Controls.Support;
using Bramero.Base.Configuration;

namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaExMenuNew_v4 runat=server></{0}:GalroZaExMenuNew>")]
    [DefaultProperty("Text")]
    public class GalroZaExMenuNew_v4 : Control
    {
        /// <summary>
        /// Top-level items, rendered in list order.
        /// </summary>
        public List<GalroZaExMenuNewItem_v4> childs = new List<GalroZaExMenuNewItem_v4>(0);

        public void ItemAdd(GalroZaExMenuNewItem_v4 item)
        {
            childs.Add(item);
        }

        protected override void Render(HtmlTextWriter output)
        {
            output.Write(@"<nav class=""navbar navbar-expand navbar-dark bg-primary"">");

            output.Write(@"<div class=""container-fluid"">");
            output.Write(@"<button class=""navbar-toggler"" type=""button"" data-bs-toggle=""collapse"" data-bs-target=""#mainMenuHorizontal"" aria-controls=""mainMenuHorizontal"" aria-expanded=""false"" aria-label=""Toggle navigation"">");
            output.Write(@"<span class=""navbar-toggler-icon""></span>");
            output.Write("</button>");

            output.Write(@"<div class=""collapse navbar-collapse"" id=""mainMenuHorizontal"">");
            // The list element takes this control's ID as its HTML id.
            output.Write(@"<ul id=""" + ID + @""" class=""nav navbar-nav me-auto"">");

            for (int i = 0; i < childs.Count; i++)
            {
                GalroZaExMenuNewItem_v4 item = childs[i];
                // The href is always "#", and a non-empty Url is written into onclick as script
                // rather than used as a link target. An item with children gets the dropdown and
                // dropdown-toggle classes.
                output.Write(@"<li class=""nav-item" + (item.childs.Count > 0 ? " dropdown" : "") + @""">" + @"<a href=""#"" class=""nav-link" + (item.childs.Count > 0 ? " dropdown-toggle\"" : "\"") + 
                        (item.Url != "" ? " onclick=\"" + item.Url + "\"" : "") + ">");
                output.Write(item.Text);
                output.Write("</a>");
                if (item.childs.Count > 0)
                {
                    // Passes the same item that was just written, so its children form the nested
                    // dropdown list.
                    renderItem(output, childs[i]);
                }
                output.Write("</li>");
            }

            output.Write("</ul>");
            output.Write("</div>");
            output.Write("</div>");

            //prawa strona
            output.Write(@"<div id=""boxLogOff"" class=""boxLogOff""><ul class=""navbar-nav""><li><a href=""#"" class=""nav-link"" data-toggle=""tooltip"" data-placement=""left"" title=""Wyloguj!"" onclick=""javascript:showWB();document.location.href='/logoff.aspx';""><i class=""fas fa-sign-out-alt""></i></a></li></ul></div>");

            output.Write("</nav>");
        }

        /// <summary>
        /// Writes a dropdown-menu list of parentItem's children and recurses into each child that
        /// has children of its own. A parent with no children writes nothing.
        /// </summary>
        private void renderItem(HtmlTextWriter output, GalroZaExMenuNewItem_v4 parentItem)
        {
            if (parentItem.childs.Count > 0)
            {
                output.Write(@"<ul class=""dropdown-menu"">");
                for (int i = 0; i < parentItem.childs.Count; i++)
                {
                    GalroZaExMenuNewItem_v4 item = parentItem.childs[i];
                    output.Write(@"<li" + (item.childs.Count > 0 ? " class=\"dropdown\"" : "") + @">" + @"<a href=""#"" class=""dropdown-item" + (item.childs.Count > 0 ? " dropdown-toggle" : "") + "\" " + (item.Url != "" ? " onclick=\"" + item.Url + "\"" : "") + @">");
                    output.Write(item.Text);
                    output.Write("</a>");
                    if (item.childs.Count > 0)
                    {
                        renderItem(output, item);
                    }
                    output.Write(@"</li>");
                }
                output.Write("</ul>");
            }
        }
    }

    /// <summary>
    /// Node of the menu tree; childs holds its sub-items in display order, and ItemAdd appends to
    /// that list.
    /// </summary>
    public class GalroZaExMenuNewItem_v4
    {
        public bool Separator = false;
        public string MenuID = "";
        public string Text = "";
        public string Url = "";
        public string Tooltip = "";

        public List<GalroZaExMenuNewItem_v4> childs = new List<GalroZaExMenuNewItem_v4>();

        public void ItemAdd(GalroZaExMenuNewItem_v4 item)
        {
            childs.Add(item);
        }
    }
}
