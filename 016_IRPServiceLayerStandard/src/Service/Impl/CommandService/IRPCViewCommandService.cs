/*
 * Gathers the distinct USDOT and TIN pairs of a set of vehicles' registrants and collects those
 * registrants into the caller's regDtos list. When single-call mode is on, a registrant checked
 * today or belonging to an intrastate fleet reuses its stored CVIEW error instead. That registrant
 * then adds errors or sets isFoundSafeUsdot and is left out of both lists. For RWC trailer fleets
 * the method first clears the cab card issue date or runs the cab card change check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class IRPCViewCommandService : IIRPCViewCommandService
    {

        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;

        public IRPCViewCommandService(RegistrantDao registrantDao,
            VehicleDao vehicleDao,
            IVehicleQueryService iVehicleQueryService,IVehicleCommandService iVehicleCommandService,IIRPCViewQueryService iIRPCViewQueryService)

        {
            _vehicleDao = vehicleDao;
            _iIRPCViewQueryService = iIRPCViewQueryService;
            _registrantDao = registrantDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehicleCommandService = iVehicleCommandService;
        }
        private static AppLogger Applogger = new AppLogger(typeof(IRPCViewCommandService));

        /// <summary>
        /// errors, regDtos and isFoundSafeUsdot are written through ref, and isFoundSafeUsdot is
        /// only ever set to true here, never reset. With onlyCview true, tin stays 0 and pairs are
        /// keyed by USDOT alone.
        /// </summary>
        public List<KeyValuePair<int, int>> getDistinctUsdotandTinListandcheckCviewDate(List<Utility.Standard.Dto.IRP.VehicleSupplementDto> vehiclesToValidate, DisplayPage displayPage, ref Utility.Standard.Util.AppErrors errors, ref List<RegistrantDto> regDtos, ref Boolean isFoundSafeUsdot, SessionContext context, bool onlyCview = false)
        {
            List<KeyValuePair<int, int>> results = new List<KeyValuePair<int, int>>();
            RegistrantDto registrantVo = null;
            try
            {
                for (int i = 0; i < vehiclesToValidate.Count; i++)
                {
                    int usdot = 0;
                    int tin = 0;

                    registrantVo = _registrantDao.fetchRegistrantDetails(vehiclesToValidate[i].RegId);
                    // Vehicles whose RegId finds no registrant are skipped without any error.
                    if (registrantVo == null)
                        continue;
                    Utility.Standard.Dto.IRP.VehicleSupplementDto PreviousVehicleVo = _iVehicleQueryService.fetchVehicleSupplementDetails(registrantVo.AccountNo, registrantVo.FleetNo, registrantVo.FlExpCcYy, registrantVo.FltExpMm, registrantVo.SupNo, registrantVo.VehicleID);
                    // Cab card handling applies only to RWC on a trailer fleet, and not to
                    // vehicles whose SrvcTypeInd is AVE or DEV.
                    if (context.IrpFunction == "RWC" && context.IsTrailerFleet == true)
                    {
                        Utility.Standard.Dto.IRP.VehicleDto vehicleVo = _vehicleDao.fetchVehicleDetails(vehiclesToValidate[i].getVehId(), vehiclesToValidate[i].getSeqNo());
                        if (vehiclesToValidate[i].SrvcTypeInd != "AVE" && vehiclesToValidate[i].SrvcTypeInd != "DEV")
                        {
                            if (Constants.GenerateCabCardForEverySupplement == true)
                            {

                                // With the every-supplement setting on, the issue date is set to
                                // DateTime.MinValue instead of comparing the vehicle's fields with
                                // the previous supplement.
                                registrantVo.CabCardIssueDate = System.DateTime.MinValue;
                            }
                            else
                            {

                                _iVehicleCommandService.checkCabCardFieldChangedOrNot(registrantVo, PreviousVehicleVo, vehicleVo, context, vehiclesToValidate[i].VehID);
                            }
                        }
                    }

                    if (registrantVo != null)
                    {
                        usdot = registrantVo.getUsdotNo();
                        // The single-call setting is compared trimmed and case-insensitively, so "
                        // y " also enables it.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsCVIEWCallSingleTime.Trim(), "Y"))
                        {
                            // A same-day check or an intrastate fleet reuses the stored
                            // CviewError, and continue keeps the registrant out of regDtos and
                            // results.
                            if (registrantVo.CviewCheckDt == System.DateTime.Today.Date || context.IsIntrastateFleet)
                            {
                                if (StringUtil.isNotBlank(registrantVo.CviewError))
                                {

                                    errors.addAppErrors(_iIRPCViewQueryService.getCviewErrorsFromRegDto(registrantVo.CviewError, displayPage, context));
                                }
                                else
                                {
                                    isFoundSafeUsdot = true;
                                }
                                continue;
                            }
                        }
                        if (!onlyCview)
                        {
                            tin = registrantVo.getTin();
                        }

                        // regDtos is created if the caller passed null and receives every
                        // remaining registrant, duplicates included, while results stays distinct.
                        if (regDtos == null)
                            regDtos = new List<RegistrantDto>();
                        regDtos.Add(registrantVo);
                        // A (0, 0) pair is dropped. Contains compares KeyValuePair by value, so
                        // two vehicles whose registrants share USDOT 123 and TIN 456 produce one
                        // entry.
                        if (usdot != 0 || tin != 0)
                        {
                            if (!results.Contains(new KeyValuePair<int, int>(usdot, tin)))
                            {
                                results.Add(new KeyValuePair<int, int>(usdot, tin));
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Changes already made to errors, regDtos and isFoundSafeUsdot stay in place when
                // the wrapped exception is rethrown.
                Applogger.fatal("Exception occured in IRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate()-" + ex);
                throw new Exception("Exception @ IRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate() @ " + ex.Message, ex);
            }
            finally
            {

            }
            return results;
        }
    }
}
