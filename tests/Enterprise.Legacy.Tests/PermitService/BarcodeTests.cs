/*
 * Checks that Barcode.getBarCode joins the permit's key fields from the SessionContext with
 * newlines, in the order shown, and appends a DRAFT line when its flag is true.
 */
using GenUtil.Util;
using PermitServiceLayer.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitService
{
    public class BarcodeTests
    {
        [Fact]
        public void ThePermitBarcodeCarriesThePermitKeyAndMarksADraft()
        {
            var context = new SessionContext
            {
                PermitAccountNo = 1234, PermitCd = "OSST", PermitCcYy = 2026, PermitMm = 12,
                PermitNo = "P000123", PermitSupSeqNo = 7, SupplementNbr = 2
            };

            Assert.Equal("1234\nOSST\n2026\n12\nP000123\n7\n2", new Barcode().getBarCode(context, false));
            Assert.Equal("1234\nOSST\n2026\n12\nP000123\n7\n2\nDRAFT", new Barcode().getBarCode(context, true));
        }
    }
}
