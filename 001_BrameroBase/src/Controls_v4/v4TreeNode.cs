/*
 * A tree node with a string key, v4ItemKey, that is kept in the node's view state and written as a
 * hidden input before the node's own markup. The tree's script finds that input by its value.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls_v4
{
    public class v4TreeNode:TreeNode
    {


        private string pv4ItemKey = "";

        public string v4ItemKey { get { return pv4ItemKey; } set { pv4ItemKey = value; } }
        
    

        public v4TreeNode()
        {
        }

        public v4TreeNode(System.Web.UI.WebControls.TreeView owner, bool isRoot)
            : base(owner, isRoot)
        {
        }

        public v4TreeNode(string text, string value)
            : base(text, value)
        {
            

        }

        protected override void LoadViewState(object state)
        {
            object[] myState = state as object[];
            this.v4ItemKey = (string)myState[2];
            base.LoadViewState(myState[0]);
        }
        /// <summary>
        /// The layout [base state, null, key] must match what LoadViewState reads: base state from
        /// index 0 and the key from index 2.
        /// </summary>
        protected override object SaveViewState()
        {
            Object[] myState = new object[3];
            myState[0] = base.SaveViewState();
            myState[1] = null;
            myState[2] = this.v4ItemKey;
            return myState;
        }

        /// <summary>
        /// The key is attribute-encoded so any characters survive in the value attribute that the
        /// tree script matches against.
        /// </summary>
        protected override void RenderPreText(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" value=\"" + HttpUtility.HtmlAttributeEncode(this.v4ItemKey) + "\" />");
            
            base.RenderPreText(writer);
        }

         
    }
}
