/*
 * Checks whether a vehicle or weight-group edit may go ahead by scanning the account's earlier
 * supplements against an edit matrix. For each earlier supplement, EditParser turns the session's
 * IRP function plus operation level and that supplement's type into a one-letter matrix action.
 * The action and the supplement's state decide whether a blocking error is added. Some actions
 * also load that supplement's vehicles and their registrants, looking for the same vehicle id or
 * weight group number. The scan stops at the first error, so the returned AppErrors holds zero or
 * one error.
 */
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class VehicleSupplementQueryService : IVehicleSupplementQueryService
    {
        private readonly VehicleDao _vehicleDao;
        /// <summary>
        /// Supplies the vehicles attached to each earlier supplement, used by the V, B and Q
        /// actions.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly SupplementDao _supplementDao;
        /// <summary>
        /// Resolves a vehicle's registrant so its weight group can be compared with the requested
        /// one.
        /// </summary>
        private readonly RegistrantDao _registrantDao;

        public VehicleSupplementQueryService(VehicleDao vehicleDao, VehicleSupplementDao vehicleSupplementDao,
            SupplementDao supplementDao, RegistrantDao registrantDao)
        {
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _supplementDao = supplementDao;
            _registrantDao = registrantDao;
        }

        #region Implementation of IVehicleSupplementQueryService

        /// <summary>
        /// vehicleId and weightGroupNo use -1 for "not supplied"; the vehicle and weight-group
        /// lookups in the V, B and Q branches run only when at least one of them is not -1. With no
        /// earlier supplements, or none that trips a rule, the returned AppErrors is empty.
        /// </summary>
        public AppErrors editMatrix(SessionContext Context, int vehicleId, int weightGroupNo)
        {
            int accountNo = Convert.ToInt32(Context.AccountNumber);
            short fleetNo = Context.FleetNumber;
            short fltExpCcYy = Context.FleetExpCcYy;
            short fltExpMm = Context.FleetExpMm;
            short suppNo = Context.SupplementNbr;
            string irpFunction = Context.IrpFunction;
            var operationLevel = "";
            // These are the supplement states that block a B action: "O" and "I" always, plus "P"
            // when the RestrictVeh setting is "Y" in any case. The setting is read before the try,
            // so a failure here is not wrapped and logged like the rest.
            String[] restrictPaymentTypes = UtilSettings.RestrictVeh.ToUpper().Equals("Y")
                ? new[] {"O", "I", "P"}
                : new[] {"O", "I"};
            AppErrors appErrors = new AppErrors();

            try
            {
                // A null operation level leaves it empty, so the matrix key is then just the IRP
                // function.
                if (Context.getOperationLevel() != null)
                {
                    operationLevel = Context.getOperationLevel().Trim();
                }

                var source = "supplement";
                // One parser serves the whole scan, built with the "supplement" source and the
                // base jurisdiction from settings.
                EditParser matrixActionParser =
                    new EditParser(source, UtilSettings.BaseJuris, "");

                // The query is keyed by the session's account, fleet, fleet expiration and current
                // supplement number; ToList runs it once before the loop.
                var suppDtoList = _supplementDao.searchPreviousSupplements(accountNo, fleetNo, fltExpCcYy, fltExpMm, suppNo).ToList();

                foreach (var suppDto in suppDtoList)
                {
                    string matrixAction = null;
                    var addToList = true;
                    var supplement = suppDto;
                    var suppTypeInd = "";
                    var suppStateInd = "";
                    // A null entry leaves matrixAction null and both indicators empty.
                    if (supplement != null)
                    {
                        suppTypeInd = supplement.SuppTypeInd;
                        suppStateInd = supplement.SuppStateInd;
                        // The lookup key is the function and the trimmed operation level joined
                        // with no separator; the second argument is this earlier supplement's
                        // type.
                        matrixAction = matrixActionParser.getMatrixAction(irpFunction + operationLevel, suppTypeInd);
                    }

                    if (matrixAction != null && matrixAction == "P")
                    {
                        if (StringUtil.equalsIgnoreCase(suppStateInd, "P"))
                        {
                            appErrors.addAppError(
                                new AppError(string.Format(
                                    UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR33),
                                    supplement.SuppNbr, suppTypeInd, suppStateInd)));
                            addToList = false;
                        }
                    }
                    else if (matrixAction != null && matrixAction == "I")
                    {
                        if (StringUtil.equalsIgnoreCaseOr(suppStateInd, new[] {"O"}))
                        {
                            appErrors.addAppError(new AppError(string.Format(
                                UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP17),
                                supplement.SuppNbr, suppTypeInd, suppStateInd)));
                            addToList = false;
                        }
                    }
                    else if (matrixAction != null &&
                             StringUtil.equalsIgnoreCase(matrixAction, "V"))
                    {
                        // When both arguments are -1, this check is skipped and a V action never
                        // blocks.
                        if (vehicleId != -1 || weightGroupNo != -1)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(suppStateInd, new[] {"O"}))
                            {
                                // Any vehicle on that earlier supplement with the same id as
                                // vehicleId blocks the edit with GEN1222.
                                VehicleSupplementDto[] vehicles =
                                    _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fleetNo, fltExpCcYy, fltExpMm, suppDto.SuppNbr);
                                for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                {
                                    if (vehicles[eachIndex].getVehId() == vehicleId)
                                    {
                                        appErrors.addAppError(new AppError(string.Format(
                                            UtilSettings.ErrorMessages(ErrorMessages.GEN1222),
                                            suppDto.SuppNbr, suppTypeInd)));
                                        addToList = false;
                                        break;
                                    }
                                }

                                // The weight-group check runs only if no vehicle matched, and only
                                // when either the supplement type or the session function is CWT.
                                if (addToList && (StringUtil.equalsIgnoreCase(suppTypeInd, "CWT") ||
                                                  StringUtil.equalsIgnoreCase(irpFunction, "CWT")))
                                {
                                    for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                    {
                                        // This does one registrant lookup per vehicle, by
                                        // registrant id. For example, weightGroupNo 3 and a
                                        // registrant in group 3 adds IRPWGTGRP18 and ends the
                                        // loop.
                                        RegistrantDto registrant =
                                            _registrantDao.fetchRegistrantDetails(vehicles[eachIndex].getRegId());
                                        if (registrant != null)
                                        {
                                            if (registrant.getWgtGrpNo() == weightGroupNo)
                                            {
                                                appErrors.addAppError(new AppError(string.Format(
                                                    UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP18),
                                                    suppDto.SuppNbr, suppTypeInd)));
                                                addToList = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (matrixAction != null &&
                             StringUtil.equalsIgnoreCase(matrixAction, "Y"))
                    {
                        // Y and X allow the edit and run no further checks on this supplement.
                        addToList = true;
                    }
                    else if (matrixAction != null &&
                             StringUtil.equalsIgnoreCase(matrixAction, "X"))
                    {
                        addToList = true;
                    }
                    else if (matrixAction != null &&
                             StringUtil.equalsIgnoreCase(matrixAction, "N"))
                    {
                        // N blocks whatever the supplement state is; the error has an empty field
                        // name and code 00010.
                        appErrors.addAppError(new AppError("",
                            UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP18), "00010"));
                        addToList = false;
                    }
                    else if (StringUtil.equalsIgnoreCase(matrixAction, "R"))
                    {
                        if (StringUtil.equalsIgnoreCase(suppStateInd, "O"))
                        {
                            // This uses the same 00010 code as N, but the error is tied to the
                            // "payment" field.
                            appErrors.addAppError(new AppError("payment",
                                UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP19),
                                "00010"));
                            addToList = false;
                        }
                    }
                    else if (matrixAction != null &&
                             StringUtil.equalsIgnoreCase(matrixAction, "B"))
                    {
                        if (vehicleId != -1 || weightGroupNo != -1)
                        {
                            // Unlike V, the blocking states come from restrictPaymentTypes, so
                            // state "P" blocks only when RestrictVeh is "Y".
                            if (StringUtil.equalsIgnoreCaseOr(suppStateInd, restrictPaymentTypes))
                            {
                                VehicleSupplementDto[] vehicles =
                                    _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fleetNo, fltExpCcYy, fltExpMm, suppDto.SuppNbr);
                                for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                {
                                    if (vehicles[eachIndex].getVehId() == vehicleId)
                                    {
                                        appErrors.addAppError(new AppError(string.Format(
                                            UtilSettings.ErrorMessages(ErrorMessages.IRPPAY20),
                                            suppDto.SuppNbr, suppTypeInd)));
                                        addToList = false;
                                        break;
                                    }
                                }

                                // Here only the supplement type is tested, not the session
                                // function as in the V branch.
                                if (addToList && StringUtil.equalsIgnoreCase(suppTypeInd, "CWT"))
                                {
                                    for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                    {
                                        RegistrantDto registrant =
                                            _registrantDao.fetchRegistrantDetails(vehicles[eachIndex].getRegId());
                                        if (registrant != null)
                                        {
                                            if (registrant.getWgtGrpNo() == weightGroupNo)
                                            {
                                                appErrors.addAppError(new AppError(string.Format(
                                                    UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP18),
                                                    suppDto.SuppNbr, suppTypeInd)));
                                                addToList = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (matrixAction != null && StringUtil.equalsIgnoreCase(matrixAction, "Q"))
                    {
                        if (vehicleId != -1 || weightGroupNo != -1)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(suppStateInd,
                                new[] {"I", "O"}))
                            {
                                VehicleSupplementDto[] vehicles =
                                    _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fleetNo, fltExpCcYy, fltExpMm, suppDto.SuppNbr);
                                // For each vehicle, the id check runs before the weight-group
                                // check. A later vehicle is reached only if earlier vehicles
                                // matched neither check.
                                for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                {
                                    var vehicle = vehicles[eachIndex];
                                    if (vehicle.getVehId() == vehicleId)
                                    {
                                        // IRPPAY23 is formatted with no arguments, so its message
                                        // carries no supplement details.
                                        appErrors.addAppError(new AppError(string.Format(
                                            UtilSettings.ErrorMessages(ErrorMessages.IRPPAY23))));
                                        addToList = false;
                                        break;
                                    }

                                    if (StringUtil.equalsIgnoreCase(irpFunction, "CWT"))
                                    {
                                        // For a CWT session, the registrant is looked up by the
                                        // full supplement key plus this vehicle's id, not by
                                        // registrant id as in the pass below.
                                        RegistrantDto registrant = _registrantDao.getAllRegDetails(accountNo,
                                            fleetNo, fltExpCcYy, fltExpMm, suppDto.SuppNbr, vehicle.getVehId());

                                        if (registrant != null &&
                                            registrant.WeightGroupNo == weightGroupNo)
                                        {
                                            appErrors.addAppError(new AppError(string.Format(
                                                UtilSettings.ErrorMessages(ErrorMessages.IRPPAY76),
                                                suppDto.SuppNbr, suppTypeInd)));
                                            addToList = false;
                                            break;
                                        }
                                    }
                                }

                                // A second weight-group pass, by registrant id, is reached only if
                                // the per-vehicle loop added nothing.
                                if (addToList && StringUtil.equalsIgnoreCase(suppTypeInd, "CWT"))
                                {
                                    for (var eachIndex = 0; eachIndex < vehicles.Length; eachIndex++)
                                    {
                                        RegistrantDto registrant =
                                            _registrantDao.fetchRegistrantDetails(vehicles[eachIndex].getRegId());
                                        if (registrant != null)
                                        {
                                            if (registrant.getWgtGrpNo() == weightGroupNo)
                                            {
                                                appErrors.addAppError(new AppError(string.Format(
                                                    UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP18),
                                                    suppDto.SuppNbr, suppTypeInd)));
                                                addToList = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The scan stops at the first supplement that added an error. Each branch adds
                    // at most one error before clearing addToList, so the result never holds more
                    // than one error.
                    if (!addToList)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the DAOs, the parser or the settings lookups is logged and
                // rethrown as a plain Exception, with the original as its inner exception; no
                // AppErrors is returned in that case.
                logger.fatal("Exception at VehicleQueryService.editMatrix() while fetching data : ", ex);
                throw new Exception(
                    "Exception at VehicleQueryService.editMatrix() while fetching TempFormData : " +
                    ex.Message, ex);
            }

            return appErrors;
        }

        /// <summary>
        /// A single logger is shared by all instances.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleSupplementQueryService));

        #endregion
    }
}
