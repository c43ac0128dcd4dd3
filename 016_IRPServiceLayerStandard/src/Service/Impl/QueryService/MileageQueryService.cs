/*
 * Serves the IRP mileage (distance) screen. It reads and stores mileage rows through MileageDao
 * and related DAOs, builds the MileageVo screen model, computes a percentage for each jurisdiction
 * and validates entered distances. MileageDetail is the loading path: it fills the header, picks
 * stored rows for the session's IRP function, sets each row's visibility and disable flags, sorts
 * with the base jurisdiction first, then calls calculateMileagePercent. That call chains
 * organisedMileageData, calculatePercentage and AdjustMileagePercentage to assign percentages and
 * push any shortfall from 100 onto one row. The validation methods report rule failures by
 * appending AppError entries. Nearly every branch depends on the session's function code and its
 * FRP, trailer, internal and async flags.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Query, conversion and validation service for mileage rows. Every collaborator arrives
    /// through the constructor, and no field holds per-request data. Working state travels through
    /// the SessionContext, the MileageVo model and the lists passed between methods, and several
    /// methods change those lists and models in place.
    /// </summary>
    public class MileageQueryService : IMileageQueryService
    {
        /// <summary>
        /// Data-access objects used directly for some reads. Other reads of the same data go
        /// through the query services below: calculatePercentage reads the fleet from _fleetDao,
        /// while MileageDetail reads it through _iFleetQueryService.
        /// </summary>
        private readonly FleetDao _fleetDao = null;
        private readonly IFTAMileageDao _iFTAMileageDao = null;
        private MileageDao _mileageDao = null;
        private CdJurDao _cdJurDao = null;
        private readonly SupplementDao _supplementDao = null;
        private WeightGroupDao _weightGroupDao = null;
        private WeightGroupSelectionDao _weightGroupSelectionDao = null;

        /// <summary>
        /// Query services for vehicles, supplements, estimate tables, fleets, comments, code tables
        /// and jurisdiction lists. _iCdJurQueryService supplies the country groupings used by the
        /// three sort methods, the IRP list used by addAllJur and the names shown in the grid.
        /// </summary>
        private readonly IVehicleQueryService _iVehicleQueryService = null;
        private readonly ISupplementQueryService _iSupplementQueryService = null;
        private readonly IEstimatedMileageQueryService _iEstimatedMileageQueryService = null;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService = null;
        private readonly IFleetQueryService _iFleetQueryService = null;
        private readonly ICommentQueryService _iCommentQueryService = null;
        private readonly ICodeTableQueryService _iCodeTableQueryService = null;
        private readonly ICdJurQueryService _iCdJurQueryService = null;

        /// <summary>
        /// Only stores the references; no lookup happens until a method is called.
        /// </summary>
        public MileageQueryService(CdJurDao cdJurDao, FleetDao fleetDao, MileageDao mileageDao, IFTAMileageDao iFTAMileageDao, SupplementDao supplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao,
 IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, IEstimatedMileageQueryService iEstimatedMileageQueryService, IWorkInProgressQueryService iWorkInProgressQueryService, IFleetQueryService iFleetQueryService,
 ICommentQueryService iCommentQueryService, ICodeTableQueryService iCodeTableQueryService, ICdJurQueryService iCdJurQueryService)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _iFleetQueryService = iFleetQueryService;

            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iEstimatedMileageQueryService = iEstimatedMileageQueryService;

            _weightGroupDao = weightGroupDao;
            _cdJurDao = cdJurDao;
            _weightGroupSelectionDao = weightGroupSelectionDao; _mileageDao = mileageDao;
            _fleetDao = fleetDao;
            _iFTAMileageDao = iFTAMileageDao;
            _supplementDao = supplementDao;
            _iCommentQueryService = iCommentQueryService;
            _iCdJurQueryService = iCdJurQueryService;

        }

        /// <summary>
        /// Retrieve Mileage information based on AccountNo and FleetNo
        /// </summary>
        /// <param name="account_Nbr"></param>
        /// <param name="fleet_Nbr"></param>
        /// <returns>IRPDataLayer.Dto.MileageDto</returns>
        public MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy)
        {
            // Returns whatever the DAO yields for the account, fleet and expiry year. A DAO
            // failure is logged as fatal and rethrown as a new Exception whose message is prefixed
            // with the method name, with the original kept as InnerException.
            MileageDto[] mileageDtos = null;
            try
            {
                mileageDtos = _mileageDao.getMileageInformation(account_Nbr, fleet_Nbr, flt_Exp_Yy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MileageQueryService.getMileageInformation() " + ex.ToString());
                throw (new Exception("MileageQueryService.getMileageInformation() : " + ex.Message, ex));
            }
            return mileageDtos;
        }

        /// <summary>
        /// Inserts mileage information in the database using MileageDto as input
        /// </summary>
        /// <param name="mileageDto"></param>        
        public void setMileage(MileageDto mileageDto)
        {
            try
            {
                // Persistence is left entirely to the DAO. This wrapper adds only logging and
                // exception wrapping, so any defaulting of fields must happen before the call.
                _mileageDao.setMileage(mileageDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MileageQueryService.setMileage() " + ex.ToString());
                throw (new Exception("MileageQueryService.setMileage() : " + ex.Message, ex));
            }
        }

        /// <summary>
        /// Retrieves Mileage details based on AcctNo,FleetNo,FleetexpyearNo, FleetexpmonthNo and Jur
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="jur"></param>      
        /// <returns> MileageDto which contains mileage details based on AcctNo, FleetNo, FleetexpyearNo, FleetexpmonthNo and Jur.
        ///            if no result MileageDto instance with all the values null</returns>
        /// <exception cref="System.Exception">Throws Exception when encountered with an error while fetching mileage details based on accountNo,fleetNo,FleetexpyearNo, FleetexpmonthNo and Jur</exception>
        public MileageDto fetchMileage(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, String jur)
        {
            MileageDto mileageDto = null;
            try
            {
                // The DAO result passes through unchanged, so the DAO decides what an empty match
                // looks like. Failures are logged with the exception object and rethrown wrapped.
                mileageDto = _mileageDao.fetchMileage(accountNo, fleetNo, fleetExpYear, fleetExpMonth, jur);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.fetchMileage() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.fetchMileage() from database." + dalEx.Message, dalEx));
            }
            return mileageDto;
        }
        /// <summary>
        /// Retrieves Mileage details based on AcctNo,FleetNo,FleetexpyearNo, FleetexpmonthNo and SuppNo
        /// </summary>
        /// <param name="accountnumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetYear"></param>
        /// <param name="fleetMonth"></param>
        /// <param name="suppNbr"></param>
        /// <returns> MileageDto[] which contains mileage details based on AcctNo, FleetNo, FleetexpyearNo, FleetexpmonthNo and SuppNo.
        ///            if no result MileageDto null</returns>
        /// <exception cref="System.Exception">Throws Exception when encountered with an error while fetching mileage details based on accountNo,fleetNo,FleetexpyearNo, FleetexpmonthNo and SuppNo</exception>
        public MileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr)
        {
            MileageDto[] mileageDtos = null;
            try
            {
                // Rows of one supplement of one fleet year. extractAddedJuris and searchMileage
                // issue the same DAO call, using the keys from the session.
                mileageDtos = _mileageDao.getMileageFor(accountnumber, fleetNumber, fleetYear, fleetMonth, suppNbr);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getMileageFor() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getMileageFor() from database." + dalEx.Message, dalEx));
            }
            return mileageDtos;
        }
        /// <summary>
        /// Level-one checks run by validate. They require a base jurisdiction row, forbid type N on
        /// it, list zero distances, reject months above 12, and list effective dates later than the
        /// supplement or the current date allows. Failures are appended to irpErrors; rule failures
        /// never throw.
        /// </summary>
        public void validateLevel1(List<MileageDto> mileageDetails, SessionContext irpSessionContext, String baseJuris, AppErrors irpErrors)
        {
            int baseJurisMlgCount = 0;
            int var = 0;

            var mlgB = "";
            // The current supplement is read once; its SuppEffDate anchors the renewal and
            // effective-year checks in the third loop.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
            int nCount = 0;
            // An empty list skips every other check and gets only the "mileage details expected"
            // error in the else branch.
            if (mileageDetails.Count > 0)
            {
                for (var i = 0; i < mileageDetails.Count; i++)
                {
                    // Base rows are matched ignoring case and padding. mlgB keeps the type of the
                    // last base row seen, which the check for E on the base together with actuals
                    // reads later.
                    if (mileageDetails[i].getJur().ToString().Trim().ToUpper() == baseJuris.Trim().ToUpper())
                    {
                        baseJurisMlgCount++;
                        mlgB = mileageDetails[i].MileageTypeString.ToString().Trim().ToUpper().ToString();
                        // On a non-FRP fleet a base row typed N is rejected and the scan stops at
                        // once, so later base rows are not counted.
                        if (mileageDetails[i].MileageTypeString.ToString().Trim().ToUpper() == "N" && !irpSessionContext.IsFRPFleet)
                        {
                            AppError baseMileage = new AppError("Mileage.BaseJurisType", "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG14), "IRPFL:00020");
                            irpErrors.addAppError(baseMileage);
                            break;
                        }
                    }
                    else if ((mileageDetails[i].MileageTypeString.ToString().Trim().ToUpper()) == "N" || irpSessionContext.IsFRPFleet && mileageDetails[i].MileageNumber == 0)
                    {
                        nCount++;

                    }
                }

                // A missing base row is an error only for regular fleets; FRP fleets go on to the
                // actual-distance check.
                if (baseJurisMlgCount == 0 && !irpSessionContext.IsFRPFleet)
                {
                    AppError zeroMileage = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG20), true);
                    irpErrors.addAppError(zeroMileage);
                }
                else
                {
                    // var becomes 1 at the first row typed A with non-zero distance. Example: a
                    // base row typed E plus an A row of 500 on a non-FRP fleet adds the
                    // override-distance-type entry, flagged with the session's internal setting.
                    for (int i = 0; i < mileageDetails.Count; i++)
                    {
                        if (mileageDetails[i].MileageTypeString.ToString().Trim() == "A" && mileageDetails[i].MileageNumber != 0)
                        {
                            var++;
                            break;
                        }
                    }
                    if (mlgB == "E" && var > 0 && !irpSessionContext.IsFRPFleet)
                    {
                        AppError mgl = new AppError("OVERRIDE DIST. TYPE", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG34), true, true, ((BaseSessionContext)irpSessionContext).IsInternal);
                        irpErrors.addAppError(mgl);
                    }
                }
                var juriMls = "";
                var mlgEfect = "";
                var orBaseJuris = "";
                // Third pass over every row: zero distance, month range, future effective month
                // and effective year. The month check ends the loop, so rows after an invalid
                // month are not examined at all.
                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    if (mileageDetails[i].MileageTypeString.ToUpper() != "N")
                    {
                        // A zero distance on a non-N row is listed unless the type starts with E
                        // or, on FRP fleets, the row is type A. Example: on a regular fleet, rows
                        // XX (A, 0) and YY (E, 0) list only XX.
                        if (mileageDetails[i].getMileageNumber() == 0 && !mileageDetails[i].MileageTypeString.ToUpper().StartsWith("E") && (!irpSessionContext.IsFRPFleet || mileageDetails[i].MileageTypeString.ToUpper() != "A"))
                          
                        {
                            juriMls = juriMls + mileageDetails[i].Jur.Trim() + ", ";
                        }
                        if (mileageDetails[i].getMileageNumber() > Int64.MaxValue)
                        {
                            AppError bigMileage = new AppError("Mileage.MileageNumber", "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG16), "IRPFL:00020");
                            irpErrors.addAppError(bigMileage);
                            break;
                        }
                    }
                    // The month is parsed from the stored string. A value above 12 adds one error
                    // and ends the pass, and a non-numeric month makes Convert.ToInt32 throw into
                    // the caller.
                    if (Convert.ToInt32(mileageDetails[i].getMileageEffMonth()) > 12)
                    {
                        AppError lastMonth = new AppError("Mileage.MileageMonth", "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG18), "IRPFL:00020");
                        irpErrors.addAppError(lastMonth);
                        break;
                    }

                    // Only rows of the session's supplement are checked for a future effective
                    // month.
                    if (mileageDetails[i].getSuppNumber() == irpSessionContext.getSupplementNbr())
                    {
                        // For RWC the limit is the supplement effective date: a row in the same
                        // year with a later month is listed. Rows in a later year are not listed
                        // here; the effective-year check below lists them when the function is not
                        // AUD or EOD.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
                        {
                            if (Convert.ToInt32(mileageDetails[i].getMileageEffYear()) == supplementDto.SuppEffDate.Year)
                                if (Convert.ToInt32(mileageDetails[i].getMileageEffMonth()) > supplementDto.SuppEffDate.Month)
                                {
                                    orBaseJuris = orBaseJuris + mileageDetails[i].Jur.Trim() + ", ";
                                }
                        }
                        else
                        {
                            // Other functions compare with today's date. A row later in the
                            // current year is listed unless its month and year strings equal the
                            // supplement's effective month and year written without padding.
                            if (Convert.ToInt32(mileageDetails[i].getMileageEffYear()) == DateTime.Now.Year)
                                if (Convert.ToInt32(mileageDetails[i].getMileageEffMonth()) > DateTime.Now.Month)
                                {
                                    if (mileageDetails[i].getMileageEffMonth() == supplementDto.SuppEffDate.Month.ToString() && mileageDetails[i].getMileageEffYear() == supplementDto.SuppEffDate.Year.ToString())
                                    {
                                        //Since we are informing Month and Year in DateTime to IRP Host and IRP Host is treating it as a future event
                                        //we need to skip this condition check when Renewal Complete was made with 0 miles
                                    }
                                    else
                                    {
                                        orBaseJuris = orBaseJuris + mileageDetails[i].Jur.Trim() + ", ";
                                    }
                                }
                        }
                    }
                    // AUD and EOD are exempt. For any other function, any row whose effective year
                    // is later than the supplement's is listed, whichever supplement the row
                    // belongs to.
                    if (irpSessionContext.getIrpFunction() != "AUD" && irpSessionContext.getIrpFunction() != "EOD")
                    {
                        if (supplementDto != null)
                        {
                            if (Convert.ToInt32(mileageDetails[i].getMileageEffYear()) > supplementDto.SuppEffDate.Year)
                            {
                                mlgEfect = mlgEfect + mileageDetails[i].Jur.Trim() + ", ";
                            }
                        }
                    }
                }
                // Trailer fleets skip all three list-based errors. Each list ends with ", ";
                // trimming drops the space and cutting one more character drops the comma.
                // Example: "XX, YY, " trims to length 7 and is cut to "XX, YY".
                if (!irpSessionContext.IsTrailerFleet)
                {
                    // A trimmed length above 1 means at least one code was appended.
                    if (juriMls.Trim().Length > 1)
                    {
                        juriMls = juriMls.Substring(0, juriMls.Trim().Length - 1);
                        AppError juriMileage = new AppError("Mileage.MileageNumber", "errors.required", String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG15), juriMls), "IRPFL:00020");
                        irpErrors.addAppError(juriMileage);
                    }
                    if (mlgEfect.Trim().Length > 1)
                    {
                        mlgEfect = mlgEfect.Substring(0, mlgEfect.Trim().Length - 1);
                        AppError lastDays = new AppError("Mileage.MileageYear", "errors.required", String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG29), mlgEfect), "IRPFL:00029");
                        irpErrors.addAppError(lastDays);
                    }
                    if (orBaseJuris.Trim().Length > 1)
                    {
                        orBaseJuris = orBaseJuris.Substring(0, orBaseJuris.Trim().Length - 1);
                        AppError lastDays = new AppError("Mileage.MileageMonth", "errors.required", String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG38), orBaseJuris), "IRPMLG38");
                        irpErrors.addAppError(lastDays);
                    }
                }
            }
            else
            {
                //MILEAGE DETAILS EXPECTED
                AppError mileage = new AppError("Mileage.BaseJuris", "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG20), "IRPFL:00020");
                irpErrors.addAppError(mileage);
            }
        }

        /// <summary>
        /// Runs validateLevel1 and then the level-two checks into a fresh AppErrors, which it
        /// returns. Level two rejects newly added non-IRP jurisdictions when the setting forbids
        /// them, rejects distances lowered on AJU, and checks FRP type mixing. Only unexpected
        /// exceptions escape, logged and wrapped.
        /// </summary>
        public AppErrors validate(List<MileageDto> mileageDetails, SessionContext irpSessionContext, String baseJuris)
        {
            logger.debug("Entering MileageQueryService.validate()");
            AppErrors errorList = new AppErrors();
            try
            {
                //level 1 validations
                validateLevel1(mileageDetails, irpSessionContext, baseJuris, errorList);                

                //level2 validations
                List<string> addedJuris = extractAddedJuris(mileageDetails, irpSessionContext);
                // The non-IRP list is read before the setting is tested.
                CdJurDto[] cdJurDtosNonIRP = _cdJurDao.getNonIRPJurisdiction();
                if (!Constants.IsAllowNonIrpJuris)
                {
                    // Each added code is compared case-insensitively with every non-IRP code,
                    // adding one IRPMLG24 error per match.
                    for (int i = 0; i < addedJuris.Count; i++)
                    {

                        string jur1 = addedJuris[i];
                        {
                            for (int j = 0; j < cdJurDtosNonIRP.Length; j++)
                            {
                                string jur = cdJurDtosNonIRP[j].Jur;
                                if (StringUtil.equalsIgnoreCase(jur1, jur))
                                {
                                    AppError nonIrpErrors = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG24), jur1));
                                    errorList.addAppError(nonIrpErrors);
                                }
                            }
                        }
                    }
                }

                //Validations for Add Jur
                if(StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),new string[] { "AJU"}))
                {
                    // On AJU, every row stored for the fleet year is paired with every entered row
                    // of the same code. A non-N entered distance below the stored one adds that
                    // code to the list. Example: stored XX 4000 and entered XX 3500 report XX.
                    var itemManagementDtos = _mileageDao.getMileageDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy());
                    int distanceType = 0;
                    string jur = "";
                    {
                        for (int j = 0; itemManagementDtos != null && j < itemManagementDtos.Length; j++)
                        {
                            foreach (var mlg in mileageDetails)
                            {
                                if (StringUtil.equalsIgnoreCase(mlg.getJur(), itemManagementDtos[j].getJur()))
                                {
                                    if (mlg.getMileageNumber() < itemManagementDtos[j].getMileageNumber() && mlg.MileageTypeString.Trim().ToUpper() != "N")
                                    {
                                        distanceType++;
                                        jur = jur + itemManagementDtos[j].getJur() + ", ";
                                    }
                                }
                            }
                        }
                        if (distanceType > 0)
                        {
                            // The trailing ", " is stripped before the list is formatted into
                            // IRPMLG27.
                            jur = jur.Substring(0, jur.Length - 2);
                            AppError err = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG27), jur), false);
                            errorList.addAppError(err);

                        }
                    }
                }

                // FRP fleets may not mix A and E rows, using exact, case-sensitive type strings.
                // Every type-N row is reported by code in a single IRPMLG56 message, joined with
                // commas.
                if (irpSessionContext.IsFRPFleet)
                {
                  if (mileageDetails.Where(a => a.MileageTypeString == "A").Count() > 0 &&
                        mileageDetails.Where(a => a.MileageTypeString == "E").Count() > 0) 
                    {
                        errorList.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG55));
                    }
              
                    if (mileageDetails.Any(a => a.MileageTypeString == "N")) {
                        var nonZeroJurs = mileageDetails.Where(a => a.MileageTypeString == "N").Select(a => a.Jur).ToArray();

                        var result = StringUtil.join(nonZeroJurs, ',');
                        errorList.addAppError(string.Format( Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG56),result));
                    }
                }
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception in MileageQueryService.validate()--" + dalEx.ToString());
                throw (new Exception("Exception while fetching MileageQueryService.validate() from database." + dalEx.Message, dalEx));
            }
            finally
            {

            }
            logger.debug("Exiting MileageQueryService.validate()");
            return errorList;
        }

        /// <summary>
        /// Returns the codes in mileageDetails that are new compared with the rows stored for the
        /// session's supplement, in input order. A code counts as new when no stored row has it, or
        /// when the first stored row with that code is type N while the entered row is not. So
        /// moving a jurisdiction from N to a distance type counts as adding it.
        /// </summary>
        public List<string> extractAddedJuris(List<MileageDto> mileageDetails, SessionContext irpSessionContext)
        {
            List<string> addedJurList = new List<string>();
            logger.debug("Entering MileageQueryService.extractAddedJuris()");
            try
            {

                MileageDto[] mileageDtos = _mileageDao.getMileageFor(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                //extracting added jurs
                if (mileageDtos != null && (mileageDetails != null || mileageDetails.Count > 0))
                {
                    for (int i = 0; i < mileageDetails.Count; i++)
                    {
                        bool isJurisInAllJurisList = false;
                        MileageDto mileageDetail = mileageDetails[i];

                        // The inner scan stops at the first stored row with the same code, so only
                        // that row's type decides.
                        for (int j = 0; j < mileageDtos.Length; j++)//j --> alljuris cntr & i --> mileageDetails cntr
                        {
                            string jur = mileageDtos[j].getJur();
                            string mlgTyg = mileageDtos[j].getMileageType();
                            if (StringUtil.equalsIgnoreCase(mileageDetail.getJur(), jur) && StringUtil.equalsIgnoreCase(mlgTyg, "N") && !StringUtil.equalsIgnoreCase(mileageDetail.getMileageType(), "N"))
                            {
                                // The stored row is N and the entered row is not, so the code
                                // stays in the added list.
                                isJurisInAllJurisList = false;
                                break;
                            }
                            if (StringUtil.equalsIgnoreCase(mileageDetail.getJur(), jur))  {
                                isJurisInAllJurisList = true;
                                break;
                            }

                        }
                        if (!isJurisInAllJurisList)
                        {
                            addedJurList.Add(mileageDetail.getJur());
                        }
                    }
                }
                else
                {
                    // in case of New Fleet Registration
                    for (int i = 0; i < mileageDetails.Count; i++)
                    {
                        MileageDto mileageDetail = mileageDetails[i];
                        addedJurList.Add(mileageDetail.getJur());
                    }
                }

            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception in MileageQueryService.extractAddedJuris()--" + dalEx.ToString());
                throw (new Exception("Exception while fetching MileageQueryService.extractAddedJuris() from database." + dalEx.Message, dalEx));
            }
            logger.debug("Exiting MileageQueryService.extractAddedJuris()");
            return addedJurList;
        }

        /// <summary>
        /// Renewal lookup with no logging or wrapping; the bare throw rethrows the original
        /// exception with its stack trace intact.
        /// </summary>
        public MileageDto[] searchMileageForRenewal(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth)
        {
            MileageDto[] outMileageDtos = null;
            try
            {
                outMileageDtos = _mileageDao.searchMileageForRenewal(accountnumber, fleetNumber, fleetYear, fleetMonth);
            }
            catch (Exception)
            {
                throw;
            }
            return outMileageDtos;
        }

        /// <summary>
        /// Delegates to the DAO. The visibility setters use the result to decide whether a row of
        /// the current supplement gets the SHOW_INPUT_ENABLED_N_TYPE state.
        /// </summary>
        public bool existsInPreviousYear(int accountNumber, short currFleetNumber, short curreFleetYear, String jur)
        {
            bool isExists = false;
            logger.debug("Entering MileageQueryService.existsInPreviousYear()");
            try
            {
                isExists = _mileageDao.existsInPreviousYear(accountNumber, currFleetNumber, curreFleetYear, jur);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception in MileageQueryService.existsInPreviousYear()--" + dalEx.ToString());
                throw (new Exception("Exception in MileageQueryService.existsInPreviousYear() ." + dalEx.Message, dalEx));
            }
            return isExists;
        }

        /// <summary>
        /// Thin DAO wrapper with the same fatal logging and wrapping as existsInPreviousYear.
        /// </summary>
        public bool IsJursAvailable(int accountNumber, short fleetNumber, String jur)
        {
            bool isExists = false;
            logger.debug("Entering MileageQueryService.IsJursAvailable()");
            try
            {
                isExists = _mileageDao.IsJursAvailable(accountNumber, fleetNumber, jur);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception in MileageQueryService.IsJursAvailable()--" + dalEx.ToString());
                throw (new Exception("Exception in MileageQueryService.IsJursAvailable() ." + dalEx.Message, dalEx));
            }
            return isExists;

        }
        /// <summary>
        /// Recomputes mileage types and percentages, returning a new list in input order without
        /// null rows. The first pass rewrites each eligible row's type (E becomes E or E2) and
        /// builds totals. The second pass turns distances into percentages of those totals. isE2 is
        /// handed to calculateEstimates and, when true, suppresses every E2 assignment; this method
        /// only reads it.
        /// </summary>
        public List<MileageDto> calculatePercentage(List<MileageDto> mileageDtos, SessionContext irpSessionContext, short currentSupplement, ref bool isE2)
        {
            List<MileageDto> mileageList = new List<MileageDto>();
            logger.debug("Entering MileageQueryService.calculatePercentage()");
            try
            {
                FleetDto fleetDto = _fleetDao.fetchFleetDto(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 0);
                // totalMileage sums A and E1 distances, and totalEstMileage sums the other
                // estimate types. totalActMileage and totalEstMileageforSupp split totalMileage
                // into its A and E1 parts.
                long totalMileage = 0, totalEstMileage = 0, totalEstMileageforSupp = 0, totalActMileage = 0, mlgnbr = 0;
                String mileageEffManditory = "";
                for (int i = 0; i < mileageDtos.Count; i++)
                {
                    MileageDto mileageDto = mileageDtos[i];
                    if (mileageDto == null)
                    {
                        continue;
                    }
                    else
                    {
                        // Type-N rows are skipped here and add nothing to the totals. In the
                        // second pass they match no branch and receive 0.
                        if (mileageDto.MileageTypeString.ToString().ToUpper() == "N")
                        {
                            continue;
                        }
                        else
                        {
                            //Skip recalculations of AYCC supps
                            if (mileageDto.getSuppNumber() > currentSupplement)
                            {
                                continue;
                            }
                            int fleetEffYear = 0;
                            if (fleetDto != null)
                            {
                                fleetEffYear = Convert.ToInt32(fleetDto.getFltEffDate().Year);
                            }
                            String mileageType = mileageDto.MileageTypeString.ToString();
                            String mileageTypeOld = "";
                            String mileageTypeOld1 = "";
                            String mileageTypeOld2 = "";
                            // For each row, the stored type for the same code is looked up in this
                            // expiry year and in the two years before, costing three DAO calls per
                            // row. The prior year's type, mileageTypeOld1, drives the E2 promotion
                            // below.
                            MileageDto oldMileageData = _mileageDao.fetchMileage(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), mileageDtos[i].getJur());
                            if (oldMileageData != null)
                            {
                                mileageTypeOld = oldMileageData.getMileageType();
                            }

                            MileageDto oldMileageData1 = _mileageDao.fetchMileage(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), Convert.ToInt16(irpSessionContext.getFleetExpCcYy() - 1), irpSessionContext.getFleetExpMm(), mileageDtos[i].getJur());
                            if (oldMileageData1 != null)
                            {
                                mileageTypeOld1 = oldMileageData1.getMileageType();
                            }
                            MileageDto oldMileageData2 = _mileageDao.fetchMileage(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), Convert.ToInt16(irpSessionContext.getFleetExpCcYy() - 2), irpSessionContext.getFleetExpMm(), mileageDtos[i].getJur());
                            if (oldMileageData2 != null)
                            {
                                mileageTypeOld2 = oldMileageData2.getMileageType();
                            }

                            // An E row is reclassified by date. calculateEstimates returns E2 when
                            // the row's effective month falls before the cut-off derived from the
                            // fleet expiry, and E otherwise.
                            if (mileageType.Equals("E"))
                            {
                                int mileageYear = Convert.ToInt32(mileageDto.getMileageEffYear());
                                int mileageMonth = Convert.ToInt32(mileageDto.getMileageEffMonth());
                                DateTime fltExpDtMonthYear = new DateTime((int)irpSessionContext.getFleetExpCcYy(), Convert.ToInt32(irpSessionContext.getFleetExpMm()), 1);
                                mileageType = calculateEstimates(irpSessionContext, fltExpDtMonthYear, mileageMonth, mileageYear, ref isE2);
                            }

                            // For AUD, EOD, RWC and AJU, an estimated row whose code was type A in
                            // the prior expiry year becomes E2, unless isE2 is set.
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AUD", "EOD", "RWC", "AJU" }))
                            {
                                if (mileageTypeOld1.Trim().ToUpper().Equals("A") && mileageType.StartsWith("E") && !isE2)
                                {
                                    mileageType = "E2";
                                }
                            }

                            // MileageType keeps the detailed value (E, E1 or E2), while
                            // MileageTypeString is collapsed to one letter. Later tests read
                            // different fields: the E1 test reads MileageType, while the A and E
                            // tests read MileageTypeString.
                            mileageDto.setMileageType(mileageType);
                            if (mileageType.StartsWith("E"))
                            {
                                mileageDto.MileageTypeString = "E";
                            }
                            else
                            {
                                mileageDto.MileageTypeString = mileageType;
                            }
                            if (StringUtil.equalsIgnoreCase(mileageDto.Jur.Trim().ToUpper(), Constants.UtilSettings.BaseJuris.ToUpper()))
                            {
                                mileageEffManditory = mileageDto.getMileageType();
                            }
                            if (mileageDto.MileageTypeString.ToString().ToUpper() == "A")
                            {
                                totalActMileage = totalActMileage + mileageDto.getMileageNumber();
                                totalMileage = totalMileage + mileageDto.getMileageNumber();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType().ToString().ToUpper(), new string[] { "E1" }))
                            {
                                totalEstMileageforSupp = totalEstMileageforSupp + mileageDto.getMileageNumber();
                                totalMileage = totalMileage + mileageDto.getMileageNumber();
                            }

                            else if (mileageDto.MileageTypeString.StartsWith("E"))
                            {
                                totalEstMileage = totalEstMileage + mileageDto.getMileageNumber();
                            }
                        }
                    }
                }
                double percentage = 0;
                // Second pass: every non-null row is emitted in input order. On AJU, rows with
                // Visibility 1 are copied through with their current percentage, and so are AUD or
                // EOD rows of other supplements. Rows skipped in the first pass for a later
                // supplement still get a percentage here, computed against totals that exclude
                // them.
                for (int i = 0; i < mileageDtos.Count; i++)
                {
                    MileageDto mileageDto = mileageDtos[i];
                    if (mileageDto == null)
                    {
                        continue;
                    }
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AJU") && mileageDto.Visibility == Convert.ToInt32("1"))
                    {
                        mileageList.Add(mileageDto);
                        continue;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AUD" }) && mileageDto.getSuppNumber() != currentSupplement)
                    {
                        mileageList.Add(mileageDto);
                        continue;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "EOD" }) && mileageDto.getSuppNumber() != currentSupplement)
                    {
                        mileageList.Add(mileageDto);
                        continue;
                    }

                    double percent = 0;
                    double percent1 = 0;
                    // An A row gets its share of totalMileage, or of totalMileage plus
                    // totalEstMileage when the row belongs to a supplement above 0. Example: A
                    // rows of 600 and 400 in supplement 0 give 60 and 40 percent.
                    if (mileageDto.MileageTypeString.ToString().ToUpper() == "A")
                    {
                        double t = 0;
                        try
                        {
                            // A zero distance keeps t at 0 without dividing.
                            if (mileageDto.getMileageNumber() != 0)
                            {
                                t = Convert.ToDouble((Convert.ToDouble(mileageDto.getMileageNumber()) / Convert.ToDouble(totalMileage)));
                                if (mileageDto.SuppNumber > 0)
                                {
                                    t = Convert.ToDouble((Convert.ToDouble(mileageDto.getMileageNumber()) / Convert.ToDouble(totalMileage + totalEstMileage)));
                                }
                            }
                        }
                        catch (Exception e2)
                        {
                            t = 0;
                            throw e2;
                        }
                        // The fraction is rounded to five decimals, scaled to percent, then
                        // round-tripped through the #######.00000 format. Example: 0.123456
                        // becomes 0.12346, then 12.346.
                        percent1 = Math.Round(t, 5);
                        percent1 = Convert.ToDouble(Convert.ToDouble(percent1) * Convert.ToDouble(100));
                        percent = Convert.ToDouble(String.Format(percent1.ToString("#######.00000")));
                        percentage = percentage + percent;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType().ToString().ToUpper(), new string[] { "E1" }))
                    {
                        {
                            // E1 rows use the same formula as A rows. Example: E1 250 with
                            // totalMileage 1000 in supplement 0 gives 25.00000.
                            double t1 = Convert.ToDouble((Convert.ToDouble(mileageDto.getMileageNumber()) / Convert.ToDouble(totalMileage)));
                            if (mileageDto.SuppNumber > 0)
                            {
                                t1 = Convert.ToDouble((Convert.ToDouble(mileageDto.getMileageNumber()) / Convert.ToDouble(totalMileage + totalEstMileage)));
                            }

                            percent1 = Math.Round(t1, 5);
                            percent1 = Convert.ToDouble(Convert.ToDouble(percent1) * Convert.ToDouble(100));
                            percent = Convert.ToDouble(String.Format(percent1.ToString("#######.00000")));
                            percentage = percentage + percent;
                        }
                    }
                    else if (StringUtil.isNotBlank(mileageDto.MileageTypeString) && mileageDto.MileageTypeString.StartsWith("E"))
                    {
                        // Other estimate types divide by actual plus E1 plus other estimates.
                        // Example: an E row of 1000 with totalMileage 1000 and totalEstMileage
                        // 1000 gets 1000 / 2000 = 50.
                        double t2 = Convert.ToDouble(mileageDto.getMileageNumber() / (Convert.ToDouble(totalMileage) + totalEstMileage));
                        percent1 = Math.Round(t2, 5);
                        percent1 = Convert.ToDouble(Convert.ToDouble(percent1) * Convert.ToDouble(100));
                        percent = Convert.ToDouble(String.Format(percent1.ToString("#######.00000")));
                        percentage = percentage + percent;
                    }
                    // When every total is zero the division 0/0 yields NaN, which is stored as
                    // 0.00000.
                    if (!double.IsNaN(percent))
                    {
                        mileageDto.setMileagePercentage(Convert.ToDecimal(percent.ToString("#######.00000")));
                    }
                    else
                    {
                        mileageDto.setMileagePercentage(Convert.ToDecimal(Convert.ToDouble("0").ToString("#######.00000")));
                    }

                    mileageList.Add(mileageDto);
                }
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception in MileageQueryService.calculatePercentage()--" + dalEx.ToString());
                throw (new Exception("Exception while fetching MileageQueryService.calculatePercentage() from database." + dalEx.Message, dalEx));
            }
            finally
            {

            }
            logger.debug("Exiting MileageQueryService.calculatePercentage()");
            return mileageList;
        }
        /// <summary>
        /// Classifies an estimated row as E2 or E. The cut-off is 1 April (1 July for FRP fleets)
        /// of the year of the mileage period end. A row dated before it becomes E2 unless isE2 is
        /// already true, and isE2 is only read. Example: expiry month 10 of year Y gives a period
        /// end of 30 June Y-1 and a cut-off of 1 April Y-1, so January Y-1 gives E2 and May Y-1
        /// gives E.
        /// </summary>
        public String calculateEstimates(SessionContext context, DateTime fltExpDtMonthYear, int mileageMonth, int mileageYear, ref bool isE2)
        {
            String estimate = "";
            DateTime dt = calculateMileagePeriodEndDate(fltExpDtMonthYear);
            int yyyy = dt.Year;
            DateTime mileageDate = new DateTime(mileageYear, mileageMonth, 1);
            DateTime expDate = new DateTime(yyyy, 4, 1);
            if (context.IsFRPFleet)
            {
                expDate = new DateTime(yyyy, 7, 1);
            }
            // A month outside 1 to 12 makes the DateTime constructor above throw before this
            // comparison is reached.
            if (mileageDate.CompareTo(expDate) < 0 && !isE2)
            {
                estimate = "E2";
            }
            else
            {
                estimate = "E";
            }
            return estimate;
        }

        /// <summary>
        /// Returns A when fewer than 18 months separate the last active base supplement's expiry
        /// month from the fleet's effective month, and E otherwise. Example: expiry month 6 of year
        /// Y and effective month 3 of Y+1 give (1 * 12) + 3 - 6 = 9 months, so A.
        /// </summary>
        public String calculateEstimatesForReinstatement(SessionContext context)
        {
            String estimate = "";
            SupplementDto lastActiveSupplementVO = _supplementDao.getLastActiveBaseSupplementDto(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy);
            FleetDto fleetDto = _fleetDao.fetchFleet(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
            int monthsDiff = ((fleetDto.FltEffDate.Year - lastActiveSupplementVO.FltExpCcYy) * 12) + fleetDto.FltEffDate.Month - lastActiveSupplementVO.FltExpMm;
            if (monthsDiff < 18)
            {
                estimate = "A";
            }
            else
            {
                estimate = "E";
            }
            return estimate;

        }
        /// <summary>
        /// The period end is always 30 June: of the previous year for expiry months 9 to 12, and of
        /// two years back otherwise. Example: month 9 of year Y gives 30 June Y-1; month 8 gives 30
        /// June Y-2. The result matches the end date that setMileagePeriod produces.
        /// </summary>
        public DateTime calculateMileagePeriodEndDate(DateTime fltExpDt)
        {
            DateTime endDt = DateTime.MinValue;
            int yyyy = fltExpDt.Year;
            int mm = fltExpDt.Month;
            if (mm >= 9 && mm <= 12)
            {
                yyyy = yyyy - 1;
            }
            else
            {
                yyyy = yyyy - 2;
            }
            endDt = new DateTime(yyyy, 6, 30);
            return endDt;
        }
        /// <summary>
        /// Same key shape as getMileageFor but a separate DAO query; entry and exit are logged at
        /// debug level.
        /// </summary>
        public MileageDto[] fetchMileageForSuppNbr(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNb)
        {
            logger.debug("Entering MileageQueryService.fetchMileageForSuppNbr()");
            MileageDto[] mileageDtos = null;
            try
            {
                mileageDtos = _mileageDao.fetchMileageForSuppNbr(accountnumber, fleetNumber, fleetYear, fleetMonth, suppNb);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.fetchMileageForSuppNbr() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.fetchMileageForSuppNbr() from database." + dalEx.Message, dalEx));
            }
            logger.debug("Exiting MileageQueryService.fetchMileageForSuppNbr()");
            return mileageDtos;
        }
        /// <summary>
        /// Makes the same DAO call as getMileageFor, plus debug logging. validateForNewJurisdiction
        /// uses it to read the previous supplement.
        /// </summary>
        public MileageDto[] searchMileage(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr)
        {
            logger.debug("Entering MileageQueryService.searchMileage()");
            MileageDto[] mileageDtos = null;
            try
            {
                mileageDtos = _mileageDao.getMileageFor(accountnumber, fleetNumber, fleetYear, fleetMonth, suppNbr);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.searchMileage() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.searchMileage() from database." + dalEx.Message, dalEx));
            }
            finally
            {

            }
            logger.debug("Exiting MileageQueryService.searchMileage()");
            return mileageDtos;
        }
        /// <summary>
        /// IFTA rows for a TIN and registration year; getMileageForRenewal passes 0 for can.
        /// </summary>
        public IfMileageDto[] getIfMlgDetailsForRenewal(int tin, short regExpYr, int can)
        {
            IfMileageDto[] ifMlgDtos = null;
            try
            {
                ifMlgDtos = _iFTAMileageDao.getIfMlgDetailsForRenewal(tin, regExpYr, can);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getIfMlgDetailsForRenewal() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getIfMlgDetailsForRenewal() from database." + dalEx.Message, dalEx));
            }
            finally
            {

            }
            logger.debug("Exiting MileageQueryService.getIfMlgDetailsForRenewal()");
            return ifMlgDtos;
        }
        /**
         * This method is responsible for fetching the Mileage Details and Registrant Information.
         */
        public MileageDto[] getMileageInfo(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, int tin, String regName, int usdotno)
        {
            MileageDto[] mileageDtos = null;
            try
            {
                // The registrant filters tin, regName and usdotno reach the DAO unchanged.
                mileageDtos = _mileageDao.getMileageInfo(account_Nbr, fleet_Nbr, flt_Exp_Yy, flt_Exp_Mnt, tin, regName, usdotno);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getMileageInfo() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getMileageInfo() from database." + dalEx.Message, dalEx));
            }
            return mileageDtos;
        }
        /**
         * This method is responsible for fetching the Jurisdiction Fees Details.
         */
        public JURISDICTION_DETAILS[] getJurFeesForIrpAuditDownload(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, short suppNbr)
        {
            JURISDICTION_DETAILS[] jurFees = null;
            try
            {
                // Rows are returned exactly as the DAO builds them; this layer only logs and wraps
                // failures.
                jurFees = _mileageDao.getJurFeesForIrpAuditDownload(account_Nbr, fleet_Nbr, flt_Exp_Yy, flt_Exp_Mnt, suppNbr);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getJurFeesForIrpAuditDownload() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getJurFeesForIrpAuditDownload() from database." + dalEx.Message, dalEx));
            }
            return jurFees;
        }
        public MileageDto[] getMileageDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            MileageDto[] mileageDtos = null;
            try
            {
                // Same five-part key as getMileageFor, served by a different DAO query.
                mileageDtos = _mileageDao.getMileageDtoFor(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_Exp_Mm, supp_Nbr);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getMileageDtoFor() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getMileageDtoFor() from database." + dalEx.Message, dalEx));
            }
            return mileageDtos;
        }
        public MileageDto[] getMileageDetails(int account_Nbr, short fleet_Nbr, short fleetExpYear)
        {
            logger.debug("Entering MileageQueryService.getMileageDetails()");
            MileageDto[] mileageDtos = null;
            try
            {
                // Keyed by fleet expiry year only, with no supplement. The AJU check in validate
                // reads the same DAO method directly.
                mileageDtos = _mileageDao.getMileageDetails(account_Nbr, fleet_Nbr, fleetExpYear);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getMileageDetails() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getMileageDetails() from database." + dalEx.Message, dalEx));
            }
            return mileageDtos;
        }
        public MileageDto[] getMileageDetailsForAudit(int account_Nbr, short fleet_Nbr, short fleetExpYear)
        {
            logger.debug("Entering MileageQueryService.getMileageDetailsForAudit()");
            MileageDto[] mileageDtos = null;
            try
            {
                // Audit variant of getMileageDetails with the same key.
                mileageDtos = _mileageDao.getMileageDetailsForAudit(account_Nbr, fleet_Nbr, fleetExpYear);
            }
            catch (Exception dalEx)
            {
                logger.fatal("Exception while fetching MileageQueryService.getMileageDetailsForAudit() from database.", dalEx);
                throw (new Exception("Exception while fetching MileageQueryService.getMileageDetailsForAudit() from database." + dalEx.Message, dalEx));
            }
            return mileageDtos;
        }
        /// <summary>
        /// Sets a twelve-month reporting window, 1 July to 30 June, through the ref arguments.
        /// Expiry months 1 to 8 give July Y-3 to June Y-2, and months 9 to 12 give July Y-2 to June
        /// Y-1, where Y is the expiry year.
        /// </summary>
        public void setMileagePeriod(DateTime fleetExpDate, ref DateTime mileageStartDate, ref DateTime mileageEndDate)
        {
            logger.debug("Entering MileageQueryService.setMileagePeriod()");
            try
            {
                if (fleetExpDate.Month <= 8)
                {
                    mileageStartDate = new DateTime((fleetExpDate.Year - 3), 7, 1);
                    mileageEndDate = new DateTime((fleetExpDate.Year - 2), 6, 30);
                }
                else
                {
                    mileageStartDate = new DateTime((fleetExpDate.Year - 2), 7, 1);
                    mileageEndDate = new DateTime((fleetExpDate.Year - 1), 6, 30);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MileageQueryService.setMileagePeriod():" + ex.Message, ex);
                throw (new Exception("Exception in MileageQueryService.setMileagePeriod():" + ex.Message, ex));
            }
        }

        /// <summary>
        /// Validates the posted model against the converted rows. Checks cover the FRP question,
        /// the power-unit count, the base row, the row count, int-sized totals, unknown and
        /// duplicate codes, contiguity, and typed totals against computed ones. It also writes
        /// computed totals to the model's Gen fields, replaces blank typed totals with "0" and may
        /// open the comment panel. Returns a new AppErrors; parse failures are wrapped and thrown.
        /// </summary>
        public Utility.Standard.Util.AppErrors ValidateMileagePage(MileageVo model, List<MileageDto> mileageDetails, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            List<string> jurs = new List<string>();
            int baseJurisMlgCount = 0;
            try
            {
                Boolean detectionOfmlg = false;

                // Only internal users on FRP fleets must answer the FRP distance question with Y
                // or N.
                if (context.IsFRPFleet && model.FRPMlgQuetion != "Y" && model.FRPMlgQuetion != "N" && context.IsInternal)
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG63));

                if (model.EstimatedDistanceChart)
                {
                    // With the estimate chart on, a power-unit count that converts to 0 adds
                    // IRPMLG01.
                    if (StringUtil.ConvertToInt(model.NoOfPowerVehicle) == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG01));
                    }

                    else if (model.NoOfPowerVehicle != null && StringUtil.ConvertToInt(model.NoOfPowerVehicle) == 0 && !(context.IsTrailerFleet))
                    {
                        if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RWC") && context.IsInternal)
                        {

                        }
                        else
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG02));
                        }

                    }
                }

                if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                {
                    foreach (MileageVo.MileageDataVo dto in model.MileageDataVMList)
                    {
                        // Base rows are matched on the trimmed, uppercased code. A base row with a
                        // null, "" or "0" distance sets detectionOfmlg, which later drops the base
                        // code from the FRP contiguity check.
                        if (StringUtil.equalsIgnoreCase(dto.JurCode.ToUpper().Trim(), Constants.UtilSettings.BaseJuris))
                        {
                            if (dto.Mileage== null || StringUtil.equalsIgnoreCaseOr(dto.Mileage, new string[]{ "0","" }) )
                                detectionOfmlg = true;

                            baseJurisMlgCount++;
                        }
                        // Codes for the contiguity check: every non-N row except FRP type-A rows
                        // without a distance. Example: on an FRP fleet, XX (A, 0) is left out and
                        // YY (A, 1200) is kept.
                        if (dto.MileageTypeString != "N")
                        {
                            if (!(context.IsFRPFleet && dto.MileageTypeString.Trim() == "A") || (dto.Mileage!=null &&  !StringUtil.equalsIgnoreCaseOr(dto.Mileage, new string[] { "0", "" })))
                            jurs.Add(dto.JurCode.Trim().ToUpper());
                        }
                    }
                }

                if (baseJurisMlgCount == 0 && !context.IsFRPFleet)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG20));
                }
                else
                {
                    // Regular fleets need at least two screen rows; N rows count toward the two.
                    if (model.MileageDataVMList.Count < 2 && !context.IsTrailerFleet && !context.IsFRPFleet)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG32));
                    }

                    long totalMileage = 0;
                    long totalEstMiles = 0;
                    long totypeN = 0;
                    // Totals come from mileageDetails rather than the screen rows: A distances go
                    // into totalMileage and every E-prefixed type into totalEstMiles.
                    for (int i = 0; i < mileageDetails.Count; i++)

                    {
                        String mType = mileageDetails[i].MileageType;
                        long mil;
                        mil = mileageDetails[i].MileageNumber;
                        if (mType.ToUpper() == "A")
                        {
                            totalMileage = totalMileage + mil;
                        }
                        if (mType.ToUpper().StartsWith("E"))
                        {
                            totalEstMiles = totalEstMiles + mil;
                        }
                        if (mType.ToUpper() == "N")
                        {
                            totypeN = totypeN + mil;
                        }
                    }

                    // Computed totals go into the Gen fields. Blank typed totals default to "0" so
                    // the comparison at the end can parse them.
                    model.ActualDistanceGen = StringUtil.longToString(totalMileage);
                    model.EstimatedDistanceGen = StringUtil.longToString(totalEstMiles);
                    model.TotalFleetDistanceGen = StringUtil.longToString(totalMileage + totalEstMiles);
                    if (StringUtil.isBlank(model.ActualDistance))
                    {
                        model.ActualDistance = "0";
                    }
                    if (StringUtil.isBlank(model.EstimatedDistance))
                    {
                        model.EstimatedDistance = "0";
                    }
                    if (StringUtil.isBlank(model.TotalFleetDistance))
                    {
                        model.TotalFleetDistance = "0";
                    }

                    long totalFleetMiles = totalMileage + totalEstMiles;

                    int parsedTotal = 0;
                    // Each total must fit in an int. Example: an actual total of 3000000000
                    // exceeds 2147483647, so TryParse fails and IRPMLG03 is added.
                    if (!int.TryParse(totalMileage + "", out parsedTotal))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG03));
                    }
                    if (!int.TryParse(totalEstMiles + "", out parsedTotal))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG04));
                    }
                    if (!int.TryParse(totalFleetMiles + "", out parsedTotal))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG05));
                    }
                    // On AJU with the chart on, the power-unit count may not fall below the
                    // hidden-field value that SetEstimatedMileageChart stored when the screen
                    // loaded.
                    if (model.EstimatedDistanceChart && context.getIrpFunction() == "AJU")
                    {
                        int no_of_power_vehs = 0;
                        int no_of_power_vehs_model = 0;
                        if (StringUtil.isNotBlank(model.NoOfPowerVehicleForHidden))
                        {
                            no_of_power_vehs = Convert.ToInt32(model.NoOfPowerVehicleForHidden);
                        }
                        if (StringUtil.isNotBlank(model.NoOfPowerVehicle))
                        {
                            no_of_power_vehs_model = Convert.ToInt32(model.NoOfPowerVehicle);
                        }
                        if (no_of_power_vehs_model < no_of_power_vehs)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG31));
                        }
                    }

                    // Each screen code is checked against the full jurisdiction table ignoring
                    // case. Unknown codes are listed once each, and only rows with known codes go
                    // on to the duplicate check.
                    var jurDetails = _cdJurDao.getAllJurisdictions();
                    var cdJurDtos = jurDetails.ToArray();
                    CdJurDto[] cdJurDtosNoTarget = cdJurDtos;

                    List<MileageVo.MileageDataVo> tempjurDetailsList = model.MileageDataVMList;
                    List<string> tempjurList = new List<string>();
                    var mileageDataVMListPassed = new List<MileageVo.MileageDataVo>();

                    for (int l = 0; l < tempjurDetailsList.Count; l++)
                    {
                        int targetCount = 0;
                        for (int m = 0; m < cdJurDtosNoTarget.Length; m++)
                        {

                            if (String.Compare((tempjurDetailsList[l].JurCode).ToUpper(), (cdJurDtosNoTarget[m].Jur).ToUpper(), true) == 0)
                            {
                                targetCount++;
                            }
                        }

                        if (targetCount == 0)
                        {
                            if (!tempjurList.Contains(tempjurDetailsList[l].JurCode))
                            {
                                tempjurList.Add(tempjurDetailsList[l].JurCode);
                            }
                        }
                        else if (targetCount > 0)
                        {

                            mileageDataVMListPassed.Add(tempjurDetailsList[l]);
                        }
                    }

                    string invalidJurs = "";
                    for (int o = 0; o < tempjurList.Count; o++)
                    {
                        invalidJurs = invalidJurs + tempjurList[o] + ", ";
                    }

                    if (invalidJurs.Trim().Length > 0)
                    {
                        invalidJurs = invalidJurs.Substring(0, invalidJurs.Length - 2);
                        // The list without its trailing ", " fills IRPMLG40.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG40, new string[] { invalidJurs }));
                    }

                    List<MileageVo.MileageDataVo> tempmileageDataVMList = mileageDataVMListPassed;

                    int duplicateCount = 0;
                    String duplicateJurs1 = "";
                    List<String> dddupJurwithCom = new List<String>();
                    Dictionary<String, MileageVo.MileageDataVo> map = new Dictionary<String, MileageVo.MileageDataVo>();

                    // For each screen row, matches among known rows are counted, skipping codes
                    // already recorded in map; a second match records the code. Example: rows XX,
                    // XX, YY report XX once, because at the second XX the map already holds it.
                    // Rows with a blank code are never counted.
                    for (int p = 0; p < model.MileageDataVMList.Count; p++)
                    {
                        duplicateCount = 0;
                        for (int q = 0; q < tempmileageDataVMList.Count; q++)
                        {
                            if (model.MileageDataVMList[p].JurCode != "")
                            {
                                if (model.MileageDataVMList[p].JurCode.ToUpper() == tempmileageDataVMList[q].JurCode.ToUpper() && !map.ContainsKey(tempmileageDataVMList[q].JurCode.ToUpper()))
                                {
                                    duplicateCount++;
                                }

                                if (duplicateCount > 1)
                                {
                                    map.Add(model.MileageDataVMList[p].JurCode.ToUpper(), model.MileageDataVMList[p]);

                                    duplicateJurs1 = duplicateJurs1 + model.MileageDataVMList[p].JurCode + ", ";

                                    break;
                                }
                            }
                        }
                    }

                    // Trimming leaves "XX," and cutting to the untrimmed length minus 2 drops the
                    // comma.
                    if (duplicateJurs1.Trim().Length > 1)
                    {
                        duplicateJurs1 = duplicateJurs1.Trim().Substring(0, duplicateJurs1.Length - 2);

                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG41, new string[] { duplicateJurs1 }));
                    }
                    else
                    {

                        // Contiguity is checked only when there are no duplicates, the override
                        // flag is off and, on FRP fleets, at least two codes qualify. A result of
                        // 1 from isContiguousJurisdiction adds IRPMLG12 for internal users or
                        // IRPMLG74 for external ones, naming the codes it reports, and opens the
                        // comment panel.
                        int contErrors = 0;
                        IsContiguous isContiguous = new IsContiguous();
                        if (!model.OverrideContJur && !(context.IsFRPFleet && jurs.Count < 2))
                        {

                            // FRP fleets whose base row has no distance leave the base code out;
                            // Remove drops only the first exact match.
                            if (context.IsFRPFleet & detectionOfmlg)
                                jurs.Remove(Constants.UtilSettings.BaseJuris);

                            contErrors = isContiguous.isContiguousJurisdiction(jurs.ToArray(), Constants.UtilSettings.BaseJuris);
                        }
                        if (contErrors == 1)
                        {
                            if (context.IsInternal)
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG12, new string[] { isContiguous.getNotContiguousJuris().Trim() }));
                            else
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG74, new string[] { isContiguous.getNotContiguousJuris().Trim() }));
                            model.CommentVMView1 = true;
                        }
                    }
                }

                //VALIDATION TO CHECK THE SUM OF ACTUAL AND ESTIMATED MILEAGES SHOULD BE SAME.
                long actualMileage = 0;
                long actualMileageModel = 0;
                long fleetActualMileage = 0;
                long fleetActualMileageModel = 0;
                long estimatedMileage = 0;
                long estimatedMileageModel = 0;

                // Typed and computed totals are compared after thousands separators are removed. A
                // non-numeric typed value makes long.Parse throw, and the catch wraps it. Only
                // positive typed values are compared, so a typed 0 is never flagged.
                actualMileage = (model.ActualDistance == null) ? 0 : long.Parse(model.ActualDistance.Replace(",", ""));
                actualMileageModel = (model.ActualDistanceGen == null) ? 0 : long.Parse(model.ActualDistanceGen.Replace(",", ""));

                fleetActualMileage = (model.TotalFleetDistance == null) ? 0 : long.Parse(model.TotalFleetDistance.Replace(",", ""));
                fleetActualMileageModel = (model.TotalFleetDistanceGen == null) ? 0 : long.Parse(model.TotalFleetDistanceGen.Replace(",", ""));

                estimatedMileage = (model.EstimatedDistance == null) ? 0 : long.Parse(model.EstimatedDistance.Replace(",", ""));
                estimatedMileageModel = (model.EstimatedDistanceGen == null) ? 0 : long.Parse(model.EstimatedDistanceGen.Replace(",", ""));

                if (actualMileage != 0)
                {
                    if (actualMileage > 0)
                    {
                        if (!(actualMileage == actualMileageModel))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG07));
                        }
                    }
                }
                if (fleetActualMileage != 0)
                {
                    if (fleetActualMileage > 0)
                    {
                        if (!(fleetActualMileage == fleetActualMileageModel))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG11));
                        }
                    }
                }
                if (estimatedMileage != 0)
                {
                    if (estimatedMileage > 0)
                    {
                        if (!(estimatedMileage == estimatedMileageModel))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG09));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MileageQueryService.ValidateMileagePage():" + ex.Message, ex);
                throw (new Exception("Exception in MileageQueryService.ValidateMileagePage():" + ex.Message, ex));
            }
            finally
            {

            }
            return errors;
        }

        /// <summary>
        /// Orders rows with the base jurisdiction first, then two country groups each sorted by
        /// code, then the remaining rows when isIncludeOtherJur is set; without it, those rows are
        /// dropped. The "U" list, held in canJurisList, comes before the "C" list unless
        /// IsCanadianJurisdiction is set. Non-IRP codes always fall into the last group.
        /// </summary>
        public MileageDto[] sortMileageDto(MileageDto[] mileageDtos, bool isIncludeOtherJur)
        {
            var baseJurisList = new List<MileageDto>();
            var canJurisList = new List<MileageDto>();
            var usaJurisList = new List<MileageDto>();
            var otherJurisList = new List<MileageDto>();

            var usaCodeTable = _iCdJurQueryService.getJurisByCountryCode("C");
            var canCodeTable = _iCdJurQueryService.getJurisByCountryCode("U");
            var nonIRPJuris = _iCdJurQueryService.getJurisForNonIRP();

            foreach (var item in mileageDtos)
            {
                // The base match is exact and case-sensitive. Each further base row is inserted at
                // the front, ahead of earlier ones.
                if (Constants.UtilSettings.BaseJuris == item.getJur())
                {
                    baseJurisList.Insert(0, item);
                    continue;
                }
                else if (canCodeTable.Contains(item.getJur()) && !nonIRPJuris.Contains(item.getJur()))
                {
                    canJurisList.Add(item);
                    continue;
                }
                else if (usaCodeTable.Contains(item.getJur()) && !nonIRPJuris.Contains(item.getJur()))
                {
                    usaJurisList.Add(item);
                    continue;
                }
                else
                {
                    otherJurisList.Add(item);
                }
            }

            // OrderBy is stable and uses the default string comparer, so rows with equal codes
            // keep their input order.
            canJurisList = canJurisList.OrderBy(x => x.Jur).ToList();
            usaJurisList = usaJurisList.OrderBy(x => x.Jur).ToList();
            otherJurisList = otherJurisList.OrderBy(x => x.Jur).ToList();

            if (Constants.IsCanadianJurisdiction)
            {
                baseJurisList.AddRange(usaJurisList);
                baseJurisList.AddRange(canJurisList);
            }
            else
            {
                baseJurisList.AddRange(canJurisList);
                baseJurisList.AddRange(usaJurisList);
            }

            if (isIncludeOtherJur)
            {
                baseJurisList.AddRange(otherJurisList);
            }
            return baseJurisList.ToArray();
        }
        /// <summary>
        /// Same grouping as sortMileageDto for MileageDataDto rows keyed on JurCode; the remaining
        /// group is always appended.
        /// </summary>
        public List<MileageDataDto> sortMilageDataDto(List<MileageDataDto> mileageDataDtos)
        {
            var baseJurisList = new List<MileageDataDto>();
            var canJurisList = new List<MileageDataDto>();
            var usaJurisList = new List<MileageDataDto>();
            var otherJurisList = new List<MileageDataDto>();

            var usaCodeTable = _iCdJurQueryService.getJurisByCountryCode("C");
            var canCodeTable = _iCdJurQueryService.getJurisByCountryCode("U");
            var nonIRPJuris = _iCdJurQueryService.getJurisForNonIRP();

            foreach (var item in mileageDataDtos)
            {
                if (Constants.UtilSettings.BaseJuris == item.JurCode)
                {
                    baseJurisList.Insert(0, item);
                    continue;
                }
                else if (canCodeTable.Contains(item.JurCode) && !nonIRPJuris.Contains(item.JurCode))
                {
                    canJurisList.Add(item);
                    continue;
                }
                else if (usaCodeTable.Contains(item.JurCode) && !nonIRPJuris.Contains(item.JurCode))
                {
                    usaJurisList.Add(item);
                    continue;
                }
                else
                {
                    otherJurisList.Add(item);
                }
            }

            canJurisList = canJurisList.OrderBy(x => x.JurCode).ToList();
            usaJurisList = usaJurisList.OrderBy(x => x.JurCode).ToList();
            otherJurisList = otherJurisList.OrderBy(x => x.JurCode).ToList();

            if (Constants.IsCanadianJurisdiction)
            {
                baseJurisList.AddRange(usaJurisList);
                baseJurisList.AddRange(canJurisList);
            }
            else
            {
                baseJurisList.AddRange(canJurisList);
                baseJurisList.AddRange(usaJurisList);
            }

            baseJurisList.AddRange(otherJurisList);

            return baseJurisList;
        }

        /// <summary>
        /// View-model overload with the same ordering but no non-IRP test, so a non-IRP code found
        /// in a country list sorts with that group.
        /// </summary>
        public List<MileageVo.MileageDataVo> sortMilageDataDto(List<MileageVo.MileageDataVo> mileageDataDtos)
        {
            var baseJurisList = new List<MileageVo.MileageDataVo>();
            var canJurisList = new List<MileageVo.MileageDataVo>();
            var usaJurisList = new List<MileageVo.MileageDataVo>();
            var otherJurisList = new List<MileageVo.MileageDataVo>();

            var usaCodeTable = _iCdJurQueryService.getJurisByCountryCode("C");
            var canCodeTable = _iCdJurQueryService.getJurisByCountryCode("U");

            foreach (var item in mileageDataDtos)
            {
                if (Constants.UtilSettings.BaseJuris == item.JurCode)
                {
                    baseJurisList.Insert(0, item);
                    continue;
                }
                else if (canCodeTable.Contains(item.JurCode))
                {
                    canJurisList.Add(item);
                    continue;
                }
                else if (usaCodeTable.Contains(item.JurCode))
                {
                    usaJurisList.Add(item);
                    continue;
                }
                else
                {
                    otherJurisList.Add(item);
                }
            }

            canJurisList = canJurisList.OrderBy(x => x.JurCode).ToList();
            usaJurisList = usaJurisList.OrderBy(x => x.JurCode).ToList();
            otherJurisList = otherJurisList.OrderBy(x => x.JurCode).ToList();

            if (Constants.IsCanadianJurisdiction)
            {
                baseJurisList.AddRange(usaJurisList);
                baseJurisList.AddRange(canJurisList);
            }
            else
            {
                baseJurisList.AddRange(canJurisList);
                baseJurisList.AddRange(usaJurisList);
            }

            baseJurisList.AddRange(otherJurisList);

            return baseJurisList;
        }

        //Validations for Add Jurisdiction Screen
        public AppErrors validateForNewJurisdiction(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1)
        {
            short oldSupp = irpContext.getSupplementNbr();
            oldSupp = Convert.ToInt16(oldSupp - 1);
            MileageDto[] oldMileages = searchMileage(irpContext.getAccountNumber(), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm(), oldSupp);
            bool isMlgZero = false;

            for (int i = 0; i < mileageDetails.Count; i++)
            {
                int oldmlgCount = 0;
                for (int j = 0; oldMileages != null && j < oldMileages.Length; j++)
                {
                    // The entered code is uppercased, but the stored code is compared as returned.
                    if (mileageDetails[i].getJur().ToUpper() == oldMileages[j].getJur())
                    {
                        if ((mileageDetails[i].MileageTypeString.Trim().ToUpper() != "N" && oldMileages[j].getMileageType().Trim().ToUpper() == "N"))
                        {
                            continue;
                        }
                        oldmlgCount++;
                    }
                }
                if (oldmlgCount == 0)
                {
                    if (mileageDetails[i].MileageTypeString.Trim().ToUpper() != "N" && !(irpContext.IsFRPFleet && mileageDetails[i].MileageTypeString.Trim().ToUpper().Equals("A") && mileageDetails[i].MileageNumber == 0))
                      {
                        isMlgZero = true;
                        break;
                    }
                }
            }
            if (!isMlgZero)
            {
                if (irpContext.IrpFunction == "AJU")
                {
                    errorList1.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG00));
                }
                else
                {
                    errorList1.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG68));
                }
            }
            return errorList1;
        }


        //Validations for Estimatel Distance Chart Functionality
        public AppErrors validateForEstimateMileageChart(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1, MileageVo model)
        {
            int estCount = 0;
            if (irpContext.IsInternal)
            {
                if (!model.EstimatedDistanceChart)
                {
                    if (mileageDetails.Count == 0 && (model.CommentsVM1 == null || model.CommentsVM1.CommentList.Count == 0))
                    {
                        AppError estChartMileage = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG35), AppResources.lblEstimatedDistanceChart));
                        errorList1.addAppError(estChartMileage);
                    }
                    else
                    {
                        for (int i = 0; i < mileageDetails.Count; i++)
                        {
                            String mtype = mileageDetails[i].MileageTypeString;
                            long mtNumber = Convert.ToInt64(mileageDetails[i].getMileageNumber());
                            if (mtype.StartsWith("E"))
                            {
                                estCount++;
                            }
                        }
                        if (estCount > 0 && (model.CommentsVM1 == null || model.CommentsVM1.CommentList.Count == 0))
                        {
                            AppError estChartMileage = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG35), AppResources.lblEstimatedDistanceChart));
                            errorList1.addAppError(estChartMileage);
                        }
                    }
                }
            }
            return errorList1;
        }

        /// <summary>
        /// With the override flag on, at least one non-deleted comment is required. Otherwise
        /// IRPMLG30 is added and the comment panel is opened; a null CommentList counts as having
        /// no comments.
        /// </summary>
        public AppErrors validateForOverrideContiguous(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1, MileageVo model)
        {
            if (model.OverrideContJur)
            {
                if (model.CommentsVM1 == null || model.CommentsVM1.CommentList == null || model.CommentsVM1.CommentList.Count == 0 || (model.CommentsVM1.CommentList.Count > 0 && model.CommentsVM1.CommentList.Where(a => !a.CmntDeleted).ToList().Count == 0))
                {
                    AppError contiguous = new AppError("global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG30), "IRP:00010");
                    errorList1.addAppError(contiguous);
                    model.CommentVMView1 = true;
                }
            }
            return errorList1;
        }
        /// <summary>
        /// With the chart on, each estimated row of the current supplement is compared with the
        /// table value for the fleet effective year times the power-unit count. Example: a table
        /// value of 1200 with 3 units expects 3600, so an entered 3500 lists the code. With
        /// comments present, IRPMLG39 lists the codes. Without them, FRP and external users get
        /// IRPMLG44, and internal users get IRPMLG37 with the panel opened.
        /// </summary>
        public AppErrors validateForChangedEstimatedMlg(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1, short FleetEffYear, MileageVo model)
        {
            if (model.EstimatedDistanceChart)
            {
                EstimatedMileageDto[] estimatedMileageDtos = _iEstimatedMileageQueryService.getEstimatedMileages(FleetEffYear);
                bool changedMileageFound = false;
                String changedJurs = "";

                int noOfPowerVehicle = 0;
                noOfPowerVehicle = StringUtil.ConvertToInt(model.NoOfPowerVehicle);

                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    for (int j = 0; j < estimatedMileageDtos.Length; j++)
                    {
                        if (mileageDetails[i].Jur == estimatedMileageDtos[j].Jur_cd)
                        {
                            if (mileageDetails[i].MileageTypeString.Contains("E") && mileageDetails[i].getSuppNumber() == irpContext.getSupplementNbr())
                            {
                                if ((estimatedMileageDtos[j].Mileage * noOfPowerVehicle) != mileageDetails[i].MileageNumber)
                                {
                                    changedMileageFound = true;
                                    changedJurs = changedJurs + mileageDetails[i].Jur + ", ";
                                }
                            }
                        }
                    }
                }
                if (changedMileageFound)
                {
                    if (model.CommentsVM1 != null && model.CommentsVM1.CommentList.Count > 0)
                    {
                        errorList1.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG39), changedJurs.Substring(0, changedJurs.Length - 2)), false));
                        model.CommentVMView1 = true;
                    }
                    else
                    {
                        if (irpContext.IsFRPFleet)
                        {
                            errorList1.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG44), true));
                        }
                        else if (irpContext.IsInternal)
                        {
                            errorList1.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG37));
                            model.CommentVMView1 = true;
                        }
                        else
                        {
                            errorList1.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG44), true));
                            model.CommentVMView1 = false;
                        }
                    }

                }
            }
            return errorList1;
        }

        /// <summary>
        /// Compares each entered row's effective-year string with renewal rows of the same code,
        /// ignoring case. The first differing match lists the code once, and IRPMLG42 carries the
        /// list without its final ", ".
        /// </summary>
        public AppErrors validateForMlgEffYearChanges(List<MileageDto> mileageDetails, SessionContext SessionContext, AppErrors errorList1)
        {
            MileageDto[] mileageDtosOld = searchMileageForRenewal(Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getFleetExpCcYy(), SessionContext.getFleetExpMm());
            String mileageEffErrJurs = "";

            for (int i = 0; i < mileageDetails.Count; i++)
            {
                for (int j = 0; j < mileageDtosOld.Length; j++)
                {
                    if (StringUtil.equalsIgnoreCase(mileageDetails[i].Jur, mileageDtosOld[j].Jur))
                    {
                        if (mileageDetails[i].MileageEffYear != mileageDtosOld[j].MileageEffYear)
                        {
                            mileageEffErrJurs = mileageEffErrJurs + mileageDetails[i].Jur + ", ";
                            break;
                        }
                    }
                }
            }
            if (mileageEffErrJurs.Length > 0)
            {
                errorList1.addAppError(new AppError("DISTANCE EFF. YEAR", String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG42), mileageEffErrJurs.Substring(0, mileageEffErrJurs.Length - 2)), false, false, SessionContext.IsInternal));
            }
            return errorList1;
        }

        /**
        * This method is responsible for converting the rows of the Mileage screen model to MileageDto objects.
        * @param irpContext Reference to the session context
        * @param model Reference to the MileageVo holding the screen rows
        * @return List of MileageDto Objects
        */
        private List<MileageDto> ConvertToMileageDtosWithPercentage(SessionContext irpContext, MileageVo model)
        {

            // Builds persistable rows from the screen grid using the session keys. Which rows are
            // kept depends on the function and on each row's visibility flag.
            List<MileageDto> mileageDtoList = new List<MileageDto>();
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNbr = Convert.ToInt16(irpContext.getSupplementNbr());

            var nonIRPJuris = _iCdJurQueryService.getJurisForNonIRP();
            for (int i = 0; i < model.MileageDataVMList.Count; i++)
            {
                var finalCondition = false;
                var visiblityFlag = model.MileageDataVMList[i].VisibilityFlag;
                var MileageType = model.MileageDataVMList[i].MileageType;
                var MileageTypeString = model.MileageDataVMList[i].MileageTypeString;
                // Outside EOD and AUD, six states are always kept, and HIDE_ROW_INPUT_OFF only
                // when the row is not type N. Under EOD or AUD, four states are kept. Any other
                // flag drops the row.
                if (irpContext.getIrpFunction() != "EOD"
                    && !StringUtil.equalsIgnoreCase(irpContext.IrpFunction, "AUD"))
                {
                    switch (visiblityFlag.ToString())
                    {
                        case Constants.JurMileageTypeEnability.READ_ONLY_TC_CHECKED:
                        case Constants.JurMileageTypeEnability.READ_ONLY_TC:
                        case Constants.JurMileageTypeEnability.INPUT_OFF:
                        case Constants.JurMileageTypeEnability.READ_ONLY_INCLUDING_TFC:
                        case Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED:
                        case Constants.JurMileageTypeEnability.SHOW_INPUT_ENABLED_N_TYPE:
                            finalCondition = true;
                            break;
                        case Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_OFF:
                            finalCondition = (StringUtil.equalsIgnoreCase(MileageType, "N")) ? false : true;
                            break;
                    }
                }
                else
                {
                    switch (visiblityFlag.ToString())
                    {
                        case Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED:
                        case Constants.JurMileageTypeEnability.INPUT_ENABLED:
                        case Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_OFF:
                        case Constants.JurMileageTypeEnability.READ_ONLY_INCLUDING_TFC:
                            finalCondition = true;
                            break;
                    }
                }

                if (finalCondition)
                {
                    MileageDto mileageDto = new MileageDto();
                    mileageDto.AccountNbr = acctNo;
                    mileageDto.FleetNumber = fltNo;
                    mileageDto.FltExpYear = fltEffYear;
                    mileageDto.FltExpMonth = fltEffMonth;
                    mileageDto.SuppNumber = Convert.ToInt16(model.MileageDataVMList[i].SuppNbr);
                    string jurCode = model.MileageDataVMList[i].JurCode;

                    // Type index: A gives 0, E gives 1, N gives 2 and anything else gives 3.
                    var mileageTypeIdx = MileageTypeString == "A" ? 0 : MileageTypeString == "E" ? 1 : MileageTypeString == "N" ? 2 : 3;

                    mileageDto.MileageType = MileageType;
                    mileageDto.MileageTypeString = MileageTypeString;
                    mileageDto.Jur = jurCode;
                    mileageDto.MileageTypeIndex = mileageTypeIdx;

                    String mileageString = "";
                    // A null distance leaves MileageNumber at its default. Commas are stripped
                    // first, so "12,500" is stored as 12500.
                    if (model.MileageDataVMList[i].Mileage != null)
                    {
                        mileageString = MilesWithoutCommas(model.MileageDataVMList[i].Mileage);
                        mileageDto.MileageNumber = Convert.ToInt64(mileageString);
                    }
                    mileageDto.MileageEffMonth = model.MileageDataVMList[i].MonthNbr;
                    mileageDto.MileageEffYear = model.MileageDataVMList[i].YearNbr;
                    // Plan "I" goes to codes outside the non-IRP list and "R" to codes inside it.
                    if (!nonIRPJuris.Contains(model.MileageDataVMList[i].JurCode))
                    {
                        mileageDto.MileagePlan = "I";
                    }
                    else
                    {
                        mileageDto.MileagePlan = "R";
                    }
                    // Audit fields are stamped with the current time and the session user.
                    mileageDto.LastUpdTs = DateTime.Now;
                    mileageDto.LastUpdUserId = irpContext.getUserId();
                    mileageDto.MileagePercentage = Convert.ToDecimal(model.MileageDataVMList[i].Percent);
                    mileageDto.OfficeId = irpContext.OfficeId;
                    mileageDto.Within100Per = model.MileageDataVMList[i].Within100Per;
                    mileageDto.IsFRPPrevious = model.MileageDataVMList[i].IsFRPPrevious;
                    mileageDtoList.Add(mileageDto);
                }
            }
            return mileageDtoList;
        }
        /***
          * This method is the Mileage Entry Screen, and is responsible for populating the MileageVo which
          * holds the UI - Mileage Screen's fields. This MileageVo is being used for populating the values in the screen.      
          * 
          * @param context Reference to SessionContext object
          * @param model Reference to MileageVo object
          * @param errors Reference to an AppErrors object
          * @return Reference to an AppErrors object
          */
        public AppErrors MileageDetail(SessionContext context, MileageVo model, AppErrors errors)
        {
            // Steps run in order: header panel, power-unit count, stored rows for the function,
            // visibility flags, sorting, FRP distance type, percentages, vehicle-based reset, FRP
            // and trailer overrides, then table visibility. The errors argument is returned
            // unchanged; errors found while reading renewal IFTA data go into context.AppErrors
            // instead.
            int acctNo = Convert.ToInt32(context.getAccountNumber());
            short fltNo = Convert.ToInt16(context.getFleetNumber());
            short fltEffYear = Convert.ToInt16(context.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(context.getFleetExpMm());
            short suppNbr = Convert.ToInt16(context.getSupplementNbr());

            int currSuppEffMm = 0;
            int currSuppEffCcYy = 0;
            bool isFRP = false;
            bool isAsync = false;

            // Supplement of the session. Its effective month and year become the effective date of
            // IFTA-derived rows in getMileageForRenewal.
            var supplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo, fltEffYear, fltEffMonth, suppNbr);
            if (supplementDto != null)
            {
                currSuppEffMm = Convert.ToInt32(supplementDto.getSuppEffDate().Month);
                currSuppEffCcYy = Convert.ToInt32(supplementDto.getSuppEffDate().Year);
            }

            model.Totaljuris = _iCdJurQueryService.getIRPJurisdiction().Count();
            // REI turns the estimate chart off; every other function starts with it on.
            model.EstimatedDistanceChart = StringUtil.equalsIgnoreCase(context.IrpFunction, "REI") ? false : true;

            // FillMainPanel must run first, because it sets FleetEffDate, which addAllJur and
            // calculateMileagePercent parse.
            FillMainPanel(context, model);

            SetEstimatedMileageChart(context, model);

            MileageDto[] mileageDtos = null;
            var mileageDataLstTemp = new List<MileageDataDto>();
            var mileageDataLst = new List<MileageDataDto>();
            var fleetInfo = _iFleetQueryService.getFleet(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());


            // EOD and AUD build no rows here, so their grid is whatever the model already holds
            // unless the trailer branch below replaces it.
            if (!(context.getIrpFunction() == "EOD" || StringUtil.equalsIgnoreCase(context.IrpFunction, "AUD")))
            {
                if (fleetInfo != null)
                {
                    context.Tin = fleetInfo.TinNbr;
                    model.RegistrantName = fleetInfo.RegistrantName;
                    model.DBAName = fleetInfo.DBA;
                    model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetInfo.FltType, context.UserLanguagePref);

                    var appErr = new AppErrors();
                    var isFleetNewFleet = fleetInfo.FltEffDate > supplementDto?.SuppEffDate;

                    mileageDtos = null;
                    // Rows of the current supplement, with every missing IRP jurisdiction appended
                    // on FRP fleets. Only RWC, RNC and AJU turn rows into grid rows; for other
                    // functions mileageDataLstTemp stays empty.
                    mileageDtos = getMileageFor(acctNo, fltNo, fltEffYear, fltEffMonth, suppNbr);
                    if (context.IsFRPFleet)
                    {
                        mileageDtos = addAllJur(mileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));

                    }
                    if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC", "RNC", "AJU" }))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC", "RNC" }))
                        {
                            // Renewal replaces the list with rows from getMileageForRenewal, which
                            // sets isFRP and isAsync by reference; isAsync is then reset to false.
                            mileageDtos = getMileageForRenewal(context, currSuppEffMm, currSuppEffCcYy, model, ref isFRP, ref isAsync);
                            isAsync = false;
                        }
                        else
                        {
                            mileageDtos = getMileageFor(acctNo, fltNo, fltEffYear, fltEffMonth, suppNbr);
                            if (context.IsFRPFleet)
                            {
                                mileageDtos = addAllJur(mileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));

                            }
                            // Codes already in the grid are removed from the jurisdiction
                            // drop-down so they cannot be added twice.
                            if (mileageDtos.Length > 0)
                            {
                                foreach (var mileageDto in mileageDtos)
                                {
                                    if (model.JurisdictionList.Any(x=>x.Value==mileageDto.Jur))
                                    model.JurisdictionList.Remove(model.JurisdictionList.Where(x => x.Value == mileageDto.Jur).FirstOrDefault());
                                }
                            }
                        }

                        if (mileageDtos.Length != 0)
                        {
                            //filling the data from mileageDtos.
                            mileageDataLstTemp = ConvertMileageDtosToMileageDataDtos(mileageDtos);

                            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC", "RNC" }))
                            {
                                mileageDataLstTemp = SetVisibilityForRenewal(context, mileageDataLstTemp);

                            }
                            else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "AJU"))
                            {
                                mileageDataLstTemp = SetVisibilityForAddJurisdiction(context, mileageDataLstTemp);
                            }
                        }
                    }

                }
                if (mileageDataLstTemp.Count > 0)
                {
                    // Sort puts the base code on top and orders the rest by code, then
                    // sortMilageDataDto regroups the rows by country list.
                    mileageDataLstTemp.Sort(SortMileageDataDtos);
                    mileageDataLstTemp = sortMilageDataDto(mileageDataLstTemp);
                    if (context.IsFRPFleet)
                    {
                        // Base supplement of the previous expiry year. A REI supplement there
                        // changes how the FRP question is answered.
                        var isMileageJurExisting = _iSupplementQueryService.getSupplement(acctNo,fltNo, context.getOldFleetExpCcYy(), fltEffMonth, 0);
                      


                        if ((StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "AAC", "AFL" })
                            || (isMileageJurExisting != null && StringUtil.equalsIgnoreCase(isMileageJurExisting.SuppTypeInd, "REI") && StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC", "RNC" })))
                           && !(isAsync))
                        {
                            // isFRP is true when any row has a positive actual distance or is E2.
                            // Example: rows XX (A, 800) and YY (E, 0) give isFRP true, answer "Y",
                            // and type A on every row except zero-distance A rows.
                            isFRP = mileageDataLstTemp.Where(a => (a.MileageType.Equals("A") && a.Mileage > 0) || a.MileageType.Equals("E2")).ToList().Count > 0;
                            model.FRPMlgQuetion = isFRP ? "Y" : "N";
                            model.DistanceType = isFRP ? "A" : "E";
                            mileageDataLstTemp.Where(a => !(a.Mileage == 0 && a.MileageType == "A")).ToList().ForEach(a =>
                            {
                                
                                    a.MileageType = isFRP ? "A" : "E";
                                    a.MileageTypeString = isFRP ? "A" : "E";
                                
                             });
                        }
                        else
                        {
                            // For renewals, isFRP keeps the value that getMileageForRenewal
                            // returned; for other functions it is recomputed from the rows.
                            isFRP = !StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "RWC", "RNC" }) ?
                                mileageDataLstTemp.Where(a => (a.MileageType.Equals("A") && a.Mileage > 0) || a.MileageType.Equals("E2")).ToList().Count > 0 : isFRP;
                            if (!isFRP && !isAsync)
                            {
                                // Without actuals, rows are passed through calculateEstimates; the
                                // first E2 stops the walk and makes isFRP true.
                                var isE2 = false;
                                string mlgtype1 = "";
                                foreach (var mlgItem in mileageDataLstTemp)
                                {
                                    int mileageYear = Convert.ToInt32(mlgItem.MileageEffCCYY);
                                    int mileageMonth = Convert.ToInt32(mlgItem.MileageEffMonth);
                                    DateTime fltExpDtMonthYear = new DateTime((int)context.FleetExpCcYy, Convert.ToInt32(context.FleetExpMm), 1);
                                    mlgtype1 = calculateEstimates(context, fltExpDtMonthYear, mileageMonth, mileageYear, ref isE2);
                                    if (mlgtype1 == "E2")
                                    {
                                        break;
                                    }
                                };
                                isFRP = (mlgtype1 == "E2") ? true : false;
                            }
                            var suppData = _iSupplementQueryService.getSupplement(acctNo, fltNo, context.getOldFleetExpCcYy(), fltEffMonth, 0);
                            // A previous-year REI supplement on a renewal not flagged IsAync
                            // forces the answer "Y". DistanceType and row types still follow
                            // isFRP.
                            if (suppData != null && StringUtil.equalsIgnoreCase(suppData.SuppTypeInd, "REI") &&
                           !context.IsAync && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "RWC", "RNC" }))
                            {
                                model.FRPMlgQuetion = "Y";
                            }
                            else
                            {
                                model.FRPMlgQuetion = isFRP ? "Y" : "N";

                            }
                            model.DistanceType = isFRP ? "A" : "E";
                            mileageDataLstTemp.Where(a => !(a.Mileage == 0 && a.MileageType == "A")).ToList().ForEach(a =>
                                {
                         
                                    a.MileageType = isFRP ? "A" : "E";
                                    a.MileageTypeString = isFRP ? "A" : "E";
                                });
                        }
                    }
                    // Rows become view rows, and calculateMileagePercent then fills in estimates
                    // and percentages.
                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(context, mileageDataLstTemp);
                    calculateMileagePercent(model, context, isFRP, isAsync);
                }
            }
            // For RWC, AAC, AFL and AJU the power-unit count is refreshed. When
            // ValidateRenewedOrAddedVeh is set, it is the sum of five service-type vehicle counts.
            // Otherwise it comes from the supplement's VehQ, or from getNoOfPowerUnits on RWC.
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC", "AAC", "AFL", "AJU" }))
            {
                if (context.ValidateRenewedOrAddedVeh)
                {
                    var num_of_AVEvehs = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
    context.getFleetExpMm(), context.getSupplementNbr(), "AVE");
                    var num_of_CHGvehs = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
context.getFleetExpMm(), context.getSupplementNbr(), "CVF");
                    var num_of_RWCvehs = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
context.getFleetExpMm(), context.getSupplementNbr(), "RWC");
                    var num_of_ACAvehs = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
context.getFleetExpMm(), context.getSupplementNbr(), "AAC");
                    var num_of_AFLvehs = _iVehicleQueryService.GetVehicleCountBySrvcTypeInd(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
context.getFleetExpMm(), context.getSupplementNbr(), "AFL");
                    model.NoOfPowerVehicle = (num_of_AVEvehs + num_of_CHGvehs + num_of_RWCvehs + num_of_ACAvehs + num_of_AFLvehs).ToString();

                    // A count different from the supplement's VehQ triggers
                    // ResetEstimatedMileagesWithoutOverride. Estimated rows that still equal the
                    // table value times the old VehQ are zeroed there.
                    if (supplementDto.getVehQ().ToString().Trim() != model.NoOfPowerVehicle.Trim())
                    {
                        ResetEstimatedMileagesWithoutOverride(context, supplementDto.getVehQ(), Convert.ToInt16(fleetInfo.getFltEffDate().Year), model);
                    }

                }
                else
                {
                    if (supplementDto != null && (supplementDto.getVehQ() > 0 || (context.IsAync && model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)))
                    {
                        if (context.IrpFunction.Equals("RWC"))
                        {
                            model.NoOfPowerVehicle = Convert.ToString(getNoOfPowerUnits(context, model));
                        }
                        else
                        {
                            model.NoOfPowerVehicle = supplementDto.getVehQ().ToString();
                        }

                        // A count of zero turns the estimate chart off.
                        if (StringUtil.ConvertToInt(model.NoOfPowerVehicle) == 0)
                        {
                            model.EstimatedDistanceChart = false;
                        }
                    }
                }
            }
            // FRP fleets always count as one unit with the chart on, overriding anything set
            // above. The "[I]" marker is removed from the info message.
            if (context.IsFRPFleet)
            {
                model.NoOfPowerVehicle = "1";
                model.EstimatedDistanceChart = true;
                model.InfoMsg = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG58,false).Replace("[I]","");
            }

            // Trailer fleets get a single base row (type A, distance 0, 100 percent) that replaces
            // any loaded grid. All totals are set to zero, the chart is turned off and the map
            // link is hidden.
            if (context.IsTrailerFleet)
            {
                var tempmileageDataLst = new List<MileageDataDto>();
                var mileageDataDto = new MileageDataDto();
                model.JurisdictionId = Constants.UtilSettings.BaseJuris;
                mileageDataDto.JurCode = Constants.UtilSettings.BaseJuris;
                mileageDataDto.TypeIndex = 0; // JurIndex A (A 0, E 1, N 2, EX 3)
                mileageDataDto.Mileage =  0;
                mileageDataDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED);
                mileageDataDto.YearNbr = context.getFleetExpCcYy();
                mileageDataDto.MonthNbr = context.getFleetExpMm();
                mileageDataDto.Percent = new decimal(100);
                mileageDataDto.MileageType = "A";
                mileageDataDto.MileageTypeString = "A";
                mileageDataDto.SuppNbr = context.getSupplementNbr();

                tempmileageDataLst.Add(mileageDataDto);
                mileageDataLstTemp = SetVisibilityForNewAccountNewFleet(context, tempmileageDataLst);
                mileageDataLstTemp = sortMilageDataDto(mileageDataLstTemp);
                model.MileageDataVMList = ConvertMileageDataDtostoViewModel(context, mileageDataLstTemp);
                model.ActualDistance = "0";
                model.ActualDistanceGen = "0";
                model.TotalFleetDistance = "0";
                model.TotalFleetDistanceGen = "0";
                model.EstimatedDistance = "0";
                model.EstimatedDistanceGen = "0";
                model.EstimatedDistanceChart = false;
                model.ShowMapLink = "hidden";
            }
            // The data table is hidden when there are no rows.
            if (model.MileageDataVMList == null || model.MileageDataVMList.Count == 0)
            {
                model.ShowDataTable = "hidden";
            }
            else
            {
                model.ShowDataTable = "visible";
                
            }

            // Async sessions lock the jurisdiction code on every row.
            if(model.MileageDataVMList!=null && context.IsAync && model.MileageDataVMList.Count>0 )
            {
                model.MileageDataVMList.ForEach(a=>a.DisableJur=true);  
            }
          
            return errors;
        }
        /// <summary>
        /// Removes every comma and turns an empty result into "0". Example: "1,234,567" gives
        /// "1234567". Other characters are kept, so a non-digit makes the caller's Convert.ToInt64
        /// throw.
        /// </summary>
        private String MilesWithoutCommas(String miles)
        {
            String res = "";
            String[] arr = miles.Split(',');
            for (int aCnt = 0; aCnt < arr.Length; aCnt++)
            {
                res += arr[aCnt];
            }

            if (res == "")
            {
                res = "0";
            }
            return res;
        }

        /// <summary>
        /// AJU visibility. Rows from earlier supplements get HIDE_ROW_INPUT_OFF if typed N and
        /// INPUT_ENABLED otherwise. A row of this or a later supplement gets
        /// SHOW_INPUT_ENABLED_N_TYPE only when its effective month and year equal the supplement's
        /// and its code existed in the previous year; otherwise it gets READ_ONLY_TC_CHECKED.
        /// MakeReadOnlyItems then derives the disable flags.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForAddJurisdiction(SessionContext irpContext, List<MileageDataDto> mileageDataDtos)
        {
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNo = Convert.ToInt16(irpContext.getSupplementNbr());
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo, fltEffYear, fltEffMonth, suppNo);

            foreach (var mileageDetailsDto in mileageDataDtos)
            {
                if (mileageDetailsDto.SuppNbr < suppNo)
                {
                    if (mileageDetailsDto.MileageType.ToUpper() == "N")
                    {
                        mileageDetailsDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_OFF);
                    }
                    else
                    {
                        mileageDetailsDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_ENABLED);
                    }
                }
                else if (mileageDetailsDto.SuppNbr >= suppNo)
                {
                    bool isJurExists = existsInPreviousYear(acctNo, fltNo, fltEffYear, mileageDetailsDto.JurCode);
                    bool isMileageEffMonthYear = checkMileageEffectiveMonthYear(mileageDetailsDto, supplementDto.getSuppEffDate());
                    if (!isMileageEffMonthYear)
                    {
                        mileageDetailsDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_TC_CHECKED);
                    }
                    else if (isJurExists)
                    {
                        mileageDetailsDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.SHOW_INPUT_ENABLED_N_TYPE);
                    }
                    else
                    {
                        mileageDetailsDto.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_TC_CHECKED);
                    }
                }

                MakeReadOnlyItems(irpContext, mileageDetailsDto);

            }
            return mileageDataDtos;
        }

        /// <summary>
        /// The comparison is numeric, so "3" and "03" both match month 3.
        /// </summary>
        private bool checkMileageEffectiveMonthYear(MileageDataDto mileageDataDto, DateTime suppEffDate)
        {
            int suppEffMonth = Convert.ToInt32(suppEffDate.Month);
            int suppEffCCYY = Convert.ToInt32(suppEffDate.Year);
            bool isMatched = false;
            if (suppEffMonth == Convert.ToInt32(mileageDataDto.MileageEffMonth) && suppEffCCYY == Convert.ToInt32(mileageDataDto.MileageEffCCYY))
            {
                isMatched = true;
            }
            return isMatched;
        }

        /// <summary>
        /// Renewal visibility. INPUT_OFF rows keep their flag, and earlier-supplement rows follow
        /// the AJU rule. Rows of this or a later supplement get HIDE_ROW_INPUT_ENABLED after a REI
        /// base supplement in the previous year. Otherwise they get SHOW_INPUT_ENABLED_N_TYPE when
        /// the effective date differs from the supplement's or the code existed last year, and
        /// HIDE_ROW_INPUT_ENABLED if not. Every row is then restamped with the current supplement
        /// number.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForRenewal(SessionContext irpContext, List<MileageDataDto> mileageDataDtos)
        {
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNo = Convert.ToInt16(irpContext.getSupplementNbr());
            for (int i = 0; i < mileageDataDtos.Count; i++)
            {
                if (mileageDataDtos[i].VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_OFF))
                {
                    /**The visibility flag is already Input_off. We dont change any settings here */
                }
                else if (mileageDataDtos[i].SuppNbr < suppNo)
                {
                    if (mileageDataDtos[i].MileageType.ToUpper() == "N")
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_OFF);
                    }
                    else
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_ENABLED);
                    }
                }
                else if (mileageDataDtos[i].SuppNbr >= suppNo)
                {
                    // Both supplements are read again for each such row.
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo, fltEffYear, fltEffMonth, suppNo);
                    SupplementDto oldsupplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo, irpContext.getOldFleetExpCcYy(), irpContext.getOldFleetExpMm(), 0);
                    bool isExists = existsInPreviousYear(acctNo, fltNo, fltEffYear, mileageDataDtos[i].JurCode);
                    bool isMileageEffMonthYear = checkMileageEffectiveMonthYear(mileageDataDtos[i], supplementDto.getSuppEffDate());
                    if (oldsupplementDto.getSuppTypeInd() == "REI")
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED);
                    }
                    else if (!isMileageEffMonthYear)
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.SHOW_INPUT_ENABLED_N_TYPE);
                    }
                    else if (isExists)
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.SHOW_INPUT_ENABLED_N_TYPE);
                    }
                    else
                    {
                        mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED);
                    }
                }
                mileageDataDtos[i].SuppNbr = suppNo;
                MakeReadOnlyItems(irpContext, mileageDataDtos[i]);
            }
            return mileageDataDtos;
        }
        /// <summary>
        /// Resets rows in place for reinstatement: distance 0, percentage 0.00, supplement 0, and
        /// type A on FRP fleets or N otherwise. The returned array holds the same objects.
        /// </summary>
        private MileageDto[] convertedMileageDtosForReinstatement(MileageDto[] mileageDtos, bool isFRPFleet)
        {
            var mileageDtoList = new List<MileageDto>();
            foreach (var mileageDto in mileageDtos)
            {
                mileageDto.setMileageNumber(Convert.ToInt32("0"));
                mileageDto.setMileagePercentage(new decimal(0, 0, 0, false, 2));
                if (isFRPFleet)
                {
                    mileageDto.setMileageType("A");
                }
                else
                {
                    mileageDto.setMileageType("N");
                }

                mileageDto.SuppNumber = 0;
                mileageDtoList.Add(mileageDto);
            }
            return mileageDtoList.ToArray();
        }
        /// <summary>
        /// Comparison for List.Sort: the base code comes first, and the rest are ordered by
        /// uppercased code with the culture-aware String.Compare.
        /// </summary>
        private int SortMileageDataDtos(MileageDataDto obj1, MileageDataDto obj2)
        {
            if (obj1.JurCode == Constants.UtilSettings.BaseJuris && obj2.JurCode == Constants.UtilSettings.BaseJuris)
                return 0;
            else if (obj1.JurCode == Constants.UtilSettings.BaseJuris)
                return -1;
            else if (obj2.JurCode == Constants.UtilSettings.BaseJuris)
                return 1;
            else
                return String.Compare(obj1.JurCode.ToUpper(), obj2.JurCode.ToUpper());
        }
        /// <summary>
        /// Builds default estimates for the grid. Every row is reset to type E with zero distance,
        /// filled from the estimate table, then run through organisedMileageData. cmtErr goes in as
        /// the isE2 flag, so for internal FRP users with comments no row becomes E2. The grid is
        /// replaced only when neither isFRP nor isAsync is set, but hdfDistancesPercent is always
        /// rebuilt.
        /// </summary>
        private void calculateMileagePercent(MileageVo model, SessionContext context, bool isFRP, bool isAsync)
        {
            if (!context.IsTrailerFleet && model.MileageDataVMList != null)
            {
                List<MileageDto> tempmileageDtoList = ConvertToMileageDtoList(context, model.MileageDataVMList);
                tempmileageDtoList.ForEach(a =>
                {
                    a.MileageType = "E";
                    a.MileageTypeString = "E";
                    a.MileageNumber = 0;
                    a.MileagePercentage = decimal.Zero;
                });
                tempmileageDtoList = getEstimatedMileages(tempmileageDtoList, context, Convert.ToInt16(StringUtil.ConvertToDateTime(model.FleetEffDate).Year), model);
                bool cmtErr = (context.IsFRPFleet) ? model.CommentsVM1 != null && model.CommentsVM1.CommentList.Count > 0 && context.IsInternal : false;
                MileageDto[] convertedMileageDtos = organisedMileageData(tempmileageDtoList, context, model, true,ref cmtErr);

                List<MileageDataDto> MileageDataDtosTemp = ConvertMileageDtosToMileageDataDtos(convertedMileageDtos);
                if (!isFRP && !isAsync)
                {
                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(context, MileageDataDtosTemp);
                }
                // Format: "E_" followed by code#distance#percent for each row with a positive
                // distance, joined by "##". Example: "E_XX#3600#12.50000##YY#1200#04.16667".
                model.hdfDistancesPercent = "E_" + string.Join("##", MileageDataDtosTemp.Where(a => (a.Mileage > 0)).Select(a => a.JurCode + "#" + a.Mileage + "#"  + a.Percent.ToString("00.00000")).ToArray());
            }
        }
        /// <summary>
        /// Runs calculatePercentage, then checks whether the percentages reach 100. Totals by type
        /// go to the model's Gen fields unless called from calculateMileagePercent. If every non-N
        /// row is E2, the base row is set to 100 percent. If the base row alone is E2 and the other
        /// supplement-0 shares do not sum to 100, the gap moves to another jurisdiction.
        /// </summary>
        public MileageDto[] organisedMileageData(List<MileageDto> convertedMileageDtos, SessionContext irpContext, MileageVo model, bool isFromcalculateMileagePercent, ref bool isE2)
        {
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNo = Convert.ToInt16(irpContext.getSupplementNbr());
            convertedMileageDtos = calculatePercentage(convertedMileageDtos, irpContext, irpContext.getSupplementNbr(), ref isE2);

            long totalMileageGen = 0;
            long totalEstMileageGen = 0;
            long totalMileageTypeNGen = 0;

            // These totals use MileageTypeString, so E1 and E2 rows both count as estimates here.
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                string mType = convertedMileageDtos[i].MileageTypeString;
                long mil;
                mil = StringUtil.ConvertToLongInt(convertedMileageDtos[i].MileageNumber.ToString());

                if (mType.ToUpper() == "A")
                {
                    totalMileageGen = totalMileageGen + mil;
                }
                if (mType.ToUpper().StartsWith("E"))
                {
                    totalEstMileageGen = totalEstMileageGen + mil;
                }
                if (mType.ToUpper() == "N")
                {
                    totalMileageTypeNGen = totalMileageTypeNGen + mil;
                }
            }
            if (!isFromcalculateMileagePercent)
            {
                model.ActualDistanceGen = totalMileageGen.ToString();
                model.EstimatedDistanceGen = totalEstMileageGen.ToString();
                model.TotalFleetDistanceGen = Convert.ToString(totalMileageGen + totalEstMileageGen);
            }

            long totalMileage = 0;
            long totalEstMiles = 0;
            long fleetMiles = 0;
            long totalEstMiles1 = 0;
            int typeNCount = 0;
            int e2Cnt = 0;
            decimal totalPercentage = 0;
            bool needToAdjustInOtherThanBase = false;

            // These totals use MileageType. A, E1 and E rows add to totalPercentage, which
            // AdjustMileagePercentage compares with 100; E2 rows are counted in e2Cnt and left
            // out.
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                MileageDto mileageDto = convertedMileageDtos[i];
                if (mileageDto == null)
                {
                    continue;
                }
                if (StringUtil.equalsIgnoreCase(mileageDto.getJur().Trim(), Constants.UtilSettings.BaseJuris) && mileageDto.getMileageType().Equals("E2"))
                {
                    needToAdjustInOtherThanBase = true;
                }
                if (mileageDto.getMileageType().ToUpper() == "N")
                {
                    typeNCount++;
                    continue;
                }
                else
                {

                    if (StringUtil.equalsIgnoreCase(mileageDto.getMileageType().Trim().ToUpper(), "E2"))
                    {
                        e2Cnt++;
                    }
                    if (mileageDto.getMileageType().ToUpper() == "A")
                    {
                        fleetMiles = fleetMiles + mileageDto.getMileageNumber();
                        totalMileage = totalMileage + mileageDto.getMileageNumber();
                        totalPercentage = totalPercentage + mileageDto.getMileagePercentage();
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType().ToString().ToUpper(), new string[] { "E1", "E" }))
                    {
                        totalEstMiles = totalEstMiles + mileageDto.getMileageNumber();
                        totalMileage = totalMileage + mileageDto.getMileageNumber();
                        totalPercentage = totalPercentage + mileageDto.getMileagePercentage();
                    }
                    else if (mileageDto.getMileageType().StartsWith("E"))
                    {
                        totalEstMiles1 = totalEstMiles1 + mileageDto.getMileageNumber();
                    }
                }
            }

            bool isBaseJuris100Percent = false;
            // Example: five rows, two typed N and three E2, give 5 - 2 = 3, which equals e2Cnt, so
            // the base row is forced to 100.
            if ((convertedMileageDtos.Count - typeNCount) == e2Cnt)
            {
                for (int j = 0; j < convertedMileageDtos.Count; j++)
                {
                    if (StringUtil.equalsIgnoreCase(convertedMileageDtos[j].getJur().Trim().ToUpper(), Constants.UtilSettings.BaseJuris))
                    {
                        convertedMileageDtos[j].setMileagePercentage(Convert.ToDecimal("100"));
                        isBaseJuris100Percent = true;
                        break;
                    }
                }
            }
            bool needToAdjustThePerToBaseJur = false;
            decimal mileageTypePercentage = new decimal(0, 0, 0, false, 1);
            if (needToAdjustInOtherThanBase && !isBaseJuris100Percent)
            {
                for (int j = 0; j < convertedMileageDtos.Count; j++)
                {
                    // Only supplement-0 rows of type E1, A or E other than the base add to
                    // mileageTypePercentage, which starts at 0.0; on AJU, rows of the current
                    // supplement are skipped.
                    if (!StringUtil.equalsIgnoreCase(convertedMileageDtos[j].getJur(), Constants.UtilSettings.BaseJuris) && StringUtil.equalsIgnoreCaseOr(convertedMileageDtos[j].getMileageType(), new string[] { "E1", "A", "E" }))
                    {
                        if (StringUtil.equalsIgnoreCase(irpContext.getIrpFunction(), "AJU") && irpContext.getSupplementNbr() == convertedMileageDtos[j].getSuppNumber())
                        {
                            continue;
                        }
                        else
                        {
                            if (convertedMileageDtos[j].getSuppNumber() == 0)//Base Supp is set to zero always
                                mileageTypePercentage = mileageTypePercentage + convertedMileageDtos[j].getMileagePercentage();
                        }
                    }
                }
                if (mileageTypePercentage != 100)
                    needToAdjustThePerToBaseJur = true;
            }

            AdjustMileagePercentage(convertedMileageDtos, irpContext, totalPercentage, isBaseJuris100Percent, needToAdjustThePerToBaseJur, mileageTypePercentage);

            return convertedMileageDtos.ToArray();
        }

        /// <summary>
        /// Moves the gap to 100 onto one or more rows. The fifth argument is organisedMileageData's
        /// needToAdjustThePerToBaseJur. When it is set, the list is re-sorted in place and 100
        /// minus totalE1andAPer goes to the first eligible non-base row. Otherwise, outside AJU and
        /// RWC, 100 minus totPerc goes to the base row, or on FRP fleets to the first row with a
        /// positive share. RWC applies its own rule afterwards and can follow the first branch.
        /// </summary>
        private void AdjustMileagePercentage(List<MileageDto> convertedMileageDtos, SessionContext irpContext, decimal totPerc, bool isBaseJuris100Percent, bool needToAdjustInOtherThanBase, decimal totalE1andAPer)
        {

            if (needToAdjustInOtherThanBase)
            {
                // The caller's list is cleared and refilled, so organisedMileageData returns rows
                // in this new order.
                MileageDto[] needSorted = sortMileageDto(convertedMileageDtos.ToArray(), true);
                convertedMileageDtos.Clear();
                convertedMileageDtos.AddRange(needSorted);
                addExtraPercToOtherJur(convertedMileageDtos, totalE1andAPer, irpContext);
            }
            else if (totPerc != 100 && !StringUtil.equalsIgnoreCaseOr(irpContext.getIrpFunction(), new string[] { "AJU", "RWC" }))
            {
                // The base-row adjustment applies only when the fleet lookup returns a row and the
                // base row was not already forced to 100.
                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(irpContext.getAccountNumber()), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm());
                if (fleetDto != null)
                {
                    if (!isBaseJuris100Percent)
                    {
                        if (irpContext.IsFRPFleet)
                            addExtraPercToBaseJurFRP(convertedMileageDtos, totPerc);
                        else
                            addExtraPercToBaseJur(convertedMileageDtos, totPerc);
                    }
                }
            }

            if (totPerc != 100 && StringUtil.equalsIgnoreCaseOr(irpContext.getIrpFunction(), new string[] { "RWC" }))
            {
                if (irpContext.IsFRPFleet)
                    addExtraPercToBaseJurFRP(convertedMileageDtos, totPerc);
                else
                    addExtraPercToBaseJurForRenewal(convertedMileageDtos, totPerc);
            }
        }

        /// <summary>
        /// Adds 100 minus totPerc to one row: the first that is non-null, not the base code, not E2
        /// or N, and not an AJU row of the current supplement. The result keeps three decimals.
        /// Example: totPerc 99.997 adds 0.003, so 35.12345 becomes 35.126.
        /// </summary>
        private void addExtraPercToOtherJur(List<MileageDto> convertedMileageDtos, decimal totPerc, SessionContext SessionContext)
        {
            decimal extraPer = new decimal(100) - totPerc;

            for (int k = 0; k < convertedMileageDtos.Count; k++)
            {
                MileageDto mileageDto = convertedMileageDtos[k];
                if (mileageDto == null)
                {
                    continue;
                }
                else if (mileageDto.getJur().Equals(Constants.UtilSettings.BaseJuris.Trim()))
                {
                    continue;
                }
                else if (StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType(), new string[] { "E2", "N" }))
                {
                    continue;
                }
                else if (StringUtil.equalsIgnoreCase(SessionContext.getIrpFunction(), "AJU") && SessionContext.getSupplementNbr() == mileageDto.getSuppNumber())
                {
                    continue;
                }
                else
                {
                    decimal newMileagePercentage = mileageDto.getMileagePercentage();
                    newMileagePercentage = newMileagePercentage + extraPer;
                    newMileagePercentage = Convert.ToDecimal(newMileagePercentage.ToString("#####.000"));
                    mileageDto.setMileagePercentage(newMileagePercentage);
                    break;
                }
            }
        }
        /// <summary>
        /// Adds the gap to every row whose code equals the base code exactly, with no exception for
        /// E2. Example: a base share of 58.41234 with totPerc 99.998 becomes 58.414.
        /// </summary>
        private void addExtraPercToBaseJur(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal extraPer = new decimal(100) - totPerc;

            for (int k = 0; k < convertedMileageDtos.Count; k++)
            {
                MileageDto mileageDto = convertedMileageDtos[k];
                if (mileageDto == null)
                {
                    continue;
                }

                if (mileageDto.getJur() == Constants.UtilSettings.BaseJuris)
                {
                    decimal newMileagePercentage = mileageDto.getMileagePercentage();
                    newMileagePercentage = newMileagePercentage + extraPer;
                    newMileagePercentage = Convert.ToDecimal(newMileagePercentage.ToString("#####.000"));
                    mileageDto.setMileagePercentage(newMileagePercentage);
                }
            }
        }

        /// <summary>
        /// Renewal variant: the base code is matched ignoring case and padding, and the row is
        /// skipped when it is E2, so an E2 base leaves the gap unassigned.
        /// </summary>
        private void addExtraPercToBaseJurForRenewal(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal extraPer = new decimal(100) - totPerc;

            for (int k = 0; k < convertedMileageDtos.Count; k++)
            {
                if (StringUtil.equalsIgnoreCase(convertedMileageDtos[k].Jur.Trim().ToUpper(), Constants.UtilSettings.BaseJuris.ToUpper()))
                {
                    if (!StringUtil.equalsIgnoreCase(convertedMileageDtos[k].getMileageType().Trim().ToUpper(), "E2".ToUpper()))
                    {
                        decimal newMileagePercentage = convertedMileageDtos[k].getMileagePercentage();
                        newMileagePercentage = newMileagePercentage + extraPer;
                        newMileagePercentage = Convert.ToDecimal(newMileagePercentage.ToString("#####.000"));
                        convertedMileageDtos[k].setMileagePercentage(newMileagePercentage);
                    }


                }
            }
        }
        /// <summary>
        /// FRP variant: the first row with a positive percentage takes the gap, whatever its code.
        /// </summary>
        private void addExtraPercToBaseJurFRP(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal extraPer = new decimal(100) - totPerc;

            for (int k = 0; k < convertedMileageDtos.Count; k++)
            {
                MileageDto mileageDto = convertedMileageDtos[k];
                if (mileageDto == null)
                {
                    continue;
                }

                if (mileageDto.getMileagePercentage() > 0)
                {
                    decimal newMileagePercentage = mileageDto.getMileagePercentage();
                    newMileagePercentage = newMileagePercentage + extraPer;
                    newMileagePercentage = Convert.ToDecimal(newMileagePercentage.ToString("#####.000"));
                    mileageDto.setMileagePercentage(newMileagePercentage);
                    break;
                }
            }
        }
        /// <summary>
        /// Fills E rows that still have zero distance from the estimate table for the fleet
        /// effective year. The distance is the table value times the power units (1 on FRP fleets),
        /// and the percentage is copied from the table. Runs when the chart is on, or for FRP
        /// fleets under EOD or AUD. Codes match exactly, and rows with no table entry stay at 0.
        /// Example: a table value of 1200 with 3 units gives 3600.
        /// </summary>
        private List<MileageDto> getEstimatedMileages(List<MileageDto> convertedMileageDtos, SessionContext irpContext, short FleetEffYear, MileageVo model)
        {
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNo = Convert.ToInt16(irpContext.getSupplementNbr());
            int number = Convert.ToInt32(model.NoOfPowerVehicle);
            if (irpContext.IsFRPFleet)
            {
                number = 1;
            }

            if (model.EstimatedDistanceChart || (irpContext.IsFRPFleet && StringUtil.equalsIgnoreCaseOr(irpContext.IrpFunction, new string[] { "EOD", "AUD" })))
            {
                EstimatedMileageDto[] estimatedMileageDtos = _iEstimatedMileageQueryService.getEstimatedMileages(FleetEffYear);
                for (int i = 0; i < convertedMileageDtos.Count; i++)
                {
                    if (convertedMileageDtos[i].MileageTypeString.ToString().Trim().ToUpper() == "E" && convertedMileageDtos[i].MileageNumber == 0)
                    {
                        for (int j = 0; j < estimatedMileageDtos.Length; j++)
                        {
                            if (convertedMileageDtos[i].getJur() == estimatedMileageDtos[j].Jur_cd)
                            {
                                convertedMileageDtos[i].MileageNumber = estimatedMileageDtos[j].Mileage * number;
                                convertedMileageDtos[i].MileagePercentage = estimatedMileageDtos[j].MileagePercent;
                                break;
                            }
                        }
                    }
                }
            }
            return convertedMileageDtos;
        }
       

        /// <summary>
        /// Maps view rows to DTOs, skipping rows with blank codes. Both MileageType and
        /// MileageTypeString take the view's MileageTypeString, so the DTO's MileageType holds the
        /// single-letter value. Codes are trimmed and uppercased, and SuppNumber comes from each
        /// row.
        /// </summary>
        private List<MileageDto> ConvertToMileageDtoList(SessionContext irpContext, List<MileageVo.MileageDataVo> mileageDatavm)
        {
            List<MileageDto> mileageDtos = new List<MileageDto>();
            int acctNo = Convert.ToInt32(irpContext.AccountNumber);
            short fltNo = Convert.ToInt16(irpContext.FleetNumber);
            short fltEffYear = Convert.ToInt16(irpContext.FleetExpCcYy);
            short fltEffMonth = Convert.ToInt16(irpContext.FleetExpMm);
            short suppNo = Convert.ToInt16(irpContext.SupplementNbr);

            for (int i = 0; i < mileageDatavm.Count; i++)
            {
                short mileageSuppNbr = Convert.ToInt16(mileageDatavm[i].SuppNbr);
                suppNo = mileageSuppNbr;
                String mType = "";
                mType = mileageDatavm[i].MileageTypeString;
                MileageDto mileageDto = new MileageDto();
                String jur = mileageDatavm[i].JurCode;
                if (StringUtil.isBlank(jur))
                {
                    continue;
                }
                var mileageTypeIdx = StringUtil.ConvertToInt(mileageDatavm[i].TypeIndex);
                mileageDto.MileageType = mileageDatavm[i].MileageTypeString;
                mileageDto.MileageTypeString = mType;

                mileageDto.Jur = jur.Trim().ToUpper();
                mileageDto.SuppNumber = suppNo;
                mileageDto.MileageTypeIndex = mileageTypeIdx;
                mileageDto.MileageNumber = StringUtil.ConvertToLongInt(mileageDatavm[i].Mileage);
                mileageDto.MileageEffMonth = StringUtil.ConvertToInt(mileageDatavm[i].MonthNbr).ToString();
                mileageDto.MileageEffYear = StringUtil.ConvertToInt(mileageDatavm[i].YearNbr).ToString();
                mileageDto.Visibility = Convert.ToInt32(mileageDatavm[i].VisibilityFlag);
                mileageDto.MileagePercentage = Convert.ToDecimal(mileageDatavm[i].Percent);
                mileageDto.OfficeId = irpContext.OfficeId;
                mileageDto.Within100Per = mileageDatavm[i].Within100Per;
                mileageDto.DisableJur = mileageDatavm[i].DisableJur;
                mileageDto.DisableDistanceAndType = mileageDatavm[i].DisableDistanceAndType;
                mileageDto.DisableMonthYear = mileageDatavm[i].DisableMonthYear;
                mileageDto.DisableSelectChkBox = mileageDatavm[i].DisableSelectChkBox;
                mileageDto.IsFRPPrevious = mileageDatavm[i].IsFRPPrevious;
                mileageDtos.Add(mileageDto);
            }
            return mileageDtos;
        }

        /// <summary>
        /// Zeroes estimates that still match the old VehQ and, when rows remain, rebuilds the grid
        /// sorted. Passing true to setMilesAfterBack leaves the distance totals as they are.
        /// </summary>
        private void ResetEstimatedMileagesWithoutOverride(SessionContext SessionContext, int VehQ, short fleetEffYear, MileageVo mileageModel)
        {
            List<MileageDto> listOfMDW = resetEstimatedMlgWithoutOverride(SessionContext, SessionContext.getSupplementNbr(), VehQ, fleetEffYear, mileageModel);

            var listOfMileageDataDto = ConvertMileageDtosToMileageDataDtos(listOfMDW.ToArray());

            if (listOfMileageDataDto.Count > 0)
            {
                mileageModel.MileageDataVMList = ConvertMileageDataDtostoViewModel(SessionContext, sortMilageDataDto(listOfMileageDataDto));
            }
            setMilesAfterBack(true, ref mileageModel);
        }
        /// <summary>
        /// Sets all six distance totals to "0" only when keepDistances is false.
        /// </summary>
        private void setMilesAfterBack(Boolean keepDistances, ref MileageVo model)
        {
            if (keepDistances)
            {
                return;
            }
            model.ActualDistance = "0";
            model.EstimatedDistance = "0";
            model.TotalFleetDistance = "0";
            model.ActualDistanceGen = "0";
            model.EstimatedDistanceGen = "0";
            model.TotalFleetDistanceGen = "0";
        }
        /// <summary>
        /// Current-supplement E rows whose distance equals the table value times VehQ are set to
        /// zero distance and zero percentage. Example: table 1200, VehQ 2 and distance 2400 resets
        /// to 0; a distance of 2500 is kept.
        /// </summary>
        private List<MileageDto> resetEstimatedMlgWithoutOverride(SessionContext context, short supNbr, int VehQ, short fleetEffYear, MileageVo mileageModel)
        {
            List<MileageDto> mileageDtos = ConvertToMileageDtoList(context, mileageModel.MileageDataVMList);
            EstimatedMileageDto[] estimatedMileageDtos = _iEstimatedMileageQueryService.getEstimatedMileages(fleetEffYear);
            for (int i = 0; i < mileageDtos.Count; i++)
            {
                MileageDto mileageDto = mileageDtos[i];
                if (mileageDto == null)
                {
                    continue;
                }

                else
                {
                    for (int j = 0; j < estimatedMileageDtos.Length; j++)
                    {
                        if (StringUtil.equalsIgnoreCase(estimatedMileageDtos[j].Jur_cd, mileageDtos[i].Jur))
                        {
                            if (supNbr == mileageDto.getSuppNumber() && StringUtil.equalsIgnoreCase(mileageDto.MileageTypeString.Trim(), "E"))
                            {
                                if ((estimatedMileageDtos[j].Mileage * VehQ) == mileageDtos[i].MileageNumber)
                                {
                                    mileageDto.setMileageNumber(Convert.ToInt32("0"));
                                    mileageDto.setMileagePercentage(Convert.ToInt32("0"));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return mileageDtos;
        }

        /// <summary>
        /// Every row not in INPUT_OFF becomes HIDE_ROW_INPUT_ENABLED. Unlike the other visibility
        /// setters, this one does not call MakeReadOnlyItems.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForNewAccountNewFleet(SessionContext irpContext, List<MileageDataDto> mileageDataDtos)
        {
            int acctNo = Convert.ToInt32(irpContext.getAccountNumber());
            short fltNo = Convert.ToInt16(irpContext.getFleetNumber());
            short fltEffYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short suppNo = Convert.ToInt16(irpContext.getSupplementNbr());
            for (int i = 0; i < mileageDataDtos.Count; i++)
            {
                if (mileageDataDtos[i].VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_OFF))
                {
                    continue;
                    /**The visibility flag is already Input_off. We dont change any settings here */
                }
                else
                {

                    mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED);
                }
            }

            return mileageDataDtos;
        }




        /**
         * Retrieves Mileage information for renewal
         * 
         * @param SessionContext Reference to SessionContext object
         * @param currSuppEffMm current Month
         * @param currSuppEffCcYy current Year
         * @param model Reference to MileageVo object
         */       



        private MileageDto[] getMileageForRenewal(SessionContext SessionContext, int currSuppEffMm, int currSuppEffCcYy, MileageVo model, ref bool allA, ref bool isAsync)
        {

            // isLoneFleetUSA is true when no other fleet on the account is active, not intrastate
            // and not a trailer fleet.
            FleetDto fleet = _iFleetQueryService.getFleet(Convert.ToInt32(SessionContext.AccountNumber), SessionContext.FleetNumber, SessionContext.FleetExpCcYy, SessionContext.FleetExpMm);
            FleetDto[] fleetDtos = _iFleetQueryService.searchFleetForAcc(SessionContext.AccountNumber);
            fleetDtos = fleetDtos.Where(a => a.FleetNbr !=  SessionContext.FleetNumber
               && a.CMVFleetType != Constants.CMV_FLEET_TYPES.INTRASTATE && a.FltType != Constants.FleetTypes.Trailer && a.FltStatus == Constants.ACTIVE_CD).ToArray();
            var isLoneFleetUSA = fleetDtos.Count() == 0;
            int fltMonth = 0;
            int fltCcYy = 0;
            fltMonth = fleet.FltEffDate.Month;
            fltCcYy = fleet.FltEffDate.Year;
            List<MileageDto> IfMileageDtoList = new List<MileageDto>();
            MileageDto[] outMileageDtos = null;
            var mileageDtoList = new List<MileageDto>();
            // isAsync reports to the caller whether rows already exist for the current expiry
            // year. On FRP fleets the missing IRP codes are then added, and allA is set when any
            // row has positive actuals or is E2.
            outMileageDtos = searchMileageForRenewal(Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getFleetExpCcYy(), SessionContext.getFleetExpMm());
            isAsync = outMileageDtos.Length != 0;
            if (SessionContext.IsFRPFleet && outMileageDtos.Length != 0)
            {
                outMileageDtos = addAllJur(outMileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));
                allA = outMileageDtos.Where(a => (a.MileageType.Equals("A") && a.MileageNumber > 0) || a.MileageType.Equals("E2")).ToList().Count > 0;
            }
            // For async sessions, IsFRPPrevious marks codes that had a positive actual distance in
            // the previous expiry year.
            if (SessionContext.IsAync && outMileageDtos.Length != 0)
            {
                var mileageDtoOld = searchMileageForRenewal(Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getOldFleetExpCcYy(), SessionContext.getFleetExpMm());
                mileageDtoOld = mileageDtoOld.Where(a => a.MileageType == "A" && a.MileageNumber > 0).ToArray();
                outMileageDtos.ToList().ForEach(a => a.IsFRPPrevious = (mileageDtoOld.Any(b => b.Jur.Equals(a.Jur))) ? true : false);
            }



            mileageDtoList.AddRange(outMileageDtos);

            // With nothing saved yet, rows are copied from the previous expiry year with distances
            // and percentages zeroed. On FRP fleets, prior positive actuals are flagged, missing
            // IRP codes are added and allA is computed from last year's distances before zeroing.
            // After a REI base supplement, every row becomes E.
            if (outMileageDtos.Length == 0)
            {
                outMileageDtos = searchMileageForRenewal(SessionContext.AccountNumber, SessionContext.FleetNumber, SessionContext.OldFleetExpCcYy, SessionContext.OldFleetExpMm);
                var oldSuppInfo = _iSupplementQueryService.getSupplement(SessionContext.AccountNumber, SessionContext.FleetNumber, SessionContext.getOldFleetExpCcYy(), SessionContext.OldFleetExpMm, 0);
                if (SessionContext.IsFRPFleet)
                {
                    outMileageDtos.Where(a => a.MileageType == "A" && a.MileageNumber > 0).ToList().ForEach(a =>  a.IsFRPPrevious =true);
                    
                    outMileageDtos = addAllJur(outMileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));
                    allA = outMileageDtos.Where(a => (a.MileageType.Equals("A") && a.MileageNumber > 0) || a.MileageType.Equals("E2")).ToList().Count > 0;

                    if (oldSuppInfo != null && StringUtil.equalsIgnoreCase(oldSuppInfo.SuppTypeInd, "REI")) outMileageDtos.ToList().ForEach(a =>
                    {
                        a.MileageType = "E";
                        a.MileageTypeString = "E";
                    });
                }
                for (int i = 0; i < outMileageDtos.Length; i++)
                {
                    outMileageDtos[i].setMileagePercentage(Convert.ToDecimal("0.0"));
                    outMileageDtos[i].setMileageNumber(Convert.ToInt32("0"));

                }

                mileageDtoList.AddRange(outMileageDtos);

                // IFTA distances replace copied rows only on RWC, for a lone fleet flagged for
                // IFTA mileage when the global IFTA flag is "Y". A fleet that is not lone but has
                // the fleet flag set gets IRPMLG73 added to the session errors instead.
                if (StringUtil.equalsIgnoreCase(SessionContext.getIrpFunction(), "RWC"))
                {
                    if (isLoneFleetUSA)
                    {
                        if (StringUtil.equalsIgnoreCase(fleet.getIftaMileage(), "Y"))
                        {
                            if (Constants.IrpSettings.IftaFlag == "Y")
                            {
                                //Send date to get IFTA miles
                                IfMileageDto[] IfMileageDtos = getIfMlgDetailsForRenewal(SessionContext.Tin, SessionContext.FleetExpCcYy, 0);
                                // Each distinct code gets one row that sums two half-years of IFTA
                                // quarters.
                                List<string> disJurs = getDistinctIFTAJuris(IfMileageDtos);
                                List<String> iftaCombinededDist = new List<String>();
                                model.hdfIftaDistances = "";
                                for (int i = 0; i < disJurs.Count; i++)
                                {
                                    MileageDto tmpMileage = new MileageDto();
                                    long genMil = 0;
                                    for (int j = 0; j < IfMileageDtos.Length; j++)
                                    {
                                        //All the quarter month of that number is added with fleet month
                                        var tq1 = 0L;
                                        var tq2 = 0L;
                                        // All IFTA records of a code are summed within one pass of
                                        // the inner loop. The code is added to iftaCombinededDist
                                        // only after that pass, so it is never summed twice.
                                        if (disJurs[i].ToUpper() == IfMileageDtos[j].JurCode && !iftaCombinededDist.Contains(IfMileageDtos[j].JurCode.Trim().ToUpper()))
                                        {
                                            #region Get the Quarter miles
                                            long q1 = IfMileageDtos[j].Q1TotalMil;
                                            long q2 = IfMileageDtos[j].Q2TotalMil;
                                            long q3 = IfMileageDtos[j].Q3TotalMil;
                                            long q4 = IfMileageDtos[j].Q4TotalMil;

                                            // Half-years are chosen by the fleet effective month.
                                            // For months 10 to 12 they are Q3+Q4 of year Y-1 and
                                            // Q1+Q2 of year Y; otherwise Q3+Q4 of Y-2 and Q1+Q2 of
                                            // Y-1, Y being the effective year. Example: month 11,
                                            // with Q3 500 and Q4 700 in Y-1 and Q1 300 and Q2 400
                                            // in Y, gives 1900.
                                            if (StringUtil.equalsIgnoreCaseOr(fltMonth.ToString(), new string[] { "10", "11", "12" }))
                                            {
                                                if (IfMileageDtos[j].Reg_YR_CCYY == fltCcYy - 1)
                                                {
                                                    tq1 = q3 + q4;
                                                }
                                                else if (IfMileageDtos[j].Reg_YR_CCYY == fltCcYy)
                                                {
                                                    tq2 = q1 + q2;
                                                }
                                            }
                                            else
                                            {
                                                if (IfMileageDtos[j].Reg_YR_CCYY == fltCcYy - 2)
                                                {
                                                    tq1 = q3 + q4;
                                                }
                                                else if (IfMileageDtos[j].Reg_YR_CCYY == fltCcYy - 1)
                                                {
                                                    tq2 = q1 + q2;
                                                }

                                            }
                                            #endregion
                                            genMil = genMil + tq2 + tq1;
                                        }
                                    }
                                    tmpMileage.Jur = disJurs[i].Trim().ToString();
                                    tmpMileage.MileageNumber = Convert.ToInt64(genMil);
                                    // A non-zero sum makes the row type A, appends "code#distance"
                                    // to hdfIftaDistances and sets allA; a zero sum leaves the row
                                    // typed E.
                                    if (genMil != 0)
                                    {
                                        if (model.hdfIftaDistances != "") model.hdfIftaDistances = model.hdfIftaDistances + "##";
                                        model.hdfIftaDistances = model.hdfIftaDistances + tmpMileage.Jur + "#" + tmpMileage.MileageNumber.ToString();
                                        tmpMileage.MileageType = "A";
                                        tmpMileage.MileageTypeString = "A";
                                        allA = true;
                                    }
                                    else
                                    {
                                        tmpMileage.MileageType = "E";
                                        tmpMileage.MileageTypeString = "E";
                                    }

                                    tmpMileage.MileageEffMonth = currSuppEffMm.ToString();
                                    tmpMileage.MileageEffYear = currSuppEffCcYy.ToString();
                                    tmpMileage.MileagePercentage = Convert.ToDecimal("0");
                                    tmpMileage.Visibility = Convert.ToInt32("5");
                                    tmpMileage.SuppNumber = SessionContext.getSupplementNbr();
                                    iftaCombinededDist.Add(tmpMileage.Jur);
                                    IfMileageDtoList.Add(tmpMileage);
                                }
                                // The "A_" prefix marks that at least one IFTA distance was found.
                                if (allA)
                                {
                                    model.hdfIftaDistances = (allA ? "A" : "E") + "_" + model.hdfIftaDistances;
                                }
                                if (IfMileageDtoList.Count > 0)
                                {

                                    // Copied rows with matching codes are removed and their N
                                    // type, effective date and IsFRPPrevious are carried onto the
                                    // IFTA rows, which are then appended.
                                    FilterForIFTAMiles(mileageDtoList, IfMileageDtoList, SessionContext.IsFRPFleet);

                                    mileageDtoList.AddRange(IfMileageDtoList);
                                }
                            }
                        }
                    }
                    else
                    { //IFTA FLAG is Yes and doesn't have IftaJur
                        if (!isLoneFleetUSA && StringUtil.equalsIgnoreCase(fleet.getIftaMileage(), "Y"))
                        {
                            AppErrors errorsIFTA = new AppErrors();
                            errorsIFTA.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG73));
                            SessionContext.AppErrors.addAppErrors(errorsIFTA);
                        }
                    }

                }

            }
            return mileageDtoList.ToArray();
        }
        /// <summary>
        /// For each IFTA row, the first copied row with the same code, ignoring case, is merged and
        /// removed. An N type overrides the IFTA type, effective month, year and IsFRPPrevious are
        /// copied, and visibility becomes 2. On FRP fleets an IFTA row with no match becomes type
        /// A.
        /// </summary>
        private void FilterForIFTAMiles(List<MileageDto> mileageDataDtos, List<MileageDto> IftaMileageDataDtos, Boolean isFRPFleet)
        {
            //Combine the jurs from two sources by getting JURDtO and iftaMIleage and having the type from propor jurs
            for (int i = 0; i < IftaMileageDataDtos.Count; i++)
            {
                bool jurFlag = false;
                for (int j = 0; j < mileageDataDtos.Count; j++)
                {
                    if (IftaMileageDataDtos[i].Jur.ToUpper() == mileageDataDtos[j].Jur.ToUpper())
                    {
                        if (mileageDataDtos[j].MileageType.Trim().Equals("N"))
                        {
                            IftaMileageDataDtos[i].MileageType = mileageDataDtos[j].MileageType;
                            IftaMileageDataDtos[i].MileageTypeString = mileageDataDtos[j].MileageTypeString;
                        }
                        IftaMileageDataDtos[i].MileageEffYear = mileageDataDtos[j].MileageEffYear;
                        IftaMileageDataDtos[i].MileageEffMonth = mileageDataDtos[j].MileageEffMonth;
                        IftaMileageDataDtos[i].Visibility = Convert.ToInt32("2");
                        IftaMileageDataDtos[i].IsFRPPrevious = mileageDataDtos[j].IsFRPPrevious;
                        mileageDataDtos.RemoveAt(j);
                        j--;
                        jurFlag = true;
                        break;
                    }
                }
                if (!jurFlag & isFRPFleet)
                {
                    IftaMileageDataDtos[i].MileageType = "A";
                    IftaMileageDataDtos[i].MileageTypeString = "A";
                }

            }

        }

        /// <summary>
        /// Returns trimmed, uppercased codes in first-seen order.
        /// </summary>
        private List<string> getDistinctIFTAJuris(IfMileageDto[] ifMlgDto)
        {
            List<string> jurs = new List<string>();
            string jur = "";

            for (int i = 0; i < ifMlgDto.Length; i++)
            {
                jur = ifMlgDto[i].JurCode.Trim().ToUpper();
                if (!jurs.Contains(jur))
                {
                    jurs.Add(jur);
                }
            }
            return jurs;
        }

        /// <summary>
        /// Appends a zero-distance E row, dated with the fleet effective month and year, for every
        /// IRP jurisdiction not already present, and for non-IRP ones too when they are allowed.
        /// Presence is tested with case-sensitive Equals on Jur, and existing rows keep their order
        /// at the front. Example: input XX against a table of XX, YY, ZZ returns XX, YY (E, 0), ZZ
        /// (E, 0).
        /// </summary>
        public MileageDto[] addAllJur(MileageDto[] tempMileageDtos, DateTime flteffectivedate)
        {
            var mlgtype = "E";
            var jurisDictions = _iCdJurQueryService.getIRPJurisdiction();

            var temMileageDtoRetun = tempMileageDtos.ToList();

            temMileageDtoRetun.AddRange(jurisDictions.Where(dto => tempMileageDtos.Any(a => a.Jur.Equals(dto.Jur)) == false).ToList().
                Select(dto => new MileageDto() { Jur = dto.Jur, MileageType = mlgtype, MileageTypeString = mlgtype.Substring(0, 1), MileageNumber = 0, MileageEffMonth = flteffectivedate.Month.ToString(), MileageEffYear = flteffectivedate.Year.ToString() }).ToList());
            if (Constants.IsAllowNonIrpJuris)
            {
                CdJurDto[] cdJurDtoNonIrp = _iCdJurQueryService.getNonIRPJurisdiction();
                temMileageDtoRetun.AddRange(cdJurDtoNonIrp.Where(dto => tempMileageDtos.Any(a => a.Jur.Equals(dto.Jur)) == false).ToList().
 Select(dto => new MileageDto() { Jur = dto.Jur, MileageType = mlgtype, MileageTypeString = mlgtype.Substring(0, 1), MileageNumber = 0, MileageEffMonth = flteffectivedate.Month.ToString(), MileageEffYear = flteffectivedate.Year.ToString() }).ToList());
            }
          

            tempMileageDtos = temMileageDtoRetun.ToArray();
            return tempMileageDtos;
        }

        /// <summary>
        /// RWC and AJU load the power-unit count and copy it to the hidden field that
        /// ValidateMileagePage compares against on AJU; other functions start at "0". The comment
        /// panel opens when the chart is off or the override is on, and is closed otherwise.
        /// </summary>
        private void SetEstimatedMileageChart(SessionContext SessionContext, MileageVo model)
        {
            if (StringUtil.equalsIgnoreCaseOr(SessionContext.getIrpFunction(), new string[] { "RWC", "AJU" }))
            {
                model.NoOfPowerVehicle = Convert.ToString(getNoOfPowerUnits(SessionContext, model));
                model.NoOfPowerVehicleForHidden = model.NoOfPowerVehicle;
            }
            else
            {
                model.NoOfPowerVehicle = "0";
            }

            if (!model.EstimatedDistanceChart || model.OverrideContJur)
            {
                model.CommentVMView1 = true;
            }
            else if (model.EstimatedDistanceChart || !model.OverrideContJur)
            {
                model.CommentVMView1 = false;
            }
        }

        /// <summary>
        /// AJU asks the vehicle service for the count. Other functions count the active vehicles of
        /// the previous expiry year whose body style is not a trailer type and whose registrant
        /// exists and is not TRANSFERRED, at two lookups per vehicle.
        /// </summary>
        private int getNoOfPowerUnits(SessionContext SessionContext, MileageVo mileageModel)
        {
            int countOfPowerUnits = 0;
            if (SessionContext.getIrpFunction() == "AJU")
            {
                countOfPowerUnits = _iVehicleQueryService.getCountOfPowerUnitsForAJU(Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getFleetExpCcYy(), SessionContext.getFleetExpMm());
            }
            else
            {
                FleetVehicleDto[] fleetVehicleDtos = _iVehicleQueryService.fetchActiveVehicle(Convert.ToInt32(SessionContext.AccountNumber), SessionContext.FleetNumber, SessionContext.OldFleetExpCcYy, SessionContext.OldFleetExpMm);
                countOfPowerUnits = 0;
                foreach (var fv in fleetVehicleDtos)
                {
                    VehicleDto vehicle = _iVehicleQueryService.fetchVehicleDetails(fv.VehId);
                    if (vehicle != null)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(vehicle.BodyStyleInd, Constants.TrailerFleetBodyTypes.ToArray()))
                        {
                            RegistrantDto registrant = _iVehicleQueryService.fetchRegistrantDetails(fv.RegId);
                            if (registrant != null && !StringUtil.equalsIgnoreCase(registrant.RegStsCd, RegistrantDto.RegistrationStatus.TRANSFERRED))
                            {
                                countOfPowerUnits = countOfPowerUnits + 1;
                            }
                        }

                    }
                }
            }

            return countOfPowerUnits;
        }

        /// <summary>
        /// Fills the model header: identifiers, names, padded fleet and supplement numbers, fleet
        /// effective date, reporting period, USDOT number and descriptions. The override flag is
        /// set from the supplement's NonuseFeeOverF ("Y" means on) and left untouched when there is
        /// no supplement. The fleet lookup must return a row, because its dates are read directly.
        /// </summary>
        private void FillMainPanel(SessionContext context, MileageVo mileageModel)
        {
            int acctNo = Convert.ToInt32(context.getAccountNumber());
            short fltNo = Convert.ToInt16(context.getFleetNumber());
            short fltEffYear = Convert.ToInt16(context.getFleetExpCcYy());
            short fltEffMonth = Convert.ToInt16(context.getFleetExpMm());
            short suppNbr = Convert.ToInt16(context.getSupplementNbr());

            int currSuppEffMm = 0;
            int currSuppEffCcYy = 0;

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo, fltEffYear, fltEffMonth, suppNbr);
            FleetDto fleetDto = _iFleetQueryService.getFleet(acctNo, fltNo, fltEffYear, fltEffMonth);

            int crCommentId = -1;
            int cmntCategory = -1;
            var commentDtoList = _iCommentQueryService.getCommentDtosForIRP(context, crCommentId, "MLG", cmntCategory);

            if (supplementDto != null)
            {
                currSuppEffMm = Convert.ToInt32(supplementDto.getSuppEffDate().Month);
                currSuppEffCcYy = Convert.ToInt32(supplementDto.getSuppEffDate().Year);
                if (supplementDto.NonuseFeeOverF == "Y")
                {
                    mileageModel.OverrideContJur = true;
                }
                else
                {
                    mileageModel.OverrideContJur = false;
                }
            }
            mileageModel.AccountNo = context.getAccountNumber().ToString();
            mileageModel.RegistrantName = ((context.getRegistrantName() == null) ? (String.Empty) : (context.getRegistrantName().Trim()));
            mileageModel.DBAName = ((context.DbaName == null) ? (String.Empty) : (context.DbaName.Trim()));
            // Fleet 7 becomes "007"; the supplement number is padded the same way below.
            mileageModel.FleetNo = context.getFleetNumber().ToString().PadLeft(3, '0');
            mileageModel.FleetEffDate = StringUtil.DateToString(fleetDto.FltEffDate);
            DateTime reportingPeriodStartDt = DateTime.MinValue;
            DateTime reportingPeriodEndDt = DateTime.MinValue;
            // The reporting window comes from the fleet expiry date through setMileagePeriod.
            DateTime fleetExpDateTemp = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);
            setMileagePeriod(fleetExpDateTemp, ref reportingPeriodStartDt, ref reportingPeriodEndDt);
            mileageModel.ReportingPeriodFrom = StringUtil.DateToString(reportingPeriodStartDt);
            mileageModel.ReportingPeriodTo = StringUtil.DateToString(reportingPeriodEndDt);
            // A USDOT of 0 shows as empty; others show as nine digits, so 12345 becomes
            // "000012345".
            mileageModel.UsdotNbr = ((fleetDto.UsdotNbr == 0) ? String.Empty : fleetDto.UsdotNbr.ToString("000000000"));
            mileageModel.FltExpMonth = context.getFleetExpMm().ToString("00");
            mileageModel.FltExpYear = context.getFleetExpCcYy().ToString();
            mileageModel.SupplementNo = context.getSupplementNbr().ToString().PadLeft(3, '0');
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "EOD", "EOU" }))
            {
                mileageModel.SupplementDesc = _iSupplementQueryService.SupplementDesc(context.IrpFunction.Trim(), context.getOperationLevel().ToUpper().Trim());
            }
            else
            {
                mileageModel.SupplementDesc = StringUtil.isBlank(context.SupplementDescHeader) ? "" : context.SupplementDescHeader.ToUpper();
            }
            mileageModel.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, context.UserLanguagePref);
            mileageModel.MapVisible = false;
        }

        /// <summary>
        /// When correction rows are given they are converted instead of mileageDtos, each cast to
        /// MileageDto, without the disable flags or IsFRPPrevious; their percentage is normalised
        /// through the 00.00000 format. Both paths set JurName to "code - name".
        /// </summary>
        public List<MileageDataDto> ConvertMileageDtosToMileageDataDtos(MileageDto[] mileageDtos, Utility.Standard.Dto.Errorcorrection.CorrectionMileageDto[] ErrorCorrmileageDtos = null)
        {
            List<MileageDataDto> mileageDataDtos = new List<MileageDataDto>();
            if (ErrorCorrmileageDtos != null)
            {
                for (int i = 0; i < ErrorCorrmileageDtos.Length; i++)
                {
                    MileageDataDto mileageDataDto = new MileageDataDto();
                    mileageDataDto.JurCode = ((MileageDto)ErrorCorrmileageDtos[i]).getJur();
                    String jurName = _iCdJurQueryService.getIrpJurName(mileageDataDto.JurCode);
                    mileageDataDto.JurName = mileageDataDto.JurCode + " - " + jurName;
                    mileageDataDto.Mileage = ((MileageDto)ErrorCorrmileageDtos[i]).getMileageNumber();
                    mileageDataDto.MonthNbr = Convert.ToInt32(((MileageDto)ErrorCorrmileageDtos[i]).getMileageEffMonth());
                    mileageDataDto.Percent = Convert.ToDecimal(((MileageDto)ErrorCorrmileageDtos[i]).getMileagePercentage().ToString("00.00000"));
                    mileageDataDto.YearNbr = Convert.ToInt32(((MileageDto)ErrorCorrmileageDtos[i]).getMileageEffYear());
                    mileageDataDto.MileageType = ((MileageDto)ErrorCorrmileageDtos[i]).getMileageType().ToString().Trim();
                    mileageDataDto.MileageTypeString = ((MileageDto)ErrorCorrmileageDtos[i]).MileageTypeString;
                    mileageDataDto.SuppNbr = (int)((MileageDto)ErrorCorrmileageDtos[i]).getSuppNumber();
                    mileageDataDto.MileageEffCCYY = ((MileageDto)ErrorCorrmileageDtos[i]).getMileageEffYear();
                    mileageDataDto.MileageEffMonth = ((MileageDto)ErrorCorrmileageDtos[i]).getMileageEffMonth();
                    mileageDataDto.VisibilityFlag = ((MileageDto)ErrorCorrmileageDtos[i]).Visibility;
                    mileageDataDto.Within100Per = ((MileageDto)ErrorCorrmileageDtos[i]).Within100Per;
                    mileageDataDtos.Add(mileageDataDto);
                }
            }
            else
            {
                foreach (MileageDto mileageDto in mileageDtos)
                {
                    MileageDataDto mileageDataDto = new MileageDataDto();
                    mileageDataDto.JurCode = mileageDto.getJur();
                    String jurName = _iCdJurQueryService.getIrpJurName(mileageDataDto.JurCode);
                    mileageDataDto.JurName = mileageDataDto.JurCode + " - " + jurName;
                    mileageDataDto.Mileage = Convert.ToInt64(mileageDto.getMileageNumber());
                    mileageDataDto.MonthNbr = Convert.ToInt32(mileageDto.getMileageEffMonth());
                    mileageDataDto.Percent = mileageDto.getMileagePercentage();
                    mileageDataDto.YearNbr = Convert.ToInt32(mileageDto.getMileageEffYear());
                    mileageDataDto.MileageType = mileageDto.getMileageType().ToString().Trim();
                    mileageDataDto.MileageTypeString = mileageDto.MileageTypeString;
                    mileageDataDto.SuppNbr = (int)mileageDto.getSuppNumber();
                    mileageDataDto.MileageEffCCYY = mileageDto.getMileageEffYear();
                    mileageDataDto.MileageEffMonth = mileageDto.getMileageEffMonth();
                    mileageDataDto.VisibilityFlag = mileageDto.Visibility;
                    mileageDataDto.DisableJur = mileageDto.DisableJur;
                    mileageDataDto.DisableDistanceAndType = mileageDto.DisableDistanceAndType;
                    mileageDataDto.DisableMonthYear = mileageDto.DisableMonthYear;
                    mileageDataDto.DisableSelectChkBox = mileageDto.DisableSelectChkBox;
                    mileageDataDto.IsFRPPrevious = mileageDto.IsFRPPrevious;
                    mileageDataDto.Within100Per = mileageDto.Within100Per;
                    mileageDataDtos.Add(mileageDataDto);
                }
            }
            return mileageDataDtos;
        }
        /// <summary>
        /// Formats data rows as strings: month as "00", percent as "00.00000", supplement as "000"
        /// and distance as plain digits. JurName here is the name alone.
        /// DisableColumnsInMileageGrid runs first, and then the four disable flags are copied from
        /// the data row.
        /// </summary>
        public List<MileageVo.MileageDataVo> ConvertMileageDataDtostoViewModel(SessionContext context, List<MileageDataDto> mileageDataDtos, bool isCorrOriginalData = false)
        {
            List<MileageVo.MileageDataVo> mileageDataVMs = new List<MileageVo.MileageDataVo>();
            foreach (MileageDataDto mileageDataDto in mileageDataDtos)
            {
                MileageVo.MileageDataVo mileageDataVM = new MileageVo.MileageDataVo();
                mileageDataVM.JurCode = mileageDataDto.JurCode;
                String jurName = _iCdJurQueryService.getIrpJurName(mileageDataVM.JurCode);
                mileageDataVM.JurName = jurName;
                mileageDataVM.Mileage = mileageDataDto.Mileage.ToString();
                mileageDataVM.MonthNbr = mileageDataDto.MonthNbr.ToString("00");
                mileageDataVM.Percent = mileageDataDto.Percent.ToString("00.00000");
                mileageDataVM.YearNbr = mileageDataDto.YearNbr.ToString();
                mileageDataVM.MileageType = mileageDataDto.MileageType;
                mileageDataVM.MileageTypeString = mileageDataDto.MileageTypeString;
                mileageDataVM.SuppNbr = mileageDataDto.SuppNbr.ToString("000");
                mileageDataVM.MileageEffCCYY = mileageDataDto.MileageEffCCYY;
                mileageDataVM.MileageEffMonth = mileageDataDto.MileageEffMonth;
                mileageDataVM.VisibilityFlag = mileageDataDto.VisibilityFlag;
                DisableColumnsInMileageGrid(context, mileageDataVM, isCorrOriginalData);
                mileageDataVM.Within100Per = mileageDataDto.Within100Per;

                mileageDataVM.DisableJur = mileageDataDto.DisableJur;
                mileageDataVM.DisableDistanceAndType = mileageDataDto.DisableDistanceAndType;
                mileageDataVM.DisableMonthYear = mileageDataDto.DisableMonthYear;
                mileageDataVM.DisableSelectChkBox = mileageDataDto.DisableSelectChkBox;
                mileageDataVM.IsFRPPrevious = mileageDataDto.IsFRPPrevious;
                mileageDataVMs.Add(mileageDataVM);
            }
            return mileageDataVMs;

        }

        /// <summary>
        /// EOD changes nothing. AUD sets the month/year and distance locks from isCorrOriginalData.
        /// Functions other than AAC, AFL, AJU and RWC lock month/year, and lock the distance only
        /// when it is already positive.
        /// </summary>
        private void DisableColumnsInMileageGrid(SessionContext context, MileageVo.MileageDataVo tempMileageDataVMDto, bool isCorrOriginalData)
        {
            if (context.getIrpFunction() == "EOD" || StringUtil.equalsIgnoreCase(context.IrpFunction, "AUD"))
            {
                if (context.getIrpFunction() == "EOD")
                {

                }
                else if (StringUtil.equalsIgnoreCase(context.IrpFunction, "AUD"))
                {
                    tempMileageDataVMDto.DisableMonthYear = isCorrOriginalData;
                    tempMileageDataVMDto.DisableDistanceAndType = isCorrOriginalData;
                }
            }
            else
            {
                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "AAC", "AFL", "AJU", "RWC" }))
                {
                    tempMileageDataVMDto.DisableMonthYear = true;
                    if (StringUtil.ConvertToInt(tempMileageDataVMDto.Mileage) > 0)
                    {
                        tempMileageDataVMDto.DisableDistanceAndType = true;
                    }
                    else
                    {
                        tempMileageDataVMDto.DisableDistanceAndType = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the visibility flag to four disable flags, always locking the jurisdiction code.
        /// HIDE_ROW_INPUT_ENABLED leaves the distance editable and locks month/year for external
        /// users or AUD. INPUT_ENABLED locks everything except month/year on EOD.
        /// SHOW_INPUT_ENABLED_N_TYPE leaves the distance editable, locks month/year for external
        /// users and opens the checkbox only on FRP. The remaining flags leave the distance
        /// editable, and an unmatched flag changes nothing.
        /// </summary>
        private void MakeReadOnlyItems(SessionContext context, MileageDataDto tempMileageDetails)
        {

            if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_ENABLED))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                if (!context.IsInternal || StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "AUD" }))
                    tempMileageDetails.DisableMonthYear = true;
                else
                    tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_ENABLED))
            {
                tempMileageDetails.DisableDistanceAndType = true;
                tempMileageDetails.DisableJur = true;
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "EOD" }))
                    tempMileageDetails.DisableMonthYear = false;
                else
                    tempMileageDetails.DisableMonthYear = true;
                tempMileageDetails.DisableSelectChkBox = true;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.SHOW_INPUT_ENABLED_N_TYPE))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                if (!context.IsInternal)
                    tempMileageDetails.DisableMonthYear = true;
                else
                    tempMileageDetails.DisableMonthYear = false;

                if (context.IsFRPFleet)
                {
                    tempMileageDetails.DisableSelectChkBox = false;
                }
                else
                {
                    tempMileageDetails.DisableSelectChkBox = true;
                }



            }

            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.HIDE_ROW_INPUT_OFF))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = true;

            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_INCLUDING_TFC))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.INPUT_OFF))
            {
                tempMileageDetails.DisableSelectChkBox = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = false;

            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_TC))
            {
                tempMileageDetails.DisableSelectChkBox = true;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Constants.JurMileageTypeEnability.READ_ONLY_TC_CHECKED))
            {
                // Apart from INPUT_ENABLED, this is the only state that always locks month/year.
                tempMileageDetails.DisableSelectChkBox = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = true;
            }

        }

        /// <summary>
        /// Static logger shared by every instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MileageQueryService));
    }
}
