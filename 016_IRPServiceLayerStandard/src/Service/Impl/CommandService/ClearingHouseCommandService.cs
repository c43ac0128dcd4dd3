/*
 * Records clearing-house customers and their fee rows in the database, each call running inside
 * one ReadCommitted TransactionScope. Both public methods look up the stored customer by base
 * jurisdiction and clearing-house account number. When the incoming values differ, they save a
 * history row built from the stored record and then update the customer. InsertUpdateCHData also
 * inserts unknown customers and links the supplied fee rows to the customer's CRS account number,
 * while UpdateCHCustomerDetails marks listed error rows as corrected. The many public fields and
 * nested record classes start at zero, empty, false or DateTime.MinValue, and nothing in these two
 * methods resets them.
 */
#nullable disable
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Data;
using System.Transactions;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Acts as the command (write) side for clearing-house data and reads history snapshots through
    /// the injected query service; the fields below are per-instance, so their values last as long
    /// as the object does.
    /// </summary>
    public class ClearingHouseCommandService : IClearingHouseCommandService
    {
        /// <summary>
        /// Writes fee rows in InsertUpdateCHData; each row is stamped with the customer's CRS
        /// account number first.
        /// </summary>
        private readonly ClearFeeDao _clearFeeDao;
        /// <summary>
        /// Looks up customers by (BaseJur, ChAccountNbr) and inserts or updates them; both public
        /// methods depend on that lookup returning null when no row exists.
        /// </summary>
        private readonly McsIrClrCustDao _mcsIrClrCustDao;
        /// <summary>
        /// Supplies the current maximum history UID for a CRS account and inserts new history rows.
        /// </summary>
        private readonly McsIrClrCustHistDao _mcsIrClrCustHistDao;
        /// <summary>
        /// Used only to flag error rows as corrected in UpdateCHCustomerDetails.
        /// </summary>
        private readonly McsIrClrErrorsDao _mcsIrClrErrorsDao;
        /// <summary>
        /// Builds the history DTO from a stored customer and the session context, so history rows
        /// use the values as they were before an update.
        /// </summary>
        private readonly IClearingHouseQueryService _iClearingHouseQueryService;
        /// <summary>
        /// Stores the injected DAOs and query service as given; both public methods call them
        /// inside their own transaction scope.
        /// </summary>
        public ClearingHouseCommandService(ClearFeeDao clearFeeDao, McsIrClrCustDao mcsIrClrCustDao, 
                                                 McsIrClrCustHistDao mcsIrClrCustHistDao,McsIrClrErrorsDao mcsIrClrErrorsDao, 
                                                 IClearingHouseQueryService iClearingHouseQueryService)
        {
            _iClearingHouseQueryService = iClearingHouseQueryService;
            _clearFeeDao = clearFeeDao;
            _mcsIrClrCustDao = mcsIrClrCustDao;
            _mcsIrClrCustHistDao = mcsIrClrCustHistDao;
            _mcsIrClrErrorsDao = mcsIrClrErrorsDao;
        }
        // vars
        private AppLogger logger = new AppLogger(typeof(ClearingHouseCommandService));  
        /// <summary>
        /// Holds one raw input row and the list of input lines; contents starts null rather than
        /// empty.
        /// </summary>
        public string singleRow = string.Empty;
        public List<string> contents = null;
        /// <summary>
        /// Run counters start at zero and are instance state, so repeated calls on the same object
        /// accumulate unless a caller resets them.
        /// </summary>
        public int WS_TRAN_SENT_COUNT = 0;
        public int WS_TOTAL_COUNT = 0;
        public int WS_ACCOUNT_COUNT = 0;
        public int WS_VEHICLE_COUNT = 0;
        public int WS_VEHICLE_INS_COUNT = 0;
        public int WS_ZERO_REG_COUNT = 0;
        public int WS_ZERO_MILEAGE_COUNT = 0;
        public int WS_ZERO_WGT_COUNT = 0;
        public int WS_AAVT_COUNT = 0;
        public int WS_GA_JURIS_COUNT = 0;
        public int WS_DUP_VIN_COUNT = 0;
        public int WS_BASE_JURIS_ERROR_COUNT = 0;
        public int WS_REG_EFF_DT_ERROR_COUNT = 0;
        public int WS_FLEET_TYPE_ERROR_COUNT = 0;
        public int WS_ZERO_REG_MTHS_COUNT = 0;
        public int WS_UNKNOWN_RCD_TYP_COUNT = 0;
        public int WS_NO_AAVT_COUNT = 0;
        public int WS_REPL_FLT_TYP_COUNT = 0;
        public int WS_REPL_FLT_TYP_NO_AAVT_CNT = 0;
        public int WS_NBR_MTHS_MISMATCH_COUNT = 0;
        /// <summary>
        /// The line and page counters come in two sets, one for each of two outputs, and all start
        /// at zero.
        /// </summary>
        public int LINE_COUNT = 0;
        public int LINE_COUNT2 = 0;
        public int PAGE_COUNT = 0;
        public int PAGE_COUNT2 = 0;
        public int WS_ERROR_COUNT = 0;
        public int TRAN_SENT_COUNT = 0;
        public int rowNo = 0;
        public int totalCount = 0;
        public int totalAddCustomerCount = 0;
        public int totalUpdateCustomerCount = 0;
        /// <summary>
        /// Fee working amounts are decimals starting at 0.00; the _HLD and _HOLD variants sit next
        /// to the values they hold copies of.
        /// </summary>
        public decimal WS_AAVT_FEE = 0.00M;
        public decimal WS_AAVT_FEE_HLD = 0.00M;
        public decimal WS_AAVT_FEE_HOLD = 0.00M;
        public decimal WS_REGIST_FEE = 0.00M;
        public decimal WS_REG_FEE = 0.00M;
        public decimal WS_FULL_FEE = 0.00M;
        public decimal WS_FINAL_FEE = 0.00M;
        public decimal WS_FINAL_FEE_HLD = 0.00M;
        public decimal WS_FINAL_FEE_HOLD = 0.00M;
        public decimal WS_TABLE_FEE = 0.00M;
        /// <summary>
        /// Weight factor is an int while the weight fraction is a decimal, so whole factors and
        /// fractional parts are kept apart.
        /// </summary>
        public int WS_WEIGHT_FACTOR = 0;
        public decimal WS_WGT_FRACTION = 0.00M;
        public decimal WS_OVERALL_FEE = 0.00M;
        public decimal WS_OVERALL_FEE_HLD = 0.00M;
        public decimal WS_REG_FEE_1_AMT = 0.00M;
        public string WS_CARRIER_NAME = string.Empty;
        public int WS_VEH_UNLADEN_WGT = 0;
        public int WS_NUMBER_OF_MTHS = 0;
        public int WS_CHK_NUMBER_OF_MTHS = 0;
        /// <summary>
        /// Key-field and account identifiers for the record being handled; WS_ and R05_ prefixed
        /// sets keep separate copies of the same account key parts (year, base jurisdiction,
        /// account, fleet, supplement).
        /// </summary>
        public string WS_KEY_FIELDS = string.Empty;
        public string WS_IRP_REGISTRATION_YEAR = string.Empty;
        public string WS_IRP_ACCT_BASE_JURIS = string.Empty;
        public int WS_IRP_ACCT_NUM = 0;
        public int CRS_IRP_ACCT_NUM = 0;
        public short WS_IRP_FLEET_NUM = 0;
        public short WS_IRP_ACCT_SUP_NUM = 0;
        public string KEY_FIELDS = string.Empty;
        public string WS_BASE_JURIS = string.Empty;
        public string BASE_JURIS = string.Empty;
        public string RECORD_TYP = string.Empty;
        public string WS_VEHICLE_VIN = string.Empty;
        public string WS_IRP_ACCT_SUP_TYPE1 = string.Empty;
        public string WS_IRP_ACCT_SUP_TYPE2 = string.Empty;
        public string WS_IRP_ACCT_SUP_TYPE3 = string.Empty;
        public string WS_IRP_ACCT_SUP_TYPE4 = string.Empty;
        public string WS_IRP_ACCT_SUP_TYPE5 = string.Empty;
        public string WS_MTC_OPER_TYPE = string.Empty;
        public string WS_VEH_COMMRCL_TYPE = string.Empty;
        /// <summary>
        /// DateTime.MinValue is the default meaning "not yet set" for every date field in this
        /// class; compare against it, not null, because DateTime cannot be null.
        /// </summary>
        public DateTime WS_REG_EFCTV_DATE = DateTime.MinValue;
        public DateTime WS_REG_PAY_DATE = DateTime.MinValue;
        public DateTime WS_REG_EXPIRE_DATE = DateTime.MinValue;
        public decimal WS_EXCHANGE_RATE = 0.00M;
        public DateTime WS_SUPP_EFCTV_DT = DateTime.MinValue;
        public DateTime WS_START_DT = DateTime.MinValue;
        public DateTime WS_END_DT = DateTime.MinValue;
        public DateTime WS_RUN_DT = DateTime.MinValue;
        public DateTime WS_EXCH_DT = DateTime.MinValue;
        /// <summary>
        /// Registration month counts; the _HLD and _OVER variants keep a held copy and an overflow
        /// count beside the working value.
        /// </summary>
        public int WS_IRP_REG_NUMBER_OF_MTHS = 0;
        public int WS_IRP_REG_NUMBER_OF_MTHS_HLD = 0;
        public int WS_REG_NUMBER_OF_MTHS = 0;
        public int WS_REG_NUMBER_OF_MTHS_OVER = 0;
        public int WS_2_MONTHS = 0;
        public decimal WS_IRP_FLEET_APPORT_PCT = 0.00M;
        public decimal WS_REG_FEE_AMT_PD = 0.00M;
        public decimal WS_FIN_CREDIT_FEE_AMT = 0.00M;
        public string WS_FIN_FEE_CURRENCY_TYPE = string.Empty;
        /// <summary>
        /// R05_ fields mirror one record layout's key and fee-type values; IRP_FLEET_NUM and
        /// ACCT_SUP_NUM are short here as in the WS_ set.
        /// </summary>
        public string R05_IRP_REGISTRATION_YEAR = string.Empty;
        public string R05_IRP_ACCT_BASE_JURIS = string.Empty;
        public int R05_IRP_ACCT_NUM = 0;
        public short R05_IRP_FLEET_NUM = 0;
        public short R05_IRP_ACCT_SUP_NUM = 0;
        public DateTime R05_IRP_REG_PAY_DATE = DateTime.MinValue;
        public string R05_IRP_VEHICLE_VIN = string.Empty;
        public string R05_IRP_FLEET_FOREIGN_JUR = string.Empty;
        public string R05_IRP_FEE_TYPE = string.Empty;
        public string FILLER = string.Empty;
        /// <summary>
        /// REC_TYP_5, REC_TYP_10 and REC_TYP_15 head the field groups for three record types; the
        /// fields after each belong to that type.
        /// </summary>
        public string REC_TYP_5 = string.Empty;
        public string MTC_LEGAL_NAME = string.Empty;
        public DateTime CH_TRNSMTD_FROM_DATE = DateTime.MinValue;
        public DateTime CH_TRNSMTD_TO_DATE = DateTime.MinValue;
        public string MTC_OPER_TYPE = string.Empty;
        public int MTC_USDOT_NUMBER = 0;
        public string MTC_EIN = string.Empty;
        public string MTC_DBA_NAME = string.Empty;
        public string IRP_ACCT_LOCATE_ADDR_1 = string.Empty;
        public string IRP_ACCT_LOCATE_ADDR_2 = string.Empty;
        public string IRP_ACCT_LOCATE_CITY = string.Empty;
        public string IRP_ACCT_LOCATE_STATE = string.Empty;
        public string IRP_ACCT_LOCATE_ZIP = string.Empty;
        public string IRP_ACCT_COUNTY = string.Empty;
        /// <summary>
        /// The contact phone is an int, so it holds only a numeric value with no formatting and
        /// within int range.
        /// </summary>
        public int IRP_ACCT_CONTACT_PHONE = 0;
        public string IRP_ACCT_MAIL_ADDR_1 = string.Empty;
        public string IRP_ACCT_MAIL_ADDR_2 = string.Empty;
        public string IRP_ACCT_MAIL_CITY = string.Empty;
        public string IRP_ACCT_MAIL_STATE = string.Empty;
        public string IRP_ACCT_MAIL_ZIP = string.Empty;
        public string IRP_FLEET_MILES_KM_IND = string.Empty;
        public string FIN_FEE_CURRENCY_TYPE = string.Empty;
        public decimal FIN_EXCHANGE_RATE = 0;
        public DateTime FIN_EXCHANGE_RATE_DATE = DateTime.MinValue;
        public string FIN_CHK_FUND_TRANS_NBR = string.Empty;
        /// <summary>
        /// Five supplement type slots match the five SUPP_TYP_CD fields in DCLIRP_CLR_FEE and the
        /// five WS_IRP_ACCT_SUP_TYPE fields.
        /// </summary>
        public string IRP_ACCT_SUP_TYPE = string.Empty;
        public string IRP_ACCT_SUP_TYPE_2 = string.Empty;
        public string IRP_ACCT_SUP_TYPE_3 = string.Empty;
        public string IRP_ACCT_SUP_TYPE_4 = string.Empty;
        public string IRP_ACCT_SUP_TYPE_5 = string.Empty;
        public decimal REG_FEE_AMT_PD = 0;
        /// <summary>
        /// Unlike its public neighbours this list has no access modifier, so it is private, and it
        /// starts empty, not null.
        /// </summary>
        List<int> WEIGHT_GRP_IN_SUP = new List<int>();
        public string REC_TYP_10 = string.Empty;
        public int IRP_FLEET_MILES_TRAVEL = 0;
        public string IRP_FLEET_MILES_IND = string.Empty;
        public string IRP_FLEET_MILES_EST_IND = string.Empty;
        public decimal IRP_FLEET_APPORT_PCT = 0.00M;
        public int IRP_AUTHORITY_INS = 0;
        public string IRP_MTC_AUTH_NUM_CAN = string.Empty;
        public decimal FIN_CREDIT_FEE_AMT = 0.00M;
        public string REC_TYP_15 = string.Empty;
        /// <summary>
        /// Registration dates and month count for the vehicle record group, defaulting to
        /// DateTime.MinValue and 0.
        /// </summary>
        public DateTime REG_EXPIRE_DATE = DateTime.MinValue;
        public DateTime REG_EFFECTIVE_DATE = DateTime.MinValue;
        public int IRP_REG_NUMBER_OF_MTHS = 0;
        public string VEH_COMMRCL_MODEL_YR = string.Empty;
        public string VEH_COMMRCL_MAKE = string.Empty;
        public string VEH_COMMRCL_MODEL_NO = string.Empty;
        /// <summary>
        /// Vehicle weights and prices are ints, so only whole values fit.
        /// </summary>
        public int VEH_UNLADEN_WGT = 0;
        public int VEH_FACTORY_PURCH_PRICE = 0;
        public DateTime VEH_DATE_PURCHASED = DateTime.MinValue;
        public int VEH_COMMRCL_PURCH_PRICE = 0;
        public string VEH_COMMRCL_TYPE = string.Empty;
        public string VEH_NUM_AXLES = string.Empty;
        public string VEH_EQUIP_NUM_CAR = string.Empty;
        public string VEH_COMMRCL_FUEL_TYPE = string.Empty;
        public string VEH_NEW_USED_INDC = string.Empty;
        public string IRP_REG_MMYY_VEH_FIRST_REG = string.Empty;
        public int VEH_BUS_NUM_PASS = 0;
        public int VEH_BUS_NUM_SEATS = 0;
        public string VEH_COMMRCL_HORSEPOWER = string.Empty;
        public string OWNER_NAME = string.Empty;
        public string OWNER_NAME_COMMRCL = string.Empty;
        public string TITLE_NUMBER_COMMRCL = string.Empty;
        public string REG_PLATE_NUM = string.Empty;
        public string REG_CAB_CARD_NUM = string.Empty;
        public string REG_DECIMAL_SERIAL_NUM = string.Empty;
        public string LEASED_IND = string.Empty;
        public DateTime LEASED_DATE = DateTime.MinValue;
        public string VEH_STATUS_MCO = string.Empty;
        /// <summary>
        /// Two near-identical indicators exist, CLRGHSE_LBS_KILOGRAMS_IND here and
        /// CLRGHSE_LBS_KILOGRAM_IND below; they are separate fields, so setting one does not change
        /// the other.
        /// </summary>
        public string CLRGHSE_LBS_KILOGRAMS_IND = string.Empty;
        public string IRP_REG_CO_LOW_MILEAGE = string.Empty;
        public string IRP_REG_WY_INTRASTATE_IND = string.Empty;
        public string IRP_FLEET_CO_CODE = string.Empty;
        /// <summary>
        /// Gross weights are ints while the fee amounts beside them are decimals.
        /// </summary>
        public int REG_GVW = 0;
        public int REG_COMB_GROSS_WGT = 0;
        public decimal REG_FEE_1_AMT = 0.00M;
        public string CLRGHSE_LBS_KILOGRAM_IND = string.Empty;
        public decimal JUR_FEE_AMT = 0.00M;
        /// <summary>
        /// Adjustment memo sequence number and text, one memo per pair of values.
        /// </summary>
        public int ADJ_MEMO_SEQ_NUM = 0;
        public string ADJ_MEMO_TEXT = string.Empty;
        /// <summary>
        /// DT_ fields hold one error-detail row; expiry year and month are split into separate
        /// shorts (CCYY and MM) instead of a DateTime.
        /// </summary>
        public int DT_ACCT_NUM = 0;
        public short DT_FLEET_NUM = 0;
        public short DT_ACCT_SUP_NUM = 0;
        public short DT_EXP_CCYY = 0;
        public short DT_EXP_MM = 0;
        public string DT_MTC_OPER_TYPE = string.Empty;
        public decimal DT_FLEET_APPORT_PCT = 0.00M;
        public int DT_REG_NUMBER_OF_MTHS = 0;
        public string DT_VEHICLE_VIN = string.Empty;
        public int DT_REG_COMB_GROSS_WGT = 0;
        /// <summary>
        /// Error text for the DT_ row; starts empty, like every string field here.
        /// </summary>
        public string DT_ERROR = string.Empty;
        /// <summary>
        /// Private report type string, set to empty at construction.
        /// </summary>
        private string ReportType = string.Empty;
        // copybook references
        private DCLIRP_CLR_FEE dclIRP_CLR_FEE = new DCLIRP_CLR_FEE ();
        /// <summary>
        /// Holds fixed program constants plus DB2-style status and display work fields in one
        /// instance.
        /// </summary>
        private K_PROGRAM_CONSTATS k_PRG_CONS = new K_PROGRAM_CONSTATS();
        /// <summary>
        /// One exchange-rate and one fee-rate record are built per service instance and reused, not
        /// created per lookup.
        /// </summary>
        private DCLIRP_EXCHANGE_RATE dclIRP_EXCHANGE_RATE = new DCLIRP_EXCHANGE_RATE();
        private DCLIRP_FEE_RATE dclIRP_FEE_RATE = new DCLIRP_FEE_RATE(); 
        /// <summary>
        /// A single parsed-field instance is shared for the object's lifetime.
        /// </summary>
        private IEbcdic2Ascii.ParsedField ebcdic2Ascii = new IEbcdic2Ascii.ParsedField();
        /// <summary>
        /// Result collections start as empty lists, so callers can add or count without a null
        /// check.
        /// </summary>
        private List<Exception_40000_Dto> get_Exception_40000_Dtos = new List<Exception_40000_Dto>();
        private List<ClearFeeDto> clearFeeDtos = new List<ClearFeeDto>();
        private List<AAVTSummaryReportDto> aavtSummaryReportDtos = new List<AAVTSummaryReportDto>();
        /// <summary>
        /// A single summary-report DTO is kept beside the list of summaries.
        /// </summary>
        private AAVTSummaryReportDto aavtSummaryReportDto = new AAVTSummaryReportDto();
        /// <summary>
        /// WS_TABLE_ fields form the key for a fee-rate table lookup: jurisdiction, fee type,
        /// vehicle type, axles or seats, carrier type, commodity class, years in service, effective
        /// year and month, and weight; they map onto the DCLIRP_FEE_RATE columns.
        /// </summary>
        public string WS_TABLE_JURISDICTION = string.Empty;
        public string WS_TABLE_FEE_TYPE = string.Empty;
        public string WS_TABLE_VEHICLE_TYPE = string.Empty;
        public int WS_TABLE_AXLES_SEATS = 0;
        public string WS_TABLE_CARRIER_TYPE = string.Empty;
        public string WS_TABLE_COMMODITY_CLASS = string.Empty;
        public int WS_TABLE_YEARS_IN_SERVICE = 0;
        public short WS_TABLE_FROM_EFF_YR = 0;
        public short WS_TABLE_FROM_EFF_MO = 0;
        public int WS_TABLE_VEHICLE_WEIGHT = 0;
        /// <summary>
        /// Private nested holder that groups working variables under the paragraph names in its
        /// comments; only the single instance created below exists per service object.
        /// </summary>
        private class WS_PROGRAM_VARIBALES {
	        // T010-PROCESS 
            // 	Z000-FIND-RATE.
            public string WS_LOOK_UP_JURIS_CD = string.Empty;
            /// <summary>
            /// Previous-record key values; comparing the current record with these shows when
            /// jurisdiction, account, fleet, supplement or expiry changed.
            /// </summary>
            public string WS_PREV_SRC_JUR_CD = string.Empty;
            public int WS_PREV_ACCT_NBR = 0;
            public int WS_PREV_FLT_NBR = 0;
            public int WS_PREV_SUPP_NBR = 0;
            public int WS_PREV_FLT_EXPRTN_CCYY = 0;
            public int WS_PREV_FLT_EXPRTN_MM = 0;
            /// <summary>
            /// Registration and AAVT percentages kept as decimals for the rate lookup.
            /// </summary>
            public decimal WS_REG_PERCENT = 0.00M;
            public decimal WS_AAVT_PERCENT = 0.00M;
            // T010-PROCESS
            // 	Z020-DISPLAY-TOTALS.
            public decimal TOTAL_AMT_DUE = 0.00M;
            /// <summary>
            /// Low and high amount bounds sit next to the final, adjusted, calculated and collected
            /// totals kept at jurisdiction, account and grand levels.
            /// </summary>
            public decimal WS_LOW_AMT = 0.00M;
            public decimal WS_HIGH_AMT = 0.00M;
            public decimal WS_FINAL_REG_AMT = 0.00M;
            public decimal WS_FINAL_AAVT_AMT = 0.00M;
            public decimal WS_ADJUSTED_REG_AMT = 0.00M;
            public decimal WS_ADJUSTED_AAVT_AMT = 0.00M;
            public decimal WS_JURIS_FINAL_REG_AMT = 0.00M;
            public decimal WS_JURIS_FINAL_AAVT_AMT = 0.00M;
            public decimal WS_JURIS_FINAL_TOT_AMT = 0.00M;
            public decimal WS_JURIS_CALC_REG_AMT = 0.00M;
            public decimal WS_JURIS_CALC_AAVT_AMT = 0.00M;
            public decimal WS_JURIS_ADJ_REG_AMT = 0.00M;
            public decimal WS_JURIS_ADJ_AAVT_AMT = 0.00M;
            public decimal WS_JURIS_COLLECTED_AMT = 0.00M;
            public decimal WS_JURIS_NBR_OF_MTHS_ERROR = 0.00M;
            /// <summary>
            /// The WS_DISP_ amounts are ints, so they hold whole-number copies of the decimal
            /// totals for display.
            /// </summary>
            public int WS_DISP_JURIS_FINAL_REG_AMT = 0;
            public int WS_DISP_JURIS_FINAL_AAVT_AMT = 0;
            public int WS_DISP_JURIS_FINAL_TOT_AMT = 0;
            public decimal WS_ACCT_FINAL_REG_AMT = 0.00M;
            public decimal WS_ACCT_FINAL_AAVT_AMT = 0.00M;
            public decimal WS_ACCT_FINAL_TOT_AMT = 0.00M;
            public decimal WS_GRAND_FINAL_REG_AMT = 0.00M;
            public decimal WS_GRAND_FINAL_AAVT_AMT = 0.00M;
            public decimal WS_GRAND_FINAL_TOT_AMT = 0.00M;
            public decimal WS_GRAND_ADJ_REG_AMT = 0.00M;
            public decimal WS_GRAND_ADJ_AAVT_AMT = 0.00M;
            public decimal WS_GRAND_CALC_REG_AMT = 0.00M;
            public decimal WS_GRAND_CALC_AAVT_AMT = 0.00M;
            public decimal WS_GRAND_COLLECTED_AMT = 0.00M;
            /// <summary>
            /// The grand month-mismatch count is a long while the jurisdiction version above is a
            /// decimal.
            /// </summary>
            public long WS_GRAND_NBR_OF_MTHS_ERROR = 0;
            /// <summary>
            /// Vehicle record and error counts kept per jurisdiction and in total.
            /// </summary>
            public int WS_JURIS_VEH_RECORDS = 0;
            public int WS_TOTAL_VEH_RECORDS = 0;
            public int WS_JURIS_AMT_ERRORS = 0;
            public int WS_JURIS_OTHER_ERRORS = 0;
            public int WS_TOTAL_AMT_ERRORS = 0;
            public int WS_TOTAL_OTHER_ERRORS = 0;
            // T010-PROCESS
            // 	Z030-WRITE-EXCEPTION-300.
            public int WS_JURIS_FLTUPDT_ERRS = 0;
            /// <summary>
            /// Fleet-update and no-AAVT error counts; the jurisdiction no-AAVT-plus-fleet-update
            /// count and the three totals are longs, the other two are ints.
            /// </summary>
            public int WS_JURIS_NOAAVT_ERRS = 0;
            public long WS_JURIS_NOAAVT_FLTUPDT_ERRS = 0;
            public long WS_TOTAL_FLTUPDT_ERRS = 0;
            public long WS_TOTAL_NOAAVT_ERRS = 0;
            public long WS_TOTAL_NOAAVT_FLTUPDT_ERRS = 0;
            // T010-PROCESS
            // 	Z020-DISPLAY-TOTALS.
            public int WS_DISP_TOTAL_FLTUPDT_ERRS = 0;
            public int WS_DISP_TOTAL_NOAAVT_ERRS = 0;
            public int WS_DISP_TOT_NOAAVT_FLTUPD_ERR = 0;
            public int WS_DISP_JURIS_VEH_RECORDS = 0;
            public int WS_DISP_JURIS_AMT_ERRORS = 0;
            public int WS_DISP_JURIS_OTHER_ERRORS = 0;
            public int WS_DISP_TOTAL_VEH_RECORDS = 0;
            public int WS_DISP_TOTAL_AMT_ERRORS = 0;
            public int WS_DISP_TOTAL_OTHER_ERRORS = 0;
            public int WS_DISP_GRAND_FINAL_REG_AMT = 0;
            public int WS_DISP_GRAND_FINAL_AAVT_AMT = 0;
            public int WS_DISP_GRAND_FINAL_TOT_AMT = 0;
            // Z020-DISPLAY-TOTALS.
            public int WS_TEST_9 = 0;
            public decimal WS_TEST_Z = 0;
            public string WS_TEST_X = string.Empty;
            public int WS_SPACE_CNT = 0;
            public string WS_START_JURIS = string.Empty;
            public string WS_END_JURIS = string.Empty;
            public DateTime WS_START_TSTMP = DateTime.MinValue;
            /// <summary>
            /// The end timestamp is a string while the start timestamp is a DateTime.
            /// </summary>
            public string WS_END_TSTMP = string.Empty;
            
        };
        /// <summary>
        /// The single instance of the nested work variables, created with the service object.
        /// </summary>
        private WS_PROGRAM_VARIBALES wS_PROGRAM_VARIBALES = new WS_PROGRAM_VARIBALES();
        /// <summary>
        /// Processing switches start false except SW_VALID_INPUT, which starts true, so input
        /// counts as valid until something clears it.
        /// </summary>
        public bool SW_NEW_SUPPLEMENT = false;
        public bool SW_VALID_INPUT = true;
        public bool SKIP_SUPPLEMENT = false;
        public bool SW_SUPP_RCD = false;
        public bool SW_MTC_OPER_TYPE = false;
        /// <summary>
        /// One declaration sets up both operator-type flags, for-hire and private, both false.
        /// </summary>
        public bool MTC_OPER_TYPE_FOR_HIRE = false, MTC_OPER_TYPE_FOR_PRIVATE = false;
        public bool SW_FEE_RECORD = false;
        /// <summary>
        /// SW_ERRORS and sw_ERROR_TYPE are strings rather than bools, so they carry a code, and
        /// both start empty.
        /// </summary>
        public string SW_ERRORS = string.Empty, sw_ERROR_TYPE = string.Empty;
        /// <summary>
        /// Change flags for jurisdiction, account and VIN, all false at start.
        /// </summary>
        public bool SW_NEW_JURIS_FOUND = false;
        public bool CHANGE_JURISDICTION = false;
        public bool CHANGE_ACCOUNT = false;
        public bool CHANGE_VIN = false;

        /// <summary>
        /// Saves one clearing-house customer and its fee rows in a single transaction. accountNbr
        /// receives the customer's CRS account number. isupdate is only ever set to true, so the
        /// caller's starting value stays when no update happens. Example: a stored customer whose
        /// only change is a new mailing city gets a history row, is updated with status "U", and
        /// the fee rows carry its existing CRS number.
        /// </summary>
        public void InsertUpdateCHData(SessionContext context, McsIrClrCustDto mcsIrClrCustDto, List<ClearFeeDto> CHClearFeeDtos, 
                                                              ref int accountNbr,ref bool isupdate)
        {
            logger.debug("Entering ClearingHouseServiceImpl.InsertUpdateCHData()");
            // TimeSpan(0, n, 0) reads n as minutes, so TransactionTimeout is a minute count; a
            // value of 5 gives a five-minute limit.
            var txOptions = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };

            // Declared outside the using statement so the scope variable can be set to null after
            // Complete; the using still disposes the scope it created.
            System.Transactions.TransactionScope tx = null;

            // Any failure inside, including a commit or timeout failure raised when the scope is
            // disposed, is caught below and rethrown wrapped.
            try
            {
                // Required joins an ambient transaction if the caller has one; otherwise a new one
                // is started, and the work commits only if Complete runs before disposal.
                using (tx = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOptions))
                {
                    // The lookup key is base jurisdiction plus clearing-house account number, so
                    // the same account number under another jurisdiction is a different customer.
                    McsIrClrCustDto existmcsIrClrCustDto = _mcsIrClrCustDao.getMcsIrClrCustDto(mcsIrClrCustDto.BaseJur,mcsIrClrCustDto.ChAccountNbr);
                    // A non-null result means the customer exists and may need updating; null
                    // sends control to the insert branch.
                    if (existmcsIrClrCustDto != null)
                    {
                        // An update happens when any of the thirteen text fields differs ignoring
                        // case, or when Usdot differs exactly. A change only in letter case, such
                        // as "Main St" versus "MAIN ST", does not trigger an update.
                        if (!(StringUtil.equalsIgnoreCase(mcsIrClrCustDto.LegalName, existmcsIrClrCustDto.LegalName) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.DbaName, existmcsIrClrCustDto.DbaName) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhAddrLine1, existmcsIrClrCustDto.PhAddrLine1) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhAddrLine2, existmcsIrClrCustDto.PhAddrLine2) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhCity, existmcsIrClrCustDto.PhCity) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhJur, existmcsIrClrCustDto.PhJur) &&                                  
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhZip, existmcsIrClrCustDto.PhZip) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaAddrLine1, existmcsIrClrCustDto.MaAddrLine1) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaAddrLine2, existmcsIrClrCustDto.MaAddrLine2) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaCity, existmcsIrClrCustDto.MaCity) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaJur, existmcsIrClrCustDto.MaJur) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaZip, existmcsIrClrCustDto.MaZip) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.Phone, existmcsIrClrCustDto.Phone)) || 
                                    mcsIrClrCustDto.Usdot != existmcsIrClrCustDto.Usdot)
                        {
                            //Create New History
                            McsIrClrCustHistDto mcsIrClrCustHistDto = _iClearingHouseQueryService.SetCustomerHistoryInformation(existmcsIrClrCustDto, context);
                            // The new history UID is one more than the current maximum for this
                            // CRS account, for example 4 when the highest stored UID is 3.
                            mcsIrClrCustHistDto.Uid1 = _mcsIrClrCustHistDao.getMaxUID(existmcsIrClrCustDto.CrsAccountNbr) + 1;
                            // History is written before the customer update, so the snapshot keeps
                            // the stored values about to be overwritten.
                            _mcsIrClrCustHistDao.insertMcsIrClrCustHistDto(mcsIrClrCustHistDto);

                            // "U" marks the record as updated.
                            mcsIrClrCustDto.RecordStatus = "U";
                            // The incoming DTO takes over the stored CRS account number so the
                            // update targets the existing row.
                            mcsIrClrCustDto.CrsAccountNbr = existmcsIrClrCustDto.CrsAccountNbr;
                            // Rolled back together with the history insert if a later step throws
                            // before Complete.
                            _mcsIrClrCustDao.updateMcsIrClrCustDto(mcsIrClrCustDto);
                            // Tells the caller that the customer row was rewritten.
                            isupdate = true;
                        }
                        // Also set when nothing changed, so the fee rows below and accountNbr
                        // always carry the stored CRS number for an existing customer.
                        mcsIrClrCustDto.CrsAccountNbr = existmcsIrClrCustDto.CrsAccountNbr;
                    }
                    else
                    {
                        // A new customer starts with CRS account number 0 and status "N".
                        mcsIrClrCustDto.CrsAccountNbr = 0;
                        mcsIrClrCustDto.RecordStatus = "N";
                        // Fee rows and accountNbr use the DTO's CrsAccountNbr as it stands after
                        // this call.
                        _mcsIrClrCustDao.insertMcsIrClrCustDto(mcsIrClrCustDto);
                    }

                    // A null or empty fee list means no fee rows are written; the customer changes
                    // still commit.
                    if(CHClearFeeDtos!=null && CHClearFeeDtos.Count > 0)
                    {
                        foreach(ClearFeeDto cHClearFeeDto in CHClearFeeDtos)
                        {
                            // Each fee row is given the customer's CRS account number just before
                            // insertion, changing the caller's DTO objects.
                            cHClearFeeDto.CRSAccountNbr = mcsIrClrCustDto.CrsAccountNbr;
                            // Each row is inserted one at a time, so a failure on any row rolls
                            // back the customer changes and every earlier fee row.
                            _clearFeeDao.insertClearFee(cHClearFeeDto);
                        }
                    }
                    
                    // Set before Complete, so the ref value is assigned even if the commit then
                    // fails and the exception is rethrown.
                    accountNbr = mcsIrClrCustDto.CrsAccountNbr;
                    // Only reached when every step above succeeded; skipping it makes disposal
                    // roll everything back.
                    tx.Complete();
                    tx = null;
                }

            }
            catch (Exception e)
            {
                // Only the message is logged here; the full exception remains available as the
                // inner exception of the one thrown below.
                logger.fatal("Exception in ClearingHouseServiceImpl.InsertUpdateCHData():" + e.Message);
                // Wraps the original exception as InnerException, so callers see a plain Exception
                // with the method name prefixed to the message.
                throw new Exception("Exception in ClearingHouseServiceImpl.InsertUpdateCHData():" + e.Message, e);
            }
            // Reached only on success, since the catch always rethrows.
            logger.debug("Exiting ClearingHouseServiceImpl.InsertUpdateCHData()");
        }

        /// <summary>
        /// Updates a clearing-house customer's details and marks the listed error rows as
        /// corrected, all in one transaction. Unlike InsertUpdateCHData it never inserts a customer
        /// and writes no fee rows. When the customer is missing or unchanged, accountNbr receives
        /// whatever CrsAccountNbr the caller put in the DTO. isupdate is only ever set to true.
        /// </summary>
        public void UpdateCHCustomerDetails(SessionContext context,McsIrClrCustDto mcsIrClrCustDto, List<int> removedErrors, ref int accountNbr, ref bool isupdate)
        {
            logger.debug("Entering ClearingHouseServiceImpl.UpdateCHCustomerDetails()");
            // Same isolation level and minute-based timeout as InsertUpdateCHData.
            var txOptions = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };

            System.Transactions.TransactionScope tx = null;

            try
            {
                // Joins an ambient transaction when there is one, so the caller's outer scope
                // decides the final commit.
                using (tx = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOptions))
                {
                    // Same lookup key as InsertUpdateCHData: base jurisdiction plus clearing-house
                    // account number.
                    McsIrClrCustDto existmcsIrClrCustDto = _mcsIrClrCustDao.getMcsIrClrCustDto(mcsIrClrCustDto.BaseJur, mcsIrClrCustDto.ChAccountNbr);
                    // With no stored customer nothing is inserted, but the error flags below are
                    // still processed.
                    if (existmcsIrClrCustDto != null)
                    {
                        // Same rule as InsertUpdateCHData: any of the thirteen text fields
                        // differing ignoring case, or Usdot differing exactly, causes history plus
                        // update.
                        if (!(StringUtil.equalsIgnoreCase(mcsIrClrCustDto.LegalName, existmcsIrClrCustDto.LegalName) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.DbaName, existmcsIrClrCustDto.DbaName) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhAddrLine1, existmcsIrClrCustDto.PhAddrLine1) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhAddrLine2, existmcsIrClrCustDto.PhAddrLine2) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhCity, existmcsIrClrCustDto.PhCity) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhJur, existmcsIrClrCustDto.PhJur) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.PhZip, existmcsIrClrCustDto.PhZip) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaAddrLine1, existmcsIrClrCustDto.MaAddrLine1) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaAddrLine2, existmcsIrClrCustDto.MaAddrLine2) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaCity, existmcsIrClrCustDto.MaCity) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaJur, existmcsIrClrCustDto.MaJur) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.MaZip, existmcsIrClrCustDto.MaZip) &&
                                    StringUtil.equalsIgnoreCase(mcsIrClrCustDto.Phone, existmcsIrClrCustDto.Phone)) ||
                                    mcsIrClrCustDto.Usdot != existmcsIrClrCustDto.Usdot)
                        {
                            //Create New History
                            McsIrClrCustHistDto mcsIrClrCustHistDto = _iClearingHouseQueryService.SetCustomerHistoryInformation(existmcsIrClrCustDto, context);
                            // Next history UID is the account's current maximum plus one.
                            mcsIrClrCustHistDto.Uid1 = _mcsIrClrCustHistDao.getMaxUID(existmcsIrClrCustDto.CrsAccountNbr) + 1;
                            // Written before the update so the history row keeps the values being
                            // replaced.
                            _mcsIrClrCustHistDao.insertMcsIrClrCustHistDto(mcsIrClrCustHistDto);

                            // Marks the updated customer with status "U" and points the update at
                            // the stored CRS account.
                            mcsIrClrCustDto.RecordStatus = "U";
                            mcsIrClrCustDto.CrsAccountNbr = existmcsIrClrCustDto.CrsAccountNbr;
                            _mcsIrClrCustDao.updateMcsIrClrCustDto(mcsIrClrCustDto);
                            // Set only on the changed path.
                            isupdate = true;
                        }
                    }
                    // This method has no fallback assignment from the stored record, so for an
                    // unchanged customer this is the caller's own CrsAccountNbr.
                    accountNbr = mcsIrClrCustDto.CrsAccountNbr;
                    // Null or empty means no error rows are touched.
                    if (removedErrors!= null && removedErrors.Count>0)
                    {
                        foreach (int mcsIrClrErrorId in removedErrors)
                        {
                            // Each id is marked corrected separately inside the same transaction,
                            // so a failure on any id undoes the customer update too.
                            _mcsIrClrErrorsDao.updateIsCorrectedMcsIrClrError(mcsIrClrErrorId);                            
                        }
                    }
                    // Commits the history, customer and error changes together; without it
                    // disposal rolls them all back.
                    tx.Complete();
                    tx = null;
                }
            }
            catch (Exception e)
            {
                // Logs the message and rethrows wrapped with the method name, as
                // InsertUpdateCHData does.
                logger.fatal("Exception in ClearingHouseServiceImpl.UpdateCHCustomerDetails():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.UpdateCHCustomerDetails():" + e.Message, e);
            }
            logger.debug("Exiting ClearingHouseServiceImpl.UpdateCHCustomerDetails()");
        }

        /// <summary>
        /// Field layout of one clearing-fee record: mileage and percentage, weights, source and
        /// calculated fee and credit amounts, account, fleet and supplement keys, and update
        /// stamps. DFLT_PCT_USED_IND is the only field with a non-empty default, "Y".
        /// </summary>
        public class DCLIRP_CLR_FEE
        {
            public int JUR_MLG = 0;
            public decimal JUR_MLG_PERCENT = 0.00M;
            public string ERROR_CD = string.Empty;
            public string LBS_KILO_IND = string.Empty;
            public string DFLT_PCT_USED_IND = "Y";
            public decimal EXCH_RATE = 0.00M;
            public int UNLADEN_WGT = 0;
            public int MAX_GRSS_WGT = 0;
            public decimal ORIG_SRC_FEE_AMT = 0;
            public decimal SRC_REG_FEE_AMT = 0;
            public decimal SRC_AAVT_FEE_AM = 0;
            public decimal CALC_FLL_FEE_AMT = 0.00M;
            public decimal CALC_REG_FEE_AMT = 0.00M;
            public decimal CALC_AAVT_FEE_AMT = 0.00M;
            public int CRS_ACCT_NBR = 0;
            public int ACCT_NBR = 0;
            public short FLT_NBR = 0;
            /// <summary>
            /// Fleet expiry is split into a short year (CCYY) and a short month (MM).
            /// </summary>
            public short FLT_EXPRTN_CCYY = 0;
            public short FLT_EXPRTN_MM = 0;
            public short SUPP_NBR = 0;
            public string SRC_JUR_CD = string.Empty;
            public string VIN = string.Empty;
            public string CARRIER_NAME = string.Empty;
            public string VEH_TYP_CD = string.Empty;
            /// <summary>
            /// Five supplement type codes, matching the five supplement type slots held on the
            /// service.
            /// </summary>
            public string SUPP_TYP_CD1 = string.Empty;
            public string SUPP_TYP_CD2 = string.Empty;
            public string SUPP_TYP_CD3 = string.Empty;
            public string SUPP_TYP_CD4 = string.Empty;
            public string SUPP_TYP_CD5 = string.Empty;
            public DateTime SUPP_EFCTV_DT = DateTime.MinValue;
            public string FLT_TYP_CD = string.Empty;
            public int REG_NBR_MTHS = 0;
            public decimal SRC_FULL_FEE_AMT = 0.00M;
            public decimal SRC_FULL_CRDT_AMT = 0.00M;
            public decimal SRC_REG_CRDT_AMT = 0.00M;
            public decimal SRC_AAVT_CRDT_AMT = 0.00M;
            public decimal CALC_FULL_CRDT_AMT = 0.00M;
            public decimal CALC_REG_CRDT_AMT = 0.00M;
            public decimal CALC_AAVT_CRDT_AMT = 0.00M;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public string LST_UPDT_USER_ID = string.Empty;
            public DateTime RUN_DT = DateTime.MinValue;
        }
        public class K_PROGRAM_CONSTATS
        {
            /// <summary>
            /// The SQL status constants follow DB2 SQLCODE conventions: 100 for no row found, 0 for
            /// success, -803 for a duplicate key.
            /// </summary>
            public int K_SQL_NOT_FOUND = 100;
            public int K_SQL_NORMAL_RESP = 0;
            public int K_SQL_DUPLICATE = -803;
            public string K_YES = "Y";
            /// <summary>
            /// Program name string kept as a constant for status and display use.
            /// </summary>
            public string WS_PGM_NAME = "IRPTRN99";
            public string WS_ERROR_STATUS = string.Empty;
            public int WS_SQLCODE = 0;
            /// <summary>
            /// The DB2 timestamp is a string while the effective date beside it is a DateTime.
            /// </summary>
            public string DB2_TIMESTAMP = string.Empty;
            public DateTime DB2_EFF_DATE = DateTime.MinValue;
            public int DB2_NBR_MTHS = 0;
            public int DB2_USDOT = 0;
            public int DB2_IRP_ACCT = 0;
            public decimal WS_DISP_NUM_1 = 0.00M;
            public decimal WS_DISP_NUM_2 = 0.00M;
        }
        /// <summary>
        /// One exchange-rate record: country code, effective date, rate, and last-update stamp and
        /// user.
        /// </summary>
        public class DCLIRP_EXCHANGE_RATE
        {
            public string COUNTRY_CD = string.Empty;
            public DateTime EXCH_EFCTV_DT = DateTime.MinValue;
            public decimal EXCH_RATE = 0.00M;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public string LST_UPDT_USER_ID = string.Empty;
        }
        /// <summary>
        /// One fee-rate record whose key columns match the WS_TABLE_ lookup fields on the service,
        /// with twelve rate amounts, FEE_RATE_AMT_1 to FEE_RATE_AMT_12.
        /// </summary>
        public class DCLIRP_FEE_RATE
        {
            public string JUR_CD = string.Empty;
            public string IRP_FEE_TYP = string.Empty;
            public string VEH_TYP_CD = string.Empty;
            public int NBR_AXLES_SEATS = 0;
            public string FLT_TYP_CD = string.Empty;
            public string CMMDTY_CLSS_CD = string.Empty;
            public int YRS_IN_SRVC = 0;
            /// <summary>
            /// The effective period is a CCYYMM string, not a date.
            /// </summary>
            public string FEE_EFCTV_CCYYMM = string.Empty;
            /// <summary>
            /// Vehicle weight is a decimal here while WS_TABLE_VEHICLE_WEIGHT is an int.
            /// </summary>
            public decimal VEH_WGT = 0.00M;
            public decimal FEE_RATE_AMT_1 = 0.00M;
            public decimal FEE_RATE_AMT_2 = 0.00M;
            public decimal FEE_RATE_AMT_3 = 0.00M;
            public decimal FEE_RATE_AMT_4 = 0.00M;
            public decimal FEE_RATE_AMT_5 = 0.00M;
            public decimal FEE_RATE_AMT_6 = 0.00M;
            public decimal FEE_RATE_AMT_7 = 0.00M;
            public decimal FEE_RATE_AMT_8 = 0.00M;
            public decimal FEE_RATE_AMT_9 = 0.00M;
            public decimal FEE_RATE_AMT_10 = 0.00M;
            public decimal FEE_RATE_AMT_11 = 0.00M;
            public decimal FEE_RATE_AMT_12 = 0.00M;
            /// <summary>
            /// The added timestamp is a string while the last-update timestamp is a DateTime.
            /// </summary>
            public string FEE_ADDED_TS = string.Empty;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public string LST_UPDT_USER_ID = string.Empty;
        }
    }
}
