/*
 * Adapts a log4net logger to the ILog interface, passing each message and exception on unchanged
 * at the same level. Unlike SerilogLogger, it passes messages as objects, not converted strings.
 */
using System;
using int_logger;

namespace com.welvidex.feecalc.util
{
    /// <summary>
    /// Logger that writes through a log4net logger.
    /// </summary>
    public class Log4netLogger : ILog
    {
        /// <summary>
        /// Set once by the constructor, and every call goes through it.
        /// </summary>
        private readonly log4net.ILog _Logger;

        public Log4netLogger(log4net.ILog logger)
        {
            _Logger = logger;
        }

        public void Debug(object message)
        {
            _Logger.Debug(message);
        }

        public void Error(object message)
        {
            _Logger.Error(message);
        }

        public void Error(object message, Exception exception)
        {
            _Logger.Error(message, exception);
        }

        public void Fatal(object message)
        {
            _Logger.Fatal(message);
        }

        public void Fatal(object message, Exception exception)
        {
            _Logger.Fatal(message, exception);
        }

        public void Info(object message)
        {
            _Logger.Info(message);
        }

        public void Warn(object message)
        {
            _Logger.Warn(message);
        }
    }
}
