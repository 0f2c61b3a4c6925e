/*
 * Turns each data-bound Repeater item into literal HTML by filling positional placeholders in one
 * template string. InstantiateIn only hooks DataBinding, so the work happens when the item is
 * bound: the row's values, with strings HTML-encoded, are formatted into the template.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Bramero.Base.Controls
{
    /// <summary>
    /// Just one template for all items - specify HTML to use
    /// </summary>
    public class GalroZaR2ITemplate : ITemplate
    {
        public string ItemTemplateString = "";
        public GalroZaR2ITemplate(string vItemTemplateString)
        {
            ItemTemplateString = vItemTemplateString;
        }

        public void InstantiateIn(System.Web.UI.Control container)
        {
            container.DataBinding += new EventHandler(container_DataBinding);
        }

        private void container_DataBinding(object sender, EventArgs e)
        {
            // DataItem must be a DataRowView or null, or this cast throws. With null, the template
            // is emitted unformatted.
            DataRowView rv = (System.Data.DataRowView)((RepeaterItem)sender).DataItem;
            String itemTemplate = ItemTemplateString;
            if (!(rv == null))
                itemTemplate = String.Format(itemTemplate, EncodeValues(rv.Row.ItemArray));
            Literal l = new Literal();
            l.Text = itemTemplate;
            ((RepeaterItem)sender).NamingContainer.Controls.Add(l);
        }

        /// <summary>
        /// Only strings are encoded; other values go to String.Format as they are.
        /// </summary>
        private static object[] EncodeValues(object[] values)
        {
            object[] result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                string s = values[i] as string;
                result[i] = s != null ? HttpUtility.HtmlEncode(s) : values[i];
            }
            return result;
        }
    }

}
