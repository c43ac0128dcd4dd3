using System;
using System.Collections.Generic;
using System.Data;
using Unity;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This interface is a service layer that has the business method of cash drawer
    /// It also fetches the cash drawer table data
    /// </summary>
    public interface ICashDrawerQueryService
    {
        /// <summary>
        /// This method creates a celtic map with the details required to reconcile the cash drawer.
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <param name="reconId">The reconId.</param>
        /// <param name="mvCdReconPayTypeVoList">The pay type list.</param>
        /// <param name="context">The context.</param>
        CelticMap getReconcileDetailsMap(int cashDrId, int reconId, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, SessionContext context);

        /// <summary>
        /// Validates the reconciliation of the cash drawer.
        /// </summary>
        AppErrors validateReconcilation(int cashDrId, int reconId, Boolean closeDrawer, decimal closingAmtCad, decimal closingAmtUsd,
            List<MvCdReconPayTypeVo> mvCdReconPayTypeVoListForCad, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoListForUsd, SessionContext context);

        /// <summary>
        /// This method validates the field values and then gets the cashdrawer objects 
        ///  
        /// </summary>
        /// <param name="userId">The userName.</param>
        /// <param name="toDt">The toDt.</param>
        /// <param name="drDt">The drDt.</param>
        /// <param name="locId">The locId.</param>
        /// <param name="cashDrStatus">cashDrStatus.</param>
        /// <param name="currentindex">currentindex.</param>
        /// <param name="sortExpression">sortExpression.</param>
        /// <param name="SortDirection">SortDirection.</param>
        /// <param name="count">count.</param>
        /// <param name="totalCount">total count</param>        
        DataSet searchByUserIdDrDtLocId(String userId, DateTime drDt, DateTime toDt, String locId, String cashDrStatus,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// This method validates the inquiry search criteria for the given date range.
        /// </summary>
        /// <param name="userId">The userName.</param>
        /// <param name="toDt">The toDt.</param>
        /// <param name="fromDt">The fromDt.</param>
        /// <param name="cashDrStatus">cashDrStatus.</param>
        AppErrors validateInquirySearch(String userId, DateTime fromDt, DateTime toDt, String cashDrStatus);


        /// <summary>
        /// The transactionReportVO will be initialized here and set all the required fields 
        /// for the initial load of the reconciliation details report. As the report will be populated
        /// from more than one table, the CelticMap is required to hold all those CDtransaction reportvo
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <param name="reconId">The reconId.</param>
        /// <param name="context">The context.</param>
        /// <param name="applicationType">The application type.</param>
        CelticMap getCashDrTransReportVOsByDate(int cashDrId, int reconId, SessionContext context, String applicationType = "");

        /// <summary>
        /// This method search the records from the database with given search criteria as specified by the user.
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <param name="userId">The userId.</param>
        /// <param name="busDateFrom">The busDateFrom.</param>
        /// <param name="busDateTo">The busDateTo.</param>
        /// <param name="officeId">The officeId.</param>
        /// <param name="currentindex">The currentindex.</param>
        /// <param name="sortExpression">The sortExpression.</param>
        /// <param name="SortDirection">The SortDirection.</param>
        /// <param name="count">The count.</param>
        /// <param name="totalCount">The totalCount.</param>
        DataSet searchByCashDrIdUserId(int cashDrId, String userId, DateTime busDateFrom, DateTime busDateTo,
                                          String officeId, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// get the details of the denominations from the data base.
        /// added & updated as part of air defect [ID # 15254] for update concurrency match
        /// </summary>
        /// <param name="reconId">The reconId.</param>
        /// <param name="updCnt">The updation count.</param>
        /// <param name="payType">The pay type.</param>
        /// <returns>List<DenominationVO></returns>
        List<DenominationVo> getDenominationsByReconIdUpdCnt(int reconId, int updCnt, String payType);

        /// <summary>
        /// count open cash drawers
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="status"></param>
        int countOpenCashDrawers(String locId, String status);

        /// <summary>
        /// to get the cashdrawer list.
        /// </summary>
        /// <param name="busDt"></param>
        /// <param name="locId"></param>
        /// <param name="cashDrStatus"></param>
        List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, String locId, string[] cashDrStatus);

        /// <summary>
        ///This method gets mvUserDto from the database 
        /// </summary>
        List<MvUserDto> getMvUserDtoList(String locID);

        /// <summary>
        /// This method gets the CashDrDto from data base with cash drawerID as input.
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <returns>MvCashDrDto</returns>
        MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId);

        /// <summary>
        /// This method creates a celtic map and retrieves all the entity values to be displayed.
        /// </summary>
        /// <param name="userId">The userId.</param>
        /// <param name="locId">The locId.</param>
        /// <param name="currentDate">The currentDate.</param>
        /// <param name="cmvsFunction">The cmvsFunction.</param>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <param name="reconId">The reconId.</param>
        /// <param name="mvCdReconPayTypeDtoList">The mvCdReconPayTypeDtoList.</param>
        /// <returns>IList - Celticmap</returns>
        CelticMap getCashDrawerInitMap(String userId, string locId, DateTime currentDate, string cmvsFunction, int cashDrId
            , int reconId, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList);

        /// <summary>
        /// Validate the passed data
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <param name="locId">The locId.</param>
        /// <param name="cmvsFunction">The cmvsFunction.</param>
        /// <param name="logInUser">The logInUser.</param>
        /// <param name="userRole">The userRole.</param>
        /// <param name="billList">The billList.</param>
        /// <param name="operationType">The operationType</param>
        /// <param name="today">The today.</param>
        /// <param name="admOverride">The admOverride.</param>
        /// <param name="initializeAmt">The initializeAmt.</param>
        /// <param name="currBalance">The currBalance.</param>
        /// <param name="mvCdReconPayTypeDtoList">The mvCdReconPayTypeDtoList.</param>
        /// <param name="navigation">navigation.</param>
        /// <param name="sessionContext">The sessionContext.</param>
        AppErrors validate(int cashDrId, string locId, string cmvsFunction,string logInUser, string userRole, List<DenominationVo> billList,
          String operationType, DateTime today, Boolean admOverride, List<decimal> initializeAmt, List<decimal> currBalance,
            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, String navigation, SessionContext sessionContext);     

        /// <summary>
        /// This method gets the latest cash drawer for the given user.
        /// </summary>
        MvCashDrDto getMaxCashDrId(String userId);

        /// <summary>
        /// This method gets the cash drawer for the given user, status and location.
        /// </summary>
        MvCashDrDto getCashDrIdbyUsername(String userId, String status, String locId);

        /// <summary>
        /// This method gets the cash drawers to be reconciled for the given location and drawer status.
        /// </summary>
        List<ReconcileCashDrawerVO> cashDrawersToReconcile(String locId, String drawerStatus, String appFunction, SessionContext context);

        /// <summary>
        /// This method gets the cash drawers for the given location and status.
        /// </summary>
        List<MvCashDrDto> getCashDrByLocIdStatus(String locId, String cashDrawerStatus);

        /// <summary>
        /// This method sets the pay type list for the given reconId.
        /// </summary>
        List<MvCdReconPayTypeVo> setmvCdReconPayTypeVoList(List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, int reconId, SessionContext context);

        /// <summary>
        /// This method gets the open or in process cash drawer for the given user.
        /// </summary>
        MvCashDrDto getOpenInProcessCashDrForUserId(String userId);

        /// <summary>
        /// This method searches the cash drawers by transaction type and status indicator.
        /// </summary>
        List<ReconcileCashDrawerVO> searchByTxnTypeStatInd(String transactionType, String cdStatusInd, String locId, DateTime busDt,
            List<DepositCashDrawerVO> depositPayTypeList, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, decimal totCashAmt,
            int depositId, SessionContext context);

        /// <summary>
        /// to get the cashdrawer list for the given deposit.
        /// </summary>
        List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, String locId, String cashDrStatus, int depositId);

        /// <summary>
        /// This method gets the pay type details of the cash drawer.
        /// </summary>
        List<CheckDetailVO> getPayTypeDetails(int cashDrId, String locId, DateTime busDt, String drStat, String payType, String reconIdArr, int depId = -1);

        /// <summary>
        /// This method gets the future business days for the given location and business date.
        /// </summary>
        List<MvBusinessDayDto> isFutureBusinessDayFound(String locId, DateTime busDt);

        /// <summary>
        /// This method gets the deposits to adjust or discard for the given location.
        /// </summary>
        List<MvDepositDto> getAdjustDiscardDepositList(String locationId);

        /// <summary>
        /// This method gets the deposit pay type for the given deposit id and pay type.
        /// </summary>
        MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, String payType);

        /// <summary>
        /// This method gets the list of mvCdReconPayTypes based on
        /// cd re id and status
        /// </summary>
        List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, String status);

        /// <summary>
        /// This method gets the mvCdRecondto from the data base with the cartId
        /// </summary>
        MvCdReconDto getDtosGivenCartId(int cartId);

        /// <summary>
        /// Returns the denomination rows stored against one deposit id. It reads denomination
        /// counts, while getMvDepositPayTypeDtosByDepId below reads the pay type totals for the
        /// same deposit. When a cash deposit is adjusted or discarded, both reads are needed to
        /// rebuild it. The parameter name is used as it stands.
        /// </summary>
        List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(Int32 Depo_Id);

        /// <summary>
        /// Request: the objective is to retrieve the Deposit Pay Type Dtos from the data base  by DpeId Dto available
        /// </summary>
        List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(Int32 Dep_Id);

        /// <summary>
        /// This method gets the list of MvDepoDenominationDto based on a given DepositId 
        /// </summary>
        /// <param name="depId">Deposite Id</param>
        /// <param name="PayType">Pay type</param>
        /// <returns>List of Type <MvDepoDenominationDto></MvDepoDenominationDto></returns>
        List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(Int32 depId, String PayType);

        // converts MvDepo_DenDto to Den_Dto for Cash Only
        List<DenominationVo> convertFromMvDepositDenToDenomination(List<MvDepoDenominationDto> mvDepDenDtos); 

        /// <summary>
        /// This gets the data for depoPayTypeDto for Month to Date section of Bank Deposit control report
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="locId"></param>
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(DateTime startDate, DateTime endDate, String locId);

        /// <summary>
        /// This gets the data for depoPayTypeDto for Daily section of Bank Deposit control report
        /// </summary>
        /// <param name="currDate"></param>
        /// <param name="endDate"></param>
        /// <param name="locId"></param>
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForDaily(DateTime currDate, DateTime endDate, String locId);

        /// <summary>
        /// This gets the data for depoPayTypeDto for Correction Process section of Bank Deposit control report
        /// </summary>
        /// <param name="currDate"></param>
        /// <param name="endDate"></param>
        /// <param name="locId"></param>
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForCorrection(DateTime currDate, DateTime endDate, String locId);

        /// <summary>
        /// This method gets mvDepositDtoList which is required to display data of cash drawer table for a cash drawer.
        /// </summary>
        /// <returns>List<MvDepositDto></returns>
        List<MvDepositDto> getMvDepositDtolListByDepositDtLocID(DateTime depositDt);

        /// <summary>
        /// This method gets mvInvPayDto from the database 
        /// </summary>
        List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool statuachk = true);

        /// <summary>
        /// This method search the cash drawer details based on the searched userId, Location Id, business date and cash drawer Status
        /// </summary>
        /// <param name="userId">The userId.</param>
        /// <param name="busDt">The business date.</param>
        /// <param name="locId">The locId.</param>
        /// <param name="cashDrStatus">The cash drawer status.</param>
        /// <returns>List<MvCashDrDto></returns>
        List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(String userId, DateTime busDt, String locId, String cashDrStatus);

        /// <summary>
        /// This method gets the list of mvRecondto from the data base with the reconId
        /// </summary>
        MvCdReconDto getMaxReconDtoForChDrId(int reconId);

        /// <summary>
        /// This method gets the mvRecondto from the data base with the cashDrawerId
        /// </summary> 
        MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrawerId);

        /// <summary>
        /// This method gets the Deposit Dto for the given depId.
        /// </summary>
        /// <param name="depId">deposit Id.</param>
        /// <returns>MvDepositDto.</returns>
        MvDepositDto getDepositDto(int depId);

        /// <summary>
        /// This method initializes the paytype with null amounts.
        /// </summary>
        /// <param name="cdPayTypeDtos">The CdPayType set</param>
        /// <param name="locationId">The location id.</param>
        /// <returns>List<MvCdReconPayTypeDto>.</returns>
        List<MvCdReconPayTypeDto> initializePayType(List<CdPayTypeDto> cdPayTypeDtos, String locationId);

        /// <summary>
        /// For getting Transaction Inquiry Data
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        /// <returns>DataSet</returns>
        DataSet getAllsupplementforTransactionInquiry(int cashDrId, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Get vehicle supplemment GL code for given cashDrawer id.The searched results are displayed in dataset.
        /// </summary>
        /// <param name="cashDrId">The cashDrId.</param>
        DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId);

        /// <summary>
        /// Checks whether every cash drawer for the location and business date has been reconciled.
        /// Problems come back as AppErrors rather than exceptions, so callers must inspect the
        /// result before they close the business day or build a deposit.
        /// </summary>
        AppErrors ValidateForAllCashDrawerReconciled(DateTime busDt, string locId, SessionContext context);

        /// <summary>
        /// Paged read of deposits for reprint, filtered by business date, deposit date and
        /// location. CurrentIndex and BlockSize choose the page, and totalCount returns the full
        /// number of matching rows so the grid can size its pager. This follows the same paging
        /// pattern as the other DataSet searches in this interface.
        /// </summary>
        DataSet getDepositDetailsForReprint(System.DateTime businessDate, System.DateTime depositDate, string locId, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, ref int totalCount);

        /// <summary>
        /// Return the Mvcd recond paytype dto by reconid and statusArr
        /// </summary>
        /// <param name="reconId"></param>
        /// <param name="statusary"></param>
        List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, String[] statusary);

        /// <summary>
        /// Get the search data based on buseDtFrom,BusDtTo and Locid
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="BusDtFrom"></param>
        /// <param name="BusDtTo"></param>
        List<DepositSearchVo> getListOfBusinessDateForDeposit(String locId, DateTime BusDtFrom, DateTime BusDtTo);

        /// <summary>
        /// To get the revenue details for the passed depositDate
        /// </summary>
        /// <param name="DepositDate"></param>
        /// <param name="CurrentIndex"></param>
        /// <param name="BlockSize"></param>
        /// <param name="SortExpression"></param>
        /// <param name="direction"></param>
        /// <param name="totalCount"></param>
        DataSet getMvDepositListByDepositDtForFeeCodeDistribution(DateTime DepositDate, int CurrentIndex, int BlockSize, string SortExpression, SortDirection direction, ref int totalCount);

        /// <summary>
        /// Single cash drawer lookup by id. It sits next to getCasgDrDtoByCashDrId, which takes the
        /// same key, so check which one a caller already uses before adding a third.
        /// </summary>
        MvCashDrDto getMvCashDrDto(Int32 cashDrId);
        /// <summary>
        /// Reads the GL distribution rows for one financial transaction id.
        /// </summary>
        List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByFinancialTrans(int financialTrans);

        /// <summary>
        /// A single deposit can gather reconciliations from several cash drawers, so this lookup by
        /// deposit id returns a list. getMvCdReconDto below returns exactly one reconciliation by
        /// its own id.
        /// </summary>
        List<MvCdReconDto> getReconDtoByDepID(Int32 depositId);
        MvCdReconDto getMvCdReconDto(Int32 reconId);
        /// <summary>
        /// Both validations return AppErrors rather than throwing. The first one checks the parent
        /// drawer for the given user, location and business date. The second one checks the close
        /// status for the same kind of key, with the parameters in a different order: date first,
        /// then location.
        /// </summary>
        AppErrors ValidateParentCashDrawer(String locId, DateTime busDt, String userId, SessionContext sessionContext);
        AppErrors ValidateCashDrawerCloseStaus(DateTime busDate, String location, String userId);
    }
}
