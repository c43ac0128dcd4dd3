/*
 * Holds helpers for vehicle fee calculation: writing error-correction fee entries into a response,
 * mapping a supplement type and service type pair to a fee-calc service type, counting days
 * between two dates, deciding whether a vehicle is a trailer for its base jurisdiction, and
 * deciding whether a transfer earns a credit. None of these methods calls another. Each reads
 * request, query, fleet or vehicle objects and returns a value, except the error-correction
 * method, which writes keyed string values into a VehicleFeeResponse. String matching mixes Equals
 * and == with StringUtils helpers, so the casing of input codes can change which branch is taken.
 */
using System;
using System.Data.SqlClient;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.processor {
    public partial class VehicleFeeProcessor : Processor {


        /// <summary>
        /// One static logger serves every instance of the class. getNoOfDays and isCreditRequired
        /// write to it.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger (typeof (VehicleFeeProcessor));

        /// <summary>
        /// Returns the response it was given, or a new one built from the request when that
        /// argument is null. In both cases it adds the error-correction keys and the record's
        /// original fee and credit amounts. Every value is stored as a double's ToString text.
        /// </summary>
        private VehicleFeeResponse calculateErrorCorrectionFee (VehicleFeeRequest request, VehicleFeeResponse response, VehicleFeeRecord vehicleFeeRecord) {
            double correctionAmount = 0;
            // Only a freshly built response gets its business service set to FLEET_TRANSFER on the
            // request's query, and only that response gets blank rounded-fee keys. A response
            // passed in keeps whatever those entries already held.
            if (response == null) {
                Query queryData = request.getQuery ();
                queryData.setFeeCalcBusinessService (ServiceTypes.FLEET_TRANSFER);
                FleetBase newFleet = request.getFleetFee ().getNewFleet ();
                FleetBase oldFleet = request.getFleetFee ().getOldFleet ();
                Jurisdiction jurisdiction = request.getJurisdiction ();
                WeightGroupBase newWeightGroup = request.getWeightGroup ().getNewWeightGroup ();
                WeightGroupBase oldWeightGroup = request.getWeightGroup ().getOldWeightGroup ();
                VehicleBase newVehicle = request.getVehicleFee ().getNewVehicleBase ();
                VehicleBase oldVehicle = request.getVehicleFee ().getOldVehicleBase();
                string serviceType = request.getVehicleFee ().getServiceType ();
                response = new VehicleFeeResponse (queryData, jurisdiction, newFleet, newVehicle, oldFleet, oldVehicle, serviceType);
                response.set (HandCalcKeys.CREDIT_FEE_AFTER_ROUND, "");
                response.set (HandCalcKeys.NEW_FEE_AFTER_ROUND, "");
            }

            // The comparison is an exact, case-sensitive match on "SIMPLE". Any other style,
            // including null, takes the credit and fee path below.
            if ("SIMPLE".Equals (request.getQuery ().getFeeComputationStyle ())) {
                double travelBasedOld = request.getJurisdiction ().getPercentTravelOld ();
                double travelBasedNew = request.getJurisdiction ().getPercentTravelNew ();
                // Scales the record's fee from the old travel percentage to the new one. For
                // example, a fee of 200 with an old percentage of 50 and a new one of 25 gives 200
                // / 50 * 25 = 100. An old percentage of 0 yields Infinity or NaN instead of an
                // exception, because double division does not throw.
                correctionAmount =  vehicleFeeRecord.getFeeAmount () / travelBasedOld * travelBasedNew;
                response.set (HandCalcKeys.NEW_ERROR_CORRECTION_FEES, correctionAmount.ToString ());
                // On the SIMPLE path the old credit correction is always recorded as zero.
                response.set (HandCalcKeys.OLD_CREDIT_ERROR_CORRECTION_FEES, (0.00).ToString ());
            } else {
                // Credit and new fee come from the response itself, so a response passed in
                // supplies its own computed amounts.
                double credit = response.getCreditFees ();
                double fee = response.getNewFees ();
                response.set (HandCalcKeys.NEW_ERROR_CORRECTION_FEES, fee.ToString ());
                // The credit key is written only for the audit types "NORMAL" and "NOREFUND". For
                // any other audit type, OLD_CREDIT_ERROR_CORRECTION_FEES is left untouched.
                if ("NORMAL".Equals (request.getQuery ().getFeeAuditType ()))
                    response.set (HandCalcKeys.OLD_CREDIT_ERROR_CORRECTION_FEES, credit.ToString ());
                else if ("NOREFUND".Equals (request.getQuery ().getFeeAuditType ())) {
                    // Under NOREFUND the credit is capped at the new fee. For example, a credit of
                    // 150 against a fee of 100 records 100, while a credit of 80 against 100
                    // records 80.
                    if (credit > fee) {
                        credit = fee;
                        response.set (HandCalcKeys.OLD_CREDIT_ERROR_CORRECTION_FEES, credit.ToString ());
                    } else response.set (HandCalcKeys.OLD_CREDIT_ERROR_CORRECTION_FEES, credit.ToString ());
                }
            }
            // These two keys are written on both paths, after the branch, and they use the
            // record's raw amounts.
            response.set (HandCalcKeys.NEW_ORIGINAL_FEE, vehicleFeeRecord.getFeeAmount ().ToString ());
            response.set (HandCalcKeys.CREDIT_ORIGINAL_FEE, vehicleFeeRecord.getCreditAmount ().ToString ());
            return response;
        }

        /// <summary>
        /// Maps the pair of codes to a ServiceTypes value. It returns an empty string when the
        /// supplement type matches no branch, or when the service type is not valid for the matched
        /// supplement. The vehicleBase argument is not read.
        /// </summary>
        private string getFeeCalcServiceType (string supplementType, string serviceType, VehicleBase vehicleBase) {
            // A delete supplement maps only when the service type is also DELETE_VEHICLE. Any
            // other service type falls through to the empty result.
            if (SupplementServiceTypes.DELETE_VEHICLE.Equals (supplementType)) {
                if (SupplementServiceTypes.DELETE_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.DELETE_VEHICLE;
                }
            } else if (SupplementServiceTypes.RENEWAL.Equals (supplementType) || SupplementServiceTypes.STR.Equals (supplementType) || SupplementServiceTypes.ADD_VEHICLE.Equals (supplementType)) {
                // For renewal, STR and add-vehicle supplements, add, amend, STR and renewal
                // services are all priced as ADD_VEHICLE.
                if (SupplementServiceTypes.ADD_VEHICLE.Equals (serviceType) || SupplementServiceTypes.AMEND_VEHICLE.Equals (serviceType) || SupplementServiceTypes.STR.Equals (serviceType) || SupplementServiceTypes.RENEWAL.Equals (serviceType)) {
                    return ServiceTypes.ADD_VEHICLE;
                } else if (SupplementServiceTypes.FLEET_TRANSFER_TO.Equals (serviceType)) {
                    return ServiceTypes.FLEET_TRANSFER;
                } else if (SupplementServiceTypes.DELETE_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.DELETE_VEHICLE;
                }
            } else if (SupplementServiceTypes.COMBINED.Equals (supplementType)) {
                if (SupplementServiceTypes.ADD_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.ADD_VEHICLE;
                } else if (SupplementServiceTypes.AMEND_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.AMEND_VEHICLE;
                } else if (SupplementServiceTypes.DELETE_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.DELETE_VEHICLE;
                } else if (StringUtils.equalsIgnoreCaseOr (serviceType,
                        SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE,
                        SupplementServiceTypes.AME)) {
                    return ServiceTypes.ADMIN_FEES;
                } else if (StringUtils.equalsIgnoreCaseOr (serviceType, SupplementServiceTypes.TRF)) {
                    return ServiceTypes.PLATE_TRANSFER;
                }
            } else if (SupplementServiceTypes.NEW_REGISTRANT.Equals (supplementType) || SupplementServiceTypes.NFL.Equals (supplementType)) {

                if (SupplementServiceTypes.ADD_VEHICLE.Equals (serviceType) || SupplementServiceTypes.NFL.Equals (serviceType) || SupplementServiceTypes.STR.Equals (serviceType) || SupplementServiceTypes.NEW_REGISTRANT.Equals (serviceType)) {
                    return ServiceTypes.ADD_VEHICLE;
                }
            } else if (SupplementServiceTypes.ADD_JURISDICTION.Equals (supplementType)) {
                if (SupplementServiceTypes.ADD_JURISDICTION.Equals (serviceType)) {
                    return ServiceTypes.ADD_VEHICLE;
                }
            } else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals (supplementType)) {
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals (serviceType) || SupplementServiceTypes.TRF.Equals (serviceType)) {
                    return ServiceTypes.PLATE_TRANSFER;
                }
            } else if (SupplementServiceTypes.WEIGHT_CHANGE.Equals (supplementType)) {
                if (SupplementServiceTypes.WEIGHT_CHANGE.Equals (serviceType)) {
                    return ServiceTypes.WEIGHT_CHANGE;
                }
            } else if (SupplementServiceTypes.FLEET_TRANSFER.Equals (supplementType)) {
                if (SupplementServiceTypes.FLEET_TRANSFER_TO.Equals (serviceType)) {
                    return ServiceTypes.FLEET_TRANSFER;
                }
            } else if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals (supplementType)) {
                if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals (serviceType)) {
                    return ServiceTypes.CHANGE_CARRIER_TYPE;
                }
            } else if (SupplementServiceTypes.AMEND_VEHICLE.Equals (supplementType) || SupplementServiceTypes.RENEWAL.Equals (supplementType) || SupplementServiceTypes.STR.Equals (supplementType)
                ) {
                if (SupplementServiceTypes.AMEND_VEHICLE.Equals (serviceType)) {
                    return ServiceTypes.AMEND_VEHICLE;
                }
            } else if (StringUtils.equalsIgnoreCaseOr (supplementType,
                    SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.AME, SupplementServiceTypes.SFN, SupplementServiceTypes.VINCOR, SupplementServiceTypes.VEHICLE_REINSTATEMENT)) {
                if (StringUtils.equalsIgnoreCaseOr (serviceType, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.AME, SupplementServiceTypes.SFN, SupplementServiceTypes.VINCORT, SupplementServiceTypes.VEHICLE_REINSTATEMENT)) {
                    return ServiceTypes.ADMIN_FEES;
                }
            }
            // The empty string is the no-match signal, so callers must check for it rather than
            // for null.
            return "";
        }


        /// <summary>
        /// Returns the whole days in the TimeSpan d2 - d1, truncated toward zero. For example, 36
        /// hours gives 1. When d2 is earlier than d1 the result is negative.
        /// </summary>
        protected int getNoOfDays (DateTime d2, DateTime d1) {
            // This day-of-month difference appears only in the debug message. It is not the
            // returned value.
            int noOfDays = d2.Day - d1.Day;
            TimeSpan time = (d2 - d1);
            logger.Debug ("Returing date difference in days:" + d2.Day + " - " + d1.Day + " = " + noOfDays);
            return time.Days;
        }

        /// <summary>
        /// Returns true only when the base jurisdiction has a branch below and the vehicle type is
        /// in that branch's list. Any other jurisdiction returns false.
        /// </summary>
        public static bool trailerOrNot (VehicleBase vehicle, Query query) {

            // The single-state branches compare strings with ==, which is exact and
            // case-sensitive, whereas the IXTAVAN, FLORIDA, MISSOURI and NEBRASKA branch ignores
            // case.
            if (query.getBaseJurisdiction () == Jurisdictions.ZALLEREL) {
                // ZALLEREL and SOUTH_CAROLINA use the same nine-type list. A change to one list
                // does not change the other.
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.S1, VehicleTypes.S3, VehicleTypes.S5, VehicleTypes.L1, VehicleTypes.L3, VehicleTypes.L5,
                        VehicleTypes.FT, VehicleTypes.ST, VehicleTypes.S6)) {
                    return true;

                } else return false;
            } else if (query.getBaseJurisdiction () == Jurisdictions.DALVARO) {
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.ST, VehicleTypes.UTL, VehicleTypes.UTS, VehicleTypes.SMT)) {
                    return true;
                } else return false;
            } else if (query.getBaseJurisdiction () == Jurisdictions.SYNEVEL) {
                // SYNEVEL and PELLAVEL both accept only ST and FT.
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.ST, VehicleTypes.FT)) {
                    return true;
                } else return false;
            } else if (query.getBaseJurisdiction () == Jurisdictions.PELLAVEL) {
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.ST, VehicleTypes.FT)) {
                    return true;
                } else return false;
            } else if (query.getBaseJurisdiction () == Jurisdictions.WEST_VIRGINIA) {
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.TL)) {
                    return true;
                } else return false;
            } else if (StringUtils.equalsIgnoreCaseOr (query.getBaseJurisdiction (), Jurisdictions.IXTAVAN, Jurisdictions.FLORIDA, Jurisdictions.MISSOURI, Jurisdictions.NEBRASKA)) {
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.FT, VehicleTypes.ST, VehicleTypes.UT)) {
                    return true;
                } else return false;
            } else if (query.getBaseJurisdiction () == Jurisdictions.SOUTH_CAROLINA) {
                if (StringUtils.equalsIgnoreCaseOr (vehicle.getVehicleType (), VehicleTypes.S1, VehicleTypes.S3, VehicleTypes.S5, VehicleTypes.L1, VehicleTypes.L3, VehicleTypes.L5,
                        VehicleTypes.FT, VehicleTypes.ST, VehicleTypes.S6)) {
                    return true;
                } else return false;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns true by default. Only the INDIANA jurisdiction can produce false, and only for
        /// an add-with-transfer supplement or a combined supplement priced as a plate transfer.
        /// Parameters other than those used in that case are not read.
        /// </summary>
        private bool isCreditRequired (FleetBase newFleet, WeightGroupBase newWeightGroup,
            WeightGroupBase oldWeightGroup, VehicleBase newVehicle, VehicleBase oldVehicle,
            String jurisdiction, String suppType, String baseJurisdiction, Query query) {
            bool isCredit = true;
            try {
                if (StringUtils.equalsIgnoreCase (jurisdiction, Jurisdictions.INDIANA)) {
                    // This check reads the query's supplement type and business service, not the
                    // suppType argument. So a combined supplement qualifies only when the query's
                    // business service is already PLATE_TRANSFER.
                    bool checkSuppTypeInComb = StringUtils.equalsIgnoreCaseOr (query.getSupplementType (), SupplementServiceTypes.COMBINED) &&
                        StringUtils.equalsIgnoreCaseOr (query.getFeeCalcBusinessService (), ServiceTypes.PLATE_TRANSFER);
                    if (StringUtils.equalsIgnoreCase (suppType, SupplementServiceTypes.ADD_WITH_TRANSFER) || checkSuppTypeInComb) {
                        // Weight groups are compared by the resolved weight, not by group number.
                        // Two group numbers that resolve to the same weight count as equal.
                        int newGroupWeight = newWeightGroup.getWeight (newVehicle.getWeightGroupNumber (), jurisdiction);
                        int oldGroupWeight = oldWeightGroup.getWeight (oldVehicle.getWeightGroupNumber (), jurisdiction);
                        if (newGroupWeight == oldGroupWeight) {
                            // When the weights are equal, credit is kept if both vehicles are
                            // wreckers, or if both are BS and the new fleet is a private carrier.
                            // It is also kept if neither vehicle is a wrecker and neither is BS
                            // under a private new fleet.
                            if (newVehicle.IsWrecker && oldVehicle.IsWrecker) {
                                isCredit = true;
                            } else if (StringUtils.equalsIgnoreCase (VehicleTypes.BS, newVehicle.getVehicleType ()) &&
                                StringUtils.equalsIgnoreCase (CarrierTypes.PRIVATE, newFleet.getCarrierType ()) &&
                                StringUtils.equalsIgnoreCase (VehicleTypes.BS, oldVehicle.getVehicleType ())) {
                                isCredit = true;
                            } else if (!newVehicle.IsWrecker && !oldVehicle.IsWrecker &&
                                !(StringUtils.equalsIgnoreCase (VehicleTypes.BS, newVehicle.getVehicleType ()) &&
                                    StringUtils.equalsIgnoreCase (CarrierTypes.PRIVATE, newFleet.getCarrierType ())) &&
                                !(StringUtils.equalsIgnoreCase (VehicleTypes.BS, oldVehicle.getVehicleType ()) &&
                                    StringUtils.equalsIgnoreCase (CarrierTypes.PRIVATE, newFleet.getCarrierType ()))) {
                                // Every mixed case reaches the else and gets no credit. For
                                // example, a wrecker replacing a non-wrecker, or a BS private
                                // vehicle replacing a non-BS one.
                                isCredit = true;
                            } else {
                                isCredit = false;
                            }
                        } else {
                            isCredit = false;
                        }
                    }
                }
            } catch (Exception e) {
                logger.Fatal ("Exception in isCreditRequired(): " + e);
            }
            return isCredit;
        }
    }
}
