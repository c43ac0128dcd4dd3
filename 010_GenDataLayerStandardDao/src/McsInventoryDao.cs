/*
 * Declares data access for McsInventoryDto inventory items, which are keyed by product control
 * number and product type. It covers single and range-based inserts and updates, bulk status
 * changes over a numbered range, allocation, and decal availability and selection. It also covers
 * lock operations for both IFTA and IRP inventory, paged inquiry DataSets and several report
 * queries. Range members share one argument set: product type, year, start and end numbers,
 * prefix, suffix, status and application type.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;


namespace GenDataLayer.Standard.Dao
{ 
   public interface McsInventoryDao
    {       
       /// <summary>
       /// The single-item insert. An overload further down adds start, end, prefix, suffix and
       /// length for inserting a numbered range.
       /// </summary>
       void insertMcsInventory(McsInventoryDto mcsInventoryDto);

       /// <summary>
       /// The lookup needs four values: prodCntlNbr, prodType, prodccyy and appType.
       /// </summary>
       McsInventoryDto getMcsInventoryDto(string prodCntlNbr, string prodType, int prodccyy, string appType);
        
       void updateMcsInventoryDto(McsInventoryDto mcsInventoryDto);
        
       /// <summary>
       /// Takes only prodCntlNbr and prodType, not the year and application type that
       /// getMcsInventoryDto also requires.
       /// </summary>
       void deleteMcsInventoryDto(string prodCntlNbr, string prodType);

       /// <summary>
       /// vehId is an int array, so several vehicles can be passed at once. flexpyr is a short but
       /// flexpmon is a string. In the paging block, currentindex comes after ref totalCount rather
       /// than first.
       /// </summary>
       DataSet getMcsInventoryDtoForInq(int accNo, short flno, short flexpyr,short supNo,int[] vehId, string invType, string prodCntlNo, string flexpmon,
           string sortExpression, SortDirection sortDirection, int count, 
           ref int totalCount, int currentindex, string appType, string userId);
       //For fetching details for OPERATOR PORTAL inquiry
       DataSet getMcsInventoryDtoForOPAInq(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo,
          string sortExpression, SortDirection sortDirection, int count,
          ref int totalCount, int currentindex, string appType, string userId);

       //For IFTA
       DataSet getMcsInventoryDtoInqforIFTA(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection,
           int count, ref int totalCount, int currentindex, string userId);

       /// <summary>
       /// The paged DataSet overload. The List overload with the same name drops paging and adds
       /// appType, invYear, prefixLength, groupid and invSubType, so the overload is chosen by the
       /// argument list.
       /// </summary>
       DataSet getMcsInventoryDtoForStatus(string invType, string invStat, string locId, string userId, string sortExpression, SortDirection sortDirection, int count,
          ref int totalCount, int currentindex);
       /// <summary>
       /// Puts appType first, then the same invType, invStat, locId and userId order used by the
       /// DataSet overload.
       /// </summary>
       List<McsInventoryDto> getMcsInventoryDtoForStatus(string appType, string invType, string invStat, string locId
           , string userId, string invYear, int prefixLength, int groupid, string invSubType);
       /// <summary>
       /// Takes a single int vehId, unlike the array taken by the paged inquiry, and filters on
       /// prodStatus and appTypes.
       /// </summary>
       List<McsInventoryDto> getMcsInventoryDtoInqAccordingSupp(int accNo, short fleetNo, short flexpyr, short supNo, int vehId, string prodStatus,string appTypes);
       List<McsInventoryDto> getMcsInventoryDtoForCred(string userId, string prodType, string locId);
       /// <summary>
       /// Takes DateTime bounds, whereas the audit-permit report query takes its dates as strings.
       /// </summary>
       List<McsInventoryDto> getMcsInventoryDtoListForIssuedInventoryReport(string invType, DateTime startDt, DateTime EndDt, string user,string appType,string issueLoc);
       
       /// <summary>
       /// Batch insert and batch status update both take the whole McsInventoryBatchDto, so the
       /// values come from that object.
       /// </summary>
       void insertMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto);

       void updateStatusOfMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto);

       /// <summary>
       /// Looks up by one vinId string but returns an array, so more than one VehicleDto can come
       /// back.
       /// </summary>
       VehicleDto[] fetchVehicleDetailsArray(string vinId);

       /// <summary>
       /// Returns a single McsInventoryDto. It takes the plate type, class and sub type, the user,
       /// the office, the year, the application type and the group.
       /// </summary>
       McsInventoryDto allocateInventory(string plateType, string plateClass, string userId, string officeId,
           Int16 year, string applicationType, int groupId, string plateSubType);

       /// <summary>
       /// This method and the two that follow take the same four arguments (appType, startDate,
       /// endDate, user) and all return DataSets.
       /// </summary>
       DataSet  getAloPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
      DataSet getUnassignedPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
       DataSet getNewPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
       /// <summary>
       /// Takes no filter.
       /// </summary>
       List<MvUserDto> getMcsUserForInventory();
       //Changing for IFTA
       int getAssignedDecals(IfFleetSupplementDto ifFleetSuppDto);
       /// <summary>
       /// The IFTA lock takes a bool lockOpFlag. The IRP lock takes a string flag plus cmv_fl_type,
       /// office_id and workstationId.
       /// </summary>
       int lock_IFTA_Inventory(bool lockOpFlag, int can, int fleetNo, int flExpCcYy, int flExpMonth, int suppNo,
                                        string lastUpdUserId, DateTime lastUpdTS);

       /// <summary>
       /// Takes the decal count, year, office and user, the same kinds of values getProductCntlNo
       /// takes to select control numbers.
       /// </summary>
       bool isAvailable(int noOfDecalsRequired, int prodYear, string officeId, string userId);
       /// <summary>
       /// Returns an array of McsInventoryDto. noOfDecal is passed separately from the fleet
       /// supplement, which comes as a whole IfFleetSupplementDto.
       /// </summary>
       McsInventoryDto[] getProductCntlNo(int noOfDecal,IfFleetSupplementDto ifFleetSuppDto, string officeId,
                                          string UserId, int Year);
       
       /// <summary>
       /// Returns an int and takes flExpMonth and workstationId, neither of which
       /// updateLock_IRP_Inventory takes.
       /// </summary>
       int lock_IRP_Inventory(string lockOpFlag, int can, int fleetNo, int flExpCcYy, int flExpMonth, int suppNo,
                                     string lastUpdUserId, DateTime lastUpdTS, string cmv_fl_type, string office_id, string workstationId);
       void updateLock_IRP_Inventory(string lockOpFlag, int can, int fleetNo, int flExpCcYy, int suppNo,
                                        string lastUpdUserId, DateTime lastUpdTS, string cmv_fl_type, string office_id);
       /// <summary>
       /// The existence check and the status search identify a lock only by cmv_fl_type and
       /// office_id, the same pair passed to the lock calls.
       /// </summary>
       bool checkExist_Lock_IRP_Inventory(string cmv_fl_type, string office_id);
       string searchLockStatus_Lock_IRP_Inventory(string cmv_fl_type, string office_id);

       /// <summary>
       /// Takes no product control number; the list is selected only by can, flNbr, flExpCcyy and
       /// supNbr.
       /// </summary>
       List<McsInventoryDto>  getInventrtListFromProdCtrlNbr(int can, int flNbr, int flExpCcyy, int supNbr);

       /// <summary>
       /// For getting details for Status Processing History report
       /// </summary>
       List<InventoryReportDto> getDataForDecalReport(DateTime fromDate,DateTime toDate,int DecalYear);
       /// <summary>
       /// For generating User Details report.
       /// </summary>
       DataSet generateUserDetailReport(DateTime inventoryDate, string userId, string officeLocation,string invenyear);

       /// <summary>
       /// fromDt and toDt are strings here, not DateTime values.
       /// </summary>
       List<McsInventoryDto> getMcsInventoryDtoListForAuditPermitReport(string invType, string fromDt, string toDt, string user);
       /// <summary>
       /// The two-argument overload. The four-argument overload below also takes a year and an
       /// office id and carries its own warning about padding.
       /// </summary>
       McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType);
       /// <summary>
       /// This signature should be used with extreme care.
       /// The input product control numbers should not have any pads.
       /// It finds a generated locally and issued. Since it is generated locally
       /// two or more product control numbers could exist. It is hard to predict 
       /// which one we get back. Please make sure that the product control number 
       /// does not have any pads and only the right year is passed as input parameter.
       /// </summary>
       McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType, int year, string officId);

       /// <summary>
       /// For decal Inventory
       /// </summary>
       DataSet getMcsInventoryDtoInqforPRMT(string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection,
          int count, ref int totalCount, int currentindex);

       /// <summary>
       /// Takes the same arguments as getMcsInventoryDtoInqforPRMT, with userId and accNo appended
       /// at the end.
       /// </summary>
       DataSet getMcsInventoryDtoInqforTripPermit(string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection,
          int count, ref int totalCount, int currentindex,string userId,int accNo);

       ///For G and J addition , CD021 & CD022 Number
       void insertMcsInventory(McsInventoryDto mcsInventoryDto, int start, int end, string prefix, string suffix, string length);

       /// <summary>
       /// For G and J addition , CD021 & CD022 Number
       /// To check Gfile Inventory is there or not 
       /// </summary>
       bool hasInventory(string prodType, int prodccyy, int start, int end,
          string prefix, string suffix, string status, ref int count, string appType);

       /// <summary>
       /// Applies one status, user, location and set of timestamps to every item in the numbered
       /// range from start to end, as described by prefix and suffix. ProdIssueDt, StatusEffDt and
       /// LastUpdTs are separate DateTime values, so each must be set by the caller.
       /// </summary>
       void updateBulkMcsInventoryDto(string prod_type, int prod_exp_ccyy, string prefix, string suffix,
              int start, int end, string ProdStatusInd, string UserIdInv, string PlateIssueLocInd, DateTime ProdIssueDt,
              DateTime StatusEffDt, DateTime LastUpdTs, string LastUpdUserid, string workstationId, string appType,int groupId);


       /// <summary>
       /// Takes the range arguments of hasInventory, in the same order, without its ref count.
       /// </summary>
       List<McsInventoryDto> getListMcsInventoryDto(string prodType, int prodccyy, int start, int end,
           string prefix, string suffix, string status, string appType);

       /// <summary>
       /// Takes only the product type and returns an int year.
       /// </summary>
       int getMaxProdYearForInvType(string ProdType);

       /// <summary>
       /// Returns ListItemVo entries filtered by loc.
       /// </summary>
       List<ListItemVo> getAllUserFromTable(string loc);
   } 
}
