/*
 * Defines the ILog logging interface, a Serilog-backed implementation of it, and LogFactory, which
 * hands out loggers. Every factory method ends in GetLogger. GetLogger ignores its argument and
 * returns a new SerilogLogger. That logger turns each message into a string and forwards it to
 * Serilog's static Log at the matching level.
 */
using System;
using int_logger;
using Serilog;

namespace int_logger
{
    public interface ILog
    {
        void Debug(object message);
        void Error(object message);
        void Error(object message, Exception exception);
        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void Info(object message);
        void Warn(object message);
    }
}

namespace com.welvidex.feecalc.util
{
    public class LogFactory
    {
        private static readonly LogFactory instance = new LogFactory();

        /// <summary>
        /// The type is unused, and each call builds a new logger with no state of its own, so every
        /// returned logger behaves the same.
        /// </summary>
        public static ILog GetLogger(Type type)
        {
            return new SerilogLogger();
        }

        /// <summary>
        /// The name is ignored as well.
        /// </summary>
        public static ILog getLog(string name)
        {
            return GetLogger(null);
        }

        public static LogFactory getInstance()
        {
            return instance;
        }

        public ILog getLogger(Type type)
        {
            return GetLogger(type);
        }
    }

    public class SerilogLogger : ILog
    {
        public void Debug(object message)
        {
            // Convert.ToString turns a null message into an empty string instead of throwing.
            Log.Debug(Convert.ToString(message));
        }

        public void Error(object message)
        {
            Log.Error(Convert.ToString(message));
        }

        public void Error(object message, Exception exception)
        {
            // Serilog takes the exception before the message template, the reverse of this
            // interface's parameter order.
            Log.Error(exception, Convert.ToString(message));
        }

        public void Fatal(object message)
        {
            Log.Fatal(Convert.ToString(message));
        }

        public void Fatal(object message, Exception exception)
        {
            Log.Fatal(exception, Convert.ToString(message));
        }

        public void Info(object message)
        {
            Log.Information(Convert.ToString(message));
        }

        public void Warn(object message)
        {
            Log.Warning(Convert.ToString(message));
        }
    }
}
