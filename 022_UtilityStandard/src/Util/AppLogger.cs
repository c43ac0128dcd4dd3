using System;
using System.Text;
using Serilog;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Application logger. Writes through Serilog's static Log.Logger, which the programs configure
    /// at start; the logger name goes out as the SourceContext property. Loggers are often made in
    /// static field initialisers before Serilog is configured, so the Serilog logger is looked up
    /// again whenever Log.Logger has been replaced.
    /// CommonProcess collects batch lines in a buffer that DisplayLog writes out as one entry.
    /// </summary>
    [Serializable]
    public class AppLogger
    {
        private readonly string name;
        [NonSerialized]
        private ILogger root;
        [NonSerialized]
        private ILogger log;
        [NonSerialized]
        private StringBuilder buffer;
        private string filePrefix;

        public AppLogger(Type type) : this(type == null ? "Application" : type.FullName)
        {
        }

        public AppLogger(string name)
        {
            this.name = string.IsNullOrEmpty(name) ? "Application" : name;
        }

        /// <summary>Logger without a class name, for code that has no type at hand.</summary>
        public static AppLogger getLogger()
        {
            return new AppLogger("Application");
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>Prefix put before each line collected by CommonProcess.</summary>
        public string FilePrefix
        {
            get { return filePrefix; }
            set { filePrefix = value; }
        }

        private ILogger Logger
        {
            get
            {
                ILogger current = Log.Logger;
                if (log == null || !ReferenceEquals(current, root))
                {
                    root = current;
                    log = current.ForContext(Serilog.Core.Constants.SourceContextPropertyName, name);
                }
                return log;
            }
        }

        public bool IsDebugEnabled
        {
            get { return Logger.IsEnabled(Serilog.Events.LogEventLevel.Debug); }
        }

        public void debug(string message)
        {
            Logger.Debug(message);
        }

        public void debug(string message, params object[] args)
        {
            Logger.Debug(Format(message, args));
        }

        public void info(string message)
        {
            Logger.Information(message);
        }

        public void info(string message, Exception exception)
        {
            Logger.Information(exception, message);
        }

        public void warn(string message)
        {
            Logger.Warning(message);
        }

        public void warn(string message, Exception exception)
        {
            Logger.Warning(exception, message);
        }

        public void error(string message)
        {
            Logger.Error(message);
        }

        public void error(string message, Exception exception)
        {
            Logger.Error(exception, message);
        }

        public void fatal(string message)
        {
            Logger.Fatal(message);
        }

        public void fatal(string message, Exception exception)
        {
            Logger.Fatal(exception, message);
        }

        /// <summary>Collects one batch line (time-stamped) for DisplayLog and logs it at Information.</summary>
        public void CommonProcess(string message)
        {
            if (buffer == null)
            {
                buffer = new StringBuilder();
            }
            buffer.AppendLine("[" + DateTime.Now.ToString("HH:mm:ss") + "]" + filePrefix + message);
            Logger.Information(message);
        }

        /// <summary>Writes the lines collected by CommonProcess as one entry and clears them.</summary>
        public void DisplayLog()
        {
            if (buffer == null || buffer.Length == 0)
            {
                return;
            }
            Logger.Information("{BatchLog}", buffer.ToString());
            buffer.Clear();
        }

        private static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return message;
            }
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(" ", args);
            }
        }
    }
}
