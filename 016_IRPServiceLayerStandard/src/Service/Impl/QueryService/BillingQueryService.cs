/*
 * Answers billing queries and runs the checks for an IRP supplement before it is invoiced. The
 * thin query methods read supplement fees, fleets, supplements, accounts, code-table rows,
 * invoices, exchange rates and escrow records through injected DAOs. They log entry and exit and
 * rethrow any failure as a new Exception whose message starts with the method name. validate is
 * the main entry point: it merges the errors from ValidateVehicleLevel, document tracking, the
 * invoice-date rule, open prior-year supplements and CView or PRISM census results into one
 * AppErrors, and on the PRISM path it also records safety-check rows. Other methods work out
 * installment-penalty grace days from a weekday mask and the holiday table, fill invoice and
 * fee-detail objects, and send a FeeRequest to the external fee calculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Vo.IRP.BillingVo;
using Utility.Standard.Vo.Enterprise;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using com.welvidex.feecalc;
using com.welvidex.feecalc.constants;
using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;
using Constants = Utility.Standard.Util.Constants;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Every dependency is readonly and set once by the constructor, so methods share no per-call
    /// state. The only ordering between methods is internal: validate calls ValidateVehicleLevel,
    /// and isPenaltyCharged calls daysToSkip.
    /// </summary>
    public class BillingQueryService : IBillingQueryService
    {
        /// <summary>
        /// DAOs for the IRP tables this class reads. In validate's PRISM branch it also writes,
        /// inserting safety-check rows through _prismCensusDao. The interface-typed fields further
        /// down are other query services this class delegates to.
        /// </summary>
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly AccountDao _accountDao;
        private readonly CodeTableDao _codeTableDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly ExchRateDao _exchRateDao;
        private readonly WebProcessingDao _webProcessingDao;
        private readonly VehicleDao _vehicleDao;
        private readonly RegistrantDao _registrantDao;
        private readonly WebProcEditObj _webProcEditObj;
        private readonly IHolidayQueryService _iHolidayQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly CdHolidayDao _cdHolidayDao;
        private readonly PrismCensusDao _prismCensusDao;
        private readonly IPrismCensusQueryService _iPrismCensusQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly McsIrSupFeeUsdDao _mcsIrSupFeeUsdDao;
        /// <summary>
        /// Static, so one logger is shared by all instances. The wrapper methods write an Entering
        /// and an Exiting debug line around their DAO call, and a fatal line before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BillingQueryService));


        /// <summary>
        /// Only stores the injected references and checks none of them for null. A missing
        /// dependency therefore shows up as a NullReferenceException in whichever method first uses
        /// it.
        /// </summary>
        public BillingQueryService(AccountDao accountDao, FleetDao fleetDao, FleetVehicleDao fleetVehicleDao, ExchRateDao exchRateDao,
        SupplementDao supplementDao, VehicleDao vehicleDao, RegistrantDao registrantDao, VehicleFeeDao vehicleFeeDao,
        VehicleSupplementDao vehicleSupplementDao, CodeTableDao codeTableDao, SuppFeeDao suppFeeDao,
        WebProcessingDao webProcessingDao, IVehicleQueryService iVehicleQueryService, IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
        ISupplementQueryService iSupplementQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService,
        IIRPCViewQueryService iIRPCViewQueryService, WebProcEditObj webProcEditObj, EntInvoiceDao entInvoiceDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao,
        MvCustCrEscrowDao mvCustCrEscrowDao, CdHolidayDao cdHolidayDao, PrismCensusDao prismCensusDao, IPrismCensusQueryService iPrismCensusQueryService,
        IHolidayQueryService iHolidayQueryService, IMvUserQueryService iMvUserQueryService, IEntInvoiceQueryService iEntInvoiceQueryService, IDocumentQueryService iDocumentQueryService, McsIrSupFeeUsdDao mcsIrSupFeeUsdDao)
        {
            _iPrismCensusQueryService = iPrismCensusQueryService;
            _iHolidayQueryService = iHolidayQueryService;
            _iMvUserQueryService = iMvUserQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _prismCensusDao = prismCensusDao;
            _mvCustCrEscrowDao = mvCustCrEscrowDao;
            _cdHolidayDao = cdHolidayDao;
            _cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _iIRPCViewQueryService = iIRPCViewQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _webProcEditObj = webProcEditObj;
            _suppFeeDao = suppFeeDao;
            _fleetDao = fleetDao;
            _supplementDao = supplementDao;
            _entInvoiceDao = entInvoiceDao;
            _accountDao = accountDao;
            _codeTableDao = codeTableDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _exchRateDao = exchRateDao;
            _webProcessingDao = webProcessingDao;
            _vehicleDao = vehicleDao;
            _registrantDao = registrantDao;
            _mcsIrSupFeeUsdDao = mcsIrSupFeeUsdDao;
        }

        /// <summary>
        /// Wrapper pattern used by most single-lookup methods below: call one DAO method inside
        /// try. On any exception, log it as fatal and throw a new Exception whose message appends
        /// the original message and whose InnerException is the original.
        /// </summary>
        public SuppFeeDto[] getSuppFeeFor(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo)
        {
            logger.debug("Entering BillingQueryService.getSuppFeeFor()");
            List<SuppFeeDto> suppFeeDtoList = null;
            try
            {
                suppFeeDtoList = _suppFeeDao.getSuppFeeFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getSuppFeeFor() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getSuppFeeFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.getSuppFeeFor()");
            // The list becomes an array after the try block, so this conversion is outside the
            // log-and-rethrow wrapping.
            return suppFeeDtoList.ToArray();
        }
        /// <summary>
        /// Looks up one fleet by account, fleet number, expiry year and expiry month. validate and
        /// convertToEntInvoiceDto use the same four-part key but call _fleetDao.fetchFleet
        /// directly, without this wrapper.
        /// </summary>
        public FleetDto getFleet(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm)
        {
            logger.debug("Entering BillingQueryService.getFleet()");
            FleetDto fleetDto = null;
            try
            {
                fleetDto = _fleetDao.fetchFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getFleet() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getFleet() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.getFleet()");
            return fleetDto;
        }

        /// <summary>
        /// Returns a single SupplementDto, not a collection, for the five-part key of account,
        /// fleet, expiry year, expiry month and supplement number.
        /// </summary>
        public SupplementDto searchSupplementsFor(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo)
        {
            logger.debug("Entering BillingQueryService.searchSupplementsFor()");
            SupplementDto supplementDto = null;
            try
            {
                supplementDto = _supplementDao.getSupplement(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.searchSupplementsFor() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.searchSupplementsFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.searchSupplementsFor()");
            return supplementDto;
        }

        /// <summary>
        /// Same wrapper pattern; reads the account row for the given account number.
        /// </summary>
        public AccountDto getAccount(Int32 accountNbr)
        {
            logger.debug("Entering BillingQueryService.getAccount()");
            AccountDto accountDto = null;
            try
            {
                accountDto = _accountDao.fetchAccount(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getAccount() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getAccount() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.getAccount()");
            return accountDto;
        }

        /// <summary>
        /// Returns the CodeTableDto the DAO finds for the table name and code pair, with the usual
        /// log-and-rethrow handling.
        /// </summary>
        public CodeTableDto getCodeTableDesc(String tableName, String tableCd)
        {
            logger.debug("Entering BillingQueryService.getCodeTableDesc()");
            CodeTableDto codeTableDto = null;
            try
            {
                codeTableDto = _codeTableDao.getCodeTableDtoByCode(tableName, tableCd);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getCodeTableDesc() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getCodeTableDesc() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.getCodeTableDesc()");
            return codeTableDto;
        }

        /// <summary>
        /// Collects the validation errors for a supplement about to be billed and returns them in
        /// one AppErrors. A failed rule only adds an entry; an exception is thrown only for an
        /// unexpected failure. Checks run in a fixed order: vehicle-level rules, the
        /// manual-adjustment comment, document requirements (supplement, fleet and per-vehicle),
        /// invoice date, open prior-year supplements for renewals, CView or PRISM census results,
        /// and finally checkOpenEdit. The PRISM path has a side effect: it can insert safety-check
        /// rows.
        /// </summary>
        public AppErrors validate(SupplementDto supplementDto, EntInvoiceDto entInvDto, int totalVehicleEnter, List<CommentDtoVO> commentList, AppErrors overrideErrors, SessionContext irpSessionContext)
        {
            logger.debug("Entering into BillingQueryService.validate()");
            AppErrors appErrors = new AppErrors();

            // The five key parts of the supplement are read once here and reused as arguments to
            // the later vehicle-supplement and PRISM census DAO calls.
            Int32 accountNbr = supplementDto.getAccountNbr();
            Int16 fltNbr = supplementDto.getFltNbr();
            Int16 FltExpCcYy = supplementDto.getFltExpCcYy();
            Int16 FltExpMm = supplementDto.getFltExpMm();
            Int16 suppNbr = supplementDto.getSuppNbr();
            AppError appEroor;
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDto;
            try
            {


                // Supplements whose BatchFeeF equals Y, in any case, skip the plate, duplicate and
                // vehicle-status checks of ValidateVehicleLevel. Every other flag value runs them.
                if (!StringUtil.equalsIgnoreCase(supplementDto.getBatchFeeF(), "Y"))
                {
                    appErrors.addAppErrors(ValidateVehicleLevel(supplementDto));
                }
                // A non-zero manual adjustment, positive or negative, must be explained by at
                // least one comment unless the supplement state is I. For example, an adjustment
                // of -25.00 with an empty comment list adds the manualAdjReason required error.
                // The state test is an exact, case-sensitive comparison, unlike the StringUtil
                // checks elsewhere.
                if ((supplementDto.getManualAdjAmt() != 0.00M) && (supplementDto.SuppStateInd != "I"))
                {

                    // commentList must not be null here. A null list throws, and the catch at the
                    // end of the method rethrows it.
                    if (commentList.Count == 0)
                    {
                        appEroor = new AppError("manualAdjReason", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL09), "IRPFL:00012");
                        appErrors.addAppError(appEroor);
                    }

                }
                // Start Document  Requirement Validations for new Suppliment

                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment, "Y"))
                {
                    // Supplement-level document checks run only when the global skip setting is
                    // not Y and the session belongs to an internal user. External users get the
                    // per-vehicle document checks further down instead.
                    if (irpSessionContext.IsInternal)
                    {
                        bool excludeOneYearRule = false;
                        // After this test, excludeOneYearRule is true only for offices outside the
                        // comma-separated allow list. For example, an office in the list keeps the
                        // one-year rule (false), while any other office excludes it (true), until
                        // the next block possibly resets it.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.OfficeId, Constants.UtilSettings.AllowOfficeForSkipDocumentRequirement.Split(',')))
                        {
                            excludeOneYearRule = false;
                        }
                        else
                        {
                            excludeOneYearRule = true;
                        }


                        // Demo mode or any of the six listed base jurisdictions forces
                        // excludeOneYearRule back to false whatever the office. This test must
                        // stay after the office test so that it wins.
                        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,
                        new string[] { "WV", "ID", "DC", "CT", "AB", "BC" }))
                        {
                            excludeOneYearRule = false; //One Year Rule will not be applicable for WV
                        }

                        // appErrors is passed by ref, so the document-tracking service adds its
                        // findings directly to the list being built here. Vehicle id 0 is passed
                        // for this supplement-level call, while the external per-vehicle call
                        // below passes each VehID.
                        _iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr,
                            supplementDto.FltNbr, supplementDto.SuppNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, "VEH", supplementDto.SuppTypeInd, RequiredDocumentStatus.INVOICE, irpSessionContext, ref appErrors, false, 0, excludeOneYearRule, 0);
                    }
                }
                // End Document  Requirement Validations for New Suppliment
                //Bug -277005-SIR-31146- Start
                // Start Document  Requirement Validations for Extend The Or Update an Existing Fleet and get the documentIds
                mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, "FLT");
                // The fleet is fetched once before the loop. Only the POA branches use it, to
                // require a power of attorney when the fleet's service provider id is above zero.
                FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                // Each FLT-level document relation is checked against its document's status. The
                // message depends on the base jurisdiction, the document type and whether the user
                // is internal. The two status blocks are arranged so that no type and jurisdiction
                // pair is reported by both.
                foreach (McsDocumentRelIrpDto mcsDocumentRelDto in mcsDocumentRelIrpDto)
                {
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelDto.DocNbr);
                    // For outstanding documents, SGN matters only for WY and WV, while DIC, ELD,
                    // INSF, SOU and POA matter only for DC. External users get IRPFLT130 naming
                    // the document. Internal users get IRPFLT90 (IRPFLT92 for WV), which also
                    // names the outstanding-bill label.
                    if (StringUtil.equalsIgnoreCase(mcsDocumentDto.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "SGN"))
                        {
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                            {
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblproofofIns)));
                                }
                                else
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblproofofIns, AppResources.lblOutstandingBill)));
                                }
                            }
                            // The WV messages pass false as the second AppError argument, as every
                            // WV message in this method does.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                            {
                                //bug 354944 - SIR 39177
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblproofofIns), false));
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT92)), AppResources.lblproofofIns, AppResources.lblOutstandingBill), false));
                                }
                            }
                        }
                        // Each DC document type is tested in its own if block, so a new type needs
                        // another block with the same external and internal message pair.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                        {
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "DIC"))
                            {
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblDistanceCertification)));
                                }
                                else
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblDistanceCertification, AppResources.lblOutstandingBill)));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "ELD"))
                            {
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblEldCertification)));
                                }
                                else
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblEldCertification, AppResources.lblOutstandingBill)));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "INSF"))
                            {
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblInsuranceDocument)));
                                }
                                else
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblInsuranceDocument, AppResources.lblOutstandingBill)));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "SOU"))
                            {
                                if (!irpSessionContext.IsInternal)
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblStatementOfUnderstanding)));
                                }
                                else
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblStatementOfUnderstanding, AppResources.lblOutstandingBill)));
                                }
                            }
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "POA"))
                            {
                                // A POA document is reported only when the fleet has a service
                                // provider id greater than zero. With 0, an outstanding power of
                                // attorney raises nothing.
                                if (fleetDto.SrvcProviderId > 0)
                                {
                                    if (!irpSessionContext.IsInternal)
                                    {
                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblPowerofAttoney)));
                                    }
                                    else
                                    {
                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblPowerofAttoney, AppResources.lblOutstandingBill)));
                                    }
                                }
                            }
                        }


                    }
                    // This block also covers documents marked not required. So for WY and WV a
                    // power of attorney, and for WV a designated-authority document, are reported
                    // even when marked not required.
                    if (StringUtil.equalsIgnoreCaseOr(mcsDocumentDto.DocStatInd, new string[] { Constants.DocumentStatus.OUTSTANDING, Constants.DocumentStatus.NOTREQUIRED }))
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "POA"))
                        {
                            if (fleetDto.SrvcProviderId > 0)
                            {
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                                {
                                    if (!irpSessionContext.IsInternal)
                                    {
                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblPowerofAttoney)));
                                    }
                                    else
                                    {

                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90)), AppResources.lblPowerofAttoney, AppResources.lblOutstandingBill)));
                                    }
                                }
                                //bug 354944 - SIR 39177
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                                {
                                    if (!irpSessionContext.IsInternal)
                                    {
                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblPowerofAttoney), false));
                                    }
                                    else
                                    {

                                        appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT92)), AppResources.lblPowerofAttoney, AppResources.lblOutstandingBill), false));
                                    }
                                }
                            }
                        }
                        // DAU is reported only for WV. Here the jurisdiction and type tests share
                        // one condition, unlike the nested POA tests above.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV") && StringUtil.equalsIgnoreCase(mcsDocumentRelDto.DocType, "DAU"))
                        {
                            if (!irpSessionContext.IsInternal)
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT130)), AppResources.lblDesignatedAuthority), false));
                            }
                            else
                            {

                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT92)), AppResources.lblDesignatedAuthority, AppResources.lblOutstandingBill), false));
                            }
                        }
                    }
                }
                // End Document  Requirement Validations for Extend The Or Update an Existing Fleet
                //Bug-277005-SIR-31146-End

                // Start Document  Requirement Validations for vehicle level based on USDOT dot number#

                if (!irpSessionContext.IsInternal)
                {
                    // External users instead get document checks vehicle by vehicle. Each vehicle
                    // on the supplement is checked with its own VehID, and the one-year rule is
                    // always excluded (true), whatever the office.
                    VehicleSupplementDto[] vehicleSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fltNbr, FltExpCcYy, FltExpMm, suppNbr);

                    int vehIdLen = vehicleSuppDtoList.Length;
                    for (int i = 0; i < vehIdLen; i++)
                    {
                        _iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr,
                            supplementDto.FltNbr, supplementDto.SuppNbr, supplementDto.FltExpCcYy,
                            supplementDto.FltExpMm, "VEH", supplementDto.SuppTypeInd,
                            RequiredDocumentStatus.INVOICE, irpSessionContext, ref appErrors, false, vehicleSuppDtoList[i].VehID, true, 0);
                    }
                }
                //  End   Document  Requirement Validations for vehicle level based on USDOT dot number#

                DateTime invoiceD = supplementDto.getInvoiceD();

                // The invoice date is compared against today's date at midnight. An invoice dated
                // tomorrow fails with IRPBILL06, and so does one dated later today if it carries a
                // time of day. An invoice dated today at midnight passes.
                Boolean invoiceDateGreater = invoiceD.CompareTo(DateTime.Now.Date) > 0;

                if (invoiceDateGreater)
                {
                    AppError appError = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL06), true);
                    appErrors.addAppError(appError);
                }
                // Renewal types RWC and RNC may not proceed while the fleet's previous expiry year
                // still has a supplement in state O or F, unless that supplement is an audit
                // (AUD).
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "RWC", "RNC" }))
                {
                    // The prior year is FltExpCcYy minus one, with the same expiry month and fleet
                    // number; a renewal of a fleet expiring in year Y looks at year Y-1. The cast
                    // back to Int16 is needed because the subtraction yields an int.
                    SupplementDto[] searchTreeSupplementDto = _iSupplementQueryService.getSearchTreeSupplements(supplementDto.getAccountNbr(), (Int16)(supplementDto.getFltExpCcYy() - 1), supplementDto.getFltExpMm(), supplementDto.getFltNbr());
                    for (int i = 0; i < searchTreeSupplementDto.Length; i++)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(searchTreeSupplementDto[i].getSuppStateInd(), new string[] { "O", "F" }))
                        {
                            if (!StringUtil.equalsIgnoreCase(searchTreeSupplementDto[i].SuppTypeInd, "AUD"))
                            {
                                // The message arguments are the blocking supplement's type, its
                                // number padded to three digits (7 becomes 007) and its expiry
                                // year.
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP41)), searchTreeSupplementDto[i].getSuppTypeInd(), (searchTreeSupplementDto[i]).getSuppNbr().ToString("000"), searchTreeSupplementDto[i].getFltExpCcYy())));
                                // Only the first blocking supplement found is reported.
                                break;
                            }
                        }
                    }
                }
                // The census block runs only for open supplements (state O), and only when at
                // least one of the CView or PRISM flags is Y.
                if (((StringUtil.equalsIgnoreCase(Constants.UtilSettings.CViewValidationCheckFlag, "Y")
                    || StringUtil.equalsIgnoreCase(Constants.UtilSettings.PrismValidationCheckFlag, "Y"))                    
                    && StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "O")) )
                {
                    // CView takes precedence. When both flags are Y, only validateForUsdot runs
                    // and the PRISM queries below are skipped.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.CViewValidationCheckFlag, "Y"))
                    {
                        var vehicleSupDto = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                        List<VehicleSupplementDto> vehicleSupplementDto = new List<VehicleSupplementDto>();
                        // The DAO returns an array, so it is copied into a list for
                        // validateForUsdot; all of the errors it returns are merged into
                        // appErrors.
                        vehicleSupplementDto.AddRange(vehicleSupDto);
                        appErrors.addAppErrors(_iIRPCViewQueryService.validateForUsdot(vehicleSupplementDto, "B", "IRP", irpSessionContext.OfficeId,irpSessionContext));
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.PrismValidationCheckFlag, "Y"))
                    {
                        List<VehicleSupplementDto> vehicleSupplementDto = new List<VehicleSupplementDto>();
                        // PRISM path: each list below holds the supplement's vehicles that fail
                        // one census or carrier rule. The list counts drive the summary messages,
                        // and each listed vehicle then gets an IRPVEH180 line naming its VIN and
                        // unit number. These queries use account, fleet, expiry year and
                        // supplement number, without the expiry month.
                        List<VehicleSupplementDto> vehicleSuppDtoList = _vehicleSupplementDao.fetchVehicleForCensusFailByUsdot(accountNbr, fltNbr, FltExpCcYy, suppNbr);
                        // The general census-failure list is fetched only when no vehicle failed
                        // by USDOT number. So IRPVEH227 and IRPVEH176 are never both raised in one
                        // call.
                        if (vehicleSuppDtoList.Count == 0)
                        {
                            vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleForCensusFail(accountNbr, fltNbr, FltExpCcYy, suppNbr);
                        }
                        List<VehicleSupplementDto> vehicleForCarrierSafetyFailDto = _vehicleSupplementDao.fetchVehicleForCarrierSafetyFail(accountNbr, fltNbr, FltExpCcYy, suppNbr);

                        // One DAO method serves three intra-state rules, chosen by column name and
                        // accepted values: carrier type R or S, carrier status A, and intra-state
                        // value C.
                        List<VehicleSupplementDto> vehicleIntraStateRenewWithOption = _vehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNbr, fltNbr, FltExpCcYy, suppNbr, new String[] { "R", "S" }, "CARRIER_TYPE");
                        List<VehicleSupplementDto> vehicleIntraStateCarrierStatusA = _vehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNbr, fltNbr, FltExpCcYy, suppNbr, new String[] { "A" }, "CARRIER_STATUS_CD");
                        List<VehicleSupplementDto> vehicleIntraState = _vehicleSupplementDao.fetchVehicleForCarrierTypeStatusIntraState(accountNbr, fltNbr, FltExpCcYy, suppNbr, new String[] { "C" }, "INTRASTATE");

                        if (vehicleSupplementDto.Count > 0)
                        {
                            appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH227)), vehicleSupplementDto.Count), false));
                        }

                        if (vehicleSuppDtoList.Count > 0)
                        {
                            // When the session function is VRE, each summary and per-vehicle
                            // message is built as an AppError with false as its second argument.
                            // Otherwise the string overload of addAppError is used, or a plain
                            // AppError for IRPVEH176, so the two paths store different kinds of
                            // entries.
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH176)), vehicleSuppDtoList.Count), false));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH176)), vehicleSuppDtoList.Count)));
                            }
                        }

                        if (vehicleIntraStateRenewWithOption.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH232)), vehicleIntraStateRenewWithOption.Count), false));
                            }
                            else
                            {
                                appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH232)), vehicleIntraStateRenewWithOption.Count));
                            }
                        }

                        if (vehicleIntraStateCarrierStatusA.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH233)), vehicleIntraStateCarrierStatusA.Count), false));
                            }
                            else
                            {
                                appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH233)), vehicleIntraStateCarrierStatusA.Count));
                            }
                        }

                        if (vehicleIntraState.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH234)), vehicleIntraState.Count), false));
                            }
                            else
                            {
                                appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH234)), vehicleIntraState.Count));
                            }
                        }

                        // Per-vehicle detail for USDOT census failures. Each vehicle costs one
                        // registrant lookup and one vehicle lookup.
                        if (vehicleSuppDtoList.Count > 0)
                        {
                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleSuppDtoList)
                            {
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                //Error Message:C-View has not responded for VIN number and unit number on this supplement
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()), false));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()));
                                }

                            }
                        }

                        if (vehicleForCarrierSafetyFailDto.Count > 0)
                        {

                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH177)), vehicleForCarrierSafetyFailDto.Count), false));
                            }
                            else
                            {
                                appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH177)), vehicleForCarrierSafetyFailDto.Count));
                            }
                            // Safety-check failures also record a safety-check row for each
                            // vehicle, after that vehicle's IRPVEH180 detail line.
                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleForCarrierSafetyFailDto)
                            {
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()), false));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()));
                                }
                                // The carrier is looked up by the registrant's USDOT number. Its
                                // MCSIP step, converted with Convert.ToInt32, becomes the row's
                                // MCSIP level.
                                PrismCarrierDto prismCarrierDto = _iPrismCensusQueryService.checkPrismCarrier(registrantDto.getUsdotNo());
                                DateTime currentDate = System.DateTime.Now;
                                SafetyCheckDto safetyChkDto = new SafetyCheckDto();
                                // Account, fleet and expiry come from the session context, not
                                // from supplementDto. The entry date is today's date, and the
                                // update timestamp is the current time.
                                safetyChkDto.setAccountNbr(Convert.ToInt32(irpSessionContext.getAccountNumber()));
                                safetyChkDto.setEntryDt(currentDate.Date);
                                safetyChkDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                safetyChkDto.setFltExpmm(irpSessionContext.getFleetExpMm());
                                safetyChkDto.setFleetNbr(irpSessionContext.getFleetNumber());
                                safetyChkDto.setLastUpdTs(currentDate);
                                safetyChkDto.setLastUpdUserId(irpSessionContext.getUserId());
                                safetyChkDto.MCS_COMMENT = "";
                                safetyChkDto.setMcsipF("");
                                safetyChkDto.setMcsipLevel(Convert.ToInt32(prismCarrierDto.MCSIP_STEP));
                                safetyChkDto.setOperationType("");
                                safetyChkDto.setTin(registrantDto.TIN.ToString());
                                safetyChkDto.setUID1(_prismCensusDao.getMaxUid());
                                safetyChkDto.setUsdotNo(registrantDto.UsdotNo);
                                safetyChkDto.setVINId("");

                                //check if Usdot_no already exists in CMV,if it exists do not insert into safety chk table
                                SafetyCheckDto safetyDto = _prismCensusDao.getSafetyCheckDto(safetyChkDto);
                                // getSafetyCheckDto is probed with the row just built, and the
                                // insert happens only when that lookup returns null.
                                if (safetyDto == null)
                                {
                                    _prismCensusDao.insertInToSafety(safetyChkDto);
                                }

                            }


                        }
                        if (vehicleIntraStateRenewWithOption.Count > 0)
                        {
                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleIntraStateRenewWithOption)
                            {
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()), false));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()));
                                }

                            }
                        }
                        if (vehicleIntraStateCarrierStatusA.Count > 0)
                        {
                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleIntraStateCarrierStatusA)
                            {
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()), false));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()));
                                }
                            }
                        }
                        if (vehicleIntraState.Count > 0)
                        {
                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleIntraState)
                            {
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                                {
                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()), false));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH180)), vDto.getVin(), registrantDto.getUnitNo()));
                                }
                            }
                        }
                    }

                }
                // Open supplements finish with checkOpenEdit on the supplement's effective date.
                // It is given the caller's overrideErrors rather than the appErrors returned here.
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "O"))
                {
                    _iSupplementQueryService.checkOpenEdit(irpSessionContext, supplementDto.SuppEffDate, overrideErrors);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from a DAO, a null input or a service call, is rethrown
                // as one Exception whose message starts with the method name and whose
                // InnerException is the original. The errors already collected are not returned.
                logger.fatal("Exception occured in logger.debug BillingQueryService.validate()");
                throw new Exception("Exception in BillingQueryService.validate() :" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting from BillingQueryService.validate()");
            return appErrors;
        }


        /// <summary>
        /// Checks the vehicles on a supplement for plate reuse, duplicate plate or unit numbers,
        /// fleet denials and vehicle status, and returns each problem found as an AppError. There
        /// is no catch, so DAO failures reach the caller unchanged; validate then wraps them. Most
        /// checks run only for open supplements (state O), but the DEV check runs in any state.
        /// </summary>
        public AppErrors ValidateVehicleLevel(SupplementDto supplementDto)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // Exact, case-sensitive comparison: only O opens this block.
                if (supplementDto.getSuppStateInd() == "O")
                {
                    VehicleSupplementDto[] vehicleSuppDtos = _vehicleSupplementDao.getVehicleSupplementFor(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                    // For the add types AFL, AAC and AVE, a vehicle brought in with its existing
                    // plate must not have that plate on another vehicle supplement in the same
                    // account, expiry year and expiry month.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AFL", "AAC", "AVE" }))
                    {
                        for (int i = 0; i < vehicleSuppDtos.Length; i++)
                        {
                            //gets registrant details for current vehicle_supplement 
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDtos[i].getRegId());
                            // Registrants without a plate, and vehicles whose ExistingPlateF is
                            // not exactly Y, are skipped.
                            if (registrantDto != null && StringUtil.isNotBlank(registrantDto.PlateNbr) && vehicleSuppDtos[i].ExistingPlateF == "Y")
                            {
                                //gets that vehicle_supplement details having same plate_nbr as current vehicle_supplement' plate_nbr
                                VehicleSupplementDto[] vehicleSuppsForPlateNbr = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(vehicleSuppDtos[i].getAccountNo(), registrantDto.getPlateNbr().Trim(), vehicleSuppDtos[i].getFltExpCcYy(), vehicleSuppDtos[i].getFltExpMm());

                                // GEN1344 names the first conflicting record's account, fleet and
                                // expiry year, plus the current unit number. The loop stops at the
                                // first conflict, so at most one such error is raised.
                                if (vehicleSuppsForPlateNbr.Length > 0)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1344, vehicleSuppsForPlateNbr[0].AccountNo.ToString(), vehicleSuppsForPlateNbr[0].FleetNo.ToString(), vehicleSuppsForPlateNbr[0].FltExpYr.ToString(), registrantDto.UnitNo.ToString()));
                                    break;
                                }
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "CVF", "RWC", "CVN" }))
                    {
                        // flag ends the scan once IRPVEH154 has been raised. It is tested only
                        // when the next existing-plate vehicle is reached, so the message appears
                        // at most once.
                        Boolean flag = false;
                        for (int i = 0; i < vehicleSuppDtos.Length; i++)
                        {
                            //gets registrant details for current vehicle_supplement 
                            if (vehicleSuppDtos[i].ExistingPlateF == "Y")
                            {
                                if (flag)
                                {
                                    break;
                                }

                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDtos[i].getRegId());
                                if (registrantDto != null && StringUtil.isNotBlank(registrantDto.PlateNbr) && vehicleSuppDtos[i].ExistingPlateF == "Y")
                                {
                                    //gets that vehicle_supplement details having same plate_nbr as current vehicle_supplement' plate_nbr
                                    VehicleSupplementDto[] vehicleSuppsForPlateNbr = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(vehicleSuppDtos[i].getAccountNo(), registrantDto.getPlateNbr().Trim(), vehicleSuppDtos[i].getFltExpCcYy(), vehicleSuppDtos[i].getFltExpMm());

                                    // Here the plate may already belong to this same vehicle, so
                                    // only a match with a different VehId counts as a conflict.
                                    for (int j = 0; j < vehicleSuppsForPlateNbr.Length; j++)
                                    {
                                        if (vehicleSuppDtos[i].getVehId() != vehicleSuppsForPlateNbr[j].getVehId())
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH154));
                                            flag = true;
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AXV" }))
                    {
                        // For AXV, only AXT rows are checked. An AXT vehicle's plate is compared
                        // against the plate matches that remain after removing the vehicle on the
                        // AXF row sharing its SrvcTransId.
                        for (int i = 0; i < vehicleSuppDtos.Length; i++)
                        {
                            if (vehicleSuppDtos[i].SrvcTypeInd == "AXT")
                            {
                                //gets registrant details for current vehicle_supplement  
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDtos[i].getRegId());
                                if (registrantDto != null && StringUtil.isNotBlank(registrantDto.PlateNbr) && vehicleSuppDtos[i].ExistingPlateF == "Y")
                                {
                                    // Pairs this AXT row with the AXF row that has the same
                                    // SrvcTransId on the same supplement.
                                    var fromVehicleSupplement = vehicleSuppDtos.FirstOrDefault(a => a.SrvcTypeInd == "AXF" && a.SrvcTransId == vehicleSuppDtos[i].SrvcTransId);

                                    //gets that vehicle_supplement details having same plate_nbr as current vehicle_supplement' plate_nbr
                                    VehicleSupplementDto[] vehicleSuppsForPlateNbr = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(vehicleSuppDtos[i].getAccountNo(), registrantDto.getPlateNbr().Trim(), vehicleSuppDtos[i].getFltExpCcYy(), vehicleSuppDtos[i].getFltExpMm());
                                    // Drops the paired AXF vehicle from the matches, so its own
                                    // use of the plate is not counted. If the plate appears only
                                    // on the AXF vehicle, the filtered array is empty and no
                                    // GEN1344 is raised.
                                    vehicleSuppsForPlateNbr = vehicleSuppsForPlateNbr.Where(fromToVehicleSupplement => fromToVehicleSupplement.VehID != fromVehicleSupplement.VehID).ToArray();

                                    if (vehicleSuppsForPlateNbr.Length > 0)
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1344, vehicleSuppsForPlateNbr[0].AccountNo.ToString(), vehicleSuppsForPlateNbr[0].FleetNo.ToString(), vehicleSuppsForPlateNbr[0].FltExpYr.ToString(), registrantDto.UnitNo.ToString()));
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    //SIR-19393: Bug#242530: Delete error message when the application user tries to modify an Existing Supplement
                    for (int i = 0; i < vehicleSuppDtos.Length; i++)
                    {
                        // Each vehicle on an open supplement, whatever the supplement type, is
                        // checked for plate and unit numbers repeated within this supplement.
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDtos[i].getRegId());
                        if (StringUtil.isNotBlank(registrantDto.PlateNbr))
                        {
                            List<RegistrantDto> regFleets = _registrantDao.getRegDtoforDuplicatePlateOrUnitNo(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr,
                                registrantDto.PlateNbr, "");
                            // The threshold is above one, so a single matching registrant raises
                            // nothing. The check repeats for each vehicle, so the same error can
                            // be added once per vehicle that holds the shared plate.
                            if (regFleets.Count > 1)
                            {
                                AppError appError = new AppError("", Constants.IrpSettings.ErrorMessages(ErrorMessages.IRPVEH295), "");
                                appErrors.addAppError(appError);
                            }
                        }
                        //SIR 19393 validation checks for unit number. 
                        if (StringUtil.isNotBlank(registrantDto.UnitNo))
                        {
                            // Unit numbers get the same test, with the plate argument left empty,
                            // and raise IRPVEH296.
                            List<RegistrantDto> regFleets = _registrantDao.getRegDtoforDuplicatePlateOrUnitNo(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, "", registrantDto.UnitNo);
                            if (regFleets.Count > 1)
                            {
                                AppError appError = new AppError("", Constants.IrpSettings.ErrorMessages(ErrorMessages.IRPVEH296), "");
                                appErrors.addAppError(appError);
                            }
                        }
                    }

                    // Any supplement with denials on the same fleet and expiry adds a single
                    // IRPSUPP80 error.
                    List<SupplementDto> validateSupps = _supplementDao.getSupplementsWithDenials(supplementDto.AccountNbr, supplementDto.FltNbr,
                                                                                                      supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                    if (validateSupps.Count > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP80));
                    }
                }

                // DEV supplements are checked here in any state, not only when open.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "DEV" }))
                {

                    VehicleSupplementDto[] vehicleSuppDtos = _vehicleSupplementDao.getVehicleSupplementFor(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                    for (int i = 0; i < vehicleSuppDtos.Length; i++)
                    {
                        // Both comparisons are exact and case-sensitive. Each matching vehicle is
                        // reported with its VIN.
                        if (vehicleSuppDtos[i].getPlateReturnedF() == "P" && vehicleSuppDtos[i].getSrvcTypeInd() == "DEV")
                        {
                            //gets registrant details for current vehicle_supplement
                            VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDtos[i].getVehId(), vehicleSuppDtos[i].getSeqNo());
                            appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP42)), vDto.getVin())));
                        }
                    }
                }


                //Start Status validation for delete, add fee and Credit supplements vehiclewise
                if (supplementDto.getSuppStateInd() == "O")
                {
                    // Status rules for open supplements: each vehicle's service type decides
                    // whether the vehicle must be absent from the fleet or present on it.
                    VehicleSupplementDto[] vehicleSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                    foreach (VehicleSupplementDto vehSuppDto in vehicleSuppDtos)
                    {
                        VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vehSuppDto.getVehId(), vehSuppDto.getSeqNo());
                        // The code below treats a null result as "no record of this vehicle on the
                        // fleet for this expiry".
                        FleetVehicleDto fleetVehicleDto = _fleetVehicleDao.fetchActiveVehicle(vehSuppDto.getAccountNo(), vehSuppDto.getFleetNo(), vehSuppDto.getFltExpCcYy(), vehSuppDto.getFltExpMm(), vehSuppDto.getVehId(), true);
                        // For these service types, the vehicle fails with GEN1121 when its fleet
                        // record already has status A.
                        if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), new string[] { "AAC", "AFL", "AVE", 
                            "RWC", "RNC", "AFT", "AXT" }))
                        {
                            if (fleetVehicleDto != null && fleetVehicleDto.getVehStsInd() == "A")
                            {

                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1121)), vDto.getVin())));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), new string[] { "AFF", "AXF" }) || supplementDto.getSuppTypeInd() == "DEV")
                        {
                            // AFF and AXF rows, and the remaining rows of a DEV supplement, need a
                            // fleet record. No record at all gives GEN1122. A record with status D
                            // passes only when the registrant's trimmed status equals TRANSFERRED;
                            // otherwise GEN1123 is raised. DEV rows whose service type is in the
                            // first list take the first branch instead.
                            if (fleetVehicleDto == null)
                            {

                                appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1122)), vDto.getVin())));
                            }
                            else if (fleetVehicleDto.getVehStsInd() == "D")
                            {
                                RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(fleetVehicleDto.getRegId());
                                if (regDto.RegStsCd.Trim() != RegistrantDto.RegistrationStatus.TRANSFERRED)
                                {

                                    appErrors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1123)), vDto.getVin())));
                                }
                            }
                        }
                    }
                }


                //End Status validation for delete, add fee and Credit supplements vehiclewise
            }
            finally
            {
            }
            return appErrors;

        }

        /// <summary>
        /// Turns supplement fee rows into three override flags. CAB sets ReplaceCabCardFeeOverride,
        /// RTG sets ReplacePlateFeeOverride, and ADM, INS or LTTR set AdminFeeOverride. Each flag
        /// is Y only when the row's WaiveFlag is exactly Y, otherwise N. Rows come from suppFeeDtos
        /// normally and from corrSuppFeeDtos when isErrorCorrection is true; the unused list is
        /// never read, so it may be null.
        /// </summary>
        public OverrideSupfeeDto GetOverrideSuppFeeDto(List<SuppFeeDto> suppFeeDtos, List<CorrectionSupplementFeeDto> corrSuppFeeDtos, Boolean isErrorCorrection = false)
        {
            OverrideSupfeeDto overrideSupfeeDto = new OverrideSupfeeDto();

            if (!isErrorCorrection)
            {
                // When several rows map to the same flag, the last one wins. For example, a waived
                // ADM row followed by an unwaived INS row leaves AdminFeeOverride as N. A flag
                // with no matching row keeps whatever value OverrideSupfeeDto starts with.
                foreach (var suppFeeDto in suppFeeDtos)
                {
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.AdmFeeType, "CAB"))
                    {
                        overrideSupfeeDto.ReplaceCabCardFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, new string[] { "RTG" }))
                    {
                        overrideSupfeeDto.ReplacePlateFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, new string[] { "ADM", "INS", "LTTR" }))
                    {
                        overrideSupfeeDto.AdminFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                }
            }
            else
            {

                // The foreach declares SuppFeeDto, so each correction row is converted to that
                // type as it is read and the same fee-type tests apply.
                foreach (SuppFeeDto suppFeeDto in corrSuppFeeDtos)
                {
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.AdmFeeType, "CAB"))
                    {
                        overrideSupfeeDto.ReplaceCabCardFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, new string[] { "RTG" }))
                    {
                        overrideSupfeeDto.ReplacePlateFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.AdmFeeType, new string[] { "ADM", "INS", "LTTR" }))
                    {
                        overrideSupfeeDto.AdminFeeOverride = suppFeeDto.WaiveFlag == "Y" ? "Y" : "N";
                    }
                }

            }

            return overrideSupfeeDto;
        }

        //Bug 225725:  Supp:Payment Cannot be made when installment payment is late by one day
        public Boolean isPenaltyCharged(DateTime PaymentReciptDate, DateTime InstallmentDuedate)
        {
            // Decides whether an installment paid on PaymentReciptDate is late enough to be
            // penalized. A payment before the due date is never penalized. Otherwise the grace
            // window ends at the due date plus daysToSkip(InstallmentDuedate, true) days, and a
            // payment on or after that day is penalized. With a mask where only Monday to Friday
            // are Y, a Thursday due date gives 1 day: paying Thursday is free, paying Friday is
            // penalized. Full DateTime values are compared, so the time of day counts.
            Boolean penaltyCharged = false;

            // is holiday on paymentdate
            Boolean isPaymentDateHoliday = _iHolidayQueryService.isHoliday(PaymentReciptDate, "F");

            if (PaymentReciptDate.CompareTo(InstallmentDuedate) >= 0)
            {
                int skippingDays = daysToSkip(InstallmentDuedate, true);

                // The negated less-than is a greater-or-equal test against the end of the grace
                // window.
                if (!(PaymentReciptDate.CompareTo(InstallmentDuedate.AddDays(skippingDays)) < 0))
                {
                    penaltyCharged = true;
                }
            }

            return penaltyCharged;
        }

        //skipping days for installment penalty issue.
        public int daysToSkip(DateTime InstallmentDuedate, bool Holiday)
        {
            // Counts the days from InstallmentDuedate to the next weekday marked Y in
            // Constants.WeekDaysForInstallmentPenalty. When Holiday is true, it then moves further
            // past any holidays. The mask holds one character per day, indexed by DayOfWeek from
            // Sunday at 0 to Saturday at 6.
            var DateToCheck = DateTime.MinValue;
            // The result is at least 1, because the search starts the day after the due date. A
            // mask without both Y and N leaves the weekday part at 1.
            int skippingDays = 1;
            int skippingDaysForHoliday = 0;

            // The mask is used only when it contains both Y and N; an all-Y or all-N mask skips
            // this block.
            if (StringUtil.contains(Constants.WeekDaysForInstallmentPenalty, "Y") &&
                StringUtil.contains(Constants.WeekDaysForInstallmentPenalty, "N"))
            {
                DateToCheck = InstallmentDuedate.AddDays(1);
                // startIndex is the weekday of the day after the due date, and IndexOf from there
                // finds the next Y later in the same week.
                int startIndex = (int)DateToCheck.DayOfWeek;
                //checking if any Y after installmentDueDate
                int idxTemp = Constants.WeekDaysForInstallmentPenalty.IndexOf('Y', startIndex);
                // With no Y from startIndex to Saturday, the search wraps to the first Y of the
                // next week. With mask NYYYYYN and a Friday due date, startIndex is 6, the first Y
                // is at 1, idxTemp becomes 1 + 7 - 6 = 2 and skippingDays 1 + 2 = 3, landing on
                // Monday. When a Y is found, the else branch adds only the distance to it: a
                // Thursday due date gives startIndex 5, idxTemp 5 and skippingDays 1.
                if (idxTemp == -1)
                {
                    //there is no Y between installmentDueDate and 7 (today), so continue from start of DueDate ex: from Mo to To 1..7,1..2
                    idxTemp = Constants.WeekDaysForInstallmentPenalty.IndexOf('Y');
                    idxTemp += 7 - startIndex;
                    skippingDays += idxTemp;
                }
                else
                {
                    //Y was there skipping to next valid day
                    skippingDays += (idxTemp - startIndex);
                }

                // DateToCheck becomes the candidate day that the holiday loop examines.
                DateToCheck = InstallmentDuedate.AddDays(skippingDays);
            }

            //if it is holiday we have to get next valid Date not counting as holiday or Saturday or Sunday
            if (Holiday)
            {
                // Loops while the candidate day is in the holiday table. Each holiday moves the
                // candidate forward by the weekday-mask distance from that holiday, computed by
                // the recursive call with Holiday false, which does not recurse again. With mask
                // NYYYYYN, a Thursday due date and a Friday holiday, skippingDays is 1 and the
                // holiday adds 3 (to Monday); if Monday is not a holiday, the method returns 4.
                CdHolidayDto cdHoliday = null;
                do
                {
                    cdHoliday = _cdHolidayDao.getCdHolidayDto(DateToCheck, "F");
                    if (cdHoliday != null)
                    {
                        int holidayShift = daysToSkip(DateToCheck, false);
                        skippingDaysForHoliday += holidayShift;
                        if (skippingDays == 0)
                        {
                            DateToCheck.AddDays(holidayShift);
                        }
                        else
                        {
                            DateToCheck = DateToCheck.AddDays(holidayShift);
                        }
                    }
                } while (cdHoliday != null); //end of while
            }

            // Total offset from InstallmentDuedate: the weekday distance plus every holiday shift.
            return skippingDays + skippingDaysForHoliday;
        }

        /// <summary>
        /// Fills an invoice DTO for the supplement. When entInvDto is passed, that object is
        /// modified in place and returned; when it is null, a new one is created. Only the fields
        /// set below change, and any other field on a passed DTO is kept.
        /// </summary>
        public EntInvoiceDto convertToEntInvoiceDto(SupplementDto supplementDto, EntInvoiceDto entInvDto, String officeId)
        {
            logger.debug("Entering BillingQueryService.convertToEntInvoiceDto()");
            EntInvoiceDto entityInvoiceDto = null;
            try
            {
                entityInvoiceDto = entInvDto ?? new EntInvoiceDto();
                String programArea = string.Empty;
                // The fleet's CMV type selects the label at the start of ProgramTxn: INTRASTATE
                // for intra-state fleets, IRP for anything else, including a fleet the lookup does
                // not find.
                FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    programArea = "INTRASTATE";
                }
                else
                {
                    programArea = "IRP";
                }

                entityInvoiceDto.setBatchFlg(supplementDto.getBatchFeeF());
                // The manual adjustment goes to exactly one currency, CAD for a Canadian base
                // jurisdiction and USD otherwise, and the other field is set to zero.
                entityInvoiceDto.InvoiceAdjAmtCad = Constants.IsCanadianJurisdiction ? Convert.ToDecimal(supplementDto.getManualAdjAmt()) : 0.00M;
                entityInvoiceDto.InvoiceAdjAmtUsd = Constants.IsCanadianJurisdiction ? 0.00M : Convert.ToDecimal(supplementDto.getManualAdjAmt());
                // ProgramArea is IRP for every fleet; only the ProgramTxn text carries the
                // INTRASTATE distinction.
                entityInvoiceDto.setProgramArea("IRP");
                // Example for account 12345, fleet 7, supplement 2 on an intra-state fleet:
                // INTRASTATE;AC#:12345;FL#:007;FLYR:<expiry year>;Supp#:002. Fleet and supplement
                // numbers are padded to three digits.
                entityInvoiceDto.setProgramTxn(programArea + ";"
                        + "AC#:" + supplementDto.AccountNbr.ToString() + ";"
                        + "FL#:" + supplementDto.FltNbr.ToString("000") + ";"
                        + "FLYR:" + supplementDto.FltExpCcYy.ToString() + ";"
                        + "Supp#:" + supplementDto.SuppNbr.ToString("000"));
                entityInvoiceDto.setInvoiceDt(supplementDto.getInvoiceD());
                // LastUpdTs is the full current time, while the user id is the supplement's last
                // updater.
                entityInvoiceDto.setLastUpdTs(DateTime.Now);
                entityInvoiceDto.setLastUpdUserId(supplementDto.getLastUpdUserId());
                entityInvoiceDto.OfficeId = officeId;
            }
            catch (Exception excp)
            {
                logger.fatal("Exception in BillingQueryService.convertToEntInvoiceDto()" + excp.Message, excp);
                throw new Exception("Exception in BillingQueryService.convertToEntInvoiceDto() " + excp.Message);
            }

            logger.debug("Exiting convertToEntInvoiceDto()");
            return entityInvoiceDto;
        }

        /// <summary>
        /// Builds one USD supplement fee row for the supplement's five-part key. With toOverride
        /// true, the charged amount is 0 and WaiveF is Y; otherwise the charged amount is
        /// admFeeAmount and WaiveF is N. OriFeeM holds admFeeAmount either way, so a waived 15.00
        /// fee is stored as 0 charged and 15.00 original. LastUpdTs keeps only today's date.
        /// </summary>
        private McsIrSupFeeUsdDto addSuppFeeUSDDto(SupplementDto supplementDto, String admFeeType, decimal NfsUSDFees, decimal admFeeAmount, Boolean toOverride)
        {
            McsIrSupFeeUsdDto mcsIrSupFeeUsdDto = new McsIrSupFeeUsdDto();
            mcsIrSupFeeUsdDto.AccountNbr = supplementDto.getAccountNbr();
            mcsIrSupFeeUsdDto.FlNbr = supplementDto.getFltNbr();
            mcsIrSupFeeUsdDto.FlExpCcyy = supplementDto.getFltExpCcYy();
            mcsIrSupFeeUsdDto.FlExpMm = supplementDto.getFltExpMm();
            mcsIrSupFeeUsdDto.SupNbr = supplementDto.getSuppNbr();
            mcsIrSupFeeUsdDto.AdmFeeType = admFeeType;
            if (toOverride)
            {
                mcsIrSupFeeUsdDto.AdmFeeM = 0M;
                mcsIrSupFeeUsdDto.WaiveF = "Y";
            }
            else
            {
                mcsIrSupFeeUsdDto.AdmFeeM = admFeeAmount;
                mcsIrSupFeeUsdDto.WaiveF = "N";
            }
            mcsIrSupFeeUsdDto.LastUpdTs = DateTime.Now.Date;
            mcsIrSupFeeUsdDto.LastUpdUserid = supplementDto.getLastUpdUserId();
            mcsIrSupFeeUsdDto.OfficeId = supplementDto.OfficeId;
            mcsIrSupFeeUsdDto.OriFeeM = admFeeAmount;
            return mcsIrSupFeeUsdDto;
        }

        /// <summary>
        /// Reads invoice details by invoice number, passing an empty string as the DAO's second
        /// argument.
        /// </summary>
        public EntInvoiceDto fetchInvoiceFor(Int32 invNo)
        {
            logger.debug("entering BillingQueryService.fetchInvoiceFor()");
            EntInvoiceDto entInvDto = null;
            try
            {
                entInvDto = _entInvoiceDao.fetchInvDtls(invNo, "");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at  BillingQueryService.fetchInvoiceFor() while fetching Invoice Details : " + ex);
                throw new Exception("Exception at BillingQueryService.fetchInvoiceFor() while fetching Invoice Details : " + ex.Message, ex);
            }
            logger.debug("exiting BillingQueryService.fetchInvoiceFor()");
            return entInvDto;
        }

        /// <summary>
        /// The caller's ExchRateDto is passed as the query criteria, and the DTO the DAO produces
        /// is returned.
        /// </summary>
        public ExchRateDto fetchExchRateFor(ExchRateDto exchRtDto)
        {
            logger.debug("entering BillingQueryService.fetchExchRateFor()");
            ExchRateDto exchRtDtoAmt = null;
            try
            {
                exchRtDtoAmt = _exchRateDao.getExchRate(exchRtDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at  BillingQueryService.fetchExchRateFor() while fetching Exch Rate Details : " + ex);
                throw new Exception("Exception at BillingQueryService.fetchExchRateFor() while fetching Invoice Details : " + ex.Message, ex);
            }
            logger.debug("exiting BillingQueryService.fetchExchRateFor()");
            return exchRtDtoAmt;

        }

        public decimal getShippingFeeByType(
           int vehPlateCount,
                int vehStkrCount,
                DateTime suppEffDate)
        {
            decimal serviceFeeUsd = 0.00M;
            decimal shippingFeeFlatUsd = 0.00M;
            decimal shippingFeePlateUsd = 0.00M;

            shippingFeeFlatUsd = 0.00M;
            shippingFeePlateUsd = 0.00M;
            serviceFeeUsd = shippingFeeFlatUsd + shippingFeePlateUsd;

            return serviceFeeUsd;
        }

        /// <summary>
        /// Splits the supplement's fees into the two halves of a half payment, using the account,
        /// fleet, expiry and supplement number held in the session. The results are returned
        /// through the ref parameters, and firstHalfM's incoming value is not read.
        /// </summary>
        public void getHalfPaymentAmounts(SessionContext irpSessionContext, ref decimal firstHalfM, ref decimal secondHalfM)
        {
            int accountNumber = Convert.ToInt32(irpSessionContext.getAccountNumber());
            Int16 fleetNumber = irpSessionContext.getFleetNumber();
            Int16 fleetExpMm = irpSessionContext.getFleetExpMm();
            Int16 fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            Int16 suppNo = irpSessionContext.getSupplementNbr();
            Int32 invNo = irpSessionContext.getInvoicenumber();

            logger.debug("Entering BillingQueryService.getHalfPaymentAmounts()");
            try
            {
                decimal totalFeeAmt = 0.0M;
                // The DAO fills totalFeeAmt and also writes secondHalfM, but the next line
                // replaces that secondHalfM value.
                _vehicleFeeDao.getHalfPaymentAmount(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNo, ref totalFeeAmt, ref secondHalfM);
                // The second half is the base vehicles' second-half fees, and the first half is
                // the rest of the total. A total of 1,000.00 with 400.00 of second-half fees gives
                // 600.00 and 400.00.
                secondHalfM = _vehicleFeeDao.getBaseVehiclesSecondHalfFees(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNo);
                firstHalfM = (totalFeeAmt - secondHalfM);
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in BillingQueryService.getHalfPaymentAmounts():" + exc.Message, exc);
                throw new Exception("Exception in BillingQueryService.getHalfPaymentAmounts():" + exc.Message, exc);
            }
            logger.debug("Exiting BillingQueryService.getHalfPaymentAmounts()");
        }

        /// <summary>
        /// Returns the NSF fee rows from the USD supplement fee table for the five-part supplement
        /// key.
        /// </summary>
        public McsIrSupFeeUsdDto[] getSuppFeeUSDFor(Int32 accountNumber, Int16 fleetNumber,
            Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo)
        {

            logger.debug("Entering BillingQueryService.getSuppFeeUSDFor()");
            List<McsIrSupFeeUsdDto> irpSupFeeUSD = null;
            try
            {
                // The DAO takes the fee type NSF, then the expiry year and month before the fleet
                // number, so the arguments are reordered relative to this method's parameters.
                irpSupFeeUSD = _mcsIrSupFeeUsdDao.getMcsIrSupFeeUsdDtos(accountNumber, "NSF", fleetExpYear, fleetExpMonth, fleetNumber, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getSuppFeeUSDFor() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getSuppFeeUSDFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting BillingQueryService.getSuppFeeUSDFor()");
            return irpSupFeeUSD.ToArray();
        }

        //Method to get the MaxAmtForCurrencyYear record to pre populate the edit page.
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(Int32 accountNo, List<String> appType, List<Int32> sessionId, List<String> paymentList, String escrowPaymentStatus, Boolean considerCurAmtF)
        {
            // There is no try/catch here, so DAO exceptions reach the caller unwrapped.
            List<MvCustCrEscrowDto> maxAvailableCustCrEscrowDto =
                    _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo,
                            appType, sessionId, paymentList, Constants.paymentStatusInd.AVIALABLE, true, false);

            return maxAvailableCustCrEscrowDto;
        }

        public MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(Int32 accountNo, Int32 sessionId, String escrowReason, String apptype)
        {
            MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto(); ;
            logger.debug("Entering BillingQueryService.getMvCustCrEscrowForPrePayment()");
            try
            {
                // The placeholder DTO created above is replaced by whatever the DAO returns.
                mvCustCrEscrowDto = _mvCustCrEscrowDao.getMvCustCrEscrowForPrePayment(accountNo, sessionId, escrowReason, apptype);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getMvCustCrEscrowForPrePayment() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getMvCustCrEscrowForPrePayment() from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting BillingQueryService.getMvCustCrEscrowForPrePayment()");
            return mvCustCrEscrowDto;
        }


        public SuppFeeDto getSuppFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, String feeType)
        {
            logger.debug("Entering BillingQueryService.getSuppFee()");
            SuppFeeDto suppFeeDto = new SuppFeeDto();
            try
            {
                // The new SuppFeeDto is only a placeholder; the caller gets the DAO's result for
                // the given fee type.
                suppFeeDto = _suppFeeDao.getSuppFee(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, feeType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.getSuppFee() from database.", ex);
                throw new Exception("Exception while fetching BillingQueryService.getSuppFee() from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting BillingQueryService.getSuppFee()");
            return suppFeeDto;
        }



        #region Manual Adjustment Validations
        /// <summary>
        /// Rejects an invoice whose amount due and manual adjustment are both negative, raising
        /// GEN1439. For example, due -50.00 with adjustment -50.00 fails, while due -50.00 with
        /// adjustment +20.00 passes.
        /// </summary>
        public AppErrors validateMaualAdj(Int32 invoiceNbr)
        {
            logger.debug("Entering BillingQueryService.validateMaualAdj()");
            AppErrors appErrors = new AppErrors();
            try
            {


                EntInvoiceDto entInvDto = _iEntInvoiceQueryService.fetchInvDtls(invoiceNbr);

                // The USD test always runs. For a Canadian base jurisdiction the CAD amounts are
                // tested too, so GEN1439 can appear twice.
                if (entInvDto.InvoiceAmtDueUsd < 0 && entInvDto.InvoiceAdjAmtUsd < 0)
                {
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1439));
                    }

                }
                if (Constants.IsCanadianJurisdiction)
                {
                    if (entInvDto.InvoiceAmtDueCad < 0 && entInvDto.InvoiceAdjAmtCad < 0)
                    {
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1439));
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching BillingQueryService.validateMaualAdj() ", ex);
                throw new Exception("Exception while fetching BillingQueryService.validateMaualAdj() " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting BillingQueryService.validateMaualAdj()");
            return appErrors;

        }
        #endregion


        /// <summary>
        /// Returns the whole calendar years between the model year and the effective date's year,
        /// and is never negative. Model year Y with an effective date in year Y+3 gives 3; a model
        /// year equal to or after the effective year gives 0.
        /// </summary>
        public int getYearsInService(int modelYear, DateTime effectiveDate)
        {
            if (effectiveDate.Year > modelYear)
            { return effectiveDate.Year - modelYear; }
            return 0;
        }

        /// <summary>
        /// Runs the external fee calculator for the session's fleet and supplement and returns an
        /// error text, or an empty string when the response reports no errors. The request carries
        /// the session keys, the supplement's dates and flags, the base jurisdiction and the
        /// database settings. restartableMode is passed straight through as the query-restartable
        /// option.
        /// </summary>
        public string callFeeCalculator(SessionContext irpSessionContext, bool restartableMode, SupplementDto supplementDto)
        {
            logger.debug("Entering in Fees Calculation : BillingQueryService.callFeeCalculator()");

            Int32 accountNumber = irpSessionContext.AccountNumber;
            Int16 fleetNumber = irpSessionContext.getFleetNumber();
            Int16 fleetExpMm = irpSessionContext.getFleetExpMm();
            Int16 fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            Int16 suppNo = irpSessionContext.getSupplementNbr();
            Int16 oldsuppNo = irpSessionContext.getOldSupplementNbr();
            String errString = "";
          
            try
            {
                com.welvidex.feecalc.FeeCalculator calculator = new FeeCalculatorImpl();
                com.welvidex.feecalc.busobj.FeeRequest feeRequest = new com.welvidex.feecalc.busobj.FeeRequest();
                feeRequest.setAccountNumber(accountNumber);
                feeRequest.setFleetNumber(fleetNumber);
                feeRequest.setFleetExpiryCCYY(fleetExpCcYy);
                feeRequest.setFleetExpiryMonth(fleetExpMm);

                MvUserDto createUser = _iMvUserQueryService.getMvUserDto(supplementDto.CreateUserId);
                // The request counts as internal when the supplement's creator is not found or has
                // user type I.
                feeRequest.IsInternal = createUser == null || StringUtil.equalsIgnoreCase(createUser.UserType, "I") ? true : false;

                // Audit and EOD/EOU supplements are computed against the old supplement number,
                // with the session's correction UID and mode ALL. AUD is sent as computation type
                // AUDIT, while EOD and EOU are sent as their own codes. Every other type sends the
                // current supplement number.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AUD", "EOD", "EOU" }))
                {
                    feeRequest.setSupplementNumber(oldsuppNo);
                    feeRequest.setCorUid(irpSessionContext.getCorUid());

                    if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "AUD"))
                    {
                        feeRequest.setFeeComputationType("AUDIT");
                    }
                    else
                    {
                        feeRequest.setFeeComputationType(supplementDto.getSuppTypeInd());
                    }
                    feeRequest.setFeeComputationMode(FeeComputationModes.ALL);
                }
                else
                {
                    feeRequest.setSupplementNumber(suppNo);
                }

                feeRequest.setBaseJurisdiction(Constants.UtilSettings.BaseJuris);
                feeRequest.setQueryRestartable(restartableMode);
                feeRequest.setVin(null);
                feeRequest.setBillReceiptDate(supplementDto.getBillReceiptD());
                feeRequest.setInvoiceDate(supplementDto.getInvoiceD());
                // Convert.ToInt32 of the comparison is 1 exactly when TempAuthF is Y, so TearFlag
                // is just that test.
                feeRequest.TearFlag = (Convert.ToInt32(supplementDto.TempAuthF == "Y") == 1);
                // Only the exact value Y in the HandLog setting turns hand logging on.
                if (Constants.IrpSettings.HandLog == "Y")
                {
                    feeRequest.setHandLogEnabled(true);
                }
                else
                {
                    feeRequest.setHandLogEnabled(false);
                }


                // The operation level from the session is sent only for EOD and EOU.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "EOD", "EOU" }))
                {
                    feeRequest.setEodLevel(irpSessionContext.getOperationLevel());
                }
                //Bug 48203 - To query CD_TBL on CODE Table DB Server.
                if (StringUtil.isNotBlank(Constants.UtilSettings.CD_DB) && StringUtil.isNotBlank(Constants.UtilSettings.TRANS_DB))
                {
                    // Both database names are sent only when both settings are non-blank; if
                    // either is blank, neither is set.
                    feeRequest.CodeTable_DB = Constants.UtilSettings.CD_DB;
                    feeRequest.Trans_DB = Constants.UtilSettings.TRANS_DB;
                }
                //Bug 48203 - Ends here
                com.welvidex.feecalc.busobj.FeeResponse feeResponse = calculator.calculateFee(feeRequest);

                if (feeResponse.hasErrorResponse())
                {
                    String objTempError = "";
                    // Every error response is visited, but each one overwrites objTempError, so
                    // errString carries only the text of the last one.
                    for (int k = 0; k < feeResponse.getAllErrorResponses().Count; k++)
                    {
                        objTempError = feeResponse.getAllErrorResponses()[k].toString();
                    }
                    errString = objTempError;

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in Fees Calculation BillingQueryService.callFeeCalculator() : " + e.Message, e);
                throw new Exception("Exception occured in Exception Occured in fees Calculation BillingQueryService.callFeeCalculator()" + e.Message);
            }
            logger.debug("Exiting  in Fees Calculation: BillingQueryService.callFeeCalculator()");
            return errString;
        }

        /// <summary>
        /// Returns the DAO's exchange rate for currentDate, with the usual log-and-rethrow
        /// handling.
        /// </summary>
        public decimal getCurrentExchangeRate(DateTime currentDate)
        {
            logger.debug("Entering CDTableServiceImpl.getCurrentExchangeRate()");
            decimal currExchRtM = 0.0M;
            try
            {
                currExchRtM = _exchRateDao.getCurrentExchangeRate(currentDate);
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in CDTableServiceImpl.getCurrentExchangeRate():" + exc);
                throw new Exception("Exception in CDTableServiceImpl.getCurrentExchangeRate():" + exc.Message, exc);
            }
            logger.debug("Exiting CDTableServiceImpl.getCurrentExchangeRate()");
            return currExchRtM;
        }
        /// <summary>
        /// Separates the base vehicles' share from the scheduled fees. The BaseM and BaseCreditM
        /// values in baseVehFeesDtos are summed, subtracted from the ref baseFee and creditFee, and
        /// returned as the tuple's two items. Rows with BaseM 100.00 and 50.00 and a baseFee of
        /// 500.00 leave baseFee at 350.00 and return 150.00 first. An empty list changes nothing
        /// and returns (0, 0); a null list throws and is rethrown wrapped.
        /// </summary>
        public Tuple<decimal, decimal> getSplitedScheduledFees(int accountNumber, Int16 fleetNumber, Int16 fleetExpYear,
            Int16 fleetExpMonth, Int16 suppNo, List<BaseVehFeesDto> baseVehFeesDtos, ref decimal baseFee, ref decimal creditFee)
        {
            logger.debug("Entering BillingQueryService.getSplitedScheduledFees()");
            decimal baseAmount = 0.00M;
            decimal creditAmount = 0.00M;
            try
            {

                if (baseVehFeesDtos.Count > 0)
                {
                    baseAmount += baseVehFeesDtos.Sum(a => a.BaseM);

                    creditAmount += baseVehFeesDtos.Sum(a => a.BaseCreditM);
                    baseFee = baseFee - baseAmount;
                    creditFee = creditFee - creditAmount;

                }

            }
            catch (Exception excp)
            {
                logger.fatal("Exception in BillingQueryService.getSplitedScheduledFees():" + excp);
                throw new Exception("Exception in BillingQueryService.getSplitedScheduledFees():" + excp.Message, excp);
            }
            logger.debug("Exiting BillingQueryService.getSplitedScheduledFees()");

            return new Tuple<decimal, decimal>(baseAmount, creditAmount);
        }


        /// <summary>
        /// Maps stored supplement fee rows to display rows, one per fee. Each row gets the code,
        /// the original and charged amounts, a waived flag that is set when WaiveFlag is exactly Y,
        /// and the description from the service-fee code table. Every row is marked visible,
        /// waivable and not shown in the footer.
        /// </summary>
        public List<FeeDetailRow> convertToFeeDetails(SessionContext context, List<SuppFeeDto> suppFeeDtos)
        {
            List<FeeDetailRow> feeDetailsVos = new List<FeeDetailRow>();
            foreach (SuppFeeDto suppFeeDto in suppFeeDtos)
            {
                String suppFeeTypeDesc = String.Empty;
                FeeDetailRow feeDetailsVO = new FeeDetailRow();
                feeDetailsVO.FeeCode = suppFeeDto.AdmFeeType;
                feeDetailsVO.OriginalFeeAmount = suppFeeDto.OriFeeM;
                feeDetailsVO.WaiveF = suppFeeDto.WaiveFlag == "Y";
                feeDetailsVO.FeeAmount = suppFeeDto.AdmFeeM;
                //Getting fee description from CD_SRVC_FEE_TYPE
                CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.FetchRecordByAdminFeeType(suppFeeDto.AdmFeeType);
                // Each row costs one code-table lookup. A fee type with no code-table record keeps
                // an empty description rather than failing.
                if (cdSrvcFeeTypeDto != null)
                    suppFeeTypeDesc = cdSrvcFeeTypeDto.CdDesc;
                feeDetailsVO.FeeDescription = suppFeeTypeDesc;
                feeDetailsVO.VisibleF = true;
                feeDetailsVO.isWaivable = true;
                feeDetailsVO.DisplayInFooter = false;
                feeDetailsVos.Add(feeDetailsVO);
            }
            return feeDetailsVos;

        }
        /// <summary>
        /// Same mapping for error-correction fee rows. The foreach converts each
        /// CorrectionSupplementFeeDto to SuppFeeDto, so both overloads read the same fields.
        /// </summary>
        public List<FeeDetailRow> convertToFeeDetails(SessionContext context, List<CorrectionSupplementFeeDto> suppFeeDtos)
        {
            List<FeeDetailRow> feeDetailsVos = new List<FeeDetailRow>();
            foreach (SuppFeeDto suppFeeDto in suppFeeDtos)
            {
                String suppFeeTypeDesc = String.Empty;
                FeeDetailRow feeDetailsVO = new FeeDetailRow();
                feeDetailsVO.FeeCode = suppFeeDto.AdmFeeType;
                feeDetailsVO.OriginalFeeAmount = suppFeeDto.OriFeeM;
                feeDetailsVO.WaiveF = suppFeeDto.WaiveFlag == "Y";
                feeDetailsVO.FeeAmount = suppFeeDto.AdmFeeM;
                //Getting fee description from CD_SRVC_FEE_TYPE
                CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.FetchRecordByAdminFeeType(suppFeeDto.AdmFeeType);
                if (cdSrvcFeeTypeDto != null)
                    suppFeeTypeDesc = cdSrvcFeeTypeDto.CdDesc;
                feeDetailsVO.FeeDescription = suppFeeTypeDesc;
                feeDetailsVO.VisibleF = true;
                feeDetailsVO.isWaivable = true;
                feeDetailsVO.DisplayInFooter = false;
                feeDetailsVos.Add(feeDetailsVO);
            }
            return feeDetailsVos;

        }
        /// <summary>
        /// Builds one blank fee-entry row per service-fee type, with both amounts zero. The code
        /// table's own amount is carried as text in SrvfeeAmt.
        /// </summary>
        public List<FeeDetailsRowVo> convertToFeeDetails(List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos)
        {
            List<FeeDetailsRowVo> feeDetailsVos = new List<FeeDetailsRowVo>();
            foreach (CdSrvcFeeTypeDto cdSrvcFeeTypeDto in cdSrvcFeeTypeDtos)
            {
                // Types MADJ, MADJI and UWT never get a row, and TRLPTF is also dropped when the
                // base jurisdiction is Missouri. These type tests are exact and case-sensitive.
                if (cdSrvcFeeTypeDto.SrvcFeeType != "MADJ"
                    && cdSrvcFeeTypeDto.SrvcFeeType != "MADJI"
                    && cdSrvcFeeTypeDto.SrvcFeeType != "UWT")
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdictions.MISSOURI) && cdSrvcFeeTypeDto.SrvcFeeType == "TRLPTF")
                    { continue; }

                    //Bug 34061 - fees are mark to zero in calculator, so iniaitally setting the fee amount values to 0.
                    FeeDetailsRowVo feeDetailVO = new FeeDetailsRowVo();
                    feeDetailVO.FeeCode = cdSrvcFeeTypeDto.SrvcFeeType;
                    feeDetailVO.OriginalFeeAmount = 0.00M;
                    feeDetailVO.FeeAmount = 0.00M;
                    feeDetailVO.FeeDescription = cdSrvcFeeTypeDto.CdDesc;
                    feeDetailVO.SrvfeeAmt=cdSrvcFeeTypeDto.SrvcFeeAmt.ToString();
                    feeDetailVO.VisibleF = true;
                    // A type listed in NonOverridableFeesType, compared after trimming, is shown
                    // as not waivable; every other type is waivable.
                    feeDetailVO.isWaivable = Constants.NonOverridableFeesType.Contains(StringUtil.trimToEmpty(cdSrvcFeeTypeDto.SrvcFeeType)) ? false : true;//Adm Fee Value Should Change based on SrvcFeeType in CD Table Bug ID :58603 case 2
                    feeDetailVO.DisplayInFooter = false;
                    feeDetailsVos.Add(feeDetailVO);
                }
            }
            return feeDetailsVos;

        }

        #region Class Vo
        /// <summary>
        /// The View object to carry credit supplement detils.
        /// </summary>
        public class VehicleCreditVo
        {
            /// <summary>
            /// AccountNbr, FlNbr, FlExpCCYY and FlExpMn hold the same account, fleet and expiry key
            /// used throughout this class, and VehId identifies the vehicle within that fleet.
            /// </summary>
            public int AccountNbr { get; set; }
            public short FlNbr { get; set; }
            public short FlExpCCYY { get; set; }
            public short FlExpMn { get; set; }
            public int VehId { get; set; }
            public decimal AdValoremCredit { get; set; }
            public decimal WeightCredit { get; set; }
        }
        #endregion
    }
}
