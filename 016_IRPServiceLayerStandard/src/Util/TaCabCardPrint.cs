/*
 * Builds temp authority (TA) and cab card PDFs for the vehicles of one fleet supplement. Init
 * loads the session keys, fleet, account, supplement and addresses into fields and must run first;
 * flags such as RePrintFlag or CheckCabcardIssueDate are set next, and print4Supplement runs last.
 * It filters the vehicle rows, may assign TA numbers in a transaction, fetches CVIEW carrier data
 * per USDOT and passes each queued vehicle to printTAVehicle or printCabCardVehicle, which fill
 * one shared DataSet. Each cab card becomes its own PDF; TA rows build up until a bucket is full
 * or the queue ends, and printTA exports them together. Paths, barcode strings, counters and
 * errors stay in fields and the shared TaCabResponse.
 */
using Utility.Standard.Dto.OO;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using NPOI.HSSF.Util;
using Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using halocdn = Utility.Standard.Util.Constants;
using System.Text;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;


#pragma warning disable 108

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Keeps per-run state in fields instead of passing it between methods. Init fills the session
    /// keys and the fleet, account, supplement and address DTOs, and both card builders read those
    /// fields directly, so Init has to run before print4Supplement and again whenever the session
    /// points at another supplement. Init clears the PDF path list, but the counters, the barcode
    /// list and AppErrors keep their values for the life of the instance.
    /// </summary>
    public class TaCabCardPrint
    {
        #region Constants

        /// <summary>
        /// Values for the taOrCab argument of print4Supplement. Any other value takes the cab card
        /// branch of the filtering loop and then makes the print loop throw as soon as one vehicle
        /// has been queued; with an empty queue nothing is thrown.
        /// </summary>
        public static int CAB_CARD = 1;
        public static int TA = 2;
        public static int OUTPUT_PRINT = 1;
        public static int OUTPUT_EMAIL = 2;
        public static int OUTPUT_DISPLAY = 3;
        public static int OUTPUT_FAX = 4;

        #endregion

        #region PrivateVariableDecalration

        private string printerName;
        private string eMail;
        /// <summary>
        /// Shared result holder. print4Supplement takes TotalRequest, TotalPrinted and
        /// TotalReportGenerated from it as starting values and writes all five totals back at the
        /// end, so several calls that share one response keep adding to the same counts. The
        /// Response property can replace it between calls.
        /// </summary>
        private TaCabResponse _taCabResponse;
        private AppLogger logger = new AppLogger(typeof(TaCabCardPrint));
        /// <summary>
        /// Session keys copied by Init. Together accountNo, fltNo, fltExpCcYy, fltExpMm and supNo
        /// select the supplement whose vehicles are printed, and the same values are used in every
        /// barcode and PDF file name written by this class.
        /// </summary>
        private int accountNo { get; set; }
        private short fltNo { get; set; }
        private short fltExpCcYy { get; set; }
        private short fltExpMm { get; set; }
        private short supNo { get; set; }
        /// <summary>
        /// Set by Init only for an SHP supplement, from the supplement's cross-reference number.
        /// Vehicle rows and the TA weight group are then read under this number instead of supNo,
        /// while the supplement row itself, the file names and the SuppNo columns keep using supNo.
        /// </summary>
        private short firstHalfSuppNo;
        private int outputMode = 0;
        /// <summary>
        /// Loaded by init() from the session keys. Both card builders read fleetDto, supplementDto
        /// and physicalAddressDto without checking them, so these must be present before any card
        /// is built; mailingAddressDto may be null, and the physical address is then laid out in
        /// the mailing block.
        /// </summary>
        private FleetDto fleetDto = null;
        /// <summary>
        /// Set by init() for the session account, then replaced inside printCabCardVehicle by the
        /// account of the registrant being printed; the Barcode and BarcodeTA helpers are
        /// initialised with whatever value it holds at that moment.
        /// </summary>
        private AccountDto accountDto = null;
        private AddressDto mailingAddressDto = null;
        private AddressDto physicalAddressDto = null;
        /// <summary>
        /// The session supplement. Its type and TempAuthF drive the TA and cab card filters, its
        /// SessionNbr selects the service transaction used for logging, and its payment and
        /// effective dates fill the cab card's fleet effective date.
        /// </summary>
        private SupplementDto supplementDto = null;
        /// <summary>
        /// When set, the TVR assignment is given the single vehicle being processed instead of
        /// null, the day count is refreshed on that vehicle, and an internal session with TAType
        /// REI or EXT qualifies a vehicle for assignment on its own.
        /// </summary>
        private bool rePrintFlag = false;
        /// <summary>
        /// Number of vehicles accepted for output in the filtering pass. It starts from the
        /// response's TotalRequest, grows once per accepted vehicle and is written back to the
        /// response at the end of print4Supplement.
        /// </summary>
        private int totRequest = 0;
        private int totPrinted = 0;
        public int TotReportGenerated
        {
            get { return totReportGenerated; }
        }
        /// <summary>
        /// Grows by one per vehicle in both printTAVehicle and printCabCardVehicle, not per PDF:
        /// with a bucket size of 10 and 25 TAs it rises by 25 while printTA writes three files.
        /// </summary>
        int totReportGenerated = 0;
        /// <summary>
        /// Counts failed TVR assignments and cab card vehicles whose NewPlateF is not A. Unlike the
        /// other totals it is not reloaded from the response at the start of print4Supplement, so
        /// it carries this instance's own running value before being written back.
        /// </summary>
        private int totFailed = 0;
        private int totAlreadyGenerated = 0;
        /// <summary>
        /// Full paths of the exported PDFs in export order: one entry per cab card and one per TA
        /// bucket. Init clears it, and getTaCabcardFiles hands out this same list object.
        /// </summary>
        private List<string> taCabCardFiles = new List<string>();
        /// <summary>
        /// Barcode payload strings, one per vehicle, appended by both card builders after the
        /// barcode image is made. Init does not clear this list.
        /// </summary>
        private List<string> barCodeString = new List<string>();
        private string faxNoForFax = null;
        private string faxSubject = null;
        private string reasonForThisAuthority = null;
        /// <summary>
        /// True when Init received a non-zero vehicle id; print4Supplement then loads only that
        /// vehicle's row of the supplement, wrapped in a one-element array, instead of all rows.
        /// </summary>
        private bool singleVehicle = false;
        private DateTime taEffDate = DateTime.MinValue;
        private int taDayNo = 0;
        private int _vehicleId;
        /// <summary>
        /// When set, each cab card for a vehicle with NewPlateF A is preceded by stamping the
        /// registrant with today's issue date and the next cab card sequence number, saved between
        /// a before-image and an after-image log entry, so the card shows the new number.
        /// </summary>
        private bool checkCabcardIssueDate = false;
        /// <summary>
        /// Set by Init when the session supplement has type SHP; it switches vehicle lookups and
        /// the TA weight group to firstHalfSuppNo.
        /// </summary>
        private bool isSecondHalfPayment = false;
        /// <summary>
        /// Instance-wide error list, exposed through IrpErrors. Failed TVR assignments are copied
        /// here, and while it holds an error the first loop of print4Supplement does nothing for
        /// the remaining vehicle rows.
        /// </summary>
        private AppErrors AppErrors = new AppErrors();
        private SessionContext _sessionContext;
        /// <summary>
        /// When true, the TA path of print4Supplement skips the TmpAuthF checks entirely and does
        /// not add to totRequest, so vehicles reach the print queue without those flags being
        /// required.
        /// </summary>
        private bool notCheckTARequiredFlag = false;
        private bool taFromInvoice = false;

        #endregion

        #region Variables

        /// <summary>
        /// Counts cab cards exported to PDF by this instance; Init does not reset it.
        /// </summary>
        private int cabcardsSuccessfullyGenerated = 0;

        public int CabcardsSuccessfullyGenerated
        {
            get { return cabcardsSuccessfullyGenerated; }
        }
        /// <summary>
        /// Counts cab cards exported while the delivery type was P and a printer name was supplied;
        /// it is raised only after the PDF export succeeded.
        /// </summary>
        private int cabcardsSuccessfullyPrinted = 0;

        public int CabcardsSuccessfullyPrinted
        {
            get { return cabcardsSuccessfullyPrinted; }
        }
        /// <summary>
        /// True when Init received a non-empty vehicle id list; print4Supplement then keeps only
        /// fetched rows whose VehID is in _providedListVehicles. A null or empty list means no
        /// filtering.
        /// </summary>
        private bool isProvidedListVehicles = false;
        /// <summary>
        /// Defaults to true. While true, a registrant without a TA number qualifies for TVR
        /// assignment by itself, and the update of TmpAuthF and TmpAuthDaysNbr with its log entries
        /// is skipped; callers outside batch billing set it false.
        /// </summary>
        private bool taFromBatchBilling = true;
        private List<int> _providedListVehicles = new();

        #endregion

        #region bOOLEAN_PROPERTIES

        public bool NotCheckTARequiredFlag
        {
            get { return notCheckTARequiredFlag; }
            set { notCheckTARequiredFlag = value; }
        }

        public bool TAFromInvoice
        {
            get { return taFromInvoice; }
            set { taFromInvoice = value; }
        }

        public bool TAFromBatchBilling
        {
            get { return taFromBatchBilling; }
            set { taFromBatchBilling = value; }
        }

        #endregion

        #region ServiceVariables
        private IUnityContainer _iUnityContainer;

        private readonly FleetDao _fleetDao;

        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionDao _correctionDao = null;
        private readonly GenDataLayer.Standard.Dao.McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao = null;

        private readonly MileageDao _mileageDao;

        private readonly IrpTransLog _irpTransLog;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IPaymentCommandService _iPaymentCommandService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;

        private readonly IBillingQueryService _iBillingQueryService;

        private readonly IMileageQueryService _iMileageQueryService;

        private readonly RegistrantDao _registrantDao;

        private readonly ISupplementQueryService _iSupplementQueryService;

        private readonly IIRPCViewQueryService _iIRPCViewQueryService;

        private readonly SupplementDao _supplementDao;

        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;

        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly ServiceUtil _serviceUtil;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly AddressDao _addressDao;
        private readonly ICodeTableQueryService _iCodeTableQueryService;

        private readonly ICdJurQueryService _cdJurQueryService;

        private readonly UsdotAddrChangeDao _usdotAddrChangeDao;

        private readonly VehicleDao _vehicleDao;

        private readonly VehicleSupplementDao _vehicleSupplementDao;

        private readonly WeightGroupDao _weightGroupDao;

        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;

        private readonly McsIrCredAssignDao _mcsIrCredAssignDao;

        #endregion

        #region Contructor
        /// <summary>
        /// Only stores the injected DAOs, services and container; nothing is read from the database
        /// until Init is called.
        /// </summary>
        public TaCabCardPrint(FleetDao fleetDao, MileageDao mileageDao,
                                RegistrantDao registrantDao, SupplementDao supplementDao,
                                UsdotAddrChangeDao usdotAddrChangeDao, VehicleDao vehicleDao,
                                VehicleSupplementDao vehicleSupplementDao, IRPDataLayer.Standard.Dao.WeightGroupDao weightGroupDao,
                                WeightGroupSelectionDao weightGroupSelectionDao, CorrectionDao correctionDao,
                                IAccountQueryService iAccountQueryService, IPaymentCommandService iPaymentCommandService,
                                IWeightGroupQueryService iWeightGroupQueryService, IBillingQueryService iBillingQueryService,
        IMileageQueryService iMileageQueryService, ISupplementQueryService iSupplementQueryService, IIRPCViewQueryService iIRPCViewQueryService, IrpTransLog irpTransLog,
                                TaCabResponse taCabResponse, IUICConnectorQueryService iUICConnectorQueryService,
                                TransLog transLog, ActivityLog activityLog, ServiceUtil serviceUtil, ServiceTransDao serviceTransDao, McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao, AddressDao addressDao, ICodeTableQueryService iCodeTableQueryService, IUnityContainer iUnityContainer, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice, ICdJurQueryService icdJurQueryService, McsIrCredAssignDao mcsIrCredAssignDao)
        {
            _iUnityContainer = iUnityContainer;
            _iCodeTableQueryService = iCodeTableQueryService;
            _cdJurQueryService = icdJurQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _serviceUtil = serviceUtil;
            _serviceTransDao = serviceTransDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _addressDao = addressDao;

            _supplementDao = supplementDao;
            _iUICConnectorQueryService = iUICConnectorQueryService;

            _iSupplementQueryService = iSupplementQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iPaymentCommandService = iPaymentCommandService;
            _iWeightGroupQueryService = iWeightGroupQueryService;

            _iBillingQueryService = iBillingQueryService;
            _iMileageQueryService = iMileageQueryService;
            _iIRPCViewQueryService = iIRPCViewQueryService;

            _taCabResponse = taCabResponse;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehicleDao = vehicleDao;

            _fleetDao = fleetDao;
            _irpTransLog = irpTransLog;
            _registrantDao = registrantDao;
            _mileageDao = mileageDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _usdotAddrChangeDao = usdotAddrChangeDao;
            _weightGroupDao = weightGroupDao;
            _correctionDao = correctionDao;
            _mcsIrCredAssignDao = mcsIrCredAssignDao;
        }

        /// <summary>
        /// Prepares the instance for one supplement: copies the session keys, sets the
        /// single-vehicle and vehicle-list filters, detects an SHP supplement, clears the PDF path
        /// list and loads the fleet, account, supplement and addresses through init(). A failure is
        /// logged and rethrown unchanged, which can leave the fields partly updated.
        /// </summary>
        public void Init(SessionContext sessionContext, int vehicleId, List<int> providedListVehicles)
        {
            this._sessionContext = sessionContext;

            this._vehicleId = vehicleId;

            // singleVehicle follows the vehicle id passed to each Init call.
            this.singleVehicle = vehicleId != 0;

            _providedListVehicles = providedListVehicles;
            isProvidedListVehicles = _providedListVehicles != null && _providedListVehicles.Count > 0;

            try
            {
                this.accountNo = Convert.ToInt32(sessionContext.AccountNumber);
                this.fltNo = sessionContext.FleetNumber;
                this.fltExpCcYy = sessionContext.FleetExpCcYy;
                this.fltExpMm = sessionContext.FleetExpMm;
                this.supNo = sessionContext.SupplementNbr;
                this.coreUID = sessionContext.CorUid;

                // Read through the query service only to learn the supplement type; a null result
                // leaves isSecondHalfPayment and reasonForThisAuthority as they were.
                SupplementDto supDto = _iSupplementQueryService.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNo);
                if (supDto != null)
                {
                    // For an SHP supplement the vehicles are read from the supplement named by
                    // getSuppNbrXref, so that number is kept in firstHalfSuppNo for the later
                    // lookups.
                    if (supDto.getSuppTypeInd() == "SHP")
                    {
                        this.isSecondHalfPayment = true;
                        firstHalfSuppNo = supDto.getSuppNbrXref();
                    }
                    // Description of the supplement type from the SUPPTYPE code table, in the
                    // user's language.
                    this.reasonForThisAuthority = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPTYPE", supDto.getSuppTypeInd(), sessionContext.getUserLanguagePref());
                }

                // Clearing here ties the list to this Init, so getTaCabcardFiles returns only the
                // PDFs produced since the last Init call.
                this.taCabCardFiles.Clear();

                // init() queries with the keys set above, so it has to run after them.
                this.init();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Init() " + e.Message, e);
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Print4Correction temp authority
        /// </summary>
        /// <returns></returns>
        public string print4Correction()
        {
            return string.Empty;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Print4Supplement temp authority
        /// </summary>
        /// <param name="taOrCab"></param>
        /// <param name="noOfDay"></param>
        /// <param name="cViewErrors"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public string print4Supplement(int taOrCab, string noOfDay, ref AppErrors cViewErrors, SessionContext irpSessionContext, string elecDelType, string printerName, string TAType, ref string message, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated, bool isForMobile = false)
        {
            // Works in two passes. The first walks the vehicle supplement rows, applies the TA or
            // cab card rules, may assign TVRs, counts requests and queues vehicle and registrant
            // pairs; the second sorts the queue and builds one card per vehicle. The return value
            // stays empty; results are the files, barcode strings, counters, the errors added to
            // cViewErrors and AppErrors, and the CVIEW records added to usdotAndCViewDtoValidated.
            logger.debug("Enter :print4Supplement()");
            string result = "";
            VehicleSupplementDto[] vehicleSupplementDtos = null;
            List<VehicleSupplementDto> processableVehicleForPrintingST = new List<VehicleSupplementDto>();
            List<RegistrantDto> processableRegistrationForPrintingST = new List<RegistrantDto>();
            VehicleDto vehicleDto = null;
            RegistrantDto registrantDto = null;
            // A null ModuleName is filled from FromProgram, so the logging calls below always
            // receive a module name.
            irpSessionContext.ModuleName = irpSessionContext.ModuleName == null ? irpSessionContext.FromProgram : irpSessionContext.ModuleName;
            try
            {
                // Starting totals come from the shared response so counts from earlier calls are
                // kept; they are written back only when the method reaches its end without an
                // exception.
                totPrinted = _taCabResponse.TotalPrinted;
                totRequest = _taCabResponse.TotalRequest;

                totReportGenerated = _taCabResponse.TotalReportGenerated;
                // Four ways to load rows: all rows of the supplement or one vehicle's row, each
                // under supNo or, for SHP, under firstHalfSuppNo.
                if (!singleVehicle)
                {
                    if (isSecondHalfPayment)
                    {
                        vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNo, fltNo, fltExpCcYy, fltExpMm, firstHalfSuppNo);
                    }
                    else
                    {
                        vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNo);
                    }
                }
                else
                {
                    vehicleSupplementDtos = new VehicleSupplementDto[1];

                    if (isSecondHalfPayment)
                    {
                        vehicleSupplementDtos[0] = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, firstHalfSuppNo, _vehicleId);
                    }
                    else
                    {
                        vehicleSupplementDtos[0] = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNo, _vehicleId);
                    }
                }

                // Applied after either load; a vehicle id that is not in the supplement is simply
                // not printed.
                if (isProvidedListVehicles)
                {
                    vehicleSupplementDtos = vehicleSupplementDtos.Where(a => _providedListVehicles.Contains(a.VehID)).ToArray();
                }

                AppErrors vehicleErrors = new AppErrors();
                List<VehicleSupplementDto> vehicleSupplementDtosList = new();
                vehicleSupplementDtosList.AddRange(vehicleSupplementDtos);
                string typeOfService = "";

                // Each row's vehicle and registrant are read fresh. Any continue below keeps the
                // vehicle out of the print queue; a vehicle is queued only after the TA or cab
                // card checks pass and its service type is neither AXF nor VCF.
                for (int count = 0; vehicleSupplementDtos != null && count < vehicleSupplementDtos.Length; count++)
                {
                    VehicleSupplementDto vd = vehicleSupplementDtos[count];
                    vehicleDto = _vehicleDao.fetchVehicleDetails(vd.getVehId(), vehicleSupplementDtos[count].getSeqNo());
                    registrantDto = _registrantDao.fetchRegistrantDetails(vd.getRegId());
                    typeOfService = vehicleSupplementDtos[count].SrvcTypeInd;

                    // While AppErrors holds an error, from this run or an earlier one on the
                    // instance, this empty branch is taken, so the remaining rows are neither
                    // counted nor queued.
                    if (halocdn.AppUtil.extractErrors(AppErrors) != null)
                    {
                    }
                    else
                    {
                        //Chcek whether the printing is for TAs
                        if (TA == taOrCab)
                        {
                            // TA path. The account may get a new TA unless it is tear-suspended:
                            // TearSusF of N or blank passes, and Y passes only when TearSusDate is
                            // before today. Any other value, including Y with a date of today or
                            // later, skips the assignment block but still reaches the request
                            // count below.
                            AccountDto elAccount = _iAccountQueryService.fetchAccount(Convert.ToInt64(registrantDto.AccountNo));
                            //Check if the account is tear suspended
                            if (((elAccount.TearSusF == "N") || (elAccount.TearSusF.Trim() == "") || (elAccount.TearSusF == " ")) || (((elAccount.TearSusF == "Y") && (elAccount.TearSusDate.Date < DateTime.Today))))
                            {

                                // Assignment is considered when the registrant has no TA number
                                // yet, or when TAType is EXT. A registrant that already holds a
                                // number under any other TAType goes straight to the request
                                // count.
                                if (registrantDto.getTmpAuthNbr() == null || registrantDto.getTmpAuthNbr().Trim() == "" || StringUtil.equalsIgnoreCaseOr(TAType, "EXT"))
                                {
                                    // Three ways to qualify: an RWC supplement where
                                    // equalsIgnoreCaseAnd holds for N against the vehicle's
                                    // TmpAuthF and the supplement's TempAuthF; an internal reprint
                                    // with TAType REI or EXT; or batch billing with a registrant
                                    // lacking a TA number. A vehicle meeting none of them is
                                    // dropped from the run.
                                    if ((StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RWC") && StringUtil.equalsIgnoreCaseAnd("N", vehicleSupplementDtos[count].TmpAuthF, supplementDto.TempAuthF)) || (rePrintFlag && irpSessionContext.IsInternal && StringUtil.equalsIgnoreCaseOr(TAType, "REI", "EXT")) || (taFromBatchBilling && (registrantDto.getTmpAuthNbr() == null || registrantDto.getTmpAuthNbr().Trim() == "")))
                                    {

                                        // The flag update and the TVR assignment share one
                                        // ReadCommitted transaction with a timeout of
                                        // IrpSettings.TransactionTimeout minutes. If anything
                                        // throws before Complete, the scope is disposed
                                        // uncommitted, the vehicle is added to totFailed and its
                                        // error keeps it from being queued.
                                        TransactionOptions options = new TransactionOptions();
                                        options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                                        options.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);

                                        AppErrors tAppErrors = new AppErrors();
                                        try
                                        {
                                            using (TransactionScope tscope = new TransactionScope(TransactionScopeOption.Required, options))
                                            {
                                                // The supplement's session number and the service
                                                // transaction id found for it are put on
                                                // irpSessionContext, which the log and assignment
                                                // calls below receive.
                                                irpSessionContext.SessionNbr = supplementDto.SessionNbr;
                                                irpSessionContext.TransectionId = _serviceTransDao.getOldServiceTransId(supplementDto.SessionNbr);
                                                string TransIndicator = TransLog.INVOICE_PROGRAM_IND;

                                                // Outside batch billing, and unless TAType is EXT or
                                                // REI, the vehicle row is marked TmpAuthF Y with the
                                                // requested day count and saved between a
                                                // before-image and an after-image log entry. noOfDay
                                                // must parse as a 16-bit integer, e.g. "30" becomes
                                                // 30; a non-numeric value throws and the vehicle is
                                                // counted as failed.
                                                if (!StringUtil.equalsIgnoreCaseOr(TAType, "EXT", "REI") && !taFromBatchBilling)
                                                {
                                                    _transLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", TransIndicator, vehicleSupplementDtos[count].getString());
                                                    vehicleSupplementDtos[count].setTmpAuthF("Y");
                                                    vehicleSupplementDtos[count].setTmpAuthDaysNbr(Convert.ToInt16(noOfDay));

                                                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDtos[count]);

                                                    _transLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", TransIndicator, vehicleSupplementDtos[count].getString());
                                                }
                                                // On reprint the day count is refreshed only when
                                                // noOfDay is non-empty, and the assignment receives
                                                // this one vehicle; otherwise it receives null and
                                                // only noOfDay and TAType.
                                                if (rePrintFlag)
                                                {
                                                    if (noOfDay != "")
                                                    {
                                                        vehicleSupplementDtos[count].setTmpAuthDaysNbr(Convert.ToInt16(noOfDay));
                                                    }
                                                    VehicleSupplementDto[] dto = { vehicleSupplementDtos[count] };
                                                    tAppErrors.addAppErrors(_iPaymentCommandService.assignTvr(irpSessionContext, noOfDay, TAType, dto));
                                                }
                                                else
                                                {
                                                    tAppErrors.addAppErrors(_iPaymentCommandService.assignTvr(irpSessionContext, noOfDay, TAType, null));

                                                }
                                                tscope.Complete();
                                            }
                                            // Read again after the scope commits, so the
                                            // registrant that gets queued reflects the committed
                                            // rows rather than the copy read at the top of the
                                            // loop.
                                            registrantDto = _registrantDao.fetchRegistrantDetails(vd.getRegId());
                                        }
                                        catch (Exception ex)
                                        {
                                            logger.fatal("Exception in TaCabCardPrint.print4Supplement(). Exception : " + ex);
                                            totFailed++;
                                            tAppErrors.addAppError(new AppError(ex.Message, true));
                                        }
                                        finally
                                        {
                                        }

                                        //Error Code Exist.
                                        if (halocdn.AppUtil.extractErrors(tAppErrors) != null)
                                        {
                                            // tAppErrors holds both the errors returned by
                                            // assignTvr and any caught exception. Copying them to
                                            // the instance list skips this vehicle and, through
                                            // the check at the top of the loop, every later row of
                                            // this run.
                                            AppErrors.addAppErrors(tAppErrors);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }

                            // Request counting for TAs. With NotCheckTARequiredFlag set this block
                            // is skipped: the vehicle is not counted but still continues to the
                            // queue step.
                            if (!notCheckTARequiredFlag)
                            {
                                // Trailer fleets on an RWC function count only AVE vehicles whose
                                // own TmpAuthF or whose supplement's TempAuthF is Y; that
                                // supplement is looked up per vehicle through the billing service
                                // rather than taken from supplementDto.
                                if (irpSessionContext.IsTrailerFleet && irpSessionContext.IrpFunction.Equals("RWC"))
                                {
                                    SupplementDto suppDto = _iBillingQueryService.searchSupplementsFor(vehicleSupplementDtos[count].AccountNo, vehicleSupplementDtos[count].FleetNo, vehicleSupplementDtos[count].FltExpYr, vehicleSupplementDtos[count].FltExpM, vehicleSupplementDtos[count].SuppNo);

                                    if ((vehicleSupplementDtos[count].getSrvcTypeInd() == "AVE" && (vehicleSupplementDtos[count].TmpAuthF == "Y" || suppDto.TempAuthF == "Y")))
                                    {
                                        totRequest = totRequest + 1;
                                    }
                                    else
                                        continue;
                                }
                                else
                                {
                                    // Other fleets count a vehicle when either its TmpAuthF or the
                                    // session supplement's TempAuthF is Y; vehicles with neither
                                    // flag are dropped.
                                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDtos[count].getTmpAuthF(), "Y") || StringUtil.equalsIgnoreCase(supplementDto.getTempAuthF(), "Y"))
                                    {
                                        //SHP type does not print temporary authority for DEV services
                                        if (vehicleSupplementDtos[count].getSrvcTypeInd() == "DEV")
                                            continue;

                                        totRequest = totRequest + 1;
                                    }
                                    else
                                        continue;
                                }
                            }
                        }
                        else
                        {
                            // Cab card path: an SHP or DEV supplement produces no cab cards at
                            // all, and within other supplements DEV vehicles are dropped; every
                            // other vehicle is counted.
                            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), "SHP", "DEV"))
                            {
                                continue;
                            }
                            else
                            {
                                //Excluded DEViAtion/DELETE CabCard from Overall printing
                                if (vehicleSupplementDtos[count].getSrvcTypeInd() != "DEV")
                                {
                                    totRequest = totRequest + 1;
                                }
                                else
                                    continue;
                            }
                        }


                        //Removes the Add & Fee-Exempt-Remove srvc type vehicles from request count 
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[count].getSrvcTypeInd(), "AXF", "VCF"))
                        {
                            totRequest = totRequest - 1;

                        }
                        else
                        {
                            // Inserts the Record to List to process length     
                            processableVehicleForPrintingST.Add(vd);
                            // Vehicle and registrant go into two parallel lists; the second pass
                            // pairs them again by RegId, not by position, because only the
                            // registrant list is sorted.
                            processableRegistrationForPrintingST.Add(registrantDto);

                        }// VCF , AXF If Loop Ends here

                    }//If Loop Ends here
                }

                // Holds the CVIEW record per USDOT for this call. The caller's
                // usdotAndCViewDtoValidated keeps records across calls, so a USDOT that CVIEW has
                // already answered is not requested again.
                Dictionary<int, CVIEWSingleUSDOTSearch> usdotNCViewDto = new Dictionary<int, CVIEWSingleUSDOTSearch>();
                // The CVIEW lookup covers every fetched vehicle, not only the queued ones. It is
                // skipped only when every fetched vehicle is DEV.
                if (CAB_CARD == taOrCab || TA == taOrCab)
                {
                    if (vehicleSupplementDtosList.Any(v => !StringUtil.equalsIgnoreCaseOr(v.SrvcTypeInd, "DEV")))
                        callCviewToFetchData(irpSessionContext, vehicleSupplementDtosList, ref usdotAndCViewDtoValidated, ref usdotNCViewDto);
                }
                DataSet ds = new DataSet();
                // The schema supplies the ReportInfo, AccountInfo, FleetInfo, VehicleInfo and
                // JurInfo tables that both card builders fill. One DataSet serves the whole run
                // and is cleared after each export, so rows never mix between PDFs.
                ds.ReadXmlSchema(halocdn.AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                //Sort by plate number or unit number
                if (CAB_CARD == taOrCab)
                {
                    // The sort key is StringUtil.PadNumbers(value, 10) rather than the raw string.
                    // The queue order decides the order of cab card files and of vehicles inside
                    // each TA PDF, and the index of each vehicle drives the TA bucket flushes.
                    processableRegistrationForPrintingST = processableRegistrationForPrintingST.OrderBy(x => StringUtil.PadNumbers(x.PlateNbr, 10)).ToList();
                }
                else
                    processableRegistrationForPrintingST = processableRegistrationForPrintingST.OrderBy(x => StringUtil.PadNumbers(x.UnitNo, 10)).ToList();
                // Ends as the queue size and is used after the loop for the final TA flush; it
                // stays 0 when nothing is queued, in which case the DataSet has no rows to flush
                // either.
                int TotalCount = 0;

                int count1 = 0;
                while (processableRegistrationForPrintingST != null && count1 < processableRegistrationForPrintingST.Count)
                {

                    registrantDto = processableRegistrationForPrintingST[count1];

                    // Pairs the registrant with its vehicle row by RegId; if two queued rows share
                    // a RegId, both registrants are printed with the first row.
                    VehicleSupplementDto vehicleSupplement = processableVehicleForPrintingST.FirstOrDefault(x => x.RegId == registrantDto.RegID);
                    // The vehicle is fetched again by VehId and SeqNo because the first pass kept
                    // only the last vehicle it read.
                    vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplement.getVehId(), vehicleSupplement.getSeqNo());

                    TotalCount = processableVehicleForPrintingST.Count;

                    int ResponseCodes = TaCabResponse.OUT_PUT_SUCCESS;

                    // TA print. Read through De Morgan, the test passes when CcPermnentF is Y, or
                    // the fleet's CMV type is IRP or INTRASTATE, or it is RESTRICTED with a fleet
                    // type other than PUBLIC_UTILITY. A vehicle failing all three was counted and
                    // queued but gets no TA rows.
                    if (TA == taOrCab) // Printing the TA
                    {
                        // Checking for Puchased Tear and IRP Fleet.
                        if (!(!StringUtil.equalsIgnoreCase(registrantDto.CcPermnentF, "Y") && !StringUtil.equalsIgnoreCaseOr(fleetDto.CMVFleetType, CMV_FLEET_TYPES.IRP, CMV_FLEET_TYPES.INTRASTATE)) || (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.RESTRICTED) && !StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.PUBLIC_UTILITY)))
                        {
                            // Tear suspension is checked again at print time, now by the
                            // registrant's account: any TearSusF other than Y prints, Y with
                            // TearSusDate before today prints, and Y with a later date prints only
                            // when the registrant holds a TA number; otherwise IRPBILL68 is added
                            // to cViewErrors and the vehicle is skipped.
                            AccountDto elAccount = _iAccountQueryService.fetchAccount(Convert.ToInt64(registrantDto.AccountNo));
                            //Check if the account is tear suspended
                            if (elAccount.TearSusF != "Y")
                            {
                                // The fetched CVIEW record for the registrant's USDOT is used when
                                // present; otherwise printTAVehicle gets a new object whose data
                                // carries only the USDOT, so its CVIEWSingleUSDOTSearchData is not
                                // null. The two branches below repeat this choice.
                                if (usdotNCViewDto.Count > 0 && usdotNCViewDto.ContainsKey(registrantDto.UsdotNo))
                                    printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, usdotNCViewDto[registrantDto.UsdotNo], elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                else
                                {
                                    CVIEWSingleUSDOTSearch temp = new CVIEWSingleUSDOTSearch();
                                    temp.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                                    temp.CVIEWSingleUSDOTSearchData.USDOT = registrantDto.UsdotNo.ToString();
                                    printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, temp, elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                }

                            }
                            else
                            {
                                DateTime tearSuspendDate = elAccount.TearSusDate;
                                if (elAccount.TearSusDate < DateTime.Now.Date)
                                {

                                    if (usdotNCViewDto.Count > 0 && usdotNCViewDto.ContainsKey(registrantDto.UsdotNo))
                                        printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, usdotNCViewDto[registrantDto.UsdotNo], elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                    else
                                    {
                                        CVIEWSingleUSDOTSearch temp = new CVIEWSingleUSDOTSearch();
                                        temp.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                                        temp.CVIEWSingleUSDOTSearchData.USDOT = registrantDto.UsdotNo.ToString();
                                        printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, temp, elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                    }
                                }
                                else if (tearSuspendDate >= DateTime.Now.Date && registrantDto.getTmpAuthNbr().Trim() != "")
                                {

                                    if (usdotNCViewDto.Count > 0 && usdotNCViewDto.ContainsKey(registrantDto.UsdotNo))
                                        printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, usdotNCViewDto[registrantDto.UsdotNo], elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                    else
                                    {
                                        CVIEWSingleUSDOTSearch temp = new CVIEWSingleUSDOTSearch();
                                        temp.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                                        temp.CVIEWSingleUSDOTSearchData.USDOT = registrantDto.UsdotNo.ToString();
                                        printTAVehicle(vehicleDto, vehicleSupplement, registrantDto, temp, elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                                    }
                                }
                                else
                                    cViewErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL68), false));
                            }
                        }//PurchasedTear Condition Ends
                    }
                    else if (CAB_CARD == taOrCab)
                    {
                        // Same CVIEW choice as the TA path: the fetched record when there is one,
                        // else a new object carrying only the registrant's USDOT.
                        CVIEWSingleUSDOTSearch TempAuthCViewDto = new CVIEWSingleUSDOTSearch();
                        if (usdotNCViewDto.Count > 0 && usdotNCViewDto.ContainsKey(registrantDto.UsdotNo))
                            TempAuthCViewDto = usdotNCViewDto[registrantDto.UsdotNo];
                        else
                        {
                            TempAuthCViewDto.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                            TempAuthCViewDto.CVIEWSingleUSDOTSearchData.USDOT = registrantDto.UsdotNo.ToString();
                        }
                        //Sets CabCardNumber and Cabcard IssueDate for the Vehicle
                        if (vehicleSupplement.getNewPlateF() == "A")
                        {
                            if (checkCabcardIssueDate)
                            {
                                // The before-image is logged, then today's date and the next
                                // sequence number are set and saved, then the after-image is
                                // logged; the card built right after prints the new number and
                                // date.
                                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());
                                registrantDto.setCabCardIssDt(DateTime.Now.Date);
                                registrantDto.CabCardNbr = _mcsIrCredAssignDao.getCabCardSequence().ToString();
                                _registrantDao.updateRegistrant(registrantDto);
                                _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());
                                printCabCardVehicle(vehicleDto, vehicleSupplement, registrantDto, AppErrors, TempAuthCViewDto, fleetDto, elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                            }
                            else
                            {
                                printCabCardVehicle(vehicleDto, vehicleSupplement, registrantDto, AppErrors, TempAuthCViewDto, fleetDto, elecDelType, printerName, ref message, ds, count1, processableVehicleForPrintingST.Count, irpSessionContext, isForMobile);
                            }
                        }
                        else
                        {
                            // Vehicles whose NewPlateF is not A get no cab card; they are counted
                            // in totFailed without any error being recorded.
                            totFailed = totFailed + 1;
                        }
                    }
                    else
                    {
                        throw new Exception("No operation found please eneter 1-TA,2-Cabcard print.");
                    }

                    count1++;

                }
                // Flushes TA rows still in the DataSet. printTAVehicle exports on full buckets and
                // on the last queue index, so rows remain only when the last queued vehicles were
                // not printed, e.g. blocked by tear suspension. Passing TotalCount - 1 names this
                // file as the final part.
                if (taOrCab == TA)
                {
                    if (ds.HasChanges())
                    {
                        printTA(elecDelType, printerName, ref message, ds, TotalCount - 1, TotalCount, UtilSettings.BucketSizeForTearNCarbcardPrint, irpSessionContext);
                    }
                }

                ds.Dispose();

                _taCabResponse.TotalRequest = totRequest;
                _taCabResponse.TotalPrinted = totPrinted;
                _taCabResponse.TotalReportGenerated = totReportGenerated;
                _taCabResponse.TotalAlreadyGenerated = totAlreadyGenerated;
                _taCabResponse.TotalFailed = totFailed;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in print4Supplement(int)" + e.Message, e);
                throw e;
            }
            finally
            {
            }

            logger.debug("Exit :print4Supplement(int)");
            return result;
        }

        /// <summary>
        /// Fetches the CVIEW carrier data for each distinct USDOT of the vehicles
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleSupplementDtosList"></param>
        /// <param name="usdotAndCViewDtoValidated"></param>
        /// <param name="usdotNCViewDto"></param>
        public void callCviewToFetchData(SessionContext irpSessionContext, List<VehicleSupplementDto> vehicleSupplementDtosList, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotNCViewDto)
        {
            // Fills usdotNCViewDto with one CVIEW record per distinct USDOT of the given rows,
            // reusing records already held in usdotAndCViewDtoValidated and adding newly fetched
            // ones to both dictionaries.
            try
            {
                // getDistinctUsdotandTinList reduces the vehicle rows to distinct USDOT keys, so
                // vehicles sharing a carrier cause at most one request.
                List<KeyValuePair<int, int>> usdotList = _iIRPCViewQueryService.getDistinctUsdotandTinList(vehicleSupplementDtosList, true);

                foreach (KeyValuePair<int, int> kvp in usdotList)
                {
                    // A key already in this call's map is skipped; one found in the caller's
                    // dictionary is copied over without a request.
                    if (!usdotNCViewDto.ContainsKey(kvp.Key))
                    {
                        if (!usdotAndCViewDtoValidated.ContainsKey(kvp.Key))
                        {
                            UICOutput uICOutput = null;
                            CviewRequestObj cviewRequestObj = new CviewRequestObj();
                            cviewRequestObj.USDOT = kvp.Key.ToString();
                            cviewRequestObj.TIN = string.Empty;
                            cviewRequestObj.VIN = string.Empty;
                            cviewRequestObj.APPTYPE = "IRP";
                            cviewRequestObj.OFFICEID = irpSessionContext.OfficeId;
                            // The request carries only the USDOT, with TIN and VIN empty, under
                            // the IRP application type and the session's office, and is sent
                            // through the UIC connector as the CVIEW operation
                            // GetSingleUSDOTSearchData.
                            UICInput uICInput = new UICInput
                            {
                                ParameterDto = cviewRequestObj,
                                InterfaceName = "CVIEW",
                                OperationName = "GetSingleUSDOTSearchData",
                                UNAME = irpSessionContext.UserId,
                                Enitity = halocdn.Entity.CABCARD
                            };
                            // No request is sent when IsCVIEWPrismAvailable matches N; the USDOT
                            // then stays out of both maps and the card builders use an object that
                            // carries only the USDOT.
                            if (!StringUtil.equalsIgnoreCaseAnd("N", UtilSettings.IsCVIEWPrismAvailable))
                            {
                                uICOutput = _iUICConnectorQueryService.execute(uICInput, irpSessionContext);
                                // A null output or response leaves the USDOT unmapped, so a later
                                // call asks again. A returned record goes into both maps, which
                                // makes it available to later calls through the caller's
                                // dictionary.
                                if (uICOutput is not null && uICOutput.ResponseDto is not null)
                                {
                                    CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto = new CVIEWSingleUSDOTSearch();
                                    cviewSingleSearchResponseDto = (CVIEWSingleUSDOTSearch)uICOutput.ResponseDto;
                                    if (cviewSingleSearchResponseDto is not null)
                                    {
                                        usdotNCViewDto.Add(kvp.Key, cviewSingleSearchResponseDto);
                                        usdotAndCViewDtoValidated.Add(kvp.Key, cviewSingleSearchResponseDto);
                                    }
                                }
                            }
                        }
                        else
                        {
                            usdotNCViewDto.Add(kvp.Key, usdotAndCViewDtoValidated[kvp.Key]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }


        }

        /// <summary>
        /// Cab card generation for a single vehicle
        /// </summary>
        /// <returns></returns>
        public string generateCabCardVehicle(int accNo, short flNo, short flccyy, short flMnth, short supNo, int vehId) 
        {
            string result = "";
            VehicleDto vehicleDto = new VehicleDto();
            VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();
            RegistrantDto registrantDto = new RegistrantDto();
            FleetDto fltDto = new FleetDto();
            try
            {
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in generateCabCardVehicle" + e.Message, e);
                throw e;
            }

            logger.debug("Exit :generateCabCardVehicle");
            return result;
        }

        /// <summary>
        /// Builds the cab card of a vehicle and exports it as PDF
        /// </summary>
        /// <param name="vehicleDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="AppErrors"></param>
        /// <param name="cviewSingleSearchResponseDto"></param>
        /// <param name="fleetDto"></param>
        /// <param name="context"></param>
        private void printCabCardVehicle(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto,
        RegistrantDto registrantDto, AppErrors AppErrors, CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto, FleetDto fleetDto, string elecDelType, string PrinterName, ref string message, DataSet ds, int cabcardPresentCount, int TotalCount, SessionContext context, bool isForMobile = false)
        {
            // Builds one cab card: collects vehicle, registrant, carrier and address values, adds
            // one row each to ReportInfo, AccountInfo, FleetInfo and VehicleInfo plus padded
            // JurInfo rows, all keyed by the VIN in Key1, renders a barcode image, exports the
            // DataSet to one PDF and clears it. Any exception is rethrown to print4Supplement,
            // which ends the run.
            try
            {
                string modelYr = "";
                string vehMake = "";
                string vin = "";
                string bodyTy = "";
                string axlsNo = "";
                string seatsNo = "";
                string fuelTy = "";
                string niUnitNo = "";
                string plateSeqNbr = "";
                string irpAccountNbr = "";
                string suppNbr = "";
                string effDt = "";
                string unldnWt = "";
                string weightGrp = "";
                string mileagePercentage = "";
                string ownerName = "";
                int MaxVehWt = 0;
                string bsnType = "";
                string address1 = "";
                string address2 = "";
                string address3 = "";
                DateTime fltExpDt = DateTime.MinValue;
                string plateNo = "";
                string titleNo = "";
                string stickerNbr = "";
                string mCarrierUsDot = "";
                string mCarrierName = "";
                string pCarrierName = "";
                string prisamAddress1 = "";
                string prisamAddress2 = "";
                string mailAddress1 = "";
                string mailAddress2 = "";
                string mailAddress3 = "";
                string lesseeNm = "";
                string postalCode = "";
                string jur = "";
                string cvor = "";
                string cmbAx = "";
                McsIrRegOwnerAddrDto vehicleOwnerAddrDto = new McsIrRegOwnerAddrDto();
                // The registrant's P owner address feeds VehicleAdd1 and VehicleAdd2; when none is
                // found those columns stay unset.
                vehicleOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehicleSupplementDto.RegId);

                if (vehicleDto != null)
                {
                    modelYr = vehicleDto.getModelCcYy();
                    vehMake = vehicleDto.getModelMakeInd();
                    // A make code of OTH is replaced by the free-text ModelMakeOtherDesc.
                    if (StringUtil.equalsIgnoreCase(vehMake, "OTH"))
                    {
                        vehMake = vehicleDto.ModelMakeOtherDesc;
                    }
                    vin = vehicleDto.getVin();
                    bodyTy = vehicleDto.getBodyStyleInd();
                    seatsNo = vehicleDto.getSeats().ToString();
                    axlsNo = vehicleDto.getAxles().ToString();
                    cmbAx = vehicleDto.getCombinedAxles().ToString();
                    // In WY the fuel column holds N/A for trailer body styles and the raw fuel
                    // code otherwise; elsewhere the code is translated through the FUELTYPE table
                    // in the user's language.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WY"))
                    {
                        fuelTy = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes) ? "N/A" : vehicleDto.getFuelTypeInd();
                    }
                    else
                    {
                        fuelTy = _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", vehicleDto.getFuelTypeInd(), context.UserLanguagePref);
                    }
                    // Format "#,###,###" gives 12500 as "12,500" and 0 as an empty string, so a
                    // zero unladen weight prints blank.
                    unldnWt = vehicleDto.getUnladenWgt().ToString("#,###,###");
                }

                if (registrantDto != null)
                {
                    niUnitNo = registrantDto.getUnitNo();
                    ownerName = registrantDto.getOwnerName();
                    plateNo = registrantDto.getPlateNbr();
                    titleNo = registrantDto.getTitleNo();
                    stickerNbr = registrantDto.getStkrNbr();
                    // A registrant without a cab card issue date (DateTime.MinValue) leaves effDt
                    // empty instead of formatting the minimum date.
                    effDt = (registrantDto.getCabCardIssDt() == DateTime.MinValue) ? "" : registrantDto.getCabCardIssDt().ToString(halocdn.DateFormat);
                    weightGrp = registrantDto.getWgtGrpNo().ToString();
                    // With a USDOT on file, carrier name and address come from a USDOT
                    // address-change record for this supplement when one exists; otherwise from
                    // the CVIEW record when SafeF is N, a fixed notice with blank address when
                    // SafeF is Y, and the CVIEW record again in any other case.
                    if (registrantDto.UsdotNo > 0)
                    {
                        UsdotAddrChangeDto usdotAddrChangeDto = new UsdotAddrChangeDto();
                        usdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(registrantDto.AccountNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.FleetNo, registrantDto.SupNo, registrantDto.UsdotNo);

                        if (usdotAddrChangeDto != null)
                        {
                            prisamAddress1 = usdotAddrChangeDto.AddrLine1 + "  ";
                            prisamAddress2 = "  " + usdotAddrChangeDto.City + ", " + usdotAddrChangeDto.Jur + "  " + halocdn.AppUtil.convertZipCode(usdotAddrChangeDto.Zip, usdotAddrChangeDto.Jur);
                            cvor = usdotAddrChangeDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                            if (cviewSingleSearchResponseDto is not null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData is not null)
                                lesseeNm = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                            else
                                lesseeNm = "";
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "N") && cviewSingleSearchResponseDto is not null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData is not null)
                            {
                                lesseeNm = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                                prisamAddress1 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + "  ";
                                prisamAddress2 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City + " " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode;
                            }
                            else if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "Y"))
                            {
                                lesseeNm = "The Carrier Responsible for Safety is expected to change during the registration period.";
                                prisamAddress1 = string.Empty;
                                prisamAddress2 = string.Empty;
                            }
                            else
                            {
                                lesseeNm = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                                prisamAddress1 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + "  ";
                                prisamAddress2 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode;
                            }
                        }
                    }
                }
                if (vehicleSupplementDto != null)
                {
                    // Fleet number padded to three digits, so fleet 7 prints as "007" in FleetNo
                    // and in the barcode file name.
                    plateSeqNbr = vehicleSupplementDto.getFleetNo().ToString("000");
                    irpAccountNbr = UtilSettings.BaseJuris + vehicleSupplementDto.getAccountNo().ToString("0000000");
                }
                suppNbr = supNo.ToString();
                address1 = physicalAddressDto.Line1;
                address2 = physicalAddressDto.Line2;
                // City line: a non-empty city is followed by a comma, a blank one by a single
                // space, then the jurisdiction, two spaces and the ZIP from convertZipCode; a city
                // DOVER in DE gives "DOVER, DE  " followed by the converted ZIP.
                address3 = physicalAddressDto.CityDesc + (physicalAddressDto.CityDesc != "" ? ", " : " ") + physicalAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(physicalAddressDto.ZIP, physicalAddressDto.JUR);
                cvor = physicalAddressDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                // The mailing block prefers the mailing address. When its Line2 is blank the city
                // line moves up into mailAddress2 and mailAddress3 stays empty, so the card has no
                // blank middle line; without a mailing address the physical address is laid out
                // the same way.
                if (mailingAddressDto != null)
                {
                    mailAddress1 = mailingAddressDto.Line1;
                    if (mailingAddressDto.Line2.Trim() != "")
                    {
                        mailAddress2 = mailingAddressDto.Line2;
                        mailAddress3 = mailingAddressDto.CityDesc + (mailingAddressDto.CityDesc.Trim() != "" ? ", " : " ") + mailingAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(mailingAddressDto.ZIP, mailingAddressDto.JUR);
                    }
                    else
                    {
                        mailAddress2 = mailingAddressDto.CityDesc + (mailingAddressDto.CityDesc.Trim() != "" ? ", " : " ") + mailingAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(mailingAddressDto.ZIP, mailingAddressDto.JUR);
                        mailAddress3 = "";
                    }
                    postalCode = StringUtil.trimToEmpty(mailingAddressDto.ZIP);
                    jur = StringUtil.trimToEmpty(mailingAddressDto.JUR);
                    cvor = mailingAddressDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                }
                else
                {
                    mailAddress1 = address1;
                    if (address2.Trim() != "")
                    {
                        mailAddress2 = address2;
                        mailAddress3 = physicalAddressDto.CityDesc + (physicalAddressDto.CityDesc.Trim() != "" ? ", " : " ") + physicalAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(physicalAddressDto.ZIP, physicalAddressDto.JUR);
                    }
                    else
                    {
                        mailAddress2 = address3;
                        mailAddress3 = "";
                    }
                    postalCode = StringUtil.trimToEmpty(physicalAddressDto.ZIP);
                    jur = StringUtil.trimToEmpty(physicalAddressDto.JUR);
                }
                bsnType = fleetDto.getDba().Trim();
                setEMail(fleetDto.getEmailId());
                // Built from the fleet's expiry year, month and day; a combination that is not a
                // real date makes the DateTime constructor throw ArgumentOutOfRangeException.
                fltExpDt = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
                // The weight group supplies the maximum gross weights used in a jurisdiction row
                // when that jurisdiction has no weight selection of its own or its selected weight
                // is zero.
                WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                // Gross vehicle weight comes from getGVW for the base jurisdiction, except for
                // INTRASTATE fleets, which print the registrant's own GrossWgtQ.
                MaxVehWt = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), registrantDto.getWgtGrpNo(), UtilSettings.BaseJuris);
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    MaxVehWt = registrantDto.GrossWgtQ;
                }
                MileageDto baseJurMileageDto = _mileageDao.fetchMileage(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), UtilSettings.BaseJuris);
                if (baseJurMileageDto != null)
                {
                    mileagePercentage = baseJurMileageDto.getMileagePercentage().ToString("0.00000");
                }
                logger.debug("Enter :printCabCardVehicle()");
                int ResponseCodes = TaCabResponse.OUT_PUT_SUCCESS;

                // Second-resolution timestamp for the PDF name; the TA path uses milliseconds
                // instead.
                string curDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                // NewRow only creates detached rows; each counts in the DataSet once Rows.Add runs
                // further down, and the ReportInfo row is added last, after its barcode path is
                // known.
                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();
                DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                DataRow drAccountInfo = dtAccountInfo.NewRow();
                DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                DataRow drFleetInfo = dtFleetInfo.NewRow();
                DataTable dtVehicleInfo = ds.Tables["VehicleInfo"];
                DataRow drVehicleInfo = dtVehicleInfo.NewRow();
                DataTable dtJurInfo = ds.Tables["JurInfo"];
                DataRow drJurInfo = dtJurInfo.NewRow();

                #region ReportInfo
                // Header1 is set only for IRP and RESTRICTED fleets; other CMV types leave it
                // unset.
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.IRP))
                    drReportInfo["Header1"] = "PROVINCIAL CARRIER REGISTRY";
                else if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.RESTRICTED))
                    drReportInfo["Header1"] = UtilSettings.CMVReportHeader;
                drReportInfo["Header2"] = "MOTOR CARRIER SERVICES";
                drReportInfo["IssueDate"] = StringUtil.DateToString(registrantDto.CabCardIssueDate);
                // The cab card number is left-padded with zeros to seven characters, so "4521"
                // prints as "0004521".
                drReportInfo["CabCardID"] = registrantDto.CabCardNbr.PadLeft(7, '0');
                #endregion

                drVehicleInfo["RegDate"] = StringUtil.DateToString(vehicleSupplementDto.VehSupEffDt);
                // DC and WY cards get a flag column of Y for trailer body styles and N otherwise.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "DC", "WY"))
                {
                    drVehicleInfo["flag"] = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes) ? "Y" : "N";
                }
                // Looks up the vehicle supplement in which this plate was first assigned within
                // the fleet year; its registrant's RegEffDate becomes SuppEffDate. When none is
                // found the current registrant is used and SuppEffDate is left empty.
                VehicleSupplementDto firstPlateVehSuppDto = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.PlateNbr);
                RegistrantDto firstPlateRegistrantDto = null;
                if (firstPlateVehSuppDto == null)
                {
                    firstPlateRegistrantDto = registrantDto;
                }
                else
                {
                    firstPlateRegistrantDto = _registrantDao.fetchRegistrantDetails(firstPlateVehSuppDto.RegId);
                }
                DateTime plateRegEffDate = default(DateTime);
                if (supplementDto != null)
                {
                    plateRegEffDate = firstPlateRegistrantDto.RegEffDate;
                }

                #region FleetInfo
                // In WV and ID, trailer, logo and permanent trailer fleets print the permanent
                // label instead of an expiry date.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "WV", "ID"))
                {
                    drFleetInfo["FleetExpDt"] = StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, FleetTypes.Trailer, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet) ? AppResources.lblPermanent : StringUtil.DateToString(fltExpDt);
                }
                else
                {
                    drFleetInfo["FleetExpDt"] = StringUtil.DateToString(fltExpDt);
                }
                // The fleet effective date is the later of payment date and supplement effective
                // date; for an RWC supplement of an INTRASTATE fleet whose AAVTSmartDt differs
                // from its effective date, AAVTSmartDt replaces it.
                drFleetInfo["FleetEffDt"] = supplementDto.PaymentD > supplementDto.SuppEffDate ? StringUtil.DateToString(supplementDto.PaymentD) : StringUtil.DateToString(supplementDto.SuppEffDate);
                drFleetInfo["EnforcementDate"] = StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, FleetTypes.Trailer, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet) ? "PERM" : StringUtil.DateToString(StringUtil.ConvertToDateTime(fltExpDt));
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RWC") && supplementDto.AAVTSmartDt != supplementDto.SuppEffDate && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    drFleetInfo["FleetEffDt"] = StringUtil.DateToString(supplementDto.AAVTSmartDt);
                }
                drFleetInfo["SuppEffDate"] = firstPlateVehSuppDto != null ? StringUtil.DateToString(plateRegEffDate) : string.Empty;
                // Two-digit expiry year: a four-digit year keeps only its last two digits.
                drFleetInfo["FlYear"] = fleetDto.FltExpYear.ToString().Substring(2, 2);
                drFleetInfo["SalesTaxExpF"] = fleetDto.SalesTaxExemptF;
                drFleetInfo["OfficeId"] = registrantDto.OfficeId;
                // RESTRICTED and INTRASTATE fleets take their carrier type description from
                // FLTTYPEI, other fleets from FLTTYPE.
                if (StringUtil.equalsIgnoreCaseOr(fleetDto.CMVFleetType, CMV_FLEET_TYPES.RESTRICTED, CMV_FLEET_TYPES.INTRASTATE))
                {
                    drFleetInfo["CarrierType"] = _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, context.UserLanguagePref);
                }
                else
                {
                    drFleetInfo["CarrierType"] = _iCodeTableQueryService.getCodeTableDesc("FLTTYPE", fleetDto.FltType, context.UserLanguagePref);
                }
                drFleetInfo["FleetType"] = fleetDto.FltType;
                drVehicleInfo["PlateNo"] = plateNo;
                drVehicleInfo["TitleNo"] = titleNo;
                if (vehicleOwnerAddrDto != null)
                {
                    drVehicleInfo["VehicleAdd1"] = vehicleOwnerAddrDto.AddrLine1.ToUpper();
                    // Second owner-address line, upper-cased: Line2 followed by a comma when
                    // present, then the city with a comma when present, the jurisdiction, two
                    // spaces and the converted ZIP.
                    drVehicleInfo["VehicleAdd2"] = (vehicleOwnerAddrDto.AddrLine2.ToUpper().Trim().Equals("") ? "" : vehicleOwnerAddrDto.AddrLine2.ToUpper() + ",") + " " + vehicleOwnerAddrDto.City.ToUpper() + (vehicleOwnerAddrDto.City.ToUpper() != "" ? ", " : " ") + vehicleOwnerAddrDto.Jur.ToUpper() + "  " + halocdn.AppUtil.convertZipCode(vehicleOwnerAddrDto.Zip.ToUpper(), vehicleOwnerAddrDto.Jur.ToUpper());
                }
                drFleetInfo["RegName"] = fleetDto.RegistrantName;
                drFleetInfo["Name2"] = fleetDto.Name2;
                #endregion

                #region AccountInfo
                drAccountInfo["MailingAddr1"] = mailAddress1;
                drAccountInfo["MailingAddr2"] = mailAddress2;
                // MailingAddr3 and the country label are written only when a third line exists;
                // CVOR is assigned again further down from the fleet's CVOR number, and that later
                // value is the one kept.
                if (mailAddress3.Trim() != "")
                {
                    drAccountInfo["MailingAddr3"] = mailAddress3;
                    drAccountInfo["CVOR"] = cvor;
                }
                else
                {
                    drAccountInfo["MailingAddr3"] = "";
                }
                if (supplementDto != null && supplementDto.CreateUserId != null)
                {
                    drAccountInfo["Name1"] = supplementDto.CreateUserId.ToUpper();
                }
                drAccountInfo["PhAddr1"] = address1;
                drAccountInfo["PhAddr2"] = address2;
                drAccountInfo["PhAddr3"] = address3;
                drAccountInfo["ownerName"] = fleetDto.DBA;
                drAccountInfo["AccountInfoCan"] = accountNo.ToString();
                drFleetInfo["FleetNo"] = plateSeqNbr;
                drFleetInfo["SuppNo"] = supNo.ToString("000");
                // The USDOT prints nine digits zero-padded, e.g. 123456 as "000123456", only when
                // SafeF is N and the registrant's USDOT is positive.
                drAccountInfo["UsDot"] = (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "N") && registrantDto.UsdotNo > 0) ? registrantDto.UsdotNo.ToString("000000000").Trim() : string.Empty;
                // CT takes the county from the TownShipId of the registrant's D owner address,
                // printing empty for an empty id or "0"; with no D address the column stays unset.
                // Other jurisdictions use the physical address county code.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "CT"))
                {
                    McsIrRegOwnerAddrDto _regOwnerAddrDto = new McsIrRegOwnerAddrDto();
                    _regOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("D", vehicleSupplementDto.RegId);
                    if (_regOwnerAddrDto != null)
                        drAccountInfo["CountyCd"] = string.IsNullOrEmpty(_regOwnerAddrDto.TownShipId) || _regOwnerAddrDto.TownShipId == "0" ? string.Empty : _regOwnerAddrDto.TownShipId;
                }
                else
                {
                    drAccountInfo["CountyCd"] = physicalAddressDto.CountyCode;
                }

                drAccountInfo["DBAName"] = ownerName;
                // accountDto is replaced here by the registrant's account; the IFTA number below
                // and the barcode built later both read this account.
                accountDto = _iAccountQueryService.getAccount(registrantDto.AccountNo);
                // mCarrierName and pCarrierName are empty at this point, so MCarrierName ends as
                // the lease notice when SafeF is Y and empty otherwise, and MCarrierUsDot as
                // NODOT# or eight zeros.
                if (mCarrierName == "")
                {

                    if (vehicleSupplementDto.getSafeF() == "Y")
                        drFleetInfo["MCarrierName"] = "Carrier must provide a copy of the current Lease Agreement with new Motor Carrier USDOT NO. The Carrier Responsible for Safety is expected to change during the registration period";
                }
                else
                {
                    drFleetInfo["MCarrierName"] = mCarrierName;
                }
                if (vehicleSupplementDto.getSafeF() == "Y")
                {
                    drFleetInfo["MCarrierUsDot"] = "NODOT#";
                }
                else
                {
                    drFleetInfo["MCarrierUsDot"] = mCarrierUsDot.PadLeft(8, '0');
                }

                if (pCarrierName == "" && vehicleSupplementDto.getSafeF() != "Y")
                {
                    drFleetInfo["MCarrierName"] = "";
                }
                else if (pCarrierName != "")
                {
                    drFleetInfo["MCarrierName"] = pCarrierName;
                }
                if (accountDto != null)
                {
                    drVehicleInfo["IFTANo"] = accountDto.IFTAAccountNo;
                }
                drFleetInfo["RegName"] = StringUtil.trimToEmpty(fleetDto.RegistrantName);
                drFleetInfo["DBAName"] = StringUtil.trimToEmpty(registrantDto.OwnerName);
                drVehicleInfo["ownerName"] = StringUtil.trimToEmpty(fleetDto.getDba());
                // A CVOR number greater than zero prints as nine digits zero-padded; zero or less
                // prints empty. This write replaces the country label set above.
                drAccountInfo["CVOR"] = fleetDto.FlCvor > 0 ? fleetDto.FlCvor.ToString("000000000") : "";
                drVehicleInfo["CabIssueDate"] = StringUtil.DateToString(registrantDto.CabCardIssueDate);
                drVehicleInfo["LessorName"] = registrantDto.OwnerName;
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WY"))
                {
                    // WY enforcement date is the day after fleet expiry moved three months on: an
                    // expiry on day 31 of month 3 gives day 1 of month 4, then day 1 of month 7.
                    DateTime enforcementDate = new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay()).AddDays(1).AddMonths(3);
                    drVehicleInfo["EnforcementDt"] = StringUtil.DateToString(enforcementDate);
                }
                else
                {
                    DateTime fleetExpiryDate = new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay());
                    // Elsewhere trailer fleets print PERMANENT, and other fleets print the day
                    // after fleet expiry.
                    drVehicleInfo["EnforcementDt"] = fleetDto.FltType == FleetTypes.Trailer ? "PERMANENT" : StringUtil.DateToString(fleetExpiryDate.AddDays(1));
                }
                drVehicleInfo["SP"] = registrantDto.SpecialPMTF == "Y" ? "OVERLENGTH" : UtilSettings.BaseJuris;
                if (prisamAddress1 == "")
                {
                    drAccountInfo["PrisamAddr1"] = "";
                }
                else
                {
                    drAccountInfo["PrisamAddr1"] = prisamAddress1;
                }
                if (prisamAddress2 == "")
                {
                    drAccountInfo["PrisamAddr2"] = "";
                }
                else
                {
                    drAccountInfo["PrisamAddr2"] = prisamAddress2;
                }
                drAccountInfo["Key1"] = vin;
                dtAccountInfo.Rows.Add(drAccountInfo);
                #endregion

                #region FleetInfo
                string restrictedPlate = StringUtil.trimToEmpty(registrantDto.RestrictedPlateType);
                if (StringUtil.isNotBlank(restrictedPlate))
                {
                    restrictedPlate = _iCodeTableQueryService.getCodeTableDesc("RESTPLTTYPE", restrictedPlate, context.UserLanguagePref);
                    StringBuilder formattedPlateType = new StringBuilder();
                    for (int i = 0; i < restrictedPlate.Length; i++)
                    {
                        formattedPlateType.Append(restrictedPlate[i]);
                        if (i != restrictedPlate.Length - 1)
                        {
                            formattedPlateType.Append('\n');
                        }
                    }
                    int length = 43;
                    restrictedPlate = formattedPlateType.ToString();
                    if (restrictedPlate.Length < 16)
                    {
                        length = 23;
                    }
                    else if (restrictedPlate.Length >= 16 && restrictedPlate.Length < 26)
                    {
                        length = 32;
                    }
                    else if (restrictedPlate.Length >= 26 && restrictedPlate.Length < 40)
                    {
                        length = 35;
                    }
                    restrictedPlate = StringUtil.center(restrictedPlate, length, '\n');
                }
                drVehicleInfo["PlateClass"] = restrictedPlate;
                drVehicleInfo["VehicleIdentification"] = vin;
                drFleetInfo["RegMTH"] = fleetDto.getFltExpMonth().ToString("00");
                // A four-digit registration year for demo installations and for ID, DC, CT, AB, BC
                // and MO; other jurisdictions get the last two digits.
                drFleetInfo["RegYear"] = (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC", "MO")) ? fleetDto.getFltExpYear().ToString("0000") : fleetDto.getFltExpYear().ToString().Substring(2, 2);
                drFleetInfo["OperationalDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fltExpDt));
                drFleetInfo["PolicyExpiry"] = modelYr;
                drFleetInfo["CabCardIssue"] = StringUtil.DateToString(supplementDto.SuppEffDate);
                drFleetInfo["Key1"] = vin;

                dtFleetInfo.Rows.Add(drFleetInfo);
                #endregion

                #region VehicleInfo
                drVehicleInfo["UnitNo"] = niUnitNo;
                drVehicleInfo["ModelYear"] = modelYr;
                drVehicleInfo["VehMake"] = vehMake;
                drVehicleInfo["VehType"] = bodyTy;
                drVehicleInfo["SP"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? registrantDto.TitleJur : UtilSettings.BaseJuris;
                drVehicleInfo["CoFl"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? fleetDto.FltType : "IRP";
                drVehicleInfo["TruckCount"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? _iCodeTableQueryService.getCodeTableDesc("OPRTYPE", vehicleSupplementDto.OperationTypeCode, context.UserLanguagePref) : "I";
                drVehicleInfo["AxlesNo"] = axlsNo;
                drVehicleInfo["CmbAx"] = cmbAx;
                drVehicleInfo["SeatsNo"] = seatsNo;
                drVehicleInfo["FuelType"] = StringUtil.trimToEmpty(fuelTy);
                drVehicleInfo["Vin"] = vin;
                // PlateClass is assigned here after the earlier write, so the card shows at most
                // the last six VIN characters; a VIN of six characters or fewer is used whole.
                drVehicleInfo["PlateClass"] = (vin.Length > 6) ? vin.Substring(vin.Length - 6) : vin;
                drVehicleInfo["UnldnWeight"] = unldnWt;
                // Demo installations and CT, AB, BC and ON print the gross weight zero-padded to
                // six digits (36287 as "036287"); others print "36,287", or nothing for trailer
                // body styles.
                if (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "CT", "AB", "BC", "ON"))
                {
                    drVehicleInfo["GrossVehWeight"] = MaxVehWt.ToString("000000");
                }
                else
                {
                    drVehicleInfo["GrossVehWeight"] = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()) ? string.Empty : MaxVehWt.ToString("#,###,###");
                }

                // Plate owner and vehicle owner RIN values print as nine digits, zero-padded.
                drVehicleInfo["PlateOwnerRIN"] = fleetDto.FlFleetRin.ToString("000000000");
                drVehicleInfo["VehicleOwnerRIN"] = registrantDto.OwnerRin.ToString("000000000");
                string VehColor = "";
                if (vehicleDto.Color != "") VehColor = vehicleDto.Color.ToString();
                drVehicleInfo["Colour"] = VehColor;
                drVehicleInfo["BodyType"] = vehicleDto.LcsBodyType;
                drVehicleInfo["VehicleModel"] = vehicleDto.ModelModelInd;
                // NewDecal is Y only when the vehicle has StkrAssignF Y and IssueNewDecal is true.
                drVehicleInfo["NewDecal"] = (StringUtil.equalsIgnoreCase(vehicleSupplementDto.StkrAssignF, "Y") ? "Y" : "N");
                if (!issueNewDecal)
                {
                    drVehicleInfo["NewDecal"] = "N";
                }
                // Month abbreviation of the fleet expiry date, upper-cased; "MMM" follows the
                // current culture's month names.
                drVehicleInfo["FlMonth"] = (StringUtil.ConvertToDateTime(fltExpDt)).ToString("MMM").ToUpper();
                // SP is written three times in this method and the last write stands: outside ID,
                // MO, MB and FL it ends as the sticker number, otherwise as the title jurisdiction
                // for INTRASTATE fleets or the base jurisdiction.
                if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && !StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "MO", "MB", "FL"))
                {
                    drVehicleInfo["SP"] = registrantDto.StkrNbr;
                }
                dtVehicleInfo.Rows.Add(drVehicleInfo);
                #endregion

                #region JurInfo
                int count = 0;
                // Jurisdiction rows follow the supplement's mileage rows in the order
                // sortMileageDto returns.
                MileageDto[] mileageDtos = _mileageDao.getMileageDtoFor(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                mileageDtos = _iMileageQueryService.sortMileageDto(mileageDtos, false);
                string grossVehWeightForIndividulaJur = "";
                List<WeightDto> weightDtoListOfTemp = new List<WeightDto>();
                // Jurisdictions listed for country code C; membership decides whether a row's
                // weight comes from WgtKgs and MaxGrossWgtKgs or from WgtQ and getMaxGrossWgtQ.
                List<string> countryCode = _cdJurQueryService.getJurisByCountryCode("C");

                for (int index = 0; mileageDtos != null && index < mileageDtos.Length; index++)
                {
                    logger.debug("printCabCardVehicle() : Entered mileageDtos loop");
                    // A mileage row is listed when its jurisdiction is non-empty, or the vehicle
                    // has a trailer body style, or the fleet has commodity class T or fleet type
                    // Trailer.
                    if (mileageDtos[index].Jur != string.Empty || StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()) || StringUtil.equalsIgnoreCase(fleetDto.CommodityClass, "T") || StringUtil.equalsIgnoreCase(fleetDto.FltType, FleetTypes.Trailer))
                    {
                        // Mileage rows of type N get no jurisdiction row.
                        if (mileageDtos[index].getMileageType().Trim() != "N")
                        {

                            DataRow drJurInfo2 = dtJurInfo.NewRow();
                            logger.debug("printCabCardVehicle() :before fetchWeightGroupSelection loop");
                            // The jurisdiction's own weight selection; when found it is also kept
                            // in weightDtoListOfTemp, which the barcode helper receives.
                            WeightDto wgtDto = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), mileageDtos[index].getJur(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                            logger.debug("printCabCardVehicle() :after fetchWeightGroupSelection loop");
                            if (wgtDto != null)
                            {
                                weightDtoListOfTemp.Add(wgtDto);
                            }
                            // For a listed jurisdiction a non-zero selected weight is used,
                            // formatted "000000" for demo, ID, CT, AB, BC and ON and "#,###,###"
                            // elsewhere; without one the group maximum is used, zero-padded to six
                            // digits.
                            if (countryCode.Contains(mileageDtos[index].getJur()))
                            {
                                if (wgtDto != null && wgtDto.WgtKgs != 0)
                                {
                                    grossVehWeightForIndividulaJur = IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC", "ON") ? wgtDto.WgtKgs.ToString("000000") : wgtDto.WgtKgs.ToString("#,###,###");
                                }
                                else
                                {
                                    grossVehWeightForIndividulaJur = weightGroupDto.MaxGrossWgtKgs.ToString("000000");
                                }
                            }
                            else
                            {
                                if (wgtDto != null && wgtDto.getWgtQ() != 0)
                                {
                                    grossVehWeightForIndividulaJur = IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC", "ON") ? wgtDto.WgtQ.ToString("000000") : wgtDto.WgtQ.ToString("#,###,###");
                                }
                                else
                                {
                                    if (weightGroupDto.getMaxGrossWgtQ() > 0)
                                    {
                                        grossVehWeightForIndividulaJur = IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC", "ON") ? weightGroupDto.getMaxGrossWgtQ().ToString("000000") : weightGroupDto.getMaxGrossWgtQ().ToString("#,###,###");
                                    }
                                    else
                                    {
                                        // A maximum of zero or less prints zero-padded, so zero
                                        // shows as "000000".
                                        grossVehWeightForIndividulaJur = weightGroupDto.getMaxGrossWgtQ().ToString("000000");
                                    }
                                }
                            }


                            // Outside the base jurisdiction, trailer body styles show JurName **
                            // and WeightGrp ******.
                            if (mileageDtos[index].Jur != UtilSettings.BaseJuris && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()))
                            {
                                drJurInfo2["JurName"] = "**";
                            }
                            else
                            {
                                drJurInfo2["JurName"] = mileageDtos[index].getJur();
                            }

                            // FT, ST and TL body styles show QUAL as their weight in the base
                            // jurisdiction.
                            if (mileageDtos[index].getJur() == UtilSettings.BaseJuris && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, "FT", "ST", "TL"))
                            {
                                grossVehWeightForIndividulaJur = "QUAL";
                            }

                            // Weights above 80000 in AL show QUAL: "85,000" loses its comma,
                            // parses as 85000 and is replaced.
                            if (mileageDtos[index].getJur() == "AL" && grossVehWeightForIndividulaJur != "QUAL" && Convert.ToInt32(grossVehWeightForIndividulaJur.Replace(",", "")) > 80000)
                            {
                                grossVehWeightForIndividulaJur = "QUAL";
                            }

                            string countryCd = halocdn.AppUtil.getCountryCode(mileageDtos[index].getJur());

                            if (mileageDtos[index].Jur != UtilSettings.BaseJuris && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()))
                            {
                                drJurInfo2["WeightGrp"] = "******";
                            }
                            else
                            {
                                // QC rows show combined axles instead of a weight: 5 axles print
                                // as "000005  axles".
                                if (mileageDtos[index].getJur() == "QC")
                                {
                                    drJurInfo2["WeightGrp"] = vehicleDto.getCombinedAxles().ToString("000000") + "  axles";
                                }
                                else
                                {
                                    // For a Canadian base jurisdiction the weight text gets a unit
                                    // suffix by the row's country code: CA rows end in two spaces
                                    // and kg, others in two spaces and lb.
                                    if (IsCanadianJurisdiction)
                                    {
                                        if (countryCd.Equals("CA"))
                                        {

                                            drJurInfo2["WeightGrp"] = (grossVehWeightForIndividulaJur) + (mileageDtos[index].getJur().Equals("QC") ? "" : "  kg").ToString();
                                        }
                                        else //For US States
                                        {
                                            drJurInfo2["WeightGrp"] = (grossVehWeightForIndividulaJur) + (mileageDtos[index].getJur().Equals("QC") ? "" : "  lb").ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise CA rows multiply the weight by 0.45359237 and
                                        // round with Convert.ToInt32: 10000 gives 4535.9237, which
                                        // becomes 4536 and prints as "004536" for demo, ID, CT, AB
                                        // and BC or "4,536" elsewhere. Other rows print the weight
                                        // text unchanged.
                                        if (countryCd.Equals("CA"))
                                        {
                                            if (StringUtil.ConvertToInt(grossVehWeightForIndividulaJur.Replace(",", "")) > 0)
                                            {
                                                drJurInfo2["WeightGrp"] = IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC") ? Convert.ToInt32(Convert.ToInt32(grossVehWeightForIndividulaJur.Replace(",", "")) * 0.45359237m).ToString("000000") : Convert.ToInt32(Convert.ToInt32(grossVehWeightForIndividulaJur.Replace(",", "")) * 0.45359237m).ToString("#,###,###");
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = Convert.ToInt32(Convert.ToInt32(grossVehWeightForIndividulaJur.Replace(",", "")) * 0.45359237m).ToString("000000");
                                            }
                                        }
                                        else
                                        {
                                            if (StringUtil.equalsIgnoreCase(grossVehWeightForIndividulaJur, "QUAL"))
                                            {
                                                drJurInfo2["WeightGrp"] = grossVehWeightForIndividulaJur;
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = grossVehWeightForIndividulaJur;
                                            }
                                        }
                                    }
                                }
                            }
                          
                            // count holds only real jurisdiction rows and decides how many padding
                            // rows follow.
                            count++;
                            drJurInfo2["Key1"] = vin;
                            dtJurInfo.Rows.Add(drJurInfo2);
                        }
                    }
                    logger.debug("printCabCardVehicle() :Exit mileageDtos loop");
                }

                logger.debug("printCabCardVehicle() :before for (int i = count; i < 60; i++) loop");
                // JurInfo is padded to a fixed row count per card: 71 for demo, AB and BC, 58 for
                // ID, 65 elsewhere. With 12 real rows and 65 as the count, 53 rows with JurName **
                // and WeightGrp ****** are added; with count already at or past it, none are.
                int jurRowCount = 0;
                if (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "AB", "BC"))
                {
                    jurRowCount = 71;
                }
                else if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID"))
                {
                    jurRowCount = 58;
                }
                else
                {
                    jurRowCount = 65;
                }
                for (int i = count; i < jurRowCount; i++)
                {
                    DataRow dr = dtJurInfo.NewRow();
                    dr["JurName"] = "**";
                    dr["WeightGrp"] = "******";
                    dr["Key1"] = vin;
                    dtJurInfo.Rows.Add(dr);
                }
                logger.debug("printCabCardVehicle() :after for (int i = count; i < 60; i++) loop");
                #endregion

                logger.debug("printCabCardVehicle() :before barcode");

                #region BarCode
                string barcodePath = string.Empty;
                string barcodeString = string.Empty;
                barcodePath = ReportFolderPath.IRP.CabcardBarcodePath;

                // The barcode folder is created on first use.
                if (!Directory.Exists(barcodePath))
                {
                    Directory.CreateDirectory(barcodePath);
                }

                // Name made of "Barcode", the account, fleet, supplement and vehicle id separated
                // by dots, followed directly by a yyyy-MM-dd-HH-mm-ss stamp and ".jpg".
                string barcodeFileName = "Barcode" + accountNo.ToString() + "." + plateSeqNbr + "." + supNo.ToString() + "." + vehicleDto.getVehId().ToString() + ((DateTime.Now).ToString("yyyy-MM-dd-HH-mm-ss")) + ".jpg";

                // The Barcode helper is resolved from the container for each card and initialised
                // with the current account, fleet, physical address, the weight selections
                // collected above and the mileage rows; getBarCode then returns the payload that
                // is encoded and also stored in barCodeString.
                Barcode barCodeData = _iUnityContainer.Resolve<Barcode>();
                barCodeData.Init(accountDto, fleetDto, physicalAddressDto, weightDtoListOfTemp, mileageDtos.ToList());
                barcodeString = barCodeData.getBarCode(vehicleDto, vehicleSupplementDto, registrantDto, supplementDto, cviewSingleSearchResponseDto, isForMobile);
                int barCodeSize = 350;
                int barcodeOption1 = -1;
                int barcodeOption2 = -1;
                int barcodeOption3 = -1;
                // Demo installations and ID, AB, BC, FL, MO and MB pass their own three options to
                // generateBarcode; all others pass -1 for each.
                if (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "AB", "BC", "FL", "MO", "MB"))
                {
                    barcodeOption1 = 1;
                    barcodeOption2 = 10;
                    barcodeOption3 = 50;
                }
                // generateBarcode writes the image and its returned path goes into BarCodeImage,
                // which the report reads.
                string barcodeImagePath = halocdn.AppUtil.generateBarcode(barcodeString, barcodePath + barcodeFileName, barCodeSize, barcodeOption1, barcodeOption2, barcodeOption3);
                drReportInfo["BarCodeImage"] = barcodeImagePath;
                #endregion

                drReportInfo["watermark"] = StringUtil.trimToEmpty(IrpSettings.WaterMarkTxt);
                drReportInfo["Key1"] = vin;
                dtReportInfo.Rows.Add(drReportInfo);

                logger.debug("printCabCardVehicle() :BucketSizeForTearNCarbcardPrint ");
                int bucketSizeForTearNCarbcardPrint = UtilSettings.BucketSizeForTearNCarbcardPrint;
                logger.debug("printCabCardVehicle() : BucketSizeForTearNCarbcardPrint" + UtilSettings.BucketSizeForTearNCarbcardPrint.ToString());
                // PDF base name from "CabCard_", account, fleet, expiry year and month,
                // supplement, VIN and the timestamp, separated by dots; getReportFileName then
                // adds the PDF suffix and the user id, or an empty id when context is null.
                string fileName = "CabCard_" + accountNo + "." + fltNo + "." + fltExpCcYy + "." + fltExpMm + "." + supNo + "." + vin + "." + curDate;
                fileName = halocdn.AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, context == null ? String.Empty : context.getUserId());
                string PdfPath = ReportFolderPath.IRP.CabCardPdf + fileName;

                if (!Directory.Exists(ReportFolderPath.IRP.CabCardPdf))
                {
                    Directory.CreateDirectory(ReportFolderPath.IRP.CabCardPdf);
                }
                try
                {
                    // INTRASTATE fleets use the intrastate cab card report, all others the
                    // standard one; any export failure is logged and rethrown with the cause
                    // attached, and the card is then not recorded.
                    halocdn.AppUtil.reportLoadAndExportToDisk(false, false, StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? Urls.CrystalRepots.CabCardIntraStatePrint : Urls.CrystalRepots.CabCardPrint, ds, string.Empty, string.Empty, PdfPath, true);

                    string programName = string.Empty;
                    // Delivery type P with a printer name counts the card as printed.
                    if (elecDelType != null && PrinterName != null && StringUtil.equalsIgnoreCase(elecDelType, "P")) //P For PrintServer
                    {
                        Dictionary<string, object> prsq = new Dictionary<string, object>();
                        if (UtilSettings.PrintServiceClientType == "ID")
                        {
                            prsq.Add("SearchKey",
                      supplementDto.AccountNbr.ToString() + "#" + supplementDto.FltNbr.ToString("000") + "#" + supplementDto.FltExpCcYy.ToString() + "#" + supplementDto.SuppNbr.ToString());
                            //Adding Printer Tray to print sheet and sticker once
                            if (!StringUtil.equalsIgnoreCase(vehicleSupplementDto.StkrAssignF, "Y"))
                            {
                                prsq.Add("PrintTray", "No Sticker");
                            }
                            else
                            {
                                string printTray = String.Empty;
                                // The sticker tray rotates every three years from
                                // PrintServiceStartYear: with (expiry year - start year) mod 3
                                // made positive, 0 is White, 1 Red and 2 Blue. Five years after
                                // the start gives 2, Blue; one year before gives -1, then 1, Red.
                                short startYear = StringUtil.ConvertToShort(UtilSettings.PrintServiceStartYear);
                                int diffInYears = fleetDto.FltExpYear - startYear;
                                int modResult = diffInYears % 3;
                                modResult = Math.Abs(modResult);
                                if (modResult == 0)
                                {
                                    printTray = "White";
                                }
                                else if (modResult == 1)
                                {
                                    printTray = "Red";
                                }
                                else if (modResult == 2)
                                {
                                    printTray = "Blue";
                                }
                                prsq.Add("PrintTray", printTray);
                            }
                            // With IssueNewDecal false the tray is set to No Sticker, whatever the
                            // rotation gave.
                            if (!this.issueNewDecal)
                            {
                                prsq["PrintTray"] = "No Sticker";
                            }
                        }
                        cabcardsSuccessfullyPrinted++;
                    }
                }
                catch (Exception clrEx)
                {
                    logger.fatal("Exception in TaCabCardPrint.printCabCardVehicle():Constants.AppUtil.reportLoadAndExportToDisk" + clrEx.Message);
                    throw new Exception("Exception in TaCabCardPrint.printCabCardVehicle():Constants.AppUtil.reportLoadAndExportToDisk" + clrEx.Message, clrEx);
                }
                // The path and payload are recorded only after a successful export, and the
                // DataSet is cleared so the next card starts with empty tables.
                taCabCardFiles.Add(PdfPath);
                barCodeString.Add(barcodeString);
                ds.Clear();

                //Increment for valid
                if ((cabcardPresentCount + 1) % bucketSizeForTearNCarbcardPrint == 0)
                {
                    cabcardsSuccessfullyGenerated += 1;
                }
                else
                {
                    cabcardsSuccessfullyGenerated += 1;
                }

                // Counted once per card built, alongside cabcardsSuccessfullyGenerated.
                totReportGenerated = totReportGenerated + 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one vehicle's TA rows to the shared DataSet and, when the vehicle completes a
        /// bucket of BucketSizeForTearNCarbcardPrint or is the last in the queue, has printTA
        /// export everything collected so far as one PDF. TaPresentCount is the vehicle's index in
        /// the sorted queue and TotalCount the queue size. Any exception is wrapped with this
        /// method's name.
        /// </summary>
        public void printTAVehicle(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, CVIEWSingleUSDOTSearch cviewSingleSearchResponseDto, string elecDelType, string PrinterName, ref string message, DataSet ds, int TaPresentCount, int TotalCount, SessionContext context = null, bool isForMobile = false)
        {
            try
            {
                string regAcronymName = "";
                string bsnType = "";
                string tearNo = "";
                string plateNo = "";
                string modelYr = "";
                string vehMake = "";
                string faxNo = "";
                string niUnitNo = "";
                string vin = "";
                string maxVehWt = "";
                string effDt = "";
                string tmpAuthDt = "";
                string titleNo = "";
                string bodyTy = "";
                string colour = "";
                string seatsNo = "";
                string prisamAddress1 = string.Empty;
                string prisamAddress2 = string.Empty;
                string address1 = string.Empty;
                string address2 = string.Empty;
                string address3 = string.Empty;
                string companyNameA = string.Empty;
                string postalCode = "";
                string jur = "";
                string CVOR = "";
                string stickerNbr = "";
                string axlsNo = "";
                string fuelTy = "";
                WeightGroupDto wgdto = null;
                string tempAuthNbr = reasonForThisAuthority;
                regAcronymName = fleetDto.RegAcronym + " " + fleetDto.DBA;
                bsnType = fleetDto.getDba();
                if (fleetDto.getFaxNbr().Trim().Length > 6)
                {
                    faxNo = fleetDto.getFaxNbr().Trim().Substring(0, 3) + "-" + fleetDto.getFaxNbr().Trim().Substring(3, 3) + "-" + fleetDto.getFaxNbr().Trim().Substring(6, fleetDto.getFaxNbr().Trim().Length - 6);
                }
                else
                {
                    faxNo = fleetDto.getFaxNbr();
                }
                this.setEMail(fleetDto.getEmailId());
                // The TA address block uses the mailing address when present, else the physical
                // one; its jur and postalCode later feed the address barcode. The city line here
                // has a single space and no comma before the jurisdiction.
                if (this.mailingAddressDto != null)
                {
                    address1 = this.mailingAddressDto.Line1;
                    address2 = this.mailingAddressDto.Line2;
                    address3 = this.mailingAddressDto.CityDesc + " " + this.mailingAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(this.mailingAddressDto.ZIP, this.mailingAddressDto.JUR);
                    CVOR = mailingAddressDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                    postalCode = mailingAddressDto.ZIP;
                    jur = mailingAddressDto.JUR;
                }
                else
                {
                    address1 = this.physicalAddressDto.Line1;
                    address2 = this.physicalAddressDto.Line2;
                    address3 = this.physicalAddressDto.CityDesc + " " + this.physicalAddressDto.JUR + "  " + halocdn.AppUtil.convertZipCode(this.physicalAddressDto.ZIP, this.physicalAddressDto.JUR);
                    postalCode = physicalAddressDto.ZIP;
                    jur = physicalAddressDto.JUR;
                }

                if (registrantDto != null)
                {
                    plateNo = registrantDto.getPlateNbr();
                    niUnitNo = registrantDto.getUnitNo();
                    // Carrier name and address follow the same order as on the cab card: USDOT
                    // address-change record, then the CVIEW record when SafeF is N, the fixed
                    // notice when SafeF is Y, and the CVIEW record in any other case.
                    if (registrantDto.UsdotNo > 0)
                    {
                        UsdotAddrChangeDto usdotAddrChangeDto = new UsdotAddrChangeDto();
                        usdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(registrantDto.AccountNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.FleetNo, registrantDto.SupNo, registrantDto.UsdotNo);

                        if (usdotAddrChangeDto != null)
                        {
                            prisamAddress1 = usdotAddrChangeDto.AddrLine1 + "  ";
                            prisamAddress2 = "  " + usdotAddrChangeDto.City + ", " + usdotAddrChangeDto.Jur + " " + halocdn.AppUtil.convertZipCode(usdotAddrChangeDto.Zip, usdotAddrChangeDto.Jur);
                            if (cviewSingleSearchResponseDto is not null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData is not null)
                                companyNameA = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                            else
                                companyNameA = "";
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "N") && cviewSingleSearchResponseDto is not null && cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData is not null)
                            {
                                companyNameA = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                                prisamAddress1 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + "  ";
                                prisamAddress2 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode;
                            }
                            else if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "Y"))
                            {
                                companyNameA = "The Carrier Responsible for Safety is expected to change during the registration period.";
                                prisamAddress1 = string.Empty;
                                prisamAddress2 = string.Empty;
                            }
                            else
                            {
                                companyNameA = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                                prisamAddress1 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + "  ";
                                prisamAddress2 = cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_City + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_Jur + "  " + cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode;
                            }
                        }
                    }
                    // titleNo holds the TA expiry date and tmpAuthDt the TA effective date, both
                    // formatted with DateFormat; they are parsed back with ConvertToDateTime for
                    // FleetExpDt and FleetEffDt.
                    tmpAuthDt = registrantDto.getTmpAuthEffDt().ToString(halocdn.DateFormat);
                    titleNo = registrantDto.TempAuthExpDt.ToString(halocdn.DateFormat);
                    // An unset TA issue date (DateTime.MinValue) leaves RegDate empty.
                    if (registrantDto.getTmpAuthIssDt() != DateTime.MinValue)
                    {
                        effDt = StringUtil.DateToString(registrantDto.getTmpAuthIssDt());
                    }
                    else
                    {
                        effDt = "";
                    }
                    tearNo = registrantDto.getTmpAuthNbr();
                    // stickerNbr here holds the registrant's LastUpdUserId and is printed as
                    // Name2.
                    stickerNbr = registrantDto.LastUpdUserId;
                }

                if (vehicleDto != null)
                {
                    modelYr = vehicleDto.getModelCcYy();
                    vehMake = vehicleDto.getModelMakeInd();
                    if (StringUtil.equalsIgnoreCase(vehMake, "OTH"))
                    {
                        vehMake = vehicleDto.ModelMakeOtherDesc;
                    }
                    vin = vehicleDto.getVin();
                    bodyTy = vehicleDto.BodyStyleInd;
                    colour = vehicleDto.Color;
                    seatsNo = vehicleDto.Seats.ToString();
                    axlsNo = vehicleDto.getAxles().ToString();
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WY"))
                    {
                        fuelTy = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes) ? "N/A" : vehicleDto.getFuelTypeInd();
                    }
                    else
                    {
                        fuelTy = vehicleDto.getFuelTypeInd();
                    }
                }
                // For SHP the weight group is read under the first-half supplement number,
                // matching where the vehicle rows came from.
                if (vehicleSupplementDto != null)
                {
                    if (isSecondHalfPayment)
                    {
                        wgdto = _weightGroupDao.fetchWeightGroup(accountNo, fltNo, registrantDto.getWgtGrpNo(), fltExpCcYy, fltExpMm, firstHalfSuppNo);
                    }
                    else
                    {
                        wgdto = _weightGroupDao.fetchWeightGroup(accountNo, fltNo, registrantDto.getWgtGrpNo(), fltExpCcYy, fltExpMm, supNo);
                    }
                }

                // A positive GVW prints with thousands separators; otherwise INTRASTATE fleets
                // print the registrant's GrossWgtQ, and other fleets print the raw value, e.g.
                // "0".
                int MaxVehWt = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), registrantDto.getWgtGrpNo(), UtilSettings.BaseJuris);
                if (MaxVehWt > 0)
                {
                    maxVehWt = MaxVehWt.ToString("#,###,###");
                }
                else if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    maxVehWt = registrantDto.GrossWgtQ.ToString("#,###,###");
                }
                else
                {
                    maxVehWt = MaxVehWt.ToString();
                }

                string curDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();
                DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                DataRow drAccountInfo = dtAccountInfo.NewRow();
                DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                DataRow drFleetInfo = dtFleetInfo.NewRow();
                DataTable dtVehicleInfo = ds.Tables["VehicleInfo"];
                DataRow drVehicleInfo = dtVehicleInfo.NewRow();
                DataTable dtJurInfo = ds.Tables["JurInfo"];
                DataRow drJurInfo = dtJurInfo.NewRow();

                #region AccountInfo
                drAccountInfo["AccountInfoCan"] = accountNo.ToString().Trim();
                drAccountInfo["DBAName"] = bsnType;
                drAccountInfo["MailingAddr1"] = address1;
                drAccountInfo["MailingAddr2"] = address2;
                drAccountInfo["MailingAddr3"] = address3;
                drAccountInfo["CVOR"] = CVOR;
                drAccountInfo["PrisamAddr1"] = prisamAddress1;
                // Two more spaces are added in front, so an address-change line that already
                // starts with two spaces prints with four.
                drAccountInfo["PrisamAddr2"] = "  " + prisamAddress2;
                drAccountInfo["OwnerName"] = companyNameA;
                // The fleet's USDOT, nine digits zero-padded, or empty when it is zero or less.
                drAccountInfo["UsDot"] = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString("000000000").Trim() : "";
                // Name1 reads Overlength when the registrant's SpecialPMTF is Y.
                drAccountInfo["Name1"] = registrantDto.SpecialPMTF.Trim() == "Y" ? "Overlength" : "";
                drAccountInfo["Name2"] = stickerNbr;
                drAccountInfo["Key1"] = vin;
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "CT"))
                {
                    McsIrRegOwnerAddrDto _regOwnerAddrDto = new McsIrRegOwnerAddrDto();
                    _regOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("D", vehicleSupplementDto.RegId);
                    if (_regOwnerAddrDto != null)
                        drAccountInfo["CountyCd"] = string.IsNullOrEmpty(_regOwnerAddrDto.TownShipId) || _regOwnerAddrDto.TownShipId == "0" ? string.Empty : _regOwnerAddrDto.TownShipId;
                }
                else
                {
                    drAccountInfo["CountyCd"] = physicalAddressDto.CountyCode;
                }
                dtAccountInfo.Rows.Add(drAccountInfo);
                #endregion

                #region FleetInfo
                drFleetInfo["FleetNo"] = fltNo.ToString("000").Trim();
                // FleetExpDt carries the TA expiry date and FleetEffDt the TA effective date;
                // EnforcementDate is a fixed text.
                drFleetInfo["FleetExpDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(titleNo));
                drFleetInfo["FleetEffDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(tmpAuthDt));
                drFleetInfo["EnforcementDate"] = "No Date";
                drFleetInfo["SuppEffDate"] = tmpAuthDt;

                // Read by supNo even for SHP, so the supplement type shown and the supplement
                // given to the barcode are those of the session supplement.
                SupplementDto supplement = _iSupplementQueryService.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNo);
                string suppType = string.Empty;
                // AAC and AFL supplements of INTRASTATE fleets get fixed labels; other types and
                // fleets use the SUPPTYPE code table description.
                if (StringUtil.equalsIgnoreCase(supplement.getSuppTypeInd(), "AAC"))
                {
                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                    {
                        suppType = "NEW INTRASTATE ACCOUNT";
                    }
                    else
                    {
                        suppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSuppTypeInd(), context.getUserLanguagePref());
                    }
                }
                else if (StringUtil.equalsIgnoreCase(supplement.getSuppTypeInd(), "AFL"))
                {
                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                    {
                        suppType = "NEW INTRASTATE FLEET";
                    }
                    else
                    {
                        suppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSuppTypeInd(), context.getUserLanguagePref());
                    }
                }
                else if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "EOD"))
                {
                    // EOD supplements are labelled by the correction's operation type: VEHICLE
                    // uses a resource label, MILEAGE the code table, and any other type leaves the
                    // label empty.
                    CorrectionDto corr = _correctionDao.getCorDetails(supplement.UId);
                    if (StringUtil.equalsIgnoreCase(corr.OperationType, "VEHICLE"))
                    {
                        suppType = AppResources.lblErrorDoVehicle.ToUpper();
                    }
                    else if (StringUtil.equalsIgnoreCase(corr.OperationType, "MILEAGE"))
                    {
                        suppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSuppTypeInd(), context.getUserLanguagePref());
                    }
                }
                else
                {
                    suppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSuppTypeInd(), context.getUserLanguagePref());
                }

                // WV appends the plate number to the label of AXV supplements, e.g. label ": "
                // plate.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WV"))
                {
                    if (StringUtil.equalsIgnoreCase("AXV", supplement.SuppTypeInd))
                    {
                        suppType = suppType + " : " + plateNo;
                    }
                }
                drFleetInfo["SuppType"] = suppType;
                drFleetInfo["SuppNo"] = vehicleSupplementDto.SuppNo.ToString("000");

                drFleetInfo["SalesTaxExpF"] = fleetDto.SalesTaxExemptF;
                // MCarrierName is written, trimmed, only when the CVIEW data has a customer name;
                // otherwise the column stays unset.
                if (cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name != null)
                {
                    drFleetInfo["MCarrierName"] = (cviewSingleSearchResponseDto != null || cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name != null ? cviewSingleSearchResponseDto.CVIEWSingleUSDOTSearchData.Customer_Name.Trim() : string.Empty);
                }
                drFleetInfo["RegName"] = StringUtil.trimToEmpty(fleetDto.RegistrantName);
                drFleetInfo["FleetType"] = fleetDto.FltType;
                // Fleet type description with hyphen from FLTTYPE, upper-cased.
                drFleetInfo["CarrierType"] = (_iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.getFltType(), context.UserLanguagePref)).ToUpper();
                drFleetInfo["Key1"] = vin;

                dtFleetInfo.Rows.Add(drFleetInfo);
                #endregion

                #region VehicleInfo
                drVehicleInfo["VIN"] = vin;
                drVehicleInfo["UnitNo"] = niUnitNo;
                drVehicleInfo["ModelYear"] = modelYr;
                drVehicleInfo["VehMake"] = vehMake;
                // GrossVehWeight is written before the jurisdiction loop, so the per-jurisdiction
                // values assigned to maxVehWt below do not reach this column. ID INTRASTATE fleets
                // print it for every body style; others leave it empty for trailer body styles.
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        drVehicleInfo["GrossVehWeight"] = (StringUtil.isNotEmpty(maxVehWt) ? maxVehWt : string.Empty);
                    }
                    else
                    {
                        drVehicleInfo["GrossVehWeight"] = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()) ? string.Empty : maxVehWt;
                    }
                }
                else
                {
                    drVehicleInfo["GrossVehWeight"] = StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()) ? string.Empty : maxVehWt;
                }
                drVehicleInfo["RegDate"] = effDt;
                drVehicleInfo["TearNo"] = tearNo.Trim();
                drVehicleInfo["PlateNo"] = plateNo;
                drVehicleInfo["SeatsNo"] = seatsNo;
                // The registrant's USDOT prints nine digits only when SafeF is N and the number is
                // positive.
                drVehicleInfo["UsdotNo"] = StringUtil.equalsIgnoreCase(vehicleSupplementDto.getSafeF(), "N") && registrantDto.UsdotNo > 0 ? registrantDto.getUsdotNo().ToString("000000000").Trim() : string.Empty;
                drVehicleInfo["FuelType"] = fuelTy;
                drVehicleInfo["BodyType"] = vehicleDto.BodyStyleInd;
                // Unladen weight and combined axles go in as raw numbers, unformatted, unlike the
                // cab card.
                drVehicleInfo["UnldnWeight"] = vehicleDto.getUnladenWgt();
                drVehicleInfo["AxlesNo"] = axlsNo;
                drVehicleInfo["CmbAx"] = vehicleDto.CombinedAxles;
                
                drVehicleInfo["TitleNo"] = registrantDto.getTitleNo();
                drVehicleInfo["FS6TNo"] = registrantDto.StkrNbr;
                drVehicleInfo["ownerName"] = StringUtil.trimToEmpty(registrantDto.OwnerName);
                string vehColor = "";
                vehColor = vehicleDto.Color.ToString();
                drVehicleInfo["VehicleModel"] = vehicleDto.ModelModelInd;
                drVehicleInfo["Colour"] = vehColor;
                // Body style code translated through BDYSTYL and upper-cased.
                drVehicleInfo["VehType"] = _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", bodyTy, context.UserLanguagePref).ToUpper();
                drVehicleInfo["SP"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? registrantDto.TitleJur : UtilSettings.BaseJuris;
                drVehicleInfo["CoFl"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? fleetDto.FltType : "IRP";
                drVehicleInfo["TruckCount"] = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? _iCodeTableQueryService.getCodeTableDesc("OPRTYPE", vehicleSupplementDto.OperationTypeCode, context.UserLanguagePref) : "I";
                // MO adds an insurance code from the TVR code table, looked up by the TA effective
                // date's year and month; empty when no code exists.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))
                {
                    CdTVRCodeDto cdTVRCodeDto = _iCodeTableQueryService.getCdTvrCodeDtoDetails(registrantDto.TempAuthEffDt.Year, registrantDto.TempAuthEffDt.Month.ToString(), null);
                    drVehicleInfo["InsCode"] = cdTVRCodeDto != null ? cdTVRCodeDto.Code : string.Empty;
                }
                dtVehicleInfo.Rows.Add(drVehicleInfo);
                #endregion

                #region JurInfo
                MileageDto[] mileageDtos = _mileageDao.getMileageDtoFor(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                mileageDtos = _iMileageQueryService.sortMileageDto(mileageDtos, false);
                int count = 0;
                List<WeightDto> weightDtoListOfTemp = new List<WeightDto>();
                for (int index = 0; mileageDtos != null && index < mileageDtos.Length; index++)
                {
                    // INTRASTATE fleets get no jurisdiction rows at all, so their TA shows only
                    // padding rows.
                    if ((mileageDtos[index].Jur != string.Empty || StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()) || StringUtil.equalsIgnoreCase(fleetDto.FltType, FleetTypes.Trailer)) && (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)))
                    {
                        // The base jurisdiction is left out unless
                        // IsBaseJurDisplayInCabCardJurInfo is set.
                        if (mileageDtos[index].Jur == UtilSettings.BaseJuris && !IsBaseJurDisplayInCabCardJurInfo)
                        { continue; }
                        if (mileageDtos[index].getMileageType().Trim() != "N")
                        {
                            DataRow drJurInfo2 = dtJurInfo.NewRow();
                            WeightDto wgtDto = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), mileageDtos[index].getJur(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                            if (wgtDto != null)
                            {
                                weightDtoListOfTemp.Add(wgtDto);
                            }
                            // Unlike the cab card, kilogram weights are used only when the base is
                            // a Canadian jurisdiction and the row's country code is CA; every
                            // other row uses WgtQ or the group's getMaxGrossWgtQ.
                            if (IsCanadianJurisdiction && halocdn.AppUtil.getCountryCode(mileageDtos[index].getJur()) == "CA")
                            {
                                if (wgtDto != null && wgtDto.WgtKgs != 0)
                                {
                                    maxVehWt = (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC")) ? wgtDto.WgtKgs.ToString("000000") : wgtDto.WgtKgs.ToString("#,###,###");
                                }
                                else
                                {
                                    if (wgdto.MaxGrossWgtKgs > 0)
                                    {
                                        maxVehWt = (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC")) ? wgdto.MaxGrossWgtKgs.ToString("000000") : wgdto.MaxGrossWgtKgs.ToString("#,###,###");
                                    }
                                    else
                                    {
                                        maxVehWt = wgdto.MaxGrossWgtKgs.ToString("000000");
                                    }
                                }
                            }
                            else
                            {
                                if (wgtDto != null && wgtDto.getWgtQ() != 0)
                                {
                                    maxVehWt = (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC")) ? wgtDto.WgtQ.ToString("000000") : wgtDto.WgtQ.ToString("#,###,###");
                                }
                                else
                                {
                                    if (wgdto.getMaxGrossWgtQ() > 0)
                                    {
                                        maxVehWt = (IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC")) ? wgdto.getMaxGrossWgtQ().ToString("000000") : wgdto.getMaxGrossWgtQ().ToString("#,###,###");
                                    }
                                    else
                                    {
                                        maxVehWt = wgdto.getMaxGrossWgtQ().ToString("000000");
                                    }
                                }
                            }

                            if (mileageDtos[index].Jur != UtilSettings.BaseJuris && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()))
                            {
                                drJurInfo2["JurName"] = "**";
                            }
                            else
                            {
                                drJurInfo2["JurName"] = mileageDtos[index].getJur();
                            }
                            string countryCd = halocdn.AppUtil.getCountryCode(mileageDtos[index].getJur());

                            // AL rows above 80000, after removing commas, show QUAL.
                            if (mileageDtos[index].getJur() == "AL" && StringUtil.ConvertToInt(maxVehWt.Replace(",", "")) > 80000)
                            {
                                maxVehWt = "QUAL";
                            }

                            // In the base jurisdiction, trailer fleets and trailer body styles
                            // show QUAL.
                            if (mileageDtos[index].getJur() == UtilSettings.BaseJuris)
                            {
                                if (fleetDto.FltType.Equals(FleetTypes.Trailer) || StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()))
                                {
                                    maxVehWt = "QUAL";
                                }
                            }

                            if (mileageDtos[index].Jur != UtilSettings.BaseJuris && StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, TrailerFleetBodyTypes.ToArray()))
                            {
                                drJurInfo2["WeightGrp"] = "******";
                            }
                            else
                            {
                                // QC rows show combined axles without padding: 5 axles print as "5
                                // axles".
                                if (mileageDtos[index].getJur() == "QC")
                                {
                                    drJurInfo2["WeightGrp"] = vehicleDto.getCombinedAxles().ToString() + " axles";
                                }
                                else
                                {
                                    // For a Canadian base, CA rows and other rows both print six
                                    // digits zero-padded, "36,287" as "036287", while QUAL is kept
                                    // as text.
                                    if (IsCanadianJurisdiction)
                                    {
                                        if (countryCd.Equals("CA"))
                                        {
                                            if (StringUtil.ConvertToInt(maxVehWt.Replace(",", "")) > 0)
                                            {
                                                drJurInfo2["WeightGrp"] = Convert.ToInt32(maxVehWt.Replace(",", "")).ToString("000000");
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = maxVehWt == "QUAL" ? maxVehWt : Convert.ToInt32(Convert.ToInt32(maxVehWt.Replace(",", ""))).ToString("000000");
                                            }
                                        }
                                        else
                                        {
                                            if (maxVehWt == "QUAL")
                                            {
                                                drJurInfo2["WeightGrp"] = maxVehWt;
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = Convert.ToInt32(maxVehWt.Replace(",", "")).ToString("000000");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise CA rows multiply by 0.45359237 and round:
                                        // "10,000" gives 4535.9237, then 4536, printed "004536"
                                        // for demo, ID, CT and BC or "4,536" elsewhere; other rows
                                        // print the weight text as it is.
                                        if (countryCd.Equals("CA"))
                                        {
                                            if (StringUtil.ConvertToInt(maxVehWt.Replace(",", "")) > 0)
                                            {
                                                drJurInfo2["WeightGrp"] = IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "CT", "AB", "BC") ? Convert.ToInt32(Convert.ToInt32(maxVehWt.Replace(",", "")) * 0.45359237m).ToString("000000") : Convert.ToInt32(Convert.ToInt32(maxVehWt.Replace(",", "")) * 0.45359237m).ToString("#,###,###");
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = Convert.ToInt32(Convert.ToInt32(maxVehWt.Replace(",", "")) * 0.45359237m).ToString("000000");
                                            }
                                        }
                                        else
                                        {
                                            if (maxVehWt == "QUAL")
                                            {
                                                drJurInfo2["WeightGrp"] = maxVehWt;
                                            }
                                            else
                                            {
                                                drJurInfo2["WeightGrp"] = maxVehWt;
                                            }
                                        }
                                    }
                                }
                            }
                            
                            count++;
                            drJurInfo2["Key1"] = vin;
                            dtJurInfo.Rows.Add(drJurInfo2);
                        }
                    }
                }
                #endregion

                #region BarCode
                string barcodePath = ReportFolderPath.IRP.CabcardBarcodePath;
                if (!Directory.Exists(barcodePath))
                {
                    Directory.CreateDirectory(barcodePath);
                }
                string barcodeFileName = "TA_Barcode" + accountNo.ToString() + "." + fltNo.ToString() + "." + supNo.ToString() + "." + vehicleDto.getVehId().ToString() + ((DateTime.Now).ToString("yyyy-MM-dd-HH-mm-ss")) + ".jpg";
                string barcodeString = string.Empty;
                // BarcodeTA is resolved per vehicle and initialised like the cab card helper, but
                // receives the supplement read above.
                BarcodeTA barCodeData = _iUnityContainer.Resolve<BarcodeTA>();
                barCodeData.Init(accountDto, fleetDto, physicalAddressDto, weightDtoListOfTemp, mileageDtos.ToList());
                barcodeString = barCodeData.getBarCode(vehicleDto, vehicleSupplementDto, registrantDto, supplement, cviewSingleSearchResponseDto, isForMobile);
                int barCodeSize = 350;
                string barcodeImagePath = halocdn.AppUtil.generateBarcode(barcodeString, barcodePath + barcodeFileName, barCodeSize, -1, -1, -1);
                drReportInfo["BarCodeImage"] = barcodeImagePath;

                //Address barcode
                string addresBarCodeFileName = "TA_AddressBarcode" + accountNo.ToString() + "." + fltNo.ToString() + "." + supNo.ToString() + "." + vehicleDto.getVehId().ToString() + ((DateTime.Now).ToString("yyyy-MM-dd-HH-mm-ss")) + ".jpg";
                // A second image is built from the address block's jurisdiction and postal code
                // and stored in AddressBarcodeImage.
                drReportInfo["AddressBarcodeImage"] = halocdn.AppUtil.generateAddressBarcode(jur, postalCode, barcodePath, addresBarCodeFileName);

                drReportInfo["Header1"] = "";
                drReportInfo["Key1"] = vin;
                string watermarktext = "";
                watermarktext = IrpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = watermarktext;
                dtReportInfo.Rows.Add(drReportInfo);
                barCodeString.Add(barcodeString);
                #endregion

                // With 10 real jurisdiction rows, 53 padding rows are added to reach 63; a vehicle
                // with 63 or more real rows gets none.
                for (int i = count; i < 63; i++) // Adds the Vehicle Count to Get 63 size length
                {
                    DataRow dr = ds.Tables["JurInfo"].NewRow();
                    dr["JurName"] = "**";
                    dr["WeightGrp"] = "******";
                    dr["Key1"] = vin;
                    ds.Tables["JurInfo"].Rows.Add(dr);
                }

                int bucketSize = UtilSettings.BucketSizeForTearNCarbcardPrint;

                // With a bucket size of 10 and 25 queued vehicles, exports happen after indexes 9,
                // 19 and 24, giving three PDFs of 10, 10 and 5 vehicles.
                if ((TaPresentCount + 1) % bucketSize == 0 || TaPresentCount == TotalCount - 1)
                {
                    printTA(elecDelType, PrinterName, ref message, ds, TaPresentCount, TotalCount, bucketSize, context);
                }
                totReportGenerated = totReportGenerated + 1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in TaCabCardPrint.printTAVehicle():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Exports all TA rows currently in the DataSet as one PDF named as part n of m of the run,
        /// records the path and clears the DataSet. Callers pass the queue index of the last
        /// vehicle included, which fixes n.
        /// </summary>
        private void printTA(string elecDelType, string PrinterName, ref string message, DataSet ds, int TaPresentCount, int TotalCount, int bucketSize, SessionContext sessionContext)
        {
            try
            {
                string curDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // Part numbering: with bucket 10 and 25 vehicles, index 9 gives (9 + 1) / 10 = 1,
                // index 24 gives 25 / 10 + 1 = 3, and the total is 25 / 10 + 1 = 3, so names end
                // "_1 of 3" to "_3 of 3"; fewer vehicles than one bucket always give "_1 of 1".
                string file = "TA_" + accountNo.ToString() + "." + fltNo.ToString() + "." + fltExpCcYy.ToString() + "." + fltExpMm.ToString() + "." + supNo.ToString() + "." + curDate + "_" +
                              (TotalCount < bucketSize ? 1 :
                              (((TaPresentCount + 1) % bucketSize != 0) ? ((TaPresentCount + 1) / bucketSize) + 1 : ((TaPresentCount + 1) / bucketSize))) + " of " +
                              ((TotalCount % bucketSize != 0) ? (TotalCount / bucketSize) + 1 : (TotalCount / bucketSize));
                file = halocdn.AppUtil.getReportFileName(file, CredentialFileSuffix.PDF, sessionContext == null ? String.Empty : sessionContext.getUserId());
                file = ReportFolderPath.IRP.TaPdf + file;

                if (!Directory.Exists(ReportFolderPath.IRP.TaPdf))
                {
                    Directory.CreateDirectory(ReportFolderPath.IRP.TaPdf);
                }

                //Pads the jurisdiction rows of each vehicle to a multiple of 7
                DataView view2 = new DataView(ds.Tables["JurInfo"]);
                DataTable dt2 = view2.ToTable(true, "Key1");
                foreach (DataRow dr in dt2.Rows)
                {
                    int cnt = (from c in ds.Tables["JurInfo"].AsEnumerable() where c["Key1"] == dr["Key1"] select c).Count();
                    while (cnt % 7 != 0)
                    {
                        DataRow temp = ds.Tables["JurInfo"].NewRow();
                        temp["JurName"] = "";
                        temp["WeightGrp"] = "";
                        temp["Key1"] = dr["Key1"];
                        ds.Tables["JurInfo"].Rows.Add(temp);
                        cnt++;
                    }
                }

                // TA PDF Going for Print
                try
                {
                    string programName = string.Empty;
                    bool sendToPrinter = false;
                    // The PDF goes to the printer only when both delivery type and printer name
                    // are supplied and the delivery type is not D.
                    if (elecDelType != null && PrinterName != null && !StringUtil.equalsIgnoreCase(elecDelType, "D")) //D For dotMatrix
                    {
                        sendToPrinter = true;
                    }
                    // IRP and INTRASTATE fleets set the first flag and RESTRICTED fleets the
                    // second; INTRASTATE fleets use the TEARCMVPrint report, all others TEARPrint.
                    halocdn.AppUtil.reportLoadAndExportToDisk(StringUtil.equalsIgnoreCaseOr(fleetDto.CMVFleetType, CMV_FLEET_TYPES.IRP, CMV_FLEET_TYPES.INTRASTATE), StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.RESTRICTED), string.Empty, ds, StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? Urls.CrystalRepots.TEARCMVPrint : Urls.CrystalRepots.TEARPrint, StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) ? Urls.CrystalRepots.TEARCMVPrint : Urls.CrystalRepots.TEARPrint, file, sendToPrinter);
                }
                catch (Exception clrEx)
                {
                    logger.fatal("Exception in TaCabCardPrint.printTA():Constants.AppUtil.reportLoadAndExportToDisk");
                    throw new Exception("Exception in TaCabCardPrint.printTA():Constants.AppUtil.reportLoadAndExportToDisk" + clrEx.Message, clrEx);
                }
                // Recorded only after a successful export; the Clear that follows starts the next
                // bucket with empty tables.
                taCabCardFiles.Add(file);

                ds.Clear();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in TaCabCardPrint.printTA():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Print4 temp authority correction
        /// </summary>
        /// <param name="vehicleDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="cViewDto"></param>
        public void printTACorrVehicle(VehicleDto vehicleDto, CorrectionVehicleSupplementDto vehicleSupplementDto,
        RegistrantDto registrantDto, CViewDto cViewDto)
        {

        }

        #endregion

        #region PrivateMethods
        /// <summary>
        /// Loads the fleet, account, supplement and the physical (P) and mailing (M) addresses for
        /// the session keys, all read from the same fleet and expiry year. Any failure is logged
        /// and rethrown wrapped with this method's name.
        /// </summary>
        private void init()
        {
            logger.debug("Enter :init()");
            try
            {
                this.fleetDto = _fleetDao.fetchFleet(accountNo, fltNo, fltExpCcYy, fltExpMm);
                this.accountDto = _iAccountQueryService.getAccount(accountNo);
                this.supplementDto = _supplementDao.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNo);
                this.physicalAddressDto = _addressDao.getAddress(accountNo, "P", "I", fltNo, fltExpCcYy);
                this.mailingAddressDto = _addressDao.getAddress(accountNo, "M", "I", fltNo, fltExpCcYy);

            }
            catch (Exception e)
            {
                logger.fatal("Exception : init() " + e.Message, e);
                throw new Exception("Exception : init() " + e.Message, e);
            }
            logger.debug("Exit :init()");
        }

        #endregion
        #region publicProperty

        /// <summary>
        /// Holds the email of the fleet printed last; both card builders set it from fleetDto.
        /// </summary>
        public string getEMail()
        {
            return eMail;
        }

        public void setEMail(string value)
        {
            this.eMail = value;
        }
        public int OutPutMode
        {
            get { return this.outputMode; }
            set { this.outputMode = value; }
        }
        public string PrinterName
        {
            get { return this.printerName; }
            set { this.printerName = value; }
        }
        public bool RePrintFlag
        {
            get { return this.rePrintFlag; }
            set { this.rePrintFlag = value; }
        }
        /// <summary>
        /// Returns the live list, so later Init or print calls change what a caller holding it
        /// sees.
        /// </summary>
        public List<string> getTaCabcardFiles()
        {
            return taCabCardFiles;
        }
        public List<string> getBarCodeStrings()
        {
            return barCodeString;
        }
        public string FaxNo
        {
            get { return this.faxNoForFax; }
            set { this.faxNoForFax = value; }
        }
        public string FaxSubject
        {
            get { return this.faxSubject; }
            set { this.faxSubject = value; }
        }
        public TaCabResponse Response
        {
            get { return this._taCabResponse; }
            set { this._taCabResponse = value; }
        }
        public DateTime TaEffDate
        {
            get { return this.taEffDate; }
            set { this.taEffDate = value; }
        }
        public int TaDayNo
        {
            get { return this.taDayNo; }
            set { this.taDayNo = value; }
        }
        public bool CheckCabcardIssueDate
        {
            get { return this.checkCabcardIssueDate; }
            set { this.checkCabcardIssueDate = value; }
        }
        /// <summary>
        /// Setting a new, empty list lets the first loop of print4Supplement process rows again
        /// after an earlier failure.
        /// </summary>
        public AppErrors IrpErrors
        {
            get { return this.AppErrors; }
            set { this.AppErrors = value; }
        }
        private int coreUID { get; set; }
        #endregion

        /// <summary>
        /// When false, every cab card prints NewDecal N and, for the ID print service, the tray No
        /// Sticker.
        /// </summary>
        public bool IssueNewDecal { get => issueNewDecal; set => issueNewDecal = value; }

        private bool issueNewDecal = true;
    }
}
