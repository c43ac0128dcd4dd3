/*
 * Builds a temporary authority barcode for one vehicle and checks both the fixed header of the
 * text and that its directory part lists the weight sub-file. Constants.AppUtil is swapped for the
 * fakes' IAppUtil so zip codes pass through unchanged, and it is restored in finally.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The temporary authority's cab card barcode (BarcodeTA) for a fleet with its account,
    /// address, weights and distances: the header's sub-file count matches the directory.
    /// </summary>
    public class TaBarcodeTests
    {
        [Fact]
        public void TheHeaderCountsTheWeightSubFileItsDirectoryLists()
        {
            IrpTestSettings.Install();
            IAppUtil published = Constants.AppUtil;
            var fakes = new IrpFakes();
            try
            {
                fakes.Of<IAppUtil>().Returns["convertZipCode"] = a => a[0];
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));
                fakes.Of<WeightGroupDao>().Returns["fetchWeightGroup"] = a => new WeightGroupDto { MaxGrossWgtQ = 80000 };
                BarcodeTA barcode = fakes.Build<BarcodeTA>();
                FleetDto fleet = new FleetDto { RegistrantName = "ACME HAULING", FltExpYear = 2026 };
                AddressDto address = new AddressDto { Line1 = "1 MAIN ST", CityDesc = "SPRINGFIELD", JUR = "ID", ZIP = "83701" };
                // The test calls Init with the account, fleet, address, weights and mileage before
                // getBarCode; the weight and mileage lists given here are empty.
                barcode.Init(new AccountDto(), fleet, address, new List<WeightDto>(), new List<MileageDto>());

                RegistrantDto registrant = new RegistrantDto { PlateNbr = "TA1234", StkrNbr = "D5678" };
                registrant.setTmpAuthIssDt(new DateTime(2026, 1, 5));
                registrant.setTmpAuthExpDt(new DateTime(2026, 2, 4));
                VehicleDto vehicle = new VehicleDto { VIN = "1XKAD49X0DJ123456", ModelCCYY = "2019", Axles = 3 };
                string text = barcode.getBarCode(vehicle, new VehicleSupplementDto { SafeF = "Y" }, registrant, new SupplementDto(), null);

                // The jurisdiction code in the expected header comes from whichever settings
                // IrpTestSettings.Install left in Constants.UtilSettings, so the prefix follows
                // the installed settings.
                Assert.StartsWith("@\n\u001c\rAAMVA" + Constants.UtilSettings.JurCodeForBarCode + "01" + "03" + "MC", text);
                // Only the text before the first "\nMAN" is searched, so an RW that appears later
                // in the body would not satisfy the check.
                Assert.Contains("RW", text.Substring(0, text.IndexOf("\nMAN")));
            }
            finally
            {
                Constants.AppUtil = published;
            }
        }
    }
}
