/*
 * Converts an object to an XML string and back using an XmlSerializer built for the type argument
 * T. Serialize and Deser form a pair: text written by Serialize<T> reads back only through Deser
 * with the same T or a type with the same XML shape.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// CYVETOXmlSerializer
    /// </summary>
    public class CYVETOXmlSerializer
    {
        /// <summary>
        /// Serialize
        /// </summary>
        public static string Serialize<T>(T objToSerialize)
        {
            XmlWriter xmlWriter = null;
            try
            {
                StringWriter stringWriter = new StringWriter();
                xmlWriter = XmlWriter.Create(stringWriter);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                xmlSerializer.Serialize(xmlWriter, objToSerialize);
                // The writer buffers its output, so it is flushed before the StringWriter is read;
                // without this the returned text could be cut short.
                xmlWriter.Flush();
                return stringWriter.ToString();
            }
            finally
            {
                // The finally block closes the writer even when serialization throws, and the
                // exception still reaches the caller.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Deser
        /// </summary>
        /// <typeparam name="T">Datový typ</typeparam>
        /// <param name="xmlForDeserialize">string</param>
        /// <returns>T</returns>
        public static T Deser<T>(string xmlForDeserialize)
        {
            XmlReader xmlReader = null;
            try
            {
                StringReader stringReader = new StringReader(xmlForDeserialize);
                xmlReader = XmlReader.Create(stringReader);

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                // Malformed XML, or XML that does not match T, makes XmlSerializer throw
                // InvalidOperationException rather than return a default value.
                return (T)xmlSerializer.Deserialize(xmlReader);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
        }
    }
}
