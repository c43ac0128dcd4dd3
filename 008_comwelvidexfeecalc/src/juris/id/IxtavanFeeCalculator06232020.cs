/*
 * Decides which administrative fee keys apply to one vehicle fee request and prices them together.
 * calculateBaseJurisFee reads the supplement type, service type, new fleet, weight group,
 * jurisdiction, query and new vehicle from the request, then runs nine separate rule blocks in a
 * fixed order. Each block appends at most one key to a shared list. Most blocks test the
 * supplement or service type first, then drop out for Delete Vehicle service or for an
 * ERROR_CORRECTION computation at EOD level Distance, then pick a key by intrastate status,
 * carrier type, vehicle type or weight. Only a non-empty list is priced through the inherited
 * getAdminFees and stored on the response.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.id
{
    /// <summary>
    /// This class applies Ixtavan admin fee rules and overrides only the base jurisdiction fee step
    /// of its parent calculator. It builds a list of fee keys and then prices them as one batch.
    /// </summary>
    public class IxtavanFeeCalculator06232020 : IxtavanFeeCalculator11012018
    {
        /// <summary>
        /// Static and shared by all instances; it only traces entry, the two type codes and the
        /// priced fee map at Debug level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger (typeof (IxtavanFeeCalculator06232020));

        /// <summary>
        /// Writes nothing to the response except the admin fee map, and only when at least one key
        /// was chosen. A request that matches no rule leaves the response as it was. The getter
        /// chains assume the vehicle fee, fleet fee, weight group, jurisdiction and query objects
        /// are present; a null one throws NullReferenceException before any rule runs.
        /// </summary>
        public override void calculateBaseJurisFee (VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug ("ENTRY");
            // supplementType is only ever compared case-insensitively through StringUtils, so the
            // constants match in any letter case.
            string supplementType = request.getSupplementType ();
            // serviceType is matched case-insensitively in the type lists. The Delete Vehicle
            // exclusions use the != operator instead, which is an exact ordinal comparison, so
            // only an exact-case DELETE_VEHICLE value blocks those fees.
            string serviceType = request.getVehicleFee ().getServiceType ();
            logger.Debug ("supplementType = " + supplementType);
            logger.Debug ("serviceType = " + serviceType);

            // Supplies everything the rules test on the vehicle: plate, sticker, tear and override
            // flags, gross weight, weight group number, vehicle type, operation type and cab card
            // issue date.
            VehicleBase newVehicleBase = request.getVehicleFee ().getNewVehicleBase ();
            VehicleBase oldVehicleBase = request.getVehicleFee ().getOldVehicleBase ();
            FleetBase newFleet = request.getFleetFee ().getNewFleet ();
            WeightGroupBase newWeightGroup = request.getWeightGroup ().getNewWeightGroup ();
            // Its code is the key for the weightToConsider lookup. The sticker rule looks its
            // weight up under query.getBaseJurisdiction() instead.
            Jurisdiction jurisdiction = request.getJurisdiction ();

            // Keys are collected in rule order. No rule removes a key, and the whole list is
            // priced in one call at the end.
            List<string> listItem = new List<string> ();
            // The query carries the fee computation type and EOD level behind the repeated
            // exclusion. It also holds the internal and tear flags for the TA rule and the bill
            // receipt date used for pricing.
            Query query = request.getQuery ();

            bool isTear = request.getQuery ().TearFlag;
            // Intrastate Implementation
            FleetBase fleet = request.getFleetFee ().getNewFleet ();
            // Compares CMVFleetType case-insensitively with FleeType.IntraState. Intrastate
            // branches filter by carrier type, while interstate branches mostly add the fee
            // without a carrier filter.
            bool isIntrastate = StringUtils.equalsIgnoreCase (fleet.CMVFleetType, FleeType.IntraState);
            // The default weight comes from the weight group table, keyed by the vehicle's weight
            // group number and the jurisdiction code. Only the ProjectChoice rule reads
            // weightToConsider.
            int weightToConsider = newWeightGroup.getWeight (newVehicleBase.getWeightGroupNumber (), jurisdiction.getJurisdiction ());
            // Intrastate replaces the table weight with gross weight. For example, an intrastate
            // vehicle of gross weight 58000 is judged at 58000 whatever its weight group says.
            if (isIntrastate) {
                weightToConsider = newVehicleBase.getGrossWeight ();
            }

            // ADMIN FEES
            // Condition 1: SupplementType = New Registrant/NFL/Add Vehilce/Renewal/Add with transfer
            // OR SupplementType = Combined AND ServiceType = Add Vehicle
            // OR SupplementType = ”Error Correction” AND ServiceType = “Add Vehicle”

            if (StringUtils.equalsIgnoreCaseOr (supplementType,
                                                new string[] {
                   SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                   SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                   SupplementServiceTypes.ADD_WITH_TRANSFER
            }) || (StringUtils.equalsIgnoreCase (supplementType, SupplementServiceTypes.COMBINED) &&
                   StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE })) ||
              (StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
            FeeComputationTypes.ERROR_CORRECTION) &&
             StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE }))

            )
            {
                // Condition 2 : ServiceType  =Delete Vehicle
                // OR FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // Admin fee rule. It is reached for a New Registrant, NFL, Add Vehicle,
                    // Renewal or Add with Transfer supplement, or for an Add Vehicle service under
                    // a Combined supplement or an ERROR_CORRECTION computation. It is then blocked
                    // by Delete Vehicle service or by ERROR_CORRECTION at EOD level Distance, so
                    // an error-correction Add Vehicle qualifies only when its EOD level is
                    // something other than Distance.
                    if (isIntrastate)
                    {
                        // Intrastate fleets get a key only for the seven listed carrier types. Any
                        // other carrier type gets no admin key at all.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                            IntrastateFleetTypes.FULL_FEE_FLEET,
                            IntrastateFleetTypes.FOREIGN_POWER_FLEET,
                            IntrastateFleetTypes.FULL_FEE_POWER,
                            IntrastateFleetTypes.ANNAUL_TRAILER_FLEET,
                            IntrastateFleetTypes.PERMANENT_TRAILER_FLEET,
                            IntrastateFleetTypes.LOGO_FLEET_TYPE,
                            IntrastateFleetTypes.RENTAL_TRAILER_FLEET
                        }))
                        {
                            // The full-fee variant of the admin key is used only on the intrastate
                            // side.
                            listItem.Add(AdminFeeTypesInFees.AdminFeeFullFee);
                        }
                    }
                    else
                    {
                        // Every interstate request that passed the two tests above gets the plain
                        // admin key, whatever its carrier type.
                        listItem.Add(AdminFeeTypesInFees.AdminFee);
                    }
                }
            }

            // Condition 1: SupplementType = Add with transfer
            // OR FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance

            if (StringUtils.equalsIgnoreCaseOr (supplementType, new string[] {
                                                    SupplementServiceTypes.ADD_WITH_TRANSFER
                                                })

                ||
                (StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
            FeeComputationTypes.ERROR_CORRECTION)
             && StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER
                 })))

            {
                // Condition 2 : ServiceType IN
                // {Delete Vehicle}
                // OR
                //FeeComputationType =
                // “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // Transfer fee rule. It is reached for an Add with Transfer supplement, or for
                    // an Add with Transfer service under an ERROR_CORRECTION computation. It has
                    // the same Delete Vehicle and ERROR_CORRECTION-at-Distance exclusions as the
                    // admin rule.
                    if (isIntrastate)
                    {
                        // This test is inverted: the empty branch leaves the fee out for rental,
                        // permanent and logo trailer fleets. Every other intrastate carrier type,
                        // including annual trailer fleets and types listed nowhere here, falls to
                        // the else branch.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.RENTAL_TRAILER_FLEET,
                                                                IntrastateFleetTypes.PERMANENT_TRAILER_FLEET,
                                                                IntrastateFleetTypes.LOGO_FLEET_TYPE
                                                            }))
                        {
                        }
                        else
                        {
                            // The intrastate transfer key is the full-fee variant.
                            listItem.Add (AdminFeeTypesInFees.TransferFeeFullFee);
                        }
                    }
                    else
                    {
                        // Interstate requests get the plain transfer key with no carrier filter.
                        listItem.Add (AdminFeeTypesInFees.TransferFee);
                    }
                }

            }

            // Condition 1: SupplementType = Duplicate Cab Card/Duplicate Plate/Duplicate Sticker/Weight Change
            // OR ServiceType IN {Amend Vehicle/AME/VINCOT} and SupplementType != “Renewal”
            if ((StringUtils.equalsIgnoreCaseOr (supplementType,
                                                 new string[] {
                   SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE,
                   SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.WEIGHT_CHANGE
            })
                 || (StringUtils.equalsIgnoreCaseOr (serviceType,
                 new string[] {
                         SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.VINCORT
                 }) ||
                     StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.AMEND_VEHICLE }))
                     && !StringUtils.equalsIgnoreCaseOr (supplementType, new string[] { SupplementServiceTypes.RENEWAL })
            ) && newVehicleBase.getCabCardIssueDt () == DateTime.MinValue)
            {
                // Condition 2 : Server type = Delete Vehicle
                // OR FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // Condition 3: serviceType = 0301 AND
                    // response.getTaxRateFee() – response.getTaxRateCreditFee>0.01)
                    if ((StringUtils.equalsIgnoreCaseOr (serviceType,
                                                         new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
                         StringUtils.equalsIgnoreCaseOr (supplementType,
                         new string[] { SupplementServiceTypes.WEIGHT_CHANGE })) &&

                        response.getTaxRateFee () - response.getTaxRateCreditFee () > 0.01)
                    {
                    }
                    else
                    {
                        // Cab card rule. It fires for a duplicate cab card, plate, sticker or
                        // weight change supplement, or for an Amend Vehicle, AME or VINCORT
                        // service on a non-Renewal supplement. The Renewal test binds only to the
                        // service branch, because && binds tighter than ||. Both cases also need
                        // the cab card issue date to still be DateTime.MinValue. Amend Vehicle
                        // service or a weight change is skipped when tax rate fee minus credit
                        // exceeds 0.01: 120 minus 100 gives 20, no key; 100 minus 99.995 gives
                        // 0.005, key added.
                        listItem.Add (AdminFeeTypesInFees.CabCard);
                    }
                }
            }

            // Rule 5.3
            // Condition 1 : NewPlateF = “Y” AND
            // SupplementType IN {NF, NFL} OR
            // ServiceType IN {Add Vehicle, Amend Vehicle, AME, Duplicate Plate} OR
            // SupplementType== Combined AND ServiceType IN {(Add Vehicle), (Amend Vehicle), (AME)}
            // OR
            // ServiceType = Add with Transfer
            // “Renewal”
            if (newVehicleBase.NewPlateF == "Y" &&
                (StringUtils.equalsIgnoreCaseOr (supplementType,
                                                 new string[] {
                   SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                   SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                   SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE,
                   SupplementServiceTypes.ADD_WITH_TRANSFER
            }) ||
                 StringUtils.equalsIgnoreCase (supplementType, SupplementServiceTypes.COMBINED) &&
                 StringUtils.equalsIgnoreCaseOr (serviceType,
                 new string[] {
                         SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME
                 })
                )
               )
            {
                // Condition 2:  FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance
                if ((StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                FeeComputationTypes.ERROR_CORRECTION)
                 && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")
                    ))
                {
                }
                else
                {
                    // Plate fee rule. It needs NewPlateF to be exactly "Y" and a supplement from
                    // the eight listed, or a Combined supplement with Add Vehicle, Amend Vehicle
                    // or AME service. Only ERROR_CORRECTION at Distance excludes it; Delete
                    // Vehicle service does not. The carrier type below is tested whether the fleet
                    // is intrastate or not.
                    if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                        IntrastateFleetTypes.FOREIGN_POWER_FLEET
                    }))
                    {
                        // A foreign power fleet carrier takes the backing key and never reaches
                        // the vehicle type test.
                        listItem.Add (AdminFeeTypesInFees.PlateFeeBacking);
                    }
                    else
                    {
                        // For every other carrier, the key depends only on whether the vehicle
                        // type is one of the six listed.
                        if ((StringUtils.equalsIgnoreCaseOr (newVehicleBase.getVehicleType (),
                        new string[] {
                                                    VehicleTypes.TK,
                                                VehicleTypes.TT,
                                                VehicleTypes.BS,
                                                VehicleTypes.MT,
                                                VehicleTypes.PC,
                                                VehicleTypes.WR
                        })))
                        {
                            // These six vehicle types take the double plate key.
                            listItem.Add (AdminFeeTypesInFees.DoublePlateFee);
                        }
                        else
                        {
                            // Any other vehicle type takes the single plate key, so this rule
                            // always adds exactly one plate key once past the exclusion.
                            listItem.Add (AdminFeeTypesInFees.PlateFee);
                        }
                    }
                }
            }

            // Sticker fee rule. It needs a new plate or new sticker flag set to exactly "Y", a
            // Duplicate Plate or Duplicate Sticker supplement, and a weight of at most 26000.
            // Intrastate uses gross weight; interstate uses the weight group weight under the
            // query's base jurisdiction. For example, intrastate gross 26000 qualifies and 26001
            // does not.
            if ((newVehicleBase.NewPlateF == "Y" || newVehicleBase.NewStickerFlag == "Y") &&

                StringUtils.equalsIgnoreCaseOr (supplementType,
                                                new string[] {
                   SupplementServiceTypes.DUPLICATE_PLATE,
                   SupplementServiceTypes.DUPLICATE_STICKER
            }) &&
                ((isIntrastate && newVehicleBase.getGrossWeight () <= 26000)
                || (!isIntrastate && newWeightGroup.getWeight (newVehicleBase.getWeightGroupNumber (), query.getBaseJurisdiction ()) <= 26000)))
            {
                // Any value other than exactly "Y", null included, lets the sticker key through.
                // "Y" suppresses it.
                if (newVehicleBase.OverrideStickerFee != "Y")
                {
                    // Condition 2:  FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance
                    if ((StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                     && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")
                        ))
                    {
                    }
                    else
                    {
                        // With the ERROR_CORRECTION-at-Distance case already skipped, the key now
                        // depends on intrastate status.
                        if (isIntrastate)
                        {
                            // The empty branch gives no sticker key to intrastate permanent, logo,
                            // annual or rental trailer fleets.
                            if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.PERMANENT_TRAILER_FLEET,
                                                                IntrastateFleetTypes.LOGO_FLEET_TYPE,
                                                                IntrastateFleetTypes.ANNAUL_TRAILER_FLEET,
                                                                IntrastateFleetTypes.RENTAL_TRAILER_FLEET
                                                            }))
                            {
                            }
                            else if ((StringUtils.equalsIgnoreCaseOr (newVehicleBase.getVehicleType (),
                            new string[] {
                                                            VehicleTypes.TK,
                                                        VehicleTypes.TT,
                                                        VehicleTypes.BS,
                                                        VehicleTypes.MT,
                                                        VehicleTypes.PC,
                                                        VehicleTypes.WR
                            })) &&
                                     !StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                          IntrastateFleetTypes.FOREIGN_POWER_FLEET
                                                                      })

                                     )
                            {
                                // The double sticker key requires one of the six vehicle types and
                                // a carrier other than foreign power fleet.
                                listItem.Add (AdminFeeTypesInFees.DoubleStickerFee);
                            }
                            else
                            {
                                // Every remaining intrastate case gets the single sticker key.
                                // That includes a foreign power fleet with one of the six vehicle
                                // types.
                                listItem.Add (AdminFeeTypesInFees.StickerFee);
                            }
                        }
                        else
                        {
                            // Interstate applies the same vehicle type and foreign power test but
                            // has no trailer exclusion, so every interstate request reaching here
                            // gets one sticker key.
                            if ((StringUtils.equalsIgnoreCaseOr (newVehicleBase.getVehicleType (),
                                                    new string[] {
                                                        VehicleTypes.TK,
                                                    VehicleTypes.TT,
                                                    VehicleTypes.BS,
                                                    VehicleTypes.MT,
                                                    VehicleTypes.PC,
                                                    VehicleTypes.WR
                                                    })) &&
                                !StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                     IntrastateFleetTypes.FOREIGN_POWER_FLEET
                                                                 }))
                            {
                                // Six listed vehicle types on a carrier other than foreign power
                                // fleet.
                                listItem.Add (AdminFeeTypesInFees.DoubleStickerFee);
                            }
                            else
                            {
                                // All other interstate cases get the single sticker key.
                                listItem.Add (AdminFeeTypesInFees.StickerFee);
                            }
                        }
                    }

                }

            }

            // ProjectŒChoice
            // Condition 1: SupplementType = New Registrant/NFL/Add Vehilce/Renewal/Add
            // with transfer
            // OR SupplementType = Combined AND ServiceType = Add Vehicle
            // OR
            // SupplementType = ”Error Correction” AND ServiceType = “Add Vehicle”

            if (StringUtils.equalsIgnoreCaseOr (supplementType,
                                                new string[] {
                   SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                   SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                   SupplementServiceTypes.ADD_WITH_TRANSFER
            }) || (StringUtils.equalsIgnoreCase (supplementType, SupplementServiceTypes.COMBINED) &&
                   StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE })) ||
              (StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
            FeeComputationTypes.ERROR_CORRECTION) &&
             StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE }))

            )
            {
                // Condition 2 : ServiceType = Delete Vehicle
                // OR FeeComputationType = “Mock” and IsMock = True and
                // CalcStep=4
                // and EODLevel=Distance
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // ProjectChoice rule. It has the same supplement/service gate and exclusions
                    // as the admin rule, and its weight limit uses weightToConsider.
                    if (isIntrastate)
                    {
                        // On the intrastate side, only full fee fleet, foreign power fleet and
                        // full fee power carriers are considered.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.FULL_FEE_FLEET,
                                                                IntrastateFleetTypes.FOREIGN_POWER_FLEET,
                                                                IntrastateFleetTypes.FULL_FEE_POWER
                                                            }))
                        {
                            // The limit is inclusive: a weight of 60000 passes and 60001 does not.
                            // Here the value is the vehicle's gross weight.
                            if (!(weightToConsider > 60000))
                            {
                                // It is added at most once, since the intrastate and interstate
                                // branches are exclusive.
                                listItem.Add (AdminFeeTypesInFees.ProjectChoice);
                            }
                        }
                    }
                    else
                    {
                        // Interstate applies the same 60000 limit to the weight group weight, with
                        // no carrier filter.
                        if (!(weightToConsider > 60000))
                        {
                            listItem.Add (AdminFeeTypesInFees.ProjectChoice);
                        }
                    }
                }
            }

            // TA Fee
            // Condition 1 : Query.isInternal = True AND
            // (CurVehinfo.TearInd
            // ==’Y’ OR request.getQuery.isTearFlag())
            if (request.getQuery ().IsInternal && (newVehicleBase.TearInd == "Y" || request.getQuery ().TearFlag))
            {
                // Condition 2 : ServiceType != Delete Vehicle
                // AND Overrideflag != Y
                // AND NOT (FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance)
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && newVehicleBase.OverrideTAFee != "Y" &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // TA fee rule. It needs an internal query plus either a vehicle tear indicator
                    // of exactly "Y" or the query's tear flag. It is blocked by Delete Vehicle
                    // service, an OverrideTAFee of exactly "Y", or ERROR_CORRECTION at EOD level
                    // Distance.
                    if (isIntrastate)
                    {
                        // Intrastate carriers must be one of the same seven types the admin rule
                        // accepts.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.FULL_FEE_FLEET,
                                                                IntrastateFleetTypes.FOREIGN_POWER_FLEET,
                                                                IntrastateFleetTypes.FULL_FEE_POWER,
                                                                IntrastateFleetTypes.ANNAUL_TRAILER_FLEET,
                                                                IntrastateFleetTypes.PERMANENT_TRAILER_FLEET,
                                                                IntrastateFleetTypes.LOGO_FLEET_TYPE,
                                                                IntrastateFleetTypes.RENTAL_TRAILER_FLEET
                                                            }))
                        {
                            // This is the only place an intrastate TA key is added.
                            listItem.Add (AdminFeeTypesInFees.TAFees);
                        }
                    }
                    else
                    {
                        // Interstate requests that pass the tests above always get the TA key.
                        listItem.Add (AdminFeeTypesInFees.TAFees);
                    }
                }
            }

            // EMS
            // Condition 1: SupplementType = New Registrant/NFL/Add Vehilce/Renewal/Add with transfer
            // OR SupplementType = Combined AND ServiceType = Add Vehicle
            // OR SupplementType = ”Error Correction” AND ServiceType = “Add Vehicle”
            if (StringUtils.equalsIgnoreCaseOr (supplementType,
                                                new string[] {
                   SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                   SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                   SupplementServiceTypes.ADD_WITH_TRANSFER
            }) || (StringUtils.equalsIgnoreCase (supplementType, SupplementServiceTypes.COMBINED) &&
                   StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE })) ||
              (StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
            FeeComputationTypes.ERROR_CORRECTION) &&
             StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE }))

            )
            {
                // Condition 2 : ServiceType != Delete Vehicle
                // AND NOT (FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance)
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // EMS rule. It uses the same gate and exclusions as the admin rule but has no
                    // else branch, so an interstate request never receives the EMS key.
                    if (isIntrastate)
                    {
                        // Only the three full-fee carrier types qualify: full fee fleet, foreign
                        // power fleet and full fee power.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.FULL_FEE_FLEET,
                                                                IntrastateFleetTypes.FOREIGN_POWER_FLEET,
                                                                IntrastateFleetTypes.FULL_FEE_POWER
                                                            }))
                        {
                            // This is the only place the EMS key is added.
                            listItem.Add (AdminFeeTypesInFees.EMS);
                        }
                    }
                }
            }
            // Safety and Insurance Fee
            // Condition 1: SupplementType = New Registrant/NFL/Add Vehilce/Renewal/Add with transfer
            // OR SupplementType = Combined AND ServiceType = Add Vehicle
            // OR SupplementType = ”Error Correction” AND ServiceType = “Add Vehicle”
            if (StringUtils.equalsIgnoreCaseOr (supplementType,
                                                new string[] {
                   SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                   SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
                   SupplementServiceTypes.ADD_WITH_TRANSFER
            }) || (StringUtils.equalsIgnoreCase (supplementType, SupplementServiceTypes.COMBINED) &&
                   StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE })) ||
              (StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
            FeeComputationTypes.ERROR_CORRECTION) &&
             StringUtils.equalsIgnoreCaseOr (serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE }))

            )
            {
                // Condition 2 : ServiceType != Delete Vehicle
                // AND NOT (FeeComputationType = “Mock” and IsMock = True and CalcStep=4 and EODLevel=Distance)
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase (query.getFeeComputationType (),
                    FeeComputationTypes.ERROR_CORRECTION)
                    && StringUtils.equalsIgnoreCase (query.getEodLevel (), "Distance")))
                {
                    // Safety and insurance rule. It uses the same gate as the admin rule and, like
                    // EMS, has an intrastate branch only, so interstate requests never get this
                    // key.
                    if (isIntrastate)
                    {
                        // Both tests must hold: one of the three full-fee carrier types, and a
                        // vehicle operation type of Haul For Hire or Private, compared
                        // case-insensitively.
                        if (StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType (), new string[] {
                                                                IntrastateFleetTypes.FULL_FEE_FLEET,
                                                                IntrastateFleetTypes.FOREIGN_POWER_FLEET,
                                                                IntrastateFleetTypes.FULL_FEE_POWER
                                                            }) &&
                            StringUtils.equalsIgnoreCaseOr (newVehicleBase.VehOperationTypeInd, new string[] {
                                                                VehicleOperationTypes.Haul_For_Hire,
                                                                VehicleOperationTypes.Private
                                                            }))
                        {
                            // For example, a full fee fleet vehicle with any other operation type
                            // gets no safety key, though it may still get the EMS key above.
                            listItem.Add (AdminFeeTypesInFees.SafetyInsuranceFee);
                        }
                    }
                }
            }

            // An empty list skips pricing entirely, so the response's admin fee map is not set at
            // all.
            if (listItem != null && !listItem.Equals ("") && listItem.Count != 0)
            {
                // Prices every collected key in a single getAdminFees call, for the IXTAVAN
                // jurisdiction constant. The bill receipt date is passed in year-and-month form
                // through DateTimeUtil.getDateAsYYYYMM.
                var adminFees = getAdminFees (listItem,
                                            Jurisdictions.IXTAVAN,
                                            DateTimeUtil.getDateAsYYYYMM (request.getQuery ().getBillReceiptDate ()));
                // The map is logged through string concatenation, so its ToString output is what
                // appears.
                logger.Debug ("AdminFeeMap = " + adminFees);
                // Stores the priced map on the response; only the keys chosen above were sent for
                // pricing.
                response.setAdminFeeMap (adminFees);
            }
        }
    }
}
