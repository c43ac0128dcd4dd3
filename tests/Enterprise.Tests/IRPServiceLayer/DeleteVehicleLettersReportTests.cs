/*
 * Checks that letters from two supplements end up in one merged report.
 * CredencialAssignment.printOrShowDeleteVehicleLetters gets a dictionary mapping each supplement
 * to its letter files. The fake AppUtil returns each file name as given and returns Merged.pdf
 * from the merge. The test swaps the static AppUtil and IrpSettings for fakes and restores the
 * published ones in finally.
 */
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The letters of several electronic invoices shown after credential assignment
    /// (CredencialAssignment.printOrShowDeleteVehicleLetters): one report holds every
    /// supplement's letters.
    /// </summary>
    public class DeleteVehicleLettersReportTests
    {
        [Fact]
        public void ASecondSupplementsLetterIsMergedBesideTheFirstsSingleLetter()
        {
            IrpTestSettings.Install();
            // The published statics are kept so the finally block can restore them for other tests
            // running in the same process.
            IAppUtil published = Constants.AppUtil;
            IIrpSettings publishedIrp = Constants.IrpSettings;
            var fakes = new IrpFakes();
            try
            {
                // Keeps the installed IRP settings if there are any; only a null value is replaced
                // by a fake.
                Constants.IrpSettings = publishedIrp ?? (IIrpSettings)fakes.Get(typeof(IIrpSettings));
                // The report file name is the first argument unchanged, so the letter names reach
                // the merge as listed.
                fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => a[0];
                fakes.Of<IAppUtil>().Returns["mergePdfFiles"] = a => "Merged.pdf";
                // The static is set before Build so the service sees the fake AppUtil.
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));
                // Both payments asked for electronic delivery of their receipts.
                fakes.Of<IIRPUICPaymentQueryService>().Returns["getMvFinPayDtoByFinancialTrans"] = a => new MvFinPayDto { ElecDelTypeInd = "D" };
                CredencialAssignment credencialAssignment = fakes.Build<CredencialAssignment>();
                // The first supplement has electronic type E and one receipt; the second has a
                // blank type and one voucher.
                var letters = new Dictionary<SupplementDto, List<string>>
                {
                    { new SupplementDto { ElecDeliveryType = "E", FinancialTrans = 1 }, new List<string> { "Payment_Receipt_1.pdf" } },
                    { new SupplementDto { ElecDeliveryType = "", FinancialTrans = 2 }, new List<string> { "Voucher_2.pdf" } },
                };
                AppErrors errors = new AppErrors();
                SessionContext context = new SessionContext();

                credencialAssignment.printOrShowDeleteVehicleLetters(letters, "Credentials", ref errors, context);

                // Assert.Single also proves both letters went into one merge rather than two.
                var merge = Assert.Single(fakes.Of<IAppUtil>().Calls.Where(c => c.Method == "mergePdfFiles"));
                // The receipt comes before the voucher in the merge list.
                Assert.Equal(new[] { "Payment_Receipt_1.pdf", "Voucher_2.pdf" }, (List<string>)merge.Args[0]);
                // The session shows the merged file, not either single letter.
                Assert.Equal("Merged.pdf", context.ReportPath);
            }
            finally
            {
                // Restored even when an assertion fails, so the fakes never leak into later tests.
                Constants.AppUtil = published;
                Constants.IrpSettings = publishedIrp;
            }
        }
    }
}
