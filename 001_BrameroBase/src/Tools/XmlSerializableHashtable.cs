/*
 * Wraps a Hashtable so it can be XML-serialized through IXmlSerializable, writing each entry as an
 * item element holding key and value elements. Both are read back from element text, so after a
 * round trip every key and value is a string whatever its type was when written. The other public
 * members forward to the inner table. Enumeration yields only the values, not key/value pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Bramero.Base.Tools
{
    [Serializable]
    public class XmlSerializableHashtable : IXmlSerializable, IEnumerable
    {
        private Hashtable _table;

        public XmlSerializableHashtable()
        {
            _table = new Hashtable();
        }

        /// <summary>
        /// Used by Clone to wrap an existing table as it is.
        /// </summary>
        private XmlSerializableHashtable(Hashtable table)
        {
            _table = table;
        }

        #region Custom XML Serialization code

        #region IXmlSerializable Members

        /// <summary>
        /// Expects the reader on the wrapper element. Items are added to whatever the table already
        /// holds, and a key that is already present makes Hashtable.Add throw.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            // An empty wrapper element has no end tag, so returning after consuming it leaves the
            // reader past the element.
            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {

                reader.ReadStartElement("item");

                string key = reader.ReadElementString("key");
                string value = reader.ReadElementString("value");

                reader.ReadEndElement();
                // Skips whitespace so the loop test sees the next item or the wrapper's end tag.
                reader.MoveToContent();
                
                _table.Add(key, value);

            }

            // Consumes the wrapper's end tag so the caller's reader continues after this element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the item elements; the serializer writes the enclosing element. Items come
        /// out in the Hashtable's enumeration order, which is unspecified.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (var key in _table.Keys)
            {
                var value = _table[key];

                writer.WriteStartElement("item");

                writer.WriteElementString("key", key.ToString());
                writer.WriteElementString("value", value.ToString());

                writer.WriteEndElement();
            }
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        #endregion

        #endregion

        #region Hashtable members

        public void Add(object key, object value)
        {
            _table.Add(key, value);
        }

        public void Remove(object key)
        {
            _table.Remove(key);
        }

        public void Clear()
        {
            _table.Clear();
        }

        public int Count
        {
            get { return _table.Count; }
        }
        public object this[object key]
        {
            get { return _table[key]; }
            set { _table[key] = value; }
        }

        public ICollection Keys
        {
             get { return _table.Keys; }
        }

        public ICollection Values
        {
             get { return _table.Values; }
        }

        public bool ContainsKey(object key)
        {
             return _table.ContainsKey(key);
        }

        /// <summary>
        /// Despite the parameter name, this searches the values, comparing with Equals.
        /// </summary>
        public bool ContainsValue(object key)
        {
             return _table.ContainsValue(key);
        }

        /// <summary>
        /// For a Hashtable, Contains behaves the same as ContainsKey.
        /// </summary>
        public bool Contains(object key)
        {
             return _table.Contains(key);
        }

        public object Clone()
        {
             // Shallow: the new wrapper holds a new table, but its keys and values are the same
             // object references.
             return new XmlSerializableHashtable(_table.Clone() as Hashtable); 
        }


        #endregion

        public IEnumerator GetEnumerator()
        {
            return new Enumerator(_table.GetEnumerator());
        }

        #region Nested type: Enumerator

        private class Enumerator : IEnumerator
        {
            private IEnumerator inner;

            public Enumerator(IEnumerator inner)
            {
                this.inner = inner;
            }

            public void Reset()
            {
                inner.Reset();
            }

            public object Current
            {
                // Unwraps each DictionaryEntry to its Value, so foreach over this class gives
                // values; read Keys to get the keys.
                get { return ((DictionaryEntry)inner.Current).Value; }
            }

            public bool MoveNext()
            {
                return inner.MoveNext();
            }
        }

        #endregion
    }
}
