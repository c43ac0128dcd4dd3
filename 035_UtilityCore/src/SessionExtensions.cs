using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core
{
    /// <summary>
    /// Extends the Microsoft session interface with our 
    /// own methods and behaviors to manage state across
    /// our pages and code.
    /// </summary>
    public static class SessionExtensions
    {
        /// <summary>
        /// Returns the session contextof the specified session.
        /// </summary>
        /// <param name="session">The current session to be used</param>
        /// <returns>Returns the session context.</returns>
        public static WebSessionContext GetSessionContext(this ISession session)
        {
            // A new wrapper is built on every call, so any state must live in the session itself
            // and not in the wrapper.
            return new WebSessionContext(session);
        }

        /// <summary>
        /// Returns the id of the parent session as a string
        /// using the specified session object.
        /// </summary>
        /// <param name="session">The current session to be used</param>
        /// <returns>Returns the Id of the parent session.</returns>
        public static string GetParentSessionId(this ISession session)
        {
            // Reads back the value that SetParentSessionId stored; returns null when none has been
            // set.
            return Get<string>(session, "ParentSessionId");
        }

        /// <summary>
        /// Sets the session id of the parent session to the given value.
        /// </summary>
        /// <param name="session">The current session to be used</param>
        /// <param name="value">The session id to be set</param>
        public static void SetParentSessionId(this ISession session, string value)
        {
            Set<string>(session, "ParentSessionId", value);
        }

        /// <summary>
        /// Returns the session id of the current session as a string
        /// using the specified session object. 
        /// </summary>
        /// <param name="session">The current session to be used</param>
        /// <returns>Returns the Id of the current session.</returns>
        public static string GetCurrentSessionId(this ISession session)
        {
            return Get<string>(session, "CurrentSessionId");
        }

        /// <summary>
        /// Sets the session id of the current session to the given value. 
        /// </summary>
        /// <param name="session">The current session to be used</param>
        /// <param name="value">The session id to be set</param>
        public static void SetCurrentSessionId(this ISession session, string value)
        {
            Set<string>(session, "CurrentSessionId", value);
        }

        /// <summary>
        /// Serializes the given value into the provided session, using the
        /// specified key.
        /// </summary>
        /// <typeparam name="T">Data type to serialize</typeparam>
        /// <param name="session">The session object to serialize the data to.</param>
        /// <param name="key">The key that identifies the data.</param>
        /// <param name="value">The value to be serialized to the session.</param>
        public static void Set<T>(this ISession session, string key, T value)
        {
            // Dates are written with Constants.DateFormat, and Get must read them with the same
            // format or they will not parse back into dates.
            session.SetString(key, JsonConvert.SerializeObject(value, new JsonSerializerSettings { Formatting = Formatting.None, Converters = new[] { new IsoDateTimeConverter() { DateTimeFormat = Constants.DateFormat } } }));
        }

        /// <summary>
        /// Retrieves the data from session that is identified by the given key.
        /// </summary>
        /// <typeparam name="T">Data type to retrieve</typeparam>
        /// <param name="session">The session object to retrieve the data from.</param>
        /// <param name="key">The key that identifies the data.</param>
        /// <returns>Returns the existing contents of the session identified by the provided key.</returns>
        public static T Get<T>(this ISession session, string key)
        {
            // GetString returns null when the key is missing, which is the case the next line
            // handles.
            var value = session.GetString(key);
            // A missing key gives default(T), which is null for reference types and zero or false
            // for value types, so a stored zero and an absent key look the same.
            return value == null ? default(T) : JsonConvert.DeserializeObject<T>(value, new JsonSerializerSettings { Converters = new[] { new IsoDateTimeConverter() { DateTimeFormat = Constants.DateFormat } } });
        }
    }
}
