/*
 * Prints the temporary authority of one trailer in a fleet whose base jurisdiction is ON, then
 * reads the JurInfo rows it leaves in a DataSet built from the report schema. Five globals on
 * Constants are saved first and restored in finally, because the test replaces them with the
 * fakes' answers and turns on the Canadian flags. The fakes answer the supplement, fleet, address,
 * weight group and mileage lookups. The container resolves a BarcodeTA built from the same fakes,
 * so the print and its barcode see the same answers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The temporary authority (TaCabCardPrint.printTAVehicle) of a trailer fleet under a Canadian
    /// base jurisdiction: the jurisdiction rows handed to the TA layout.
    /// </summary>
    public class TaCabCardPrintTests
    {
        [Fact]
        public void The_base_jurisdiction_row_of_a_canadian_trailer_fleet_TA_reads_QUAL()
        {
            IrpTestSettings.Install();
            IUtilSettings publishedSettings = Constants.UtilSettings;
            IIrpSettings publishedIrpSettings = Constants.IrpSettings;
            IAppUtil publishedAppUtil = Constants.AppUtil;
            bool publishedCanadian = Constants.IsCanadianJurisdiction;
            bool publishedBaseJurDisplay = Constants.IsBaseJurDisplayInCabCardJurInfo;
            var fakes = new IrpFakes();
            try
            {
                fakes.Of<IUtilSettings>().Returns["get_BaseJuris"] = a => "ON";
                fakes.Of<IUtilSettings>().Returns["get_BucketSizeForTearNCarbcardPrint"] = a => 10;
                Constants.UtilSettings = (IUtilSettings)fakes.Get(typeof(IUtilSettings));
                Constants.IrpSettings = (IIrpSettings)fakes.Get(typeof(IIrpSettings));
                fakes.Of<IAppUtil>().Returns["convertZipCode"] = a => a[0];
                fakes.Of<IAppUtil>().Returns["getCountryCode"] = a => "CA";
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));
                Constants.IsCanadianJurisdiction = true;
                Constants.IsBaseJurDisplayInCabCardJurInfo = true;

                fakes.Of<ISupplementQueryService>().Returns["getSupplement"] = a => new SupplementDto { SuppTypeInd = "AVE" };
                fakes.Of<ICodeTableQueryService>().Returns["getCodeTableDesc"] = a => "ADD VEHICLE";
                fakes.Of<ICodeTableQueryService>().Returns["getCodeTableDescWithHyphen"] = a => "TRL - TRAILER";
                fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { FltType = Constants.FleetTypes.Trailer, CMVFleetType = "IRP", FaxNo = "", DBA = "ACME HAULING", RegistrantName = "ACME HAULING", SalesTaxExemptF = "N" };
                fakes.Of<AddressDao>().Returns["getAddress"] = a => new AddressDto { Line1 = "1 MAIN ST", Line2 = "", CityDesc = "TORONTO", JUR = "ON", ZIP = "M5V 1A1", CountyCode = "" };
                fakes.Of<WeightGroupDao>().Returns["fetchWeightGroup"] = a => new WeightGroupDto { MaxGrossWgtKgs = 36287 };
                // A single mileage row, for the base jurisdiction ON; sortMileageDto hands its
                // first argument back, so the order stays as given.
                fakes.Of<MileageDao>().Returns["getMileageDtoFor"] = a => new[] { new MileageDto { Jur = "ON", MileageType = "A" } };
                fakes.Of<IMileageQueryService>().Returns["sortMileageDto"] = a => a[0];
                // Each Resolve call answers a new BarcodeTA built from these fakes, so a barcode
                // taken from the container shares the lookups registered here.
                fakes.Of<IUnityContainer>().Returns["Resolve"] = a => fakes.Build<BarcodeTA>();
                TaCabCardPrint print = fakes.Build<TaCabCardPrint>();
                SessionContext context = new SessionContext { AccountNumber = 1001, FleetNumber = 1, FleetExpCcYy = 2026, FleetExpMm = 6, SupplementNbr = 2 };
                // Init is called once with the session before printTAVehicle, which receives the
                // same context object.
                print.Init(context, 0, null);

                string root = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(Path.Combine(root, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd"));
                RegistrantDto registrant = new RegistrantDto { PlateNbr = "TR1234", UnitNo = "7", TempAuthNbr = "T100", SpecialPMTF = "N", LastUpdUserId = "CLERK", OwnerName = "ACME HAULING" };
                VehicleDto vehicle = new VehicleDto { VIN = "1GRAA0621KB123456", ModelCCYY = "2019", ModelMakeInd = "GDAN", BodyStyleInd = "TR", Color = "WHI", Axles = 2, FuelTypeInd = "" };
                CVIEWSingleUSDOTSearch cview = new CVIEWSingleUSDOTSearch { CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData() };
                string message = "";

                // The first of two vehicles: its rows stay in the DataSet, as the bucket is not full.
                print.printTAVehicle(vehicle, new VehicleSupplementDto { AccountNo = 1001, FleetNo = 1, SuppNo = 2, SafeF = "N" }, registrant, cview, "D", null, ref message, ds, 0, 2, context);

                // First throws if no JurInfo row has JurName ON, which fails the test before the
                // weight group is checked.
                DataRow baseRow = ds.Tables["JurInfo"].Rows.Cast<DataRow>().First(r => (string)r["JurName"] == "ON");
                Assert.Equal("QUAL", baseRow["WeightGrp"]);
            }
            finally
            {
                // Restores every global changed above, the two flags included, so other tests run
                // with the published configuration.
                Constants.UtilSettings = publishedSettings;
                Constants.IrpSettings = publishedIrpSettings;
                Constants.AppUtil = publishedAppUtil;
                Constants.IsCanadianJurisdiction = publishedCanadian;
                Constants.IsBaseJurDisplayInCabCardJurInfo = publishedBaseJurDisplay;
            }
        }
    }
}
