using System;
using IRPMvc.Core.Controllers;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The page header of the vehicle screens: each screen's fleet and supplement fields become the
    /// SupplementVM the header shows, unless the page already carries one.
    /// </summary>
    public class VehicleControllerTests
    {
        [Fact]
        public void The_fleet_vehicle_page_header_is_built_from_its_fleet_and_supplement_fields()
        {
            var model = new FleetVehicleVM
            {
                AccountNo = "1234", FleetNo = "007", FltExpMonth = "03", FltExpYear = "2025", SupplementNo = "002",
                Tin = 555, USDOTNo = "000012345", DbaName = "DBA", CMVFleetType = "FLEET TYPE",
                SupplementEffDate = new DateTime(2025, 3, 1), SupplementDesc = "ADD VEHICLE", RegistrantName = "CARRIER"
            };

            SupplementVM header = VehicleController.CopySupplementVMData(model);

            Assert.Equal(1234, header.AccountNO);
            Assert.Equal((short)7, header.FleetNo);
            Assert.Equal((short)3, header.FleetExpiryMonth);
            Assert.Equal((short)2025, header.FleetExpiryYear);
            Assert.Equal((short)2, header.SupplementNo);
            Assert.Equal(555, header.Tin);
            Assert.Equal(12345, header.USDOTNo);
            Assert.Equal(StringUtil.DateToString(new DateTime(2025, 3, 1)), header.SupplementEffDate);
            Assert.Equal("VEHICLE", header.ModulesName);
        }

        [Fact]
        public void A_delete_vehicle_page_that_carries_its_header_keeps_it()
        {
            var carried = new SupplementVM { AccountNO = 99 };
            var model = new DeleteVehicleVM { AccountNo = "1234", supplementVM = carried };

            Assert.Same(carried, VehicleController.CopySupplementVMData(model));
        }
    }
}
