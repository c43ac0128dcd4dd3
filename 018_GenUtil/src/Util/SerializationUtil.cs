/*
 * Converts objects to and from XML and JSON text with XmlSerializer, DataContractSerializer and
 * DataContractJsonSerializer. InvokeMethods returns "null" for a null object and otherwise tries
 * XmlSerializer first, falling back to DataContractSerializer when that throws; a failure of the
 * fallback propagates to the caller. The XML deserializers take the target type from the runtime
 * type of a sample object passed in, the JSON ones from T, and each reads the text as UTF-8 bytes.
 * GiveStringOfParas flattens a dictionary into "key-value#" pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace GenUtil.Util
{
    public class SerializationUtil
    {
        public static string InvokeMethods(object obj)
        {
            string strXml = string.Empty;
            if (obj == null)
                return "null";


            try
            {
                // XmlSerializer throws on types it cannot map, such as those without a public
                // parameterless constructor; the catch then retries with DataContractSerializer.
                strXml = serializeUsingXmlSerializer(obj);
            }
            catch (Exception)
            {
                try
                {
                    strXml = serializeUsingDataContractSerializer(obj);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }

            return strXml;
        }

        private static string serializeUsingXmlSerializer(object obj)
        {
            // The runtime type is used, so a derived object passed as a base reference is written
            // with all its own members.
            Type type = obj.GetType();
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                MemoryStream memoryStream = new MemoryStream();

                serializer.Serialize(memoryStream, obj);
                string strXml = Encoding.Default.GetString(memoryStream.ToArray());
                return strXml;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Serialize object to XML string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string serializeUsingDataContractSerializer(object obj)
        {
            Type type = obj.GetType();
            string serializeString = "";
            try
            {
                using (MemoryStream ms = new MemoryStream())
                using (StreamReader sr = new StreamReader(ms))
                {
                    DataContractSerializer dcs = new DataContractSerializer(type);
                    dcs.WriteObject(ms, obj);
                    // Rewinds to the start so the reader sees what WriteObject just wrote; without
                    // it ReadToEnd would start at the end and return "".
                    ms.Position = 0;

                    serializeString = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return serializeString;
        }

        /// <summary>
        /// DeSerialize object from XML string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T deserializeUsingDataContractSerializer<T>(string str, T obj)
        {
            // The sample object only supplies the runtime type to read and its contents are
            // ignored; it must not be null, as GetType is called on it.
            Type type = obj.GetType();
            object deserialized = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] byts = Encoding.UTF8.GetBytes(str);
                    ms.Write(byts, 0, byts.Length);
                    // Rewinds so ReadObject starts at the first byte written above.
                    ms.Position = 0;

                    DataContractSerializer dcs = new DataContractSerializer(type);
                    deserialized = dcs.ReadObject(ms);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return (T)deserialized;
        }

        public static string GiveStringOfParas(Dictionary<string, object> result)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kvpair in result)
            {
                sb.Append(kvpair.Key);
                sb.Append("-");
                // A null value appends nothing, so {"id": 5, "name": null} gives "id-5#name-#".
                sb.Append(kvpair.Value != null ? kvpair.Value.ToString() : kvpair.Value);
                sb.Append("#");
            }
            return sb.ToString();
        }

        public static string SerializeObject<T>(T obj)
        {
            // The runtime type of obj is used rather than T, and GetType on a null obj throws.
            XmlSerializer xml = new XmlSerializer(obj.GetType());

            StringBuilder strtmp = new StringBuilder();
            MemoryStream Stream = new MemoryStream();
            xml.Serialize(Stream, obj);
            byte[] byt = Stream.ToArray();
            // The bytes are decoded as UTF-8 and any byte order mark is skipped.
            using (StreamReader reader = new StreamReader(new MemoryStream(byt), Encoding.UTF8, true))
            {
                strtmp.Append(reader.ReadToEnd());
            }

            Stream.Close();
            return strtmp.ToString();
        }

        /// <summary>
        /// DeSerialize string
        /// </summary>
        /// <param name="xmlstring"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T DeSerializeObject<T>(string xmlstring, T obj)
        {
            XmlDocument doc = new XmlDocument();

            // Parsing first makes malformed text throw XmlException before deserializing; the
            // document's InnerXml is what then gets deserialized.
            doc.LoadXml(xmlstring);
            // The sample obj only supplies the type; it is replaced by the newly read object and
            // must not be null.
            XmlSerializer xml = new XmlSerializer(obj.GetType());
            // UTF-8 encoding keeps non-ASCII text intact through the round trip.
            byte[] byts = System.Text.Encoding.UTF8.GetBytes(doc.InnerXml);
            MemoryStream Stream = new MemoryStream(byts);

            obj = (T)xml.Deserialize(Stream);

            return obj;
        }

        /// <summary>
        /// json序列化對象
        /// </summary>
        /// <param name="t">要序列化成json的對象</param>
        /// <returns>json</returns>
        public static string JsonSerializeObject<T>(T t)
        {
            // Uses the compile-time type T rather than the runtime type, unlike the XML helpers
            // above.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, t);
            // The buffer is decoded as UTF-8, the encoding the JSON writer uses when writing to a
            // stream.
            string jsonString = Encoding.UTF8.GetString(stream.ToArray());
            stream.Close();
            return jsonString;
        }

        /// <summary>
        /// json反序列化對象
        /// </summary>
        /// <typeparam name="T">對象的類型</typeparam>
        /// <param name="jsonString">json字符串</param>
        /// <returns></returns>
        public static T JsonDeSerializeObject<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            // The text is turned into UTF-8 bytes to match what JsonSerializeObject produces, so
            // the two round-trip.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T p = (T)ser.ReadObject(stream);
            return p;
        }

    }
}
