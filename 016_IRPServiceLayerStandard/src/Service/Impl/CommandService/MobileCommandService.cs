/*
 * Serves the IRP mobile and kiosk lookups and transactions by reading accounts, fleets,
 * supplements, vehicles and credentials through the injected query services and turning them into
 * mobile response DTOs. Each public method builds its response, then hands a lambda to Execute,
 * which records the call in the UIC master table, checks the token, and runs the lambda only when
 * the token passes. Inside the lambdas, string request fields are converted to numeric keys with
 * StringUtil, a null service result is replaced by an empty array, and the ToM* helpers map the
 * results. Errors go into the shared AppErrors that Execute turns into the returned MProblemDtos.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Newtonsoft.Json;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// <c>MobileCommandService</c>
    /// Implementation of the IRP mobile and kiosk lookups and transactions over the IRP query and
    /// command services. Every call validates the request token first (an invalid token gives
    /// PassFailFlag 4 and IRPMBL010), logs the request in the UIC master table, and returns
    /// errors in the response's ProblemDto (PassFailFlag 2) instead of throwing.
    /// List entries (vehicles, supplements) are the JSON form of the matching detail DTO.
    /// </summary>
    public class MobileCommandService : IMobileCommandService
    {
        protected IAccountQueryService _accountQueryService;
        protected IFleetQueryService _fleetQueryService;
        protected ISupplementQueryService _supplementQueryService;
        protected IVehicleQueryService _vehicleQueryService;
        protected IMcsIrCredAssignQueryService _credAssignQueryService;
        protected ICodeTableQueryService _codeTableQueryService;
        protected IFleetCommandService _fleetCommandService;
        protected MobileServiceUtil _mobileServiceUtil;
        /// <summary>
        /// Used only by DownloadCredential, which resolves a fresh TaCabCardPrint from it on each
        /// call.
        /// </summary>
        protected IUnityContainer _container;

        /// <summary>
        /// Execute writes the debug entry and exit lines here, and a fatal entry with the request
        /// parameters when an operation throws.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MobileCommandService));

        public MobileCommandService(IAccountQueryService accountQueryService, IFleetQueryService fleetQueryService,
                            ISupplementQueryService supplementQueryService, IVehicleQueryService vehicleQueryService,
                            IMcsIrCredAssignQueryService credAssignQueryService, ICodeTableQueryService codeTableQueryService,
                            IFleetCommandService fleetCommandService, MobileServiceUtil mobileServiceUtil, IUnityContainer container)
        {
            _accountQueryService = accountQueryService;
            _fleetQueryService = fleetQueryService;
            _supplementQueryService = supplementQueryService;
            _vehicleQueryService = vehicleQueryService;
            _credAssignQueryService = credAssignQueryService;
            _codeTableQueryService = codeTableQueryService;
            _fleetCommandService = fleetCommandService;
            _mobileServiceUtil = mobileServiceUtil;
            _container = container;
        }

        /// <summary>
        /// Returns a transaction's reason codes, each formatted as "key-value" (for example key "A"
        /// and value "X" give "A-X"), or an empty list when the code table lookup returns null.
        /// </summary>
        public virtual MReasonDto GetReasonCodeList(MReasonCodeListReqDto mReasonCodeListReqDto, SessionContext context)
        {
            MReasonDto result = new MReasonDto();
            result.ProblemDto = Execute("GRC", mReasonCodeListReqDto, context, errors =>
            {
                // The reason codes of a transaction are the code table named after it.
                Dictionary<string, string> codes = _codeTableQueryService.getAllCodeTable(mReasonCodeListReqDto.Transaction, mReasonCodeListReqDto.LANGUAGE_PREFERENCE);
                result.RegistrationCodes = codes == null ? new List<string>() : codes.Select(c => c.Key + "-" + c.Value).ToList();
            });
            return result;
        }

        /// <summary>
        /// Returns only counts, each in the Count of an MProblemDtos, and fills only the parts
        /// whose Require flag is "Y".
        /// </summary>
        public virtual MBasicDto GetBasicDetails(MBasicReqDto mBasicReqDto, string userLanguagePref, string workstationId)
        {
            MBasicDto result = new MBasicDto();
            // This overload takes language and workstation instead of a session context, so a bare
            // context is built for Execute's logging.
            SessionContext context = NewContext(userLanguagePref, workstationId);
            result.ProblemDto = Execute("GBD", mBasicReqDto, context, errors =>
            {
                int can = StringUtil.ConvertToInt(mBasicReqDto.AccountNo);
                AccountDto account = _accountQueryService.getAccount(can);
                // Account holds 0 when the account exists and 1 when it does not.
                result.Account = Problem(account == null ? 1 : 0);
                if (account == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPACC17), true));
                    return;
                }
                // A null fleet result becomes an empty array, so every count below comes out as 0.
                FleetDto[] fleets = _fleetQueryService.searchFleetForAcc(can) ?? new FleetDto[0];
                if (IsYes(mBasicReqDto.RequireFleet))
                {
                    result.Fleet = Problem(fleets.Length);
                }
                if (IsYes(mBasicReqDto.RequireSupplement))
                {
                    // Runs one open-supplement query per fleet and adds up the lengths, so the
                    // cost grows with the number of fleets.
                    result.Supplements = Problem(fleets.Sum(f => (_supplementQueryService.searchOpenSupplements(can, f.FleetNbr, f.FltExpYear, 0) ?? new SupplementDto[0]).Length));
                }
                if (IsYes(mBasicReqDto.RequireVehicle))
                {
                    // Vehicle totals come from each fleet's VehicleCount, with no vehicle query.
                    result.Vehicles = Problem(fleets.Sum(f => f.VehicleCount));
                }
            });
            return result;
        }

        /// <summary>
        /// Builds the account summary from the account record and fills the contact fields from one
        /// fleet of that account.
        /// </summary>
        public virtual MAccountDto GetAccountDetail(MAccountReqDto mAccountReqDto, string userLanguagePref, string workstationId)
        {
            MAccountDto result = new MAccountDto();
            result.ProblemDto = Execute("GAD", mAccountReqDto, NewContext(userLanguagePref, workstationId), errors =>
            {
                int can = StringUtil.ConvertToInt(mAccountReqDto.can);
                AccountDto account = _accountQueryService.getAccount(can);
                if (account == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPACC17), true));
                    return;
                }
                result.AccountNo = account.AccountNbr;
                result.Status = account.AcStatusInd;
                result.BusinessName = account.CarrierName;
                // Contact data is kept on the fleets; the latest fleet gives it.
                FleetDto fleet = (_fleetQueryService.searchFleetForAcc(can) ?? new FleetDto[0]).OrderByDescending(f => f.FltExpYear * 100 + f.FltExpMonth).FirstOrDefault();
                if (fleet != null)
                {
                    result.TIN = fleet.TinNbr;
                    result.USDOT = fleet.UsdotNbr;
                    result.CarrierType = fleet.CMVFleetType;
                    result.ContactName = fleet.ContactName;
                    result.PrimaryPhoneNo = fleet.PhoneNumber;
                    result.Email = fleet.EMailID;
                }
            });
            return result;
        }

        /// <summary>
        /// Lists an account's fleets, or returns only their number when onlyFleetCount is "Y".
        /// </summary>
        public virtual MFleetListDto GetFleetList(MFleetListReqDto mFleetListReqDto, string workstationId)
        {
            MFleetListDto result = new MFleetListDto { FleetsList = new List<MFleetDto>() };
            result.ProblemDto = Execute("GFL", mFleetListReqDto, NewContext(mFleetListReqDto.LANGUAGE_PREFERENCE, workstationId), errors =>
            {
                int can = StringUtil.ConvertToInt(mFleetListReqDto.can);
                IEnumerable<FleetDto> fleets = _fleetQueryService.searchFleetForAcc(can) ?? new FleetDto[0];
                if (IsYes(mFleetListReqDto.ONLY_RWC))
                {
                    // Only fleets open for renewal: the latest year of each fleet number.
                    fleets = fleets.GroupBy(f => f.FleetNbr).Select(g => g.OrderByDescending(f => f.FltExpYear * 100 + f.FltExpMonth).First());
                }
                if (!IsYes(mFleetListReqDto.onlyFleetCount))
                {
                    result.FleetsList = fleets.Select(ToMFleetDto).ToList();
                }
                else
                {
                    // In count mode the list holds as many empty MFleetDto entries as there are
                    // fleets, so the caller reads the count from the list length.
                    result.FleetsList = new List<MFleetDto>(new MFleetDto[fleets.Count()].Select(x => new MFleetDto()));
                }
            });
            return result;
        }

        /// <summary>
        /// Looks up one fleet by account, fleet number and expiry year and month, then adds
        /// supplement and vehicle counts.
        /// </summary>
        public virtual MFleetDto GetFleetDetail(MFleetReqDto mFleetReqDto, string userLanguagePref, string workstationId)
        {
            MFleetDto result = new MFleetDto();
            MProblemDtos problem = Execute("GFD", mFleetReqDto, NewContext(userLanguagePref, workstationId), errors =>
            {
                int can = StringUtil.ConvertToInt(mFleetReqDto.can);
                short flNbr = StringUtil.ConvertToShort(mFleetReqDto.FleetNo);
                short ccyy = StringUtil.ConvertToShort(mFleetReqDto.FleetExpCCYY);
                short mm = StringUtil.ConvertToShort(mFleetReqDto.FleetExpMM);
                FleetDto fleet = _fleetQueryService.getFleet(can, flNbr, ccyy, mm);
                if (fleet == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL012), true));
                    return;
                }
                // The result object is replaced here, which is why ProblemDto is set only after
                // Execute returns.
                result = ToMFleetDto(fleet);
                SupplementDto[] supps = _supplementQueryService.fetchSupplementForInqiry(can, flNbr, ccyy, mm) ?? new SupplementDto[0];
                result.AllSupplements = supps.Length;
                result.OpenSupplements = (_supplementQueryService.searchOpenSupplements(can, flNbr, ccyy, 0) ?? new SupplementDto[0]).Length;
                // A supplement whose PaymentD equals DateTime.MinValue has no payment date and
                // counts as outstanding.
                result.OutstandingSupps = supps.Count(s => s.PaymentD == DateTime.MinValue);
                // The vehicle counts come from the supplement with the highest SuppNbr. With no
                // supplements, AllVehicles keeps the fleet's VehicleCount set by ToMFleetDto.
                SupplementDto last = supps.OrderByDescending(s => s.SuppNbr).FirstOrDefault();
                if (last != null)
                {
                    RegistrantDto[] vehicles = _vehicleQueryService.fetchRegDetails(can, flNbr, ccyy, mm, last.SuppNbr) ?? new RegistrantDto[0];
                    result.AllVehicles = vehicles.Length;
                    // The "S" status is matched without regard to case.
                    result.SuspendedVehicles = vehicles.Count(v => StringUtil.equalsIgnoreCase(v.RegStsCd, "S"));
                }
            });
            // Set here rather than before Execute, because the lambda may have replaced result,
            // and a value set earlier would be lost.
            result.ProblemDto = problem;
            return result;
        }

        /// <summary>
        /// Returns the registrations of one supplement, optionally filtered by status, as JSON
        /// strings or as a single count.
        /// </summary>
        public virtual MVehicleListDto GetVehicleList(MVehicleListReqDto mVehicleListReqDto, SessionContext context)
        {
            MVehicleListDto result = new MVehicleListDto { VehicleList = new List<string>() };
            result.ProblemDto = Execute("GVL", mVehicleListReqDto, context, errors =>
            {
                IEnumerable<RegistrantDto> vehicles = FetchVehicles(mVehicleListReqDto);
                if (StringUtil.isNotBlank(mVehicleListReqDto.Statuses))
                {
                    // Statuses is a comma-separated list with spaces trimmed, so "A, S" matches
                    // the codes "A" and "S". Codes are compared case-sensitively against the
                    // trimmed RegStsCd.
                    string[] statuses = mVehicleListReqDto.Statuses.Split(',').Select(s => s.Trim()).ToArray();
                    vehicles = vehicles.Where(v => statuses.Contains(StringUtil.trimToEmpty(v.RegStsCd)));
                }
                // Count mode returns a one-entry list holding the count as text. Otherwise each
                // vehicle costs one extra fetchVehicleDetails call.
                result.VehicleList = IsYes(mVehicleListReqDto.onlyVehicleCount)
                    ? new List<string> { vehicles.Count().ToString() }
                    : vehicles.Select(v => JsonConvert.SerializeObject(ToMVehicleDto(v, _vehicleQueryService.fetchVehicleDetails(v.VehicleID)))).ToList();
            });
            return result;
        }

        /// <summary>
        /// Looks up one registration by account, fleet, expiry, supplement and vehicle id, and maps
        /// it together with that vehicle's details.
        /// </summary>
        public virtual MVehicleDto GetVehicleDetail(MVehicleListReqDto mVehicleListReqDto, SessionContext context)
        {
            MVehicleDto result = new MVehicleDto();
            Execute("GVD", mVehicleListReqDto, context, errors =>
            {
                int vehId = StringUtil.ConvertToInt(mVehicleListReqDto.VehId);
                RegistrantDto vehicle = _vehicleQueryService.fetchRegistrantDetails(StringUtil.ConvertToInt(mVehicleListReqDto.can),
                    StringUtil.ConvertToShort(mVehicleListReqDto.fleetNbr), StringUtil.ConvertToShort(mVehicleListReqDto.flExpYear),
                    StringUtil.ConvertToShort(mVehicleListReqDto.flExpMonth), StringUtil.ConvertToShort(mVehicleListReqDto.suppNbr),
                    vehId);
                if (vehicle == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL013), true));
                    return;
                }
                result = ToMVehicleDto(vehicle, _vehicleQueryService.fetchVehicleDetails(vehId));
            });
            return result;
        }

        /// <summary>
        /// Works like GetVehicleList, but for the supplements of one fleet year, filtering on the
        /// trimmed SuppStateInd.
        /// </summary>
        public virtual MSupplementListDto GetSupplementList(MSupplementReqDto mSupplementReqDto, SessionContext context)
        {
            MSupplementListDto result = new MSupplementListDto { SupplementList = new List<string>() };
            result.ProblemDto = Execute("GSL", mSupplementReqDto, context, errors =>
            {
                IEnumerable<SupplementDto> supps = _supplementQueryService.fetchSupplementForInqiry(StringUtil.ConvertToInt(mSupplementReqDto.can),
                    StringUtil.ConvertToShort(mSupplementReqDto.fleetNo), StringUtil.ConvertToShort(mSupplementReqDto.fleetExpCCYY),
                    StringUtil.ConvertToShort(mSupplementReqDto.fleetExpMM)) ?? new SupplementDto[0];
                if (StringUtil.isNotBlank(mSupplementReqDto.Statuses))
                {
                    string[] statuses = mSupplementReqDto.Statuses.Split(',').Select(s => s.Trim()).ToArray();
                    supps = supps.Where(s => statuses.Contains(StringUtil.trimToEmpty(s.SuppStateInd)));
                }
                result.SupplementList = IsYes(mSupplementReqDto.onlySupplementCount)
                    ? new List<string> { supps.Count().ToString() }
                    : supps.Select(s => JsonConvert.SerializeObject(ToMSupplementDto(s, StringUtil.ConvertToInt(mSupplementReqDto.can)))).ToList();
            });
            return result;
        }

        /// <summary>
        /// Finds a supplement by invoice number when one is given; otherwise it uses the fleet keys
        /// and supplement number.
        /// </summary>
        public virtual MSupplementDto GetSupplementDetail(MSupplementReqDto mSupplementReqDto, SessionContext context)
        {
            MSupplementDto result = new MSupplementDto();
            MProblemDtos problem = Execute("GSD", mSupplementReqDto, context, errors =>
            {
                int can = StringUtil.ConvertToInt(mSupplementReqDto.can);
                SupplementDto supp = StringUtil.isNotBlank(mSupplementReqDto.InovoiceNo)
                    ? _supplementQueryService.getSupplement(StringUtil.ConvertToInt(mSupplementReqDto.InovoiceNo))
                    : _supplementQueryService.getSupplement(can, StringUtil.ConvertToShort(mSupplementReqDto.fleetNo),
                        StringUtil.ConvertToShort(mSupplementReqDto.fleetExpCCYY), StringUtil.ConvertToShort(mSupplementReqDto.fleetExpMM),
                        StringUtil.ConvertToShort(mSupplementReqDto.suppNo));
                if (supp == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL015), true));
                    return;
                }
                // Result is replaced here, so ProblemDto is attached after Execute.
                result = ToMSupplementDto(supp, can);
                // The vehicle lookup uses the found supplement's own fleet keys rather than the
                // request's, so it also works when the supplement was found by invoice number.
                RegistrantDto[] vehicles = _vehicleQueryService.fetchRegDetails(can, supp.FltNbr, supp.FltExpCcYy, supp.FltExpMm, supp.SuppNbr) ?? new RegistrantDto[0];
                result.AllVehicles = vehicles.Length;
                result.SuspendedVehicles = vehicles.Count(v => StringUtil.equalsIgnoreCase(v.RegStsCd, "S"));
            });
            result.ProblemDto = problem;
            return result;
        }

        /// <summary>
        /// Lists credential assignments for the given keys, optionally limited to one DocType
        /// matched without regard to case, and maps each one to a Credential with numbers and dates
        /// as strings.
        /// </summary>
        public virtual MCredentialListDto GetCredentialList(MCredentialReqDto mCredentialReqDto, SessionContext context)
        {
            MCredentialListDto result = new MCredentialListDto { CredentialList = new List<Credential>() };
            result.ProblemDto = Execute("GCL", mCredentialReqDto, context, errors =>
            {
                List<McsIrCredAssignDto> creds = _credAssignQueryService.getMcsIrCredAssignDtoList(StringUtil.ConvertToInt(mCredentialReqDto.can),
                    StringUtil.ConvertToShort(mCredentialReqDto.fleetNo), StringUtil.ConvertToShort(mCredentialReqDto.fleetExpCCYY),
                    StringUtil.ConvertToShort(mCredentialReqDto.fleetExpMM), StringUtil.ConvertToShort(mCredentialReqDto.suppNo),
                    StringUtil.ConvertToInt(mCredentialReqDto.vehId)) ?? new List<McsIrCredAssignDto>();
                IEnumerable<McsIrCredAssignDto> selected = creds;
                if (StringUtil.isNotBlank(mCredentialReqDto.CredentialType))
                {
                    selected = selected.Where(c => StringUtil.equalsIgnoreCase(c.DocType, mCredentialReqDto.CredentialType));
                }
                result.CredentialList = selected.Select(c => new Credential
                {
                    TYPE = c.DocType,
                    UNIT_NO = c.UnitNbr,
                    PLATE_NO = c.PlateNbr,
                    VIN = c.Vin,
                    TA = c.PermitNbr,
                    ACCOUNT_NBR = c.AccountNbr.ToString(),
                    FL_NBR = c.FlNbr.ToString(),
                    FL_EXP_CCYY = c.FlExpCcyy.ToString(),
                    FL_EXP_MM = c.FlExpMm.ToString(),
                    SUP_NBR = c.SupNbr.ToString(),
                    TA_ISSUE_DATE = StringUtil.DateToString(c.CreateTs),
                    SUP_EFF_DT = StringUtil.DateToString(c.SuppeDate),
                    VEH_ID = c.VehId.ToString(),
                }).ToList();
            });
            return result;
        }

        /// <summary>
        /// Generates a reprint of a TA or cab card for one vehicle and returns the file content as
        /// Base64 with its first bar code string.
        /// </summary>
        public virtual MDownCredentialDto DownloadCredential(MCredentialReqDto mCredentialReqDto, string UserHostAddress, SessionContext context)
        {
            MDownCredentialDto result = new MDownCredentialDto();
            result.ProblemDto = Execute("DCP", mCredentialReqDto, context, errors =>
            {
                // The print context starts from the caller's context, or from a new one when none
                // is given, and then takes the account, fleet and supplement keys from the
                // request.
                SessionContext printContext = context == null ? new SessionContext() : (SessionContext)AppUtil.MakeClone(context);
                printContext.setAccountNumber(StringUtil.ConvertToInt(mCredentialReqDto.can));
                printContext.setFleetNumber(StringUtil.ConvertToShort(mCredentialReqDto.fleetNo));
                printContext.setFleetExpCcYy(StringUtil.ConvertToShort(mCredentialReqDto.fleetExpCCYY));
                printContext.setFleetExpMm(StringUtil.ConvertToShort(mCredentialReqDto.fleetExpMM));
                printContext.setSupplementNbr(StringUtil.ConvertToShort(mCredentialReqDto.suppNo));

                TaCabCardPrint print = _container.Resolve<TaCabCardPrint>();
                print.Init(printContext, StringUtil.ConvertToInt(mCredentialReqDto.vehId), null);
                print.RePrintFlag = true;
                string message = string.Empty;
                var cview = new Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch>();
                // Only a CredentialType of "TA", in any case, selects the TA. Any other value,
                // including blank, prints the cab card.
                int taOrCab = StringUtil.equalsIgnoreCase(mCredentialReqDto.CredentialType, "TA") ? TaCabCardPrint.TA : TaCabCardPrint.CAB_CARD;
                // Print errors are added to the same AppErrors, so they reach the response even
                // when a file is still found below.
                print.print4Supplement(taOrCab, string.Empty, ref errors, printContext, "D", string.Empty, "REP", ref message, ref cview, true);
                // Picks the first generated path that exists on disk. If there is none, or the
                // print returned no file list, IRPMBL016 is reported.
                string file = print.getTaCabcardFiles()?.FirstOrDefault(f => File.Exists(f));
                if (file == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL016), true));
                    return;
                }
                result.PDFFileBase64 = Convert.ToBase64String(File.ReadAllBytes(file));
                result.BarCodeString = print.getBarCodeStrings()?.FirstOrDefault();
            });
            return result;
        }

        /// <summary>
        /// Runs the kiosk renewal through the fleet command service, which writes into result
        /// directly. The errors it returns are added to the shared list.
        /// </summary>
        public virtual MTranscationRespDto TransactionProcess(MTranscationReqDto mTranscationReqDto, SessionDocumentVo sessionDocumentVo, SessionContext context)
        {
            MTranscationRespDto result = new MTranscationRespDto();
            result.ProblemDto = Execute("TRP", mTranscationReqDto, context, errors =>
            {
                // The kiosk renewal runs through the fleet command service step by step
                // (TRANS_STEP); it fills the response as it goes.
                errors.addAppErrors(_fleetCommandService.DoKIOSKStraightRWC(context, mTranscationReqDto, result, sessionDocumentVo));
            });
            return result;
        }

        /// <summary>
        /// Confirms that a VIN is registered under the account of the given TIN and returns the
        /// vehicle and registration details.
        /// </summary>
        public virtual MValidateVehicleRespDto ValidateVehicle(MValidateVehicleReqDto mValidateVehicleReqDto, SessionContext context)
        {
            MValidateVehicleRespDto result = new MValidateVehicleRespDto();
            result.ProblemDto = Execute("VAV", mValidateVehicleReqDto, context, errors =>
            {
                AccountDto account = _accountQueryService.getTINAccount(StringUtil.ConvertToInt(mValidateVehicleReqDto.TIN));
                VehicleDto vehicle = _vehicleQueryService.fetchVehicleDetails(mValidateVehicleReqDto.VIN);
                // The registration check runs only when the VIN matched a vehicle. Any missing
                // link or an account mismatch gives the same IRPMBL013 error.
                RegistrantDto registrant = vehicle == null ? null : _vehicleQueryService.registrationCheck(vehicle.VehicleID);
                // The vehicle must already stand in a fleet of the account of this TIN.
                if (account == null || registrant == null || registrant.AccountNo != account.AccountNbr)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL013), true));
                    return;
                }
                result.CAN = account.AccountNbr.ToString();
                result.VIN_ID = vehicle.VIN;
                result.PLATE_NBR = registrant.PlateNbr;
                result.MODEL_MAKE_IND = vehicle.ModelMakeInd;
                result.MODEL_MODEL_IND = vehicle.ModelModelInd;
                result.MODEL_CCYY = vehicle.ModelCCYY;
                result.PURCH_DT = StringUtil.DateToString(registrant.PurchaseDt);
                result.REGISTRANT = registrant.OwnerName;
            });
            return result;
        }

        /// <summary>
        /// Checks that a supplement's effective date lies within its fleet's registration period.
        /// </summary>
        public virtual MSuppValRespDto ValidateSupplement(MSuppValReqDto mSuppValReqDto, SessionContext context)
        {
            // The request keys are copied into the response before Execute, so they come back even
            // when validation fails.
            MSuppValRespDto result = new MSuppValRespDto
            {
                ACCOUNT_NBR = mSuppValReqDto.ACCOUNT_NBR,
                FLEET_NBR = mSuppValReqDto.FLEET_NBR,
                FL_EXP_DATE = mSuppValReqDto.FL_EXP_DATE,
                FL_EFF_DATE = mSuppValReqDto.FL_EFF_DATE,
                SUP_NBR = mSuppValReqDto.SUP_NBR,
            };
            result.ProblemDto = Execute("VAS", mSuppValReqDto, context, errors =>
            {
                DateTime expDate = StringUtil.ConvertToDateTime(mSuppValReqDto.FL_EXP_DATE);
                // The fleet's expiry year and month are taken from FL_EXP_DATE. For example
                // 2024-03-15 looks up the fleet expiring 2024/03.
                FleetDto fleet = _fleetQueryService.getFleet(StringUtil.ConvertToInt(mSuppValReqDto.ACCOUNT_NBR), StringUtil.ConvertToShort(mSuppValReqDto.FLEET_NBR),
                    (short)expDate.Year, (short)expDate.Month);
                if (fleet == null)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL012), true));
                    return;
                }
                result.FleetDto = ToMFleetDto(fleet);
                // The supplement effective date must fall inside the fleet's registration year.
                DateTime effDate = StringUtil.ConvertToDateTime(mSuppValReqDto.FL_EFF_DATE);
                // The fleet period ends on the last day of its expiry month. For example 2024/02
                // ends on 29 Feb 2024.
                DateTime fleetExp = new DateTime(fleet.FltExpYear, fleet.FltExpMonth, DateTime.DaysInMonth(fleet.FltExpYear, fleet.FltExpMonth));
                // Both ends are inclusive. An effective date equal to DateTime.MinValue is treated
                // as missing and rejected.
                if (effDate == DateTime.MinValue || effDate < fleet.FltEffDate || effDate > fleetExp)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL019), true));
                }
            });
            return result;
        }

        #region helpers

        /// <summary>
        /// Runs one mobile operation: logs the request, validates the token, runs body and turns
        /// its errors (or an exception) into the returned MProblemDtos.
        /// </summary>
        protected MProblemDtos Execute(string operation, BaseReqDto request, SessionContext context, Action<AppErrors> body)
        {
            logger.debug("Entering MobileCommandService." + operation);
            // These parameters are stored with the UIC master row, written to the fatal log entry
            // and passed to InsertExceptionDetails, so they describe the request in every failure
            // path.
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "TokenID", request?.TOKEN_ID }, { "UserId", request?.USER_ID }, { "Request", request == null ? null : JsonConvert.SerializeObject(request) } };
            AppErrors errors = new AppErrors();
            MProblemDtos problem = new MProblemDtos();
            string exception = null;
            Utility.Standard.Dto.UIC.UICMasterDto uicMaster = null;
            try
            {
                // If this first write throws, uicMaster stays null and the finally block skips the
                // update.
                uicMaster = _mobileServiceUtil.AlterUICMasterNew(context ?? new SessionContext(), null, "MD", operation, parameters, string.Empty, "MD", true);
                string token = request?.TOKEN_ID;
                // The token is passed by reference. Its PassFailFlag is the starting value of the
                // returned problem.
                problem = _mobileServiceUtil.ValidateToken(ref token);
                if (problem.PassFailFlag == 4)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMBL010), true));
                }
                else
                {
                    body(errors);
                }
                // Errors from the token check or from body both lead here.
                if (AppUtil.extractErrors(errors) != null)
                {
                    // A flag of 0 becomes 2 (failure), while a non-zero flag such as 4 for a bad
                    // token is kept.
                    problem.PassFailFlag = problem.PassFailFlag == 0 ? 2 : problem.PassFailFlag;
                    MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(errors);
                    problem.ErrorList = mErrorDto.ErrorList;
                    // The message is the first extracted error, or, when extraction yields none,
                    // the first IRP error.
                    problem.Messages = mErrorDto.ErrorList.Count > 0 ? mErrorDto.ErrorList[0].ErrorMessage : errors.getIrpError()[0].Message;
                    problem.Count = errors.getIrpError().Length;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MobileCommandService." + operation + "()-Data[" + AppUtil.GiveStringOfParas(parameters) + "]@" + ex.Message, ex);
                exception = ex.Message;
                // An exception overrides whatever the token check set: flag 2, count 1 and the
                // generic IRPMBL001 message.
                problem.PassFailFlag = 2;
                problem.Count = 1;
                problem.Messages = UtilSettings.ErrorMessages(ErrorMessages.IRPMBL001);
                _mobileServiceUtil.InsertExceptionDetails(ex.Message, request?.USER_ID, parameters, operation);
            }
            finally
            {
                if (uicMaster != null)
                {
                    // Status "00" means no exception, even if body reported errors. "01" marks an
                    // exception, and then no response is stored.
                    uicMaster.ReturnStatus = exception == null ? "00" : "01";
                    uicMaster.FailureReason = exception;
                    uicMaster.ResponseXml = exception == null ? JsonConvert.SerializeObject(problem) : string.Empty;
                    _mobileServiceUtil.AlterUICMasterNew(context ?? new SessionContext(), uicMaster, "MD", operation, parameters, uicMaster.ResponseXml, "MD", false);
                }
            }
            logger.debug("Exiting MobileCommandService." + operation);
            return problem;
        }

        /// <summary>
        /// Builds a bare context for the overloads that receive language and workstation instead of
        /// a SessionContext.
        /// </summary>
        private static SessionContext NewContext(string userLanguagePref, string workstationId)
        {
            SessionContext context = new SessionContext();
            context.UserLanguagePref = userLanguagePref;
            context.WorkstationId = workstationId;
            return context;
        }

        /// <summary>
        /// Compares the trimmed value without regard to case, so " y " counts as yes and every
        /// other value as no.
        /// </summary>
        private static bool IsYes(string value)
        {
            return StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(value), "Y");
        }

        /// <summary>
        /// Carries only a count. GetBasicDetails uses MProblemDtos as a counter, not as an error
        /// report.
        /// </summary>
        private static MProblemDtos Problem(int count)
        {
            return new MProblemDtos { Count = count };
        }

        /// <summary>
        /// Turns a null result into an empty array, so callers can filter and count without null
        /// checks.
        /// </summary>
        private IEnumerable<RegistrantDto> FetchVehicles(MVehicleListReqDto req)
        {
            return _vehicleQueryService.fetchRegDetails(StringUtil.ConvertToInt(req.can), StringUtil.ConvertToShort(req.fleetNbr),
                StringUtil.ConvertToShort(req.flExpYear), StringUtil.ConvertToShort(req.flExpMonth), StringUtil.ConvertToShort(req.suppNbr))
                ?? new RegistrantDto[0];
        }

        /// <summary>
        /// FlExpDate is the month padded to two digits, a slash, then the year: month 3 of 2024
        /// gives "03/2024".
        /// </summary>
        protected static MFleetDto ToMFleetDto(FleetDto fleet)
        {
            return new MFleetDto
            {
                AccountNo = fleet.AccountNbr,
                FleetNo = fleet.FleetNbr,
                FlExpDate = fleet.FltExpMonth.ToString("00") + "/" + fleet.FltExpYear,
                FlEffDate = StringUtil.DateToString(fleet.FltEffDate),
                FleetType = fleet.FltType,
                FleetStatus = fleet.FltStatus,
                RegistrantName = fleet.RegistrantName,
                ContactName = fleet.ContactName,
                PrimaryPhoneNo = fleet.PhoneNumber,
                Email = fleet.EMailID,
                PreferredOffice = fleet.OfficeId,
                InsCompnayName = fleet.InsuranceComName,
                InsPolicyNo = fleet.InsurancePolicyNo,
                InsExpiryDate = StringUtil.DateToString(fleet.InsExpDt),
                FirstOperated = StringUtil.DateToString(fleet.FirstOperationDate),
                AllVehicles = fleet.VehicleCount,
            };
        }

        /// <summary>
        /// A missing VehicleDto is replaced by an empty one, so the vehicle fields take their
        /// default values while the registration fields are still filled.
        /// </summary>
        protected static MVehicleDto ToMVehicleDto(RegistrantDto r, VehicleDto d)
        {
            d = d ?? new VehicleDto();
            return new MVehicleDto
            {
                FL_NBR = r.FleetNo.ToString(),
                FL_EXP_CCYY = r.FlExpCcYy.ToString(),
                FL_EXP_MM = r.FltExpMm.ToString(),
                SUPP_NBR = r.SupNo.ToString(),
                VEH_ID = r.VehicleID.ToString(),
                REG_ID = r.RegID.ToString(),
                VIN_ID = d.VIN,
                COLOR = d.Color,
                MODEL_MAKE_IND = d.ModelMakeInd,
                MODEL_MODEL_IND = d.ModelModelInd,
                BODY_STYLE_IND = d.BodyStyleInd,
                FUEL_TYPE_IND = d.FuelTypeInd,
                MODEL_CCYY = d.ModelCCYY,
                OWNER_NAME1 = r.OwnerName,
                TITLE_JUR = r.TitleJur,
                GROSS_WGT_LBS = r.GrossWgtQ.ToString(),
                PLATE_TYP = r.PlateType,
                PURCH_DT = StringUtil.DateToString(r.PurchaseDt),
                REG_STATUS_CD = r.RegStsCd,
                REG_EFF_DT = StringUtil.DateToString(r.RegEffDate),
                REG_ISSUE_DT = StringUtil.DateToString(r.RegIssueDate),
                CAB_CARD_ISSUE_DT = StringUtil.DateToString(r.CabCardIssueDate),
                TMP_AUTH_NBR = r.TempAuthNbr,
                TMP_AUTH_ISSUE_DT = StringUtil.DateToString(r.TempAuthIssueDate),
                TMP_AUTH_EXP_DT = StringUtil.DateToString(r.TempAuthExpDt),
            };
        }

        /// <summary>
        /// Maps a supplement to its mobile form, with numbers as text and dates formatted by
        /// StringUtil.DateToString.
        /// </summary>
        protected static MSupplementDto ToMSupplementDto(SupplementDto s, int can)
        {
            return new MSupplementDto
            {
                FL_NBR = s.FltNbr.ToString(),
                FL_EXP_CCYY = s.FltExpCcYy.ToString(),
                FL_EXP_MM = s.FltExpMm.ToString(),
                SUP_NBR = s.SuppNbr.ToString(),
                SUP_TYPE_IND = s.SuppTypeInd,
                SUP_STAT_IND = s.SuppStateInd,
                TVR_ISSUE_DT = StringUtil.DateToString(s.TvrIssueD),
                TMP_AUTH_F = s.TempAuthF,
                TMP_AUTH_DAYS_NBR = s.TempAuthDaysNbr.ToString(),
                SUP_EFF_DT = StringUtil.DateToString(s.SuppEffDate),
                PAY_RECEIPT_DT = StringUtil.DateToString(s.PayReceiptDt),
                PAYMENT_DT = StringUtil.DateToString(s.PaymentD),
                INVOICE_DT = StringUtil.DateToString(s.InvoiceD),
            };
        }

        #endregion
    }
}
