///===========================================================================
///THIS CLASS IS STRICTLY RESERVED FOR IMPLEMENTING QUERIES AGAINST THE ENTERPRISE BACK END(SP'S, PRIMARY QUERY SOURCES) OTHER THAN THE ORMs SINCE THEY DO NOT EXPOSE SCALAR FUNCTIONS.
///ENSURE THIS CLASS DOES NOT CONTAIN OR EVEN INVOKE ANY QUERY RELATED TO ENTERPRISE TABLES INSIDE THIS APPLICATION
///IF SO, PERFORM THE NECESSARY REFACTORING BEFORE COMMITTING THIS
///USE ONLY FOR RELATIVELY COMPLEX QUERIES SUPPORTING REPORTS, VIEWS
///===========================================================================
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Query contract over the back end for supplements. Most lookups are keyed by account number,
    /// fleet number, fleet expiration year and month, and supplement number, so implementations and
    /// callers must pass all of these in the same order.
    /// </summary>
    public interface ISupplementQueryService
    {
        #region Supplement

        /// <summary>
        /// To set Plate sticker flag to "Y" or "N" based on the Temporary permit expiration date entered "Y" or "N"
        /// </summary>
        /// <param name="vehicleSupplementDto"></param>
        void setPlateStickerFlagForRenewal(VehicleSupplementDto vehicleSupplementDto, RegistrantDto newregistrantDto, bool isTrailerFleet, string irpFunction);

        /// <summary>
        /// To reset document collection flag to "N" for Active vehicle list in Renewal Supplement and Renewal Supplement Correct supplement
        /// </summary>
        /// <param name="vehicleSupplementDto"></param>
        VehicleSupplementDto resetDocumentCollectionFlagForRenewal(VehicleSupplementDto vehicleSupplementDto);

        /// <summary>
        /// Get the supplement for the given account for the IRP_SUPPLEMENT table
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <returns></returns>
        SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no);

        /// <summary>
        /// This method calls the IRP Supplement dao get supplement No. method
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fleetExpYear"></param>
        /// <returns></returns>
        short getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// fetches all active vehicles for a given accNbr, fleetNo, FleetExpCcyy belongs to IRP_FLEET_VEHICLE
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <returns></returns>
        FleetVehicleDto[] fetchActiveVehicle(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth);

        /// <summary>
        /// Fetches the old supplement Number
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="oldFleetNumber"></param>
        /// <param name="oldFleetExpYear"></param>
        /// <returns></returns>
        short fetchOldFleetSuppmentNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,
                                         short suppNo, short oldFleetNumber, short oldFleetExpYear, short oldFleetExpMonth);

        /// <summary>
        /// This overload returns one vehicle by its id rather than the whole active list.
        /// forAxvOnly defaults to false, so callers that omit it get the unrestricted lookup.
        /// </summary>
        FleetVehicleDto fetchActiveVehicle(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int vehId, bool forAxvOnly = false);

        /// <summary>
        /// Merged 4030-getSupplementDsForReprintInvoice
        /// </summary>
        /// <param name="CurrentIndex"></param>
        /// <param name="BlockSize"></param>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="can"></param>
        /// <param name="Fleetno"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="fleet_Exp_Mm"></param>
        /// <param name="suppno"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="isTimeOut"></param>
        /// <param name="totalCount"></param>
        /// <param name="isFirstTime"></param>
        /// <returns></returns>
        DataSet getSupplementDSforReprintInvoice(int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, int can, short Fleetno, short FleetExpYear, short fleet_Exp_Mm, short suppno,
            int invoiceNo, out bool isTimeOut, ref int totalCount, bool isFirstTime);

        /// <summary>
        /// get the list of supplements with the requires supp_type and supp_status
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="suppType"></param>
        /// <param name="suppStatus"></param>
        /// <returns></returns>

        List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string[] suppType, string[] suppStatus);

        /// <summary>
        /// The supplement number is not a parameter here, so the result covers every supplement of
        /// the fleet for that expiration year and month.
        /// </summary>
        SupplementDto[] getSearchTreeSupplements(int acctNbr, short ccyy, short mm, short fltNbr);

        /// <summary>
        /// Unlike most paged methods here, this one takes no fleet expiration month, so only the
        /// expiration year narrows the fleet period.
        /// </summary>
        DataSet getAllVinCorrectionData(int accountno, short fleetno, short fleetexpyear, short suppno, short newsuppno,
            string vinId, string plateno, string unitno, int currentIndex, string sortExpression,
        SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// The method name is spelled "Inqiry" as shown. Implementations and callers must use that
        /// exact spelling.
        /// </summary>
        SupplementDto[] fetchSupplementForInqiry(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm);

        /// <summary>
        /// For this paged query, currentindex and count select the page. totalCount is passed by
        /// ref so the implementation can report the full row count back to the caller.
        /// </summary>
        DataSet getSupplementDS(int account_nbr, short fleet_no, short fleet_exp_ccyy,
            short fleet_exp_mm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex,
            string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleettype, string SupplementStatus, string SupplementType);

        /// <summary>
        /// suppStatus is an array, so one call can match several statuses at once.
        /// </summary>
        DataSet searchSupplementByStatus(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo, string[] suppStatus, int currentindex,
            string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// This returns only a row count and takes no paging or sort arguments. The filter
        /// parameters are in a different order from getSupplementDS, so arguments must not be
        /// passed positionally by analogy.
        /// </summary>
        int getSupplementDSRowCountForInquiry(int can, int tin, int usdot, short Fleetno, short FleetExpYear,
           short suppno, int invoiceno);

        /// <summary>
        /// The supplement is located through refSupNo, filtered by the type and status arrays,
        /// rather than through its own supplement number.
        /// </summary>
        SupplementDto fetchSupplemenDtoForRefSupNo(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short refSupNo,
            string[] suppType, string[] suppStatus);

        /// <summary>
        /// This overload is paged: startIndex and endIndex bound the page and count is returned by
        /// ref. The next overload takes only the fleet keys and no paging.
        /// </summary>
        List<VehicleSuppSearchDto> getActiveVehicleDuplicateplate(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo,
            short fleetExpCcyy, short fleetExpMonth, int startIndex, int endIndex, ref int count, Boolean isDisplayAllVehicles, string IrpFunction);
        /// <summary>
        /// Same name as the paged overload, but with no sort, paging or display flags.
        /// </summary>
        List<VehicleSuppSearchDto> getActiveVehicleDuplicateplate(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth);

        /// <summary>
        /// Unlike its siblings this returns an int and takes a pageSize. The plate, unit and VIN
        /// filters narrow the search.
        /// </summary>
        int getActiveVehicleForDuplicateplateForSearchVehicle(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo,
                                short fleetExpCcyy, short fleetExpMonth, int pageSize, string plateNo, string unitNo, string vinId, bool statusCheck, bool isDisplayAllVehicles);

        /// <summary>
        /// This is the unpaged, filtered variant. It takes the same plate, unit and VIN filters as
        /// the count method, with no paging.
        /// </summary>
        List<VehicleSuppSearchDto> getAllActiveVehicleduplicateplate(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNo, string unitNo, string vinId,
                                       Boolean isDisplayAllVehicles, string IrpFunction);

        // UCTrailer edit trailer supplement

        AppErrors checkOpenEdit(SessionContext SessionContext, string path, string baseJuris, DateTime suppEffDt);

        /// <summary>
        /// This check receives only the session context, so every fleet key it needs must already
        /// be set on that context.
        /// </summary>
        AppErrors checkDualYearAval(SessionContext SessionContext);

        /// <summary>
        /// oldFleetNbr is the fleet being transferred from. The target fleet is taken from the
        /// session context.
        /// </summary>
        AppErrors validateForFTF(SessionContext SessionContext, short oldFleetNbr);

        /// <summary>
        /// There is no expiration month here, so only the expiration year narrows the fleet period.
        /// </summary>
        SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo);

        /// <summary>
        /// activeUser is passed by ref so the implementation can return the name of whichever user
        /// currently holds the supplement.
        /// </summary>
        bool IsCurrentSupplementActiveByOtherUser(SessionContext context, SupplementDto supplementDto, ref String activeUser);

        /// <summary>
        /// startIndex is passed by ref, so the implementation may move it. Callers must reuse the
        /// returned value for the next page.
        /// </summary>
        DataSet fetchSupplementForInquiryTree(int accountNbr, int flNbr, int flYear, int flMonth, ref int startIndex, Boolean isStartIndexSupp, int count, ref int totalCount);

        /// <summary>
        /// As with searchOpenSupplements, there is no expiration month, so only the expiration year
        /// narrows the period.
        /// </summary>
        SupplementDto[] searchNonPaidSupplement(int accountNo, short fleetNo, short fltExpYear, short suppNo);

        /// <summary>
        /// Only the account and fleet numbers are passed. The supplement is selected by the highest
        /// expiration year.
        /// </summary>
        SupplementDto getSuppForAuditByMaxYear(int can, short flNbr);

        /// <summary>
        /// This one pages by pageNbr and pageSize, not by a start index, and returns the total
        /// through totalNo.
        /// </summary>
        List<SupplementDto> fetchSupplementForPaymentCancel(int accountNo, short flNo, short flExpCcYy, short flExpMonth, short suppNo,
                       string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalNo);

        /// <summary>
        /// actionCode is a single char, unlike the string codes used elsewhere in this interface.
        /// </summary>
        SupplementDto[] getSupplementsDetailForTransmittal(DateTime fromDt, DateTime toDt, char actionCode);

        /// <summary>
        /// This returns a count of accounts for the date range and supplement type, not the
        /// accounts themselves.
        /// </summary>
        int getAccountsForActivity(DateTime fromDate, DateTime toDate, string suppType);

        /// <summary>
        /// This is the audit counterpart of getAccountsForActivity, and it has no type filter.
        /// </summary>
        int getAuditAccountsForActivity(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// All five supplement keys are passed explicitly alongside the context.
        /// </summary>
        AppErrors validateForSupplementProcessing(SessionContext context, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr);

        /// <summary>
        /// The expiration month parameter is named fleet_exp_ccmm here. It fills the same position
        /// as fleet_exp_mm in getSupplementDS.
        /// </summary>
        DataSet getSupplementDSForUnitStatusReport(int account_nbr, short fleet_no, short fleet_exp_ccyy,
            short fleet_exp_ccmm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// The duplicate-plate check is for a single vehicle id within the session's supplement.
        /// </summary>
        AppErrors validateDuplicatePlate(SessionContext SessionContext, int vehId);

        /// <summary>
        /// Three filter arrays (status, type and service type) are combined with paging.
        /// </summary>
        DataSet searchSupplementByType(int accountNbr, short flNbr, short flExpYear, short flExpMm, short supNbr,
            string[] suppStatus, string[] suppType, string[] srvcType, int currentIndex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// This reports whether the supplement holds converted data. It takes the full five-part
        /// key.
        /// </summary>
        bool isAXVinConvertedData(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short suppNbr);

        /// <summary>
        /// Overload that looks up a supplement by invoice number alone.
        /// </summary>
        SupplementDto getSupplement(int invoiceNbr);

        /// <summary>
        /// The result is keyed by invoice number, with a bool per invoice relative to the given
        /// service provider.
        /// </summary>
        Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);


        /// <summary>
        /// Validates an array of vehicle supplements in one call and returns the collected errors.
        /// </summary>
        AppErrors validateForVehicleSuspensionInMCS(VehicleSupplementDto[] vehicleSupplementDtos);

        /// <summary>
        /// Looks up a supplement by session number.
        /// </summary>
        SupplementDto getSupplementBySessionNbr(int sessionId);

        // For IUT&ExportTab INQUIRY OR PERMIT ONLINE STALE DATED REPORT
        List<StaleDatedVo> getInfoForStaleDate(DateTime date);

        /// <summary>
        /// Fleet keys are typed int here, not short. suppTypes limits which supplements count
        /// toward the maximum.
        /// </summary>
        short getMaxSuppNo(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, string[] suppTypes);

        /// <summary>
        /// addrType selects which address is returned for the registration id.
        /// </summary>
        McsIrRegOwnerAddrDto getMcsIrRegOwnerAddrDto(string addrType, int regId);

        /// <summary>
        /// Overload of fetchSupplementBySuppByStatus that also takes a sort expression and
        /// direction.
        /// </summary>
        List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string[] suppType, string[] suppStatus,string sortExpression,
           SortDirection sortDirection);

        /// <summary>
        /// Get SupplementDto for fetching the information required for populating the shipping document
        /// </summary>
        /// <param name="can">Account number</param>
        /// <param name="flNbr">Fleet number</param>
        /// <param name="flExpYear">Fleet's expiration year</param>
        /// <param name="supNo">Supplement number</param>
        /// <returns></returns>
        SupplementDto getSupplementForShippingDoc(int can, short flNbr, short flExpYear, short supNo);

        /// <summary>
        /// To get the supplements which are paid/partial paid and between the given dates
        /// </summary>
        /// <param name="startDate">start date</param>
        /// <param name="endDate">end date</param>
        /// <param name="batchProcess">batch process</param>
        /// <param name="isHqWOFCLocationOnly">is HQ and WOFC location only</param>
        /// <returns></returns>
        List<SupplementDto> getSupplementDtoBtweenPaymentDate(DateTime startDate, DateTime endDate, string batchProcess, bool isHqWOFCLocationOnly = false);

        /// <summary>
        /// To return supplement for renweal payment for which the full paid date are in between the given start date and end date
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="batchProcess"></param>
        /// <returns></returns>
        List<SupplementDto> getSupplementDtosFullPayBtweenPaymentDate(DateTime startDate, DateTime endDate, string batchProcess);

        /// <summary>
        /// Getting TRIP FEE from SUPP_TRANS Table
        /// </summary>
        /// <param name="admFeeType">Adjustment\Fee Code Type</param>
        /// <param name="fromDate">Transaction Date From</param>
        /// <param name="toDate">Transaction Date To</param>
        /// <returns>Trip fees</returns>
        decimal getSuppFeeByFeeType(string admFeeType, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The vin argument narrows the fee total to a single vehicle.
        /// </summary>
        decimal getSuppAdmFeeTotalForJurInq(int accountNumber, short fleetNumber, short fleetExpYear, short suppNo, string vin);

        /// <summary>
        /// Fetch the suplement details of the account by supp_type filtering
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_no"></param>
        /// <param name="fleet_exp_ccyy"></param>
        /// <param name="fleet_exp_mm"></param>
        /// <param name="supp_no"></param>
        /// <param name="suppType"></param>
        /// <returns></returns>
        SupplementDto[] fetchSupplementForSupType(int account_nbr, short fleet_no, short fleet_exp_ccyy,
         short fleet_exp_mm, short supp_no, string suppType);

        /// <summary>
        /// Finds the vehicle supplement in which this vehicle was added. Only the account and fleet
        /// numbers are given, without expiration year or month.
        /// </summary>
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fleetNo, int vehId);

        /// <summary>
        /// To check whether the currenttransaction date is greater than equal to the effective date based on juri menu option code and vehicle sch type i.e. 19008
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="suppEffDt"></param>
        /// <param name="irpErrors"></param>
        void checkOpenEdit(SessionContext irpSessionContext, DateTime suppEffDt, AppErrors irpErrors);

        /// <summary>
        /// To check whether the Fleet has any active vehicle.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="irpErrors"></param>
        /// <returns></returns>
        AppErrors checkActiveVehicleForRenewal(SessionContext irpSessionContext, AppErrors irpErrors);

        /// <summary>
        /// To get the data required for quarterly payment report
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_no"></param>
        /// <param name="fleet_exp_ccyy"></param>
        /// <param name="supNo"></param>
        /// <returns></returns>
        DataSet getDataForQuarterlyPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo);

        /// <summary>
        /// The cancel variant adds the expiration month and a planNo to the keys used by
        /// getDataForQuarterlyPayment.
        /// </summary>
        DataSet getDataForQuarterlyCancelPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supNo, string planNo);

        /// <summary>
        /// This takes a planNo but no expiration month.
        /// </summary>
        DataSet getDataForQuarterSuppInq(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo, string planNo);

        /// <summary>
        /// Returns the supplement with the highest number for the fleet period.
        /// </summary>
        SupplementDto getMaxSuppDtoForFleet(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_exp_Month);

        /// <summary>
        /// Counts the vehicles in one supplement.
        /// </summary>
        int GetNoOfVehicleInSup(int accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fleet_exp_Month, Int16 supNo);

        /// <summary>
        /// Returns payment details for an invoice, by its name the user and office ids.
        /// </summary>
        MvFinPayDto GetUseridOfficeId(int invoiceNbr);

        /// <summary>
        /// Validation methods in this group return AppErrors instead of throwing.
        /// </summary>
        AppErrors validateSupplementSearchProcessing(SupplementSearchViewVo supplSearchModel);

        /// <summary>
        /// Validates the inquiry search model before the search runs.
        /// </summary>
        AppErrors validateSupplementInquirySearch(SupplementInquiryVo supplemenInquiryModel);

        /// <summary>
        /// Validates deletion of a vehicle against the session context.
        /// </summary>
        AppErrors ValidateForDeleteVehicle(DeleteVehicleVo model, SessionContext context);

        /// <summary>
        /// cashDrId selects the ledger entries returned.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsupplementforTransactionInquiry(int cashDrId);
        
        //Summary Reports
        DataSet getSupplementNotPaidReport(short Year, short Month, string FlType);

        /// <summary>
        /// Takes the same parameters as the not-paid report.
        /// </summary>
        DataSet getSupplementPaidNotCompletedReport(short Year, short Month, string FlType);

        /// <summary>
        /// To get supplement details for shipping
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_no"></param>
        /// <param name="fleet_exp_ccyy"></param>
        /// <param name="supp_no"></param>
        /// <returns></returns>
        DataSet getDataForShippingReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no, short Fleet_Exp_Mm, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
     ref int totalCount);
        #region Merged

        /// <summary>
        /// Merged 21548
        /// </summary>
        /// <param name="AccountNo"></param>
        /// <param name="FleetNo"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="suppType"></param>
        /// <param name="suppStatus"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        DataSet fetchRecordSupplementBySuppTypeAndSuppStatus(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, string[] suppType, string[] suppStatus, int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount);

        /// <summary>
        /// Merged 21562
        /// </summary>
        /// <param name="AccountNo"></param>
        /// <param name="FleetNo"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        DataSet fetchRecordForFTFXfrWOVehAandFltReinstatment(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, int Count, SortDirection SortDirection, int CurrentIndex, string sortExpression, ref int totalCount);

        /// <summary>
        /// Merged 9500
        /// Old service_transaction_id
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <returns></returns>
        int getOldServiceTransId(SupplementDto supplementDto);

        /// <summary>
        /// 19016 - Merged 12045
        /// </summary>
        /// <returns></returns>
        SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm);


        /// <summary>
        /// 19685 - Merged 19079
        /// </summary>
        /// <param name="date"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        int getCountForTotSupInvoiceForAccUpdate(DateTime date, int accNo);

        /// <summary>
        /// 19008 - Merged 14477
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo, int currentindex,
            string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Merged 14993
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_no"></param>
        /// <param name="sup_nbr"></param>
        /// <param name="fleet_exp_ccyy"></param>
        /// <returns></returns>
        SupplementDto[] getSupplements(int account_nbr, short fleet_no, short sup_nbr, short fleet_exp_ccyy);

        /// <summary>
        /// 19608 - Merged 19003
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpCcyy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        SupplementDto[] searchPreviousSupplements(int accountNbr, short fltNo, short fltExpCcyy, short fltExpMm, short suppNo);

        #endregion

        /// <summary>
        /// Returns a description for the given function and operation level.
        /// </summary>
        string SupplementDesc(string IRPFunction, string operationLevel);

        /// <summary>
        /// To get the MCS Document Rel Irp
        /// </summary>
        /// <param name="mcsDocRelIrpDto">Document Rel Irp</param>
        /// <param name="can">Customer account number</param>
        /// <param name="FlNbr">Fleet number</param>
        /// <param name="FlExpCcyy">Fleet's expiration year</param>
        /// <param name="FlExpMm">Fleet's expiration month</param>
        /// <param name="SupNbr">Supplent number</param>
        /// <returns>Mcs Document Rel Irp</returns>
        McsDocumentRelIrpDto getDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocRelIrpDto, int can, short FlNbr, short FlExpCcyy, short FlExpMm, short SupNbr);

        /// <summary>
        /// Gets List of  service_transaction_id  which has user & prepayment transactions
        /// </summary>
        /// <param name="accountNbr"> account number - Mandantory Field</param>
        /// <param name="srvcPrvdrId">Service provider id  - Mandantory Field</param>      
        /// <returns>List of Integer which contains the service_transaction_id based on the account number and service provider id</returns>
        List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int []invoice_nbr);

        /// <summary>
        /// To get the prepayment details
        /// </summary>
        /// <param name="accountNo">Account id</param>
        /// <param name="prepaySession">Prepay session</param>
        /// <returns>Returns a list of MvCustCrEscrowDto elements</returns>
        List<MvCustCrEscrowDto> getPrepaymentDetails(int accountNo, int prepaySession);

        /// <summary>
        /// fieldsForCFN is passed by ref so the implementation can return the names of fields that
        /// differ between client and fleet.
        /// </summary>
        bool compareInfoWithClient(EntClientDto client, FleetDto fleet, ref List<string> fieldsForCFN);
        /// <summary>
        /// This CMVS variant takes an account number instead of a client object and also needs the
        /// session context.
        /// </summary>
        bool compareInfoWithCMVSClient(int can, FleetDto fleet, ref List<string> fieldsForCFN, SessionContext context);

        /// <summary>
        /// The result is a string, not a bool.
        /// </summary>
        string IsAuditOpenOrPaidSupplements(int accountNo);

        /// <summary>
        /// Checks the client for a current NSF check.
        /// </summary>
        AppErrors CheckCustomerforCurrentNSFCheck(EntClientDto client);

        /// <summary>
        /// suppEffDate is validated together with the fleet keys.
        /// </summary>
        AppErrors ValidateSuppSearchProcess(int accountNbr, Int16 fleetNo, Int16 flExpYear, Int16 flExpMM, SessionContext context, DateTime suppEffDate);

        /// <summary>
        /// Validates a renewal for the given fleet period.
        /// </summary>
        AppErrors ValidateRenewalSupplement(SessionContext context, int accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMnth);

        /// <summary>
        /// Validates supplements for the VIN inquiry.
        /// </summary>
        AppErrors ValidateKIOSKSupplements(SessionContext context, VINInquiryDto vinInquiryDto);

        /// <summary>
        /// No expiration keys are passed, so the check covers any period of the fleet.
        /// </summary>
        bool isRenewalExist(int accountNbr, short fltNbr);

        /// <summary>
        /// sInternal is passed to the implementation along with the VIN.
        /// </summary>
        AppErrors VerifiyVehicleNotification(int accountNbr, short fleetNo, string VIN, Boolean sInternal);

        /// <summary>
        /// Checks the fleet's address and returns any errors.
        /// </summary>
        AppErrors CheckforNonDeliverableAddress(FleetDto fleetDto);

        /// <summary>
        /// The account data arrives as a DataSet together with a message string.
        /// </summary>
        AppErrors validateUpdateAccountPage(DataSet dsAccount, string irpMessage);

        /// <summary>
        /// To get the supplement dto based on the financial transaction id
        /// </summary>
        /// <param name="financialTransId">financial transaction id</param>
        /// <returns>supplement dto</returns>
        SupplementDto getSupplementDtoForFinancialTrans(int financialTransId);

        /// <summary>
        /// To get the customer information from CMVS
        /// </summary>
        /// <param name="can">Customer account number</param>
        /// <param name="context">Session Context</param>
        /// <param name="cmvsCustomer">Customer details</param>
        /// <param name="cmvsMvCustAddrDtos">Customer address details</param>
        /// <param name="_CmvsCustomerIndividualResponseDto">Customer individual details</param>
        /// <param name="cmvsCustomerOrganisationResponseDto">Customer organisation details</param>
        /// <returns>Returns true or false</returns>
        bool GetCustomerInformationFromCMVS(int can, SessionContext context, ref CmvsCustomerDto cmvsCustomer, ref List<CmvsMvCustAddrDto> cmvsMvCustAddrDtos, 
            ref CmvsCustomerIndividualResponseDto _CmvsCustomerIndividualResponseDto, ref CmvsCustomerOrganisationResponseDto cmvsCustomerOrganisationResponseDto);

        /// <summary>
        /// To get the supplement for a particular fleet in KM Travel
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_no"></param>
        /// <param name="fleet_exp_ccyy"></param>
        /// <param name="fleet_exp_month"></param>
        /// <param name="supp_no"></param>
        /// <returns></returns>
        SupplementDto getSupplementForKMTravel(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no);
        #endregion
    }
}
