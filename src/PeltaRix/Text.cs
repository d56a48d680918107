/*
 * Static helpers for JSON and XML text: a validity test for JSON objects and arrays,
 * Newtonsoft-based conversion in both directions, and indented XML output. Apart from IsJSON,
 * parse errors propagate as exceptions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace PeltaRix
{
    public static class Text
    {
        public static bool IsJSON(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) { return false; }
            json = json.Trim();
            // The bracket check rejects scalars before any parsing, so "42" returns false even
            // though it is valid JSON.
            if ((json.StartsWith("{") && json.EndsWith("}")) || //For object
                (json.StartsWith("[") && json.EndsWith("]"))) //For array
            {
                try
                {
                    JToken.Parse(json);
                    return true;
                }
                catch (JsonReaderException)
                {
                    //Exception in parsing json
                    return false;
                }
                catch (Exception) //some other exception
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// converts json string into an xml formated string
        /// </summary>
        /// <param name="json"></param>
        /// <param name="root">if set, xml-tag for the root element</param>
        /// <returns>json-string formated as an xml-string</returns>
        public static string JsonToXml(string json, string root = null)
        {
            XmlDocument doc;
            // Without root, the JSON must be an object with exactly one property, which becomes
            // the root element. With root, for example {"a":1,"b":2} and "r" give
            // <r><a>1</a><b>2</b></r>.
            if (root != null)
            {
                doc = JsonConvert.DeserializeXmlNode(json, root);
            }
            else
            {
                doc = JsonConvert.DeserializeXmlNode(json);
            }
            return doc.OuterXml;
        }

        public static string XmlToJson(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return JsonConvert.SerializeXmlNode(doc);
        }

        // Xml pretty print:
        public static string PrettyXml(string xml)
        {
            var stringBuilder = new StringBuilder();

            var element = XElement.Parse(xml);

            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.NewLineOnAttributes = true;

            // Each attribute goes on its own line. The writer must be disposed before the builder
            // is read, so that its buffered output is flushed.
            using (var xmlWriter = XmlWriter.Create(stringBuilder, settings))
            {
                element.Save(xmlWriter);
            }

            return stringBuilder.ToString();
        }
    }
}
