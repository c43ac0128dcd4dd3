/*
 * Checks that insertGratisWorkQueueDetails passes an email send failure back through the AppErrors
 * its caller supplies. The work queue fakes return queue 5 with one reason. The correspondence
 * fake answers sendEmailForAllApp with an AppErrors that holds one error. The test expects exactly
 * that message in its own AppErrors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Saving a gratis work queue item (McsWorkQueueCommandService.insertGratisWorkQueueDetails)
    /// with status Notify and an email address, on a queue item with one reason.
    /// </summary>
    public class McsWorkQueueCommandServiceTests
    {
        private readonly IrpFakes fakes = new IrpFakes();

        public McsWorkQueueCommandServiceTests()
        {
            // The texts come from AppResources, whose jurisdiction texts ship for the demo only.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, GenerateReportLedgerTests.DemoSettings>();
            // Only filled when unset, so a value placed by another test is kept.
            if (Constants.IrpSettings == null)
            {
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
        }

        [Fact]
        public void AnEmailThatCannotBeSentReportsItsErrorToTheCaller()
        {
            // Queue 5 matches the queue id passed to the method below.
            fakes.Of<IMcsWorkQueueQueryService>().Returns["getMcsWorkQueueDto"] = a => new McsWorkQueueDto { QueueId = 5 };
            fakes.Of<IMcsWorkQueueReasonsQueryService>().Returns["getMcsWorkQueueReasonsDtoListByQueueId"] = a => new List<McsWorkQueueReasonsDto> { new McsWorkQueueReasonsDto { ReasonTxt = "NO FEE" } };
            // Returned for every send call, whatever its arguments.
            AppErrors sendErrors = new AppErrors();
            sendErrors.addAppError(new AppError("EMAIL NOT SENT"));
            fakes.Of<ICorrespondenceCommandService>().Returns["sendEmailForAllApp"] = a => sendErrors;
            // Supplied by the test and filled by the method. It starts empty, so Single below sees
            // only what the method added.
            AppErrors appErrors = new AppErrors();

            fakes.Build<McsWorkQueueCommandService>().insertGratisWorkQueueDetails(5, Constants.GratisNotifictionStatus.Notify, "a@b.example", new List<CommentDtoVO>(), appErrors, new SessionContext());

            // Single fails if the method added any error besides the send error.
            Assert.Equal("EMAIL NOT SENT", appErrors.getIrpError().Single().Message);
        }
    }
}
