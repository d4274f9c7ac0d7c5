using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SimpleSend.BLL
{
	/// <summary>
	/// A sorted dictionary that is saved inside a project as Item elements holding a Key and,
	/// unless the value is null, a Value.
	/// </summary>
	public class CSerializedSortedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>, IXmlSerializable
	{
		private const string ITEM = "Item";
		private const string KEY = "Key";
		private const string VALUE = "Value";

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
			noNamespaces.Add(string.Empty, string.Empty);

			foreach (KeyValuePair<TKey, TValue> pair in this)
			{
				writer.WriteStartElement(ITEM);
				writer.WriteStartElement(KEY);
				keySerializer.Serialize(writer, pair.Key, noNamespaces);
				writer.WriteEndElement();
				if (pair.Value != null)
				{
					writer.WriteStartElement(VALUE);
					valueSerializer.Serialize(writer, pair.Value, noNamespaces);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			bool bEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (bEmpty)
				return;

			while (reader.MoveToContent() == XmlNodeType.Element)
			{
				reader.ReadStartElement(ITEM);
				reader.ReadStartElement(KEY);
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();
				TValue value = default(TValue);
				if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == VALUE)
				{
					reader.ReadStartElement(VALUE);
					value = (TValue)valueSerializer.Deserialize(reader);
					reader.ReadEndElement();
				}
				Add(key, value);
				reader.ReadEndElement();
			}
			reader.ReadEndElement();
		}
	}
}
