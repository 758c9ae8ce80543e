/*
 * String and object helpers for file names, XML persistence and firmware version reading.
 * ReplaceSpecialCharacters turns angle brackets into text and strips characters not allowed in
 * Windows file names. SaveSerialized and FromXml write and read objects with XmlSerializer.
 * GetFrwValue pulls a release name out of an XML document.
 */
using Microsoft.Extensions.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace IccSyncCommon.Utilities
{
    [ExcludeFromCodeCoverage]
    public static class Extensions
    {
        public static string ReplaceSpecialCharacters(this string stringToClean)
        {

            try
            {
                // Example: a<b>c:d becomes altbgtcd; angle brackets are rewritten first, then
                // backslash, slash, colon, star, question mark, quote and pipe are removed.
                var result = Regex.Replace(Regex.Replace(Regex.Replace(
                    input: stringToClean,
                    pattern: "<",
                    replacement: "lt"), ">", "gt"), @"(\\|/|:|\*|\?|""|\|)", string.Empty);

                return result;

            }
            catch (System.ArgumentNullException)
            {
                // Null input makes Regex.Replace throw, so null comes back unchanged.
                return stringToClean;
            }

        }
        /// <summary>
        /// Any exception while serializing or writing gives false; on success the result is whether
        /// the file now exists.
        /// </summary>
        public static bool SaveSerialized(this object obj, string path)
        {
            try
            {
                XmlSerializer xmlSerial = new XmlSerializer(obj.GetType());
                using StringWriter stringWriter = new StringWriter();
                xmlSerial.Serialize(stringWriter, obj);

                File.WriteAllText(path, stringWriter.ToString());


            }
            catch (System.ArgumentNullException)
            {
                return false;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }



            return File.Exists(path);
        }

        public static T FromXml<T>(this string data)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(T));
            using StringReader reader = new StringReader(data);
            // Malformed XML or a type mismatch throws to the caller; nothing is caught here.
            return (T)deserializer.Deserialize(reader);
        }

        public static string GetFrwValue(this string xmlString)
        {

            var xDoc = new XmlDocument();
            xDoc.LoadXml(xmlString);

            var releaseName = xDoc?.SelectSingleNode("//*[local-name()=\"Fields\"]//*[local-name()=\"FwReleaseName\"]")?.InnerText;

            return releaseName ?? "0.0.0.0";

        }
    }
}
