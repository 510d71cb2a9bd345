/*
 * Dictionary that converts itself to and from XML through IXmlSerializable, so XmlSerializer can
 * handle it as a member or root. WriteXml nests a dictionary element holding one item per entry,
 * with key and value children each filled by a per-type XmlSerializer. ReadXml walks the same
 * layout back and adds the pairs to this instance, so the element names in both methods must stay
 * in step.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
namespace org.fentetix.cmcf.gis
{
    /// <summary>
    /// Create class of serializable dictionary.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// Get Schema
        /// </summary>
        public XmlSchema GetSchema()
        {
            // No schema is supplied; XmlSerializer works from ReadXml and WriteXml alone.
            return null;
        }

        /// <summary>
        /// Read data from xml
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Checked before Read moves past the wrapper element: for a self-closing wrapper there
            // is nothing to load and the dictionary stays as it was.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            reader.MoveToContent();
            bool dictionaryWasEmpty = reader.IsEmptyElement;
            reader.ReadStartElement("dictionary");

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws ArgumentException for a key already present, whether it was read
                // earlier in this loop or was in the dictionary before reading began.
                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }

            reader.ReadEndElement();
            if (!dictionaryWasEmpty && reader.MoveToContent() == XmlNodeType.EndElement)
                reader.ReadEndElement();
        }

        /// <summary>
        /// Write data to xml
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // This inner dictionary element, inside the wrapper the caller opened, is what ReadXml
            // expects to find after that wrapper.
            writer.WriteStartElement("dictionary");

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
