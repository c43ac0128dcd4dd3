/*
 * Declares the contract for an account's vehicle records. Vehicles can be looked up by VIN, unit
 * number, plate, or vehicle id and UID, and the interface also covers inserts, updates, and
 * DataSet pages for inquiry screens and tree views. Each DataSet method pairs with a count method
 * that takes the same filters without the paging arguments. getNewVehicleSeqId and
 * getNewVehicleUIDSeqId return ids as calls separate from insertVehicle.
 */
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using PermitGenUtil.Util;
using SortDirection = System.Web.UI.WebControls.SortDirection;

namespace PermitDataLayer.Dao {
public interface ODVehicleDao {

  ODVehicleDto getVehicleByVIN(string VIN, int accountNo);
  int getNoOFVehicles(int accountNumber);

  void insertVehicle(ODVehicleDto odVehicleDto);

  /// <summary>
  /// sortexpression and direction order the page, and pagesize and pageindex select it.
  /// getVehicleDtosCountForInquiry takes the same ten filters.
  /// </summary>
  DataSet getDsVehicleDtosForInquiry(int AccNo, int can, string LicenseNo, string Modelyr, string VinId, int UsDotNo, string TitleNo, string plateno, string unitNbr, string regName, string sortexpression, SortDirection direction, int pagesize, int pageindex);
  ODVehicleDto getVehicleDetailsByAccountNbrLicenseVINForInquiry(int accountno, string plateno, string vin);
  int getVehicleDtosCountForInquiry(int AccNo, int can, string LicenseNo, string Modelyr, string VinId, int UsDotNo, string TitleNo, string plateno, string unitNbr, string regName);
  int getNewVehicleSeqId();
  List<ODVehicleDto> getListOfVeh(int accountNumber, int usdotNumber, int clientNumber, string regName, string plateNo);
  /// <summary>
  /// Takes a VehID, and getVehicleSingleRecord addresses a row by VehId together with Uid, so both
  /// numbers are needed to reach a single record.
  /// </summary>
  int getNewVehicleUIDSeqId(int VehID);
  ODVehicleDto fetchVehicleForCopy(string vin, string licenseNo, string titleNo) ;

  ODVehicleDto[] getPUVehicleByAccNbr(int accountNbr, string vin, int year, string regName,bool isFromVehConfig, string plateNo);
  
  ODVehicleDto getVehicleDtoForAccCanUsdotVin(int accountNumber, int clientNumber, int usdotNumber, string VIN);
  ODVehicleDto[] getTrailerVehicleDetails(int accountno);
  int fetchVehicleDetailsIndexForInquiryTree(int accountNbr, string Vin);
  int fetchVehicleDetailsCountForInquiryTree(int accountNbr);
  /// <summary>
  /// startIndex and count select a window, and fetchVehicleDetailsCountForInquiryTree gives the
  /// total for the same account.
  /// </summary>
  DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, int startIndex, int count);
  ODVehicleDto[] getVehicleDetails(int accountno);
  ODVehicleDto getVehicleSingleRecord(int VehId, int Uid);
  ODVehicleDto fetchVinUnitTitledetailfromIrp(string Vin, string Unitno, string Titleno);
  ODVehicleDto[] getVehicleDetails(int accountno, string Vin);
  int getListOfVehCountInDataSet(int can, int tin, int usdot);
  DataSet getListOfVehInDataSet(int can, int tin, int usdot, string sortexpression, SortDirection direction, int pagesize, int pageindex);
  List<ODVehicleDto> getVehiclesForLoadDimension(int accountNo, string permitCd, int year, int seqNo, int suppNo);
  void updateVehicle(ODVehicleDto odVehicleDto);
  double getMaxVehWidthHeight(string fieldName, int accountNo, string permitCd, int year, int seqNo, int suppNo);
  ODVehicleDto getVehicleByUnitNbr(string unitNbr, int accountNo);
  ODVehicleDto getVehicleByAccVinUnitPlate(int accountNbr, string vin, string unitNbr, string plateNbr);
  ODVehicleDto getVehByAccountVehId(int accountNbr, int vehId);
  ODVehicleDto[] getEscortVehicleByAccNbr(int accountNbr, string vin, int year, string regName, string plateNo);
  ODVehicleDto[] getPowerUnitVehicleDetails(int accountno);
  ODVehicleDto[] getAnnualVehicleInfo(int accountNbr, int permitNo, string vin, int year, string permitCD, string regName, string plateNo);
  ODVehicleDto[] getVehicleDtosfromVinUnitNoLicence(int accountNo, string vin, string unitNo, string plateNo);
}
}
