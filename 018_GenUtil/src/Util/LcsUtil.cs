/*
 * Converts between the fixed-format strings used in LCS messages and .NET values. It handles
 * fixed-width dates and timestamps, "Y" flags, one-character post code and registration codes, and
 * message status codes. It also turns an object into XML text with the XML declaration removed.
 * Every method is static and stands alone: none of them shares state, so they can be called in any
 * order.
 */
using System;
using GenUtil.Dto.LCS;
using LcsEnums = GenUtil.Dto.LCS.LcsEnums;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Text;
namespace GenUtil.Util
{
    public class LcsUtil
    {
        /// <summary>
        /// Characters 0-3 are read as the year, 4-5 as the month and 6-7 as the day; anything after
        /// the eighth character is ignored, and the result has no time part. Null gives
        /// DateTime.MinValue. A string shorter than eight characters (including empty) makes
        /// Substring throw, and non-digits make Convert.ToInt32 throw.
        /// </summary>
        public static DateTime ConvertToDateTime(string dateInLCSFormat)
        {
            if (dateInLCSFormat == null)
            {
                return DateTime.MinValue;
            }
            return new DateTime(Convert.ToInt32(dateInLCSFormat.Substring(0, 4)), Convert.ToInt32(dateInLCSFormat.Substring(4, 2)), Convert.ToInt32(dateInLCSFormat.Substring(6, 2)));
        }

        /// <summary>
        /// The result is always 20 digits: 14 for year through second, then six fractional-second
        /// digits, which is microsecond precision.
        /// </summary>
        public static string DateTimeToTSElement(DateTime datetime)
        {
            return datetime.ToString("yyyyMMddHHmmssffffff");
        }
        public static string DateToYYYYMMDDElement(DateTime datetime)
        {
            return datetime.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Only an exact uppercase "Y" gives true; "y", "N", empty and null all give false.
        /// </summary>
        public static bool ConvertToBool(string boolInLCSFormat)
        {
            return ("Y" == boolInLCSFormat);
        }

        /// <summary>
        /// Only "0", "1" and "2" are recognised; any other value, including null or one with
        /// surrounding spaces, maps to InvalidCode rather than throwing.
        /// </summary>
        public static LcsEnums.PostCodeStatus ConvertToPostCodeStatus(string postCodeStatusInLcsFormat)
        {
            if (postCodeStatusInLcsFormat == "0")
            {
                return LcsEnums.PostCodeStatus.NoPostalCode;
            }
            if (postCodeStatusInLcsFormat == "1")
            {
                return LcsEnums.PostCodeStatus.CanadianPostalCode;
            }
            if (postCodeStatusInLcsFormat == "2")
            {
                return LcsEnums.PostCodeStatus.USZipCode;
            }
            return LcsEnums.PostCodeStatus.InvalidCode;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "i" or "I " maps to InvalidRegType.
        /// </summary>
        public static LcsEnums.RegType ConvertToRegType(string regTypeInLcsFormat)
        {
            if (regTypeInLcsFormat == "I")
            {
                return LcsEnums.RegType.Individual;
            }
            if (regTypeInLcsFormat == "C")
            {
                return LcsEnums.RegType.Company;
            }
            if (regTypeInLcsFormat == "J")
            {
                return LcsEnums.RegType.Joint;
            }
            if (regTypeInLcsFormat == "P")
            {
                return LcsEnums.RegType.ProrateFleet;
            }
            if (regTypeInLcsFormat == "F")
            {
                return LcsEnums.RegType.OtherFleet;
            }
            return LcsEnums.RegType.InvalidRegType;
        }

        /// <summary>
        /// Reverse of ConvertToRegType. InvalidRegType, or any other value, gives an empty string,
        /// so it does not round-trip back to the original bad input.
        /// </summary>
        public static string RegTypeToString(LcsEnums.RegType regType)
        {
            if (regType == LcsEnums.RegType.Individual)
            {
                return "I";
            }
            if (regType == LcsEnums.RegType.Company)
            {
                return "C";
            }
            if (regType == LcsEnums.RegType.Joint)
            {
                return "J";
            }
            if (regType == LcsEnums.RegType.ProrateFleet)
            {
                return "P";
            }
            if (regType == LcsEnums.RegType.OtherFleet)
            {
                return "F";
            }
            return "";
        }

        /// <summary>
        /// Adding an empty prefix mapped to an empty namespace keeps the serializer from writing
        /// the xmlns:xsi and xmlns:xsd attributes. The XML is written as UTF-8 into memory and then
        /// read back as a string.
        /// </summary>
        public static string getSerializedXml(Type type, object value)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            XmlSerializer xs = new XmlSerializer(type);
            Stream stream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);
            xs.Serialize(xmlWriter, value, ns);
            xmlWriter.Flush();
            // The writer leaves the stream position at the end, so without this rewind ReadToEnd
            // would return an empty string.
            stream.Seek(0, SeekOrigin.Begin);
            string csSerializedXML = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            // Find the end of the XML declaration
            return csSerializedXML.Substring(csSerializedXML.IndexOf(">") + 1);
        }

        /// <summary>
        /// A status that StringUtil.isEmpty accepts counts as OK, as does exactly "0"; every other
        /// value, including "00", is not OK.
        /// </summary>
        public static bool isMessageStatusOK(string status)
        {
            if ((StringUtil.isEmpty(status)) || (status == "0"))
            {
                return true;
            }
            return false;
        }
    }
}
