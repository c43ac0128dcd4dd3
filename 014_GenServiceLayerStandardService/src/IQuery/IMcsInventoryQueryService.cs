/*
 * Declares inventory reads. The inquiry and status methods return sorted DataSets that page by
 * currentindex and count and report a ref total count. Other methods return McsInventoryDto lists
 * for credentials, reports and number ranges. There are also vehicle lookups by VIN, a plate type
 * resolver, a from/to number validator that returns AppErrors, and user lists for inventory
 * screens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsInventoryQueryService
    {
        McsInventoryDto getMcsInventoryDto(string prodCntlNbr, string prodType, int prodccyy, string appType);
        List<MvUserDto> getMcsUserForInventory();
        /// <summary>
        /// Filters on an array of vehicle ids and carries the IsVinEnteredAndVehIdNotFound flag,
        /// which lets a caller pass VIN search state that the id array alone cannot express. Here
        /// currentindex follows ref totalCount, unlike in the web processing services.
        /// </summary>
        DataSet getMcsInventoryDtoForInq(int accNo, short flno, short flexpyr, short supNo, int[] vehId, string invType, string prodCntlNo, string flexpmon, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, bool IsVinEnteredAndVehIdNotFound, string appType, string userId);
        /// <summary>
        /// Same shape as getMcsInventoryDtoForInq without the vehicle id array or the VIN flag.
        /// </summary>
        DataSet getMcsInventoryDtoForOPAInq(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string appType, string userId);
        /// <summary>
        /// Keeps the VIN flag but takes no appType, unlike getMcsInventoryDtoForInq.
        /// </summary>
        DataSet getMcsInventoryDtoForInqforIFTA(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, bool IsVinEnteredAndVehIdNotFound, string userId);
        /// <summary>
        /// Filters only by inventory type and control number, with no account, fleet or user
        /// arguments.
        /// </summary>
        DataSet getMcsInventoryDtoInqforPRMT(string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex);
        /// <summary>
        /// Adds userId and accNo after the paging arguments.
        /// </summary>
        DataSet getMcsInventoryDtoInqforTripPermit(string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string userId, int accNo);
        /// <summary>
        /// The DataSet overload of getMcsInventoryDtoForStatus pages and sorts; the list overload
        /// below instead takes app type, year, prefix length, group and sub type and has no paging.
        /// </summary>
        DataSet getMcsInventoryDtoForStatus(string invType, string invStat, string locId, string userId, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex);
        List<McsInventoryDto> getMcsInventoryDtoInqAccordingSupp(int accNo, short fleetNo, short flexpyr, short supNo, int vehId, string prodStatus, string appTypes);
        List<McsInventoryDto> getMcsInventoryDtoForCred(string userId, string prodType, string locId);
        List<McsInventoryDto> getMcsInventoryDtoListForIssuedInventoryReport(string invType, DateTime startDate, DateTime endDate, string user, string appType, string issueLoc);
        /// <summary>
        /// Returns an array of VehicleDto for one vinId string rather than a List.
        /// </summary>
        VehicleDto[] fetchVehicleDetailsArray(string vinId);
        /// <summary>
        /// Returns a string and also takes pltType by ref, so the method may write a value back
        /// into the caller's variable as well as returning one.
        /// </summary>
        string getPlateType(FleetDto fleetDto, ref string pltType, VehicleDto vehicleDto);
        /// <summary>
        /// getAloPlateforRemainingInventoryReport, getUnassignedPlateforRemainingInventoryReport
        /// and getNewPlateforRemainingInventoryReport share this exact signature, so only the name
        /// selects the DataSet.
        /// </summary>
        DataSet getAloPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
        /// <summary>
        /// invenyear is passed as a string here, whereas other year arguments in this interface are
        /// int or short.
        /// </summary>
        DataSet getDetailsForDailyUserReport(DateTime inventoryDate, string userId, string officeLocation, string invenyear);
        DataSet getUnassignedPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
        DataSet getNewPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user);
        List<McsInventoryDto> getMcsInventoryDtoForStatus(string appType, string invType, string invStat, string locId, string userId, string invYear, int prefixLength, int groupid, string invSubType);
        /// <summary>
        /// Takes a number range with prefix, suffix and year plus the SessionContext and returns an
        /// AppErrors result rather than throwing through the signature.
        /// </summary>
        AppErrors ValidateFromNbrToNbr(int frmNbr, int toNbr, string SelectedInventoryType, string preFix, int prodccyy, string suffix, string appType, SessionContext context);
        /// <summary>
        /// start and end bound the number range; prefix, suffix and status further narrow the list.
        /// </summary>
        List<McsInventoryDto> getListMcsInventoryDto(string prodType, int prodccyy, int start, int end, string prefix, string suffix, string status, string appType);
        /// <summary>
        /// The date bounds are strings here, unlike the DateTime range taken by
        /// getMcsInventoryDtoListForIssuedInventoryReport.
        /// </summary>
        List<McsInventoryDto> getMcsInventoryDtoListForAuditPermitReport(string invType, string fromDt, string toDt, string user);

        McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType);
        /// <summary>
        /// Overloads the two-argument form by adding a year and an officeId.
        /// </summary>
        McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType, int year, String officeId);
        int getMaxProdYearForInvType(string ProdType);
        List<ListItemVo> getAllUserFromTable(string loc);
    }
}
