/*
 * Declares four groups of members. Checks by USDOT number return Prism census, carrier or vehicle
 * DTOs. Paged fetches return DataSets and report a timeout through an out bool. Validations return
 * AppErrors. File loaders return a BatchResponse. The paged fetches pass totalCount by ref and
 * isTimeOut by out, so callers get a flag alongside the DataSet.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPrismCensusQueryService
    {
        PrismCensusDto checkPrismCensus(int USDOT_NBR);
        /// <summary>
        /// isTimeOut is out, so C# requires any implementation to assign it before returning, and
        /// the caller need not set it. legalName comes after the ref and out parameters, unlike in
        /// the sibling fetches.
        /// </summary>
        DataSet fetchPrismCensusDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction,
                                                    int tin, int usdotNo, string dbaName, string phyZipCode, out bool isTimeOut, ref int totalCount, string legalName);
        DataSet fetchPrismCarrierDtos(int pageIndex, int pageSize, string sortExpression, SortDirection direction,
                                                    int tin, int usdotNo, string dbaName, string phyZipCode, string targetHistInd, out bool isTimeOut, ref int totalCount);

        /// <summary>
        /// Filters by VIN, plate number and registration jurisdiction instead of TIN and names.
        /// </summary>
        DataSet fetchVehicleCensusDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction,
                                                    int usdotNo, string vin, string plateNbr, string regJur, string targetHistInd, out bool isTimeOut, ref int totalCount);
        /// <summary>
        /// Takes TIN_NBR as a string, while the fetch members take tin as an int.
        /// </summary>
        AppErrors validateForPrismCensus(int US_DOT_NBR, string TIN_NBR);
        AppErrors ValidateForCensus(int US_DOT_NBR, string TIN_NBR, SessionContext context);

        /// <summary>
        /// Unlike DumpCarrierNVehicleFileDetails, this takes a SessionContext as well as the file
        /// path and refresh flag.
        /// </summary>
        BatchResponse DumpCensusFileDetails(string censusFilePathWithExtension, Boolean refreshModeFlag, SessionContext context);

        BatchResponse DumpCarrierNVehicleFileDetails(string carrierNVehicleFilePathWithExtension, Boolean refreshModeFlag);
        PrismVehicleDto checkPrismVehicleForRegJur(int USDOT_NBR, string VIN, string PLATE_NBR, string REG_JUR);

        /// <summary>
        /// Takes targetDate as a string rather than a DateTime.
        /// </summary>
        PrismCarrierDto checkPrismCarrierForTargetDate(int USDOT_NBR, string targetDate);

        /// <summary>
        /// Shares its parameters with checkForCarrierTypeStatus: a census DTO, a module name and a
        /// SessionContext.
        /// </summary>
        AppErrors checkForCarrierTypeStatusIntrastate(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext);

        AppErrors checkForCarrierTypeStatus(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext);
        AppErrors ValidateUSDOTForCensus(int US_DOT_NBR, string TIN_NBR, SessionContext irpSessionContext);
        AppErrors validateForPrismCensusNCarrier(int US_DOT_NBR, string TIN_NBR, string ModuleName, SessionContext context);
        AppErrors ValidateForSafetyCheckForCarrier(int US_DOT_NBR, string TIN_NBR, string ModuleName, SessionContext context);
        PrismCarrierDto checkPrismCarrier(int USDOT_NBR);
    }
}
