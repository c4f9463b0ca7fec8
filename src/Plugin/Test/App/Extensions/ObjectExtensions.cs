/*
 * Serializes objects to text, either to JSON through Newtonsoft.Json with fixed settings or to XML
 * through XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Plugin.Test.App.Extensions
{
    public static class ObjectExtensions
    {
        public static string ToJson(this object source, Formatting formatting = Formatting.Indented)
        {
            // Reference loops are skipped instead of throwing, null members are still written, and
            // no $id/$ref metadata is added.
            var settings = new JsonSerializerSettings()
            {
                Formatting = formatting,
                NullValueHandling = NullValueHandling.Include,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };

            // A null source gives an empty string, not the JSON literal null.
            return source == null
                ? string.Empty
                : JsonConvert.SerializeObject(source, settings);
        }
        
        /// <summary>
        /// Сериализация объекта в Xml
        /// </summary>
        /// <typeparam name="T">Тип класса</typeparam>
        /// <param name="source">Объект, который будет сериализован</param>
        /// <returns>Объект сериализованный в Xml</returns>
        public static string ToXML<T>(this T source) where T : class
        {
            // The serializer is built from typeof(T), the compile-time type, not from
            // source.GetType().
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // StringWriter reports UTF-16, so the XML declaration written into the result names
            // utf-16 as its encoding.
            using (var textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, source);
                return textWriter.ToString();
            }
        }
    }
}
