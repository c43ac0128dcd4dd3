/*
 * Wraps one log4net logger per name. A null type, or a null or empty name, falls back to
 * "GenUtil". The ILog is looked up lazily on first use from the repository of the assembly that
 * holds AppLogger. Because it is not serialized, a deserialized instance looks it up again by the
 * stored name. Each level method forwards directly to the matching ILog call.
 */
using System;
using log4net;

namespace GenUtil.Util
{
    /// <summary>
    /// The application's logger: a thin wrapper over a log4net logger named after the calling
    /// class (or the name given). Every part creates one per class and logs entry/exit with
    /// debug and failures with fatal.
    /// </summary>
    [Serializable]
    public class AppLogger
    {
        [NonSerialized]
        private ILog log;
        /// <summary>
        /// Serialized with the object, which lets the Log property rebuild the logger after
        /// deserialization.
        /// </summary>
        private readonly string name;

        public AppLogger(Type type)
        {
            name = type == null ? "GenUtil" : type.FullName;
        }

        public AppLogger(string name)
        {
            this.name = string.IsNullOrEmpty(name) ? "GenUtil" : name;
        }

        private ILog Log
        {
            get
            {
                // Null on first use and after deserialization. The lookup runs then and is reused
                // on later calls.
                if (log == null)
                {
                    log = LogManager.GetLogger(typeof(AppLogger).Assembly, name);
                }
                return log;
            }
        }

        /// <summary>
        /// Lets callers skip building costly debug text when debug output is off.
        /// </summary>
        public bool isDebugEnabled()
        {
            return Log.IsDebugEnabled;
        }

        public void debug(string message)
        {
            Log.Debug(message);
        }

        public void debug(string message, Exception e)
        {
            Log.Debug(message, e);
        }

        public void info(string message)
        {
            Log.Info(message);
        }

        public void info(string message, Exception e)
        {
            Log.Info(message, e);
        }

        public void warn(string message)
        {
            Log.Warn(message);
        }

        public void warn(string message, Exception e)
        {
            Log.Warn(message, e);
        }

        public void error(string message)
        {
            Log.Error(message);
        }

        public void error(string message, Exception e)
        {
            Log.Error(message, e);
        }

        public void fatal(string message)
        {
            Log.Fatal(message);
        }

        public void fatal(string message, Exception e)
        {
            Log.Fatal(message, e);
        }
    }
}
