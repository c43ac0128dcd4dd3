/*
 * Backs out a paid NEW supplement's payment through IrpTransLogCommandService.backOut and checks
 * the escrow credit written for the invoice's CAD amount due. The constructor installs
 * MessageSettings, which layers application messages over DemoSettings, and sets up a session on
 * supplement 2. The test changes three static Constants for the run and restores them in finally
 * before it asserts, so a failing call never leaves them changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Backing out a paid supplement's payment (IrpTransLogCommandService.backOut, program group PAY)
    /// in a Canadian jurisdiction, on an invoice with a CAD amount due and no escrow credit yet.
    /// </summary>
    public class IrpTransLogCommandServiceTests
    {
        private readonly IrpFakes fakes = new IrpFakes();
        private readonly SessionContext context = new SessionContext();

        public IrpTransLogCommandServiceTests()
        {
            // The texts come from AppResources, whose jurisdiction texts ship for the demo only.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, MessageSettings>();
            // Only filled when unset, so a value placed by another test is kept.
            if (Constants.IrpSettings == null)
            {
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
            context.setAccountNumber(100);
            context.setFleetNumber(1);
            context.setFleetExpCcYy(2026);
            context.setFleetExpMm(6);
            context.setSupplementNbr(2);
        }

        /// <summary>The demo settings, with each application message its code.</summary>
        public class MessageSettings : GenerateReportLedgerTests.DemoSettings
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // Returns a new AppError whose text is the code passed as the first argument, so
                // errors can be matched by code.
                return targetMethod.Name == "ApplicationMessages" ? new AppError((string)args[0]) : base.Invoke(targetMethod, args);
            }
        }

        [Fact]
        public void WithApplicationEscrowTheCadAmountOfACancelledPaymentIsCreditedToTheApplicationEscrow()
        {
            // Every getSupplement call returns this supplement. Its invoice 500 matches the
            // invoice fetched next.
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => new SupplementDto { AccountNbr = 100, SuppTypeInd = "NEW", SuppStateInd = "P", FinancialTrans = 7, InvoiceNbrInd = 500 };
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto();
            // 40 is the CAD amount due that the credit is expected to carry.
            fakes.Of<EntInvoiceDao>().Returns["fetchInvDtls"] = a => new EntInvoiceDto { InvoiceNo = 500, InvoiceAmtDueCad = 40 };
            fakes.Of<MvCartDao>().Returns["IsCartInsertedIntoRMS"] = a => true;
            fakes.Of<IIRPUICPaymentQueryService>().Returns["getMvFinPayDtoByFinancialTrans"] = a => new MvFinPayDto();
            bool publishedCanadian = Constants.IsCanadianJurisdiction;
            bool publishedEscrow = Constants.IsApplicationEscrow;
            IAppUtil publishedAppUtil = Constants.AppUtil;
            try
            {
                Constants.IsCanadianJurisdiction = true;
                Constants.IsApplicationEscrow = true;
                // Taken from the same IrpFakes, so its calls are recorded with the others and it
                // answers with defaults.
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));

                fakes.Build<IrpTransLogCommandService>().backOut(0, TransLog.MICRO_PAYMENT_PROCESS, context, "", "", null, false);
            }
            finally
            {
                Constants.IsCanadianJurisdiction = publishedCanadian;
                Constants.IsApplicationEscrow = publishedEscrow;
                Constants.AppUtil = publishedAppUtil;
            }

            // Single also fails if no escrow row was inserted, or more than one.
            MvCustCrEscrowDto credit = (MvCustCrEscrowDto)fakes.Of<MvCustCrEscrowDao>().Calls.Single(c => c.Method == "insertMvCustCrEscrowDto").Args[0];
            Assert.Equal("CIESCIRP", credit.EscrowPayType);
            // 40 is the invoice's InvoiceAmtDueCad, set above.
            Assert.Equal(40, credit.CrAmtCur);
        }
    }
}
