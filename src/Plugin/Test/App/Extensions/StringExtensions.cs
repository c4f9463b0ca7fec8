/*
 * Turns XML or JSON text back into objects of type T, mirroring the ToXML and ToJson serializers
 * in ObjectExtensions.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Plugin.Test.App.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Десериализация объекта из Xml
        /// </summary>
        /// <typeparam name="T">Тип класса</typeparam>
        /// <param name="source">Строка в формате Xml</param>
        /// <returns>Десериализованный объект</returns>
        public static T GetObjectFromXML<T>(this string source) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(source))
            {
                // DTDs are ignored and no resolver is set, so external entities and references are
                // not fetched during reading.
                var readerSettings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Ignore,
                    XmlResolver = null
                };
                using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
                {
                    // Malformed XML, or a root element that does not match T, makes the serializer
                    // throw InvalidOperationException.
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// If source is null, Json.NET throws ArgumentNullException.
        /// </summary>
        public static T GetObjectFromJson<T>(this string source) where T : class => JsonConvert.DeserializeObject<T>(source);
    }
}
