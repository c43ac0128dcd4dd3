using IRPDataLayer.Standard.Dao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.Constants.ErrorMessages;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class WeightGroupQueryService : IRPServiceLayer.Standard.Service.IQuery.IWeightGroupQueryService
    {
        /// <summary>
        /// Static, so every instance shares this one logger; most methods log a debug line on entry
        /// and exit and a fatal line before they rethrow.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(WeightGroupQueryService));
        /// <summary>
        /// Read by the kiosk path only, to load the fleet's DBA, USDOT number and fleet type.
        /// </summary>
        private readonly FleetDao _fleetDao;
        /// <summary>
        /// Read only by searchMileage, whose result organised and CheckWgtGreaterThen54999 use as a
        /// gate.
        /// </summary>
        private readonly MileageDao _mileageDao;
        /// <summary>
        /// Read only in validate's CWT step, to get the weight group number recorded on the
        /// registrant of the first vehicle supplement row.
        /// </summary>
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        /// <summary>
        /// Read by validate for the CWT registrant check and by validateWeightForNJ for the
        /// vehicles that carry an allowed NJ fuel type.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        /// <summary>
        /// Main data source: single groups, group lists per supplement, paged searches, counts and
        /// inquiry trees.
        /// </summary>
        private readonly WeightGroupDao _weightGroupDao;
        /// <summary>
        /// Source of per-jurisdiction weight rows, including the previous-supplement rows used by
        /// the CWT comparison and the stored rows of other groups used in the identical-group
        /// search.
        /// </summary>
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        /// <summary>
        /// Supplies the jurisdiction maximum weights that are effective on a given date; validate
        /// reads it once per call.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.CdJurDao _cdJurDao;
        /// <summary>
        /// Turns code table keys such as FLTTYPE, WGTTYPE and FUELTYPE into text in the user's
        /// language.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Used only in validate, whose editMatrix errors are merged into the result during CWT.
        /// </summary>
        private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleSupplementQueryService _iVehicleSupplementQueryService;

        /// <summary>
        /// Stores each injected collaborator without any check; a null argument shows up only
        /// later, when a method that uses that collaborator runs.
        /// </summary>
        public WeightGroupQueryService(FleetDao fleetDao, MileageDao mileageDao, RegistrantDao registrantDao, SupplementDao supplementDao,
            VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao,
            GenDataLayer.Standard.Dao.CdJurDao cdJurDao, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService, IRPServiceLayer.Standard.Service.IQuery.IVehicleSupplementQueryService iVehicleSupplementQueryService)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            this._fleetDao = fleetDao;
            this._mileageDao = mileageDao;
            this._registrantDao = registrantDao;
            this._supplementDao = supplementDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._weightGroupSelectionDao = weightGroupSelectionDao;
            this._weightGroupDao = weightGroupDao;
            this._iVehicleSupplementQueryService = iVehicleSupplementQueryService;
            this._cdJurDao = cdJurDao;
        }

        /// <summary>
        /// View Weight Group Method
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="weightNbr"></param>
        /// <returns></returns>
        public WeightGroupDto getWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Returns one group for a group number under a given fleet expiry year, month and
            // supplement. validateWeightForNJ calls it to fall back on the group's MaxGrossWgtQ
            // when no NJ weight row exists, so the supplement number passed here decides which
            // version of the group is read.
            Applogger.debug("entering WeightGroupQueryService.getWeightGroup()");
            WeightGroupDto weightGroupDto = null;
            try
            {
                weightGroupDto = _weightGroupDao.fetchWeightGroup(carrierAcNbr, fleetNbr, weightNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getWeightGroup() : " + e.Message);
                // The new Exception keeps the original as InnerException, so the DAO stack trace
                // survives; a caller that catches a specific DAO exception type will see only this
                // general Exception.
                throw new Exception("Exception at WeightGroupQueryService.getWeightGroup() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupService.getWeightGroup()");
            return weightGroupDto;
        }
        public MileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm)
        {
            // Passes a fleet expiry year and month to searchMileageForRenewal; organised and
            // CheckWgtGreaterThen54999 only test whether the array is null or empty and return an
            // empty list in that case.
            Applogger.debug("entering WeightGroupQueryService.searchMileage()");
            MileageDto[] MileageDto = null;
            try
            {
                MileageDto = _mileageDao.searchMileageForRenewal(carrierAcNbr, fleetNbr, fleetCcYy, fleetMm);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.searchMileage() : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.searchMileage() while fetching Mileage : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.searchMileage()");
            return MileageDto;
        }
        /// <summary>
        /// View weight group selection for given jurisdiction
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="weightGroupNbr"></param>
        /// <param name="juris"></param>
        /// <returns></returns>
        public WeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, String juris, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Single-jurisdiction overload: organised passes the base jurisdiction here and treats
            // a null result as having no row, so it falls back to the group's own max gross
            // weight.
            Applogger.debug("entering WeightGroupQueryService.fetchWeightGroupSelection()");
            WeightDto weightDto = null;
            try
            {
                weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(carrierAcNbr, fleetNbr, weightGroupNbr, juris, flExpCcYy, flExpMm, supNbr);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroupSelection() : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroupSelection()  : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightGroupSelection()");
            return weightDto;
        }

        /// <summary>
        /// To Fetch Weight group selection
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="weightGroupNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public WeightDto[] fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            
            // Overload without a jurisdiction argument, returning every row the DAO yields for the
            // group in the given supplement; a DAO failure is logged and rethrown with the same
            // message text as the single-row overload.
            Applogger.debug("entering WeightGroupQueryService.fetchWeightGroupSelection()");
            WeightDto[] weightDtos = null;
            try
            {
                weightDtos = _weightGroupSelectionDao.fetchWeightGroupSelection(carrierAcNbr, fleetNbr, weightGroupNbr, flExpCcYy, flExpMm, supNbr);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroupSelection() : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroupSelection()  : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightGroupSelection()");
            return weightDtos;
        }
        /// <summary>
        /// New method to return dataset
        /// This method returns Weight group details
        /// </summary>
        /// <returns></returns>
        public DataSet commonSearchWeightGroupDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin, int cvor, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // Paged search: the start index, page size, sort expression and direction go to the
            // DAO unchanged, and totalCount passes by ref in both directions, so any value the DAO
            // writes reaches the caller.
            Applogger.debug("Entering WeightGroupQueryService.commonSearchWeightGroupDS()");
            DataSet resultDataSet = null;
            try
            {
                resultDataSet = _weightGroupDao.commonSearchWeightGroupDS(accountNo, fleetNo, fleetExpYear, weightGroupNo, tin, cvor, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.commonSearchWeightGroupDS() while fetching VehicleSupplement : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.commonSearchWeightGroupDS() while fetching VehicleSupplement : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.commonSearchWeightGroupDS()");
            return resultDataSet;
        }
        /// <summary>
        /// Returns the DAO's match count, or -1 when the DAO reports a timeout, so a caller has to
        /// read a negative result as a timeout and not as a count; every other failure is rethrown.
        /// </summary>
        public Int32 commonSearchWeightGroupCountForInquiry(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin, int usdotNo, string acronymRegName)
        {
            Applogger.debug("Entering WeightGroupQueryService.commonSearchWeightGroupCountForInquiry()");
            Int32 resultCount = 0;
            try
            {
                resultCount = _weightGroupDao.commonSearchWeightGroupCountForInquiry(accountNo, fleetNo, fleetExpYear, weightGroupNo, tin, usdotNo, acronymRegName);
            }
            catch (IRPDataLayer.Standard.Dao.DaoException daoEx)
            {
                // DaoException is caught before the general clause because C# uses the first catch
                // that fits; only that clause can turn a timeout into a return value instead of an
                // exception.
                if (daoEx.isTimedOut())
                {
                    Applogger.fatal("Time out Exception at WeightGroupQueryService.commonSearchWeightGroupCountForInquiry() while fetching VehicleSupplement : " + daoEx.Message);
                    resultCount = -1;//set to -1 to indicate timeout
                }
                else
                {
                    Applogger.fatal("Exception at WeightGroupQueryService.commonSearchWeightGroupCountForInquiry() while fetching VehicleSupplement : " + daoEx.Message);
                    // A DaoException that is not a timeout is wrapped in the same way as any other
                    // failure, so callers never receive a raw DaoException from this method.
                    throw new Exception("Exception at WeightGroupQueryService.commonSearchWeightGroupCountForInquiry() while fetching VehicleSupplement : " + daoEx.Message, daoEx);
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.commonSearchWeightGroupCountForInquiry() while fetching VehicleSupplement : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.commonSearchWeightGroupCountForInquiry() while fetching VehicleSupplement : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.commonSearchWeightGroupCountForInquiry()");
            return resultCount;
        }

        /// <summary>
        /// Gets whether weight group exists in only current supplements
        /// </summary>
        /// <param name="accountNo">Account Number</param>
        /// <param name="fltNo">Fleet Number</param>
        /// <param name="fltExpYear">Fleet Expiry Year</param>
        /// <param name="fltExpMonth">Fleet Expiry Month</param>
        /// <param name="suppNo">Supplement Number</param>
        /// <param name="weightGroupNo">Weight Group Number</param>
        /// <returns>True if exists else False</returns>
        public Boolean isWeightGroupExistsOnlyInCurrentSupplements(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int weightGroupNo)
        {
            // Starts false, but the DAO result replaces it or the catch rethrows, so false is only
            // ever returned as the DAO's own answer.
            Boolean isExistsOnlyInCurrentSuppliments = false;
            Applogger.debug("Entering WeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements()");
            try
            {
                isExistsOnlyInCurrentSuppliments = _weightGroupDao.isWeightGroupExistsOnlyInCurrentSupplements(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, weightGroupNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in WeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements():" + e.Message, e);
                throw new Exception("Exception in WeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements():" + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements()");
            return isExistsOnlyInCurrentSuppliments;
        }
        public Int32 getNextWeightGroupNbr(int carrierAcNbr, short fleetNbr)
        {
            Applogger.debug("entering WeightGroupQueryService.getNextWeightGroupNbr()");
            // The initial 1 is never returned: the DAO result replaces it, or the catch rethrows
            // before the return.
            Int32 id = 1;
            try
            {
                id = _weightGroupDao.getNextWeightGroupNbr(carrierAcNbr, fleetNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getNextWeightGroupNbr() while fetching WeightGroupNbr : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.getNextWeightGroupNbr() while fetching WeightGroupNbr : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.getNextWeightGroupNbr()");
            return id;
        }

        /// <summary>
        /// Validates the Weight Group
        /// </summary>
        /// <param name="weightGroupDto"></param>
        /// <param name="weightDtos"></param>
        /// <param name="Context"></param>
        /// <returns></returns>
        public AppErrors validate(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, String baseJuris ,  List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentList)
        {
            // Validates an edited weight group and its per-jurisdiction weights and returns all
            // findings as AppErrors entries rather than throwing. The steps run in a fixed order:
            // reset to jurisdiction limits, band check, CWT previous-weight check and NJ check for
            // each row, then message building, the identical-group search and the CWT registrant
            // check. The reset comes first because the later checks read the reset values. Items
            // in weightDtos are changed in place, so the caller sees the reset weights after the
            // call.
            Applogger.debug("Entering WeightGroupQueryService.validate()");

            // Collects every finding; only runtime failures such as data access errors leave the
            // method, wrapped by the outer catch.
            AppErrors appErrors = new AppErrors();
            Boolean isSeattleSupp = Context.IsInternal;
            try
            {


                // Jurisdiction limits in force on the supplement's effective date. Each CdJurDto
                // carries Jur and MaxWeight, and baseJur keeps the entries whose Jur equals the
                // configured base jurisdiction, compared without regard to case.
                List<CdJurDto> cdJursList = _cdJurDao.getAllJurisMaxWeightBasedOnEffDate(supplementDto.SuppEffDate).ToList();
                List<CdJurDto> baseJur = cdJursList.Where(a => a.Jur.equalsIgnoreCase(Constants.UtilSettings.BaseJuris)).ToList();
                // Results are collected in flag and list pairs: isWgtOutBndry with
                // outOfBoundryJuris for weights above a jurisdiction's own limit (juriswgttypes
                // maps each such jurisdiction to its limit), isOutOfCvor and isOutLowerCvor with
                // their lists for the band, and isOutLowerBoundary with outLowerBoundryJuris for
                // CWT weights below the previous value.
                int maxwgtlimit = 0;
                int minwgtlimit = 0;
                bool isWgtOutBndry = false;
                List<string> outOfBoundryJuris = new List<string>();
                List<string> outLowerBoundryJuris = new List<string>();
                List<string> outOfCvorBoundryJuris = new List<string>();
                List<string> outLowerCvorBoundryJuris = new List<string>();
                Dictionary<string, string> juriswgttypes = new Dictionary<string, string>();
                bool isOutLowerCvor = false;
                bool isOutLowerBoundary = false;
                bool isOutOfCvor = false;
                // The base weight starts as the group's MaxGrossWgtQ and is replaced by the first
                // base-jurisdiction row in weightDtos, taking WgtKgs in kilogram mode and WgtQ
                // otherwise. If no row matches, the MaxGrossWgtQ default stays, even in kilogram
                // mode.
                Int32 tempsttbasewgt = weightGroupDto.getMaxGrossWgtQ();
                if (Constants.checkWgtInKgs)
                {
                    foreach (WeightDto wgt in weightDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(wgt.getJuris(), Constants.UtilSettings.BaseJuris))
                        {
                            tempsttbasewgt = wgt.WgtKgs;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (WeightDto wgt in weightDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(wgt.getJuris(), Constants.UtilSettings.BaseJuris))
                        {
                            tempsttbasewgt = wgt.getWgtQ();
                            break;
                        }
                    }
                }
                // The band is the base weight plus or minus ten percent, each part rounded to an
                // int by Convert.ToInt32. A base of 50000 gives maxwgtlimit 55000 and minwgtlimit
                // 45000; a base of 0 gives a band of 0 to 0.
                maxwgtlimit = tempsttbasewgt + Convert.ToInt32(tempsttbasewgt * 0.1);
                minwgtlimit = tempsttbasewgt - Convert.ToInt32(tempsttbasewgt * 0.1);
                // For each entered row the inner loop finds the limit for the row's jurisdiction
                // and may reset the row. The band check, the CWT check and the NJ check later in
                // the same pass then read the reset value.
                foreach (var item in weightDtos)
                {
                                    
                    foreach (var stJur in cdJursList)
                    {
                        var juriss = stJur;
                        int stwgt = 0;
                        // stwgt is the weight compared with the limit: WgtKgs for a CA row in
                        // kilogram mode, and WgtQ for a US row or whenever kilogram mode is off.
                        // In kilogram mode a row whose country code is neither US nor CA keeps
                        // stwgt at 0.
                        if (Constants.checkWgtInKgs)
                        {
                            if (Constants.AppUtil.getCountryCode(item.Juris) == "US")
                            {
                                stwgt = item.getWgtQ();
                            }

                            else if (Constants.AppUtil.getCountryCode(item.Juris) == "CA")
                            {
                                stwgt = item.WgtKgs;
                            }

                        }
                        else
                        {
                            stwgt = item.getWgtQ();
                        }

                        // Only the limit entry for the row's own jurisdiction can match, and it
                        // fires when the weight is above the limit or is zero or negative. With a
                        // limit of 80000, an entry of 90000 is recorded with "80000" and reset to
                        // 80000; an entry of 0 is not recorded but is still reset below.
                        if ((Convert.ToInt32(juriss.MaxWeight) < stwgt || stwgt <= 0) && StringUtil.equalsIgnoreCase(juriss.Jur, item.getJuris()))
                        {
                            // Only positive weights are reported. juriswgttypes uses
                            // Dictionary.Add, so one jurisdiction can be recorded only once; a
                            // second over-limit entry for the same jurisdiction would throw, and
                            // the outer catch would wrap it.
                            if (stwgt > 0)
                            {
                                isWgtOutBndry = true;
                                outOfBoundryJuris.Add(item.getJuris());
                                juriswgttypes.Add(item.getJuris(), Convert.ToInt32(Convert.ToInt32(juriss.MaxWeight)).ToString());
                            }
                            // In kilogram mode the row is set to the limit in the field its
                            // country uses. Otherwise a group of type "T" gets 0 and any other
                            // type gets the limit, written to WgtQ for both US and CA.
                            if (Constants.checkWgtInKgs)
                            {

                                if (Constants.AppUtil.getCountryCode(item.Juris) == "US")
                                {
                                    item.setWgtQ(Convert.ToInt32(juriss.MaxWeight));
                                }
                                else if (Constants.AppUtil.getCountryCode(item.Juris) == "CA")
                                {
                                    item.WgtKgs = Convert.ToInt32(Convert.ToInt32(juriss.MaxWeight));
                                }
                            }
                            else
                            {
                                if (Constants.AppUtil.getCountryCode(item.Juris) == "US")
                                {
                                    if (StringUtil.equalsIgnoreCase(weightGroupDto.WgtGrpTypeInd, "T"))
                                        item.setWgtQ(0);
                                    else
                                        item.setWgtQ(Convert.ToInt32(juriss.MaxWeight));
                                }
                                else if (Constants.AppUtil.getCountryCode(item.Juris) == "CA")
                                {
                                    if (StringUtil.equalsIgnoreCase(weightGroupDto.WgtGrpTypeInd, "T"))
                                        item.setWgtQ(0);
                                    else
                                        item.setWgtQ(Convert.ToInt32(Convert.ToInt32(juriss.MaxWeight)));
                                }
                                
                            }

                        }
                    }
                    // Band check against the base weight: US rows compare WgtQ, and CA rows
                    // compare WgtKgs in kilogram mode and WgtQ otherwise. Rows with any other
                    // country code are not checked here.
                    if (Constants.AppUtil.getCountryCode(item.Juris) == "US")
                    {
                        if (Constants.checkWgtInKgs)
                        {
                            // US weights are held in WgtQ even in kilogram mode. The kilogram
                            // limit is multiplied by the factor 2.20462262 before the
                            // comparison.
                            if (item.getWgtQ() > (maxwgtlimit * 2.20462262m))
                            {
                                // With a base of 30000 in kilogram mode, maxwgtlimit 33000 scales
                                // to 72752.546..., so a US WgtQ of 73000 is above it and sets
                                // isOutOfCvor.
                                isOutOfCvor = true;
                                // For US rows the base jurisdiction still sets the flag but is
                                // left out of the listed names; this comparison uses != and so is
                                // case-sensitive, unlike the base-weight lookup above.
                                if (item.getJuris() != Constants.UtilSettings.BaseJuris)
                                {
                                    outOfCvorBoundryJuris.Add(item.getJuris());
                                }
                            }

                            // Lower side of the same scaled band: minwgtlimit 27000 scales to
                            // 59524.81..., so a WgtQ of 59000 is below it.
                            if (item.getWgtQ() < (minwgtlimit * 2.20462262m))
                            {
                                isOutLowerCvor = true;
                                if (item.getJuris() != Constants.UtilSettings.BaseJuris)
                                {
                                    outLowerCvorBoundryJuris.Add(item.getJuris());
                                }
                            }
                        }
                        else
                        {
                            // Without kilogram mode both sides are in the same field, so the
                            // limits are used unscaled; a band of 45000 to 55000 flags 56000 above
                            // and 44000 below.
                            if (item.getWgtQ() > maxwgtlimit)
                            {
                                isOutOfCvor = true;
                                if (item.getJuris() != Constants.UtilSettings.BaseJuris)
                                {
                                    outOfCvorBoundryJuris.Add(item.getJuris());
                                }
                            }

                            if (item.getWgtQ() < minwgtlimit)
                            {
                                isOutLowerCvor = true;
                                if (item.getJuris() != Constants.UtilSettings.BaseJuris)
                                {
                                    outLowerCvorBoundryJuris.Add(item.getJuris());
                                }
                            }
                        }
                    }
                    else if (Constants.AppUtil.getCountryCode(item.Juris) == "CA")
                    {
                        if (Constants.checkWgtInKgs)
                        {
                            // CA rows in kilogram mode compare WgtKgs with the unscaled band, and
                            // they are listed even when they belong to the base jurisdiction.
                            if (item.WgtKgs > maxwgtlimit)
                            {
                                isOutOfCvor = true;
                                outOfCvorBoundryJuris.Add(item.getJuris());
                            }
                            if (item.WgtKgs < minwgtlimit)
                            {
                                isOutLowerCvor = true;
                                outLowerCvorBoundryJuris.Add(item.getJuris());
                            }
                        }
                        else
                        {
                            if (item.WgtQ > maxwgtlimit)
                            {
                                isOutOfCvor = true;
                                outOfCvorBoundryJuris.Add(item.getJuris());
                            }
                            if (item.WgtQ < minwgtlimit)
                            {
                                isOutLowerCvor = true;
                                outLowerCvorBoundryJuris.Add(item.getJuris());
                            }
                        }
                    }

                    // For CWT only, each row is compared with the same jurisdiction's row from the
                    // previous supplement, which costs one DAO call per row using the group's keys
                    // and the supplement's expiry year and month. A new weight lower than the
                    // previous one is listed.
                    if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "CWT"))
                    {
                        if (Constants.AppUtil.getCountryCode(item.Juris) == "CA")
                        {
                            if (Constants.checkWgtInKgs)
                            {
                                // When no previous row exists the fallback is the group's
                                // MaxGrossWgtKgs, so a CA weight below the group maximum is
                                // flagged even without any history.
                                Int32 prevWeightKgs = weightGroupDto.MaxGrossWgtKgs;
                                WeightDto prevWeight = _weightGroupSelectionDao.fetchPrevWeightDto(weightGroupDto.getCarrierAcNbr(),
                                        weightGroupDto.getFltNbr(), weightGroupDto.getWgtGroupNbr(), item.getJuris(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                                        weightGroupDto.getSupNbr());
                                if (prevWeight != null)
                                {
                                    prevWeightKgs = prevWeight.WgtKgs;
                                }
                                if (item.WgtKgs < prevWeightKgs)
                                {
                                    isOutLowerBoundary = true;
                                    outLowerBoundryJuris.Add(item.getJuris());
                                }
                            }
                            else
                            {
                                // The same comparison in WgtQ when kilogram mode is off, falling
                                // back to the group's MaxGrossWgtQ.
                                int prevWeight1 = weightGroupDto.MaxGrossWgtQ;
                                WeightDto prevWeight = _weightGroupSelectionDao.fetchPrevWeightDto(weightGroupDto.getCarrierAcNbr(),
                                        weightGroupDto.getFltNbr(), weightGroupDto.getWgtGroupNbr(), item.getJuris(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                                        weightGroupDto.getSupNbr());
                                if (prevWeight != null)
                                {
                                    prevWeight1 = prevWeight.WgtQ;
                                }
                                if (item.WgtQ < prevWeight1)
                                {
                                    isOutLowerBoundary = true;
                                    outLowerBoundryJuris.Add(item.getJuris());
                                }
                            }
                        }
                        else
                        {
                            // Every row not coded CA, US included, compares WgtQ with the previous
                            // row's WgtQ, or with the group's MaxGrossWgtQ when there is no
                            // previous row.
                            Int32 prevWeight = weightGroupDto.getMaxGrossWgtQ();
                            WeightDto prevWeightDto = _weightGroupSelectionDao.fetchPrevWeightDto(weightGroupDto.getCarrierAcNbr(),
                                weightGroupDto.getFltNbr(), weightGroupDto.getWgtGroupNbr(), item.getJuris(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                                weightGroupDto.getSupNbr());
                            if (prevWeightDto != null)
                            {
                                prevWeight = prevWeightDto.getWgtQ();
                            }
                            if (item.getWgtQ() < prevWeight)
                            {
                                isOutLowerBoundary = true;
                                outLowerBoundryJuris.Add(item.getJuris());
                            }
                        }
                    }
                    // NJ check in weight-only mode for this row. validateWeightForNJ acts only
                    // when the row's jurisdiction is NJ and its WgtQ, possibly reset above, is
                    // over the NJ limit; in every other case it returns no entries.
                    appErrors.addAppErrors(validateWeightForNJ(string.Empty, weightGroupDto.WgtGroupNbr, true, false, Context, item.WgtQ, item.Juris));
                }

                // Whether any comment was supplied changes the band messages: with a comment the
                // IRPWGTGRP07 text is not appended, and the last AppError argument turns false.
                bool iscomment = commentList.Count > 0;
                // ONLYMAX turns true when the base jurisdiction's MaxWeight is not greater than
                // the base weight. It is never reset, so a value set in the upper block carries
                // into the lower block. Both blocks read baseJur[0], so the base jurisdiction must
                // be among the limits loaded above whenever a band message is built.
                bool ONLYMAX = false;
                // Band messages are raised only for type "P" groups; for other types the band
                // flags and lists computed above do not affect the result.
                if (StringUtil.equalsIgnoreCase(weightGroupDto.WgtGrpTypeInd, "P"))
                {
                    if (isOutOfCvor && outOfCvorBoundryJuris.Count > 0)
                    {
                        // Message shape: the IRPWGTGRP19 text, then "<Br>(", then the listed
                        // names. With OR and QC the text reads "...<Br>( OR, QC," until Substring
                        // cuts the last comma, giving "...<Br>( OR, QC ) ".
                        String upperCvorWgt = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP19);

                        if (!(Convert.ToInt32(baseJur[0].MaxWeight) > tempsttbasewgt))//proceeding with base jur max value (bur they will be same for base jur)
                        { ONLYMAX = true; }
                        if (outOfCvorBoundryJuris.Count > 0)
                        {
                            upperCvorWgt += "<Br>(";
                            foreach (string str in outOfCvorBoundryJuris)
                            {
                                upperCvorWgt = upperCvorWgt + " " + str + ",";
                            }
                            upperCvorWgt = upperCvorWgt.Substring(0, upperCvorWgt.Length - 1);
                            upperCvorWgt += " ) ";
                            if (!ONLYMAX && !iscomment)
                            {
                                // The IRPWGTGRP07 text is appended, with its "[E] -" prefix
                                // removed, only when ONLYMAX is false and no comment was given.
                                upperCvorWgt += Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP07, false, true).Replace("[E] -", string.Empty);
                            }
                            upperCvorWgt += "<br>";
                            // With ONLYMAX the last AppError argument is false; otherwise it is
                            // true only when no comment was given.
                            if (ONLYMAX)
                            {
                                AppError uppercvorWgtMsg = new AppError("", "global.error.msg", upperCvorWgt, "IRP:00010", !ONLYMAX);
                                appErrors.addAppError(uppercvorWgtMsg);
                            }
                            else
                            {
                                AppError uppercvorWgtMsg = new AppError("", "global.error.msg", upperCvorWgt, "IRP:00010", !iscomment);
                                appErrors.addAppError(uppercvorWgtMsg);
                            }
                        }
                    }
                    if (isOutLowerCvor && outLowerCvorBoundryJuris.Count > 0)
                    {

                        // Same shape with the IRPWGTGRP37 text for rows below the band; the
                        // ONLYMAX test is repeated so that it is also set when the upper block did
                        // not run.
                        String lowerCvorWgt = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP37);
                        if (!(Convert.ToInt32(baseJur[0].MaxWeight) > tempsttbasewgt))//proceeding with base jur max value (bur they will be same for base jur)
                        { ONLYMAX = true; }
                        lowerCvorWgt += "<Br>(";
                        foreach (string str in outLowerCvorBoundryJuris)
                        {
                            lowerCvorWgt = lowerCvorWgt + " " + str + ",";
                        }
                        lowerCvorWgt = lowerCvorWgt.Substring(0, lowerCvorWgt.Length - 1);
                        lowerCvorWgt += " ) ";
                        if (!ONLYMAX && !iscomment)
                        {
                            lowerCvorWgt += Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP07, false, true).Replace("[E] -", string.Empty);
                        }
                        lowerCvorWgt += "<br>";
                        if (ONLYMAX)
                        {
                            AppError lowercvorWgtMsg = new AppError("", "global.error.msg", lowerCvorWgt, "IRP:00010", !ONLYMAX);
                            appErrors.addAppError(lowercvorWgtMsg);
                        }
                        else
                        {
                            AppError lowercvorWgtMsg = new AppError("", "global.error.msg", lowerCvorWgt, "IRP:00010", !iscomment);
                            appErrors.addAppError(lowercvorWgtMsg);
                        }

                    }



                }

                // Previous-weight messages, which are filled only during CWT, are skipped
                // altogether when the base jurisdiction is ID.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    if (isOutLowerBoundary)
                    {
                        // Built as the IRPWGTGRP17 text + "<Br>( OR, QC" + ")" after the last
                        // comma is cut; this message is added as plain text, not through the
                        // AppError constructor used above.
                        String lowerBoundryWgt = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP17);
                        lowerBoundryWgt += "<Br>(";
                        foreach (string str in outLowerBoundryJuris)
                        {
                            lowerBoundryWgt = lowerBoundryWgt + " " + str + ",";
                        }
                        lowerBoundryWgt = lowerBoundryWgt.Substring(0, lowerBoundryWgt.Length - 1);
                        lowerBoundryWgt += ")";
                        appErrors.addAppError(lowerBoundryWgt);
                    }

                }
                // Two entries for weights above a jurisdiction's own limit. The first lists names,
                // as in IRPWGTGRP08 + " OR, QC."; the second lists name-limit pairs, as in
                // IRPWGTGRP27 + "OR-80000, QC-63500", whose trailing ", " is removed by cutting
                // two characters.
                if (isWgtOutBndry)
                {
                    String lowerBoundryMaxGrossWgt = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP08);//EN-80
                    lowerBoundryMaxGrossWgt = lowerBoundryMaxGrossWgt??"";
                    foreach (string str in outOfBoundryJuris)
                    {
                        lowerBoundryMaxGrossWgt = lowerBoundryMaxGrossWgt + " " + str + ",";
                    }
                    lowerBoundryMaxGrossWgt = lowerBoundryMaxGrossWgt.Substring(0, lowerBoundryMaxGrossWgt.Length - 1);
                    lowerBoundryMaxGrossWgt += ".";
                    String lowerBoundryMaxGrossWgtApi = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP27);//EN-109
                    foreach (KeyValuePair<String, String> entry in juriswgttypes)
                    {
                        lowerBoundryMaxGrossWgtApi = lowerBoundryMaxGrossWgtApi + entry.Key.Trim() + "-" + entry.Value.Trim() + ", ";
                    }
                    lowerBoundryMaxGrossWgtApi = lowerBoundryMaxGrossWgtApi.Substring(0, lowerBoundryMaxGrossWgtApi.Length - 2);
                    AppError wgtBndrMessage = new AppError("juris", "global.error.msg", lowerBoundryMaxGrossWgt, "IRP:00010", false);
                    appErrors.addAppError(wgtBndrMessage);
                    AppError wgtBndrMessageApi = new AppError("juris", "global.error.msg", lowerBoundryMaxGrossWgtApi, "IRP:00010", false);
                    appErrors.addAppError(wgtBndrMessageApi);
                }
                // max0 is true when every entered row equals the group's max gross weight. Rows
                // with a country code other than US or CA never count, and an empty weightDtos
                // gives max0 true because 0 equals 0; three rows with two at the maximum give mgw0
                // 2 and max0 false.
                bool max0 = false;
                Int32 mgw0 = 0;

                foreach (WeightDto wgt in weightDtos)
                {
                    if (Constants.checkWgtInKgs)
                    {
                        if ((Constants.AppUtil.getCountryCode(wgt.Juris) == "US" && weightGroupDto.MaxGrossWgtQ == wgt.WgtQ)
                        || (Constants.AppUtil.getCountryCode(wgt.Juris) == "CA" && weightGroupDto.MaxGrossWgtKgs == wgt.WgtKgs))
                        {
                            mgw0++;
                        }
                    }
                    else
                    {
                        if ((Constants.AppUtil.getCountryCode(wgt.Juris) == "US" && weightGroupDto.MaxGrossWgtQ == wgt.WgtQ)
                        || (Constants.AppUtil.getCountryCode(wgt.Juris) == "CA" && weightGroupDto.MaxGrossWgtQ == wgt.WgtQ))
                        {
                            mgw0++;
                        }
                    }
                }
                if (mgw0 == weightDtos.Count)
                {
                    max0 = true;
                }
                // Other groups of the session's fleet and supplement; the identical-group search
                // takes its keys from the session context, not from weightGroupDto.
                WeightGroupDto[] availableWeightGroup = _weightGroupDao.fetchWeightGroupRen(StringUtil.ConvertToInt(Context.AccountNumber),
                                                                            Context.FleetNumber, Context.FleetExpCcYy,
                                                                            Context.FleetExpMm, Context.SupplementNbr);
                // issame records that some other group shares the maximum and type. samewgt ends
                // true only when such a group also matches row by row; it also stays true when
                // availableWeightGroup is empty, which has no effect because issame then stays
                // false.
                bool issame = false;
                bool samewgt = true;
                if (Constants.checkWgtInKgs)
                {
                    // Kilogram mode: a candidate must match on both MaxGrossWgtQ and
                    // MaxGrossWgtKgs, and CA weights are compared by WgtKgs.
                    foreach (WeightGroupDto weightGroup in availableWeightGroup)
                    {
                        samewgt = true;
                        // Requiring a different group number stops the group being edited from
                        // matching its own stored copy.
                        if (weightGroup.MaxGrossWgtQ == weightGroupDto.MaxGrossWgtQ
                            && weightGroup.MaxGrossWgtKgs == weightGroupDto.MaxGrossWgtKgs
                            && weightGroup.WgtGrpTypeInd.Equals(weightGroupDto.WgtGrpTypeInd)
                            && weightGroupDto.WgtGroupNbr != weightGroup.WgtGroupNbr)
                        {
                            issame = true;
                            // iseqaul is true when every stored row of the candidate equals the
                            // candidate's maximum (CA by kilograms, others by WgtQ); it stays true
                            // when the candidate has no stored rows.
                            bool iseqaul = true;
                            WeightDto[] weightsofaWeightGroup = _weightGroupSelectionDao
                                                        .fetchWeightDtos(Convert.ToInt32(Context.getAccountNumber()),
                                                        Context.getFleetNumber(), Context.getFleetExpCcYy(),
                                                        Context.getFleetExpMm(), Context.getSupplementNbr(),
                                                        weightGroup.WgtGroupNbr);
                            if (weightsofaWeightGroup.Length != 0)
                            {
                                foreach (var wgt in weightsofaWeightGroup)
                                {
                                    if (Constants.AppUtil.getCountryCode(wgt.Juris) == "CA")
                                    {
                                        if (!(wgt.WgtKgs == weightGroup.MaxGrossWgtKgs))
                                        {
                                            iseqaul = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (!(wgt.getWgtQ() == weightGroup.getMaxGrossWgtQ()))
                                        {
                                            iseqaul = false;
                                            break;
                                        }
                                    }

                                }
                            }
                            // Decision: max0 with no stored rows means identical; entered rows off
                            // the maximum and a candidate with stored rows go to the row-by-row
                            // comparison; max0 with stored rows all at the maximum means
                            // identical; any other mix means different.
                            if (max0 && weightsofaWeightGroup.Length == 0)
                            {
                                samewgt = true;
                            }
                            else if (!max0 && weightsofaWeightGroup.Length != 0)
                            {

                                // Row by row: a shared jurisdiction with a different weight ends
                                // the match, and a jurisdiction the candidate does not store must
                                // equal the candidate's maximum. With max 80000, entered OR 70000
                                // and WA 80000, and a candidate storing only OR 70000, the rows
                                // match.
                                foreach (WeightDto samewgttemp in weightDtos)
                                {
                                    foreach (WeightDto wgt in weightsofaWeightGroup)
                                    {
                                        if (Constants.AppUtil.getCountryCode(wgt.Juris) == "CA")
                                        {
                                            if (samewgttemp.Juris == wgt.Juris && samewgttemp.WgtKgs != wgt.WgtKgs)
                                            {
                                                samewgt = false;//if all juris weights are not same, then samewgt is set to false.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (samewgttemp.Juris == wgt.Juris && samewgttemp.WgtQ != wgt.WgtQ)
                                            {
                                                samewgt = false;//if all juris weights are not same, then samewgt is set to false.
                                                break;
                                            }
                                        }

                                    }
                                    if (samewgt)
                                    {
                                        if (!weightsofaWeightGroup.Any(a => a.Juris == samewgttemp.Juris))
                                        {
                                            if (Constants.AppUtil.getCountryCode(samewgttemp.Juris) == "CA")
                                            {
                                                if (!(samewgttemp.WgtKgs == weightGroup.MaxGrossWgtKgs))
                                                {
                                                    samewgt = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (!(samewgttemp.WgtQ == weightGroup.MaxGrossWgtQ))
                                                {
                                                    samewgt = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!samewgt)//if samewgt is false, stop validating
                                    {
                                        break;
                                    }
                                }
                                // Count check: the candidate's stored rows must number the same as
                                // the entered rows that differ from the maximum. In the example
                                // above, one stored row against 2 - 1 = 1 keeps the match.
                                if (samewgt && (weightsofaWeightGroup.Length != (weightDtos.Count - mgw0)))//if number of weights(other than with all 0) is not equal, then samewgt is set to false.
                                {
                                    samewgt = false;
                                }
                            }
                            else if (max0 && iseqaul)
                            {
                                samewgt = true;
                            }
                            else
                            {
                                samewgt = false;
                            }
                            // A match adds IRPWGTGRP14 with the candidate's number. A non-matching
                            // candidate, when this group is type "S" and the fleet is not a
                            // trailer fleet, adds IRPWGTGRP32, once for each such candidate.
                            if (samewgt)
                            {
                                AppError sameWeightGroup = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP14), weightGroup.getWgtGroupNbr().ToString()));
                                appErrors.addAppError(sameWeightGroup);
                            }
                            else if (weightGroupDto.WgtGrpTypeInd == "S" && !Context.IsTrailerFleet)
                            {
                                AppError notTrailerFleetBasicMsg = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP32));
                                appErrors.addAppError(notTrailerFleetBasicMsg);
                            }
                        }
                        else
                        {
                            samewgt = false;
                        }
                        // Stops at the first identical group, so at most one IRPWGTGRP14 entry is
                        // added.
                        if (samewgt)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Same search without kilogram fields: candidates match on MaxGrossWgtQ and
                    // type only, every country compares WgtQ, and no row-count check follows the
                    // row-by-row comparison.
                    foreach (WeightGroupDto weightGroup in availableWeightGroup)
                    {
                        samewgt = true;
                        if (weightGroup.MaxGrossWgtQ == weightGroupDto.MaxGrossWgtQ
                            && weightGroup.WgtGrpTypeInd.Equals(weightGroupDto.WgtGrpTypeInd)
                            && weightGroupDto.WgtGroupNbr != weightGroup.WgtGroupNbr)
                        {
                            issame = true;
                            bool iseqaul = true;
                            WeightDto[] weightsofaWeightGroup = _weightGroupSelectionDao
                                                        .fetchWeightDtos(Convert.ToInt32(Context.getAccountNumber()),
                                                        Context.getFleetNumber(), Context.getFleetExpCcYy(),
                                                        Context.getFleetExpMm(), Context.getSupplementNbr(),
                                                        weightGroup.WgtGroupNbr);
                            if (weightsofaWeightGroup.Length != 0)
                            {
                                foreach (var wgt in weightsofaWeightGroup)
                                {
                                    if (!(wgt.getWgtQ() == weightGroup.getMaxGrossWgtQ()))
                                    {
                                        iseqaul = false;
                                        break;
                                    }
                                }
                            }
                            // Same decision as in the kilogram branch: defaults on both sides
                            // match, differing rows are compared, all-maximum stored rows match
                            // max0, and any other mix differs.
                            if (max0 && weightsofaWeightGroup.Length == 0)
                            {
                                samewgt = true;
                            }
                            else if (!max0 && weightsofaWeightGroup.Length != 0)
                            {

                                foreach (WeightDto samewgttemp in weightDtos)
                                {
                                    foreach (WeightDto wgt in weightsofaWeightGroup)
                                    {
                                        if (samewgttemp.Juris == wgt.Juris && samewgttemp.WgtQ != wgt.WgtQ)
                                        {
                                            samewgt = false;//if all juris weights are not same, then samewgt is set to false.
                                            break;
                                        }
                                    }
                                    if (samewgt)
                                    {
                                        if (!weightsofaWeightGroup.Any(a => a.Juris == samewgttemp.Juris))
                                        {
                                            // A jurisdiction missing from the candidate's stored
                                            // rows counts as the candidate's MaxGrossWgtQ, so an
                                            // entered weight at that value still matches.
                                            if (samewgttemp.WgtQ != weightGroup.MaxGrossWgtQ)
                                            {
                                                samewgt = false;
                                                break;
                                            }
                                        }

                                    }
                                    if (!samewgt)//if samewgt is false, stop validating
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (max0 && iseqaul)
                            {
                                samewgt = true;
                            }
                            else
                            {
                                samewgt = false;
                            }
                            if (samewgt)
                            {
                                AppError sameWeightGroup = new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP14), weightGroup.getWgtGroupNbr().ToString()));
                                appErrors.addAppError(sameWeightGroup);
                            }
                            else if (weightGroupDto.WgtGrpTypeInd == "S" && !Context.IsTrailerFleet)
                            {
                                AppError notTrailerFleetBasicMsg = new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP32));
                                appErrors.addAppError(notTrailerFleetBasicMsg);
                            }
                        }
                        else
                        {
                            samewgt = false;
                        }
                        // Stops at the first identical group, as in the kilogram branch.
                        if (samewgt)
                        {
                            break;
                        }
                    }
                }

                // For type "P", finding a candidate with the same maximum and type but no
                // identical one adds IRPWGTGRP09 against the maxWgtGrpWgt field.
                if (StringUtil.equalsIgnoreCase(weightGroupDto.WgtGrpTypeInd, "P"))
                {
                    if (issame && !samewgt)
                    {
                        AppError samewgtmsg = new AppError("maxWgtGrpWgt", "global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP09), "IRP:00010", false);
                        appErrors.addAppError(samewgtmsg);
                    }
                }

                // CWT only: editMatrix runs with -1 and this group's number and its errors are
                // merged. Then, if the session's supplement has vehicle rows, the registrant of
                // the first row decides the check.
                if (StringUtil.equalsIgnoreCaseOr(Context.getIrpFunction(), "CWT"))
                {
                    AppErrors editAppErrors = _iVehicleSupplementQueryService.editMatrix(Context, -1, weightGroupDto.WgtGroupNbr);
                    appErrors.addAppErrors(editAppErrors);
                    VehicleSupplementDto[] vehSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(Context.AccountNumber, Context.FleetNumber, Context.FleetExpCcYy, Context.FleetExpMm, Context.SupplementNbr);
                    int wgtGrpNbr = 0;
                    if (vehSuppDtos != null && vehSuppDtos.Length > 0)
                    {
                        
                        // Only vehSuppDtos[0] is read; a registrant weight group number different
                        // from this group's adds IRPWGTGRP10.
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDtos[0].getRegId());
                        wgtGrpNbr = registrantDto.getWgtGrpNo();
                        if (wgtGrpNbr != weightGroupDto.getWgtGroupNbr())
                        {
                            AppError wgtGrpNbrMismatchError = new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP10), "IRPVH:00001");
                            appErrors.addAppError(wgtGrpNbrMismatchError);
                        }
                    }

                }

            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in WeightGroupQueryService.validate():" + e.Message, e);
                // Every failure in the method, including DAO calls made inside the loops, ends
                // here and is rethrown with this method's name.
                throw new Exception("Exception in WeightGroupQueryService.validate() :" + e.Message, e);

            }

            Applogger.debug("Exiting WeightGroupQueryService.validate()");

            return appErrors;
        }
        /// <summary>
        /// This method is used to fetch the Maximum Base weight recored
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="weightGroupNbr"></param>
        /// <returns></returns>
        public WeightGroupDto fetchWeightGroupForInquiry(int carrierAcNbr, short fleetNbr, int weightGroupNbr)
        {
            // Looks up a group by account, fleet and group number alone, without expiry or
            // supplement keys.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightGroupForInquiry(carrierAcNbr,fleetNbr,weightGroupNbr)");
            WeightGroupDto weightGroupDto = null;
            try
            {
                weightGroupDto = _weightGroupDao.fetchWeightGroupForInquiry(carrierAcNbr, fleetNbr, weightGroupNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroupForInquiry() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroupForInquiry() while fetching WeightGroup : " + e.Message, e);

            }
            Applogger.debug("Exiting WeightGroupQueryService.fetchWeightGroupForInquiry(carrierAcNbr,fleetNbr,weightGroupNbr)");
            return weightGroupDto;
        }
        public WeightDto[] fetchWeightInquiryUsingSuppNbr(int accountNbr, short fleetNbr, short fltExpYear, short fltExpMM, short supNbr, int weightgrpNbr)
        {
            // Returns the weight rows for one group in one fleet expiry year, month and
            // supplement.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightInquiryUsingSuppNbr(AccNbr,FltNbr,FltExpYr,FltExpMm,weightgrpNbr)");
            WeightDto[] weightDtos = null;
            try
            {
                weightDtos = _weightGroupDao.fetchWeightInquiryUsingSuppNbr(accountNbr, fleetNbr, fltExpYear, fltExpMM, supNbr, weightgrpNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightInquiryUsingSuppNbr() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightInquiryUsingSuppNbr() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightInquiryUsingSuppNbr(AccNbr,FltNbr,FltExpYr,FltExpMm,weightgrpNbr)");
            return weightDtos;
        }

        public WeightDto[] fetchWeightInquiry(int accountNbr, short fleetNbr, int weightgrpNbr)
        {
            // Returns weight rows keyed only by account, fleet and group number; the logged
            // signature lists expiry fields, but the method takes none.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightInquiry(AccNbr,FltNbr,FltExpYr,FltExpMm,weightgrpNbr)");
            WeightDto[] weightDtos = null;
            try
            {
                weightDtos = _weightGroupDao.fetchWeightInquiry(accountNbr, fleetNbr, weightgrpNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightInquiry() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightInquiry() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightInquiry(AccNbr,FltNbr,FltExpYr,FltExpMm,weightgrpNbr)");
            return weightDtos;
        }

        public WeightGroupDto[] getWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Same DAO call and arguments as getWeightGroupRen; only the log and error texts
            // differ.
            Applogger.debug("Entering WeightGroupQueryService.getWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            WeightGroupDto[] weightGrpDtos = null;//weight group dto used to call weightgroup dao
            try
            {
                weightGrpDtos = _weightGroupDao.fetchWeightGroupRen(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getWeightGroup() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.getWeightGroup() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.getWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGrpDtos;
        }
        /// <summary>
        /// Created for cwt window for NJ fees display
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public Utility.Standard.Dto.IRP.WeightGroupDto[] fetchVehWeightGroupForCwt(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Group list for the CWT window of one supplement, fetched with
            // fetchVehWeightGroupForCwt.
            Applogger.debug("Entering WeightGroupQueryService.fetchVehWeightGroupForCwt(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            WeightGroupDto[] weightGrpDtos = null;//weight group dto used to call weightgroup dao
            try
            {
                weightGrpDtos = _weightGroupDao.fetchVehWeightGroupForCwt(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchVehWeightGroupForCwt() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchVehWeightGroupForCwt() while fetching WeightGroup : " + e.Message, e);

            }
            Applogger.debug("exiting WeightGroupQueryService.fetchVehWeightGroupForCwt(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGrpDtos;
        }
        public WeightGroupDto[] getWeightGroupRen(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Group list for a supplement; the kiosk path calls this, while validate reads the
            // same DAO method directly.
            Applogger.debug("Entering WeightGroupQueryService.getWeightGroupRen(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            WeightGroupDto[] weightGrpDtos = null;//weight group dto used to call weightgroup dao
            try
            {
                weightGrpDtos = _weightGroupDao.fetchWeightGroupRen(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getWeightGroupRen() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.getWeightGroupRen() while fetching WeightGroup : " + e.Message, e);

            }
            Applogger.debug("exiting WeightGroupQueryService.getWeightGroupRen(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGrpDtos;
        }


        /// <summary>
        /// This method is used to fetch weight group dtos for future supplement based on the accounbr,fltnbr,fltexpyr,fltexpmonth,suppno  
        /// </summary>
        /// <param name="carrierAcNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public WeightGroupDto[] getWeightGroupFutureSupp(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Group list taken from the future-supplement query for the given keys.
            Applogger.debug("Entering WeightGroupQueryService.getWeightGroupFutureSupp(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            WeightGroupDto[] weightGrpDtos = null;
            try
            {
                weightGrpDtos = _weightGroupDao.fetchWeightGroupFutureSupp(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getWeightGroupFutureSupp() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupQueryService.getWeightGroupFutureSupp() while fetching WeightGroup : " + e.Message, e);

            }
            Applogger.debug("exiting WeightGroupQueryService.getWeightGroupFutureSupp(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGrpDtos;
        }

        /// <summary>
        /// Fetch data for weight tree view
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="wgtNbr"></param>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <param name="totalRecords"></param>
        /// <returns></returns>
        public DataSet fetchWeightGroupForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, int wgtNbr, ref int startIndex, int count, ref int totalRecords)
        {
            // Fills one page of the inquiry tree. It reads the total only when needed, moves the
            // start to the page holding a requested group, then fetches count rows from that
            // start.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightGroupForInquiryTree()");
            DataSet resultDataSet = null;
            try
            {
                // totalRecords works as a cache across calls: the DAO count runs only while the
                // caller passes 0, and it ignores wgtNbr.
                if (totalRecords == 0)
                    totalRecords = _weightGroupDao.fetchWeightGroupCountForInquiryTree(accountNbr, fleetNumber, fleetExpYear);

                // When a group number is given, startIndex becomes that group's position, rounded
                // down to a multiple of ten; when wgtNbr is 0 the caller's startIndex is kept.
                // Either value returns to the caller through ref.
                if (wgtNbr != 0)
                {
                    startIndex = _weightGroupDao.fetchWeightGroupIndexForInquiryTree(accountNbr, fleetNumber, fleetExpYear, wgtNbr);
                    // The decimal division keeps the fraction for Math.Floor: position 37 gives
                    // 3.7, then 3, then 30.
                    startIndex = (int)Math.Floor((decimal)startIndex / 10) * 10;
                }
                // The DAO receives startIndex - 1, so a position of 37 sends 29, and a startIndex
                // of 1 with wgtNbr 0 sends 0.
                resultDataSet = _weightGroupDao.fetchWeightGroupForInquiryTree(accountNbr, fleetNumber, fleetExpYear, startIndex - 1, count);


            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroupForInquiryTree(): ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroupForInquiryTree(): " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightGroupForInquiryTree()");
            return resultDataSet;
        }
        public DataSet commonSearchWeightGroupSuppDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, Int16 suppno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // Paged search limited to one supplement number, with totalCount passed by ref in both
            // directions, as in commonSearchWeightGroupDS.
            Applogger.debug("Entering WeightGroupQueryService.commonSearchWeightGroupSuppDS()");
            DataSet resultDataSet = null;
            try
            {
                resultDataSet = _weightGroupDao.commonSearchWeightGroupSuppDS(accountNo, fleetNo, fleetExpYear, weightGroupNo, suppno, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.commonSearchWeightGroupSuppDS() while fetching VehicleSupplement : " + e.Message, e);
                throw new Exception("Exception at WeightGroupQueryService.commonSearchWeightGroupSuppDS() while fetching VehicleSupplement : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.commonSearchWeightGroupSuppDS()");
            return resultDataSet;
        }

        public WeightDto[] fetchWeightForErrorcorrection(int carrierAcNbr, short fleetNbr, short flExpCcYy,
                                                            short flExpMm, short supNbr, int weightGroupNo)
        {
            // Returns the weight rows read for error correction of one group in one supplement.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightForErrorcorrection()");
            WeightDto[] weightDto = null;
            try
            {
                weightDto = _weightGroupSelectionDao.fetchWeightForErrorcorrection(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr, weightGroupNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightForErrorcorrection() while fetching Weight : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightForErrorcorrection() while fetching Weight : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupQueryService.fetchWeightForErrorcorrection()");
            return weightDto;
        }
        public WeightGroupDto validateAddedWgtGrp(Int32 accountNbr, Int16 flNbr, Int16 flExpYear, Int32 wgtGrpNbr)
        {
            // Returns the DAO's group or null; unlike the other wrappers, it writes no exit log.
            Applogger.debug("Entering WeightGroupQueryService.validateAddedWgtGrp()");
            WeightGroupDto WeightGroupDto = null;
            try
            {
                WeightGroupDto = _weightGroupDao.validateAddedWgtGrp(accountNbr, flNbr, flExpYear, wgtGrpNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in WeightGroupQueryService.validateAddedWgtGrp()" + e.Message, e);
                throw new Exception("Exception in WeightGroupQueryService.validateAddedWgtGrp()" + e.Message, e);
            }
            return WeightGroupDto;
        }
        public WeightGroupDto[] fetchVehWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Returns the groups from the DAO query for maximum gross weight zero; the log and
            // error texts speak of deleting, but the call is a read.
            Applogger.debug("Entering WeightGroupQueryService.fetchVehWeightGroupForMaxGrossWgt0()");
            WeightGroupDto[] weightGroupDtos = null;
            try
            {
                weightGroupDtos = _weightGroupDao.fetchVehWeightGroupForMaxGrossWgt0(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchVehWeightGroupForMaxGrossWgt0() while deleting Weight ErrorCode : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchVehWeightGroupForMaxGrossWgt0() while deleting Weight. ErrorCode : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.fetchVehWeightGroupForMaxGrossWgt0()");
            return weightGroupDtos;

        }
        public WeightGroupDto fetchWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Same DAO call as the six-argument getWeightGroup, with different log text.
            Applogger.debug("Entering WeightGroupQueryService.fetchWeightGroup()");
            WeightGroupDto weightGroupDto = null;
            try
            {
                weightGroupDto = _weightGroupDao.fetchWeightGroup(carrierAcNbr, fleetNbr, weightNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroup() while deleting Weight ErrorCode : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroup() while deleting Weight. ErrorCode : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.fetchWeightGroup()");
            return weightGroupDto;
        }
        public List<WeightGroupDto> checkWeightGroupused(int can, Int16 fleetNo, Int32 wgtGrpNo)
        {
            Applogger.debug("Entering WeightGroupQueryService.checkWeightGroupused()");
            // The empty list is replaced by the DAO result, so the caller receives exactly what
            // CheckWeightGroup returns.
            List<WeightGroupDto> weightGroupDtos = new List<WeightGroupDto>();
            try
            {
                weightGroupDtos = _weightGroupDao.CheckWeightGroup(can, fleetNo, wgtGrpNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.checkWeightGroupused()", e);
                throw new Exception("Exception at WeightGroupQueryService.checkWeightGroupused()" + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.checkWeightGroupused()");
            return weightGroupDtos;
        }
        public List<WeightDto> getWeightDtosInOtherYear(int can, Int16 fleetNo, Int32 wgtGrpNo, Int16 flExpCcYy)
        {
            Applogger.debug("Entering WeightGroupQueryService.getWeightDtosInOtherYear()");
            // The empty list is replaced by the DAO result for the given expiry year.
            List<WeightDto> weightDtos = new List<WeightDto>();
            try
            {
                weightDtos = _weightGroupDao.getWeightDtosInOtherYear(can, fleetNo, wgtGrpNo, flExpCcYy);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.getWeightDtosInOtherYear()", e);
                throw new Exception("Exception at WeightGroupQueryService.getWeightDtosInOtherYear()" + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.getWeightDtosInOtherYear()");
            return weightDtos;
        }
        public WeightDto[] fetchWeight(int accountNbr, short fleetNbr, short fleetExpyr, short fleetExpMn, short suppNbr)
        {
            // Returns all weight rows of one supplement, across groups; the log texts say
            // inserting, but the call is a read.
            WeightDto[] weightDtos = null;
            Applogger.debug("Entering WeightGroupQueryService.fetchWeight()");
            try
            {
                weightDtos = _weightGroupSelectionDao.fetchWeight(accountNbr, fleetNbr, fleetExpyr, fleetExpMn, suppNbr);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeight() while inserting WeightGroupSelection : ", e);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeight() while inserting WeightGroupSelection : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.fetchWeight()");
            return weightDtos;
        }
        public List<WeightGroupDto> fetchWeightGroupdtosOfFleet(int accountNbr, Int16 fleetNbr, Int16 FlExpYear, Int16 FlExpMm)
        {
            Applogger.debug("entering WeightGroupQueryService.fetchWeightGroupdtosOfFleet()");
            // The empty list is replaced by the DAO result for the fleet's expiry year and month,
            // with no supplement key.
            List<WeightGroupDto> weightGroupDto = new List<WeightGroupDto>();
            try
            {
                weightGroupDto = _weightGroupDao.fetchWeightGroupdtosOfFleet(accountNbr, fleetNbr, FlExpYear, FlExpMm);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightGroupdtosOfFleet() : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightGroupdtosOfFleet() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupService.fetchWeightGroupdtosOfFleet()");
            return weightGroupDto;
        }

        public WeightDto fetchWeightByMaxSuppNbr(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string jur, int weightGroupNbr)
        {
            Applogger.debug("entering WeightGroupQueryService.fetchWeightByMaxSuppNbr()");
            // The new WeightDto is replaced by the DAO result, so the caller receives whatever the
            // DAO returns, null included.
            WeightDto weightDto = new WeightDto();
            try
            {
                weightDto = _weightGroupSelectionDao.fetchWeightByMaxSuppNbr(accountNo, fltNo, fltExpYear, fltExpMonth, jur, weightGroupNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.fetchWeightByMaxSuppNbr() : " + e.Message);
                throw new Exception("Exception at WeightGroupQueryService.fetchWeightByMaxSuppNbr() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupService.fetchWeightByMaxSuppNbr()");
            return weightDto;
        }
        #region Mobile
        /// <summary>
        /// Fills the kiosk response with one row per weight group of the session's supplement. It
        /// adds no validation entries, so the returned AppErrors is always empty, and failures
        /// surface as exceptions.
        /// </summary>
        public AppErrors DoKIOSKStraightRWCWeightGroup(SessionContext context, MTranscationReqDto mTranscationReqDto, MTranscationRespDto mTranscationRespDto)
        {
            Applogger.debug("Entering WeightGroupQueryService.DoKIOSKStraightRWCWeightGroup()");
            AppErrors appErrors = new AppErrors();
            try
            {
                WgtGroupViewVo weightGroupViewVo = new WgtGroupViewVo();
                // The fleet row supplies DBA, USDOT number and fleet type; these go into a view
                // object and into the session context.
                FleetDto fleetDto = _fleetDao.fetchFleet(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                weightGroupViewVo.AccountNo = context.AccountNumber;
                // Zero padding gives fixed widths: fleet 7 becomes "007", month 3 becomes "03",
                // and supplement 12 becomes "012".
                weightGroupViewVo.FleetNbr = context.FleetNumber.ToString().PadLeft(3, '0');
                weightGroupViewVo.FltExpMonth = context.FleetExpMm.ToString().PadLeft(2, '0');
                weightGroupViewVo.FltExpYear = context.FleetExpCcYy;
                weightGroupViewVo.SupNbr = context.SupplementNbr.ToString().PadLeft(3, '0');
                weightGroupViewVo.LegalName = (context.RegistrantName ?? string.Empty).Trim();
                weightGroupViewVo.DBA = fleetDto.DBA;
                // A USDOT number above 0 is padded to nine digits; 0 or less gives an empty
                // string.
                weightGroupViewVo.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
                weightGroupViewVo.fleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, context.UserLanguagePref);
                // Writes the fleet type into the shared session, so later code using this context
                // sees it.
                context.FleetType = fleetDto.FltType;
                WeightGroupDto[] weightGroupDtos = getWeightGroupRen(System.Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                // organised returns an empty list when the fleet has no mileage rows, which leaves
                // WeightGroups empty in the response.
                List<WeightDto> weightDtos = organised(context, weightGroupDtos);

                mTranscationRespDto.WeightGrpListDto = new MWeightGrpListDto();
                mTranscationRespDto.WeightGrpListDto.WeightGroups = new List<WeightGroups>();
                mTranscationRespDto.WeightGrpListDto.ACCOUNT_NBR = context.AccountNumber.ToString();
                // The "000" format pads as PadLeft(3, '0') does above, so fleet 7 is sent as
                // "007".
                mTranscationRespDto.WeightGrpListDto.FLEET_NBR = context.FleetNumber.ToString("000");
                mTranscationRespDto.WeightGrpListDto.FL_EXP_CCYY = context.FleetExpCcYy.ToString();
                mTranscationRespDto.WeightGrpListDto.FL_EXP_MM = context.FleetExpMm.ToString();
                mTranscationRespDto.WeightGrpListDto.SUP_NBR = context.SupplementNbr.ToString("000");


                foreach (WeightDto weightDto in weightDtos)
                {
                    WeightGroups weightGroups = new WeightGroups();
                    weightGroups.NUMBER = weightDto.WgtGroupNbr.ToString();
                    weightGroups.TYPE = weightDto.Juris;
                    // Fields from organised: Juris holds the group type description, WgtQ the base
                    // jurisdiction weight or its fallback, and OldWgtQ and OldWgtKgs the group's
                    // max gross weights.
                    weightGroups.BASE_WEIGHT = weightDto.WgtQ.ToString();
                    weightGroups.MAX_GROSS_WEIGHT_Q = weightDto.OldWgtQ.ToString();
                    weightGroups.MAX_GROSS_WEIGHT_KG = weightDto.OldWgtKgs.ToString();
                    mTranscationRespDto.WeightGrpListDto.WeightGroups.Add(weightGroups);
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception occured in WeightGroupQueryService.DoKIOSKStraightRWCWeightGroup()", e);
                throw new Exception("SQLException : WeightGroupQueryService.DoKIOSKStraightRWCWeightGroup() : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.DoKIOSKStraightRWCWeightGroup()");
            return appErrors;
        }

        /// <summary>
        /// To Organised the DtoValues
        /// </summary>
        /// <param name="SessionContext"></param>
        /// <param name="weightGroupDtos"></param>
        /// <returns>WeightDto</returns>
        private List<WeightDto> organised(SessionContext SessionContext, WeightGroupDto[] weightGroupDtos)
        {
            // The mileage lookup is only a gate: with no mileage rows or no groups, the list
            // returned is empty.
            MileageDto[] mileageDto = searchMileage(System.Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getFleetExpCcYy(), SessionContext.getFleetExpMm());
            List<WeightDto> cvorWgt = new List<WeightDto>();
            if (mileageDto != null && mileageDto.Length != 0)
            {
                if (weightGroupDtos != null && weightGroupDtos.Length != 0)
                {
                    foreach (WeightGroupDto weightGRP in weightGroupDtos.ToList())
                    {

                        Int32 wgtGroupNbr = weightGRP.WgtGroupNbr;
                        // One lookup per group for the base jurisdiction's weight row in the
                        // session's supplement; null means no row.
                        WeightDto weights = fetchWeightGroupSelection(System.Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(),
                                    wgtGroupNbr, UtilSettings.BaseJuris, SessionContext.getFleetExpCcYy(),
                                    SessionContext.getFleetExpMm(), SessionContext.getSupplementNbr());
                        WeightDto wgtst = new WeightDto();
                        wgtst.setWgtGroupNbr(wgtGroupNbr);
                        // Juris is reused to carry the text of the group type from the WGTTYPE
                        // code table, not a jurisdiction code.
                        wgtst.Juris = _iCodeTableQueryService.getCodeTableDescWithHyphen("WGTTYPE", weightGRP.WgtGrpTypeInd, SessionContext.UserLanguagePref);
                        // With a US base, WgtQ is the base row's WgtQ, or the group's MaxGrossWgtQ
                        // when there is no row; both maxima go into the Old fields.
                        if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "US")
                        {
                            wgtst.WgtQ = weights != null ? weights.WgtQ : weightGRP.MaxGrossWgtQ;
                            wgtst.OldWgtQ = weightGRP.MaxGrossWgtQ;
                            wgtst.OldWgtKgs = weightGRP.MaxGrossWgtKgs;
                        }
                        else if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "CA")
                        {
                            // With a CA base in kilogram mode, a kilogram value is stored in WgtQ,
                            // so consumers of WgtQ get kilograms in that case.
                            if (Constants.checkWgtInKgs)
                            {
                                wgtst.WgtQ = weights != null ? weights.WgtKgs : weightGRP.MaxGrossWgtKgs;
                            }
                            else
                            {
                                wgtst.WgtQ = weights != null ? weights.WgtQ : weightGRP.MaxGrossWgtQ;
                            }
                            wgtst.OldWgtKgs = weightGRP.MaxGrossWgtKgs;
                            wgtst.OldWgtQ = weightGRP.MaxGrossWgtQ;
                        }
                        // With a base country other than US or CA, the row is still added,
                        // carrying only the group number and type text.
                        cvorWgt.Add(wgtst);
                    }
                }
            }
            return cvorWgt;
        }

        /// <summary>
        /// Validate if Max Weight of a fleet is calculated >80000
        /// And if Fuel Type = NJ fee jur and is CNG,LPG etc, or if fuel Type = NJ fee jur and not CNG andLPG but is Alternate and Biodiesel
        /// then throw error.
        /// </summary>
        /// <param name="fuelType">Vehicle Fuel Type</param>
        /// <param name="wgtGrpNbr">WeightGroup Number on veh registrant</param>
        /// <param name="onlyWeightScope">OnlyWeight scope or Fuel Combination</param>
        /// <param name="isDelete">whether weight is being deleted.</param>
        /// <param name="context">The Context</param>
        /// <param name="Weight">Desired Weight needs to be passed only in Weight Scope</param>
        /// <param name="jur">Desired Juris needs to be passed only in Weight Scope</param>
        /// <returns>AppErrors containing errors.</returns>
        public AppErrors validateWeightForNJ(String fuelType, int wgtGrpNbr, bool onlyWeightScope, bool isDelete, SessionContext context, int Weight = 0, string jur = "")
        {
            // Applies the NJ rule in two modes. In weight-only mode it checks one entered weight
            // against the NJ vehicles of the group; otherwise, for a fuel type outside the allowed
            // list, it checks the group's latest NJ weight up to the current expiry. An allowed
            // fuel type skips the check entirely and returns no entries.
            Applogger.debug("Entering WeightGroupQueryService.validateWeightForNJ()");
            AppErrors appErrors = new AppErrors();

            int carrierAcNbr = Convert.ToInt32(context.getAccountNumber());
            Int16 fleetNbr = Convert.ToInt16(context.getFleetNumber());
            Int16 fltExpYr = Convert.ToInt16(context.getFleetExpCcYy());
            Int16 fltExpMm = Convert.ToInt16(context.getFleetExpMm());
            // For an XFF delete, the context's old fleet number, year and month replace the
            // current ones; & evaluates both bool operands and gives the same result as && here.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "XFF") & isDelete)
            {
                fleetNbr = Convert.ToInt16(context.getOldFleetNumber());
                fltExpYr = Convert.ToInt16(context.getOldFleetExpCcYy());
                fltExpMm = Convert.ToInt16(context.getOldFleetExpMm());
            }
            String jurisdiction = "NJ";
            // The comparisons below are strict: exactly 80000 passes, and 80001 fails.
            Int32 NJMaxWeight = 80000;
            try
            {
                // Weight-only mode returns right after this block, so the fuel-type rule below
                // never runs in this mode.
                if (onlyWeightScope)
                {
                    if (StringUtil.equalsIgnoreCase(jurisdiction, jur) && Weight > NJMaxWeight)
                    {
                        // Reads this group's vehicle rows for the allowed NJ fuel types; any row
                        // at all adds IRPVEH475.
                        var vehDtos = _vehicleSupplementDao.fetchVehSuppDtosbyVehIdForNJFees(carrierAcNbr, fleetNbr, fltExpYr,
                                                                                             fltExpMm, wgtGrpNbr, Constants.NJ82AllowFuelType);
                        if (vehDtos.Count > 0)
                        {
                            Dictionary<string, string> cdtable = _iCodeTableQueryService.getAllCodeTable("FUELTYPE", context.UserLanguagePref);
                            // The message lists the allowed fuel types by their FUELTYPE
                            // descriptions in the user's language, joined with commas.
                            string[] fueltypeDesc = cdtable.Where(x => Constants.NJ82AllowFuelType.Contains(x.Key)).Select(y => y.Value).ToArray();
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH475, new string[] { StringUtil.getCommaSeparatedStringFromArray(fueltypeDesc) }));
                        }
                    }
                    return appErrors;
                }

                // The fuel-type rule runs only for fuel types outside NJ82AllowFuelType.
                if (!Constants.NJ82AllowFuelType.Contains(fuelType))
                {
                    //fetch weights across all supplements for the weightgroup for the account
                    //We do not fetch weights based on CARRIER_AC_NBR, FLEET_NBR, WGT_GROUP_NBR only as we cannot get the latest supplements
                    // for a combination of FLT_EXP_CCYY and FLT_EXP_MM very easily unless we sort by CCYY then MM and then FLT_EXP_CCYY.
                    //Hence we currently fetch all the weights across supplements for an accountnbr which will be quite less
                    List<WeightDto> weightDtos = _weightGroupSelectionDao.getWeightByWgtGrpNbr(carrierAcNbr, fleetNbr, wgtGrpNbr);
                    // Keeps NJ rows whose expiry is on or before the context's: an earlier year,
                    // or the same year with a month up to the current one.
                    weightDtos = weightDtos.Where(a => a.Juris.equalsIgnoreCase(jurisdiction) && (a.FltExpCcYy < fltExpYr ||
                        (a.FltExpCcYy == fltExpYr && a.FltExpMm <= fltExpMm))).ToList();
                    // The latest row wins by year, then month, then supplement: of rows for the
                    // current year and month with supplements 1 and 3, plus an earlier year with
                    // supplement 5, the supplement 3 row is chosen.
                    WeightDto maxSuppWeightDto = weightDtos.OrderByDescending(a => a.FltExpCcYy).ThenByDescending(a => a.FltExpMm).ThenByDescending(a => a.SupNbr).FirstOrDefault();
                    Int32 maxWeight = 0;
                    // Without any NJ row, the group's MaxGrossWgtQ for the current supplement is
                    // used, but only when it is positive; otherwise maxWeight stays 0 and passes.
                    if (maxSuppWeightDto == null)
                    {
                        //If there is not max supp weight available, then we fetch the base weight.
                        WeightGroupDto weightGroupDto = getWeightGroup(carrierAcNbr, fleetNbr, wgtGrpNbr, fltExpYr, fltExpMm, context.SupplementNbr);
                        if (weightGroupDto != null && weightGroupDto.getMaxGrossWgtQ() > 0)
                        {
                            maxWeight = weightGroupDto.getMaxGrossWgtQ();
                        }
                    }
                    else
                    {
                        maxWeight = maxSuppWeightDto.WgtQ;
                    }

                    // A latest weight over the limit adds the delete or add message, depending on
                    // isDelete.
                    if (maxWeight > NJMaxWeight)
                    {
                        appErrors.addAppError(getErrorMessageForNJValidation(isDelete, context.UserLanguagePref));
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "EOD", "EOU"))
                    {
                        // For EOD and EOU the check also looks at the old supplement number, so an
                        // over-limit row between the old supplement and the latest one is not
                        // missed.
                        Int32 oldWeight = 0;
                        //eod, eou
                        //This validation block is written because until the desired supp is approved, the max weight for all the weights for that fleet
                        //comes out to be greater that 80000 as the max supp has max weight > 80000.
                        WeightDto weightDto = weightDtos.Where(a => StringUtil.equalsIgnoreCase(a.Juris, jurisdiction)
                                    && (a.FltExpCcYy < fltExpYr || (a.FltExpCcYy == fltExpYr && a.FltExpMm < fltExpMm)
                                        || (a.FltExpCcYy == fltExpYr && a.FltExpMm == fltExpMm && a.SupNbr <= context.getOldSupplementNbr())))
                                    .OrderByDescending(a => a.FltExpCcYy).ThenByDescending(a => a.FltExpMm).ThenByDescending(a => a.SupNbr)
                                    .FirstOrDefault();
                        // The old weight is the latest NJ row up to the old supplement; without
                        // such a row it is the group's MaxGrossWgtQ at the old supplement.
                        if (weightDto != null)
                        {
                            oldWeight = weightDto.WgtQ;
                        }
                        else
                        {
                            WeightGroupDto wgtGroupDto = getWeightGroup(carrierAcNbr, fleetNbr, wgtGrpNbr, fltExpYr, fltExpMm, context.getOldSupplementNbr());
                            oldWeight = wgtGroupDto.getMaxGrossWgtQ();
                        }

                        // In the current year and month, rows at supplements 3 (82000) and 4
                        // (79000) with old supplement 2 pass the latest-row check with 79000, but
                        // supplement 3 is at least 2 and over the limit, so an error is added.
                        if (weightDtos.Any(w => w.FltExpCcYy == fltExpYr && w.FltExpMm == fltExpMm && w.SupNbr >= context.getOldSupplementNbr() && w.WgtQ > NJMaxWeight)
                            || oldWeight > NJMaxWeight)
                        {
                            appErrors.addAppError(getErrorMessageForNJValidation(isDelete, context.UserLanguagePref));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.validateWeightForNJ() : ", e);
                throw new Exception("Exception at WeightGroupQueryService.validateWeightForNJ() : " + e.Message, e);

            }
            Applogger.debug("Exiting WeightGroupQueryService.validateWeightForNJ()");
            return appErrors;
        }



        public AppError getErrorMessageForNJValidation(Boolean isDelete, string UserLanguagePref)
        {
            // Lists the allowed NJ fuel types by description and picks IRPVEH476 for a delete and
            // IRPVEH474 otherwise; this method has no catch, so a code table failure reaches the
            // caller unwrapped.
            Applogger.debug("Entering WeightGroupQueryService.getErrorMessageForNJValidation()");
            AppError appError = new AppError();
            Dictionary<string, string> cdtable = _iCodeTableQueryService.getAllCodeTable("FUELTYPE", UserLanguagePref);
            string[] fueltypeDesc = cdtable.Where(x => Constants.NJ82AllowFuelType.Contains(x.Key)).Select(y => y.Value).ToArray();

            if (isDelete)
            {
                appError = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH476, new string[] { StringUtil.getCommaSeparatedStringFromArray(fueltypeDesc) });
            }
            else
            {
                appError = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH474, new string[] { StringUtil.getCommaSeparatedStringFromArray(fueltypeDesc) });
            }

            Applogger.debug("Exiting WeightGroupQueryService.getErrorMessageForNJValidation()");
            return appError;
        }
        /// <summary>
        /// Get WeightGroupDto For current supplement.
        /// </summary>
        /// <param name="account_Nbr"></param>
        /// <param name="fleet_Nbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public List<WeightGroupDto> getWeightGroupDtosForCurrentSupplement(int account_Nbr, short fleet_Nbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Returns the DAO's groups for the given supplement; the empty list is replaced by the
            // DAO result.
            Applogger.debug("entering WeightGroupServiceImpl.getWeightGroupDtosForCurrentSupplement()");
            List<WeightGroupDto> weightGroupDto = new List<WeightGroupDto>();
            try
            {
                weightGroupDto = _weightGroupDao.getWeightGroupDtosForCurrentSupplement(account_Nbr, fleet_Nbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupServiceImpl.getWeightGroupDtosForCurrentSupplement() : " + e.Message);
                throw new Exception("Exception at WeightGroupServiceImpl.getWeightGroupDtosForCurrentSupplement() while fetching WeightGroup : " + e.Message, e);
            }
            Applogger.debug("exiting WeightGroupService.getWeightGroupDtosForCurrentSupplement()");
            return weightGroupDto;
        }
        /// <summary>
        /// Fetch Weights greater than 54,999 for WSCDP-2160-8 widget and VIS #166 
        /// </summary>
        /// <param name="SessionContext">Context data</param>
        /// <param name="weightGroupDtos">List of WeightGroupDto</param>
		/// <returns>List of WeightDto</returns>
        public List<WeightDto> CheckWgtGreaterThen54999(SessionContext SessionContext, List<WeightGroupDto> weightGroupDtos)
        {
            // Builds the same rows as organised, but keeps only groups whose base weight has risen
            // above the GVW54999 setting from a maximum below it; with no mileage rows or no
            // groups, the result is empty.
            MileageDto[] mileageDto = searchMileage(System.Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(), SessionContext.getFleetExpCcYy(), SessionContext.getFleetExpMm());
            List<WeightDto> cvorWgt = new List<WeightDto>();
            if (mileageDto != null && mileageDto.Length != 0)
            {
                if (weightGroupDtos != null && weightGroupDtos.Count > 0)
                {
                    foreach (WeightGroupDto weightGRP in weightGroupDtos.ToList())
                    {

                        Int32 wgtGroupNbr = weightGRP.WgtGroupNbr;
                        // Calls the DAO directly rather than fetchWeightGroupSelection, so a
                        // failure here is not logged or wrapped by this class.
                        WeightDto weights = _weightGroupSelectionDao.fetchWeightGroupSelection(System.Convert.ToInt32(SessionContext.getAccountNumber()), SessionContext.getFleetNumber(),
                                    wgtGroupNbr, UtilSettings.BaseJuris, SessionContext.getFleetExpCcYy(),
                                    SessionContext.getFleetExpMm(), SessionContext.getSupplementNbr());
                        WeightDto wgtst = new WeightDto();
                        wgtst.setWgtGroupNbr(wgtGroupNbr);
                        wgtst.Juris = _iCodeTableQueryService.getCodeTableDescWithHyphen("WGTTYPE", weightGRP.WgtGrpTypeInd, SessionContext.UserLanguagePref);
                        if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "US")
                        {
                            wgtst.WgtQ = weights != null ? weights.WgtQ : weightGRP.MaxGrossWgtQ;
                            wgtst.OldWgtQ = weightGRP.MaxGrossWgtQ;
                            wgtst.OldWgtKgs = weightGRP.MaxGrossWgtKgs;
                        }
                        else if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "CA")
                        {
                            // With a CA base in kilogram mode the kilogram value goes into WgtKgs,
                            // unlike organised, which stores it in WgtQ.
                            if (Constants.checkWgtInKgs)
                            {
                                wgtst.WgtKgs = weights != null ? weights.WgtKgs : weightGRP.MaxGrossWgtKgs;
                            }
                            else
                            {
                                wgtst.WgtQ = weights != null ? weights.WgtQ : weightGRP.MaxGrossWgtQ;
                            }
                            wgtst.OldWgtKgs = weightGRP.MaxGrossWgtKgs;
                            wgtst.OldWgtQ = weightGRP.MaxGrossWgtQ;
                        }

                        // Both bounds are strict: with a setting of 54999, a group maximum of
                        // 50000 and a base weight of 60000 is kept, while a base weight of exactly
                        // 54999 is not.
                        if (wgtst.OldWgtQ < Convert.ToInt32(UtilSettings.GVW54999) && wgtst.WgtQ > Convert.ToInt32(UtilSettings.GVW54999))
                            cvorWgt.Add(wgtst);
                    }
                }
            }
            return cvorWgt;
        }

        #endregion Mobile
    }
}
