/*
 * Registers small fee classes with Unity interception and calls them through the resulting proxy,
 * capturing Serilog events in a list sink. A call that throws must still throw to the caller and
 * leave exactly one Error event carrying the exception and the method name. Each test replaces the
 * global Log.Logger before building the container, so its events go to its own sink.
 */
using System;
using System.Collections.Generic;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    public interface IFeeDivider
    {
        int Divide(int total, int parts);
    }

    public class FeeDivider : IFeeDivider
    {
        public int Divide(int total, int parts)
        {
            // Throws DivideByZeroException when parts is 0, the failure the first test drives.
            return total / parts;
        }
    }

    public interface IFeeTable
    {
        int Share(Dictionary<string, int> fees, string feeCode, int parts);
    }

    public class FeeTable : IFeeTable
    {
        public int Share(Dictionary<string, int> fees, string feeCode, int parts)
        {
            // Dividing by a parts of 0 throws DivideByZeroException, the case the second test
            // uses.
            return fees[feeCode] / parts;
        }
    }

    /// <summary>
    /// Fixed values, so the container has an IHttpTraceIdentifier to supply.
    /// </summary>
    public class FixedTraceIdentifier : IHttpTraceIdentifier
    {
        public string Id { get { return "t-1"; } }
        public string TraceId { get { return "t-1"; } }
        public string SpanId { get { return "s-1"; } }
        public string ParentSpanId { get { return string.Empty; } }
    }

    public class MethodInterceptorTests
    {
        private class ListSink : ILogEventSink
        {
            public readonly List<LogEvent> Events = new List<LogEvent>();

            public void Emit(LogEvent logEvent)
            {
                // Locked, as is the test's read, in case events arrive on another thread.
                lock (Events) { Events.Add(logEvent); }
            }
        }

        [Fact]
        public void FailingCallThroughTheInterceptorIsLoggedWithItsArgumentsAndStillThrown()
        {
            ListSink sink = new ListSink();
            Log.Logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger();
            IUnityContainer container = new UnityContainer();
            container.AddNewExtension<Unity.Interception.Interception>();
            container.RegisterType<IHttpTraceIdentifier, FixedTraceIdentifier>();
            container.RegisterTypeWithInterception<IFeeDivider, FeeDivider>();

            IFeeDivider divider = container.Resolve<IFeeDivider>();

            // A successful call passes through unchanged: 100 / 4 = 25.
            Assert.Equal(25, divider.Divide(100, 4));
            Assert.Throws<DivideByZeroException>(() => divider.Divide(100, 0));
            lock (sink.Events)
            {
                // Filtered on the exception type, so any events from the successful call do not
                // affect the count.
                LogEvent logged = Assert.Single(sink.Events, e => e.Exception is DivideByZeroException);
                Assert.Equal(LogEventLevel.Error, logged.Level);
                Assert.Contains("Divide", logged.RenderMessage());
                // Arguments are rendered as name=value, so the parameter name appears in the
                // message.
                Assert.Contains("parts=", logged.RenderMessage());
            }
        }

        [Fact]
        public void FailingCallWithAnArgumentXmlCannotWriteIsStillLogged()
        {
            ListSink sink = new ListSink();
            Log.Logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger();
            IUnityContainer container = new UnityContainer();
            container.AddNewExtension<Unity.Interception.Interception>();
            container.RegisterType<IHttpTraceIdentifier, FixedTraceIdentifier>();
            container.RegisterTypeWithInterception<IFeeTable, FeeTable>();

            IFeeTable table = container.Resolve<IFeeTable>();
            // A Dictionary argument: XmlSerializer cannot serialize a type implementing
            // IDictionary, yet the failing call must still be logged.
            Dictionary<string, int> fees = new Dictionary<string, int> { { "IRP", 100 } };

            Assert.Throws<DivideByZeroException>(() => table.Share(fees, "IRP", 0));
            lock (sink.Events)
            {
                LogEvent logged = Assert.Single(sink.Events, e => e.Exception is DivideByZeroException);
                Assert.Equal(LogEventLevel.Error, logged.Level);
                Assert.Contains("Share", logged.RenderMessage());
            }
        }
    }
}
