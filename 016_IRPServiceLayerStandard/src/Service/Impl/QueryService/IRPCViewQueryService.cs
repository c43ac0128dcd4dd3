/*
 * Collects the distinct USDOT/TIN pairs behind a set of vehicles by looking up each vehicle's
 * registrant, and validates each pair through the injected CView query service, merging the
 * results into one AppErrors. Pair lists come from RegistrantDao, or for corrections from
 * CorrectionRegistrantDao with RegistrantDao as fallback. getDistinctUsdotWithCount and
 * getUnsafeUsdotList form a second path that counts vehicles per pair and then reports the USDOTs
 * whose validation fails. getCviewErrorsFromRegDto turns a stored, delimited error string into
 * AppError entries whose flags depend on the display page, the IRP function and the session.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds only the static logger and the three dependencies set in the constructor.
    /// </summary>
    public class IRPCViewQueryService : IIRPCViewQueryService
    {

        private static AppLogger Applogger = new AppLogger(typeof(IRPCViewQueryService));

        private readonly RegistrantDao _registrantDao;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICViewQueryService _iCViewQueryService;

        public IRPCViewQueryService(RegistrantDao registrantDao, CorrectionRegistrantDao correctionRegistrantDao, GenServiceLayer.Standard.Service.IQuery.ICViewQueryService iCViewQueryService)
        {
            _registrantDao = registrantDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _iCViewQueryService = iCViewQueryService;
        }
        /// <summary>
        /// Validates once per distinct pair, not per vehicle, so many vehicles of one registrant
        /// cost one CView call; this list keeps TINs, because onlyCview defaults to false, and
        /// leaves out pairs where both numbers are 0.
        /// </summary>
        public AppErrors validateForUsdot(List<VehicleSupplementDto> vehicleSupplementDtos, string ModuleName, string appType, string officeId, SessionContext context)
        {
            Applogger.debug("Entering IRPCViewQueryService.validateForUsdot()");
            AppErrors appErrors = new AppErrors();
            List<KeyValuePair<int, int>> distinctUSDOTTinList = new List<KeyValuePair<int, int>>();
            try
            {
                distinctUSDOTTinList = getDistinctUsdotandTinList(vehicleSupplementDtos);
                for (int index = 0; index < distinctUSDOTTinList.Count; index++)
                {
                    // Each pair's errors are appended to the shared AppErrors, so the result holds
                    // the errors of every pair in first-seen order.
                    appErrors.addAppErrors(_iCViewQueryService.validateCustomerInCViewOrPrism(distinctUSDOTTinList[index].Key, distinctUSDOTTinList[index].Value, ModuleName, appType, officeId, context));
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching CViewServiceImpl.validateForUsdot() from database.", ex);
                throw new Exception("Exception while fetching CViewServiceImpl.validateForUsdot() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting CViewServiceImpl.validateForUsdot()");
            return appErrors;
        }

        /// <summary>
        /// Same flow for FleetVehicleDto lists, but the overload used here keeps a 0/0 pair, so a
        /// registrant with neither number is still validated once.
        /// </summary>
        public AppErrors validateForUsdot(List<FleetVehicleDto> fleetVehicleDtos, string ModuleName, string appType, string officeId, SessionContext context)
        {
            Applogger.debug("Entering CViewServiceImpl.validateForUsdot()");
            AppErrors appErrors = new AppErrors();
            List<KeyValuePair<int, int>> distinctUSDOTandTinList = new List<KeyValuePair<int, int>>();
            try
            {

                distinctUSDOTandTinList = getDistinctUsdotandTinList(fleetVehicleDtos);
                for (int index = 0; index < distinctUSDOTandTinList.Count; index++)
                {
                    appErrors.addAppErrors(_iCViewQueryService.validateCustomerInCViewOrPrism(distinctUSDOTandTinList[index].Key, distinctUSDOTandTinList[index].Value, ModuleName, appType, officeId, context));
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching CViewServiceImpl.validateForUsdot() from database.", ex);
                throw new Exception("Exception while fetching CViewServiceImpl.validateForUsdot() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting CViewServiceImpl.validateForUsdot()");
            return appErrors;
        }

        /// <summary>
        /// Adds each vehicle's registrant pair the first time it is seen, keeping first-seen order;
        /// vehicles whose RegId finds no registrant are skipped. Duplicates are detected on the
        /// whole pair, so one USDOT with two TINs gives two entries.
        /// </summary>
        public List<KeyValuePair<int, int>> getDistinctUsdotandTinList(List<FleetVehicleDto> vehiclesToValidate)
        {
            List<KeyValuePair<int, int>> distinctUSDOTandTinList = new List<KeyValuePair<int, int>>();
            try
            {
                for (int i = 0; i < vehiclesToValidate.Count; i++)
                {
                    int usdotNumber = 0;
                    int tinNumber = 0;
                    RegistrantDto selRegistrantDto = _registrantDao.fetchRegistrantDetails(vehiclesToValidate[i].RegId);
                    if (selRegistrantDto != null)
                    {
                        usdotNumber = selRegistrantDto.getUsdotNo();
                        tinNumber = selRegistrantDto.getTin();
                        if (!distinctUSDOTandTinList.Contains(new KeyValuePair<int, int>(usdotNumber, tinNumber)))
                            distinctUSDOTandTinList.Add(new KeyValuePair<int, int>(usdotNumber, tinNumber));
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception occured in IRPCViewQueryService.getDistinctUsdotandTinList()-" + ex);
                throw new Exception("Exception @ IRPCViewQueryService.getDistinctUsdotandTinList() @ " + ex.Message, ex);
            }
            return distinctUSDOTandTinList;
        }

        /// <summary>
        /// With onlyCview true the TIN stays 0, so pairs collapse to one per USDOT; registrants
        /// (5,10) and (5,11) give a single (5,0). A pair with both values 0 is never added.
        /// </summary>
        public List<KeyValuePair<int, int>> getDistinctUsdotandTinList(List<VehicleSupplementDto> vehiclesToValidate, bool onlyCview=false)
        {
            List<KeyValuePair<int, int>> distinctUSDOTandTinList = new List<KeyValuePair<int, int>>();
            try
            {
                for (int i = 0; i < vehiclesToValidate.Count; i++)
                {
                    int usdotNumber = 0;
                    int tinNumber = 0;
                    RegistrantDto selRegistrantDto = _registrantDao.fetchRegistrantDetails(vehiclesToValidate[i].RegId);
                    if (selRegistrantDto != null)
                    {
                        usdotNumber = selRegistrantDto.getUsdotNo();
                        if (!onlyCview)
                        { 
                            tinNumber = selRegistrantDto.getTin();
                        }
                        if (usdotNumber != 0 || tinNumber != 0)
                        {
                            if (!distinctUSDOTandTinList.Contains(new KeyValuePair<int, int>(usdotNumber, tinNumber)))
                                distinctUSDOTandTinList.Add(new KeyValuePair<int, int>(usdotNumber, tinNumber));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception occured in IRPCViewQueryService.getDistinctUsdotandTinList()-" + ex);
                throw new Exception("Exception @ IRPCViewQueryService.getDistinctUsdotandTinList() @ " + ex.Message, ex);
            }
            return distinctUSDOTandTinList;
        }

        public List<KeyValuePair<int, int>> getDistinctUsdotandTinListForCorrection(List<CorrectionVehicleSupplementDto> corrVehiclesToValidate)
        {
            List<KeyValuePair<int, int>> distinctUSDOTandTinList = new List<KeyValuePair<int, int>>();
            try
            {
                for (int i = 0; i < corrVehiclesToValidate.Count; i++)
                {
                    int usdotNumber = 0;
                    int tinNumber = 0;
                    // The correction copy of the registrant for this correction UID is preferred,
                    // and the live registrant is fetched only when no copy exists. Unlike the
                    // supplement overload, 0/0 pairs are kept.
                    RegistrantDto selRegistrantDto = _correctionRegistrantDao.get(corrVehiclesToValidate[i].getCorUid(), corrVehiclesToValidate[i].getRegId());
                    if (selRegistrantDto == null)
                    {
                        selRegistrantDto = _registrantDao.fetchRegistrantDetails(corrVehiclesToValidate[i].getRegId());
                    }
                    if (selRegistrantDto != null)
                    {
                        usdotNumber = selRegistrantDto.getUsdotNo();
                        tinNumber = selRegistrantDto.getTin();
                        if (!distinctUSDOTandTinList.Contains(new KeyValuePair<int, int>(usdotNumber, tinNumber)))
                            distinctUSDOTandTinList.Add(new KeyValuePair<int, int>(usdotNumber, tinNumber));
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in IRPCViewQueryService.getDistinctUsdotandTinListForCorrection(). Exception :" + ex);
                throw new Exception("Exception in IRPCViewQueryService.getDistinctUsdotandTinListForCorrection(). Exception :" + ex, ex);
            }
            return distinctUSDOTandTinList;
        }

        /// <summary>
        /// Returns only the USDOTs that failed, each mapped to true. Two pairs that share a USDOT
        /// with different TINs and both fail yield a single entry for that USDOT.
        /// </summary>
        public Dictionary<int, bool> getUnsafeUsdotList(Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount, string appType, String officeId, SessionContext context)
        {
            // Each pair is validated once with module code V whatever its count; the count is not
            // read. A pair fails when either extractErrors or extractOverridableErrors returns
            // non-null.
            Dictionary<int, bool> unsafeUSDOTList = new Dictionary<int, bool>();
            foreach (KeyValuePair<KeyValuePair<int, int>, int> usdotCount in distinctUSDOTwithCount)
            {
                AppErrors appErrors = _iCViewQueryService.validateCustomerInCViewOrPrism(usdotCount.Key.Key, usdotCount.Key.Value, "V", appType, officeId, context);
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractOverridableErrors(appErrors) != null)
                {
                    unsafeUSDOTList[usdotCount.Key.Key] = true;
                }
            }
            return unsafeUSDOTList;
        }

        /// <summary>
        /// Counts vehicles per registrant pair, with UsdotNo as the key's Key and TIN as its Value;
        /// three vehicles of registrant (5,10) and one of (7,0) give (5,10) mapped to 3 and (7,0)
        /// mapped to 1. There is no try block, so DAO exceptions reach the caller unwrapped, and
        /// 0/0 pairs are counted too.
        /// </summary>
        public Dictionary<KeyValuePair<int, int>, int> getDistinctUsdotWithCount(List<VehicleSupplementDto> vehiclesToValidate)
        {
            Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount = new Dictionary<KeyValuePair<int, int>, int>();
            for (int i = 0; i < vehiclesToValidate.Count; i++)
            {
                int RegisterationCount = 0;
                RegistrantDto selRegistrantDto = _registrantDao.fetchRegistrantDetails(vehiclesToValidate[i].RegId);
                if (selRegistrantDto != null)
                {
                    KeyValuePair<int, int> TinUsdotKey = new KeyValuePair<int, int>(selRegistrantDto.UsdotNo, selRegistrantDto.TIN);
                    if (!distinctUSDOTwithCount.ContainsKey(TinUsdotKey))
                    {
                        RegisterationCount = 1;
                        distinctUSDOTwithCount.Add(TinUsdotKey, RegisterationCount);
                    }
                    else
                    {
                        distinctUSDOTwithCount[TinUsdotKey]++;
                    }
                }
            }
            return distinctUSDOTwithCount;
        }

        /// <summary>
        /// errorMessages holds code#description items joined by {##}, with empty items dropped;
        /// A#first{##}B#second gives two items. An item without '#' makes the [1] index throw, and
        /// nothing here catches it.
        /// </summary>
        public AppErrors getCviewErrorsFromRegDto(String errorMessages, ControllerConstants.DisplayPage DisplayPage, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();

            if (StringUtil.isNotBlank(errorMessages))
            {
                String[] eachErrorMessages = errorMessages.Split(new[] { "{##}" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String eachErrorMessage in eachErrorMessages)
                {
                    String errorCode = eachErrorMessage.Split('#')[0];
                    String errorDesc = eachErrorMessage.Split('#')[1];
                    // WARNING_ON_VEHICLE_PAGE items are added only on the vehicle page and dropped
                    // on all others; INTRASTATE_NOT_ALLOWED_USDOT items are dropped when the
                    // page's numeric value is 216.
                    if (errorCode == Constants.CviewErrorCodes.WARNING_ON_VEHICLE_PAGE)
                    {
                        if (DisplayPage == ControllerConstants.DisplayPage.VEHICLE_PAGE)
                        { 
                            appErrors.addAppError(new AppError(errorDesc, false));
                        }
                    }
                    else if (errorCode == Constants.CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT && ((int)DisplayPage == 216))
                    {
                    }
                    else
                    {
                        // For the CFN function on an intrastate fleet every remaining code is
                        // added with flag false; on the other paths the flag is true.
                        if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CFN") && context.IsIntrastateFleet)
                        {
                            appErrors.addAppError(new AppError(errorDesc, false));
                        }
                        else
                        {


                            // On the fleet summary and review pages, internal users get the
                            // five-argument AppError with CVIEW OVERRIDE as its first argument and
                            // context.IsInternal as its last; external users, and every other
                            // page, get the two-argument form.
                            if (StringUtil.equalsIgnoreCaseOr(DisplayPage.ToString(), new[] { ControllerConstants.DisplayPage.FLEET_SUMMARY_PAGE.ToString(), ControllerConstants.DisplayPage.FLEET_REVIEW_PAGE.ToString() }))
                            {
                                if (context.IsInternal)
                                {
                                    appErrors.addAppError(new AppError("CVIEW OVERRIDE", errorDesc, true, true, context.IsInternal));
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(errorDesc, true));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(errorDesc, true));
                            }
                        }
                    }
                }
            }
            return appErrors;
        }
    }
}
