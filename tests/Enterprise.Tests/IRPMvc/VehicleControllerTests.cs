/*
 * Calls VehicleController's helpers directly, with no web site running: CopySupplementVMData,
 * which turns a vehicle page model into the SupplementVM header; the address round trip between a
 * DTO and its hidden string; and Compare's handling of unset plate flags. Private instance methods
 * are reached by reflection and run on a controller made with GetUninitializedObject. No
 * constructor runs, so every field keeps its default, and these calls hold only while the methods
 * read nothing a constructor would set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using IRPMvc.Core.Controllers;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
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
            // The model's fields are strings, some with leading zeros; the asserts show them
            // parsed to numbers, so FleetNo "007" gives 7, SupplementNo "002" gives 2 and USDOTNo
            // "000012345" gives 12345.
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
            // The header keeps the effective date as text, so the expected value is built with the
            // same StringUtil.DateToString rather than a fixed format.
            Assert.Equal(StringUtil.DateToString(new DateTime(2025, 3, 1)), header.SupplementEffDate);
            // The model sets no module name; the header still names the vehicle module.
            Assert.Equal("VEHICLE", header.ModulesName);
        }

        [Fact]
        public void A_delete_vehicle_page_that_carries_its_header_keeps_it()
        {
            var carried = new SupplementVM { AccountNO = 99 };
            // The carried header's AccountNO 99 differs from the model's "1234", so returning the
            // same instance proves no new header was built from the fields.
            var model = new DeleteVehicleVM { AccountNo = "1234", supplementVM = carried };

            Assert.Same(carried, VehicleController.CopySupplementVMData(model));
        }

        /// <summary>
        /// Picks the non-public instance method by name and by the argument's exact runtime type,
        /// which skips overloads for other DTO types. If nothing matches, GetMethod returns null
        /// and the Invoke throws, failing the test.
        /// </summary>
        private static object call(string name, object argument) =>
            typeof(VehicleController).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, new[] { argument.GetType() })
                .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(VehicleController)), new[] { argument });

        /// <summary>The domicile address the vehicle page's Override kept (its hidden string) is read back, so it is not validated again.</summary>
        [Fact]
        public void The_overridden_domicile_address_of_the_vehicle_page_is_read_back()
        {
            var domicile = new McsIrRegOwnerAddrDto { AddressType = "D", AddrLine1 = "1 MAIN ST", AddrLine2 = "", Jur = "OH", Zip = "43215", City = "COLUMBUS", Country = "US" };

            // The inner call builds the hidden string from the DTO and the outer call parses it
            // back into a list, which must hold that one address.
            var read = (List<McsIrRegOwnerAddrDto>)call("extractPreviousAddressDtos", call("getAddressStringFromDto", domicile));

            Assert.Equal("D", Assert.Single(read).AddressType);
            Assert.Equal("1 MAIN ST", read[0].AddrLine1);
        }

        /// <summary>The same on the vehicle correction page.</summary>
        [Fact]
        public void The_overridden_domicile_address_of_the_vehicle_correction_page_is_read_back()
        {
            var domicile = new McsIrCorRegOwnerAddrDto { AddressType = "D", AddrLine1 = "1 MAIN ST", AddrLine2 = "", Jur = "OH", Zip = "43215", City = "COLUMBUS", Country = "US" };

            // The correction page has its own DTO type and its own pair of methods, so its round
            // trip is checked on its own.
            var read = (List<McsIrCorRegOwnerAddrDto>)call("extractPreviousCorAddressDtos", call("getCorAddressStringFromDto", domicile));

            Assert.Equal("D", Assert.Single(read).AddressType);
            Assert.Equal("1 MAIN ST", read[0].AddrLine1);
        }

        [Fact]
        public void A_plate_flag_unset_in_the_stored_record_is_compared_without_failing()
        {
            var onPage = new VehicleSupplementDto { NewPlateF = "Y", ExistingPlateF = "N" };
            var stored = new VehicleSupplementDto();   // both flags left unset (null)

            // GetMethod is given no parameter types here, so it finds Compare only while Compare
            // has a single overload. Any exception inside Compare would reach the test wrapped by
            // Invoke.
            var changed = (IList)typeof(VehicleController).GetMethod("Compare", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(VehicleController)), new object[] { onPage, stored });

            // Compare returns the changed properties; a null stored flag against "Y" or "N" on the
            // page must not be listed.
            Assert.DoesNotContain(changed.Cast<PropertyInfo>(), p => p.Name == "NewPlateF" || p.Name == "ExistingPlateF");
        }
    }
}
