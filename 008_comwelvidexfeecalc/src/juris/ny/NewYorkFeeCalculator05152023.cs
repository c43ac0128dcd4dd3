/*
 * Computes New York administrative fees for one vehicle request and stores them on the response as
 * a map from fee code to amount, replacing only the base-fee step of the inherited New York
 * calculator. It first builds a list of flat fee codes (cab card, plate, tear) from the supplement
 * type, the service type and the vehicle's flags, then looks up their rates for the bill receipt
 * month. It then adds vehicle use tax entries that depend on the fleet's county. The fee driver
 * supplies that county, and a code from the same string is appended to the VehicleUseTax fee name
 * to pick the rate. County membership is tested against the string arrays held as fields.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.welvidex.feecalc.juris.ny
{
   /// <summary>
   /// Every other part of the New York calculation comes from the base class. The county arrays
   /// below are compared with fleet county codes through the StringUtils equalsIgnoreCase helpers.
   /// </summary>
   public class NewYorkFeeCalculator05152023: NewYorkFeeCalculator05012017
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator05012017));

        private String[] countiesForMTAMCTD = { "WEST", "SUFF", "ROCK", "PUTN", "ORAN", "NASS", "DUTC", "BRON", "KING", "NEWY", "QUEE", "RICH" };
		/// <summary>
		/// This array is protected and is read through the virtual CountiesForHUT property, which
		/// is what the HUT checks use, so a subclass can change which counties qualify by
		/// overriding the property.
		/// </summary>
		protected String[] countiesForHUT = { "ALBA", "ALLE", "BROO", "CATT", "CHAU", "CHEM", "CLIN", "CHEN", "CORT", "DUTC", "ERIE", "FRAN", "GENE", "LIVI", "MADI", "MONR", "MONT", "NASS", "NIAG", "ONEI", "ONON", "ORLE", "OSWE", "PUTN", "RENS", "ROCK", "SCHE", "SCHU", "STEU", "SUFF", "SULL", "TIOG", "TOMP", "WARR", "WASH", "WEST", "WYOM", "YATE", "ULST" };
        /// <summary>
        /// Bus-type vehicles with 15 to 99 seats in these counties get the prorated VehicleUseTax
        /// entry in the first county block.
        /// </summary>
        private String[] countiesForNYCCUT = { "KING", "QUEE", "NEWY", "RICH", "BRON" };
        private String[] countiesForCAF = { "KING", "QUEE", "BRON", "NASS", "SUFF", "RICH", "WEST", "ROCK", "NEWY" };

        public virtual String[] CountiesForHUT
        {
            get { return countiesForHUT; }
        }

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            // SPC 6242 Get the Admin Type from the query
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase oVeh = request.getVehicleFee().getNewVehicleBase();
            // These flat fee codes are collected first and looked up together in one getAdminFees
            // call further down.
            List<String> lstAdminTypes = new List<string>();
            // The tear fee applies when either the query's earlier tear flag or the vehicle's own
            // TearInd is set.
            bool prevTearFlag = request.getQuery().TearFlag;

            //6536 Cab Card only for All Vehicles               
            /*SPC 4559 - 4 (Adhoc SPC) - Remove the 'else' part */
            /*SPC 4776 - 1 : Except `DELETE_VEHICLE` add the fees */
            /*MDR-006480 : Except `DELETE_VEHICLE` add the fees but don't add fees on Supp (Delete Vehicle) or (Combined - Delete Vehicle) */
            if (!(SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
                    || ((SupplementServiceTypes.COMBINED.Equals(supplementType)
                            && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
                            || ((SupplementServiceTypes.RENEWAL.Equals(supplementType)
                            && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)))
                       )
                 ))
            {
                // This runs for every supplement except a plain DELETE_VEHICLE, or a COMBINED or
                // RENEWAL supplement whose service type is DELETE_VEHICLE. The same exclusion
                // gates the tear fee below.
                lstAdminTypes.Add(AdminFeeTypesInFees.CabCard);
                //MDR 010034 : Added Adhoc Fee
                //MDR 010081 
                lstAdminTypes.Add(AdminFeeTypesInFees.DHBTFCabCard);
            }
            //6585 NYPL plates
            if (oVeh.NewPlateF == "Y")
            {
                // Only a vehicle flagged for a new plate pays the plate fee, whatever the
                // supplement type.
                lstAdminTypes.Add(AdminFeeTypesInFees.PlateFee);
            }

            //SPC-3778 Code Changes for Add Tear Fee if not in grace
            //SPC-4089 Tear Fee unattached to transactions
            if (!(SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
                 || ((SupplementServiceTypes.COMBINED.Equals(supplementType)
                         && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)
                         || ((SupplementServiceTypes.RENEWAL.Equals(supplementType)
                         && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))))
                    )))
            {
                // This applies inside the same non-delete gate as the cab card fees, so a delete
                // never picks up a tear fee even when a flag is set.
                if (prevTearFlag || oVeh.TearInd == "Y")
                {
                    lstAdminTypes.Add(AdminFeeTypesInFees.TearFee);
                }
            }
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            // The account, fleet, year and month from the query identify the fleet. The returned
            // string must contain a '~': the part before it becomes a suffix on fee names, and the
            // part after it is the county code compared with the arrays. Without a '~', index 1
            // throws IndexOutOfRangeException.
            String fleetAddressCounty = feeDriver.getFleetPhysicalAddrCounty(
                    request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(), request.getQuery().getRegMonth());
            String temp = fleetAddressCounty.Split('~')[0];
            String fleetCounty = fleetAddressCounty.Split('~')[1];
            if (lstAdminTypes != null && !lstAdminTypes.Equals(""))
            {
                Dictionary<String, decimal> map = new Dictionary<String, decimal>();
                // With no flat fee codes, the lookup is skipped and the map stays empty, so only
                // county entries can be added to it.
                if (lstAdminTypes.Count > 0)
                {
                   // Rates are looked up for "NY" and the bill receipt date formatted as year and
                   // month, so a fee code gets the rate in effect for that month.
                   map = getAdminFees(lstAdminTypes, "NY", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                }

                //ER 6068 : County wise admin fees like VUT surcharge
                if (StringUtils.equalsIgnoreCaseOr(fleetCounty, countiesForNYCCUT)
                        && oVeh.getVehicleType().Equals(VehicleTypes.BS))
                {
                    // Bus-type vehicles in the NYC county list qualify only for these supplement
                    // types and only with 15 to 99 seats inclusive, so a vehicle with 14 or 100
                    // seats adds nothing here.
                    if ((SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType)
                                || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
                                || SupplementServiceTypes.NFL.Equals(supplementType)
                                || SupplementServiceTypes.RENEWAL.Equals(supplementType)
                                || ((SupplementServiceTypes.COMBINED.Equals(supplementType))
                                        && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)))
                             && (oVeh.getSeats() >= 15 && oVeh.getSeats() <= 99))
                    {
                        List<String> lstTypes = new List<string>();
						lstTypes.Add(AdminFeeTypesInFees.VehicleUseTax + temp);
                        Dictionary<String, decimal> adminFees = getAdminFees(
                        lstTypes, "NY",
                        DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                        decimal voo = 0;
                        // The annual rate is prorated by months, dividing before multiplying. For
                        // example, a rate of 84 over 5 months gives 84 / 12 = 7, and 7 × 5 = 35.
                        // The indexer needs getAdminFees to return this key.
                        voo = (adminFees[AdminFeeTypesInFees.VehicleUseTax
                                + temp]
                                / 12 * oVeh.getMonths());
                        // SPC-5299 SDI mainframe formula
                        map.Add(AdminFeeTypesInFees.VehicleUseTax + temp, voo);
                    }
                }//ER 6068 : END OF County wise admin fees like VUT surcharge.

                /*MDR-006547:
				 * When add a new vehicle to renewal transaction(16) with Livery-Taxi category description(earlier), 
				 * and fleet is in Nassau County(79),
				 * the HUT-Admin fees($7.00) are not charging as per mainframe calculation.
				 * The changes for below logic for IIEC05152023
				 */
                if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType)
                        || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
                        || SupplementServiceTypes.NFL.Equals(supplementType)
                        || SupplementServiceTypes.RENEWAL.Equals(supplementType)
                        || (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                        || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
                        || (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)))
                {
					// CHEN is in the HUT list but is excluded here, because the weight-based block
					// further down handles it. Unlike the NYC block, this block also covers
					// deletes.
					if(StringUtils.equalsIgnoreCaseOr(fleetCounty, CountiesForHUT) 
					&& !StringUtils.equalsIgnoreCase(fleetCounty,"CHEN"))
                    {
                        List<String> lstTypes = new List<string>();
                        lstTypes.Add(AdminFeeTypesInFees.VehicleUseTax + temp);
                        Dictionary<String, decimal> adminFees = getAdminFees(
                                lstTypes, "NY",
                                DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                        decimal voo = 0;
                        // The months come from the inherited getMonths, using the query and the
                        // response, rather than from the vehicle's own month count used in the NYC
                        // block.
                        var months = getMonths(oVeh, request.getQuery(), response);
                        // For DELETE_VEHICLE, whether as the supplement itself or as the service
                        // of a COMBINED supplement, the prorated amount is stored negated as a
                        // credit, for example -35 instead of 35.
                        voo = (adminFees[AdminFeeTypesInFees.VehicleUseTax
                                + temp]
                                / 12 * months);

                        // SPC-5299 SDI mainframe formula
                        if (SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
                                || (SupplementServiceTypes.COMBINED.Equals(supplementType)
                                        && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)))
                            map.Add(AdminFeeTypesInFees.VehicleUseTax + temp, -voo);
                        else
                            map.Add(AdminFeeTypesInFees.VehicleUseTax + temp, voo);
                    }
                }

                //ER 6068 : VUT + county code surcharge
                if (SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType) || SupplementServiceTypes.TRF.Equals(serviceType) || SupplementServiceTypes.REN.Equals(serviceType) || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType) ||
                    SupplementServiceTypes.RENEWAL.Equals(supplementType)
                    && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL,
                        SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME,
                        SupplementServiceTypes.ADD_VEHICLE))
                {
                    // The enclosing test is reached when the service type is ADD_VEHICLE, TRF or
                    // REN, or the supplement is NEW_REGISTRANT or NFL, or the supplement is
                    // RENEWAL with one of the listed service types. Because && binds tighter than
                    // ||, the service type list applies only to RENEWAL. Inside the test, only
                    // CHEN continues.
                    if(StringUtils.equalsIgnoreCase(fleetCounty, "CHEN"))
                    {
                        if(StringUtils.equalsIgnoreCaseOr(fleetCounty, CountiesForHUT))
                        {
                            if(VehicleTypes.BS.Equals(oVeh.getVehicleType()))
                            {
                                // The unladen weight held in this variable picks the rate code. A
                                // weight of 3500 or less adds the suffix 50, and any larger int
                                // weight adds 51, so 3500 gives the 50 code and 3501 gives the 51
                                // code.
                                int age = oVeh.getUnladenWeight();
                                if (age <= 3500)
                                {
                                    List<String> lstTypes10 = new List<string>();
                                    lstTypes10.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "50");
                                    Dictionary<String, decimal> adminFees10 = getAdminFees(
                                    lstTypes10, "NY",
                                    DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                                    decimal fee = 0;
                                    // An empty lookup result means no rate exists for that month,
                                    // and the entry is still added with 0 rather than left out.
                                    if (adminFees10.Count > 0)
                                    {
                                        decimal val = adminFees10[AdminFeeTypesInFees.VehicleUseTax + temp + "50"];
                                        fee = val;
                                    }
                                    else
                                    {
                                        fee = 0;
                                    }
                                    map.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "50", fee);
                                }
                                else if (age >= 3501)
                                {
                                    List<String> lstTypes10 = new List<string>();
                                    lstTypes10.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "51");
                                    Dictionary<String, decimal> adminFees10 = getAdminFees(
                                        lstTypes10, "NY",
                                        DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                                    decimal fee = 0;
                                    // As with the 50 code, a missing 51 rate is stored as 0.
                                    if (adminFees10.Count > 0)
                                    {
                                        decimal val = adminFees10[AdminFeeTypesInFees.VehicleUseTax + temp + "51"];
                                        fee = val;
                                    }
                                    else
                                    {
                                        fee = 0;
                                    }
                                    map.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "51", fee);
                                }
                            }
                            else
                            {
                                // Non-bus vehicles in this county always get the 51 code, whatever
                                // their weight, and a missing rate also becomes 0.
                                List<String> lstTypes10 = new List<string>();
                                lstTypes10.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "51");
                                Dictionary<String, decimal> adminFees10 = getAdminFees(
                                    lstTypes10, "NY",
                                    DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                                decimal fee = 0;
                                if (adminFees10.Count > 0)
                                {
                                    decimal val = adminFees10[AdminFeeTypesInFees.VehicleUseTax + temp + "51"];
                                    fee = val;
                                }
                                else
                                {
                                    fee = 0;
                                }
                                map.Add(AdminFeeTypesInFees.VehicleUseTax + temp + "51", fee);
                            }                        
                        }
                    }
                }

                //END OF 6068 VUT rules.

                logger.Debug("AdminFeeMap = " + map);

                
                // The response receives the finished map, which holds the flat fees plus any
                // county entries added above.
                response.setAdminFeeMap(map);
            }
            else
            {
                logger.Debug("No Admin Fee calculated for  SuplementType= " + supplementType + " ServiceType:" + serviceType);
            }
            logger.Debug("EXIT");
        }
	}

}
