namespace Bramero.Base.Controls
{
    /// <summary>
    /// Arguments of a GalroZa tree click: the old and the new key, as for the v4 tree.
    /// </summary>
    public class GalroZaTreeNodeEventArg : Controls_v4.v4TreeNodeEventArg
    {
        public GalroZaTreeNodeEventArg(string oldKey, string newKey) : base(oldKey, newKey)
        {
        }
    }
}
