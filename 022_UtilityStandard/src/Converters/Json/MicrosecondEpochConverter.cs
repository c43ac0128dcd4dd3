using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;

namespace Utility.Standard.Converters.Json
{
    /// <summary>
    /// Method is used to convert DateTime to mili sec and vice versa
    /// </summary>
    public class MicrosecondEpochConverter : DateTimeConverterBase
    {
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// To Write Value as Json
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value != null)
            {
                var ticks = ((DateTime)value - _epoch).TotalMilliseconds;
                writer.WriteRawValue(ticks.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        ///  To Read Value as Json
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null) return null;
            return _epoch.AddMilliseconds(Convert.ToDouble(reader.Value));
        }
    }

}
