/*
 * Declares a five-level logging contract; only Error and Fatal also accept an Exception.
 */
using System;

namespace com.welvidex.feecalc.util
{
    public interface ILog
    {
        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Error(object message);
        void Error(object message, Exception exception);
        void Fatal(object message);
        void Fatal(object message, Exception exception);
    }
}
