/*
 * Declares the vehicle operations of the permit service layer: single-vehicle lookups by VIN, unit
 * number, plate or vehicle id, array and list queries by account, paged DataSet queries for
 * inquiry screens with matching count methods, and insert and update calls. The paged methods and
 * their count partners take parallel filter sets, so a screen can show one page and a total for
 * the same filters. Inserts take a SessionContext, while updateVehicle takes only the DTO.
 */
using System;
using GenUtil.Util;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using System.Data;

namespace PermitServiceLayer.Service
{
    public interface ODVehicleService
    {
        ODVehicleDto getVehicleByVIN(string VIN, int accountNo);

        /// <summary>
        /// Because totalCount is ref, the caller must assign it before the call and reads back
        /// whatever value the implementation leaves in it. isTimeOut is out, so every
        /// implementation must set it before returning normally.
        /// </summary>
        DataSet getDsVehicleDtosForInquiry(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction,
             int can, int tin, int usdot, string accname,short suppno , string dba , string Vinid , string platenbr, String unitNbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordinQueue,List<string> availableQTypes);

        ODVehicleDto getVehicleDetailsByAccountNbrLicenseVINForInquiry(int accountno, string plateno, string vin);


        /// <summary>
        /// The filters match getDsVehicleDtosForInquiry except that titlenbr stands where that
        /// method takes unitNbr and qType. There are no paging, sorting or timeout parameters.
        /// </summary>
        int getVehicleDtosCountForInquiry(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes);

        int getNoOFVehicles(int accountNumber);

        void insertVehicle(SessionContext context, ODVehicleDto odVehicleDto);

        ODVehicleDto getVehicleDtoForAccCanUsdotVin(int accountNumber, int clientNumber, int usdotNumber, string VIN);

        /// <summary>
        /// startIndex and totalRecords are both ref, so each must hold a value before the call and
        /// may come back changed. count is passed by value.
        /// </summary>
        DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, string Vin, ref int startIndex, int count, ref int totalRecords);

        /// <summary>
        /// Overloaded by getVehicleDetails(int, string) below, so a call with only an account
        /// number binds to this one.
        /// </summary>
        ODVehicleDto[]  getVehicleDetails(int accountno);

        List<ODVehicleDto> getListOfVeh(int accountNumber, int usdotNumber, int clientNumber, string regName, string plateNo);

        bool getUpdateSuucess(SessionContext context, string vehID, string uid, ODVehicleDto odVehicleDto);

        ODVehicleDto fetchVinUnitTitledetailfromIrp(string Vin, string Unitno, string Titleno);

        ODVehicleDto fetchVehicleForCopy(string vin, string licenseNo, string titleNo);

        /// <summary>
        /// Has the same out and ref contract as getDsVehicleDtosForInquiry but takes titlenbr in
        /// place of unitNbr and qType. It has no viewallrecordinQueue or availableQTypes parameter.
        /// </summary>
        DataSet getListOfVehInDataSet(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction,
             int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime);

        /// <summary>
        /// Takes the same filters, in the same order from can to invoiceno, as
        /// getListOfVehInDataSet, but without paging, sorting or the timeout flag.
        /// </summary>
        int getListOfVehCountInDataSet(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno);

        ODVehicleDto[] getTrailerVehicleDetails(int accountno);
        
        ODVehicleDto[] getPUVehicleByAccNbr(int accountNbr, string vin, int year, string regName, bool isFromVehConfig, string plateNo);

        ODVehicleDto[] getVehicleDetails(int accountno, string Vin);

        List<ODVehicleDto> getVehiclesForLoadDimension(int accountNo, string permitCd, int year, int seqNo, int suppNo);

        ODVehicleDto getVehicleByUnitNbr(string unitNbr, int accountNo);

        double getMaxVehWidthHeight(string fieldName, int accountNo, string permitCd, int year, int seqNo, int suppNo);
        ODVehicleDto getVehicleByAccVinUnitPlate(int accountNbr, string vin, string unitNbr, string plateNbr);

        ODVehicleDto getVehByAccountVehId(int accountNbr, int vehId);
        void updateVehicle(ODVehicleDto vehicleDto);

        ODVehicleDto[] getEscortVehicleByAccNbr(int accountNbr, string vin, int year, string regName, string plateNo);
        ODVehicleDto[] getPowerUnitVehicleDetails(int accountno);
        ODVehicleDto[] getAnnualVehicleInfo(int accountNbr, int permitNo, string vin, int year, string permitCD, string regName, string plateNo);

        ODVehicleDto getVehicleSingleRecord(int VehId, int Uid);
        ODVehicleDto[] getVehicleDtosfromVinUnitNoLicence(int accountNo, string vin, string unitNo, string plateNo);
    }
}
