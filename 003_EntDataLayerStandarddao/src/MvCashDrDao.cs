/*
 * Declares data access for cash drawers: insert, read, update and delete by integer drawer ID, an
 * integer from getCashDrIdSeq, and lookups by user, location, status and business date. Several
 * searches return DataSets one page at a time. They take a start index, a sort expression and
 * direction and a page size, and hand back the total row count through a ref parameter. Other
 * members read linked payments, reconciliation and check views, deposit counts and supplement data
 * for a drawer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Most methods key on int cashDrId. getByCashDrwID is the exception and takes the ID as a
    /// string.
    /// </summary>
    public interface MvCashDrDao
    {
        /// <summary>
        /// Method to insert mvCashDr
        /// </summary>
        /// <param name="mvCashDrDto"></param>
        void insertMvCashDrDto(MvCashDrDto mvCashDrDto);

        /// <summary>
        /// Method to get mvCashDr with given input
        /// </summary>
        /// <param name="cashDrId"></param>
        /// <returns></returns>
        MvCashDrDto getMvCashDrDto(int cashDrId);

        /// <summary>
        /// Method to update mvCashDr to the given input
        /// </summary>
        /// <param name="mvCashDrDto"></param>
        void updateMvCashDrDto(MvCashDrDto mvCashDrDto);

        /// <summary>
        /// Method to delete mvCashDr
        /// </summary>
        /// <param name="cashDrId"></param>
        void deleteMvCashDrDto(int cashDrId);

        MvCashDrDto getOpenInprocessCashDrByUserId(string userId);

        List<MvCashDrDto> searchByUserIdDrDt(string userId, DateTime drDt);

        int getCashDrIdSeq();

        MvCashDrDto getCashDrByUserId(string userId, string status, string locId);

        /// <summary>
        /// This overload filters on an array of statuses. The next overload takes a single status
        /// string.
        /// </summary>
        List<MvCashDrDto> getCashDrByLocId(string locId, string[] status);

        List<MvCashDrDto> getCashDrByLocId(string locId, string status);

        /// <summary>
        /// Paged search by user, date range, location and drawer status. currentindex and count
        /// pick the page, sortExpression and SortDirection order it, and totalCount returns by ref.
        /// </summary>
        DataSet searchByUserIdDrDtLocIdDrStatus(string userId,
                                       DateTime drDt,
                                       DateTime toDt,
                                       string locId,
                                       string cashDrStatus,
                                       int currentindex,
                                       string sortExpression,
                                       SortDirection SortDirection,
                                       int count,
                                       ref int totalCount);

        /// <summary>
        /// Returns MvInvPayDto payment records linked to one drawer ID.
        /// </summary>
        List<MvInvPayDto> getInvPayDtosByCashDrId(int cashDrId);

        
        
        /// <summary>
        /// Uses the same paging contract as searchByUserIdDrDtLocIdDrStatus, filtered by drawer ID,
        /// user, business-date range and office.
        /// </summary>
        DataSet searchByCashDrIdUserId(int cashDrId,
                                                  string userId,
                                                  DateTime busDateFrom,
                                                  DateTime busDateTo,
                                                  string officeId,
                                                  int currentindex,
                                                  string sortExpression,
                                                  SortDirection SortDirection,
                                                  int count,
                                                  ref int totalCount);


        MvCashDrDto getMaxCashDrByUserId(string userId);

        /// <summary>
        /// Takes status and recon-status arrays. The overload below takes single strings plus a
        /// deposit ID.
        /// </summary>
        List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string[] cashDrStatus, string[] reconStatStr);

        List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string cashDrStatus, string reconStatStr, int depositId);


        List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt,
                                                             string locId, string cashDrStatus);

        
        /// <summary>
        /// depId defaults to -1 when omitted. Unlike getDepositCount, reconIdArr arrives as a
        /// single string.
        /// </summary>
        List<CheckDetailVO> getPayTypeDetails(int cashDrId, string locId, DateTime busDt, string drStat, string payType, string reconIdArr, int depId=-1);

        /// <summary>
        /// Both filters here are string arrays, and the result is a count instead of rows.
        /// </summary>
        int getDepositCount(string payType, string locId, DateTime busDt, string[] reconIdArray, string[] drStat);

        /// <summary>
        /// Reads by the same integer key as getMvCashDrDto.
        /// </summary>
        MvCashDrDto getByKey(int cashDrId);

        List<MvCashDrDto> getReconAdjustCashDrDtosByLocId(string locId);

        int getTotalbuisnessdayforMV185(DateTime startdt, DateTime enddt, string officeid);

        /// <summary>
        /// Returns a list keyed by a string ID, not one row like the int-keyed lookups.
        /// </summary>
        List<MvCashDrDto> getByCashDrwID(string cashDrId);
        
        /// <summary>
        /// Method to call SPMOAM0026 to get All Supplement Types
        /// </summary>
        /// <param name="cashDrId"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        DataSet getAllsupplementforTransactionInquiry(int cashDrId
                                                      ,int currentIndex, string sortingText,
                                                      SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Returns an unpaged DataSet for one drawer, so it has no index, sort or count parameters.
        /// </summary>
        DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId);

        /// <summary>
        /// Returns DepositSearchVo rows, not drawer DTOs, for a location and a business-date range.
        /// </summary>
        List<DepositSearchVo> getListOfBusinessDateForDeposit(string LocId, DateTime BusDtFrom, DateTime BusDtTo);

   
        /// <summary>
        /// Lists the drawers linked to one deposit ID.
        /// </summary>
        List<MvCashDrDto> getCashDrsByDepositIdForEvrevan(int depositId);
    }
}
