/*
 * Declares lookups that gather supporting data for audit selection. These cover addresses, fleets
 * for the current, previous or maximum year, active vehicles and mileage. They also cover vehicle
 * details for the audit report, Ifta mileage, tax return jurisdictions and an Ifta fleet.
 */
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionMiscellaneousDao
    {
        AddressDto getAddressDetail(int accountNbr, short flNbr, short flExpYr, short flExpMM, string addrType, string appTypeInd);

        /// <summary>
        /// Takes a sort expression and direction and returns an array. SortDirection is written
        /// with its namespace because that namespace is not imported here.
        /// </summary>
        FleetDto[] getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,
           string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection);

        FleetDto fetchFleetDtoPreviousYear(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        FleetDto fetchFleetDto(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// Mileage is keyed by account, fleet and expiry year only, with no month.
        /// </summary>
        MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy);

        /// <summary>
        /// Takes a list of detail ids and a number of sample vehicles. List is written fully
        /// qualified because System.Collections.Generic is not imported here.
        /// </summary>
        System.Collections.Generic.List<AuditReportVO> getVehicleDetailForAuditReport(int SampleId, System.Collections.Generic.List<int> detailIdList, int noOfSampleVehicle);

        IfMileageDto[] getIfMlgDetailsForRenewal(int tin, System.Int16 regExpYr, int can);

        System.Collections.Generic.List<IfTaxReturnJurisDto> SelectTaxReturnJuris(int can, int fleet, int returnyear, int returnqtr, int returnqtrto, string fueltype);

        FleetDto getFleetDtoForAuditSelectionAddIrpAccount(int accountNbr, short fltNbr, short fltExpYear, Utility.Standard.Dto.Enterprise.McsAuditSamplingDto mcsAuditSamplingDto);

        IfFleetDto fetchIFTAFleetDto(int accountNbr, short fleetNbr, short fleetExpCcYy);
    }
}
