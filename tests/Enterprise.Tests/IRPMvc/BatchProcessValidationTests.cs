using System;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Xunit;
using Enterprise.Tests.IRPServiceLayer;
using IrpControllers = global::IRPMvc.Core.Controllers;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The batch page's checks of a posted run (BatchProcessesController.ValidateBatchProcess), on the controller the
    /// Startup container builds for a request, before any run is started.
    /// </summary>
    public class BatchProcessValidationTests : IDisposable
    {
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);
        private readonly IServiceScope scope = ControllerResolutionTests.host().CreateScope();

        /// <summary>The demo settings (AppResources texts), each application message given as its code and the texts put in it.</summary>
        public class MessageCodes : GenerateReportLedgerTests.DemoSettings
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                return targetMethod.Name == "ApplicationMessages" ? new AppError(args[0] + " " + string.Join(",", (string[])args[1])) : base.Invoke(targetMethod, args);
            }
        }

        public void Dispose()
        {
            scope.Dispose();
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;
        }

        [Fact]
        public void A_transmittal_posted_without_its_dates_asks_for_them()
        {
            var request = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            request.Features.Set<ISessionFeature>(new SessionFeature { Session = new ControllerResolutionTests.RequestSession() });
            new HttpContextAccessor().HttpContext = request;
            request.Request.Path = "/BatchProcesses/ProcessRequest/IRPBatchProcess";
            var batch = scope.ServiceProvider.GetRequiredService<IrpControllers.BatchProcessesController>();
            batch.ControllerContext = new ControllerContext(new ActionContext(request, new RouteData(), new ControllerActionDescriptor()));
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, MessageCodes>();

            // TRANSMITTAL picked and Proceed pressed with the From and To dates left blank (was an InvalidOperationException).
            AppErrors errors = batch.ValidateBatchProcess(new IRPBatchProcessVM { BatchProcess = Constants.IRPBatchProcessCode.TRANSMITTAL });

            Assert.Equal(new[] { "GEN1226 " + AppResources.lblFromDate, "GEN1226 " + AppResources.lblToDate }, errors.getIrpError().Select(e => e.getMessage()).ToArray());
        }
    }
}
