using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// The Dao is used to fetch Supplement data from the database
    /// </summary>
    /// 

    public interface SupplementDao
    {

        /// <summary>
        /// Returns the Dto of the supplement
        /// </summary>
        SupplementDto searchSupplementsFor(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no);

        /// <summary>
        /// Inserts supplement
        /// </summary>
        void insertSupplement(SupplementDto supplementDto);

        /// <summary>
        /// Returns the effective date of the supplement identified by the full five-part key of
        /// account, fleet, expiration year, expiration month and supplement number.
        /// </summary>
        DateTime getSuppEffDate(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);

        ///<summary>
        /// This method will fetch all Supplements for given account number, fleet number and fleet year
        ///</summary>
        SupplementDto[] getSearchTreeSupplements(int acctNbr, short ccyy, short mm, short fltNbr);


        /// <summary>
        /// This method is used to fetch supplement
        /// </summary>
        SupplementDto getSupplement(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short supp_Nbr);

        /// <summary>
        /// This method is used to update supplement
        /// </summary>
        int updateSupplementFor(SupplementDto supplementDto);

        /// <summary>
        /// This method is used to delete supplement
        /// </summary>
        void deleteSupplement(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        ///<summary>
        /// This method is used to search all supplements for given account number, fleet number, fleet expiration year and supplement number
        ///</summary>
        SupplementDto[] searchSupplements(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no);

        /// <summary>
        /// Search and returns all supplements previous to given account number, fleet number, year, month and supllement number
        /// </summary>
        SupplementDto[] searchPreviousSupplements(int accountNbr, short fltNo, short fltExpCcyy, short fltExpMm, short suppNo);

        /// <summary>
        /// Search and returns all supplements after to given account number, fleet number, year, month and supllement number
        /// </summary>
        SupplementDto[] searchFutureSupplements(int accountNbr, short fltNo, short fltExpCcyy, short fltExpMm, short suppNo);

        /// <summary>
        /// This method get new supplement no for account number, fleet number and fleet Exp yr/month:
        /// </summary>
        short getNewSupplementNbr(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// This method retrieves the Supplement details for a specified invoice number
        /// </summary>
        SupplementDto getSupplement(int invoiceNbr);

        /// <summary>
        /// This method retrieves the Supplement details for a specified SessionNo
        /// </summary>
        SupplementDto getSupplementDetails(int SessionNo);

        /// <summary>
        /// This method returns the max supplement payment date from the supplement table
        /// </summary>
        DateTime getMaxPaymentDt();

        /// <summary>
        /// This method returns the various accounts of a given payment date from the supplement table
        /// </summary>
        SupplementDto[] getAccountsForLedger(DateTime paymentDt);
        /// <summary>
        /// This method gets backout status for Accocunt and cycle.
        /// </summary>
        string getBackoutStatus(int accountNo, int fleetNo, int fleetExpYear, int fleetExpMonth, int suppNo, int vehId, string wgtGroupNo);
        /// <summary>
        /// Same inputs as getBackoutStatus, but the status is evaluated for cancelling a payment;
        /// the weight group is passed as a string.
        /// </summary>
        string getBackoutStatusForCancelPayment(int accountNo, int fleetNo, int fleetExpYear, int fleetExpMonth, int suppNo, int vehId, string wgtGroupNo);
        /// <summary>
        /// Same inputs as getBackoutStatus, but the status is evaluated for cancelling a billing.
        /// </summary>
        string getBackoutStatusForCancelBilling(int accountNo, int fleetNo, int fleetExpYear, int fleetExpMonth, int suppNo, int vehId, string wgtGroupNo);

        ///<summary>
        /// This method is used to fetch all supplement for selected Finantial Trans Id
        ///</summary>
        SupplementDto getSupplementDtoForFinancialTrans(int financialTransId);

        ///<summary>
        /// getSupplementsDetailForTransmittal
        ///</summary>
        SupplementDto[] getSupplementsDetailForTransmittal(DateTime fromDt, DateTime toDt, char actionCode);


        #region for Fleet Audit (All Fleet Types)
        ///<summary>
        /// This method returns the supplements of a fleet for audit
        ///</summary>
        SupplementDto[] fetchSupplementForAudit(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm);
        #endregion

        #region For Supplements
        /// <summary>
        /// This method returns Supplement
        /// </summary>
        SupplementDto[] fetchSupplementNbrForAudit(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm);
        #endregion
        ///<summary>
        /// This method will give a value if the Supplement exists for the acct num, fleet number and the year of the given fleet number. Used for template editing
        ///</summary>
        SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm);

        ///<summary>
        /// This method used to search record for regstrat dual year
        ///</summary>
        SupplementDto[] getDualYearSupplement(int accountNbr, short fleetNo, short fleetExpCcyy);

        ///<summary>
        /// To Get Supplement details for account open letter
        ///</summary>
        SupplementDto getSupplementDetailsOfNewAccount(int accountNumber);

        /// <summary>
        /// This method is used to fetch supplement for supplement maintenance.
        /// </summary>
        DataSet searchSupplementForWIPWEBP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag);

        ///<summary>
        /// This method retrieves the supplements of a fleet for inquiry
        ///</summary>
        SupplementDto[] fetchSupplementForInqiry(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm);

        /// <summary>
        /// Unlike most searches here, the key has no expiration month, so supplements from every
        /// month of the expiration year can match.
        /// </summary>
        SupplementDto[] searchNonPaidSupplement(int accountNo, short fleetNo, short fltExpYear, short supNo);

        /// <summary>
        /// Updates a supplement for credential purposes and, unlike updateSupplementFor, returns no
        /// affected row count.
        /// </summary>
        void updateSupplementForCredential(SupplementDto supplementDto);

        /// <summary>
        /// This method is used to fetch all Column that are required for Search grid.
        /// </summary>
        DataSet getSupplementDS(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex, string sortExpression,
                                 SortDirection SortDirection, int count, ref int totalCount, string fleetType, string SupplementStatus, string SupplementType);

        /// <summary>
        /// Paging arguments come before the key here, the reverse of getSupplementDS, so callers
        /// must keep the argument order straight.
        /// </summary>
        DataSet getSupplementDSforReprintInvoice(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_no, int invoiceNo);


        /// <summary>
        /// suppType narrows the result to supplements of one type.
        /// </summary>
        SupplementDto[] fetchSupplementForSupType(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no, String suppType);
        /// <summary>
        /// This method is used to fetch Supplement for  deliquency can generation.
        /// </summary>
        SupplementDto[] fetchSuppForDeliquencyReport(int dayDifference, DateTime runDate, string[] userID);
        /// <summary>
        /// This method is used to fetch Supplement for  suspension.
        /// </summary>
        SupplementDto[] fetchSHPSuppForDeliquencyReport(DateTime runDate,string[] userID);
        ///<summary>
        /// This method is used to return the dto for ref supno provided and also check the supplement status
        ///</summary>
        SupplementDto fetchSupplemenDtoForRefSupNo(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short refSupNo, string[] suppType, string[] suppStatus);

        /// <summary>
        /// Returns the supplements of a fleet for error correction;
        /// fetchSupplementForErrorCorrectionWithPaging returns the same data one page at a time.
        /// </summary>
        SupplementDto[] fetchSupplementForErrorCorrection(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo);
        #region For Inquiry Tree

        /// <summary>
        /// This method will return the index of givern supplement.
        /// </summary>
        int fetchSupplementIndexForInquiryTree(int accountNo, short fleetNo, short fleetExpYyCc, short fleetExpMm, int supNbr);

        ///<summary>
        /// This method retrieves the count of service update for Inquiry Tree
        ///</summary>
        int fetchSupplementCountForInquiryTree(int accountNo, short fleetNo, short fleetExpYyCc, short fleetExpMm);

        ///<summary>
        /// This method retrieves the service data for Inquiry Tree.
        ///</summary>
        DataSet fetchSupplementForInqiryTree(int accountNo, short fleetNo, short fleetExpYyCc, short fleetExpMm, int startIndex, int count);
        #endregion

        /// <summary>
        /// Returns the row count for an inquiry search; there is no expiration month in the key.
        /// </summary>
        int getSupplementDSRowCountForInquiry(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no, int invoiceno, int tin, int usdotno);

        /// <summary>
        /// This method returns the supplement of a fleet for inquiry
        /// </summary>
        SupplementDto getSupplementForInqiry(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm);

        /// <summary>
        /// Returns the total row count matching getSupplementDSforReprintInvoice, so the caller can
        /// size the pager.
        /// </summary>
        int getSupplementDSforReprintInvoiceCount(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_no, int invoiceNo);

        /// <summary>
        /// This method is used to search supplement for payable account adjustment
        /// </summary>
        SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo);
        /// <summary>
        /// The type and status arrays both narrow the result; the overload further down also takes
        /// a sort expression and direction.
        /// </summary>
        List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, String[] suppType, String[] suppStatus);
        /// <summary>
        /// Pages through supplements for payment cancellation; totalNo is set by reference to the
        /// total number of matching rows.
        /// </summary>
        List<SupplementDto> fetchSupplementForPaymentCancel(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalNo);

        ///<summary>
        /// This method is used to fetch the audit supplement of the latest year for a fleet
        ///</summary>
        SupplementDto getSuppForAuditByMaxYear(int accountNo, short FleetNo);
        /// <summary>
        /// Searches across the whole expiration year, filtered by the type and status arrays.
        /// </summary>
        List<SupplementDto> searchSupplementDtos(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string[] suppType, string[] suppStatus);
        /// <summary>
        /// Returns the supplement used to check the DEV condition for the second half of the
        /// registration period.
        /// </summary>
        SupplementDto CheckDEVForSecondHalf(int accountNbr, short fltNbr, short fltExpYear, short fltExpMnth, short supNbr);
        /// <summary>
        /// This overload adds the expiration month and type and status filters to the four-key
        /// searchSupplements.
        /// </summary>
        SupplementDto[] searchSupplements(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_Month, short supp_no, string[] suppType, string[] suppStatus);

        /// <summary>
        /// This method is used to fetch supplement for supplement maintenance.
        /// </summary>
        DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr, string[] supplementType, string[] supplementStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);
        /// <summary>
        /// Returns the supplements of one fleet cycle that have denials.
        /// </summary>
        List<SupplementDto> getSupplementsWithDenials(int accountNbr, short fleetNo, short fleetExpYr, short fleetExpMn);
        /// <summary>
        /// This and the next two counts are yearly statistics filtered by fleet type.
        /// </summary>
        int getNumberOfFleetBySuptypeAndYear(short Year, String[] suptype, String fleetType);
        /// <summary>
        /// isFeesChanged selects whether audits that did or did not change fees are counted.
        /// </summary>
        int getAuditsResultingInChagesToFee(short year, bool isFeesChanged, String fleetType);
        /// <summary>
        /// Counts the total number of registrants for the given year and fleet type.
        /// </summary>
        int getTotalRegistrants(short year, String fleetType);
        ///<summary>
        /// This method is used to fetch dto details of the supplment.
        ///</summary>
        SupplementDto getSupplementDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);

        /// <summary>
        /// This method is used to Fetch records from supplemnet_t, supp_fee_t, invoice_t, mv_fin_payment_t and cntc_t for State Cancelation Fee Report.
        /// </summary>
        SCFeesReportDto[] FetchRecords4ScFeesReport(DateTime startDate, DateTime endDate, string office_ID);

       /// <summary>
        /// This method is used to get supplement dto for shipping doc
       /// </summary>
       SupplementDto getSupplementForShippingDoc(int can, short flNbr, short flExpYear, short supNo);

       /// <summary>
       /// Returns whether this supplement's data was converted from AX VIN data.
       /// </summary>
       bool isAXVinConvertedData(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short suppNbr);

        /// <summary>
        /// Counts audit accounts that had activity between the two dates.
        /// </summary>
        int getAuditAccountsForActivity(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Counts accounts of the given supplement type that had activity between the two dates.
        /// </summary>
        int getAccountsForActivity(DateTime fromDate, DateTime toDate, String suppType);

        /// <summary>
        /// This method is used to fetch audit supplement for deliquency can generation.
        /// </summary>
        SupplementDto[] fetchAUDSuppForDeliquencyReport(int daysdiff, DateTime runDate, string[] userID);

        /// <summary>
        /// Deletes every supplement of the fleet cycle, because the key has no supplement number.
        /// </summary>
        void deleteAllSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth);

        /// <summary>
        /// Search for the unit status report; totalCount is set by reference to the full number of
        /// matching rows for paging.
        /// </summary>
        DataSet getSupplementDSForUnitStatusReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_ccmm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex, string sortExpression,
                                 SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Pages through supplements whose status is in suppStatus; totalCount returns the full
        /// match count.
        /// </summary>
        DataSet searchSupplementsByStatus(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo, string[] suppStatus, int currentindex, string sortExpression, SortDirection SortDirection,
                                                         int count, ref int totalCount);

        /// <summary>
        /// Filters by supplement status, supplement type and service type arrays together, paging
        /// the result.
        /// </summary>
        DataSet searchSupplementsByType(int accountNbr, short flNbr, short flExpYear, short flExpMm, short supNbr, string[] suppStatus, string[] suppType, string[] srvcType, int currentIndex, string sortExpression,
                        SortDirection sortDirection, int count, ref int totalCount);

        ///<summary>
        /// This method is used to get max or min of supplement on the given supplment type and supplement status
        ///</summary>
        SupplementDto getMaxOrMinSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, string[] suppTypes, string[] suppStatus, bool isMax, short beforeSuppNbr);

        /// <summary>
        /// Returns the paid-level supplements of the previous year for a web user.
        /// </summary>
        List<SupplementDto> getPreviousYearPaidLevelSupplmentsForWebUser(int account_nbr, short fleet_no, short fleet_exp_ccyy);

        /// <summary>
        /// Searches every expiration year of the fleet, so there is no year or month in the key.
        /// </summary>
        List<SupplementDto> fetchSupplementsBySuppByStatusForAllYears(int accountNo, short fltNo, string[] suppType, string[] suppStatus);

        /// <summary>
        /// Looks a supplement up by session number rather than by the account and fleet key.
        /// </summary>
        SupplementDto getSupplementBySessionNbr(int sessionId);

        ///<summary>
        /// This method is used to fetch the total menual adjustment Amount.
        ///</summary>
        decimal getTotalMenualAdjAmt(DateTime startDate, DateTime endDate, String serviceLocation, String FeeType);

        ///<summary>
        /// This method is used to fetch the total Overide adjustment Amount.
        ///</summary>
        decimal getOverideAdjAmt(DateTime startDate, DateTime endDate, String serviceLocation, String FeeType);

        /// <summary>
        /// This and the next two ledger queries share one signature; isSuperRole and isSummary
        /// change the scope and detail of the report.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, Boolean isSuperRole, Boolean isSummary, String ledgerReportOption);

        /// <summary>
        /// Same signature as getAllsupplementforLedgerReport, used for the hunter ledger.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllHuntersupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, Boolean isSuperRole, Boolean isSummary, String ledgerReportOption);

        /// <summary>
        /// Same signature as getAllsupplementforLedgerReport, used for the miscellaneous ledger.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllMiscellaneoussupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, Boolean isSuperRole, Boolean isSummary, String ledgerReportOption);

        /// <summary>
        /// This method is used to get the Account number, Fleet type and FleetExpYear for a particular date to Update Expiration date 
        /// </summary>
        List<StaleDatedVo> getInfoforStaledDate(DateTime date);

        /// <summary>
        /// Permit ledger; unlike the other ledger queries it takes officeID before UserID and has
        /// no role or summary flags.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsupplementforPermitLedger(DateTime fromDate, DateTime toDate, DateTime paymentDate, String officeID, string UserID, string ledgerReportOption);

        ///<summary>
        /// This method is used to fetch dto details of the supplment for audit.
        ///</summary>
        SupplementDto getSupplementDtoforAudit(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, int fleet_Exp_Mm);

        // This function will return max supplement no based on supplment type
        short getMaxSuppNo(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, String[] suppTypes);

        // This function will return list of supplements by supptype, suppstatus, sortexprerssion and sortdirection
        List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, String[] suppType, String[] suppStatus,
            String sortExpression, SortDirection sorDirection);

        /// <summary>
        /// Also declared on SuspensionLetterDao with the same signature.
        /// </summary>
        void InsertIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto);

        /// <summary>
        /// Looks only at the account number, so any unpaid supplement on any fleet of the account
        /// counts.
        /// </summary>
        bool isUnpaidSupexist(int can);

        /// <summary>
        /// This method is used to get all supplement (summary) for fleet ledger web report and cab card ledger report
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummary(DateTime fromDate, DateTime toDate, string officeId, string userId,
            DateTime paymentDate, String webReportType);

        /// <summary>
        /// Same inputs as getAllsuppForLedgerWebSummary, limited to the remaining unpaid amounts.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummaryUnpaidRemaining(DateTime fromDate, DateTime toDate, string officeId, string userId,
            DateTime paymentDate, String webReportType);
     
        /// <summary>
        /// Returns the audit supplements between the two dates for the audit summary report.
        /// </summary>
        List<SupplementDto> getSupplementDtoforAuditSummaryReport(DateTime startDate, DateTime endDate);

        /// <summary>
        /// This method is used to get max supplement for the given account number, fleet number and expire year
        /// </summary>
        SupplementDto getMaxSuppDtoForFleet(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_exp_Month);

        // This will return the list of poeple who has renew and paid for the given period(Date Range) and particular supptype
        List<SupplementDto> getSuppCountbySuppStatusAndSupType(DateTime fromDate, DateTime toDate, String CMVFleetType);

        /// <summary>
        /// operationLevel selects the kind of correction; the paging arguments come after the sort,
        /// and totalCount is returned by reference.
        /// </summary>
        DataSet fetchSupplementForErrorCorrectionWithPaging(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo, String operationLevel,
                    string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex);

        /// <summary>
        /// This function will return data for Quarterly Payment
        /// </summary>
        DataSet getDataForQuarterlyPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo);

        /// <summary>
        /// This function will return data for Quarterly Cancel Payment
        /// </summary>
        DataSet getDataForQuarterlyCancelPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supNo, String planNo);

        /// <summary>
        /// This function will return data for Quarterly supplement inquiry
        /// </summary>
        DataSet getDataForQuarterSuppInq(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo, String planNo);

        /// <summary>
        /// noOfDaysNeedAdd is passed as a string, not a number.
        /// </summary>
        List<SupplementDto> fetchSuppForSuspension(DateTime runDate, string noOfDaysNeedAdd, String batchProcessType);

        /// <summary>
        /// Returns only full-pay supplements whose payment date falls in the range.
        /// </summary>
        List<SupplementDto> getSupplementDtosFullPayBtweenPaymentDate(DateTime startDate, DateTime endDate, String batchProcess);

        /// <summary>
        /// Returns supplements whose payment year is paymentYr.
        /// </summary>
        List<SupplementDto> getSupplementDtoAccordingtoPaymentYr(short paymentYr);

        /// <summary>
        /// This method is used to get data for county appraiser report of a given month
        /// </summary>
        DataSet getDataforCountyAppraiserReport(DateTime fromDate, DateTime toDate, String  cmvFleetType);

        /// <summary>
        /// This function will return list of supp dtos
        /// </summary>
        List<SupplementDto> getSupplementDtoBtweenPaymentDate(DateTime startDate, DateTime endDate, bool isHqWOFCLocationOnly, String batchProcess);

        /// <summary>
        /// Returns the supplements used for county fee distribution between the two dates.
        /// </summary>
        List<SupplementDto> getSupplementDtoForCountyFeeDist(DateTime startDate, DateTime endDate,String batchProcess);
        
        /// <summary>
        /// This function will return max supp no for new supplement
        /// </summary>
        int getmaxSuppNbrForNewSupplement(int accno, short flNbr, short flCcyy);
        /// <summary>
        /// This function will return the revenue officeId and userId depending of the given invoiceno
        /// </summary>
        MvFinPayDto GetUseridOfficeId(int invoiceNbr);
        /// <summary>
        /// Keyed by cart id for transaction inquiry.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsupplementforTransactionInquiry(int cartId);
        /// <summary>
        /// Year and month select the reporting period, and FlType narrows it to one fleet type.
        /// </summary>
        DataSet getSupplementNotPaidReport(Int16 Year, Int16 Month, string FlType);
        /// <summary>
        /// Lists supplements that have been paid but are not yet completed.
        /// </summary>
        DataSet getSupplementPaidNotCompletedReport(Int16 Year, Int16 Month, string FlType);
        /// <summary>
        /// The _Permit variant below returns the same report for permits.
        /// </summary>
        DataSet generateSupplementKeyedByUSer(DateTime StartDate, DateTime EndDate, string fleetType);
        /// <summary>
        /// Permit counterpart of generateSupplementKeyedByUSer.
        /// </summary>
        DataSet generateSupplementKeyedByUSer_Permit(DateTime startDate, DateTime endDate, string fleetType);
        /// <summary>
        /// Returns the paid accounts for the date range at one service location.
        /// </summary>
        List<AccountPaidDto> GetAccountPaidDtos(DateTime startDate, DateTime endDate, string serviceLocation);

        /// <summary>
        /// The expiration month comes after the supplement number here, unlike the usual key order.
        /// </summary>
        DataSet getDataForShippingReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no, short Fleet_Exp_Mm,
           int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, ref int totalCount);
        /// <summary>
        /// Pages through supplements by type and status; totalCount is returned by reference.
        /// </summary>
        DataSet fetchRecordSupplementBySuppTypeAndSuppStatus(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, string[] suppType,
            string[] suppStatus, int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount);
        /// <summary>
        /// Paged search for fleet-type transfers without vehicles and for fleet reinstatement.
        /// </summary>
        DataSet fetchRecordForFTFXfrWOVehAandFltReinstatment( int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth,
               int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount);
        /// <summary>
        /// Counts the supplement invoices for the account on the given date.
        /// </summary>
        int getCountForTotSupInvoiceForAccUpdate(DateTime date, int accNo);

        /// <summary>
        /// supTypes is a single string, not an array.
        /// </summary>
        List<AgingReportVO> getAccountStatementRecord(String supTypes, string fleettype);

        /// <summary>
        /// Returns the motor vehicle deposits for the given deposit date.
        /// </summary>
        List<MvDepositDto> getMvDepositListByDepositDtLocId(DateTime depositDt);

        /// <summary>
        /// This method is used to search open supplements page by page
        /// </summary>
        SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Returns the invoiced audit details for an account.
        /// </summary>
        List<EntInvoiceDto> fetchInvoicedAuditDetails(int account_nbr);

        /// <summary>
        /// Returns a single supplement; getAFFSupplementsBySessionNbr returns all matches for the
        /// session.
        /// </summary>
        SupplementDto getAFFSupplementBySessionNbr(int sessionNbr);

        /// <summary>
        /// Returns every AFF supplement linked to the session.
        /// </summary>
        List<SupplementDto> getAFFSupplementsBySessionNbr(int sessionNbr);

        /// <summary>
        /// Returns those invoice numbers from invoice_nbr that are associated with the service
        /// provider for the account.
        /// </summary>
        List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr);

        /// <summary>
        /// This method is used to get the supplement where it has expire year to the made the supplements to be sorted separately
        /// </summary>
        DataSet GetSupplementForAccountNumber(Int16 fromFleetExpCCYY, Int16 toFleetExpCCYY, int accountNo, Int16 fleetNo, Int16 flExpCCYY, Int16 flExpMM, Int16 supNo, string[] statuses, int invoiceNo);
        
        /// <summary>
        /// This method is used to check if there is an open supplment
        /// </summary>

        bool isOpenSupplementExist(int accountNo);

        /// <summary>
        /// The key is passed as int rather than short here.
        /// </summary>
        SupplementDto getLastActiveBaseSupplementDto(int accountnbr,int flnbr,int FleetExpCCYY);

        /// <summary>
        /// Checks the account and fleet only, across every expiration year.
        /// </summary>
        bool isRenewalExist(int accountNbr, short fltNbr);

        /// <summary>
        /// This method is used to convert dataReader to Dto object
        /// </summary>
        SupplementDto rsToDto(IDataReader rs);
        /// <summary>
        /// This method fetches Supplement Details for credential reminder batch process
        /// </summary>
        List<SupplementDto> fetchSuppForBatchMailCredential(DateTime runDate);

        /// <summary>
        /// This method fetches Supplemement Details for invoice reminder batch process
        /// </summary>
        List<SupplementDto> fetchSuppForBatchMailInvoice(DateTime runDate);

        /// <summary>
        /// Looks up supplements by a list of invoice numbers belonging to an external user.
        /// </summary>
        List<SupplementDto> getSupplementsbyInvIdsOfExternlaUser(List<int> invoiceNbrs);

        /// <summary>
        /// Keyed by account, fleet, expiration year and supplement number, with no expiration
        /// month.
        /// </summary>
        SupplementDto searchSupplementsForKMTravel(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no);
    }
}
