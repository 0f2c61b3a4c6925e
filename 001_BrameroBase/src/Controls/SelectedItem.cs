/*
 * Pairs a key string with a display value, both public fields set by the constructor.
 */
namespace Bramero.Base.Controls
{
    public class SelectedItem
    {
        public string KeyValue;
        public string Value;

        public SelectedItem(string _KeyValue, string _Value)
        {
            KeyValue = _KeyValue;
            Value = _Value;
        }
    }
}
