/*
 * Holds one name/value pair; Configure keeps lists of these in session, matched by ID.
 */
namespace Bramero.Base.Configuration
{
	public class SimpleItem
	{
		public string ID;
		public object Value;

        public SimpleItem(string _ID, object _Value)
        {
            ID = _ID;
            Value = _Value;
        }
        public void UpdateItemValue(object _Value)
        {
            Value = _Value;
        }
	}
}
