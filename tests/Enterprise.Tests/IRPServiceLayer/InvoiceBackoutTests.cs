/*
 * Backs out invoice 500's supplement through irpBackOutEdit with GVW credit cancellation by trans
 * log turned on, and expects error code GEN1427. The supplement has one vehicle with two earlier
 * GVW credits. The cancel-payment lookup answers invoice 600 when its fifth argument is 1 and
 * invoice 400 otherwise. Both static settings are saved first and restored in finally.
 */
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Backing out an invoice (IrpTransLogQueryService.irpBackOutEdit, program group INV) whose
    /// supplement's GVW credits were consumed, with the credits cancelled by trans log.
    /// </summary>
    public class InvoiceBackoutTests
    {
        [Fact]
        public void ACreditConsumedByALaterInvoiceBlocksTheBackoutWhateverTheCreditsAfterIt()
        {
            IrpTestSettings.Install();
            IIrpSettings published = Constants.IrpSettings;
            // A static flag shared with other tests, so its value is kept for the restore in
            // finally.
            bool byTranslog = Constants.IsGVWCreditcancellationByTranslog;
            var fakes = new IrpFakes();
            try
            {
                // Every IIrpSettings member now answers from the fake with a default value, an
                // empty array or list, or null.
                Constants.IrpSettings = (IIrpSettings)fakes.Get(typeof(IIrpSettings));
                Constants.IsGVWCreditcancellationByTranslog = true;
                SupplementDto supplement = new SupplementDto { AccountNbr = 1001, FltNbr = 1, FltExpCcYy = 2026, FltExpMm = 6, SuppNbr = 2, SuppTypeInd = "AVE", SuppStateInd = "C", CreateUserId = "CLERK", InvoiceNbrInd = 500 };
                fakes.Of<SupplementDao>().Returns["getSupplement"] = a => supplement;
                fakes.Of<VehicleFeeDao>().Returns["getBaseVehFeesDtos"] = a => new List<BaseVehFeesDto> { new BaseVehFeesDto { AccountNbr = 1001, FltNbr = 1, FltExpCcYy = 2026, FltExpMm = 6, SupNbr = 2, VehId = 7 } };
                IrpFake credits = fakes.Of<IMcsIrVehCreditQueryService>();
                // The two credits are listed in order, SupNbr 1 first and then SupNbr 0.
                credits.Returns["getMcsIrVehCreditDtosForGVWCredit"] = a => new List<McsIrVehCreditDto> { new McsIrVehCreditDto { AccountNbr = 1001, SupNbr = 1 }, new McsIrVehCreditDto { AccountNbr = 1001, SupNbr = 0 } };
                // Of the two answers, only 600 is later than the supplement's invoice 500. The
                // answer 400 is earlier.
                credits.Returns["getMcsIrVehCreditDtosForcancelpayment"] = a => new List<McsIrVehCreditDto> { new McsIrVehCreditDto { ConInvoiceNbr = (int)a[4] == 1 ? 600 : 400 } };
                SessionContext context = new SessionContext();
                context.setAccountNumber(1001);
                context.setFleetNumber(1);
                context.setFleetExpCcYy(2026);
                context.setFleetExpMm(6);
                context.setSupplementNbr(2);

                AppErrors errors = fakes.Build<IrpTransLogQueryService>().irpBackOutEdit(1, "INV", context, "", "", null);

                // The message is the code itself because IrpTestSettings.Install makes
                // ErrorMessages return its argument.
                Assert.Contains("GEN1427", errors.getIrpError().Select(e => e.getMessage()));
            }
            finally
            {
                Constants.IrpSettings = published;
                Constants.IsGVWCreditcancellationByTranslog = byTranslog;
            }
        }
    }
}
