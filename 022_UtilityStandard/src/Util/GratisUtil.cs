/*
 * Static helpers that convert between fixed-layout strings and DateTime or bool values, and
 * serialize an object to XML text without its namespace attributes or leading declaration.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    public class GratisUtil
    {
        /// <summary>
        /// Reads the year from characters 0-3, the month from 5-6 and the day from 8-9, ignoring
        /// the separators at 4 and 7 and any time part; a string shorter than ten characters
        /// throws.
        /// </summary>
        public static DateTime ConvertToDateTime(string dateInLCSFormat)
        {
            if (dateInLCSFormat == null)
            {
                return DateTime.MinValue;
            }
            DateTime tempDate = new DateTime(Convert.ToInt32(dateInLCSFormat.Substring(0, 4)),
                                            Convert.ToInt32(dateInLCSFormat.Substring(5, 2)),
                                            Convert.ToInt32(dateInLCSFormat.Substring(8, 2)));
            return tempDate;
        }

        public static string DateTimeToTSElement(DateTime datetime)
        {
            return datetime.ToString("yyyyMMddHHmmssffffff");
        }

        public static string DateToYYYYMMDDElement(DateTime datetime)
        {
            return datetime.ToString("yyyyMMdd");
        }

        public static bool ConvertToBool(string boolInLCSFormat)
        {
            // Only an exact uppercase "Y" gives true; null, "y" and "N" give false.
            bool flag = boolInLCSFormat == "Y";
            return flag;
        }

        public static string getSerializedXml(Type type, Object value)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // A single empty prefix and namespace stops the serializer from adding the xsi and xsd
            // namespace declarations.
            ns.Add("", "");
            XmlSerializer xmlS = new XmlSerializer(type);
            Stream memoryStream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xmlS.Serialize(writer, value, ns);
            // Flush pushes the buffered output into the stream before it is rewound and read back.
            writer.Flush();
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
            String content = sr.ReadToEnd();
            // Drops everything up to the first '>', which is the XML declaration that the writer
            // emits ahead of the root element.
            content = content.Substring(content.IndexOf(">") + 1);
            return content;
        }
    }
}
