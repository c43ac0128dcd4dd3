/*
 * Checks two writing steps of ErrorCorrectionPaymentCommandService. doPrePayment must refuse an
 * invoice that is already paid and leave the supplement alone. transferFleetAfterPayment reads the
 * correction fleet and the live fleet and updates the live fleet. Both tests build the service
 * from one shared fake set. They then read the recorded DAO calls to see what was written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Error correction payment steps that write (ErrorCorrectionPaymentCommandService): the
    /// pre-payment invoice checks and the fleet transfer after payment.
    /// </summary>
    public class ErrorCorrectionPaymentCommandTests
    {
        /// <summary>
        /// A fresh set of fakes for each test, since xUnit creates a new instance of the class for
        /// every fact.
        /// </summary>
        private readonly IrpFakes fakes = new IrpFakes();

        public ErrorCorrectionPaymentCommandTests()
        {
            IrpTestSettings.Install();
            // The transaction timeout is read from the IRP settings; blank settings give none.
            if (Constants.IrpSettings == null)
            {
                // DispatchProxy builds an IIrpSettings whose calls are answered by
                // IrpTestSettings, used only when no settings are installed.
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
        }

        [Fact]
        public void PrePaymentOfAnAlreadyPaidInvoiceIsRefusedAndSavesNothing()
        {
            // The invoice returned for any lookup has number 55 and status P.
            EntInvoiceDto paid = new EntInvoiceDto();
            paid.setInvoiceNo(55);
            paid.setInvoiceStatus("P");
            fakes.Of<EntInvoiceDao>().Returns["fetchInvDtls"] = a => paid;
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => new SupplementDto();

            // After the session and supplement come an empty fee array, today, false, null, N,
            // zero and an empty fee list.
            PrePaymentResponseDto result = fakes.Build<ErrorCorrectionPaymentCommandService>().doPrePayment(new SessionContext(), new SupplementDto(),
                new CorrectionSupplementFeeDto[0], DateTime.Today, false, null, "N", 0m, new List<MvSrvcTransFeeDto>());

            // IRPPAY46 is among the returned errors, and no updateSupplementFor call was recorded
            // after it.
            Assert.Contains("IRPPAY46", result.getIrpErrors().getIrpError().Select(e => e.getMessage()));
            Assert.DoesNotContain(fakes.Of<SupplementDao>().Calls, c => c.Method == "updateSupplementFor");
        }

        [Fact]
        public void FleetTransferAfterPaymentCopiesOnlyTheCorrectedFieldsOntoTheLiveFleet()
        {
            // The correction fleet's values: DBA CORRECTION DBA, commodity class C2.
            CorrectionFleetDto correction = new CorrectionFleetDto();
            correction.setDba("CORRECTION DBA");
            correction.setCommodityClass("C2");
            fakes.Of<CorrectionFleetDao>().Returns["getCorrFlDetails"] = a => correction;
            // Each fetch builds a new live fleet: DBA LIVE DBA, class C1, registration name LIVE
            // CARRIER.
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a =>
            {
                FleetDto live = new FleetDto();
                live.setDba("LIVE DBA");
                live.setCommodityClass("C1");
                live.setRegistrationName("LIVE CARRIER");
                return live;
            };

            fakes.Build<ErrorCorrectionPaymentCommandService>().transferFleetAfterPayment(new SessionContext(), false);

            // Exactly one updateFleet call, whose first argument is the fleet written back.
            FleetDto updated = (FleetDto)fakes.Of<FleetDao>().Calls.Single(c => c.Method == "updateFleet").Args[0];
            // The correction's DBA is not copied; the live DBA stays.
            Assert.Equal("LIVE DBA", updated.getDba());
            // The commodity class is copied from the correction, so C1 becomes C2.
            Assert.Equal("C2", updated.getCommodityClass());
        }
    }
}
