/*
 * Declares data access for census, carrier and vehicle records: inserts, updates and deletes, bulk
 * deletes that take no filter, and paged DataSet searches with matching count queries. It also has
 * check lookups by US DOT number, TIN, zip, VIN, plate or target date. Three validation methods
 * return AppErrors and take a module name and a SessionContext.
 */
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface PrismCensusDao
    {
        void update(PrismCensusDto prismCensusDto);

        void insertPrismCarrierDto(PrismCarrierDto prismCarrierDto);

        void updateCarrier(PrismCarrierDto prismCarrierDto);

        void insertPrismVehicleDto(PrismVehicleDto prismVehicleDto);

        /// <summary>
        /// Each paged fetch has a count method with the same filters minus the paging and sort
        /// arguments, so a caller gets the total from that method instead of from a ref parameter.
        /// </summary>
        DataSet fetchPrismCensusDtos(int pageIndex, int pageSize, string sortExpression, SortDirection direction, int tin, int usdotNo, string dbaName, string phyZipCode, string legalName);

        DataSet fetchPrismCarrierDtos(int pageIndex, int pageSize, string sortExpression, SortDirection direction, int tin, int usdotNo, string dbaName, string phyZipCode, string targetHistInd);

        DataSet fetchVehicleCensusDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction, int usdotNo,
            string vin, string plateNbr, string regJur, string targetHistInd);

        /// <summary>
        /// These three deletes take no argument, so they are not limited to any key.
        /// </summary>
        void deletePrismCensusRecords();

        void deletePrismCarrierRecords();

        void deletePrismVehicleRecords();

        /// <summary>
        /// checkPrismCensus has three overloads: US DOT number with a TIN string, US DOT number
        /// alone, and US DOT number with TIN and zip. checkPrismCensusWithTin takes the TIN as an
        /// int instead.
        /// </summary>
        PrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR);

        int fetchVehicleCensusDtosCount(int usdotNo, string vin, string PlateNbr, string regJur, string targetHistInd);

        int fetchPrismCensusDtosCount(int tin, int usdotNo, string dbaName, string phyZipCode, string legalName);

        int fetchPrismCarrierDtosCount(int tin, int usdotNo, string dbaName, string phyZipCode, string targetHistInd);

        void deletePrismVehicleDto(PrismVehicleDto prismVehicleDto);

        PrismVehicleDto checkPrismVehicleForRegJur(int USDOT_NBR, string VIN, string PLATE_NBR, string REG_JUR);

        PrismCarrierDto checkPrismCarrierForTargetDate(int USDOT_NBR, string TARGET_DT);

        void bulkInsertPrismBaseLine();

        AppErrors validateForPrismCensusNCarrier(int US_DOT_NBR, string TIN_NBR, string ModuleName, SessionContext context);

        AppErrors checkForCarrierTypeStatus(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext);

        AppErrors checkForCarrierTypeStatusIntrastate(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext);

        PrismCensusDto checkPrismCensus(int USDOT_NBR);

        PrismCensusDto checkPrismCensusWithTin(int TIN_NBR);

        PrismCarrierDto checkPrismCarrier(int USDOT_NBR);

        void insertInToSafety(SafetyCheckDto safetyCheckDto);

        int getMaxUid();

        PrismCarrierDto checkPrismCarrier(int usdotNo, int tinNo);

		PrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR, string PHYS_ZIP_CD);

		SafetyCheckDto getSafetyCheckDto(SafetyCheckDto safetyCheckDto);

		void insertPrismCensusDto(PrismCensusDto prismCensusDto);

		PrismVehicleDto fetchPrismVehicleDto(string vin);
    }
}
