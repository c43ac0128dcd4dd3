/*
 * Turns a computed fee response into a log record of the government fees for one vehicle in one
 * jurisdiction. The response constructor picks which computed value becomes the main fee. The
 * choice depends on whether the jurisdiction is the query's base jurisdiction, on the computation
 * type or end-of-day level, on the trailer test, on the vehicle's special use and on the fleet's
 * custom harvester flag. It then copies the credit, tax, second-half fee, old-vehicle road fee
 * and, for one base jurisdiction, the EV amounts. The constructor does not touch the remaining
 * amounts, so they stay at zero unless a caller fills them through the setters or properties.
 * toString gathers most fields into one line of text for logging.
 */
using System;
using System.Collections.Generic;
using System.Text;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.processor;
namespace com.welvidex.feecalc.log
{
    ///
    /// Log record of the government fees computed for a vehicle in one jurisdiction.
    ///Bug 6937 SC--Auto Audit Manual page needs weight-distance and trucks over
    /// 26 for Ralbevik
    /// 
    public class VehicleFeeRecord : LogRecord
    {

        /// <summary>
        /// The query the fees were computed for; it is also what the overridden getQuery and
        /// setQuery read and write.
        /// </summary>
        private Query query;
        /// <summary>
        /// Starts as an empty list so that setVin can append on a record made with the default
        /// constructor; the response constructor replaces it with the list the response returns.
        /// </summary>
        private List<String> vehicleIds = new List<String>();
        /// <summary>
        /// Defaults to an empty string, so a record built with the default constructor prints an
        /// empty jurisdiction instead of failing on null.
        /// </summary>
        private string jurisdiction = "";

        private double feeAmount;
        private double feeAmount2;
        private double vehFullAmount;
        private double creditAmount;
        private double creditExcessAmount;
        private double permitFeeAmount;
        private double permitCreditFeeAmount;
        private double baseAmount;
        private double advanceTaxAmount;
        private double baseExtraAmount;
        private int responseStatus;
        private double taxFeeAmount;
        private double taxCreditAmount;
        private double aavtM;
        private double aavtCredit;
        private double wgtFeeM;
        private double wgtCreditM;
        private double lightVehFeeM;
        private double lightVehCreditM;
        private double ageFeeM;
        private double ageCreditM;

        /// <summary>
        /// Unlike every other amount here, the trailer fee is kept as text, is stored exactly as
        /// given, and defaults to an empty string.
        /// </summary>
        private string trailerFeeAmount = "";  // Bug 6937
        private double baseCreditM;
        private double irpFeeSecondM;
        private double rufCreditM;
        private double evTaxFee;
        private double evTaxCredit;

        //FIX 6108 July 11 2008
        private double equalisedHWYFee;
        private double equalisedHWYCredit;

        //FIX 6109 & 6108
        private double cntyRegFeeM;
        /// <summary>
        /// Name kept as spelled; the CntyRegCredimtM property and toString both use it.
        /// </summary>
        private double cntyRegCredimtM;

        //FIX 011258 Mar 2016 - Hybrid Vehicle Indicator and Total Credit/Fee, Electric Credit/Fee in County Registration
        private double hybridFeeM;
        private double hybridCreditM;
        private double electricFeeM;
        private double electricCreditM;

        /// <summary>
        /// Leaves query null, vehicleIds empty, jurisdiction empty and all amounts at zero, for
        /// callers that build the record entirely through the setters.
        /// </summary>
        public VehicleFeeRecord()
        {

        }

        /// <summary>
        /// Copies the query, vehicle ids and jurisdiction first, because every branch below
        /// compares the response's jurisdiction with query.getBaseJurisdiction().
        /// </summary>
        public VehicleFeeRecord(VehicleFeeResponse vehicleFeeResponse)
        {
            query = vehicleFeeResponse.getQuery();
            vehicleIds = vehicleFeeResponse.getAllVehicleIds();
            jurisdiction = vehicleFeeResponse.getJurisdiction();

            VehicleBase theVehicle = null;
            // The new vehicle wins when present; the old vehicle is used only when the response
            // has no new vehicle, so the trailer, special-use and vehicle-type tests below run
            // against whichever one is set.
            if (vehicleFeeResponse.getNewVehicle() == null)
            {
                theVehicle = vehicleFeeResponse.getOldVehicle();
            }
            else
            {
                theVehicle = vehicleFeeResponse.getNewVehicle();
            }

            // Audit path: the jurisdiction must be the base one, and either the computation type
            // equals "AUDIT" exactly (a case-sensitive check) or the end-of-day level matches
            // Mileage or Fleet ignoring case, and trailerOrNot must accept the vehicle. Example: a
            // base jurisdiction, type "AUDIT" and a vehicle that trailerOrNot accepts gives
            // NEW_FEE_AFTER_AUDIT, but type "audit" with level "Vehicle" falls to the else branch.
            if (vehicleFeeResponse.getJurisdiction().Equals(query.getBaseJurisdiction())
                && (query.getFeeComputationType().Equals("AUDIT")
                || StringUtils.equalsIgnoreCaseOr(query.getEodLevel(),
                    new string[] {
                        "Mileage",
                            "Fleet"
                    })
                ) && VehicleFeeProcessor.trailerOrNot(theVehicle, query))
            {
                // between Query.EODlevel* and AUDIT, for EODLevel=FLEET and MILAGE the new fee is final fee, 
                // else the new fee is rounded fee
                feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_AFTER_AUDIT);
                // Pellavel as base jurisdiction overrides the audit figure with the rounded fee, so
                // this check must stay after the audit assignment.
                if (vehicleFeeResponse.getJurisdiction().Equals(Jurisdictions.PELLAVEL) && vehicleFeeResponse.getJurisdiction().Equals(query.getBaseJurisdiction()))
                    feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_AFTER_ROUND);
            }
            else
            {
                // Checking for a non-empty special use first means the comparison only runs on a
                // real value; use code "W" in the NEW_YORK base jurisdiction takes the rounded
                // fee.
                if (!string.IsNullOrEmpty(theVehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(theVehicle.SpecialUseField, new string[] { "W" }) &&
                    vehicleFeeResponse.getJurisdiction().Equals(query.getBaseJurisdiction()) &&
                    vehicleFeeResponse.getJurisdiction().Equals(Jurisdictions.NEW_YORK))
                {
                    feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_AFTER_ROUND);
                }
                else if (vehicleFeeResponse.getNewFleet().CustomHarvester == "Y" && vehicleFeeResponse.getJurisdiction().Equals(query.getBaseJurisdiction()) &&
                    vehicleFeeResponse.getJurisdiction().Equals(Jurisdictions.DALVARO) &&
                    (!StringUtils.equalsIgnoreCaseOr(theVehicle.getVehicleType(),
                                new string[]{
                                            VehicleTypes.ST,
                                            VehicleTypes.UTL,
                                            VehicleTypes.UTS,
                                            VehicleTypes.SMT}))
                    )
                {
                    // Reached only when the fleet's CustomHarvester is exactly "Y" (case-sensitive
                    // ==), the base jurisdiction is DALVARO, and the vehicle type is none of ST,
                    // UTL, UTS or SMT. Example: a harvester fleet with type UTL is excluded and
                    // gets NEW_FEE_AFTER_ROUND instead of CH_REG_FEE.
                    feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CH_REG_FEE);
                }
                else
                {
                    // Default for every case the branches above do not catch, including non-base
                    // jurisdictions.
                    feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_AFTER_ROUND);
                }
            }

            // These four amounts are copied whichever fee branch was taken.
            creditAmount = vehicleFeeResponse.getFinalCreditAmount();
            creditExcessAmount = vehicleFeeResponse.getCreditExcessFees();
            taxFeeAmount = vehicleFeeResponse.getTaxNewFees();
            taxCreditAmount = vehicleFeeResponse.getTaxCreditFees();

            // FIX - BEGIN 07/03/2020 Fix the issue Irp report fee amount is different from the upload amount, J0613MT-956 Fee difference for CreditCash (IRP)
            irpFeeSecondM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_SECOND_HALF_FEE_AFTER_ROUND);
            // FIX - END 07/03/2020

            rufCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_ROAD_FEE);

            // FIX SC 11408, EV
            if (vehicleFeeResponse.getJurisdiction().Equals(query.getBaseJurisdiction()) &&
                vehicleFeeResponse.getJurisdiction().Equals(Jurisdictions.VELVANIA))
            {
                // EV tax fee and credit are filled only when VELVANIA is both the response
                // jurisdiction and the base jurisdiction; otherwise they stay at zero.
                evTaxFee = vehicleFeeResponse.getEVTaxFee();
                evTaxCredit = vehicleFeeResponse.getEVTaxCredit();
            }

        }

        public double getAdvanceTaxAmount()
        {
            return advanceTaxAmount;
        }

        public double getBaseAmount()
        {
            return baseAmount;
        }

        public double getBaseExtraAmount()
        {
            return baseExtraAmount;
        }

        public double getCreditAmount()
        {
            return creditAmount;
        }

        public double getCreditExcessAmount()
        {
            return creditExcessAmount;
        }

        public double getFeeAmount()
        {
            return feeAmount;
        }

        public double getFeeAmount2()
        {
            return feeAmount2;
        }

        public string getJurisdiction()
        {
            return jurisdiction;
        }

        public double getPermitCreditFeeAmount()
        {
            return permitCreditFeeAmount;
        }

        public double getPermitFeeAmount()
        {
            return permitFeeAmount;
        }

        /// <summary>
        /// Overrides the base record's accessor so callers that hold any LogRecord can reach the
        /// query.
        /// </summary>
        override
        public Query getQuery()
        {
            return query;
        }

        public int getResponseStatus()
        {
            return responseStatus;
        }

        public string getTrailerFeeAmount()
        {
            return trailerFeeAmount; // Bug 6937
        }

        public double getVehFullAmount()
        {
            return vehFullAmount;
        }

        public double getAavtM()
        {
            return aavtM;
        }

        public double getAavtCredit()
        {
            return aavtCredit;
        }

        public double getWgtFeeM()
        {
            return wgtFeeM;
        }

        public double getWgtCreditM()
        {
            return wgtCreditM;
        }

        public double getLightVehFeeM()
        {
            return lightVehFeeM;
        }

        public double getLightVehCreditM()
        {
            return lightVehCreditM;
        }

        public double getAgeFeeM()
        {
            return ageFeeM;
        }

        public double getAgeCreditM()
        {
            return ageCreditM;
        }

        public double getBaseCreditM()
        {
            return baseCreditM;
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it show up in this record.
        /// </summary>
        public List<String> getVehicleIds()
        {
            return vehicleIds;
        }

        public void setAdvanceTaxAmount(double d)
        {
            advanceTaxAmount = d;
        }

        public void setBaseAmount(double d)
        {
            baseAmount = d;
        }

        public void setBaseExtraAmount(double d)
        {
            baseExtraAmount = d;
        }

        public void setCreditAmount(double d)
        {
            creditAmount = d;
        }

        public void setCreditExcessAmount(double d)
        {
            creditExcessAmount = d;
        }

        public void setFeeAmount(double d)
        {
            feeAmount = d;
        }

        public void setFeeAmount2(double d)
        {
            feeAmount2 = d;
        }

        /// <summary>
        /// Replaces the jurisdiction with no check; passing null overwrites the empty-string
        /// default.
        /// </summary>
        public void setJurisdiction(string Jurisdictionstring)
        {
            jurisdiction = Jurisdictionstring;
        }

        public void setPermitCreditFeeAmount(double d)
        {
            permitCreditFeeAmount = d;
        }

        public void setPermitFeeAmount(double d)
        {
            permitFeeAmount = d;
        }

        public override void setQuery(Query query)
        {
            this.query = query;
        }

        public void setResponseStatus(int i)
        {
            responseStatus = i;
        }

        public void setTrailerFeeAmount(string TrailerFeeAmountstring)
        {
            trailerFeeAmount = TrailerFeeAmountstring;  // Bug 6937
        }

        public void setVehFullAmount(double d)
        {
            vehFullAmount = d;
        }

        public void setAavtM(double d)
        {
            aavtM = d;
        }

        public void setAavtCredit(double d)
        {
            aavtCredit = d;
        }

        public void setWgtFeeM(double d)
        {
            wgtFeeM = d;
        }

        public void setWgtCreditM(double d)
        {
            wgtCreditM = d;
        }

        public void setLightVehFeeM(double d)
        {
            lightVehFeeM = d;
        }

        public void setLightVehCreditM(double d)
        {
            lightVehCreditM = d;
        }

        public void setAgeFeeM(double d)
        {
            ageFeeM = d;
        }

        public void setAgeCreditM(double d)
        {
            ageCreditM = d;
        }

        public void setBaseCreditM(double d)
        {
            baseCreditM = d;
        }

        /// <summary>
        /// Replaces the list reference; later setVin calls append to the caller's list, and a null
        /// list makes setVin throw.
        /// </summary>
        public void setVehicleIds(List<string> vins)
        {
            vehicleIds = vins;
        }

        /// <summary>
        /// Appends rather than replaces, and does not check for duplicates, so calling it twice
        /// with the same id lists that id twice.
        /// </summary>
        public void setVin(String vin)
        {
            vehicleIds.Add(vin);
        }

        public double getTaxFeeAmount()
        {
            return taxFeeAmount;
        }

        public double getTaxCreditAmount()
        {
            return taxCreditAmount;
        }

        // FIX 6108 July 11 2008
        public double EqualisedHWYFee
        {
            get { return equalisedHWYFee; }
            set { this.equalisedHWYFee = value; }
        }

        public double EqualisedHWYCredit
        {
            get { return equalisedHWYCredit; }
            set { this.equalisedHWYCredit = value; }
        }

        // FIX 6109 & 6108

        public double CntyRegFeeM
        {
            get { return cntyRegFeeM; }
            set { this.cntyRegFeeM = value; }
        }

        public double CntyRegCredimtM
        {
            get { return cntyRegCredimtM; }
            set { this.cntyRegCredimtM = value; }
        }

        //FIX 011258 Mar 2016 - Hybrid Vehicle Indicator and Total Credit/Fee, Electric Credit/Fee in County Registration

        public double HybridFeeM
        {
            get { return hybridFeeM; }
            set { this.hybridFeeM = value; }
        }

        public double HybridCreditM
        {
            get { return hybridCreditM; }
            set { this.hybridCreditM = value; }
        }

        public double ElectricFeeM
        {
            get { return electricFeeM; }
            set { this.electricFeeM = value; }
        }

        public double ElectricCreditM
        {
            get { return electricCreditM; }
            set { this.electricCreditM = value; }
        }

        public double getIrpFeeSecondM()
        {
            return irpFeeSecondM;
        }

        public void setIrpFeeSecondM(double irpFeeSecondM)
        {
            this.irpFeeSecondM = irpFeeSecondM;
        }

        public double getrufCreditM()
        {
            return rufCreditM;
        }

        public void setrufCreditM(double rufCreditM)
        {
            this.rufCreditM = rufCreditM;
        }

        public double getEVTaxFee()
        {
            return evTaxFee;
        }

        public void setEVTaxFee(double evTaxFee)
        {
            this.evTaxFee = evTaxFee;
        }

        public double getEVTaxCredit()
        {
            return evTaxCredit;
        }

        public void setEVTaxCredit(double evTaxCredit)
        {
            this.evTaxCredit = evTaxCredit;
        }

        /// <summary>
        /// An ordinary method, not an override of Object.ToString, so it must be called by name;
        /// string formatting and concatenation of the record will not use it.
        /// </summary>
        public String toString()
        {

            StringBuilder buffer = new StringBuilder();
            buffer.Append("VehicleFeeRecord=[query=");
            buffer.Append(query);
            buffer.Append(", vehicleIds=");
            // A null list appends nothing after "vehicleIds="; ids A and B print as "[A, B]".
            buffer.Append(vehicleIds == null ? null : "[" + String.Join(", ", vehicleIds) + "]");
            buffer.Append(", jurisdiction=");
            buffer.Append(jurisdiction);
            buffer.Append(", feeAmount=");
            // Doubles are appended with StringBuilder.Append(double), so they are formatted by the
            // current culture, for example 12.5 may print as "12,5".
            buffer.Append(feeAmount);
            buffer.Append(", feeAmount2=");
            buffer.Append(feeAmount2);
            buffer.Append(", vehicleFullMonth=");
            buffer.Append(vehFullAmount);
            buffer.Append(", creditAmount=");
            buffer.Append(creditAmount);
            buffer.Append(", creditExcessAmount=");
            buffer.Append(creditExcessAmount);
            buffer.Append(", permitFeeAmount=");
            buffer.Append(permitFeeAmount);
            buffer.Append(", trailerFeeAmount="); // Bug 6937
            // The trailer fee is appended as stored text, so an unset value prints nothing after
            // the label.
            buffer.Append(trailerFeeAmount);
            buffer.Append(", permitCreditFeeAmount=");
            buffer.Append(permitCreditFeeAmount);
            buffer.Append(", baseAmount=");
            buffer.Append(baseAmount);
            buffer.Append(", advanceTaxAmount=");
            buffer.Append(advanceTaxAmount);
            buffer.Append(", baseExtraAmount=");
            buffer.Append(baseExtraAmount);
            buffer.Append(", taxFeeAmount=");
            buffer.Append(taxFeeAmount);
            buffer.Append(", taxCreditAmount=");
            buffer.Append(taxCreditAmount);
            buffer.Append(", aavtM=");
            buffer.Append(aavtM);
            buffer.Append(", aavtCredit=");
            buffer.Append(aavtCredit);
            buffer.Append(", wgtFeeM=");
            buffer.Append(wgtFeeM);
            buffer.Append(", wgtCreditM=");
            buffer.Append(wgtCreditM);
            buffer.Append(", lightVehFeeM=");
            buffer.Append(lightVehFeeM);
            buffer.Append(", lightVehCreditM=");
            buffer.Append(lightVehCreditM);
            buffer.Append(", ageFeeM=");
            buffer.Append(ageFeeM);
            buffer.Append(", ageCreditM=");
            buffer.Append(ageCreditM);
            buffer.Append(", baseCreditM=");
            buffer.Append(baseCreditM);
            //FIX 6108
            buffer.Append(", equalisedHWYFee=");
            buffer.Append(equalisedHWYFee);
            buffer.Append(", equalisedHWYCredit=");
            buffer.Append(equalisedHWYCredit);

            // FIX 6109 & 6108
            buffer.Append(", cntyRegFeeM=");
            buffer.Append(cntyRegFeeM);
            buffer.Append(", cntyRegCredimtM=");
            buffer.Append(cntyRegCredimtM);
            return buffer.ToString();
        }
    }
}
