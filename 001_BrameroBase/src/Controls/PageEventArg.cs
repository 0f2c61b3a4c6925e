/*
 * Event data carrying the page number before a page change and the new one, both set by the
 * constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls
{
    public class PageEventArg : EventArgs
    {
        public int OldPage;
        public int NewPage;

        public PageEventArg(int oldPage, int newPage)
        {
            this.OldPage = oldPage;
            this.NewPage = newPage;
        }
    }
}
