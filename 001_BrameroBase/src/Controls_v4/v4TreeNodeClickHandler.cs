/*
 * Event data giving Click handlers the tree's previously selected key and the newly clicked one.
 */
using System;

namespace Bramero.Base.Controls_v4
{

    public class v4TreeNodeEventArg:System.EventArgs
    {
        public string OldKey ="";
        public string NewKey ="";

        public v4TreeNodeEventArg(string oldKey, string newKey) 
        {
            OldKey = oldKey;
            NewKey = newKey;
          
        }
    }
}
