/*
 * Drives IrpTransLog.transLogBackOut on trans log entries fed through the TransLogDao fake, and
 * checks what each table's DAO fake is asked to write back. Every row image comes from the DTO's
 * own getString. The backOut helper feeds an update as an after image (uid 1) and then its before
 * image (uid 2), with the stored row faked equal to the after image. Delete tests feed a single
 * before image. xUnit builds a new instance per test, so the fakes and context start fresh each
 * time.
 */
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Backing out a session's logged updates (IrpTransLog.transLogBackOut) on supplied
    /// log entries, an after image followed by its before image, with the stored row unchanged
    /// since the update.
    /// </summary>
    public class IrpTransLogBackOutTests
    {
        /// <summary>
        /// Shared by the helpers and assertions within one test. Because each test gets a new
        /// instance, recorded calls never carry over.
        /// </summary>
        private readonly IrpFakes fakes = new IrpFakes();
        private readonly SessionContext context = new SessionContext();

        public IrpTransLogBackOutTests()
        {
            IrpTestSettings.Install();
            // Only filled when unset, so a value already placed by another test is left as it is.
            if (Constants.IrpSettings == null)
            {
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
            // Account 100, fleet 1 and expiry 2026/06 match the key fields of every row built
            // below.
            context.setAccountNumber(100);
            context.setFleetNumber(1);
            context.setFleetExpCcYy(2026);
            context.setFleetExpMm(6);
        }

        /// <summary>
        /// Feeds one update of the given table as a pair of log entries and runs the back-out. The
        /// after image goes first and the before image second, and each fetchTransLog call returns
        /// both.
        /// </summary>
        private void backOut(string table, string afterImage, string beforeImage)
        {
            // Both entries carry action U. The delete tests below use D with only a B image.
            fakes.Of<TransLogDao>().Returns["fetchTransLog"] = a => new[]
            {
                new TransLogDto { TransLogUid = 1, Db2_Table_Name = table, Table_Action_Ind = "U", Row_Image_Type_Ind = "A", Row_Image_Text = afterImage },
                new TransLogDto { TransLogUid = 2, Db2_Table_Name = table, Table_Action_Ind = "U", Row_Image_Type_Ind = "B", Row_Image_Text = beforeImage },
            };
            // Built with every dependency faked, so the only stored rows the back-out sees are
            // those given through Returns.
            fakes.Build<IrpTransLog>().transLogBackOut(9, 0, "", context);
        }

        /// <summary>
        /// All key fields are fixed and only the mileage varies, so the after and before images
        /// differ in that one value.
        /// </summary>
        private static MileageDto mileage(long miles)
        {
            MileageDto row = new MileageDto();
            row.setAccountNumber(100);
            row.setFleetNumber(1);
            row.setFltExpYear(2026);
            row.setFltExpMonth(6);
            row.setJur("OH");
            row.setSuppNumber(2);
            row.setMileageNumber(miles);
            return row;
        }

        [Fact]
        public void AMileageUpdateIsUndoneForItsJurisdictionWithoutDeletingTheSupplementsMileage()
        {
            // The stored row equals the after image of 5000, which means it is unchanged since the
            // update.
            fakes.Of<MileageDao>().Returns["fetchMileage"] = a => mileage(5000);

            backOut(DBTablesNames.MCS_IR_MI, mileage(5000).getString(), mileage(3000).getString());

            var calls = fakes.Of<MileageDao>().Calls;
            // The back-out must rewrite that one jurisdiction's row rather than delete the
            // supplement's mileage.
            Assert.DoesNotContain(calls, c => c.Method == "deleteMileageFor");
            // Single also fails if setMileage is called more than once.
            MileageDto restored = (MileageDto)calls.Single(c => c.Method == "setMileage").Args[0];
            // 3000 comes from the before image, and the stored row held 5000.
            Assert.Equal(3000, restored.getMileageNumber());
            Assert.Equal("OH", restored.getJur());
            // updateTransLog is called exactly twice, once for each of the two log entries fed in.
            Assert.Equal(2, fakes.Of<TransLogDao>().Calls.Count(c => c.Method == "updateTransLog"));
        }

        /// <summary>
        /// ValidAddressInd is not set here. Only the stored row in the test below carries it.
        /// </summary>
        private static McsIrRegOwnerAddrDto ownerAddress(string line1) => new McsIrRegOwnerAddrDto
        {
            RegId = 77,
            AddressType = "P",
            AddrLine1 = line1,
            City = "TOLEDO",
            CityCd = "C9",
            Cnty = "LUCAS",
        };

        [Fact]
        public void AnOwnerAddressUpdateIsWrittenBackToItsOwnRowKeepingTheColumnsTheLogDoesNotCarry()
        {
            McsIrRegOwnerAddrDto stored = ownerAddress("2 NEW ST");
            // Set only on the stored row, so the assertion on it shows where the written row's
            // other columns come from.
            stored.ValidAddressInd = "Y";
            fakes.Of<McsIrRegOwnerAddrDao>().Returns["getMcsIrRegOwnerAddrDto"] = a => stored;

            backOut(DBTablesNames.MCS_IR_REG_OWNER_ADDR, ownerAddress("2 NEW ST").getString(), ownerAddress("1 OLD ST").getString());

            McsIrRegOwnerAddrDto written = (McsIrRegOwnerAddrDto)fakes.Of<McsIrRegOwnerAddrDao>().Calls.Single(c => c.Method == "updateMcsIrRegOwnerAddrDto").Args[0];
            Assert.Equal(77, written.RegId);
            Assert.Equal("P", written.AddressType);
            // The before image's line replaces the stored 2 NEW ST.
            Assert.Equal("1 OLD ST", written.AddrLine1);
            Assert.Equal("C9", written.CityCd);
            Assert.Equal("LUCAS", written.Cnty);
            // "Y" exists only on the stored row, so the written row is the stored one with the
            // logged columns put back.
            Assert.Equal("Y", written.ValidAddressInd);
        }

        [Fact]
        public void AnInvoiceDeleteIsUndoneByPuttingTheInvoiceBack()
        {
            EntInvoiceDto invoice = new EntInvoiceDto { InvoiceNo = 500, AccountNo = 100 };
            // A delete is logged as a single before image of the removed row.
            fakes.Of<TransLogDao>().Returns["fetchTransLog"] = a => new[] { new TransLogDto { TransLogUid = 1, Db2_Table_Name = DBTablesNames.MCS_INVOICE, Table_Action_Ind = "D", Row_Image_Type_Ind = "B", Row_Image_Text = invoice.getString() } };

            fakes.Build<IrpTransLog>().transLogBackOut(9, 0, "", context);

            // Undoing the delete calls insertInv with the logged invoice.
            Assert.Equal(500, ((EntInvoiceDto)fakes.Of<EntInvoiceDao>().Calls.Single(c => c.Method == "insertInv").Args[0]).InvoiceNo);
        }

        [Fact]
        public void AVehicleDeleteIsUndoneByPuttingTheVehicleBack()
        {
            VehicleDto vehicle = new VehicleDto();
            vehicle.setVehId(42);
            vehicle.setSeqNo(1);
            vehicle.setVin("1FTEW1EP5JFA00001");
            fakes.Of<TransLogDao>().Returns["fetchTransLog"] = a => new[] { new TransLogDto { TransLogUid = 1, Db2_Table_Name = DBTablesNames.MCS_IR_VEH, Table_Action_Ind = "D", Row_Image_Type_Ind = "B", Row_Image_Text = vehicle.getString() } };

            fakes.Build<IrpTransLog>().transLogBackOut(9, 0, "", context);

            // Single also fails if the vehicle is inserted more than once.
            VehicleDto restored = (VehicleDto)fakes.Of<VehicleDao>().Calls.Single(c => c.Method == "insertVehicle").Args[0];
            Assert.Equal(42, restored.getVehId());
            Assert.Equal("1FTEW1EP5JFA00001", restored.getVin());
        }

        /// <summary>
        /// ServiceTs is fixed, so the after and before images differ only in Line1.
        /// </summary>
        private static AddressDto fleetAddress(string line1) => new AddressDto
        {
            AccountNbr = 100,
            AppInd = "I",
            TypeInd = "M",
            Uid1 = 7,
            FltNbr = 1,
            FltExpYear = 2026,
            FltExpMonth = 6,
            ServiceTs = new System.DateTime(2026, 1, 5, 10, 0, 0),
            Line1 = line1,
            CityDesc = "TOLEDO",
            ValidAddressInd = "Y",
        };

        [Fact]
        public void AFleetAddressUpdateIsUndoneByWritingBackItsEarlierAddress()
        {
            // The timestamp lookup returns the after image, the address as it stands since the
            // update.
            fakes.Of<AddressDao>().Returns["getHistAddressByTimestamp"] = a => fleetAddress("2 NEW ST");

            backOut(DBTablesNames.MCS_FL_ADDRESS, fleetAddress("2 NEW ST").getString(), fleetAddress("1 OLD ST").getString());

            // The earlier address is written back through insertAddress, not through an update
            // call.
            AddressDto written = (AddressDto)fakes.Of<AddressDao>().Calls.Single(c => c.Method == "insertAddress").Args[0];
            Assert.Equal("1 OLD ST", written.Line1);
            Assert.Equal(7, written.Uid1);
            Assert.Equal("I", written.AppInd);
            Assert.Equal("Y", written.ValidAddressInd);
        }

        /// <summary>
        /// OrigAdmFeeM stays 25 in both images, and only AdmFeeM changes.
        /// </summary>
        private static VehicleSuppFeeDto vehicleFee(decimal amount) => new VehicleSuppFeeDto
        {
            AccountNbr = 100,
            FltNbr = 1,
            FltExpCcyy = 2026,
            FltExpMm = 6,
            SuppNbr = 2,
            VehicleId = 42,
            AdmFeeType = "PLT",
            AdmFeeM = amount,
            OrigAdmFeeM = 25m,
            WaiveFlag = "S",
        };

        [Fact]
        public void AVehicleSupplementFeeUpdateIsUndoneByWritingBackItsEarlierAmount()
        {
            // The stored fee holds the after image's amount of 0.
            fakes.Of<VehSupFeeDao>().Returns["getVehicleSupplementFee"] = a => vehicleFee(0m);

            backOut(DBTablesNames.MCS_IR_VEH_SUP_FEE, vehicleFee(0m).getString(), vehicleFee(25m).getString());

            VehicleSuppFeeDto written = (VehicleSuppFeeDto)fakes.Of<VehSupFeeDao>().Calls.Single(c => c.Method == "updateMcsIrVehSupFeeDto").Args[0];
            // 25 comes from the before image, and the stored row held 0.
            Assert.Equal(25m, written.AdmFeeM);
            Assert.Equal("PLT", written.AdmFeeType);
            Assert.Equal(25m, written.OrigAdmFeeM);
            Assert.Equal("S", written.WaiveFlag);
        }
    }
}
