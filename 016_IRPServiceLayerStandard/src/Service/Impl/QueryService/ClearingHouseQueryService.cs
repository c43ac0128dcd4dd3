/*
 * Loads a fixed-width clearing-house upload file into clearing-fee, customer, customer-history and
 * error tables, and separately turns stored fee rows for a month, year and jurisdiction into AAVT
 * summary or detail report rows. uploadClearingHouseFile reads every line into contents, checks
 * the first line as a header, then walks the rest with the shared index rowNo, parsing each line
 * into instance fields and dispatching on the record type in columns 73-74. Type 05 lines insert
 * or update the customer and validate supplement types. Type 15 lines classify the operator type
 * and insert a fee row, and the following type 20 line calculates fees from rate lookups and
 * updates that row. Validation failures go through EXCEPTION_REPORT_40000, which can also move
 * rowNo past the rest of a supplement; since all working state lives in shared fields, results
 * depend on record order and on what earlier calls left behind.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Unity;
using Unity.Resolution;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The handlers pass almost nothing as parameters; they read and write the fields below, which
    /// act as one working area for the current line, supplement and vehicle. A caller reading a
    /// counter such as WS_VEHICLE_INS_COUNT after a run sees the totals of every call made on this
    /// instance.
    /// </summary>
    public class ClearingHouseQueryService : IClearingHouseQueryService
    {
        #region private variable declaration
        /// <summary>
        /// Used only to resolve the report generator once processing is finished; the DAOs and the
        /// rate service are handed in by the constructor.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        /// <summary>
        /// Reads, inserts and updates fee rows: BUILD_FEE_RECORD_30000 inserts one per vehicle and
        /// UPDATE_CLR_FEE_75000 later rewrites it with the calculated amounts.
        /// </summary>
        private readonly ClearFeeDao _clearFeeDao;
        /// <summary>
        /// Customer table access, looked up by base jurisdiction and clearing-house account number
        /// for each 05 line, then inserted or updated.
        /// </summary>
        private readonly McsIrClrCustDao _mcsIrClrCustDao;
        /// <summary>
        /// Receives the prior customer values before each customer update, with Uid1 numbered one
        /// past the highest value stored for the CRS account.
        /// </summary>
        private readonly McsIrClrCustHistDao _mcsIrClrCustHistDao;
        /// <summary>
        /// Every exception stored by EXCEPTION_REPORT_40000 becomes one row here, inserted at the
        /// moment it is raised.
        /// </summary>
        private readonly McsIrClrErrorsDao _mcsIrClrErrorsDao;
        /// <summary>
        /// Source of fee rates; GET_FEE_RATE_77000 calls getViewdetails with the key assembled from
        /// the WS_TABLE_* fields.
        /// </summary>
        private readonly IStagRateQueryService _iStagRateQueryService;
        private AppLogger logger = new AppLogger(typeof(ClearingHouseQueryService));

        /// <summary>
        /// The line being processed. Besides the main loop, the supplement skip in
        /// EXCEPTION_REPORT_40000 replaces it while reading ahead.
        /// </summary>
        public String singleRow = String.Empty;
        /// <summary>
        /// Every line of the input file in order, the header at index 0; rowNo indexes into it.
        /// Each upload call builds a new list.
        /// </summary>
        public List<String> contents = null;

        public int WS_TRAN_SENT_COUNT = 0;
        public int WS_TOTAL_COUNT = 0;
        public int WS_ACCOUNT_COUNT = 0;
        public int WS_VEHICLE_COUNT = 0;
        /// <summary>
        /// Counts fee rows inserted by BUILD_FEE_RECORD_30000, including rows later flagged as
        /// duplicates; the upload summary prints it and adds a no-vehicle note when it is zero.
        /// </summary>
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
        public int LINE_COUNT = 0;
        public int LINE_COUNT2 = 0;
        public int PAGE_COUNT = 0;
        public int PAGE_COUNT2 = 0;
        public int WS_ERROR_COUNT = 0;
        public int TRAN_SENT_COUNT = 0;
        /// <summary>
        /// Shared cursor into contents during an upload and into clearFeeDtos during a report. Not
        /// only the driving loops move it: the skip in EXCEPTION_REPORT_40000 advances it, and
        /// PROCESS_DETAIL_RPT_20000 peeks one ahead and steps back. Its final value becomes
        /// SuccessRecords.
        /// </summary>
        public int rowNo = 0;
        /// <summary>
        /// Number of file lines, header included, or of fee rows in a report run; every look-ahead
        /// stops at it.
        /// </summary>
        public int totalCount = 0;
        /// <summary>
        /// Customers inserted and customers updated during an upload; both are passed to the upload
        /// view report.
        /// </summary>
        public int totalAddCustomerCount = 0;
        public int totalUpdateCustomerCount = 0;
        /// <summary>
        /// AAVT part of the current vehicle's calculated fee; zeroed on each new supplement key and
        /// whenever the effective date does not qualify for AAVT.
        /// </summary>
        public Decimal WS_AAVT_FEE = 0.00M;
        public Decimal WS_AAVT_FEE_HLD = 0.00M;
        public Decimal WS_AAVT_FEE_HOLD = 0.00M;
        public Decimal WS_REGIST_FEE = 0.00M;
        public Decimal WS_REG_FEE = 0.00M;
        public Decimal WS_FULL_FEE = 0.00M;
        /// <summary>
        /// Apportioned registration part of the current vehicle's fee after CALCULATE_FEE_31000;
        /// zero when no rate row is found.
        /// </summary>
        public Decimal WS_FINAL_FEE = 0.00M;
        public Decimal WS_FINAL_FEE_HLD = 0.00M;
        public Decimal WS_FINAL_FEE_HOLD = 0.00M;
        /// <summary>
        /// Rate column picked by GET_FEE_RATE_77000 for the month count. A lookup that finds no row
        /// leaves it unchanged, so callers read it only after SW_FEE_RECORD comes back true.
        /// </summary>
        public Decimal WS_TABLE_FEE = 0.00M;
        /// <summary>
        /// Bus weight in hundreds, rounded up, and the remainder that decides the rounding; see
        /// TALNOFEN_BUS_31050.
        /// </summary>
        public int WS_WEIGHT_FACTOR = 0;
        public Decimal WS_WGT_FRACTION = 0.00M;
        /// <summary>
        /// Sum of WS_FINAL_FEE and WS_AAVT_FEE, stored as the calculated full fee of the vehicle.
        /// </summary>
        public Decimal WS_OVERALL_FEE = 0.00M;
        public Decimal WS_OVERALL_FEE_HLD = 0.00M;
        public Decimal WS_REG_FEE_1_AMT = 0.00M;
        /// <summary>
        /// Carrier name stored on every fee row of the supplement: the legal name from the 05 line,
        /// or its DBA name when the legal name is blank.
        /// </summary>
        public String WS_CARRIER_NAME = String.Empty;
        public int WS_VEH_UNLADEN_WGT = 0;
        public int WS_NUMBER_OF_MTHS = 0;
        public int WS_CHK_NUMBER_OF_MTHS = 0;
        /// <summary>
        /// First 21 columns of the line that started the current supplement: registration year,
        /// base jurisdiction, account, fleet and supplement number. READ_CLEARINGHOUSE_85000
        /// compares every line's key against it to detect a new supplement.
        /// </summary>
        public String WS_KEY_FIELDS = String.Empty;
        public String WS_IRP_REGISTRATION_YEAR = String.Empty;
        public String WS_IRP_ACCT_BASE_JURIS = String.Empty;
        /// <summary>
        /// Account, fleet and supplement numbers of the current supplement, loaded only when the
        /// key changes and written to every fee row as its key.
        /// </summary>
        public int WS_IRP_ACCT_NUM = 0;
        /// <summary>
        /// Internal account number of the customer matched or inserted by the latest 05 line; fee
        /// rows and exceptions of the supplement carry it.
        /// </summary>
        public int CRS_IRP_ACCT_NUM = 0;
        public short WS_IRP_FLEET_NUM = 0;
        public short WS_IRP_ACCT_SUP_NUM = 0;
        /// <summary>
        /// Key columns of the line just read, compared with WS_KEY_FIELDS.
        /// </summary>
        public String KEY_FIELDS = String.Empty;
        /// <summary>
        /// Jurisdiction in columns 4-5 of the line just read; it drives the base-jurisdiction
        /// rejection, the NS overrides and the choice of operator-type table.
        /// </summary>
        public String WS_BASE_JURIS = String.Empty;
        /// <summary>
        /// Jurisdiction of the header line, set only by INITIALIZE_10000. The operator-type tables
        /// apply only when it is GA, and the fee calculation is skipped when it is ID.
        /// </summary>
        public String BASE_JURIS = String.Empty;
        /// <summary>
        /// Record type of the line just read; the parser stores it trimmed, and exceptions record
        /// it.
        /// </summary>
        public String RECORD_TYP = String.Empty;
        /// <summary>
        /// Set from the line's VIN when a fee record is built, so an exception raised before any
        /// vehicle of a run carries an empty VIN.
        /// </summary>
        public String WS_VEHICLE_VIN = String.Empty;
        /// <summary>
        /// Up to five supplement type codes from the latest 05 line; fee rows store all five and
        /// exceptions store the first as DT_SUPTYPE.
        /// </summary>
        public String WS_IRP_ACCT_SUP_TYPE1 = String.Empty;
        public String WS_IRP_ACCT_SUP_TYPE2 = String.Empty;
        public String WS_IRP_ACCT_SUP_TYPE3 = String.Empty;
        public String WS_IRP_ACCT_SUP_TYPE4 = String.Empty;
        public String WS_IRP_ACCT_SUP_TYPE5 = String.Empty;
        /// <summary>
        /// Operator type from the 05 line, upper-cased by each 15 line before the table matching;
        /// an 04 fee row and every exception store this upper-cased form.
        /// </summary>
        public String WS_MTC_OPER_TYPE = String.Empty;
        public String WS_VEH_COMMRCL_TYPE = String.Empty;
        /// <summary>
        /// Vehicle effective date; DateTime.MinValue stands for blank and triggers derivation from
        /// the expiry date. It sets the rate period and whether an AAVT fee applies.
        /// </summary>
        public DateTime WS_REG_EFCTV_DATE = DateTime.MinValue;
        public DateTime WS_REG_PAY_DATE = DateTime.MinValue;
        public DateTime WS_REG_EXPIRE_DATE = DateTime.MinValue;
        public Decimal WS_EXCHANGE_RATE = 0.00M;
        /// <summary>
        /// Effective date written to the fee row; it follows WS_REG_EFCTV_DATE, including when that
        /// date was derived.
        /// </summary>
        public DateTime WS_SUPP_EFCTV_DT = DateTime.MinValue;
        /// <summary>
        /// Range handed to OBTAIN_REG_NBR_MTHS_79020 for counting months.
        /// </summary>
        public DateTime WS_START_DT = DateTime.MinValue;
        public DateTime WS_END_DT = DateTime.MinValue;
        public DateTime WS_RUN_DT = DateTime.MinValue;
        public DateTime WS_EXCH_DT = DateTime.MinValue;
        /// <summary>
        /// Month count used for rate column selection and bus pro-rating; taken from the 15 line,
        /// or computed from the dates when the file gives 0.
        /// </summary>
        public int WS_IRP_REG_NUMBER_OF_MTHS = 0;
        public int WS_IRP_REG_NUMBER_OF_MTHS_HLD = 0;
        /// <summary>
        /// Month count exactly as read from the 15 line; OBTAIN_EFF_DATE_79010 subtracts it and
        /// GET_FEE_RATE_77000 uses it to find months beyond 12.
        /// </summary>
        public int WS_REG_NUMBER_OF_MTHS = 0;
        public int WS_REG_NUMBER_OF_MTHS_OVER = 0;
        public int WS_2_MONTHS = 0;
        /// <summary>
        /// Fleet apportionment fraction from the 10 line, parsed with six decimals such as
        /// 0.456789; every non-bus and AAVT fee is multiplied by it.
        /// </summary>
        public Decimal WS_IRP_FLEET_APPORT_PCT = 0.00M;
        public Decimal WS_REG_FEE_AMT_PD = 0.00M;
        public Decimal WS_FIN_CREDIT_FEE_AMT = 0.00M;
        public String WS_FIN_FEE_CURRENCY_TYPE = String.Empty;
        /// <summary>
        /// Single reused buffer for the fee row being built: BUILD_FEE_RECORD_30000 fills its key
        /// and zeroes its amounts, RECORD_TYPE_20_20505 adds amounts, and convertToClearFeeDto
        /// copies it for both the insert and the later update. Mileage fields from the 10 line stay
        /// in it for every vehicle of the supplement.
        /// </summary>
        DCLIRP_CLR_FEE dclIRP_CLR_FEE = new DCLIRP_CLR_FEE();
        /// <summary>
        /// Holds the results of the two date helpers in DB2_EFF_DATE and DB2_NBR_MTHS.
        /// </summary>
        K_PROGRAM_CONSTATS k_PRG_CONS = new K_PROGRAM_CONSTATS();
        DCLIRP_EXCHANGE_RATE dclIRP_EXCHANGE_RATE = new DCLIRP_EXCHANGE_RATE();
        /// <summary>
        /// Rate lookup key assembled by GET_FEE_RATE_77000.
        /// </summary>
        DCLIRP_FEE_RATE dclIRP_FEE_RATE = new DCLIRP_FEE_RATE();
        /// <summary>
        /// Converts the signed numeric fields read in setDataIntoVaribaleAccordingTorecordType into
        /// decimal text before parsing.
        /// </summary>
        IRPServiceLayer.Standard.Service.ICommand.IEbcdic2Ascii.ParsedField ebcdic2Ascii = new IRPServiceLayer.Standard.Service.ICommand.IEbcdic2Ascii.ParsedField();

        //05
        #region  SUPPLEMENTARY RECORD DETAIL INFORMATION
        public String R05_IRP_REGISTRATION_YEAR = String.Empty;
        /// <summary>
        /// Parsed from the common columns of every line, not only 05 lines, so these always
        /// describe the line just read.
        /// </summary>
        public String R05_IRP_ACCT_BASE_JURIS = String.Empty;
        public int R05_IRP_ACCT_NUM = 0;
        public short R05_IRP_FLEET_NUM = 0;
        public short R05_IRP_ACCT_SUP_NUM = 0;
        /// <summary>
        /// Payment date of the line just read; stored on fee rows and exceptions.
        /// </summary>
        public DateTime R05_IRP_REG_PAY_DATE = DateTime.MinValue;
        /// <summary>
        /// Columns 29-58, trimmed; becomes the VIN of the fee row built for a 15 line.
        /// </summary>
        public String R05_IRP_VEHICLE_VIN = String.Empty;
        public String R05_IRP_FLEET_FOREIGN_JUR = String.Empty;
        public String R05_IRP_FEE_TYPE = String.Empty;
        public String FILLER = String.Empty;
        /// <summary>
        /// Account fields from the latest 05 line; they keep their values while the 10, 15 and 20
        /// lines of the same supplement are handled.
        /// </summary>
        public String REC_TYP_5 = String.Empty;
        public String MTC_LEGAL_NAME = String.Empty;
        public DateTime CH_TRNSMTD_FROM_DATE = DateTime.MinValue;
        public DateTime CH_TRNSMTD_TO_DATE = DateTime.MinValue;
        public String MTC_OPER_TYPE = String.Empty;
        public int MTC_USDOT_NUMBER = 0;
        public String MTC_EIN = String.Empty;
        public String MTC_DBA_NAME = String.Empty;
        public String IRP_ACCT_LOCATE_ADDR_1 = String.Empty;
        public String IRP_ACCT_LOCATE_ADDR_2 = String.Empty;
        public String IRP_ACCT_LOCATE_CITY = String.Empty;
        public String IRP_ACCT_LOCATE_STATE = String.Empty;
        public String IRP_ACCT_LOCATE_ZIP = String.Empty;
        public String IRP_ACCT_COUNTY = String.Empty;
        public int IRP_ACCT_CONTACT_PHONE = 0;
        public String IRP_ACCT_MAIL_ADDR_1 = String.Empty;
        public String IRP_ACCT_MAIL_ADDR_2 = String.Empty;
        public String IRP_ACCT_MAIL_CITY = String.Empty;
        public String IRP_ACCT_MAIL_STATE = String.Empty;
        public String IRP_ACCT_MAIL_ZIP = String.Empty;
        public String IRP_FLEET_MILES_KM_IND = String.Empty;
        public String FIN_FEE_CURRENCY_TYPE = String.Empty;
        public Decimal FIN_EXCHANGE_RATE;
        public DateTime FIN_EXCHANGE_RATE_DATE = DateTime.MinValue;
        public String FIN_CHK_FUND_TRANS_NBR = String.Empty;
        public String IRP_ACCT_SUP_TYPE = String.Empty;
        public String IRP_ACCT_SUP_TYPE_2 = String.Empty;
        public String IRP_ACCT_SUP_TYPE_3 = String.Empty;
        public String IRP_ACCT_SUP_TYPE_4 = String.Empty;
        public String IRP_ACCT_SUP_TYPE_5 = String.Empty;
        public Decimal REG_FEE_AMT_PD;
        /// <summary>
        /// Per-05 switches that let the OR duplicate, RE duplicate and weight-group exceptions fire
        /// only once per 05 line; each 05 line clears them and the weight list.
        /// </summary>
        bool MM05_CHECK_IN_MM15_FOR_OR_IS_DONE = false;
        bool MM05_CHECK_IN_MM15_FOR_RE_IS_DONE = false;
        bool MM05_CHECK_IN_MM15_WEIGHT_GRP_IN_SUP = false;
        /// <summary>
        /// Distinct combined gross weights seen on 20 lines since the latest 05 line.
        /// </summary>
        List<int> WEIGHT_GRP_IN_SUP = new List<int>();
        #endregion
        //10
        #region SUPPLEMENTARY RECORD DETAIL INFORMATION
        public String REC_TYP_10 = String.Empty;
        /// <summary>
        /// From the latest 10 line; miles and percent go into the fee buffer.
        /// </summary>
        public int IRP_FLEET_MILES_TRAVEL = 0;
        public String IRP_FLEET_MILES_IND = String.Empty;
        public String IRP_FLEET_MILES_EST_IND = String.Empty;
        public Decimal IRP_FLEET_APPORT_PCT = 0.00M;
        public int IRP_AUTHORITY_INS = 0;
        public String IRP_MTC_AUTH_NUM_CAN = String.Empty;
        public Decimal FIN_CREDIT_FEE_AMT = 0.00M;
        #endregion
        //15
        #region VEHICLE DETAIL RECORD
        public String REC_TYP_15 = String.Empty;
        /// <summary>
        /// Vehicle fields from the latest 15 line; blank dates parse to DateTime.MinValue.
        /// </summary>
        public DateTime REG_EXPIRE_DATE = DateTime.MinValue;
        public DateTime REG_EFFECTIVE_DATE = DateTime.MinValue;
        public int IRP_REG_NUMBER_OF_MTHS = 0;
        public String VEH_COMMRCL_MODEL_YR = String.Empty;
        public String VEH_COMMRCL_MAKE = String.Empty;
        public String VEH_COMMRCL_MODEL_NO = String.Empty;
        public int VEH_UNLADEN_WGT = 0;
        public int VEH_FACTORY_PURCH_PRICE = 0;
        public DateTime VEH_DATE_PURCHASED = DateTime.MinValue;
        public int VEH_COMMRCL_PURCH_PRICE = 0;
        public String VEH_COMMRCL_TYPE = String.Empty;
        public String VEH_NUM_AXLES = String.Empty;
        public String VEH_EQUIP_NUM_CAR = String.Empty;
        public String VEH_COMMRCL_FUEL_TYPE = String.Empty;
        public String VEH_NEW_USED_INDC = String.Empty;
        public String IRP_REG_MMYY_VEH_FIRST_REG = String.Empty;
        public int VEH_BUS_NUM_PASS = 0;
        public int VEH_BUS_NUM_SEATS = 0;
        public String VEH_COMMRCL_HORSEPOWER = String.Empty;
        public String OWNER_NAME = String.Empty;
        public String OWNER_NAME_COMMRCL = String.Empty;
        public String TITLE_NUMBER_COMMRCL = String.Empty;
        public String REG_PLATE_NUM = String.Empty;
        public String REG_CAB_CARD_NUM = String.Empty;
        public String REG_DECIMAL_SERIAL_NUM = String.Empty;
        public String LEASED_IND = String.Empty;
        public DateTime LEASED_DATE = DateTime.MinValue;
        public String VEH_STATUS_MCO = String.Empty;
        /// <summary>
        /// Indicator from column 299 of the 15 line, stored as LBS_KILO_IND unless the line's
        /// jurisdiction is NS. The weight conversion in CALCULATE_FEE_31000 checks the separate
        /// 20-line indicator instead.
        /// </summary>
        public String CLRGHSE_LBS_KILOGRAMS_IND = String.Empty;
        public String IRP_REG_CO_LOW_MILEAGE = String.Empty;
        public String IRP_REG_WY_INTRASTATE_IND = String.Empty;
        public String IRP_FLEET_CO_CODE = String.Empty; // PR-527513
        #endregion
        //20
        #region FEE RECORD
        public int REG_GVW = 0;
        public int REG_COMB_GROSS_WGT = 0;
        public Decimal REG_FEE_1_AMT = 0.00M;
        /// <summary>
        /// Column 101 of the 20 line; any value other than P makes CALCULATE_FEE_31000 multiply the
        /// weight by 2.2 before the registration-rate lookup.
        /// </summary>
        public String CLRGHSE_LBS_KILOGRAM_IND = String.Empty;
        #endregion
        //25
        #region JURISDICTIONAL FEE RECORD
        public Decimal JUR_FEE_AMT = 0.00M;
        #endregion
        //30
        #region MEMO AREA RECORD
        public int ADJ_MEMO_SEQ_NUM = 0;
        public String ADJ_MEMO_TEXT = String.Empty;
        #endregion
        #region 40000-DOT-EXCEPTION-RPT
        public int DT_ACCT_NUM = 0;
        public short DT_FLEET_NUM = 0;
        public short DT_ACCT_SUP_NUM = 0;
        public short DT_EXP_CCYY = 0;
        public short DT_EXP_MM = 0;
        public String DT_MTC_OPER_TYPE = String.Empty;
        public Decimal DT_FLEET_APPORT_PCT = 0.00M;
        public int DT_REG_NUMBER_OF_MTHS = 0;
        public String DT_VEHICLE_VIN = String.Empty;
        public int DT_REG_COMB_GROSS_WGT = 0;
        public String DT_ERROR = String.Empty;
        #endregion
        //31000
        #region CALCULATE_FEE
        public String WS_TABLE_JURISDICTION = String.Empty;
        public String WS_TABLE_FEE_TYPE = String.Empty;
        public String WS_TABLE_VEHICLE_TYPE = String.Empty;
        public int WS_TABLE_AXLES_SEATS = 0;
        public String WS_TABLE_CARRIER_TYPE = String.Empty;
        public String WS_TABLE_COMMODITY_CLASS = String.Empty;
        public int WS_TABLE_YEARS_IN_SERVICE = 0;
        public short WS_TABLE_FROM_EFF_YR = 0;
        public short WS_TABLE_FROM_EFF_MO = 0;
        public int WS_TABLE_VEHICLE_WEIGHT = 0;
        #endregion
        #region VALIDATE DOT file SWITCHES
        /// <summary>
        /// Set by READ_CLEARINGHOUSE_85000 on a key change; the skip loop in EXCEPTION_REPORT_40000
        /// clears it and reads lines until it is set again.
        /// </summary>
        public bool SW_NEW_SUPPLEMENT = false;
        /// <summary>
        /// Starts true; a failed header check sets it false, which stops all detail processing.
        /// Nothing in this class sets it back to true.
        /// </summary>
        public bool SW_VALID_INPUT = true;
        /// <summary>
        /// Set by the supplement skip and cleared by the upload loop after the line that raised it.
        /// </summary>
        public bool SKIP_SUPPLEMENT = false;
        public bool SW_SUPP_RCD = false;
        public bool SW_MTC_OPER_TYPE = false;
        public bool MTC_OPER_TYPE_FOR_HIRE = false;
        public bool MTC_OPER_TYPE_FOR_PRIVATE = false;
        /// <summary>
        /// Outcome of the latest rate lookup: true when a rate row came back.
        /// </summary>
        public bool SW_FEE_RECORD = false;
        /// <summary>
        /// Pending exception code as two characters, "00" meaning none. Callers set it before
        /// EXCEPTION_REPORT_40000, which resets it to "00"; BUILD_FEE_RECORD_30000 reads it to
        /// choose the stored fleet type, and "02" or "01" trigger the supplement skip.
        /// </summary>
        public String SW_ERRORS = String.Empty;
        /// <summary>
        /// Error class given by TALLT_AMTS_60000: "6" for default-percent rows and "4" for amounts
        /// outside the tolerance.
        /// </summary>
        public String sw_ERROR_TYPE = String.Empty;
        /// <summary>
        /// Every stored exception of the upload, handed back through the exception_40000_Dtos ref
        /// parameter.
        /// </summary>
        List<Exception_40000_Dto> get_Exception_40000_Dtos = new List<Exception_40000_Dto>();
        /// <summary>
        /// Fee rows of the report period; clearFeeDto is the one being tallied.
        /// </summary>
        List<ClearFeeDto> clearFeeDtos = new List<ClearFeeDto>();
        ClearFeeDto clearFeeDto = null;
        /// <summary>
        /// Report rows appended at each VIN, account or jurisdiction break and after the last fee
        /// row.
        /// </summary>
        List<AAVTSummaryReportDto> aavtSummaryReportDtos = new List<AAVTSummaryReportDto>();
        /// <summary>
        /// Report row being filled; replaced at each break.
        /// </summary>
        AAVTSummaryReportDto aavtSummaryReportDto = new AAVTSummaryReportDto();
        /// <summary>
        /// Session of the current call; the user, office and workstation of every stored customer,
        /// fee and error row come from it.
        /// </summary>
        SessionContext context = null;
        String ReportType = String.Empty;
        /// <summary>
        /// Control-break flags set by CHECK_NEW_JURIS_OR_ACCT_20050 from the next fee row. The
        /// report loop clears the account and jurisdiction flags after starting a new report row;
        /// PROCESS_DETAIL_RPT_20000 clears CHANGE_VIN.
        /// </summary>
        public bool SW_NEW_JURIS_FOUND = false;
        public Boolean CHANGE_JURISDICTION = false;
        public Boolean CHANGE_ACCOUNT = false;
        public Boolean CHANGE_VIN = false;

        #endregion

        #endregion
        #region constructor
        /// <summary>
        /// Keeps the injected DAOs, rate service and container; nothing else is set up, so every
        /// working field starts at its declared value.
        /// </summary>
        public ClearingHouseQueryService(ClearFeeDao clearFeeDao, McsIrClrCustDao mcsIrClrCustDao, McsIrClrCustHistDao mcsIrClrCustHistDao, McsIrClrErrorsDao mcsIrClrErrorsDao, IStagRateQueryService iStagRateQueryService, Unity.IUnityContainer iUnityContainer)
        {
            _iUnityContainer = iUnityContainer;
            _clearFeeDao = clearFeeDao;
            _mcsIrClrCustDao = mcsIrClrCustDao;
            _mcsIrClrCustHistDao = mcsIrClrCustHistDao;
            _mcsIrClrErrorsDao = mcsIrClrErrorsDao;
            _iStagRateQueryService = iStagRateQueryService;
        }
        #endregion
        #region ClearingHouseQueryService Methods

        #region 10000-PRIME-ROUTINE
        /// <summary>
        /// uploadClearingHouseFile
        /// </summary>                
        /// <param name="filePath"></param>
        /// <param name="batchContext"></param>
        /// <param name="logger"></param>
        /// <param name="batchResponse"></param>
        /// <returns></returns>
        public BatchResponse uploadClearingHouseFile(String filePath, SessionContext batchContext, BatchLogger logger, BatchResponse batchResponse, ref List<Tuple<int, short, String, String, String, String, String>> totalDetail, ref List<Exception_40000_Dto> exception_40000_Dtos)
        {
            // The input path is recorded and SuccessRecords is zeroed before anything can fail.
            batchResponse.AddPara("File Name: ", filePath);
            batchResponse.Info.AppendLine("Entering in ClearingHouseServiceImpl.uploadClearingHouseFile()");
            batchResponse.SuccessRecords = 0;
            String voucherNumber = "";
            String reportFile = string.Empty;
            // Must be set before any line is processed: UpdateCustomerInformation,
            // convertToClearFeeDto and convertToMcsIrClrErrorsDto read the workstation and office
            // from it.
            context = batchContext;
            try
            {
                // The whole file is read into memory first because the handlers move forward and
                // back through contents by index, as the supplement skip does.
                contents = new List<String>();
                using (StreamReader file = File.OpenText(filePath))
                {
                    string line = string.Empty;
                    while ((line = file.ReadLine()) != null)
                    {
                        //process the line
                        contents.Add(line);
                    }
                }
                // TotalRecords counts the header too, so a run that walks every line ends with
                // rowNo equal to it.
                totalCount = contents.Count();
                batchResponse.TotalRecords = totalCount;
                if (contents.Count <= 0)
                    batchResponse.SuccessFlag = false;

                //10000-INITIALIZE
                if (contents.Count() > 0 && rowNo == 0)
                {
                    singleRow = contents[rowNo];
                    // The header must be longer than 100 characters so that columns 91-99 exist; a
                    // shorter first line fails the run with GEN1421.
                    if (singleRow.Length > 100)
                    {
                        // Columns 91-99 of the header give the number of lines after it. A file of
                        // 501 lines must carry 500 there; any other number fails the run with
                        // GEN1420, both counts being passed to the message.
                        int trailerRowCount = StringUtil.ConvertToInt(singleRow.Substring(91, 9));
                        if (trailerRowCount != totalCount - 1)
                        {
                            SW_VALID_INPUT = false;
                            batchResponse.Info.Append(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1420), trailerRowCount.ToString(), (totalCount - 1).ToString()));
                        }
                        else
                        {
                            // INITIALIZE_10000 can still clear SW_VALID_INPUT when the header's
                            // record type or jurisdiction is not acceptable.
                            INITIALIZE_10000(singleRow); // RETURNED BACK TO 00010-PRIME-ROUTINE SECTION.
                        }
                    }
                    else
                    {
                        SW_VALID_INPUT = false;
                        batchResponse.Info.Append(UtilSettings.ErrorMessages(ErrorMessages.GEN1421));
                    }
                }
                if (SW_VALID_INPUT)
                {
                    // Detail lines start at index 1. rowNo is a field so that handlers can move
                    // it: when EXCEPTION_REPORT_40000 skips a supplement it leaves rowNo on the
                    // last skipped line, and the for increment lands on the first line of the next
                    // supplement.
                    rowNo = 1;
                    for (; rowNo < contents.Count(); rowNo++)
                    {
                        // Forces a garbage collection at indexes 1000, 2000 and so on; no working
                        // field depends on it.
                        if (rowNo % 1000 == 0) { System.GC.Collect(); }
                        singleRow = contents[rowNo];
                        // The key check runs first on every line so a change in the 21-character
                        // key resets the supplement fee fields before the line is handled.
                        READ_CLEARINGHOUSE_85000(singleRow);//RETURNED BACK TO 00010-PRIME-ROUTINE SECTION.
                        // A line whose own jurisdiction equals the configured base jurisdiction is
                        // rejected with 02; that exception is counted but not stored, and the
                        // remaining lines of its supplement are skipped.
                        if (StringUtil.equalsIgnoreCase(WS_BASE_JURIS, UtilSettings.BaseJuris))
                        {
                            SW_ERRORS = "02";// GA-NOT-ALLOWED
                            EXCEPTION_REPORT_40000("02");//RETURNED BACK TO 00010-PRIME-ROUTINE SECTION.
                        }
                        else
                        {
                            // Every other line is parsed according to its record type and
                            // dispatched.
                            PROCESS_SUPPLEMENT_20500(singleRow);//RETURNED BACK TO 00010-PRIME-ROUTINE SECTION.
                        }
                        // Cleared after each line so a skip from one supplement does not carry
                        // into the next.
                        if (SKIP_SUPPLEMENT) SKIP_SUPPLEMENT = false;
                    }
                }
                else
                {
                    // Header failure: no detail line is read, and the finally block reports
                    // failure because rowNo stays short of TotalRecords.
                    batchResponse.Info.Append(UtilSettings.ErrorMessages(ErrorMessages.GEN1421));
                }
                batchResponse.Info.AppendLine("");
                batchResponse.Info.AppendLine("Total Uploaded Vehicle Count: " + WS_VEHICLE_INS_COUNT.ToString());
                if (WS_VEHICLE_INS_COUNT == 0)
                {
                    batchResponse.Info.AppendLine("No vehicle has been uploaded.");
                }
                batchResponse.Info.AppendLine("");
                // Hands the stored exceptions back through the ref parameter; code 02 exceptions
                // are not among them.
                exception_40000_Dtos = get_Exception_40000_Dtos;
                // Runs after all lines are stored; the four generators are called in this order
                // and each returned path replaces reportFile.
                var generateReport = _iUnityContainer.Resolve<Util.GenerateReport>();

                // Only the view report receives the added and updated customer counts.
                reportFile = generateReport.generateCHDataUploadViewReport(DateTime.Today, batchContext, totalAddCustomerCount, totalUpdateCustomerCount);
                reportFile = generateReport.generateCHDataUploadDataInCSV(DateTime.Today, batchContext);
                reportFile = generateReport.generateCHDataUploadVerifyExceptionReport(DateTime.Today, batchContext);
                reportFile = generateReport.generateCHDataUploadExceptionReport(DateTime.Today, batchContext);
            }
            catch (Exception e)
            {
                // The failure is recorded on the response and rethrown as a new Exception holding
                // only the message text. The finally block then recomputes SuccessFlag from rowNo,
                // so the false set here stands only when rowNo stops short of TotalRecords.
                batchResponse.SuccessFlag = false;
                batchResponse.Info.AppendLine("Data while error:" + voucherNumber);
                batchResponse.Info.Append("Exception in ClearingHouseServiceImpl.uploadClearingHouseFile(): " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Exception in ClearingHouseServiceImpl.uploadClearingHouseFile(): " + e.Message);
            }
            finally
            {
                // SuccessRecords is the index reached, not a count of clean lines: a run that
                // walks all 501 lines reports 501 even if exceptions were logged on many of them.
                batchResponse.SuccessRecords = rowNo;
                // SuccessFlag is true exactly when rowNo equals TotalRecords, overriding any
                // earlier assignment in this method.
                if (batchResponse.TotalRecords - batchResponse.SuccessRecords != 0)
                {
                    batchResponse.SuccessFlag = false;
                }
                else
                    batchResponse.SuccessFlag = true;
                batchResponse.Info.Append("Exiting ClearingHouseServiceImpl.uploadClearingHouseFile()");
            }
            return batchResponse;
        }
        #endregion
        #region 10000-INITIALIZE
        /// <summary>
        /// Accepts the header only if its record type in columns 73-74 is 01 and its jurisdiction
        /// in columns 4-5 equals the configured base jurisdiction; otherwise SW_VALID_INPUT goes
        /// false and no detail line is processed.
        /// </summary>
        private void INITIALIZE_10000(String singleRow)
        {
            // BASE_JURIS is set only here, from the header, and keeps that value for every detail
            // line.
            KEY_FIELDS = singleRow.Substring(0, 21);
            WS_BASE_JURIS = singleRow.Substring(4, 2);
            BASE_JURIS = singleRow.Substring(4, 2);
            // Running the key check on the header records its key in WS_KEY_FIELDS, so a first
            // detail line with the same key does not count as a new supplement.
            READ_CLEARINGHOUSE_85000(singleRow);
            RECORD_TYP = singleRow.Substring(73, 2);
            if (StringUtil.equalsIgnoreCase(RECORD_TYP, "01"))
            {
                WS_TRAN_SENT_COUNT = TRAN_SENT_COUNT;
                if (!StringUtil.equalsIgnoreCase(BASE_JURIS, UtilSettings.BaseJuris))
                {
                    SW_VALID_INPUT = false;
                }
            }
            else
            {
                SW_VALID_INPUT = false;// THIS WILL DISPLAY THE ERROR AND TERMINATE AT 00010-PRIME-ROUTINE SECTION.
            }
        }
        /// <summary>
        /// Compares the first 21 columns of the line with the key of the current supplement; on a
        /// change it loads the account, fleet and supplement numbers and zeroes the supplement fee
        /// fields.
        /// </summary>
        private void READ_CLEARINGHOUSE_85000(String singleRow)
        {
            // Every line starts with no pending exception code.
            SW_ERRORS = "00";
            KEY_FIELDS = singleRow.Substring(0, 21);
            WS_BASE_JURIS = singleRow.Substring(4, 2);
            RECORD_TYP = singleRow.Substring(73, 2);
            // DOWNSTREAM IS DIVIDED BY (At suppliment-15 record type-05 record type)
            if (!StringUtil.equalsIgnoreCase(KEY_FIELDS, WS_KEY_FIELDS))
            {
                //Account number,Fleet number,Supplement Number,Result logic below
                WS_KEY_FIELDS = KEY_FIELDS;
                WS_IRP_REGISTRATION_YEAR = singleRow.Substring(0, 4);
                WS_IRP_ACCT_BASE_JURIS = singleRow.Substring(4, 2);
                // Values are trimmed before conversion; the account is columns 6-12, the fleet
                // 13-16 and the supplement 17-20.
                WS_IRP_ACCT_NUM = StringUtil.ConvertToInt(singleRow.Substring(6, 7).Trim());
                WS_IRP_FLEET_NUM = StringUtil.ConvertToShort(singleRow.Substring(13, 4).Trim());
                WS_IRP_ACCT_SUP_NUM = StringUtil.ConvertToShort(singleRow.Substring(17, 4).Trim());
                // Stays true until the skip loop clears it; the main loop does not read it.
                SW_NEW_SUPPLEMENT = true;
                // Zeroed so fee fields never carry amounts across supplements; within a supplement
                // they carry from vehicle to vehicle until recalculated.
                WS_REGIST_FEE = 0.00M;
                WS_FULL_FEE = 0.00M;
                WS_TABLE_FEE = 0.00M;
                WS_WGT_FRACTION = 0.00M;
                WS_REG_FEE_1_AMT = 0.00M;
                WS_REG_FEE = 0.00M;
                WS_WEIGHT_FACTOR = 0;
                WS_AAVT_FEE = 0.00M;
                WS_FINAL_FEE = 0.00M;
                WS_OVERALL_FEE = 0.00M;
            }
            //return from PROCESS_SUPPLEMENT_20500
        }
        /// <summary>
        /// Parses the line into the record fields first and then calls the handler for its type, so
        /// the handlers read fields and never columns.
        /// </summary>
        private void PROCESS_SUPPLEMENT_20500(String singleRow)
        {
            setDataIntoVaribaleAccordingTorecordType(singleRow);
            // The switch uses the trimmed type set by the parser; a value such as " 5" becomes "5"
            // and falls to the default.
            switch (RECORD_TYP)
            {
                // Order matters: a 15 line uses the operator type and carrier name left by the
                // latest 05 line, and a 20 line updates the fee row inserted by the 15 line before
                // it.
                case "05":
                    RECORD_TYPE_05_20505(singleRow);
                    break;
                case "10":
                    RECORD_TYPE_10_20505(singleRow);
                    break;
                case "15":
                    RECORD_TYPE_15_20505(singleRow);
                    break;
                case "20":
                    RECORD_TYPE_20_20505(singleRow);
                    break;
                case "25":
                    RECORD_TYPE_25_20505(singleRow);
                    break;
                case "30":
                    RECORD_TYPE_30_20505(singleRow);
                    break;
                // An unknown type is logged as exception 05 with the type in its message, and
                // processing goes on with the next line.
                default:
                    SW_ERRORS = "05";
                    EXCEPTION_REPORT_40000(SW_ERRORS);
                    break;
            }//RETURNED BACK TO 20500-PROCESS-CLEARING-HOUSE FILE.
        }
        private void CHECK_MM25_AVAILABEL()
        {
            rowNo++;
            if (rowNo < totalCount)
            {
                String normalRow = contents[rowNo];
                string RECORD_TYP = normalRow.Substring(73, 2).Trim();
                if (StringUtil.equalsIgnoreCase(RECORD_TYP, "25"))
                {
                    singleRow = contents[rowNo];
                    PROCESS_SUPPLEMENT_20500(singleRow);
                }
            }
        }
        /// <summary>
        /// Copies the supplement's account data into working fields, matches the customer by
        /// jurisdiction and clearing-house account number, inserts or updates it, and validates the
        /// supplement types.
        /// </summary>
        private void RECORD_TYPE_05_20505(String singleRow)
        {
            WS_MTC_OPER_TYPE = MTC_OPER_TYPE;
            // A blank legal name falls back to the DBA name, which fee rows store as the carrier
            // name.
            WS_CARRIER_NAME = StringUtil.isBlank(MTC_LEGAL_NAME) ? MTC_DBA_NAME : MTC_LEGAL_NAME;
            WS_IRP_ACCT_SUP_TYPE1 = IRP_ACCT_SUP_TYPE;
            WS_IRP_ACCT_SUP_TYPE2 = IRP_ACCT_SUP_TYPE_2;
            WS_IRP_ACCT_SUP_TYPE3 = IRP_ACCT_SUP_TYPE_3;
            WS_IRP_ACCT_SUP_TYPE4 = IRP_ACCT_SUP_TYPE_4;
            WS_IRP_ACCT_SUP_TYPE5 = IRP_ACCT_SUP_TYPE_5;
            WS_REG_FEE_AMT_PD = REG_FEE_AMT_PD;
            WS_REG_PAY_DATE = R05_IRP_REG_PAY_DATE;

            // For NS lines the currency type is forced to US whatever the file says.
            if (StringUtil.equalsIgnoreCase(WS_BASE_JURIS, "NS"))
                WS_FIN_FEE_CURRENCY_TYPE = "US";
            else
                WS_FIN_FEE_CURRENCY_TYPE = FIN_FEE_CURRENCY_TYPE;
            WS_ACCOUNT_COUNT++;
            //Open EMPMCS-SELECT-CHAR-SSN CURSOR
            //EXEC-SQL-OPEN TO CLR-CUST CURSOR
            bool isClrCustomerExist = false;
            McsIrClrCustDto mcsIrClrCustDto = null;
            // A null result means the customer is new.
            mcsIrClrCustDto = _mcsIrClrCustDao.getMcsIrClrCustDto(R05_IRP_ACCT_BASE_JURIS, R05_IRP_ACCT_NUM);
            if (mcsIrClrCustDto != null)
            {
                {
                    isClrCustomerExist = true;
                    //EMPMCS-FETCH-CHAR-SSN
                    //Perform base JUR and account number from uploaded record is already exist in TO-CLR-CUST container , variables are fetched.
                    //There is no changes should be performed if the above data is coming in the uploaded file again.
                }
            }
            if (isClrCustomerExist)
            {
                //Existing-Record-Update-19990
                CRS_IRP_ACCT_NUM = mcsIrClrCustDto.CrsAccountNbr;
                // The customer is updated only when the legal name, any physical or mailing
                // address part, or the USDOT number differs, compared ignoring case. Differences
                // only in DBA name, EIN or phone leave the customer and its history untouched and
                // count nothing.
                if (!(StringUtil.equalsIgnoreCase(MTC_LEGAL_NAME, mcsIrClrCustDto.LegalName) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ADDR_1, mcsIrClrCustDto.PhAddrLine1) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ADDR_2, mcsIrClrCustDto.PhAddrLine2) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_CITY, mcsIrClrCustDto.PhCity) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_STATE, mcsIrClrCustDto.PhJur) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ZIP, mcsIrClrCustDto.PhZip) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ADDR_1, mcsIrClrCustDto.MaAddrLine1) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ADDR_2, mcsIrClrCustDto.MaAddrLine2) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_CITY, mcsIrClrCustDto.MaCity) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_STATE, mcsIrClrCustDto.MaJur) &&
                    StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ZIP, mcsIrClrCustDto.MaZip)) ||
                    !(MTC_USDOT_NUMBER == mcsIrClrCustDto.Usdot))
                {
                    //EMPMCS-SELECT-CHAR-SSN
                    //Update TO-CLR-CUST container with uploaded data and previous record stored in TO-CLR-CUST-CHG container
                    McsIrClrCustDto customerDto = (McsIrClrCustDto)AppUtil.MakeClone(mcsIrClrCustDto);
                    // The clone above and this history row are both taken before
                    // UpdateCustomerInformation overwrites mcsIrClrCustDto, so the history keeps
                    // the old values and the checks below compare the file against them.
                    McsIrClrCustHistDto mcsIrClrCustHistDto = SetCustomerHistoryInformation(mcsIrClrCustDto, this.context);
                    // History rows are numbered per CRS account: if the highest stored Uid1 is 3,
                    // the new row gets 4.
                    mcsIrClrCustHistDto.Uid1 = _mcsIrClrCustHistDao.getMaxUID(mcsIrClrCustDto.CrsAccountNbr) + 1;
                    UpdateCustomerInformation(mcsIrClrCustDto, true);
                    // The history insert comes before the customer update; both objects were
                    // prepared above.
                    _mcsIrClrCustHistDao.insertMcsIrClrCustHistDto(mcsIrClrCustHistDto);
                    _mcsIrClrCustDao.updateMcsIrClrCustDto(mcsIrClrCustDto);
                    //EMPMCS-UPDATE-CHAR-SSN
                    if (!StringUtil.equalsIgnoreCase(MTC_LEGAL_NAME, customerDto.LegalName))
                    {
                        SW_ERRORS = "06";//LEGAL-NAME-ON-FILE
                        EXCEPTION_REPORT_40000(SW_ERRORS);
                    }
                    if (!(MTC_USDOT_NUMBER == customerDto.Usdot))
                    {
                        SW_ERRORS = "07";//USDOT-ON-FILE
                        EXCEPTION_REPORT_40000(SW_ERRORS);
                    }
                    // Exception 08 fires when any address part differs, the mailing ZIP included.
                    if (!(StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ADDR_1, customerDto.PhAddrLine1) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ADDR_2, customerDto.PhAddrLine2) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_CITY, customerDto.PhCity) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_STATE, customerDto.PhJur) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_LOCATE_ZIP, customerDto.PhZip) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ADDR_1, customerDto.MaAddrLine1) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ADDR_2, customerDto.MaAddrLine2) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_CITY, customerDto.MaCity) &&
                        StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_STATE, customerDto.MaJur)) ||
                        !StringUtil.equalsIgnoreCase(IRP_ACCT_MAIL_ZIP, customerDto.MaZip))
                    {
                        SW_ERRORS = "08";//ADDRESS-ON-FILE
                        EXCEPTION_REPORT_40000(SW_ERRORS);
                    }
                    // Counted once per 05 line that changed an existing customer.
                    totalUpdateCustomerCount++;
                }
            }
            else
            {   //NEW-Record-for-file-SELECT--19990
                //Insert data from TO-CLR-CUST container
                mcsIrClrCustDto = new McsIrClrCustDto();
                // CrsAccountNbr starts at 0 and is read back after the insert, so the fee rows of
                // this supplement carry whatever value the insert leaves on the DTO.
                mcsIrClrCustDto.CrsAccountNbr = 0;
                UpdateCustomerInformation(mcsIrClrCustDto, false);
                _mcsIrClrCustDao.insertMcsIrClrCustDto(mcsIrClrCustDto);
                CRS_IRP_ACCT_NUM = mcsIrClrCustDto.CrsAccountNbr;
                totalAddCustomerCount++;
            }
            /* Validation of supplement record type. */
            //Supplement Type = OR in the uploaded file but Year of registration expiration date is prior to the current year,, an exception is logged in MCS-IR-CLR-ERRORS container and the record is not actually used
            if (StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE, new string[] { "OR", "RE" }) && StringUtil.ConvertToInt(R05_IRP_REGISTRATION_YEAR) < DateTime.Today.Year)
            {
                SW_ERRORS = "09";//OR-EXPTN-DT-WRONG
                EXCEPTION_REPORT_40000(SW_ERRORS);
            }
            // Each of up to five type codes must be one of these ten; the first is required and
            // codes two to five may be blank. The nested ifs leave isInvalidSuppType true when an
            // earlier code fails and otherwise decide on the fifth: OR, blank, blank, blank, XX is
            // invalid; OR, RE and three blanks is valid; a blank first code is invalid.
            List<String> suppListType = new List<string>() { "OR", "RE", "VC", "WC", "AV", "DV", "TV", "MV", "EC", "AU" };
            bool isInvalidSuppType = true;
            if (StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE, suppListType))
                if (!StringUtil.isNotEmpty(IRP_ACCT_SUP_TYPE_2) || StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE_2, suppListType))// EQUAL SPACE etc.
                    if (!StringUtil.isNotEmpty(IRP_ACCT_SUP_TYPE_3) || StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE_3, suppListType))// EQUAL SPACE etc.
                        if (!StringUtil.isNotEmpty(IRP_ACCT_SUP_TYPE_4) || StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE_4, suppListType))// EQUAL SPACE etc.
                            isInvalidSuppType = StringUtil.isNotEmpty(IRP_ACCT_SUP_TYPE_5) && !StringUtil.equalsIgnoreCaseOr(IRP_ACCT_SUP_TYPE_5, suppListType);
            // An invalid combination raises 10, logged with the expiry month and VIN cleared.
            if (isInvalidSuppType)
            {
                SW_ERRORS = "10";
                EXCEPTION_REPORT_40000(SW_ERRORS);
            }
        }
        /// <summary>
        /// Copies the current 05 fields onto the DTO. isForUpdate chooses status U for a changed
        /// customer, or status N with a creation stamp for a new one; the key fields are written in
        /// both cases, with unchanged values for an update.
        /// </summary>
        private void UpdateCustomerInformation(McsIrClrCustDto mcsIrClrCustDto, bool isForUpdate)
        {
            mcsIrClrCustDto.ChAccountNbr = R05_IRP_ACCT_NUM;
            mcsIrClrCustDto.BaseJur = R05_IRP_ACCT_BASE_JURIS;
            mcsIrClrCustDto.LegalName = MTC_LEGAL_NAME;
            mcsIrClrCustDto.Usdot = MTC_USDOT_NUMBER;
            // The EIN is stored as an integer TIN.
            mcsIrClrCustDto.Tin = StringUtil.ConvertToInt(MTC_EIN);

            mcsIrClrCustDto.DbaName = MTC_DBA_NAME;
            mcsIrClrCustDto.PhAddrLine1 = IRP_ACCT_LOCATE_ADDR_1;
            mcsIrClrCustDto.PhAddrLine2 = IRP_ACCT_LOCATE_ADDR_2;
            mcsIrClrCustDto.PhCity = IRP_ACCT_LOCATE_CITY;
            mcsIrClrCustDto.PhJur = IRP_ACCT_LOCATE_STATE;
            mcsIrClrCustDto.PhZip = IRP_ACCT_LOCATE_ZIP;
            // County is always written as A; the county parsed from the file is not stored.
            mcsIrClrCustDto.PhCounty = "A";
            mcsIrClrCustDto.MaAddrLine1 = IRP_ACCT_MAIL_ADDR_1;
            mcsIrClrCustDto.MaAddrLine2 = IRP_ACCT_MAIL_ADDR_2;
            mcsIrClrCustDto.MaCity = IRP_ACCT_MAIL_CITY;
            mcsIrClrCustDto.MaJur = IRP_ACCT_MAIL_STATE;
            mcsIrClrCustDto.MaZip = IRP_ACCT_MAIL_ZIP;
            // A phone that parsed to 0 or less is stored as an empty string.
            mcsIrClrCustDto.Phone = IRP_ACCT_CONTACT_PHONE > 0 ? IRP_ACCT_CONTACT_PHONE.ToString() : string.Empty;

            // Workstation, office and user come from the session, so context must already be set.
            mcsIrClrCustDto.WorkstationId = context.WorkstationId;

            if (isForUpdate)
            {
                mcsIrClrCustDto.RecordStatus = "U";
            }
            else
            {
                mcsIrClrCustDto.CreateTs = DateTime.Now;
                mcsIrClrCustDto.CreateUserid = context.UserId;
                mcsIrClrCustDto.RecordStatus = "N";
            }
            mcsIrClrCustDto.LastUpdTs = DateTime.Now;
            mcsIrClrCustDto.LastUpdUserid = context.UserId;
            mcsIrClrCustDto.OfficeId = context.OfficeId;
        }

        /// <summary>
        /// Builds a history row from the customer as it stands before the update, its record status
        /// included; the timestamps and user are those of this run, not of the old row.
        /// </summary>
        public McsIrClrCustHistDto SetCustomerHistoryInformation(McsIrClrCustDto mcsIrClrCustDto, SessionContext sessionContext)
        {
            McsIrClrCustHistDto mcsIrClrHistCustDto = new McsIrClrCustHistDto();
            mcsIrClrHistCustDto.ChAccountNbr = mcsIrClrCustDto.ChAccountNbr;
            mcsIrClrHistCustDto.CrsAccountNbr = mcsIrClrCustDto.CrsAccountNbr;
            mcsIrClrHistCustDto.BaseJur = mcsIrClrCustDto.BaseJur;
            mcsIrClrHistCustDto.LegalName = mcsIrClrCustDto.LegalName;
            mcsIrClrHistCustDto.Phone = mcsIrClrCustDto.Phone;
            mcsIrClrHistCustDto.RecordStatus = mcsIrClrCustDto.RecordStatus;

            mcsIrClrHistCustDto.Usdot = mcsIrClrCustDto.Usdot;
            mcsIrClrHistCustDto.Tin = mcsIrClrCustDto.Tin;

            mcsIrClrHistCustDto.DbaName = mcsIrClrCustDto.DbaName;
            mcsIrClrHistCustDto.PhCounty = mcsIrClrCustDto.PhCounty;

            mcsIrClrHistCustDto.PhAddrLine1 = mcsIrClrCustDto.PhAddrLine1;
            mcsIrClrHistCustDto.PhAddrLine2 = mcsIrClrCustDto.PhAddrLine2;
            mcsIrClrHistCustDto.PhCity = mcsIrClrCustDto.PhCity;
            mcsIrClrHistCustDto.PhJur = mcsIrClrCustDto.PhJur;
            mcsIrClrHistCustDto.PhZip = mcsIrClrCustDto.PhZip;


            mcsIrClrHistCustDto.MaAddrLine1 = mcsIrClrCustDto.MaAddrLine1;
            mcsIrClrHistCustDto.MaAddrLine2 = mcsIrClrCustDto.MaAddrLine2;
            mcsIrClrHistCustDto.MaCity = mcsIrClrCustDto.MaCity;
            mcsIrClrHistCustDto.MaJur = mcsIrClrCustDto.MaJur;
            mcsIrClrHistCustDto.MaZip = mcsIrClrCustDto.MaZip;
            mcsIrClrHistCustDto.WorkstationId = sessionContext.WorkstationId;
            mcsIrClrHistCustDto.CreateTs = DateTime.Now;
            mcsIrClrHistCustDto.CreateUserid = sessionContext.UserId;
            mcsIrClrHistCustDto.LastUpdTs = DateTime.Now;
            mcsIrClrHistCustDto.LastUpdUserid = sessionContext.UserId;
            mcsIrClrHistCustDto.OfficeId = sessionContext.OfficeId;
            return mcsIrClrHistCustDto;
        }

        //In this section all files from 01000-PRIME-ROUTINE will be processes based on conditions.
        private void RECORD_TYPE_10_20505(String singleRow)
        {
            // Fleet percent and miles go straight into the fee buffer; BUILD_FEE_RECORD_30000 does
            // not reset these two fields, so every vehicle of the supplement stores the latest 10
            // line's values.
            WS_IRP_FLEET_APPORT_PCT = IRP_FLEET_APPORT_PCT;
            dclIRP_CLR_FEE.JUR_MLG_PERCENT = IRP_FLEET_APPORT_PCT;
            dclIRP_CLR_FEE.JUR_MLG = IRP_FLEET_MILES_TRAVEL;
            WS_FIN_CREDIT_FEE_AMT = FIN_CREDIT_FEE_AMT;
            SW_SUPP_RCD = true;
        }
        /// <summary>
        /// Handles one vehicle: settles its dates and month count, picks for-hire or private from
        /// the operator type, and inserts its fee row through BUILD_FEE_RECORD_30000.
        /// </summary>
        private void RECORD_TYPE_15_20505(String singleRow)
        {
            // Upper-cased once per vehicle; the table comparisons ignore case, but an 04 fee row
            // and each exception store this form.
            WS_MTC_OPER_TYPE = WS_MTC_OPER_TYPE.ToUpper();
            WS_VEH_UNLADEN_WGT = VEH_UNLADEN_WGT;
            WS_VEH_COMMRCL_TYPE = VEH_COMMRCL_TYPE;
            WS_REG_EFCTV_DATE = StringUtil.ConvertToDateTime(REG_EFFECTIVE_DATE);
            WS_SUPP_EFCTV_DT = WS_REG_EFCTV_DATE;
            WS_REG_EXPIRE_DATE = REG_EXPIRE_DATE;
            // Both counts take the file value here; only WS_IRP_REG_NUMBER_OF_MTHS may be replaced
            // below.
            WS_IRP_REG_NUMBER_OF_MTHS = WS_REG_NUMBER_OF_MTHS = IRP_REG_NUMBER_OF_MTHS;
            WS_VEHICLE_COUNT++;

            // Cleared per vehicle so an 05 error code from the previous vehicle is not stored on
            // this one.
            dclIRP_CLR_FEE.ERROR_CD = string.Empty;

            // NS lines always store P as the weight indicator.
            if (StringUtil.equalsIgnoreCase(WS_BASE_JURIS, "NS"))
                dclIRP_CLR_FEE.LBS_KILO_IND = "P";
            else
                dclIRP_CLR_FEE.LBS_KILO_IND = CLRGHSE_LBS_KILOGRAMS_IND;
            //Check EFFECTIVE-DATE AND NBR-MO-AVAILABLE
            if (WS_REG_EFCTV_DATE == DateTime.MinValue && WS_REG_EXPIRE_DATE != DateTime.MinValue && WS_IRP_REG_NUMBER_OF_MTHS > 0)
            {
                WS_SUPP_EFCTV_DT = WS_REG_EXPIRE_DATE;
                OBTAIN_EFF_DATE_79010();// 00010-PRIME-ROUTINE
            }
            // A zero month count with both dates present is computed from the dates, counting both
            // end months, and replaces the file's zero.
            if (WS_IRP_REG_NUMBER_OF_MTHS == 0 && WS_REG_EFCTV_DATE != DateTime.MinValue && WS_REG_EXPIRE_DATE != DateTime.MinValue)
            {
                WS_START_DT = WS_REG_EFCTV_DATE;
                WS_END_DT = WS_REG_EXPIRE_DATE;
                OBTAIN_REG_NBR_MTHS_79020();
                WS_IRP_REG_NUMBER_OF_MTHS = k_PRG_CONS.DB2_NBR_MTHS;
            }
            // When a count is known, the count implied by the dates is also computed into
            // WS_CHK_NUMBER_OF_MTHS.
            if (WS_IRP_REG_NUMBER_OF_MTHS > 0 && WS_REG_EFCTV_DATE != DateTime.MinValue && WS_REG_EXPIRE_DATE != DateTime.MinValue)
            {
                WS_START_DT = WS_REG_EFCTV_DATE;
                WS_END_DT = WS_REG_EXPIRE_DATE;
                OBTAIN_REG_NBR_MTHS_79020();
                WS_CHK_NUMBER_OF_MTHS = k_PRG_CONS.DB2_NBR_MTHS;
                if (WS_CHK_NUMBER_OF_MTHS == 0)
                {
                    //SQL #4011960  
                    // NBR-MTHS-MISMTCH-008 
                }
                else if (WS_CHK_NUMBER_OF_MTHS == WS_IRP_REG_NUMBER_OF_MTHS)
                { //NBR-MTHS-MISMTCH-005
                    //SQL #4011961
                }
            }
            // sw_record_found marks that a table entry matched and built the fee row. Both type
            // switches start false, so a vehicle without a match carries neither into its 20 line
            // and gets no fee calculation.
            bool sw_record_found = false;
            MTC_OPER_TYPE_FOR_HIRE = false;
            MTC_OPER_TYPE_FOR_PRIVATE = false;
            // The tables apply only when the header jurisdiction is GA; each one maps the operator
            // type for a group of line jurisdictions to for-hire or private and builds exactly one
            // fee row.
            if (StringUtil.equalsIgnoreCase(BASE_JURIS, "GA"))
            {
                // In this group a code starting with F, or HH, is for-hire and a code starting
                // with P is private: FA is for-hire, PC private.
                if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "CA", "IA", "IN", "MO", "NB", "NE", "SC", "AL", "AR", "KS" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        // The blank check above guarantees at least one character for Substring.
                        if (StringUtil.equalsIgnoreCase(WS_MTC_OPER_TYPE.Substring(0, 1), "F") ||
                            StringUtil.equalsIgnoreCase(WS_MTC_OPER_TYPE, "HH"))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCase(WS_MTC_OPER_TYPE.Substring(0, 1), "P"))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    // No match: error code 05 goes on the fee row, and SW_ERRORS is set to 04
                    // before the build so BUILD_FEE_RECORD_30000 stores the raw operator type
                    // instead of F or P. The exception passes 04 explicitly because the build may
                    // reset SW_ERRORS while logging its own exceptions.
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "BC", "AB", "CO", "DE", "FL", "NC", "NL", "NS", "PE", "SK", "TN" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCase(WS_MTC_OPER_TYPE.Substring(0, 1), "H"))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCase(WS_MTC_OPER_TYPE.Substring(0, 1), "P"))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "AZ", "MD", "OH", "WV" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HG", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CP" }) || StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "CT", "ID", "NV" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HG", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "DC", "ND", "WY" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CC", "HH" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "IL" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "GH", "HH" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "KY" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CC", "CT", "OO" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "LA", "MT" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HH" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "ME", "MA", "MI" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HA", "HH", "HO", "HR" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "MN" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HA", "HG", "HH", "HL", "HO", "HR" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "NH", "MS", "NM" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HG", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "NJ" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "FA", "FG", "FL", "HG", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "NY" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "FA", "FE", "FG", "FH", "FL", "HA", "RN", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "ON", "RI" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "F", "H" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "PA" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "EX", "FH" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "QC" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "H" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            //HIRE-FEE-RATE-SELECT
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            //PRIV-FEE-RATE-SELECT
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "SD" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CC", "HA", "HH", "HO", "HR" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "TX" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "H" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "UT" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PV" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "VT" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HG", "HH", "LH", "RC" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }) || StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CP" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "VA" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HG", "HH", "HL" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE.Substring(0, 1), new string[] { "P" }) || StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "CP" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "WA" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HH" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(WS_BASE_JURIS, new string[] { "WI" }))
                {
                    if (StringUtil.isNotBlank(WS_MTC_OPER_TYPE))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "HH", "HE", "HR", "OR" }))
                        {
                            MTC_OPER_TYPE_FOR_HIRE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC", "VT" }))
                        {
                            MTC_OPER_TYPE_FOR_PRIVATE = true;
                            BUILD_FEE_RECORD_30000();
                            sw_record_found = true;
                        }
                    }
                    if (!sw_record_found)
                    {
                        dclIRP_CLR_FEE.ERROR_CD = "05";
                        SW_ERRORS = "04";
                        BUILD_FEE_RECORD_30000();
                        EXCEPTION_REPORT_40000("04");
                    }
                }
                else
                {
                    dclIRP_CLR_FEE.ERROR_CD = "05";
                    SW_ERRORS = "04";
                    BUILD_FEE_RECORD_30000();
                    EXCEPTION_REPORT_40000("04");
                }
            }
            else
            {
                // Outside GA only PC counts as private and every other code, blank included, as
                // for-hire; the fee row is always built without an exception.
                if (StringUtil.equalsIgnoreCaseOr(WS_MTC_OPER_TYPE, new string[] { "PC" }))
                {
                    MTC_OPER_TYPE_FOR_PRIVATE = true;
                }
                else
                {
                    MTC_OPER_TYPE_FOR_HIRE = true;
                }
                BUILD_FEE_RECORD_30000();
            }
            // RETURN 00010-PRIME-ROUTIE SECION.
        }
        private Boolean getAAVTFrom25()
        {
            Boolean found = false;
            int i = rowNo;
            int nbrofright = 0;
            string normalRow = string.Empty;
            string sw_NBR_OF_MTHS = string.Empty;

            //Read till record set turns below '25'

            i = i + 1;

            for (; i < totalCount; i++)
            {
                normalRow = contents[i];
                sw_NBR_OF_MTHS = string.Empty;
                string RECORD_TYP = normalRow.Substring(73, 2).Trim();
                sw_NBR_OF_MTHS = normalRow.Substring(61, 3).Trim();

                if (StringUtil.ConvertToInt(RECORD_TYP) < 25)
                {
                    break;
                }
                if (StringUtil.equalsIgnoreCase(RECORD_TYP, "25") &&
                        StringUtil.ConvertToInt(sw_NBR_OF_MTHS) == 5)
                {
                    nbrofright++;
                    rowNo = i;
                    singleRow = normalRow;
                    PROCESS_SUPPLEMENT_20500(singleRow);
                }
            }
            if (nbrofright > 0) found = false;
            else found = true;
            return found;
        }

        /// <summary>
        /// Adds weights, source fee and calculated fees to the fee row built by the preceding 15
        /// line and updates it, then tracks distinct weight groups per 05 line.
        /// </summary>
        private void RECORD_TYPE_20_20505(String singleRow)
        {
            // Skipped when the operator type had no match, so those fee rows keep zero weights and
            // amounts.
            if (MTC_OPER_TYPE_FOR_PRIVATE || MTC_OPER_TYPE_FOR_HIRE)
            {
                dclIRP_CLR_FEE.UNLADEN_WGT = WS_VEH_UNLADEN_WGT;
                dclIRP_CLR_FEE.MAX_GRSS_WGT = REG_COMB_GROSS_WGT;
                // The file's fee is stored both as the original and as the source registration
                // fee.
                dclIRP_CLR_FEE.ORIG_SRC_FEE_AMT = REG_FEE_1_AMT;
                dclIRP_CLR_FEE.SRC_REG_FEE_AMT = REG_FEE_1_AMT;
                // No calculation runs when the header jurisdiction is ID.
                if (!StringUtil.equalsIgnoreCase(BASE_JURIS, "ID"))
                {
                    CALCULATE_FEE_31000();
                }
                dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE;
                dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                // The full calculated fee is the registration part plus the AAVT part: 548.15 plus
                // 120.40 gives 668.55.
                WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                // The update copies the same buffer, so it relies on the key fields set by
                // BUILD_FEE_RECORD_30000 for the 15 line just before this one.
                UPDATE_CLR_FEE_75000();              
            }
            // Each distinct combined gross weight is counted once per 05 line, whether or not a
            // fee was calculated.
            if (!WEIGHT_GRP_IN_SUP.Contains(REG_COMB_GROSS_WGT))
            {
                WEIGHT_GRP_IN_SUP.Add(REG_COMB_GROSS_WGT);
            }
            // The sixteenth distinct weight raises exception 11; the flag keeps it to one
            // exception until the next 05 line clears the list and the flag.
            if (WEIGHT_GRP_IN_SUP.Count() > 15 && !MM05_CHECK_IN_MM15_WEIGHT_GRP_IN_SUP)
            {
                SW_ERRORS = "11";
                EXCEPTION_REPORT_40000(SW_ERRORS);
                MM05_CHECK_IN_MM15_WEIGHT_GRP_IN_SUP = true;
            }
        }
        private void RECORD_TYPE_25_20505(String singleRow)
        {
            //No code is written for this method
        }
        private void RECORD_TYPE_30_20505(String singleRow)
        {
            //No code is written for this method
        }
        #endregion
        #region 20500-PROCESS-CLEARING-HOUSE-FILE
        #endregion
        #region 30100-ADD-NEW-CLEAR-RECORD
        #endregion
        #region 30101-PROCESS-CLEAR-RECORD
        /// <summary>
        /// Rebuilds a DTO from the whole buffer, key fields included (account, fleet, expiry,
        /// supplement, jurisdiction and VIN), and hands it to updateClearFee.
        /// </summary>
        private void UPDATE_CLR_FEE_75000()
        {
            ClearFeeDto clearFeeDto = convertToClearFeeDto();
            _clearFeeDao.updateClearFee(clearFeeDto);
        }
        #endregion
        #region 79010-OBTAIN-EFF-DATE-DATE
        /// <summary>
        /// Moves WS_SUPP_EFCTV_DT back by the raw month count and writes the result to both
        /// effective dates; the caller first sets WS_SUPP_EFCTV_DT to the expiry date. AddMonths
        /// keeps the day when it exists and otherwise uses the last day of the resulting month.
        /// </summary>
        private void OBTAIN_EFF_DATE_79010()
        {
            try
            {
                k_PRG_CONS.DB2_EFF_DATE = WS_SUPP_EFCTV_DT.AddMonths(-WS_REG_NUMBER_OF_MTHS);
                WS_SUPP_EFCTV_DT = k_PRG_CONS.DB2_EFF_DATE;
                WS_REG_EFCTV_DATE = StringUtil.ConvertToDateTime(k_PRG_CONS.DB2_EFF_DATE);
            }
            catch (Exception e)
            {
                WS_SUPP_EFCTV_DT = DateTime.MinValue;
                WS_REG_EFCTV_DATE = DateTime.MinValue;
            }
        }
        #endregion
        #region 79020-OBTAIN-REG-NBR-MTHS
        /// <summary>
        /// Counts calendar months from WS_START_DT to WS_END_DT, both included: March to February
        /// of the next year gives 12 * 1 + (2 - 3) + 1 = 12. Days are ignored, and an end before
        /// the start gives 1.
        /// </summary>
        private void OBTAIN_REG_NBR_MTHS_79020()
        {
            try
            {
                k_PRG_CONS.DB2_NBR_MTHS = ((WS_END_DT.Year - WS_START_DT.Year) * 12) + (WS_END_DT.Month - WS_START_DT.Month) + 1;
                if (k_PRG_CONS.DB2_NBR_MTHS < 1)
                {
                    k_PRG_CONS.DB2_NBR_MTHS = 1;
                }
            }
            catch (Exception e)
            {
                k_PRG_CONS.DB2_NBR_MTHS = 0;
            }
        }
        #endregion
        #region BUILD_FEE_RECORD
        /// <summary>
        /// Prepares the fee buffer for one vehicle and inserts it, then runs the duplicate and
        /// supplement-type checks that need stored rows.
        /// </summary>
        private void BUILD_FEE_RECORD_30000()
        {
            dclIRP_CLR_FEE.CRS_ACCT_NBR = CRS_IRP_ACCT_NUM;
            dclIRP_CLR_FEE.ACCT_NBR = WS_IRP_ACCT_NUM;
            dclIRP_CLR_FEE.FLT_NBR = WS_IRP_FLEET_NUM;
            // Expiry year and month are part of the row's key; a blank expiry gives year 1 and
            // month 1.
            dclIRP_CLR_FEE.FLT_EXPRTN_CCYY = (short)WS_REG_EXPIRE_DATE.Year;
            dclIRP_CLR_FEE.FLT_EXPRTN_MM = (short)WS_REG_EXPIRE_DATE.Month;
            dclIRP_CLR_FEE.SUPP_NBR = WS_IRP_ACCT_SUP_NUM;
            dclIRP_CLR_FEE.SRC_JUR_CD = WS_BASE_JURIS;
            dclIRP_CLR_FEE.CARRIER_NAME = WS_CARRIER_NAME;
            dclIRP_CLR_FEE.VEH_TYP_CD = WS_VEH_COMMRCL_TYPE;
            dclIRP_CLR_FEE.SUPP_TYP_CD1 = WS_IRP_ACCT_SUP_TYPE1;
            dclIRP_CLR_FEE.SUPP_TYP_CD2 = WS_IRP_ACCT_SUP_TYPE2;
            dclIRP_CLR_FEE.SUPP_TYP_CD3 = WS_IRP_ACCT_SUP_TYPE3;
            dclIRP_CLR_FEE.SUPP_TYP_CD4 = WS_IRP_ACCT_SUP_TYPE4;
            dclIRP_CLR_FEE.SUPP_TYP_CD5 = WS_IRP_ACCT_SUP_TYPE5;
            dclIRP_CLR_FEE.SUPP_EFCTV_DT = WS_SUPP_EFCTV_DT;
            // Under error 04 the raw operator type is stored as the fleet type; otherwise F for
            // for-hire and P for private.
            if (StringUtil.equalsIgnoreCase(SW_ERRORS, "04"))
                dclIRP_CLR_FEE.FLT_TYP_CD = WS_MTC_OPER_TYPE;
            else
                dclIRP_CLR_FEE.FLT_TYP_CD = MTC_OPER_TYPE_FOR_HIRE ? "F" : "P";
            // The stored month count is the working count, possibly computed from the dates.
            dclIRP_CLR_FEE.REG_NBR_MTHS = WS_NUMBER_OF_MTHS = WS_IRP_REG_NUMBER_OF_MTHS;
            // Weights and amounts are zeroed so nothing from the previous vehicle survives; the 20
            // line fills in weights and the source and calculated registration amounts. The
            // percent and mileage fields are left out of this reset.
            dclIRP_CLR_FEE.UNLADEN_WGT = 0;
            dclIRP_CLR_FEE.MAX_GRSS_WGT = 0;
            dclIRP_CLR_FEE.SRC_FULL_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_FULL_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_REG_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_AAVT_FEE_AM = 0.00M;
            dclIRP_CLR_FEE.SRC_REG_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_AAVT_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_AAVT_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_REG_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_FULL_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_REG_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.CALC_AAVT_CRDT_AMT = 0.00M;
            dclIRP_CLR_FEE.EXCH_RATE = 0.00M;
            dclIRP_CLR_FEE.ORIG_SRC_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.DFLT_PCT_USED_IND = "N";

            // The user falls back to a resource label when there is no session and to the literal
            // VGBTRN10 when the session has no user.
            dclIRP_CLR_FEE.LST_UPDT_USER_ID = context == null ? AppResources.lblVGBTRN10 : ((context.UserId == null) ? "VGBTRN10" : context.UserId);
            dclIRP_CLR_FEE.LST_UPDT_TS = DateTime.Now;
            dclIRP_CLR_FEE.RUN_DT = WS_RUN_DT;
            // The VIN comes from columns 29-58 of the current 15 line and is also kept in
            // WS_VEHICLE_VIN for exceptions.
            dclIRP_CLR_FEE.VIN = WS_VEHICLE_VIN = R05_IRP_VEHICLE_VIN;
            dclIRP_CLR_FEE.SRC_FULL_FEE_AMT = 0.00M;
            dclIRP_CLR_FEE.SRC_FULL_CRDT_AMT = 0.00M;
            //EMPMCS-INSRT-CLR-FEE_
            //Insert data in MCS_IR_CLR_FEE table
            try
            {
                bool isClrFeeRecordExist = false;
                // Rows with the same account, fleet, expiry, supplement, jurisdiction and VIN are
                // looked up before the insert, so the new row cannot match itself.
                List<ClearFeeDto> clearFeeDtos = _clearFeeDao.getClearFeeDtos(dclIRP_CLR_FEE.ACCT_NBR,
                                                                                 dclIRP_CLR_FEE.FLT_NBR, dclIRP_CLR_FEE.FLT_EXPRTN_CCYY,
                                                                                     dclIRP_CLR_FEE.FLT_EXPRTN_MM,
                                                                                     dclIRP_CLR_FEE.SUPP_NBR, dclIRP_CLR_FEE.SRC_JUR_CD, dclIRP_CLR_FEE.VIN);
                if (clearFeeDtos != null && clearFeeDtos.Count > 0)
                    isClrFeeRecordExist = true;

                ClearFeeDto clearFeeDto = convertToClearFeeDto();
                // The row is inserted whether or not a match exists; a match only adds exception
                // 03 at the end.
                _clearFeeDao.insertClearFee(clearFeeDto);
                WS_VEHICLE_INS_COUNT++;

                // With the UploadCHIsREHasORValidate setting at Y, an RE supplement needs a stored
                // OR fee row for the same CRS account and fleet; otherwise exception 12 is raised,
                // once for each such vehicle.
                if (StringUtil.equalsIgnoreCase(UtilSettings.UploadCHIsREHasORValidate, "Y") && StringUtil.equalsIgnoreCaseOr("RE", new string[] { IRP_ACCT_SUP_TYPE }))
                {
                    List<ClearFeeDto> checkClearFeeDtos = _clearFeeDao.getClearFeeDtos(dclIRP_CLR_FEE.CRS_ACCT_NBR, dclIRP_CLR_FEE.FLT_NBR, "OR");
                    if (checkClearFeeDtos.Count == 0)
                    {
                        SW_ERRORS = "12";
                        EXCEPTION_REPORT_40000(SW_ERRORS);
                    }
                }
                // For an OR supplement the count of stored rows with the same CRS account, fleet,
                // expiry and type is taken after the insert; a count above 1 raises 14, once per
                // 05 line.
                if (StringUtil.equalsIgnoreCaseOr("OR", new string[] { IRP_ACCT_SUP_TYPE }))
                {
                    if (!MM05_CHECK_IN_MM15_FOR_OR_IS_DONE)
                    {
                        int sameSuppCount = _clearFeeDao.getClearFeeDtosForOtherSup(dclIRP_CLR_FEE.CRS_ACCT_NBR, dclIRP_CLR_FEE.FLT_NBR,
                                                    dclIRP_CLR_FEE.FLT_EXPRTN_CCYY, dclIRP_CLR_FEE.FLT_EXPRTN_MM, IRP_ACCT_SUP_TYPE);
                        if (sameSuppCount > 1)
                        {
                            SW_ERRORS = "14";
                            EXCEPTION_REPORT_40000(SW_ERRORS);
                            MM05_CHECK_IN_MM15_FOR_OR_IS_DONE = true;
                        }
                    }
                }
                // The same count for an RE supplement raises 13, once per 05 line.
                if (StringUtil.equalsIgnoreCaseOr("RE", new string[] { IRP_ACCT_SUP_TYPE }))
                {
                    //Also search for duplicate clear Fee combination of CRS - ACCT - NBR , FLT - NBR , FLT - EXPRTN - MM , FLT - EXPRTN - CCYY , SUPP - NBR exist in container TO-CLR-FEE
                    if (!MM05_CHECK_IN_MM15_FOR_RE_IS_DONE)
                    {
                        int sameSuppCount = _clearFeeDao.getClearFeeDtosForOtherSup(dclIRP_CLR_FEE.CRS_ACCT_NBR, dclIRP_CLR_FEE.FLT_NBR,
                                                    dclIRP_CLR_FEE.FLT_EXPRTN_CCYY, dclIRP_CLR_FEE.FLT_EXPRTN_MM, IRP_ACCT_SUP_TYPE);
                        if (sameSuppCount > 1)
                        {
                            SW_ERRORS = "13";
                            EXCEPTION_REPORT_40000(SW_ERRORS);
                            MM05_CHECK_IN_MM15_FOR_RE_IS_DONE = true;
                        }
                    }
                }
                // A match found before the insert is logged as duplicate VIN 03, the VIN appearing
                // in the message.
                if (isClrFeeRecordExist)
                {
                    dclIRP_CLR_FEE.FLT_EXPRTN_CCYY = (short)WS_REG_EXPIRE_DATE.Year;
                    dclIRP_CLR_FEE.FLT_EXPRTN_MM = (short)WS_REG_EXPIRE_DATE.Month;
                    clearFeeDto.FleetExpCCYY = (short)WS_REG_EXPIRE_DATE.Year;
                    clearFeeDto.FleetExpMM = (short)WS_REG_EXPIRE_DATE.Month;
                    SW_ERRORS = "03";
                    EXCEPTION_REPORT_40000(SW_ERRORS);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal and rethrown with the original as inner
                // exception; the upload method records it and rethrows, ending the run.
                logger.fatal("Exception in ClearingHouseServiceImpl.BUILD_FEE_RECORD_30000():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.BUILD_FEE_RECORD_30000():" + e.Message, e);
            }
            //RETURN FRO 30000-BUILD-FEE-RECORD.
        }
        #endregion
        #region CALCULATE_FEE
        /// <summary>
        /// Copies the buffer field by field into the DTO used for both the insert and the update.
        /// RunDate is today's date, office and workstation come from the session, and PaymentDt is
        /// the pay date of the current line.
        /// </summary>
        private ClearFeeDto convertToClearFeeDto()
        {
            ClearFeeDto clearFeeDto = new ClearFeeDto();
            clearFeeDto.CRSAccountNbr = dclIRP_CLR_FEE.CRS_ACCT_NBR;
            clearFeeDto.AccountNbr = dclIRP_CLR_FEE.ACCT_NBR;
            clearFeeDto.FleetNbr = dclIRP_CLR_FEE.FLT_NBR;
            clearFeeDto.FleetExpMM = dclIRP_CLR_FEE.FLT_EXPRTN_MM;
            clearFeeDto.FleetExpCCYY = dclIRP_CLR_FEE.FLT_EXPRTN_CCYY;
            clearFeeDto.SuppNbr = dclIRP_CLR_FEE.SUPP_NBR;
            clearFeeDto.JUR = dclIRP_CLR_FEE.SRC_JUR_CD;
            clearFeeDto.VIN = dclIRP_CLR_FEE.VIN;
            clearFeeDto.RegistrantName = dclIRP_CLR_FEE.CARRIER_NAME;
            clearFeeDto.VehType = dclIRP_CLR_FEE.VEH_TYP_CD;
            clearFeeDto.Supp_Typ_Ind1 = dclIRP_CLR_FEE.SUPP_TYP_CD1;
            clearFeeDto.Supp_Typ_Ind2 = dclIRP_CLR_FEE.SUPP_TYP_CD2;
            clearFeeDto.Supp_Typ_Ind3 = dclIRP_CLR_FEE.SUPP_TYP_CD3;
            clearFeeDto.Supp_Typ_Ind4 = dclIRP_CLR_FEE.SUPP_TYP_CD4;
            clearFeeDto.Supp_Typ_Ind5 = dclIRP_CLR_FEE.SUPP_TYP_CD5;
            clearFeeDto.SuppEffDate = StringUtil.ConvertToDateTime(dclIRP_CLR_FEE.SUPP_EFCTV_DT);
            clearFeeDto.FleetType = (dclIRP_CLR_FEE.FLT_TYP_CD);
            clearFeeDto.RegNbrMM = dclIRP_CLR_FEE.REG_NBR_MTHS;
            clearFeeDto.MaxGrossWgt = dclIRP_CLR_FEE.MAX_GRSS_WGT;
            clearFeeDto.UnladenWgt = dclIRP_CLR_FEE.UNLADEN_WGT;
            clearFeeDto.MLGPercent = dclIRP_CLR_FEE.JUR_MLG_PERCENT;
            clearFeeDto.Mileage = dclIRP_CLR_FEE.JUR_MLG;
            clearFeeDto.SRCFullFee = dclIRP_CLR_FEE.SRC_FULL_FEE_AMT;
            clearFeeDto.SrcRegFee = dclIRP_CLR_FEE.SRC_REG_FEE_AMT;
            clearFeeDto.SrcAAVTFee = dclIRP_CLR_FEE.SRC_AAVT_FEE_AM;
            clearFeeDto.SRCFullCreditFee = dclIRP_CLR_FEE.SRC_FULL_CRDT_AMT;
            clearFeeDto.SrcRegCreditFee = dclIRP_CLR_FEE.SRC_REG_CRDT_AMT;
            clearFeeDto.SrcAAVTCreditFee = dclIRP_CLR_FEE.SRC_AAVT_CRDT_AMT;
            clearFeeDto.CALCFullFee = dclIRP_CLR_FEE.CALC_FLL_FEE_AMT;
            clearFeeDto.CALCRegFee = dclIRP_CLR_FEE.CALC_REG_FEE_AMT;
            clearFeeDto.CALCAAVTFee = dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT;
            clearFeeDto.CALCFullCreditFee = dclIRP_CLR_FEE.CALC_FULL_CRDT_AMT;
            clearFeeDto.CALCRegCreditFee = dclIRP_CLR_FEE.CALC_REG_CRDT_AMT;
            clearFeeDto.CALCAAVTCreditFee = dclIRP_CLR_FEE.CALC_AAVT_CRDT_AMT;
            clearFeeDto.DFLT_PCT_USED_IND = dclIRP_CLR_FEE.DFLT_PCT_USED_IND;
            clearFeeDto.OrgSRCFee = dclIRP_CLR_FEE.ORIG_SRC_FEE_AMT;
            clearFeeDto.ErrorInd = dclIRP_CLR_FEE.ERROR_CD;
            clearFeeDto.RunDate = DateTime.Today;
            clearFeeDto.ExchangeRate = dclIRP_CLR_FEE.EXCH_RATE;
            clearFeeDto.LBSKiloInd = dclIRP_CLR_FEE.LBS_KILO_IND;
            clearFeeDto.LastUpdTs = StringUtil.ConvertToDateTime(dclIRP_CLR_FEE.LST_UPDT_TS);
            clearFeeDto.LastUpdUserId = (dclIRP_CLR_FEE.LST_UPDT_USER_ID);
            clearFeeDto.OfficeId = context.OfficeId;
            clearFeeDto.WorkStationId = context.WorkstationId;
            clearFeeDto.PaymentDt = R05_IRP_REG_PAY_DATE;
            return clearFeeDto;
        }
        /// <summary>
        /// Works out the registration part into WS_FINAL_FEE and the AAVT part into WS_AAVT_FEE for
        /// the current vehicle. Buses use a rate multiplied by the weight in hundreds and pro-rated
        /// by months; other vehicles use a rate column chosen by month count and then apportioned.
        /// </summary>
        private void CALCULATE_FEE_31000()
        {
            //CALCULATE-FEE-SKIP-30500 - This section of code is using inactive database, so no code is written           
            WS_REG_FEE = 0.00M;
            // Only vehicle type BS takes the bus branch; every other type, blank included, is
            // rated as TT.
            if (StringUtil.equalsIgnoreCaseOr(WS_VEH_COMMRCL_TYPE, new string[] { "BS" }))
            {
                // TALNOFEN-BUS-31050
                //Use backpay on all Skip/Non-Skip Jurisdiction Section GA-REGISTERED-WEIGHT-FACTOR
                WS_TABLE_JURISDICTION = "GA";
                // The lookup key is fixed apart from the effective year and month and the weight.
                WS_TABLE_FEE_TYPE = "BF";//Table is BUS-FACTOR-RATE
                WS_TABLE_VEHICLE_TYPE = "BS";
                WS_TABLE_AXLES_SEATS = 0;
                WS_TABLE_CARRIER_TYPE = "A";
                WS_TABLE_COMMODITY_CLASS = "A";
                WS_TABLE_YEARS_IN_SERVICE = 0;
                WS_TABLE_FROM_EFF_YR = (short)WS_REG_EFCTV_DATE.Year;
                WS_TABLE_FROM_EFF_MO = (short)WS_REG_EFCTV_DATE.Month;
                // The 20-line weight is used; with an indicator other than P it is multiplied by
                // 2.2 and rounded to a whole number: 10,000 becomes 22,000 and 4,537 becomes
                // 9,981.
                WS_TABLE_VEHICLE_WEIGHT = REG_COMB_GROSS_WGT;
                if (!StringUtil.equalsIgnoreCase(CLRGHSE_LBS_KILOGRAM_IND, "P"))
                {
                    WS_TABLE_VEHICLE_WEIGHT = (int)decimal.Round(WS_TABLE_VEHICLE_WEIGHT * 2.2M, 0);
                }
                GET_FEE_RATE_77000();
                // Without a rate row the registration part is zero.
                if (SW_FEE_RECORD)
                {
                    TALNOFEN_BUS_31050();
                }
                else
                {
                    WS_FINAL_FEE = 0.00M;
                }
            }
            else
            {
                //WHEN OTHER, sql id - 4011957
                WS_TABLE_JURISDICTION = "GA";
                WS_TABLE_FEE_TYPE = "CF";
                WS_TABLE_VEHICLE_TYPE = "TT";
                WS_TABLE_AXLES_SEATS = 0;
                // Carrier type H or P follows the switch set by RECORD_TYPE_15_20505.
                if (MTC_OPER_TYPE_FOR_HIRE)
                    WS_TABLE_CARRIER_TYPE = "H";
                else
                    WS_TABLE_CARRIER_TYPE = "P";
                WS_TABLE_COMMODITY_CLASS = "A";
                WS_TABLE_YEARS_IN_SERVICE = 0;
                WS_TABLE_FROM_EFF_YR = (short)WS_REG_EFCTV_DATE.Year;
                WS_TABLE_FROM_EFF_MO = (short)WS_REG_EFCTV_DATE.Month;
                WS_TABLE_VEHICLE_WEIGHT = REG_COMB_GROSS_WGT;

                if (!StringUtil.equalsIgnoreCase(CLRGHSE_LBS_KILOGRAM_IND, "P"))
                {
                    WS_TABLE_VEHICLE_WEIGHT = (int)decimal.Round(WS_TABLE_VEHICLE_WEIGHT * 2.2M, 0);
                }
                GET_FEE_RATE_77000();
                if (SW_FEE_RECORD)
                {
                    // The selected rate is kept as the full fee and apportioned: a rate of
                    // 1,200.00 at 0.456789 gives 548.1468, rounded to 548.15.
                    WS_FULL_FEE = WS_FINAL_FEE_HOLD = WS_TABLE_FEE;
                    WS_FINAL_FEE = decimal.Round(WS_FINAL_FEE_HOLD * WS_IRP_FLEET_APPORT_PCT, 2);
                }
                else
                {
                    WS_FINAL_FEE = 0.00M;
                }
            }
            // The AAVT part is calculated only for effective dates after a fixed cutoff; otherwise
            // it and WS_REGIST_FEE are zeroed. A blank effective date is MinValue and so never
            // gets AAVT.
            if (WS_REG_EFCTV_DATE > StringUtil.ConvertToDateTime("12/31/2013"))
            {
                WS_AAVT_COUNT++;
                ALT_AD_VALOREM_FEE_31060();
                LINE_COUNT2++;
            }
            else
            {
                WS_AAVT_FEE = 0.00M;
                WS_REGIST_FEE = 0.00M;
            }
            // RETURN 30000-BUILD-FEE-RECORD.
        }
        private void DETERMINE_EXCHANGE_RATE_32000()
        {
            //CALCULATE-FEE-SKIP-30500 - This section of code is using inactive database, so no code is written

            dclIRP_EXCHANGE_RATE.COUNTRY_CD = "AA";
            WS_EXCH_DT = WS_EXCH_DT.AddMonths(-(WS_2_MONTHS));
            DateTime EXCH_DT = StringUtil.ConvertToDateTime(WS_EXCH_DT);
            if (StringUtil.equalsIgnoreCaseOr(WS_EXCH_DT.ToString(Constants.DateFormat).Substring(6, 2), new string[] { "01", "03", "05", "07", "08", "10", "12" }))
            {
                WS_EXCH_DT = new DateTime(EXCH_DT.Year, EXCH_DT.Month, 31);

            }
            else if (StringUtil.equalsIgnoreCaseOr(WS_EXCH_DT.ToString(Constants.DateFormat).Substring(6, 2), new string[] { "04", "06", "09", "11" }))
            {
                WS_EXCH_DT = new DateTime(EXCH_DT.Year, EXCH_DT.Month, 30);

            }
            else if (StringUtil.equalsIgnoreCaseOr(WS_EXCH_DT.ToString(Constants.DateFormat).Substring(6, 2), new string[] { "02" }))
            {
                WS_EXCH_DT = new DateTime(EXCH_DT.Year, EXCH_DT.Month, 28);
            }
            dclIRP_EXCHANGE_RATE.EXCH_EFCTV_DT = WS_EXCH_DT;
            WS_EXCHANGE_RATE = 0.00M;
            WS_EXCHANGE_RATE = dclIRP_CLR_FEE.EXCH_RATE;
            // DETERMINE-EXCHANGE-RATE-SKIP-34000 - This section of code is using inactive database, so no code is written
            // DETERMINE-EXCHANGE-RATE-32010 - This section of code is using inactive database, so no code is written
            // DETERMINE-EXCHANGE-RATE-32030 - This section of code is using inactive database, so no code is written
        }
        private void NBR_MTHS_MISMATCH_20521()
        {
            dclIRP_CLR_FEE.UNLADEN_WGT = WS_VEH_UNLADEN_WGT;
            dclIRP_CLR_FEE.MAX_GRSS_WGT = REG_COMB_GROSS_WGT;
            dclIRP_CLR_FEE.ORIG_SRC_FEE_AMT = REG_FEE_1_AMT;
            dclIRP_CLR_FEE.SRC_REG_FEE_AMT = REG_FEE_1_AMT;
            dclIRP_CLR_FEE.SRC_AAVT_FEE_AM = 0.00M;
            dclIRP_CLR_FEE.ERROR_CD = string.Empty;
            if (MTC_OPER_TYPE_FOR_HIRE || MTC_OPER_TYPE_FOR_PRIVATE)
            {
                //Calculation to verify answer combination,single if loop for both HIRE and PRIVATE
                CALCULATE_FEE_31000();
                WS_FINAL_FEE_HLD = WS_FINAL_FEE;
                dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE;
                WS_AAVT_FEE_HLD = WS_AAVT_FEE;
                dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                WS_OVERALL_FEE_HLD = WS_OVERALL_FEE;
                dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                if (WS_OVERALL_FEE == REG_FEE_1_AMT)
                {
                    //Exit point,move below section,NBR-MTHS-MISMTCH-006
                }
                else
                {
                    WS_IRP_REG_NUMBER_OF_MTHS_HLD = WS_IRP_REG_NUMBER_OF_MTHS;
                    WS_IRP_REG_NUMBER_OF_MTHS = WS_CHK_NUMBER_OF_MTHS;
                    CALCULATE_FEE_31000();
                    dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE;
                    dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                    WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                    dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                    dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE_HLD;
                    dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE_HLD;
                    dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE_HLD;
                }
                WS_IRP_REG_NUMBER_OF_MTHS = WS_IRP_REG_NUMBER_OF_MTHS_HLD;
            }
            else// 'OR CHECK' section
            {
                FOR_HIRE_OR_PRIVATE_33000();
                if (MTC_OPER_TYPE_FOR_PRIVATE || MTC_OPER_TYPE_FOR_HIRE)
                {
                    dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE;
                    dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                    WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                    dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                    if (REG_FEE_1_AMT == WS_OVERALL_FEE)
                    {
                        //Exit point, Do nothing
                    }
                    else
                    {
                        WS_IRP_REG_NUMBER_OF_MTHS_HLD = WS_IRP_REG_NUMBER_OF_MTHS;
                        WS_IRP_REG_NUMBER_OF_MTHS = WS_CHK_NUMBER_OF_MTHS;
                        CALCULATE_FEE_31000();
                        dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_FINAL_FEE;
                        dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                        WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                        dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                        MTC_OPER_TYPE_FOR_PRIVATE = false;
                        MTC_OPER_TYPE_FOR_HIRE = false;
                        WS_IRP_REG_NUMBER_OF_MTHS = WS_IRP_REG_NUMBER_OF_MTHS_HLD;
                    }
                }
                else
                {
                    if (WS_REG_EFCTV_DATE > StringUtil.ConvertToDateTime("12/31/2013"))
                    {
                        dclIRP_CLR_FEE.DFLT_PCT_USED_IND = "Y";
                        WS_AAVT_FEE = decimal.Round(REG_FEE_1_AMT * .3412M, 2);
                        WS_REG_FEE = decimal.Round(REG_FEE_1_AMT * .6588M, 2);
                        WS_OVERALL_FEE = decimal.Round(WS_REG_FEE + WS_AAVT_FEE, 2);
                        dclIRP_CLR_FEE.CALC_FLL_FEE_AMT = WS_OVERALL_FEE;
                        dclIRP_CLR_FEE.CALC_REG_FEE_AMT = WS_REG_FEE;
                        dclIRP_CLR_FEE.CALC_AAVT_FEE_AMT = WS_AAVT_FEE;
                    }
                    //  WHEN OTHER then no code is written, sql ID 4011965               
                }
            }
            // sql #40119664
            UPDATE_CLR_FEE_75000();
        }
        /// <summary>
        /// Looks up one rate row for the WS_TABLE_* key and picks the rate column from the
        /// registration months; callers read WS_TABLE_FEE only when SW_FEE_RECORD comes back true.
        /// </summary>
        private void GET_FEE_RATE_77000()
        {
            dclIRP_FEE_RATE.JUR_CD = WS_TABLE_JURISDICTION;
            dclIRP_FEE_RATE.IRP_FEE_TYP = WS_TABLE_FEE_TYPE;
            dclIRP_FEE_RATE.VEH_TYP_CD = WS_TABLE_VEHICLE_TYPE;
            dclIRP_FEE_RATE.NBR_AXLES_SEATS = WS_TABLE_AXLES_SEATS;
            dclIRP_FEE_RATE.FLT_TYP_CD = WS_TABLE_CARRIER_TYPE;
            dclIRP_FEE_RATE.CMMDTY_CLSS_CD = WS_TABLE_COMMODITY_CLASS;
            dclIRP_FEE_RATE.YRS_IN_SRVC = WS_TABLE_YEARS_IN_SERVICE;
            // The period key is the year followed by the two-digit month: year YYYY with month 3
            // gives YYYY03.
            dclIRP_FEE_RATE.FEE_EFCTV_CCYYMM = (WS_TABLE_FROM_EFF_YR).ToString() + (WS_TABLE_FROM_EFF_MO).ToString("00");
            dclIRP_FEE_RATE.VEH_WGT = WS_TABLE_VEHICLE_WEIGHT;
            // The test uses the working count, but the excess over 12 is taken from the raw file
            // count WS_REG_NUMBER_OF_MTHS.
            if (WS_IRP_REG_NUMBER_OF_MTHS > 12)
            {
                WS_REG_NUMBER_OF_MTHS_OVER = WS_REG_NUMBER_OF_MTHS - 12;
            }
            else
            {
                WS_REG_NUMBER_OF_MTHS_OVER = 0;
            }
            // Axles and years go to the service as short and the weight as int; a null result
            // means no rate row.
            StagRateDto stagRateDto = _iStagRateQueryService.getViewdetails(dclIRP_FEE_RATE.JUR_CD, dclIRP_FEE_RATE.IRP_FEE_TYP, dclIRP_FEE_RATE.VEH_TYP_CD,
                (short)dclIRP_FEE_RATE.NBR_AXLES_SEATS, dclIRP_FEE_RATE.FLT_TYP_CD, dclIRP_FEE_RATE.CMMDTY_CLSS_CD,
                (short)dclIRP_FEE_RATE.YRS_IN_SRVC, dclIRP_FEE_RATE.FEE_EFCTV_CCYYMM, (int)dclIRP_FEE_RATE.VEH_WGT);
            // SQL #4011993
            // SQL #4011994
            if (stagRateDto != null)
            {
                SW_FEE_RECORD = true;
                // Columns run opposite to the count: n months selects FeeRate(13-n)M, so 1 month
                // uses FeeRate12M, 9 months FeeRate4M and 12 or more FeeRate1M; a count of 0 or
                // less gives 0.
                if (WS_IRP_REG_NUMBER_OF_MTHS ==1)
                {
                    WS_TABLE_FEE = stagRateDto.FeeRate12M;
                }
                else  if (WS_IRP_REG_NUMBER_OF_MTHS == 2)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate11M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 3)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate10M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 4)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate9M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 5)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate8M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 6)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate7M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 7)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate6M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 8)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate5M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 9)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate4M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 10)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate3M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 11)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate2M;
                }
                else if (WS_IRP_REG_NUMBER_OF_MTHS == 12 || WS_IRP_REG_NUMBER_OF_MTHS >12)
                {
                     WS_TABLE_FEE = stagRateDto.FeeRate1M;
                }
                else
                {
                    WS_TABLE_FEE = 0;
                }

                // When the excess is positive it picks the column again by the same rule and
                // replaces the first choice: with both counts at 15 the excess is 3 and FeeRate10M
                // is used.
                if (WS_REG_NUMBER_OF_MTHS_OVER > 0)
                {

                    if (WS_REG_NUMBER_OF_MTHS_OVER == 1)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate12M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 2)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate11M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 3)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate10M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 4)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate9M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 5)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate8M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 6)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate7M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 7)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate6M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 8)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate5M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 9)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate4M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 10)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate3M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 11)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate2M;
                    }
                    else if (WS_REG_NUMBER_OF_MTHS_OVER == 12 || WS_IRP_REG_NUMBER_OF_MTHS > 12)
                    {
                        WS_TABLE_FEE = stagRateDto.FeeRate1M;
                    }
                    else
                    {
                        WS_TABLE_FEE = 0;
                    }
                }
            }
            else
            {
                // WS_TABLE_FEE is left as it was.
                SW_FEE_RECORD = false;
            }
            //return back to 23101-TALNOFEN-BUS.
        }
        /// <summary>
        /// Bus fee: rate times the weight in hundreds rounded up, capped at 875, apportioned, then
        /// pro-rated over 12 months.
        /// </summary>
        private void TALNOFEN_BUS_31050()
        {
            WS_REG_FEE = WS_TABLE_FEE;
            // Any remainder adds one: 22,050 gives 220 with remainder 50, so the factor is 221.
            WS_WEIGHT_FACTOR = (WS_TABLE_VEHICLE_WEIGHT) / 100;
            WS_WGT_FRACTION = (WS_TABLE_VEHICLE_WEIGHT % 100);
            if (WS_WGT_FRACTION > 0) WS_WEIGHT_FACTOR++;
            // A rate of 4.00 with factor 221 gives 884.00, which the cap cuts to 875.
            WS_REG_FEE = decimal.Round(WS_REG_FEE * WS_WEIGHT_FACTOR, 2);
            if (WS_REG_FEE > 875)
            {
                WS_REG_FEE = 875;
            }
            WS_FULL_FEE = WS_REG_FEE;
            // Then apportioned and pro-rated: 875 at 0.5 is 437.5, and 437.5 / 12 * 9 months
            // rounds to 328.12.
            WS_FINAL_FEE_HOLD = WS_REG_FEE * WS_IRP_FLEET_APPORT_PCT;
            WS_FINAL_FEE = decimal.Round((WS_FINAL_FEE_HOLD / 12) * WS_IRP_REG_NUMBER_OF_MTHS, 2);
            //EXIT.
            //return back to 31000-CALCULATE-FEE
        }
        /// <summary>
        /// Looks up the ad valorem rate using the gross weight as parsed, without the kilogram
        /// conversion, and apportions it by the fleet percentage. Without a rate row WS_AAVT_FEE
        /// is zero.
        /// </summary>
        private void ALT_AD_VALOREM_FEE_31060()
        {
            // The registration part is saved in WS_REGIST_FEE before the lookup fields are
            // overwritten for the AAVT rate.
            WS_REGIST_FEE = WS_FINAL_FEE;
            WS_TABLE_JURISDICTION = "GA";
            // Fixed AF/AA key with the vehicle's effective year and month; the month count still
            // picks the rate column inside GET_FEE_RATE_77000.
            WS_TABLE_FEE_TYPE = "AF";
            WS_TABLE_VEHICLE_TYPE = "AA";
            WS_TABLE_AXLES_SEATS = 0;
            WS_TABLE_CARRIER_TYPE = "A";
            WS_TABLE_COMMODITY_CLASS = "A";
            WS_TABLE_YEARS_IN_SERVICE = 0;
            WS_TABLE_FROM_EFF_YR = (short)WS_REG_EFCTV_DATE.Year;
            WS_TABLE_FROM_EFF_MO = (short)WS_REG_EFCTV_DATE.Month;
            WS_TABLE_VEHICLE_WEIGHT = REG_COMB_GROSS_WGT;
            GET_FEE_RATE_77000();
            if (SW_FEE_RECORD)
            {
                // A rate of 300.00 at 0.456789 gives 137.0367, stored as 137.04.
                WS_AAVT_FEE_HOLD = WS_TABLE_FEE * WS_IRP_FLEET_APPORT_PCT;
                WS_AAVT_FEE = decimal.Round(WS_AAVT_FEE_HOLD * 1, 2);
            }
            else
            {
                WS_AAVT_FEE = 0.00M;
            }
            //EXIT.
            //return back to 31000-CALCULATE-FEE
        }
        private void FOR_HIRE_OR_PRIVATE_33000()
        {
            MTC_OPER_TYPE_FOR_HIRE = true;
            CALCULATE_FEE_31000();
            WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
            if (WS_OVERALL_FEE == REG_FEE_1_AMT || WS_OVERALL_FEE == REG_FEE_1_AMT + .01M || WS_OVERALL_FEE == REG_FEE_1_AMT - .01M || WS_FINAL_FEE == REG_FEE_1_AMT || WS_FINAL_FEE == REG_FEE_1_AMT + .01M || WS_FINAL_FEE == REG_FEE_1_AMT - .01M)
            {
                // NBR-MTHS-MISMTCH-006 
            }
            else
            {
                MTC_OPER_TYPE_FOR_HIRE = false;
                MTC_OPER_TYPE_FOR_PRIVATE = true;
                CALCULATE_FEE_31000();
                WS_OVERALL_FEE = WS_FINAL_FEE + WS_AAVT_FEE;
                if (WS_OVERALL_FEE == REG_FEE_1_AMT || WS_OVERALL_FEE == REG_FEE_1_AMT + .01M || WS_OVERALL_FEE == REG_FEE_1_AMT - .01M || WS_FINAL_FEE == REG_FEE_1_AMT || WS_FINAL_FEE == REG_FEE_1_AMT + .01M || WS_FINAL_FEE == REG_FEE_1_AMT - .01M)
                {
                    // NBR-MTHS-MISMTCH-009
                }
                else
                {
                    MTC_OPER_TYPE_FOR_PRIVATE = false;
                    MTC_OPER_TYPE_FOR_HIRE = false;
                }
            }
            //Return Back to 23121-NONEXCEPTION-NON-SKIP-PA

        }
        #endregion
        #region COMMON_CODE
        private void setDataIntoVaribaleAccordingTorecordType(String singleRow)
        {
            // Parses one fixed-width line: the first 75 columns are common to every record type
            // and always refresh the R05_ fields and RECORD_TYP, while the remaining columns are
            // read only for the type found. Substring throws when the line ends before the last
            // column read, so an 05 line needs at least 556 characters.
            R05_IRP_REGISTRATION_YEAR = singleRow.Substring(0, 4).Trim();
            R05_IRP_ACCT_BASE_JURIS = singleRow.Substring(4, 2).Trim();
            R05_IRP_ACCT_NUM = StringUtil.ConvertToInt(singleRow.Substring(6, 7).Trim());
            R05_IRP_FLEET_NUM = StringUtil.ConvertToShort(singleRow.Substring(13, 4).Trim());
            R05_IRP_ACCT_SUP_NUM = StringUtil.ConvertToShort(singleRow.Substring(17, 4).Trim());
            // Dates are eight characters in year, month, day order; see convertIntoStringDate.
            R05_IRP_REG_PAY_DATE = convertIntoStringDate(singleRow.Substring(21, 8).Trim());
            R05_IRP_VEHICLE_VIN = singleRow.Substring(29, 30).Trim();
            R05_IRP_FLEET_FOREIGN_JUR = singleRow.Substring(59, 2).Trim();
            R05_IRP_FEE_TYPE = singleRow.Substring(61, 3).Trim();
            // The trimmed type chooses the branch below and is what the dispatcher switches on.
            RECORD_TYP = singleRow.Substring(73, 2).Trim();
            switch (RECORD_TYP)
            {
                case "05":
                    MTC_LEGAL_NAME = singleRow.Substring(75, 70).Trim();
                    CH_TRNSMTD_FROM_DATE = convertIntoStringDate(singleRow.Substring(145, 8).Trim());
                    CH_TRNSMTD_TO_DATE = convertIntoStringDate(singleRow.Substring(153, 8).Trim());
                    MTC_OPER_TYPE = singleRow.Substring(161, 2).Trim();
                    MTC_USDOT_NUMBER = StringUtil.ConvertToInt(singleRow.Substring(163, 7).Trim());
                    MTC_EIN = singleRow.Substring(170, 9).Trim();
                    MTC_DBA_NAME = singleRow.Substring(179, 70).Trim();
                    IRP_ACCT_LOCATE_ADDR_1 = singleRow.Substring(249, 35).Trim();
                    IRP_ACCT_LOCATE_ADDR_2 = singleRow.Substring(284, 35).Trim();
                    IRP_ACCT_LOCATE_CITY = singleRow.Substring(319, 20).Trim();
                    IRP_ACCT_LOCATE_STATE = singleRow.Substring(339, 2).Trim();
                    IRP_ACCT_LOCATE_ZIP = singleRow.Substring(341, 11).Trim();
                    IRP_ACCT_COUNTY = singleRow.Substring(352, 35).Trim();
                    IRP_ACCT_CONTACT_PHONE = StringUtil.ConvertToInt(singleRow.Substring(387, 14).Trim());
                    IRP_ACCT_MAIL_ADDR_1 = singleRow.Substring(401, 35).Trim();
                    IRP_ACCT_MAIL_ADDR_2 = singleRow.Substring(436, 35).Trim();
                    IRP_ACCT_MAIL_CITY = singleRow.Substring(471, 20).Trim();
                    IRP_ACCT_MAIL_STATE = singleRow.Substring(491, 2).Trim();
                    IRP_ACCT_MAIL_ZIP = singleRow.Substring(493, 11).Trim();
                    IRP_FLEET_MILES_KM_IND = singleRow.Substring(504, 1).Trim();
                    FIN_FEE_CURRENCY_TYPE = singleRow.Substring(505, 3).Trim();
                    // Signed numeric fields pass through ConvertNumericEbcdic before parsing; its
                    // second argument is 6 for the exchange rate and fleet percent and 2 for money
                    // amounts.
                    FIN_EXCHANGE_RATE = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(508, 9), 6).Trim());
                    FIN_EXCHANGE_RATE_DATE = convertIntoStringDate(singleRow.Substring(517, 8).Trim());
                    FIN_CHK_FUND_TRANS_NBR = singleRow.Substring(525, 10).Trim();
                    IRP_ACCT_SUP_TYPE = singleRow.Substring(535, 2).Trim();
                    IRP_ACCT_SUP_TYPE_2 = singleRow.Substring(537, 2).Trim();
                    IRP_ACCT_SUP_TYPE_3 = singleRow.Substring(539, 2).Trim();
                    IRP_ACCT_SUP_TYPE_4 = singleRow.Substring(541, 2).Trim();
                    IRP_ACCT_SUP_TYPE_5 = singleRow.Substring(543, 2).Trim();
                    REG_FEE_AMT_PD = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(545, 11).Trim(), 2));
                    // A new 05 line opens a new scope for the once-only OR, RE and weight-group
                    // exceptions.
                    MM05_CHECK_IN_MM15_FOR_OR_IS_DONE = false;
                    MM05_CHECK_IN_MM15_FOR_RE_IS_DONE = false;
                    MM05_CHECK_IN_MM15_WEIGHT_GRP_IN_SUP = false;
                    WEIGHT_GRP_IN_SUP = new List<int>();

                    break;
                case "10":
                    REC_TYP_10 = singleRow.Substring(73, 2).Trim();
                    IRP_FLEET_MILES_TRAVEL = StringUtil.ConvertToInt(singleRow.Substring(75, 9).Trim());
                    IRP_FLEET_MILES_IND = singleRow.Substring(84, 1).Trim();
                    IRP_FLEET_MILES_EST_IND = singleRow.Substring(85, 1).Trim();
                    // The fleet percent becomes the apportionment fraction applied to every fee,
                    // such as 0.456789.
                    IRP_FLEET_APPORT_PCT = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(86, 7).Trim(), 6));
                    IRP_AUTHORITY_INS = StringUtil.ConvertToInt(singleRow.Substring(92, 4).Trim());
                    IRP_MTC_AUTH_NUM_CAN = singleRow.Substring(96, 10).Trim();
                    FIN_CREDIT_FEE_AMT = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(106, 9).Trim(), 2));
                    break;
                case "15":
                    // The 15 line holds the expiry date at column 75, the effective date at 83 and
                    // the two-digit month count at 91.
                    REG_EXPIRE_DATE = convertIntoStringDate(singleRow.Substring(75, 8).Trim());
                    REG_EFFECTIVE_DATE = convertIntoStringDate(singleRow.Substring(83, 8).Trim());
                    IRP_REG_NUMBER_OF_MTHS = StringUtil.ConvertToInt(singleRow.Substring(91, 2).Trim());
                    VEH_COMMRCL_MODEL_YR = singleRow.Substring(93, 4).Trim();
                    VEH_COMMRCL_MAKE = singleRow.Substring(97, 5).Trim();
                    VEH_COMMRCL_MODEL_NO = singleRow.Substring(102, 6).Trim();
                    VEH_UNLADEN_WGT = StringUtil.ConvertToInt(singleRow.Substring(108, 9).Trim());
                    VEH_FACTORY_PURCH_PRICE = StringUtil.ConvertToInt(singleRow.Substring(117, 7).Trim());
                    VEH_DATE_PURCHASED = convertIntoStringDate(singleRow.Substring(124, 8).Trim());
                    VEH_COMMRCL_PURCH_PRICE = StringUtil.ConvertToInt(singleRow.Substring(132, 7).Trim());
                    VEH_COMMRCL_TYPE = singleRow.Substring(139, 2).Trim();
                    VEH_NUM_AXLES = singleRow.Substring(141, 2).Trim();
                    VEH_EQUIP_NUM_CAR = singleRow.Substring(143, 10).Trim();
                    VEH_COMMRCL_FUEL_TYPE = singleRow.Substring(153, 1).Trim();
                    VEH_NEW_USED_INDC = singleRow.Substring(154, 1).Trim();
                    IRP_REG_MMYY_VEH_FIRST_REG = singleRow.Substring(155, 6).Trim();
                    VEH_BUS_NUM_PASS = StringUtil.ConvertToInt(singleRow.Substring(161, 3).Trim());
                    VEH_BUS_NUM_SEATS = StringUtil.ConvertToInt(singleRow.Substring(164, 3).Trim());
                    VEH_COMMRCL_HORSEPOWER = singleRow.Substring(167, 4).Trim();
                    OWNER_NAME = singleRow.Substring(171, 35).Trim();
                    OWNER_NAME_COMMRCL = singleRow.Substring(206, 35).Trim();
                    TITLE_NUMBER_COMMRCL = singleRow.Substring(241, 17).Trim();
                    REG_PLATE_NUM = singleRow.Substring(258, 10).Trim();
                    REG_CAB_CARD_NUM = singleRow.Substring(268, 10).Trim();
                    REG_DECIMAL_SERIAL_NUM = singleRow.Substring(278, 10).Trim();
                    LEASED_IND = singleRow.Substring(288, 1).Trim();
                    LEASED_DATE = convertIntoStringDate(singleRow.Substring(289, 8).Trim());
                    VEH_STATUS_MCO = singleRow.Substring(297, 2).Trim();
                    CLRGHSE_LBS_KILOGRAMS_IND = singleRow.Substring(299, 1).Trim();
                    IRP_REG_CO_LOW_MILEAGE = singleRow.Substring(300, 1).Trim();
                    IRP_REG_WY_INTRASTATE_IND = singleRow.Substring(301, 1).Trim();
                    IRP_FLEET_CO_CODE = singleRow.Substring(302, 1).Trim();
                    break;
                case "20":
                    REG_GVW = StringUtil.ConvertToInt(singleRow.Substring(75, 9).Trim());
                    // Combined gross weight, columns 84-92, is the weight used for rate lookups
                    // and weight groups.
                    REG_COMB_GROSS_WGT = StringUtil.ConvertToInt(singleRow.Substring(84, 9).Trim());
                    // The vehicle fee reported by the file, with two decimal places.
                    REG_FEE_1_AMT = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(93, 8).Trim(), 2));
                    CLRGHSE_LBS_KILOGRAM_IND = singleRow.Substring(101, 1).Trim();
                    break;
                case "25":
                    JUR_FEE_AMT = StringUtil.ConvertToDecimal(ebcdic2Ascii.ConvertNumericEbcdic(singleRow.Substring(75, 6).Trim(), 2));
                    break;
                case "30":
                    ADJ_MEMO_SEQ_NUM = StringUtil.ConvertToInt(singleRow.Substring(75, 3).Trim());
                    ADJ_MEMO_TEXT = singleRow.Substring(78, 60).Trim();
                    break;
            }
        }
        private DateTime convertIntoStringDate(String date)
        {
            // Rearranges an eight-character year-month-day string into month/day/year text for
            // StringUtil.ConvertToDateTime. Anything shorter, a blank field included, gives
            // DateTime.MinValue, which the rest of the class treats as no date.
            DateTime transformedDate = DateTime.MinValue;
            if (date.Length >= 8)
            {
                transformedDate = StringUtil.ConvertToDateTime(date.Substring(4, 2) + "/" + date.Substring(6, 2) + "/" + date.Substring(0, 4));
            }
            return transformedDate;
        }
        #endregion
        #region EXCEPTION_REPORT_40000
        private void EXCEPTION_REPORT_40000(String ErrorType)
        {
            // Records one exception from the current working fields, stores it unless SW_ERRORS is
            // 02, and for codes 02 and 01 skips the rest of the supplement. The ErrorType
            // argument, not SW_ERRORS, is stored as the error type.
            WS_ERROR_COUNT++;
            Exception_40000_Dto exception40000 = new Exception_40000_Dto();
            // Account, fleet and supplement come from the current line; the expiry year is the
            // registration year from columns 0-3 and the month is the latest vehicle's expiry
            // month.
            exception40000.DT_ACCT_NUM = R05_IRP_ACCT_NUM;
            exception40000.DT_FLEET_NUM = R05_IRP_FLEET_NUM;
            exception40000.DT_ACCT_SUP_NUM = R05_IRP_ACCT_SUP_NUM;
            exception40000.DT_EXP_CCYY = StringUtil.ConvertToShort(R05_IRP_REGISTRATION_YEAR);
            exception40000.DT_EXP_MM = (short)WS_REG_EXPIRE_DATE.Month;
            exception40000.DT_MTC_OPER_TYPE = WS_MTC_OPER_TYPE;
            exception40000.DT_FLEET_APPORT_PCT = WS_IRP_FLEET_APPORT_PCT;
            exception40000.DT_REG_NUMBER_OF_MTHS = WS_IRP_REG_NUMBER_OF_MTHS;
            exception40000.DT_VEHICLE_VIN = WS_VEHICLE_VIN;
            // LIN_NO is the zero-based index in contents with the header at 0, so the tenth line
            // of the file is stored as 9.
            exception40000.LIN_NO = rowNo;
            exception40000.DT_ERROR_TYPE = ErrorType;
            exception40000.RECORD_TYPE = RECORD_TYP;
            exception40000.DT_SUPTYPE = WS_IRP_ACCT_SUP_TYPE1;
            exception40000.DT_JUR = WS_IRP_ACCT_BASE_JURIS;
            exception40000.DT_PAY_DATE = R05_IRP_REG_PAY_DATE;
            exception40000.DT_RUN_DATE = DateTime.Today;
            exception40000.DT_CRS_ACCT_NUM = CRS_IRP_ACCT_NUM;
            // Only 01, 02, 03 and 05 get a message and bump their own counter. 09 and 10 concern a
            // whole supplement, so month and VIN are cleared; 13 and 14 clear the VIN.
            switch (ErrorType)
            {
                case "01":
                    WS_BASE_JURIS_ERROR_COUNT++;
                    exception40000.DT_ERROR = AppResources.lblBaseJurisError + WS_BASE_JURIS;
                    break;
                case "00":
                    break;
                case "02":
                    WS_GA_JURIS_COUNT++;
                    exception40000.DT_ERROR = AppResources.lblBaseJurisError + UtilSettings.BaseJuris;
                    break;
                case "03":
                    WS_DUP_VIN_COUNT++;
                    exception40000.DT_ERROR = AppResources.lblDuplicateVIN  + WS_VEHICLE_VIN;
                    break;
                case "10":
                case "09":
                    exception40000.DT_EXP_MM = 0;
                    exception40000.DT_VEHICLE_VIN = String.Empty;
                    break;
                case "14":
                case "13":
                    exception40000.DT_VEHICLE_VIN = String.Empty;
                    break;
                case "05":
                    WS_UNKNOWN_RCD_TYP_COUNT++;
                    exception40000.DT_ERROR = AppResources.lblUnknwnRcrdType + RECORD_TYP;
                    break;
                default:
                    // Every other code, such as 04 or 06, is stored with an empty message.
                    exception40000.DT_ERROR = string.Empty;
                    break;
            }
            //Insert code into  MCS-IR-CLR-ERRORS table
            if (!StringUtil.equalsIgnoreCase(SW_ERRORS, "02"))
            {
                // The store decision above reads SW_ERRORS, not the argument; the caller sets both
                // to 02 for a base-jurisdiction line, so those are counted but never stored or
                // returned.
                get_Exception_40000_Dtos.Add(exception40000);
                LINE_COUNT++;
                McsIrClrErrorsDto mcsIrClrErrorsDto = convertToMcsIrClrErrorsDto(exception40000);
                // Each stored exception is inserted at once, one insert per call.
                _mcsIrClrErrorsDao.insertMcsIrClrErrorsDto(mcsIrClrErrorsDto);
            }
            WS_ERROR_COUNT++;
            if (StringUtil.equalsIgnoreCaseOr(SW_ERRORS, new string[] { "02", "01" }))
            {
                SKIP_SUPPLEMENT = true;
                SW_NEW_SUPPLEMENT = false;
                while (!SW_NEW_SUPPLEMENT)
                {
                    rowNo++;
                    if (rowNo < totalCount)
                    {
                        singleRow = contents[rowNo];
                        READ_CLEARINGHOUSE_85000(singleRow);
                        // The key check on the new line has already reset the supplement fields,
                        // so when the main loop reads that line again it sees no key change.
                        if (SW_NEW_SUPPLEMENT)
                            rowNo--;
                    }
                    else
                    {
                        // At end of file rowNo steps back to the last index, so the loop increment
                        // leaves it equal to totalCount and the upload ends normally.
                        rowNo--;
                        break;
                    }
                }
            }
            // Reset so the rest of the current handler and the next line start with no pending
            // code.
            SW_ERRORS = "00";
            //RETURN FROM 40000-EXCEPTION-REPORT. RETURNED BACK TO 00010-PRIME-ROUTINE SECTION.
        }
        private McsIrClrErrorsDto convertToMcsIrClrErrorsDto(Exception_40000_Dto exception40000)
        {
            // Maps the exception to a new error row marked as not corrected; creator and updater
            // are the session user, with the same fallbacks as fee rows.
            McsIrClrErrorsDto mcsIrClrErrorsDto = new McsIrClrErrorsDto();
            mcsIrClrErrorsDto.CrsAccountNbr = exception40000.DT_CRS_ACCT_NUM;
            mcsIrClrErrorsDto.ChAccountNbr = exception40000.DT_ACCT_NUM;
            mcsIrClrErrorsDto.FlNbr = exception40000.DT_FLEET_NUM;
            mcsIrClrErrorsDto.FlExpCcyy = exception40000.DT_EXP_CCYY;
            mcsIrClrErrorsDto.FlExpMm = exception40000.DT_EXP_MM;
            mcsIrClrErrorsDto.SupNbr = exception40000.DT_ACCT_SUP_NUM;
            mcsIrClrErrorsDto.Jur = exception40000.DT_JUR;
            mcsIrClrErrorsDto.VinId = exception40000.DT_VEHICLE_VIN;
            mcsIrClrErrorsDto.PaymentDt = exception40000.DT_PAY_DATE;
            mcsIrClrErrorsDto.SuppType = exception40000.DT_SUPTYPE;
            mcsIrClrErrorsDto.ErrorInd = exception40000.DT_ERROR_TYPE;
            mcsIrClrErrorsDto.RunDt = exception40000.DT_RUN_DATE;
            mcsIrClrErrorsDto.IsCorrected = "N";
            mcsIrClrErrorsDto.CreateTs = DateTime.Now;
            mcsIrClrErrorsDto.CreateUserid = context == null ? AppResources.lblVGBTRN10 : ((context.UserId == null) ? "VGBTRN10" : context.UserId);
            mcsIrClrErrorsDto.LastUpdTs = DateTime.Now;
            mcsIrClrErrorsDto.LastUpdUserid = context == null ? AppResources.lblVGBTRN10 : ((context.UserId == null) ? "VGBTRN10" : context.UserId);
            mcsIrClrErrorsDto.WorkstationId = context.WorkstationId;
            mcsIrClrErrorsDto.OfficeId = context.OfficeId;
            return mcsIrClrErrorsDto;
        }
        #endregion

        #region  12208-OBTAIN-TOT-FULL-FEE
        #endregion
        #region 200000-PROCESS-SUMMARY-REPORT
        /// <summary>
        /// generateSummaryReport
        /// </summary>                
        /// <param name="batchContext"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="jur"></param>
        /// <param name="logger"></param>
        /// <param name="batchResponse"></param>
        /// <returns></returns>
        public BatchResponse generateSummaryOrDetailReport(SessionContext batchContext, int month, int year, string jur, String reportType, ref BatchResponse batchResponse)
        {
            // Builds one report row per run of fee rows sharing jurisdiction, account key and VIN,
            // in the order the DAO returns them; type S runs the CSV and exception generators,
            // type D the AAVT detail report from the collected rows.
            batchResponse.Info.AppendLine("Entering in ClearingHouseServiceImpl.generateSummaryOrDetailReport()");
            batchResponse.SuccessRecords = 0;
            String voucherNumber = "";
            String reportPath = string.Empty;
            ReportType = reportType;
            context = batchContext;
            // The break logic expects rows of the same jurisdiction, account key and VIN to be
            // adjacent in this list.
            clearFeeDtos = _clearFeeDao.getClearFeeDtosForReport(month, year, jur);
            try
            {
                batchResponse.TotalRecords = clearFeeDtos.Count;
                if (clearFeeDtos != null && clearFeeDtos.Count > 0)
                {
                    // rowNo and totalCount are reused as the cursor over fee rows.
                    rowNo = 0;
                    totalCount = clearFeeDtos.Count;
                    for (; rowNo < clearFeeDtos.Count; rowNo++)
                    {
                        if (rowNo % 1000 == 0) { System.GC.Collect(); }
                        clearFeeDto = clearFeeDtos[rowNo];
                        // A new report row starts on the first fee row and after each jurisdiction
                        // or account break; SET_BREAK_FIELDS_20075 stores its key for the next
                        // comparison.
                        if (CHANGE_ACCOUNT || CHANGE_JURISDICTION || rowNo == 0)//New juris or new Account
                        {
                            aavtSummaryReportDto = new AAVTSummaryReportDto();
                            SET_BREAK_FIELDS_20075();
                            CHANGE_ACCOUNT = CHANGE_JURISDICTION = false;
                        }
                        // Tallies this fee row and checks the next one for a break.
                        PROCESS_DETAIL_RPT_20000();
                    }
                }
                else
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(UtilSettings.ErrorMessages(ErrorMessages.GEN1100).ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                }
                // Reports run only when at least one report row was collected; with no fee rows
                // GEN1100 is reported and SuccessFlag ends false because no path is set.
                if (aavtSummaryReportDtos.Count > 0)
                {
                    var generateReport = _iUnityContainer.Resolve<Util.GenerateReport>();
                    // S does not use the collected rows; D passes them with the period,
                    // jurisdiction and user to the detail report. Any other type produces no path
                    // and therefore a failed response.
                    if (StringUtil.equalsIgnoreCase(reportType, "S"))
                    {
                        reportPath = generateReport.generateCHDataUploadDataInCSV(DateTime.Today, batchContext);
                        reportPath = generateReport.generateCHDataUploadExceptionReport(DateTime.Today, batchContext);
                    }
                    else if (StringUtil.equalsIgnoreCase(reportType, "D"))
                        reportPath = generateReport.generateAAVTDetailReport(aavtSummaryReportDtos, month, year, jur, context.UserId);


                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine("Generated Report path: " + reportPath);
                    batchResponse.Info.AppendLine(string.Empty);
                }
            }
            catch (Exception e)
            {
                // As in the upload, the response is marked and a new exception holding the message
                // text is thrown; the finally block still decides SuccessFlag from whether a path
                // exists.
                batchResponse.SuccessFlag = false;
                batchResponse.Info.AppendLine("Data while error:" + voucherNumber);
                batchResponse.Info.Append("Exception in ClearingHouseServiceImpl.generateSummaryOrDetailReport() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Exception in ClearingHouseServiceImpl.generateSummaryOrDetailReport() : " + e.Message);
            }
            finally
            {
                // Success means a report path came back, and SuccessRecords is then the number of
                // fee rows.
                if (StringUtil.isBlank(reportPath))
                {
                    batchResponse.SuccessFlag = false;
                }
                else
                {
                    batchResponse.SuccessRecords = batchResponse.TotalRecords;
                    batchResponse.SuccessFlag = true;
                }
                batchResponse.Info.Append("Exiting ClearingHouseServiceImpl.generateSummaryOrDetailReport()");
            }
            return batchResponse;
        }
        public McsIrClrCustDto getMcsIrClrCustDto(string base_jur, int ChAccount)
        {
            // Passes straight through to the customer DAO with entry and exit logging; a failure
            // is logged as fatal and rethrown wrapped, the original as inner exception.
            logger.debug("Entering ClearingHouseServiceImpl.getMcsIrClrCustDto()");
            McsIrClrCustDto mcsIrClrCustDto = null;
            try
            {
                mcsIrClrCustDto = _mcsIrClrCustDao.getMcsIrClrCustDto(base_jur, ChAccount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClearingHouseServiceImpl.getMcsIrClrCustDto():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.getMcsIrClrCustDto():" + e.Message, e);
            }
            logger.debug("Exiting ClearingHouseServiceImpl.getMcsIrClrCustDto()");
            return mcsIrClrCustDto;
        }
        public DataSet getCHUploadSearchtDS(int month, int year, string recordStatus, string errCode, string base_jur, int CHAccount, int CRSAccount, int tin, int usdotno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // Paged customer search passed through to the DAO, with totalCount handed on by ref;
            // failures are wrapped the same way.
            logger.debug("Entering ClearingHouseServiceImpl.getCHUploadSearchtDS()");
            DataSet dataSet = null;
            try
            {
                dataSet = _mcsIrClrCustDao.getCHUploadSearchtDS(month, year, recordStatus, errCode, base_jur, CHAccount, CRSAccount, tin, usdotno, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClearingHouseServiceImpl.getCHUploadSearchtDS():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.getCHUploadSearchtDS():" + e.Message, e);
            }
            logger.debug("Exiting ClearingHouseServiceImpl.getCHUploadSearchtDS()");
            return dataSet;
        }
        public List<McsIrClrErrorsDto> getMcsIrClrErrorsDtos(int CRSaccountNo, short fleetNo, short fltExpCCYY, short suppNbr, DateTime payDate)
        {
            // Error rows for one supplement and payment date, fetched through the error DAO;
            // failures are wrapped the same way.
            logger.debug("Entering ClearingHouseServiceImpl.getMcsIrClrErrorsDtos()");
            List<McsIrClrErrorsDto> mcsIrClrErrorsDtos = new List<McsIrClrErrorsDto>();
            try
            {
                mcsIrClrErrorsDtos = _mcsIrClrErrorsDao.getMcsIrClrErrorsDtos(CRSaccountNo, fleetNo, fltExpCCYY, suppNbr, payDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClearingHouseServiceImpl.getMcsIrClrErrorsDtos():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.getMcsIrClrErrorsDtos():" + e.Message, e);
            }
            logger.debug("Exiting ClearingHouseServiceImpl.getMcsIrClrErrorsDtos()");
            return mcsIrClrErrorsDtos;
        }
        public List<ClearFeeDto> getClearFeeDtosBySupNJur(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo, DateTime paymentDate)
        {
            // Fee rows for one supplement and payment date, fetched through the fee DAO; failures
            // are wrapped the same way.
            logger.debug("Entering ClearingHouseServiceImpl.getClearFeeDtosBySupNJur()");
            List<ClearFeeDto> clearFeeDtoList = new List<ClearFeeDto>();
            try
            {
                clearFeeDtoList = _clearFeeDao.getClearFeeDtosBySupNJur(CRSAccountNo, fleetNo, fltExpCCYY, fltExpMM, suppNo, paymentDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClearingHouseServiceImpl.getClearFeeDtosBySupNJur():" + e.Message);
                throw new Exception("Exception in ClearingHouseServiceImpl.getClearFeeDtosBySupNJur():" + e.Message, e);
            }
            logger.debug("Exiting ClearingHouseServiceImpl.getClearFeeDtosBySupNJur()");
            return clearFeeDtoList;
        }
        private void PROCESS_SUMMARY_RPT_15000()
        {
            sw_ERROR_TYPE = String.Empty;
            PROCESS_SUMMARY_RPT_15100();
        }
        private void PROCESS_DETAIL_RPT_20000()
        {
            // Tallies the current fee row, then peeks at the next one to decide whether the report
            // row ends here. rowNo is always moved back after peeking, so the calling loop's
            // increment does the real advance.
            TALLT_AMTS_60000();
            rowNo++;
            if (rowNo < totalCount)
            {
                ClearFeeDto tempClearFeeDto = clearFeeDtos[rowNo];
                // Same jurisdiction and account key: a different VIN closes the report row and
                // opens a new one from the next fee row, while the same VIN keeps filling the
                // current report row.
                if (!CHECK_NEW_JURIS_OR_ACCT_20050(tempClearFeeDto))
                {
                    if (CHANGE_VIN)
                    {
                        // The finished row is appended and a new one starts, carrying the account,
                        // jurisdiction and grand final amounts; its adjusted, calculated and count
                        // fields start at zero.
                        aavtSummaryReportDtos.Add(aavtSummaryReportDto);
                        CHANGE_VIN = false;
                        decimal jurisFinalAavtAmt = aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT;
                        decimal jurisFinalRegAmt = aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT;
                        decimal jurisFinalTotAmt = aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT;
                        decimal grandFinalAavtAmt = aavtSummaryReportDto.WS_GRAND_FINAL_AAVT_AMT;
                        decimal grandFinalRegAmt = aavtSummaryReportDto.WS_GRAND_FINAL_REG_AMT;
                        decimal grandFinalTotAmt = aavtSummaryReportDto.WS_GRAND_FINAL_TOT_AMT;
                        decimal acctFinalAavtAmt = aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT;
                        decimal acctFinalRegAmt = aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT;
                        decimal acctFinalTotAmt = aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT;
                        aavtSummaryReportDto = new AAVTSummaryReportDto();
                        aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT = jurisFinalAavtAmt;
                        aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT = jurisFinalRegAmt;
                        aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT = jurisFinalTotAmt;
                        aavtSummaryReportDto.WS_GRAND_FINAL_AAVT_AMT = grandFinalAavtAmt;
                        aavtSummaryReportDto.WS_GRAND_FINAL_REG_AMT = grandFinalRegAmt;
                        aavtSummaryReportDto.WS_GRAND_FINAL_TOT_AMT = grandFinalTotAmt;
                        aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT = acctFinalAavtAmt;
                        aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT = acctFinalRegAmt;
                        aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT = acctFinalTotAmt;
                        // Break fields are taken from the next fee row here because the loop
                        // starts a new report row only on an account or jurisdiction break.
                        clearFeeDto = tempClearFeeDto;
                        SET_BREAK_FIELDS_20075();
                    }
                    rowNo--;
                }
                else
                {
                    // On an account or jurisdiction break the row is appended now; the flags left
                    // set make the loop start a new report row on its next pass.
                    rowNo--;
                    if (CHANGE_JURISDICTION)
                    {
                        //Generate Jurisdiction wise last record
                      aavtSummaryReportDtos.Add(aavtSummaryReportDto);
                    }
                    else if (CHANGE_ACCOUNT)
                    {
                        //Generate Account wise last record
                       aavtSummaryReportDtos.Add(aavtSummaryReportDto);
                    }
                }
            }
            else
            {
                //Generate Last record
                aavtSummaryReportDtos.Add(aavtSummaryReportDto);
            }
        }
        /// <summary>
        /// Compares the next fee row with the key stored by SET_BREAK_FIELDS_20075: a different
        /// jurisdiction sets CHANGE_JURISDICTION, the same jurisdiction with another account,
        /// fleet, expiry or supplement sets CHANGE_ACCOUNT, and an identical key with another VIN
        /// sets CHANGE_VIN. Jurisdictions compare ignoring case, VINs exactly.
        /// </summary>
        private bool CHECK_NEW_JURIS_OR_ACCT_20050(ClearFeeDto tempClearFeeDto)
        {
            //If New Juris found these are already true, so no impact
            if (!StringUtil.equalsIgnoreCase(tempClearFeeDto.JUR, aavtSummaryReportDto.WS_PREV_SRC_JUR_CD))
            {
                CHANGE_JURISDICTION = true;
            }
            else
            {
                if (StringUtil.equalsIgnoreCase(tempClearFeeDto.JUR, aavtSummaryReportDto.WS_PREV_SRC_JUR_CD) &&
                        tempClearFeeDto.AccountNbr == aavtSummaryReportDto.WS_PREV_ACCT_NBR &&
                        tempClearFeeDto.FleetNbr == aavtSummaryReportDto.WS_PREV_FLT_NBR &&
                        tempClearFeeDto.FleetExpMM == aavtSummaryReportDto.WS_PREV_FLT_EXPRTN_MM &&
                        tempClearFeeDto.FleetExpCCYY == aavtSummaryReportDto.WS_PREV_FLT_EXPRTN_CCYY &&
                        tempClearFeeDto.SuppNbr == aavtSummaryReportDto.WS_PREV_SUPP_NBR)
                {
                    if (tempClearFeeDto.VIN != aavtSummaryReportDto.VIN)
                    {
                        CHANGE_VIN = true;
                    }
                }
                else
                {
                    CHANGE_ACCOUNT = true;
                }
            }

            // True when either break flag is set; a VIN change alone returns false.
            return CHANGE_ACCOUNT ? CHANGE_ACCOUNT : CHANGE_JURISDICTION;
        }
        private void PROCESS_SUMMARY_RPT_15100()
        {
            sw_ERROR_TYPE = String.Empty;
            TALLT_AMTS_60000();
        }
        /// <summary>
        /// Splits the fee collected for one vehicle, SrcRegFee, into a registration part and an
        /// AAVT part, flags rows whose collected amount strays from the calculated fee, and updates
        /// the report row's totals.
        /// </summary>
        private void TALLT_AMTS_60000()
        {
            // A source AAVT amount wins: 500.00 collected with a source AAVT of 120.00 gives
            // 120.00 AAVT and 380.00 registration.
            if (clearFeeDto.SrcAAVTFee > 0)
            {
                aavtSummaryReportDto.WS_FINAL_AAVT_AMT = clearFeeDto.SrcAAVTFee;
                aavtSummaryReportDto.WS_FINAL_REG_AMT = clearFeeDto.SrcRegFee - clearFeeDto.SrcAAVTFee;
            }
            else
            {
                // Rows built with default percentages use 0.6588 and 0.3412, which sum to 1.
                if (StringUtil.equalsIgnoreCase(clearFeeDto.DFLT_PCT_USED_IND, "Y"))
                {
                    aavtSummaryReportDto.WS_REG_PERCENT = 65880M / 100000M;
                    aavtSummaryReportDto.WS_AAVT_PERCENT = 34120M / 100000M;
                }
                else
                {
                    if (clearFeeDto.CALCAAVTFee > 0)
                    {
                        // Otherwise the calculated split sets the shares, rounded to five places:
                        // 600.00 of 800.00 gives 0.75 registration and 0.25 AAVT.
                        aavtSummaryReportDto.WS_REG_PERCENT = decimal.Round((clearFeeDto.CALCRegFee / clearFeeDto.CALCFullFee), 5);
                        aavtSummaryReportDto.WS_AAVT_PERCENT = 1 - aavtSummaryReportDto.WS_REG_PERCENT;
                    }
                    else
                    {
                        // No calculated AAVT means everything counts as registration.
                        aavtSummaryReportDto.WS_REG_PERCENT = 1;
                        aavtSummaryReportDto.WS_AAVT_PERCENT = 0;
                    }
                }
                // Default-percent rows count as other errors with type 6.
                if (StringUtil.equalsIgnoreCase(clearFeeDto.DFLT_PCT_USED_IND, "Y"))
                {
                    sw_ERROR_TYPE = "6";
                    aavtSummaryReportDto.ErrorInd = sw_ERROR_TYPE;
                    aavtSummaryReportDto.WS_JURIS_OTHER_ERRORS = aavtSummaryReportDto.WS_JURIS_OTHER_ERRORS + 1;
                    aavtSummaryReportDto.WS_TOTAL_OTHER_ERRORS = aavtSummaryReportDto.WS_TOTAL_OTHER_ERRORS + 1;
                }
                else
                {
                    // Otherwise the collected amount must lie within 0.10 of the calculated full
                    // fee: against 800.00, 799.95 passes and 799.85 raises an amount error of type
                    // 4.
                    aavtSummaryReportDto.WS_LOW_AMT = clearFeeDto.CALCFullFee - .10M;
                    aavtSummaryReportDto.WS_HIGH_AMT = clearFeeDto.CALCFullFee + .10M;
                    if (clearFeeDto.SrcRegFee < aavtSummaryReportDto.WS_LOW_AMT ||
                        clearFeeDto.SrcRegFee > aavtSummaryReportDto.WS_HIGH_AMT)
                    {
                        sw_ERROR_TYPE = "4";
                        aavtSummaryReportDto.ErrorInd = sw_ERROR_TYPE;
                        aavtSummaryReportDto.WS_JURIS_AMT_ERRORS = aavtSummaryReportDto.WS_JURIS_AMT_ERRORS + 1;
                        aavtSummaryReportDto.WS_TOTAL_AMT_ERRORS = aavtSummaryReportDto.WS_TOTAL_AMT_ERRORS + 1;
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(sw_ERROR_TYPE, new string[] { "1", "3" }))
                {
                    aavtSummaryReportDto.WS_FINAL_REG_AMT = clearFeeDto.SrcRegFee;
                    aavtSummaryReportDto.WS_FINAL_AAVT_AMT = 0.00M;
                }
                else if (StringUtil.equalsIgnoreCaseOr(clearFeeDto.DFLT_PCT_USED_IND, new string[] { "Y" }))
                {
                    // With default percentages the collected amount is split by them: 1,000.00
                    // gives 658.80 and 341.20.
                    aavtSummaryReportDto.WS_FINAL_REG_AMT = clearFeeDto.SrcRegFee * aavtSummaryReportDto.WS_REG_PERCENT;
                    aavtSummaryReportDto.WS_FINAL_AAVT_AMT = clearFeeDto.SrcRegFee * aavtSummaryReportDto.WS_AAVT_PERCENT;
                }
                else
                {
                    // If the calculated total exceeds what was collected, the collected amount is
                    // split by the shares: 600.00 plus 200.00 against 700.00 gives 525.00 and
                    // 175.00. Otherwise the calculated AAVT is taken whole: against 900.00, 200.00
                    // AAVT and 700.00 registration.
                    aavtSummaryReportDto.TOTAL_AMT_DUE = clearFeeDto.CALCAAVTFee + clearFeeDto.CALCRegFee;
                    if (aavtSummaryReportDto.TOTAL_AMT_DUE > clearFeeDto.SrcRegFee)
                    {
                        aavtSummaryReportDto.WS_FINAL_REG_AMT = clearFeeDto.SrcRegFee * aavtSummaryReportDto.WS_REG_PERCENT;
                        aavtSummaryReportDto.WS_FINAL_AAVT_AMT = clearFeeDto.SrcRegFee * aavtSummaryReportDto.WS_AAVT_PERCENT;
                    }
                    else
                    {
                        aavtSummaryReportDto.WS_FINAL_AAVT_AMT = clearFeeDto.CALCAAVTFee;
                        aavtSummaryReportDto.WS_FINAL_REG_AMT = clearFeeDto.SrcRegFee - clearFeeDto.CALCAAVTFee;
                    }
                }
            }
            // The account, jurisdiction and grand final amounts are set, not added to: each report
            // row holds its own fee row's share, and generateAAVTDetailReport adds the rows up.
            // The adjusted and calculated totals below do accumulate.
            aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT = aavtSummaryReportDto.WS_FINAL_REG_AMT;
            aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT = aavtSummaryReportDto.WS_FINAL_REG_AMT;
            aavtSummaryReportDto.WS_GRAND_FINAL_REG_AMT = aavtSummaryReportDto.WS_FINAL_REG_AMT;
            aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT = aavtSummaryReportDto.WS_FINAL_AAVT_AMT;
            aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT = aavtSummaryReportDto.WS_FINAL_AAVT_AMT;
            aavtSummaryReportDto.WS_GRAND_FINAL_AAVT_AMT = aavtSummaryReportDto.WS_FINAL_AAVT_AMT;
            // The collected amounts are likewise the current fee row's own, not sums.
            aavtSummaryReportDto.WS_JURIS_COLLECTED_AMT = clearFeeDto.SrcRegFee;
            aavtSummaryReportDto.WS_GRAND_COLLECTED_AMT = clearFeeDto.SrcRegFee;

            // No adjustment is reported when the collected fee equals the calculated full fee or
            // no full fee was calculated; otherwise the adjusted amounts are the final split.
            if (clearFeeDto.SrcRegFee == clearFeeDto.CALCFullFee || clearFeeDto.CALCFullFee == 0)
            {
                aavtSummaryReportDto.WS_ADJUSTED_REG_AMT = 0.00M;
                aavtSummaryReportDto.WS_ADJUSTED_AAVT_AMT = 0.00M;
            }
            else
            {
                aavtSummaryReportDto.WS_ADJUSTED_REG_AMT = aavtSummaryReportDto.WS_FINAL_REG_AMT;
                aavtSummaryReportDto.WS_ADJUSTED_AAVT_AMT = aavtSummaryReportDto.WS_FINAL_AAVT_AMT;
            }
            // The doubled plus is a unary plus, so each of these lines adds the fee row's amount
            // to a total kept on the current report row; a new report row starts these totals at
            // zero.
            aavtSummaryReportDto.WS_JURIS_ADJ_REG_AMT = aavtSummaryReportDto.WS_JURIS_ADJ_REG_AMT + +aavtSummaryReportDto.WS_ADJUSTED_REG_AMT;
            aavtSummaryReportDto.WS_GRAND_ADJ_REG_AMT = aavtSummaryReportDto.WS_GRAND_ADJ_REG_AMT + +aavtSummaryReportDto.WS_ADJUSTED_REG_AMT;
            aavtSummaryReportDto.WS_JURIS_ADJ_AAVT_AMT = aavtSummaryReportDto.WS_JURIS_ADJ_AAVT_AMT + +aavtSummaryReportDto.WS_ADJUSTED_AAVT_AMT;
            aavtSummaryReportDto.WS_GRAND_ADJ_AAVT_AMT = aavtSummaryReportDto.WS_GRAND_ADJ_AAVT_AMT + +aavtSummaryReportDto.WS_ADJUSTED_AAVT_AMT;
            aavtSummaryReportDto.WS_JURIS_CALC_REG_AMT = aavtSummaryReportDto.WS_JURIS_CALC_REG_AMT + +clearFeeDto.CALCRegFee;
            aavtSummaryReportDto.WS_GRAND_CALC_REG_AMT = aavtSummaryReportDto.WS_GRAND_CALC_REG_AMT + +clearFeeDto.CALCRegFee;
            aavtSummaryReportDto.WS_JURIS_CALC_AAVT_AMT = aavtSummaryReportDto.WS_JURIS_CALC_AAVT_AMT + +clearFeeDto.CALCAAVTFee;
            aavtSummaryReportDto.WS_GRAND_CALC_AAVT_AMT = aavtSummaryReportDto.WS_GRAND_CALC_AAVT_AMT + +clearFeeDto.CALCAAVTFee;
            // Totals are the sums of the registration and AAVT parts just set.
            aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT = aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT + aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT;
            aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT = aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT + aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT;
            aavtSummaryReportDto.WS_GRAND_FINAL_TOT_AMT = aavtSummaryReportDto.WS_GRAND_FINAL_REG_AMT + aavtSummaryReportDto.WS_GRAND_FINAL_AAVT_AMT;
            // Counts the fee rows merged into this report row.
            aavtSummaryReportDto.WS_JURIS_VEH_RECORDS = aavtSummaryReportDto.WS_JURIS_VEH_RECORDS + 1;
            aavtSummaryReportDto.WS_TOTAL_VEH_RECORDS = aavtSummaryReportDto.WS_TOTAL_VEH_RECORDS + 1;
            //EXIT.
        }
        private void SET_BREAK_FIELDS_20075()
        {
            // Copies the key used for break detection and the display fields of the report row
            // from clearFeeDto.
            aavtSummaryReportDto.WS_PREV_SRC_JUR_CD = clearFeeDto.JUR;
            aavtSummaryReportDto.WS_PREV_ACCT_NBR = clearFeeDto.AccountNbr;
            aavtSummaryReportDto.WS_PREV_FLT_NBR = clearFeeDto.FleetNbr;
            aavtSummaryReportDto.WS_PREV_FLT_EXPRTN_MM = clearFeeDto.FleetExpMM;
            aavtSummaryReportDto.WS_PREV_FLT_EXPRTN_CCYY = clearFeeDto.FleetExpCCYY;
            aavtSummaryReportDto.WS_PREV_SUPP_NBR = clearFeeDto.SuppNbr;
            aavtSummaryReportDto.AccountNbr = clearFeeDto.AccountNbr;
            aavtSummaryReportDto.FleetNbr = clearFeeDto.FleetNbr;
            aavtSummaryReportDto.FleetExpCCYY = clearFeeDto.FleetExpCCYY;
            aavtSummaryReportDto.FleetExpMM = clearFeeDto.FleetExpMM;
            aavtSummaryReportDto.SuppNbr = clearFeeDto.SuppNbr;
            // Fraction to percent: 0.456789 is shown as 45.6789.
            aavtSummaryReportDto.MLGPercent = clearFeeDto.MLGPercent * 100;
            aavtSummaryReportDto.RegNbrMM = clearFeeDto.RegNbrMM;
            aavtSummaryReportDto.WS_SUPP_EFCTV_DT = clearFeeDto.SuppEffDate;
            aavtSummaryReportDto.FleetType = clearFeeDto.FleetType;
            aavtSummaryReportDto.VIN = clearFeeDto.VIN;
            aavtSummaryReportDto.UnladenWgt = clearFeeDto.UnladenWgt;
            aavtSummaryReportDto.MaxGrossWgt = clearFeeDto.MaxGrossWgt;
            aavtSummaryReportDto.RegistrantName = clearFeeDto.RegistrantName;
            aavtSummaryReportDto.VehType = clearFeeDto.VehType;
            aavtSummaryReportDto.SrcRegFee = clearFeeDto.SrcRegFee;
            aavtSummaryReportDto.ErrorInd = clearFeeDto.ErrorInd;
            // Calculated fees are shown as zero while sw_ERROR_TYPE is 6.
            if (!StringUtil.equalsIgnoreCase(sw_ERROR_TYPE, "6"))
            {
                aavtSummaryReportDto.CALCRegFee = clearFeeDto.CALCRegFee;
                aavtSummaryReportDto.CALCAAVTFee = clearFeeDto.CALCAAVTFee;
            }
            else
            {
                aavtSummaryReportDto.CALCRegFee = 0.00M;
                aavtSummaryReportDto.CALCAAVTFee = 0.00M;
            }
        }
        private void PROCESS_NEW_JURIS_20100()
        {
            INIT_JURIS_COUNTERS_30125();
            INIT_ACCT_COUNTERS_30150();
            //EXIT.
        }
        private void PROCESS_NEW_ACCOUNT_20200()
        {
            INIT_ACCT_COUNTERS_30150();
            //EXIT.
        }
        private void INIT_ACCT_COUNTERS_30150()
        {
            aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT = 0.00M;
            aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT = 0.00M;
            aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT = 0.00M;
        }
        private void INIT_JURIS_COUNTERS_30125()
        {
            aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_VEH_RECORDS = 0;
            aavtSummaryReportDto.WS_JURIS_AMT_ERRORS = 0;
            aavtSummaryReportDto.WS_JURIS_OTHER_ERRORS = 0;
            aavtSummaryReportDto.WS_JURIS_FLTUPDT_ERRS = 0;
            aavtSummaryReportDto.WS_JURIS_NOAAVT_ERRS = 0;
            aavtSummaryReportDto.WS_JURIS_NOAAVT_FLTUPDT_ERRS = 0;
            aavtSummaryReportDto.WS_JURIS_CALC_REG_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_CALC_AAVT_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_ADJ_REG_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_ADJ_AAVT_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_COLLECTED_AMT = 0.0M;
            aavtSummaryReportDto.WS_JURIS_NBR_OF_MTHS_ERROR = 0;
            //EXIT.
        }
        #endregion
        #endregion
        #region class
        /// <summary>
        /// Field set of one clearing-fee row, kept as a single reused instance; DFLT_PCT_USED_IND
        /// starts at Y, but every row built by BUILD_FEE_RECORD_30000 sets N.
        /// </summary>
        public class DCLIRP_CLR_FEE
        {
            public int JUR_MLG = 0;
            public Decimal JUR_MLG_PERCENT = 00.00M;
            public String ERROR_CD = String.Empty;
            public String LBS_KILO_IND = String.Empty;
            public String DFLT_PCT_USED_IND = "Y";
            public Decimal EXCH_RATE = 00.00M;
            public int UNLADEN_WGT = 0;
            public int MAX_GRSS_WGT = 0;
            public Decimal ORIG_SRC_FEE_AMT;
            public Decimal SRC_REG_FEE_AMT;
            public Decimal SRC_AAVT_FEE_AM;
            public Decimal CALC_FLL_FEE_AMT = 0.00M;
            public Decimal CALC_REG_FEE_AMT = 0.00M;
            public Decimal CALC_AAVT_FEE_AMT = 0.00M;
            public int CRS_ACCT_NBR = 0;
            public int ACCT_NBR = 0;
            public short FLT_NBR = 0;
            public short FLT_EXPRTN_CCYY = 0;
            public short FLT_EXPRTN_MM = 0;
            public short SUPP_NBR = 0;
            public String SRC_JUR_CD = String.Empty;
            public String VIN = String.Empty;
            public String CARRIER_NAME = String.Empty;
            public String VEH_TYP_CD = String.Empty;
            public String SUPP_TYP_CD1 = String.Empty;
            public String SUPP_TYP_CD2 = String.Empty;
            public String SUPP_TYP_CD3 = String.Empty;
            public String SUPP_TYP_CD4 = String.Empty;
            public String SUPP_TYP_CD5 = String.Empty;
            public DateTime SUPP_EFCTV_DT = DateTime.MinValue;
            public String FLT_TYP_CD = String.Empty;
            public int REG_NBR_MTHS = 0;
            public Decimal SRC_FULL_FEE_AMT = 00.00M;
            public Decimal SRC_FULL_CRDT_AMT = 00.00M;
            public Decimal SRC_REG_CRDT_AMT = 00.00M;
            public Decimal SRC_AAVT_CRDT_AMT = 00.00M;
            public Decimal CALC_FULL_CRDT_AMT = 00.00M;
            public Decimal CALC_REG_CRDT_AMT = 00.00M;
            public Decimal CALC_AAVT_CRDT_AMT = 00.00M;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public String LST_UPDT_USER_ID = String.Empty;
            public DateTime RUN_DT = DateTime.MinValue;
        }
        /// <summary>
        /// Holds the results of the two date helpers in DB2_EFF_DATE and DB2_NBR_MTHS.
        /// </summary>
        public class K_PROGRAM_CONSTATS
        {
            public int K_SQL_NOT_FOUND = 100;
            public int K_SQL_NORMAL_RESP = 0;
            public int K_SQL_DUPLICATE = -803;
            public String K_YES = "Y";
            public String WS_PGM_NAME = "IRPTRN99";
            public String WS_ERROR_STATUS = String.Empty;
            public int WS_SQLCODE = 0;
            public string DB2_TIMESTAMP = string.Empty;
            public DateTime DB2_EFF_DATE = DateTime.MinValue;
            public int DB2_NBR_MTHS = 0;
            public int DB2_USDOT = 0;
            public int DB2_IRP_ACCT = 0;
            public Decimal WS_DISP_NUM_1 = 00.00M;
            public Decimal WS_DISP_NUM_2 = 00.00M;
        }
        public class DCLIRP_EXCHANGE_RATE
        {
            public String COUNTRY_CD = String.Empty;
            public DateTime EXCH_EFCTV_DT = DateTime.MinValue;
            public Decimal EXCH_RATE = 00.00M;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public String LST_UPDT_USER_ID = String.Empty;
        }
        /// <summary>
        /// Key of a rate lookup; GET_FEE_RATE_77000 fills the key fields and builds
        /// FEE_EFCTV_CCYYMM as text.
        /// </summary>
        public class DCLIRP_FEE_RATE
        {
            public String JUR_CD = String.Empty;
            public String IRP_FEE_TYP = String.Empty;
            public String VEH_TYP_CD = String.Empty;
            public int NBR_AXLES_SEATS = 0;
            public String FLT_TYP_CD = String.Empty;
            public String CMMDTY_CLSS_CD = String.Empty;
            public int YRS_IN_SRVC = 0;
            public String FEE_EFCTV_CCYYMM = String.Empty;
            public Decimal VEH_WGT = 00.00M;
            public Decimal FEE_RATE_AMT_1 = 00.00M;
            public Decimal FEE_RATE_AMT_2 = 00.00M;
            public Decimal FEE_RATE_AMT_3 = 00.00M;
            public Decimal FEE_RATE_AMT_4 = 00.00M;
            public Decimal FEE_RATE_AMT_5 = 00.00M;
            public Decimal FEE_RATE_AMT_6 = 00.00M;
            public Decimal FEE_RATE_AMT_7 = 00.00M;
            public Decimal FEE_RATE_AMT_8 = 00.00M;
            public Decimal FEE_RATE_AMT_9 = 00.00M;
            public Decimal FEE_RATE_AMT_10 = 00.00M;
            public Decimal FEE_RATE_AMT_11 = 00.00M;
            public Decimal FEE_RATE_AMT_12 = 00.00M;
            public String FEE_ADDED_TS = String.Empty;
            public DateTime LST_UPDT_TS = DateTime.MinValue;
            public String LST_UPDT_USER_ID = String.Empty;
        }
        #region program specific  variables
        private class WS_PROGRAM_VARIBALES
        {
            public String WS_LOOK_UP_JURIS_CD = String.Empty;
            public String WS_PREV_SRC_JUR_CD = string.Empty;
            public int WS_PREV_ACCT_NBR = 0;
            public int WS_PREV_FLT_NBR = 0;
            public int WS_PREV_SUPP_NBR = 0;
            public int WS_PREV_FLT_EXPRTN_CCYY = 0;
            public int WS_PREV_FLT_EXPRTN_MM = 0;
            //WS_OVERRIDE_INFO
            public Decimal WS_REG_PERCENT = 00.00M;
            public Decimal WS_AAVT_PERCENT = 00.00M;
            public Decimal TOTAL_AMT_DUE = 00.00M;
            public Decimal WS_LOW_AMT = 00.00M;
            public Decimal WS_HIGH_AMT = 00.00M;
            public Decimal WS_FINAL_REG_AMT = 00.00M;
            public Decimal WS_FINAL_AAVT_AMT = 00.00M;
            public Decimal WS_ADJUSTED_REG_AMT = 00.00M;
            public Decimal WS_ADJUSTED_AAVT_AMT = 00.00M;
            //WS_JURIS-COUNTERS
            public Decimal WS_JURIS_FINAL_REG_AMT = 00.00M;
            public Decimal WS_JURIS_FINAL_AAVT_AMT = 00.00M;
            public Decimal WS_JURIS_FINAL_TOT_AMT = 00.00M;
            public Decimal WS_JURIS_CALC_REG_AMT = 00.00M;
            public Decimal WS_JURIS_CALC_AAVT_AMT = 00.00M;
            public Decimal WS_JURIS_ADJ_REG_AMT = 00.00M;
            public Decimal WS_JURIS_ADJ_AAVT_AMT = 00.00M;
            public Decimal WS_JURIS_COLLECTED_AMT = 00.00M;
            public Decimal WS_JURIS_NBR_OF_MTHS_ERROR = 00.00M;
            public int WS_DISP_JURIS_FINAL_REG_AMT = 0;
            public int WS_DISP_JURIS_FINAL_AAVT_AMT = 0;
            public int WS_DISP_JURIS_FINAL_TOT_AMT = 0;
            //WS-ACCT-COUNTERS
            public Decimal WS_ACCT_FINAL_REG_AMT = 00.00M;
            public Decimal WS_ACCT_FINAL_AAVT_AMT = 00.00M;
            public Decimal WS_ACCT_FINAL_TOT_AMT = 00.00M;
            //WS-GRAND-COUNTERS
            public Decimal WS_GRAND_FINAL_REG_AMT = 00.00M;
            public Decimal WS_GRAND_FINAL_AAVT_AMT = 00.00M;
            public Decimal WS_GRAND_FINAL_TOT_AMT = 00.00M;
            public Decimal WS_GRAND_ADJ_REG_AMT = 00.00M;
            public Decimal WS_GRAND_ADJ_AAVT_AMT = 00.00M;
            public Decimal WS_GRAND_CALC_REG_AMT = 00.00M;
            public Decimal WS_GRAND_CALC_AAVT_AMT = 00.00M;
            public Decimal WS_GRAND_COLLECTED_AMT = 00.00M;
            public long WS_GRAND_NBR_OF_MTHS_ERROR = 0;
            public int WS_JURIS_VEH_RECORDS = 0;
            public int WS_TOTAL_VEH_RECORDS = 0;
            public int WS_JURIS_AMT_ERRORS = 0;
            public int WS_JURIS_OTHER_ERRORS = 0;
            public int WS_TOTAL_AMT_ERRORS = 0;
            public int WS_TOTAL_OTHER_ERRORS = 0;
            public int WS_JURIS_FLTUPDT_ERRS = 0;
            public int WS_JURIS_NOAAVT_ERRS = 0;
            public long WS_JURIS_NOAAVT_FLTUPDT_ERRS = 0;
            public long WS_TOTAL_FLTUPDT_ERRS = 0;
            public long WS_TOTAL_NOAAVT_ERRS = 0;
            public long WS_TOTAL_NOAAVT_FLTUPDT_ERRS = 0;
            public int WS_DISP_TOTAL_FLTUPDT_ERRS = 0;
            public int WS_DISP_TOTAL_NOAAVT_ERRS = 0;
            public int WS_DISP_TOT_NOAAVT_FLTUPD_ERR = 0;
            //WS_ERR_REPORT
            public int WS_DISP_JURIS_VEH_RECORDS = 0;
            public int WS_DISP_JURIS_AMT_ERRORS = 0;
            public int WS_DISP_JURIS_OTHER_ERRORS = 0;
            public int WS_DISP_TOTAL_VEH_RECORDS = 0;
            public int WS_DISP_TOTAL_AMT_ERRORS = 0;
            public int WS_DISP_TOTAL_OTHER_ERRORS = 0;
            public int WS_DISP_GRAND_FINAL_REG_AMT = 0;
            public int WS_DISP_GRAND_FINAL_AAVT_AMT = 0;
            public int WS_DISP_GRAND_FINAL_TOT_AMT = 0;
            //WS-TEST-VARIABLES
            public int WS_TEST_9 = 0;
            public Decimal WS_TEST_Z = 00.00M;
            public String WS_TEST_X = String.Empty;
            //WS-DATE-TIME
            public int WS_SPACE_CNT = 0;
            public String WS_START_JURIS = String.Empty;
            public String WS_END_JURIS = String.Empty;
            public DateTime WS_START_TSTMP = DateTime.MinValue;
            public String WS_END_TSTMP = String.Empty;
        }
        #endregion
        #endregion
    }
}
