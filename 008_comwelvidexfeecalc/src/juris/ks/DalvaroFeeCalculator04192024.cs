using System;
using System.Collections.Generic;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// This is a Dalvaro specific fee calculator. It inherits from the master fee calculator which has it's in built  set of rules. The methods provided
    ///  here override the default behaviour only for Dalvaro. 
    /// This was created after documenting the Dalvaro fee breakup. 
    /// Details : User Story # 13399 - GAX: Dalvaro Proration/IRP Fee Calculations
    /// </summary>
    public class DalvaroFeeCalculator04192024 : DalvaroFeeCalculator06012021
    {
        /// <summary>
        /// Logger keyed to this type, so its ENTRY and fee-map debug lines can be filtered apart
        /// from the parent Dalvaro calculator's output.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator04192024));
        
        /// <summary>
		/// 15394   08/27/2018 Defect #15074 - GAX:  Calculate/Collect Base Jurisdiction Fees, Renewal registration, Add Vehicle, Replace Vehicle, and transfer plate
		/// 16045   10/23/2018 - Defect #15930 - GAX: Calculate/Collect Base Jurisdiction Fees-Transfer Plate-Vehicle Transfer Remains Pending 
		/// Note: calculateBaseJurisFee method signature has changed. It now takes both the request and the response object.
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		public override void calculateBaseJurisFee(dto.VehicleFeeRequest request, dto.VehicleFeeResponse response)
        {
            // Works out which Dalvaro administrative fee codes apply to one vehicle, prices them
            // for the bill receipt month, adds any back-fee penalties and stores the resulting map
            // on the response. When no fee code applies, the response's admin fee map is left as
            // it was.
            logger.Debug("ENTRY");

            // Both values steer every branch below. Some checks compare case-insensitively through
            // StringUtils and others use exact Equals, so the same fee can be picked or skipped
            // depending only on the letter case of the incoming type.
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            // get the vehicle to which the fees are applied
            busobj.VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            // get the new fleet
            busobj.FleetBase newFleet = request.getFleetFee().getNewFleet();

            // Fee codes collect here in the order the checks add them. Nothing stops a code from
            // being added twice; the pricing lookup receives the list as built.
            List<String> adminFeeCollection = new List<String>();

            busobj.Query query = request.getQuery();

            // Rental pricing applies only when the base jurisdiction is Dalvaro and the new fleet
            // is a rental fleet. Every other case, including a rental fleet based elsewhere, goes
            // through the non-rental branch.
            bool isRental = false;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO)
                && StringUtils.equalsIgnoreCase(newFleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRental = true;
            }


            // The two branches add separate sets of codes: rental fleets get only the *Rental
            // codes, and no other fee is added for them.
            if (isRental)
            {
                // Admin fees based on supplement type and service type

                // RentalAdminFee, CMVAdminRentalFee, CMVAdminRentalFeePL   --  15394

                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    // On a renewal these three fees depend on the service type as well. Amend
                    // vehicle counts as a supplement type on its own here, but not in the next
                    // check.
                    adminFeeCollection.Add(AdminFeeTypesInFees.RentalAdminFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminRentalFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminRentalFeePL);
                }

                // KLETCRentalFee, KHPRentalFee, ELNENORModernizationRentalFee, TransactionRentalFeePL   --  15394  
                //only RENEWAL based on One to One Relationship of Service Type and Administration Fee Type - modified for #22173
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE)
                    || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.KLETCRentalFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.KHPRentalFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransactionRentalFeePL);
                    adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationRentalFee);
                }

                // NewCabCardRental   --  15394
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.NewCabCardRental);
                }


                // TruckPlateRentalFee, TruckPlateRentalFeePL    --  15874
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE)
                    || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // The plate fee is charged only when a new plate is issued. The check is
                    // case-sensitive, so only an upper-case "Y" counts; a null or "y" gives no
                    // plate fee.
                    if (vehicle.NewPlateF == "Y") // New Plate Only
                    {
                        adminFeeCollection.Add(AdminFeeTypesInFees.TruckPlateRentalFee);
                        adminFeeCollection.Add(AdminFeeTypesInFees.TruckPlateRentalFeePL);
                    }
                }


                // TransferRentalFee, TransferRentalFeePL    --  16045
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.ADD_WITH_TRANSFER))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransferRentalFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransferRentalFeePL);
                }

                // ReplacedCabCardRental   --  17515
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.DUPLICATE_PLATE))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.ReplacedCabCardRental);
                }
            }
            else
            {
                // Title fees  --  17117
                if (vehicle.NewDalvaroTitleReq == "Y")
                {
                    // Title fees need a new Dalvaro title and a fleet type of "I" or "C", and here
                    // the test is on the service type, not the supplement type. A null
                    // CMVFleetType makes this Equals call throw rather than skip.
                    if (newFleet.CMVFleetType.Equals("I") && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)
                        || (newFleet.CMVFleetType.Equals("C") && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)))
                    {
                        adminFeeCollection.Add(AdminFeeTypesInFees.TitleFees);
                        adminFeeCollection.Add(AdminFeeTypesInFees.TitlePL);

                        // Title lessor fee
                        if (vehicle.TitlelesseeIndicator == "Y") {
                            adminFeeCollection.Add(AdminFeeTypesInFees.TitleLessorFee);
                        }
                        // Title Penalty
                        DateTime penaltyDate = vehicle.getPurchaseDate();
                        // Example: for a purchase on 1 March, the penalty date is 30 April. A fee
                        // computation date from 1 May on adds the title penalty. The comparison
                        // uses the date part of the penalty date, so the computation date's time
                        // of day can still tip a result on 30 April.
                        penaltyDate = penaltyDate.AddDays(60);
                        if (vehicle.getFeeComputationDateAsDate() > penaltyDate.Date)
                            adminFeeCollection.Add(AdminFeeTypesInFees.TitlePenalty);
                    }
                }
                // New Cab cards	--  17099
				//IFTA Cab Card Change Start BUG #36252
                if (((newFleet.CMVFleetType == null || newFleet.CMVFleetType.Equals("I"))
                    && (SupplementServiceTypes.ADD_JURISDICTION.Equals(supplementType) || SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) || SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) || SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(supplementType) || SupplementServiceTypes.WEIGHT_CHANGE.Equals(supplementType) || SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) || SupplementServiceTypes.VINCOR.Equals(supplementType) || FeeComputationTypes.ERROR_CORRECTION.Equals(supplementType) || FeeComputationTypes.ERROR_CORRECTION_UNDO.Equals(supplementType) || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))))
                    || (newFleet.CMVFleetType != null && newFleet.CMVFleetType.Equals("C") && (SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) || SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType) || SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType) || SupplementServiceTypes.VINCOR.Equals(supplementType)))
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && vehicle.NewPlateF == "Y"))
                {
                    // A null fleet type is treated like "I" here, unlike the title and lien
                    // checks, which need an explicit fleet type. Combined with amend vehicle, and
                    // renewal with a new plate, qualify for every fleet type.
                    adminFeeCollection.Add(AdminFeeTypesInFees.NewCabCard);
                }
				//IFTA Cab Card Change End BUG #36252
                    


                // Replace Cab Cards
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.ReplacedCabCard);
                }

                // Vehicle tag	--  17157
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
                    || SupplementServiceTypes.RENEWAL.Equals(supplementType)
                    || SupplementServiceTypes.NFL.Equals(supplementType)
                    || SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType)
                    || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                    || SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType)
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                    || SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType)
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)))
                {
                    if (vehicle.NewPlateF == "Y")
                    {
                        // Vehicles of type ST, UTL, UTS or SMT get the trailer plate fees; every
                        // other type gets the truck plate fees. The two pairs are never both added
                        // for one vehicle.
                        if (vehicle.getVehicleType().Equals(VehicleTypes.ST) || vehicle.getVehicleType().Equals(VehicleTypes.UTL) || vehicle.getVehicleType().Equals(VehicleTypes.UTS) || vehicle.getVehicleType().Equals(VehicleTypes.SMT))
                        {
                            adminFeeCollection.Add(AdminFeeTypesInFees.TrailerkPlateFee);
                            adminFeeCollection.Add(AdminFeeTypesInFees.TrailerPlateFeePL);
                        }
                        else {
                            adminFeeCollection.Add(AdminFeeTypesInFees.TruckPlateFee);
                            adminFeeCollection.Add(AdminFeeTypesInFees.TruckPlateFeePL);
                        }
                    }
                }


                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                {
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransferFee);
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransferFeePL);
                }

                // CMV Admin fee	--  17192
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
                    || SupplementServiceTypes.NFL.Equals(supplementType)
                    || SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType)
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && SupplementServiceTypes.RENEWAL.Equals(serviceType))
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
                    || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                    || SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType)
                    || SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType)
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)))
                {
                    // Converter-gear carriers never get the ELNENOR modernization or CMV admin fees;
                    // for them only the KSReg fee further down can apply.
                    if (!newFleet.getCarrierType().Equals(IntrastateFleetTypes.CONVERTER_GEAR))
                    {
                        // Check if this is renewal and power units are weighted less than 26000
                        if (SupplementServiceTypes.RENEWAL.Equals(supplementType))
                        {
                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.SMT))
                            {
                                driver.FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                                // The returned flag is true when the account's power units weigh
                                // less than 26000 for the registration year. ST and SMT renewals
                                // get ELNENOR modernization and CMV admin fees only when it is false.
                                bool powerUnitsWeighLessThan26000 = feeDriver.getPowerUnitsWeight(query.getCarrierAccountNumber(), query.getRegYear());
                                if (!powerUnitsWeighLessThan26000)
                                {
                                    // Each fee is added only when the matching base amount on the
                                    // response is positive. This relies on those amounts being
                                    // worked out before this method runs.
                                    if (response.getNewFees() > 0)
                                    {
                                        if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
                                        {
                                            adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                            adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                        }
                                    }
                                    if (response.getCMVFee() > 0)
                                    {
                                        adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFee);
                                        adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                                    }
                                }
                            }
                            else
                            {
                                if (response.getNewFees() > 0)
                                {
                                    if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
                                    {
                                        adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                        adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                    }
                                }
                                if (response.getCMVFee() > 0)
                                {
                                    adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFee);
                                    adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                                }
                            }
                        }
                        else
                        {
                            // Outside renewals, the ELNENOR modernization fee applies only to new or
                            // added vehicles, whether the supplement type or the service type
                            // marks the add. Amend vehicle, fleet transfer and combined amend can
                            // still get the CMV admin fee.
                            if (response.getNewFees() > 0)
                            {
                                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)
                                    || StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
                                {
                                    adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFee);
                                    adminFeeCollection.Add(AdminFeeTypesInFees.ELNENORModernizationFeePL);
                                }
                            }
                            if (response.getCMVFee() > 0)
                            {
                                adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFee);
                                adminFeeCollection.Add(AdminFeeTypesInFees.CMVAdminFeePL);
                            }
                        }
                    }
                }

                // Registration Fee for phase 3  --  17914
                if (newFleet.CMVFleetType == "C")
                {
                    if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType))
                    {
                        // Only a "C" fleet with a converter-gear carrier, registering new or as
                        // NFL, pays the KSReg registration fee.
                        if (newFleet.getCarrierType().Equals(IntrastateFleetTypes.CONVERTER_GEAR))
                            adminFeeCollection.Add(AdminFeeTypesInFees.KSReg);
                    }
                }

                // Transaction fee
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
                    || SupplementServiceTypes.NFL.Equals(supplementType)
                    || SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType)
                    || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                    || SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType)
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)
                    && vehicle.NewPlateF == "Y")
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && SupplementServiceTypes.RENEWAL.Equals(serviceType))
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType)))
                {
                    // Combined amend vehicle pays the transaction fee only when a new plate is
                    // issued; the other listed cases pay it regardless of the plate.
                    adminFeeCollection.Add(AdminFeeTypesInFees.TransactionFeePL);
                }

                // Lien holder fee
                # region StoryID 29264
                if (vehicle.LienHolder == "Y") {
                    // Uses the same fleet-type and service-type rule as the title fee, but it does
                    // not need a new Dalvaro title. It likewise throws when CMVFleetType is null.
                    if (newFleet.CMVFleetType.Equals("I") && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)
                        || (newFleet.CMVFleetType.Equals("C") && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))) 
                        {
                            adminFeeCollection.Add(AdminFeeTypesInFees.LienHolderPL);
                        }
                }
                #endregion

                // KLETC and KHP Fee
                if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF)
                    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE))
                     || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)))
                {
                    // The first clause is true for every service type outside new registrant, NFL,
                    // add vehicle and TRF, so most service types qualify. The later clauses bring
                    // renewal and combined add-vehicle cases back in. Trailer vehicle types are
                    // always excluded.
                    if (!StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.UTL, VehicleTypes.UTS, VehicleTypes.SMT))
                    {
                        adminFeeCollection.Add(AdminFeeTypesInFees.KLETCFee);
                        adminFeeCollection.Add(AdminFeeTypesInFees.KHPFee);
                    }
                }
            }
            // look at supplement type, service type, carrier type, registration year (reg year), base jurisdiction, and vehicle type to find the correct administrative fees

            if (adminFeeCollection != null && !adminFeeCollection.Equals("") && adminFeeCollection.Count != 0)
            {
                // Prices are looked up for Dalvaro by the year and month of the bill receipt date,
                // so a rate change takes effect from the first bill of the month it starts in.
                Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeCollection, "KS", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

                if (response.getBackFees() > 0)
                {
                    // Dictionary.Add throws if the code is already present. This relies on
                    // getAdminFees never returning the back-fee penalty codes.
                    adminFeeMap.Add(AdminFeeTypesInFees.IBKFPTY, Convert.ToDecimal(roundFee(response.getBackFees())));
                }

                if (response.getBackFeesCMV() > 0)
                {
                    adminFeeMap.Add(AdminFeeTypesInFees.CBKFPTY, Convert.ToDecimal(roundFee(response.getBackFeesCMV())));
                }

                logger.Debug("AdminFeeMap = " + adminFeeMap);
                // Replaces the response's admin fee map with the one built here.
                response.setAdminFeeMap(adminFeeMap);
            }
        }



    }
}
