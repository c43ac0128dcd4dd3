/*
 * Holds one vehicle fee calculation result as a flat set of values for logging, filled once from a
 * VehicleFeeResponse. The second constructor takes the query, the vehicle ids and several dozen
 * doubles from the response, each through getDoubleValue with a HandCalcKeys constant, so what the
 * record holds depends on what the response returns for those keys. Apart from one sum in the
 * constructor, no value is derived from another, and no accessor recomputes anything. After
 * construction, any value can be read or replaced through Java-style get/set pairs or through C#
 * properties, and toString renders only the query, the ids and tagCreditM.
 */
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using Microsoft.Extensions.Configuration;
using Serilog;
using System.Data.SqlClient;




namespace com.welvidex.feecalc.log
{
    public class VehicleFeeBaseRecord : LogRecord
    {
        /// <summary>
        /// The request the response answered. It stays null under the parameterless constructor,
        /// and toString then writes nothing after "query=".
        /// </summary>
        private Query query;
        /// <summary>
        /// Starts as an empty list, so a record made by the parameterless constructor prints an
        /// empty id list. The response constructor replaces it with whatever list getAllVehicleIds
        /// returns, and setVehicleIds may also store null, which toString tolerates.
        /// </summary>
        private List<string> vehicleIds = new List<string>();
        /// <summary>
        /// New second-half value, read from NEW_SECOND_HALF_FEE_AFTER_ROUND. permitCreditFeeM holds
        /// the matching OLD_ key.
        /// </summary>
        private double irpFeeSecondM;
        /// <summary>
        /// Neither constructor assigns this, so it stays null until setTrailerFeeFlag is called.
        /// </summary>
        private string trailerFeeFlag;
        private double permitCreditFeeM;
        /// <summary>
        /// Read from NEW_ADVALOREM_FEE. Its OLD_ADVALOREM_FEE counterpart is adValoremCredit.
        /// </summary>
        private double advaloremTaxM;

        /// <summary>
        /// Read from NEW_FEE_BEFORE_ROUND. The after-round value of the same fee goes into the
        /// BaseMRounded auto-property, not into a field declared here.
        /// </summary>
        private double baseM;
        /// <summary>
        /// Read from OLD_WGT_FEE, while NEW_WGT_FEE goes into baseRegM, so these two fields form an
        /// old/new pair despite their names.
        /// </summary>
        private double baseExtraM;


        /// <summary>
        /// Read from NEW_COUNTY_FEE_AFTER_ROUND, the same key as countyRegFee, so both hold equal
        /// values after construction until a setter changes one of them.
        /// </summary>
        private double tagCreditM;
        /// <summary>
        /// Neither constructor assigns this, so it reads 0 until setResponseStatus is called.
        /// </summary>
        private int responseStatus;

        // Pass through return
        private double dhbtfReg;
        private double cleanAir;
        private double dhbtfEmm;
        private double mtaDiesel;
        private double mtaFee;
        /// <summary>
        /// The credit fields from here through mtaCredit come from *_CRD keys, except
        /// cleanAirCredit, which comes from CLEAN_AIR_CR_COMPUTE, and baseCredit, which comes from
        /// CREDIT_FINAL_FEE.
        /// </summary>
        private double dhbtfRegCredit;
        private double dhbtfEmmCredit;
        private double cleanAirCredit;
        private double baseCredit;
        private double mtaDieselCredit;
        private double mtaCredit;
        // Credit Return
        private double cmvFee;
        private double chFee;
        private double cmvCreditM;
        private double cmvDiscountPerc;
        private double adValoremCredit;
        private double weightExcessCredit;
        private double backfee;
        /// <summary>
        /// Holds a sum of two response values computed once in the constructor; later changes go
        /// only through the CntyBackFeePenalty setter.
        /// </summary>
        private double cntyBackFeePenalty;
        private double trailerFeeM;
        private double trailerCreditM;
        /// <summary>
        /// The four feeShedule fields are exposed through the FeeSchedule1, FeeSchedule2 and
        /// matching Credit properties, whose spelling differs from the field names.
        /// </summary>
        private double feeShedule1;
        private double feeShedule1Credit;
        private double feeShedule2;
        private double feeShedule2Credit;
        private double vehicleSeatFees;
        private double vehicleSeatCredit;
        private double vehicleSeatExcessCredit;
        private double rufTaxM;
        private double rufCreditM;
        /// <summary>
        /// Read from NEW_WGT_FEE and exposed only through getbaseRegM and setbaseRegM.
        /// </summary>
        private double baseRegM;
        private double ageFeeM;
        private double ageCreditM;
        private double weightCreditM;
        /// <summary>
        /// Assigned in the constructor through the WeightFeeM property, whose setter writes this
        /// field.
        /// </summary>
        private double weightFeeM;
        /// <summary>
        /// Read from the same key as baseCntyRegM, so the two start equal.
        /// </summary>
        private double baseRegfeem;
        /// <summary>
        /// Read from the same key as baseCntyRegCreditM, so the two start equal.
        /// </summary>
        private double baseRegCreditM;
        private double lightVehicleFeeM;
        private double lightVehicleCreditM;
        private double equalHwyFeeM;
        private double equalHwyCreditM;
        private double baseCntyRegM;
        private double baseCntyRegCreditM;
        private double baseCntyRegExtraCreditM;
        /// <summary>
        /// taxM and taxCreditM are assigned through the TaxM and TaxCreditM properties, which write
        /// straight to them.
        /// </summary>
        private double taxM;
        private double taxCreditM;
        private double taxExcessCreditM;
        private double countyRegFee;
        private double countyRegCredit;
        private double hybridFee;
        private double hybridCredit;
        private double electricFee;
        private double electricCredit;
        private double exitTax;
        private double exitTaxCreditM;

        /// <summary>
        /// Leaves every double at 0, query and trailerFeeFlag null, and vehicleIds as an empty
        /// list. Callers fill the record through the setters.
        /// </summary>
        public VehicleFeeBaseRecord()
        {
        }

        /// <summary>
        /// Requires a non-null response, since the first statement calls a method on it. Each
        /// assignment reads its own key and none reads another field, so the statements can be
        /// reordered freely. The responseStatus and trailerFeeFlag values are not taken from the
        /// response.
        /// </summary>
        public VehicleFeeBaseRecord(VehicleFeeResponse vehicleFeeResponse)
        {
            query = vehicleFeeResponse.getQuery();
            // The field keeps the list object returned here, so any later change to that list
            // shows up in this record and in toString.
            vehicleIds = vehicleFeeResponse.getAllVehicleIds();
            tagCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND);
            irpFeeSecondM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_SECOND_HALF_FEE_AFTER_ROUND);
            // Old second-half value, paired with irpFeeSecondM above.
            permitCreditFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_SECOND_HALF_FEE_AFTER_ROUND);
            // pass through return
            dhbtfReg = vehicleFeeResponse.getDoubleValue(HandCalcKeys.DHBTF_REG_FEE);
            cleanAir = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CLEAN_AIR_FEE);
            dhbtfEmm = vehicleFeeResponse.getDoubleValue(HandCalcKeys.DHBTF_EMM);
            mtaDiesel = vehicleFeeResponse.getDoubleValue(HandCalcKeys.MTA_DIESEL);
            mtaFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.MTA);

           
            dhbtfRegCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.DHBTF_REG_CRD);
            dhbtfEmmCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.DHBTF_EMM_CRD);
            // The base credit comes from CREDIT_FINAL_FEE, not from a key named like the other
            // pass-through credits.
            baseCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CREDIT_FINAL_FEE);
            baseRegCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);

            cleanAirCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CLEAN_AIR_CR_COMPUTE);
            mtaDieselCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.MTA_DIESEL_CRD);
            mtaCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.MTA_CRD);

            //base
            baseM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_BEFORE_ROUND);
            // BaseMRounded is an auto-property, so the rounded value lives only there, beside the
            // unrounded baseM.
            BaseMRounded = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_FEE_AFTER_ROUND);

            // Credit Return
            cmvFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CMV_REG_FEE);
            chFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CH_REG_FEE);
            cmvCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CMV_REG_CREDIT_FEE);
            cmvDiscountPerc = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_CMV_DISC_PERC);
            advaloremTaxM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_ADVALOREM_FEE);
            adValoremCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_ADVALOREM_FEE);
            weightExcessCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND);

            weightCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND);
            // Goes through the property setter, which stores into weightFeeM, just like the direct
            // field writes around it.
            WeightFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND); 
            // RegCreditM through UnladenWgtFee2M are auto-properties with no declared fields, so
            // these values are reachable only through the properties.
            RegCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_REG_FEE);
            RegFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_REG_FEE);
            RegCredit2M = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_REG2_FEE);
            RegFee2M = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_REG2_FEE);
            // The key names use the spelling UNLEADEN while the properties say Unladen.
            UnladenWgtCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE);
            UnladenWgtFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE);
            UnladenWgtCredit2M = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2);
            UnladenWgtFee2M = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2);
            // The TaxCreditM and TaxM setters write taxCreditM and taxM, so these lines fill those
            // fields.
            TaxCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND);
            TaxM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND);
            taxExcessCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND);
            ageFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND);
            ageCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND);
            baseRegfeem= vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            lightVehicleFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M);
            lightVehicleCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M);
            equalHwyFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND);
            equalHwyCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND);
            baseCntyRegM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            baseCntyRegCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            // Extra county registration credit, exposed as BaseCntyRegExtraCreditM.
            baseCntyRegExtraCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M_ROUND);
            backfee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_BACK_FEE_RATE);
            // Adds the per-unit back registration fee to the county back registration fee. For
            // example, 10.0 and 2.5 give 12.5. If both reads return 0, the penalty is 0.
            cntyBackFeePenalty = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE) +
                vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE);
            countyRegFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND);
            countyRegCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_COUNTY_FEE_AFTER_ROUND);
            hybridFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND);
            hybridCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND);
            electricFee = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND);
            electricCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND);

            // trailer fee
            trailerFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_TRAILER_FEE_RATE);
            trailerCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_TRAILER_FEE_RATE);
            feeShedule1 = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1);
            feeShedule1Credit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1);
            feeShedule2 = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_2);
            feeShedule2Credit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_2);
            vehicleSeatFees = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_SEAT_FEE);
            vehicleSeatCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_SEAT_FEE);
            // Excess credit for seats, read from a separate key rather than computed from the seat
            // fee and credit above.
            vehicleSeatExcessCredit = vehicleFeeResponse.getDoubleValue(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND);

            exitTax = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
            exitTaxCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
            // The ruf pair and the weight pair below are exposed only through the lowercase
            // get/set methods at the end of the class.
            rufTaxM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
            rufCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_VEHICLE_ROAD_FEE);
            // NEW_WGT_FEE goes into baseRegM and OLD_WGT_FEE into baseExtraM.
            baseRegM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_WGT_FEE);
            baseExtraM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_WGT_FEE);

        }

        /// <summary>
        /// Lowercase, so it neither overrides object.ToString nor hides it. Code that calls
        /// ToString, including string interpolation, gets the default type name instead of this
        /// text.
        /// </summary>
        public string toString()
        { 
            StringBuilder ss = new StringBuilder();
            ss.Append("VehicleFeeRecord=[query=");
            // StringBuilder.Append with an object uses the query's ToString and appends nothing
            // when query is null.
            ss.Append(query);
            ss.Append(", vehicleIds=");
            // The ids are joined with commas. A null list appends nothing.
            ss.Append(vehicleIds == null ? null : string.Join(", ", vehicleIds));
            // For example, with ids A and B and tagCreditM 12.5, the result is
            // "VehicleFeeRecord=[query=<query text>, vehicleIds=A, B, tagCreditM=12.5".
            ss.Append(", tagCreditM=");
            ss.Append(tagCreditM);

            return ss.ToString();

        }


      

      
        /// <summary>
        /// The Java-style get/set pairs read and write their fields directly, with no checks or
        /// rounding.
        /// </summary>
        public double getAdvaloremTaxM() {
            return advaloremTaxM;
        }

        public void setAdvaloremTaxM(double advaloremTaxM) {
            this.advaloremTaxM = advaloremTaxM;
        }      

        /// <summary>
        /// Returns the OLD_WGT_FEE value, despite the accessor's name.
        /// </summary>
        public double getBaseExtraM() {
            return baseExtraM;
        }

        public void setBaseExtraM(double baseExtraM) {
            this.baseExtraM = baseExtraM;
        }

        /// <summary>
        /// The unrounded base value. BaseMRounded holds the rounded one.
        /// </summary>
        public double getBaseM() {
            return baseM;
        }

        public void setBaseM(double baseM) {
            this.baseM = baseM;
        }      

      

      

        /// <summary>
        /// The new second-half value. getPermitCreditFeeM returns the old one.
        /// </summary>
        public double getIrpFeeSecondM() {
            return irpFeeSecondM;
        }

        public void setIrpFeeSecondM(double irpFeeSecondM) {
            this.irpFeeSecondM = irpFeeSecondM;
        }

        public double getPermitCreditFeeM() {
            return permitCreditFeeM;
        }

        public void setPermitCreditFeeM(double permitCreditFeeM) {
            this.permitCreditFeeM = permitCreditFeeM;
        }

      

      

        /// <summary>
        /// Returns the stored reference, or null when the parameterless constructor was used and
        /// setQuery was never called.
        /// </summary>
        public Query getQuery() {
            return query;
        }

        public void setQuery(Query query) {
            this.query = query;
        }

        /// <summary>
        /// Reads 0 unless setResponseStatus was called, since neither constructor assigns it.
        /// </summary>
        public int getResponseStatus() {
            return responseStatus;
        }

        public void setResponseStatus(int responseStatus) {
            this.responseStatus = responseStatus;
        }

        /// <summary>
        /// Equals CountyRegFee right after the response constructor runs.
        /// </summary>
        public double getTagCreditM() {
            return tagCreditM;
        }

        public void setTagCreditM(double tagCreditM) {
            this.tagCreditM = tagCreditM;
        }

        /// <summary>
        /// Returns null unless setTrailerFeeFlag was called.
        /// </summary>
        public string getTrailerFeeFlag() {
            return trailerFeeFlag;
        }

        public void setTrailerFeeFlag(string trailerFeeFlag) {
            this.trailerFeeFlag = trailerFeeFlag;
        }

        /// <summary>
        /// Returns the record's own list, not a copy, so callers that add or remove ids change this
        /// record.
        /// </summary>
        public List<string> getVehicleIds() {
            return vehicleIds;
        }

      

        /// <summary>
        /// Stores the given reference as is, including null. toString then appends nothing after
        /// "vehicleIds=".
        /// </summary>
        public void setVehicleIds(List<string> vehicleIds) {
            this.vehicleIds = vehicleIds;
        }
        /// <summary>
        /// The C# properties from here on expose the same kind of fields as the get/set pairs, one
        /// property per field, with plain reads and writes.
        /// </summary>
        public double DHBTFRegFee
        {   get
            {
                return dhbtfReg;
            }
            set { dhbtfReg = value; }
        }
        

        public double CleanAirFee
        {
            get
            {
                return cleanAir;
            }
            set { cleanAir = value; }
        }

        public double DHBTFEmm
        {
            get
            {
                return dhbtfEmm;
            }
            set { dhbtfEmm = value; }
        }
        public double MtaDiesel
        {
            get
            {
                return mtaDiesel;
            }
            set { mtaDiesel = value; }
        }
        public double MTA
        {
            get
            {
                return mtaFee;
            }
            set { mtaFee = value; }
        }

        public double DHBTFRegCredit
        {
            get
            {
                return dhbtfRegCredit;
            }
            set { dhbtfRegCredit = value; }
        }
        public double DHBTFEmmCredit
        {
            get
            {
                return dhbtfEmmCredit;
            }
            set { dhbtfEmmCredit = value; }
        }

        public double CleanAirCredit
        {
            get
            {
                return cleanAirCredit;
            }
            set { cleanAirCredit = value; }
        }

        /// <summary>
        /// Backed by baseCredit, filled from CREDIT_FINAL_FEE.
        /// </summary>
        public double BaseCredit
        {
            get
            {
                return baseCredit;
            }
            set { baseCredit = value; }
        }
        public double MtaDieselCredit
        {
            get
            {
                return mtaDieselCredit;
            }
            set { mtaDieselCredit = value; }
        }
        public double MTACredit
        {
            get
            {
                return mtaCredit;
            }
            set { mtaCredit = value; }
        }



        public double CMVFee
        {
            get
            {
                return cmvFee;
            }
            set { cmvFee = value; }
        }

        public double CHFee
        {
            get
            {
                return chFee;
            }
            set { chFee = value; }
        }

        /// <summary>
        /// Backed by cmvCreditM, so the property name and the field name differ.
        /// </summary>
        public double CMVCreditFee
        {
            get
            {
                return cmvCreditM;
            }
            set { cmvCreditM = value; }
        }

        /// <summary>
        /// Read from NEW_CMV_DISC_PERC and stored as received, with no scaling.
        /// </summary>
        public double CMVDiscountPerc
        {
            get
            {
                return cmvDiscountPerc;
            }
            set { cmvDiscountPerc = value; }
        }


        public double AdValoremCredit
        {
            get
            {
                return adValoremCredit;
            }
            set { adValoremCredit = value; }
        }

        /// <summary>
        /// Read from WEIGHT_EXCESS_CREDIT_M_ROUND, separate from WeightCreditM.
        /// </summary>
        public double WeightExcessCredit
        {
            get
            {
                return weightExcessCredit;
            }
            set { weightExcessCredit = value; }
        }

        public double AgeFeeM
        {
            get
            {
                return ageFeeM;
            }
            set { ageFeeM = value; }
        }
        public double AgeCreditM
        {
            get
            {
                return ageCreditM;
            }
            set { ageCreditM = value; }
        }

        public double WeightCreditM
        {
            get
            {
                return weightCreditM;
            }
            set { weightCreditM = value; }
        }
        /// <summary>
        /// The constructor assigns through this property, so its setter is where the new weight fee
        /// is stored.
        /// </summary>
        public double WeightFeeM
        {
            get
            {
                return weightFeeM;
            }
            set { weightFeeM= value; }
        }
        /// <summary>
        /// RegFeeM and the Reg/UnladenWgt properties below are auto-properties with no declared
        /// fields, set from the NEW_/OLD_ REG and unladen weight keys.
        /// </summary>
        public double RegFeeM{ get; set; }

        public double  RegCreditM { get; set; }
        public double  RegFee2M{ get; set; }

        public double  RegCredit2M{ get; set; }
        public double UnladenWgtFeeM { get; set; }
         public double  UnladenWgtCreditM{ get; set; }
         public double UnladenWgtFee2M { get; set; }
        public double UnladenWgtCredit2M{ get; set; }

        /// <summary>
        /// Backed by baseRegfeem, which starts equal to BaseCntyRegM because both come from the
        /// same key.
        /// </summary>
        public double BaseRegfeem
        {
            get
            {
                return baseRegfeem;
            }
            set { baseRegfeem= value; }
        }
       
        /// <summary>
        /// Starts equal to BaseCntyRegCreditM, since both read
        /// OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND.
        /// </summary>
        public double BaseRegCreditM
        {
            get
            {
                return baseRegCreditM;
            }
            set { baseRegCreditM = value; }
        }
        public double LightVehicleFeeM
        {
            get
            {
                return lightVehicleFeeM;
            }
            set { lightVehicleFeeM = value; }
        }
        public double LightVehicleCreditM
        {
            get
            {
                return lightVehicleCreditM;
            }
            set { lightVehicleCreditM = value; }
        }
        public double EqualHwyFeeM
        {
            get
            {
                return equalHwyFeeM;
            }
            set { equalHwyFeeM = value; }
        }
        public double EqualHwyCreditM
        {
            get
            {
                return equalHwyCreditM;
            }
            set { equalHwyCreditM = value; }
        }
        /// <summary>
        /// Holds the same value as BaseRegfeem after construction, but the two are stored
        /// separately, so setting one leaves the other unchanged.
        /// </summary>
        public double BaseCntyRegM
        {
            get
            {
                return baseCntyRegM;
            }
            set { baseCntyRegM = value; }
        }
        /// <summary>
        /// Stored separately from BaseRegCreditM, though both start from the same key.
        /// </summary>
        public double BaseCntyRegCreditM
        {
            get
            {
                return baseCntyRegCreditM;
            }
            set { baseCntyRegCreditM = value; }
        }
        /// <summary>
        /// Read from OLD_CNTY_EXCESS_CREDIT_M_ROUND.
        /// </summary>
        public double BaseCntyRegExtraCreditM
        {
            get
            {
                return baseCntyRegExtraCreditM;
            }
            set { baseCntyRegExtraCreditM = value; }
        }

        /// <summary>
        /// Read from NEW_BACK_FEE_RATE. It is not part of CntyBackFeePenalty.
        /// </summary>
        public double BackFee
        {
            get
            {
                return backfee;
            }
            set { backfee = value; }
        }


        /// <summary>
        /// The constructor sets this to the sum of two back registration fees. The setter replaces
        /// that sum outright, and nothing re-adds the parts.
        /// </summary>
        public double CntyBackFeePenalty
        {
            get
            {
                return cntyBackFeePenalty;
            }
            set { cntyBackFeePenalty = value; }
        }
        /// <summary>
        /// New trailer value. TrailerCreditM holds the old one.
        /// </summary>
        public double TrailerFeeM
        {
            get
            {
                return trailerFeeM;
            }
            set { trailerFeeM = value; }
        }
        public double TrailerCreditM
        {
            get
            {
                return trailerCreditM;
            }
            set { trailerCreditM = value; }
        }

        /// <summary>
        /// Backed by taxM, which the constructor fills through this setter.
        /// </summary>
        public double TaxM
        {
            get
            {
                return taxM;
            }
            set { taxM = value; }
        }


        public double TaxCreditM
        {
            get
            {
                return taxCreditM;
            }
            set { taxCreditM= value; }
        }

        /// <summary>
        /// Read from VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, separate from TaxCreditM.
        /// </summary>
        public double TaxExcessCreditM
        {
            get
            {
                return taxExcessCreditM;
            }
            set { taxExcessCreditM = value; }
        }

        /// <summary>
        /// Equals getTagCreditM right after construction, because both fields read the same key.
        /// </summary>
        public double CountyRegFee
        {
            get
            {
                return countyRegFee;
            }
            set { countyRegFee = value; }
        }

        public double CountyRegCredit
        {
            get
            {
                return countyRegCredit;
            }
            set { countyRegCredit = value; }
        }
      

        /// <summary>
        /// The hybrid and electric fee/credit pairs each map one NEW_ and one OLD_ after-round key.
        /// </summary>
        public double HybridFee
        {
            get
            {
                return hybridFee;
            }
            set { hybridFee = value; }
        }
        public double HybridCredit
        {
            get
            {
                return hybridCredit;
            }
            set { hybridCredit = value; }
        }
        public double ElectricFee
        {
            get
            {
                return electricFee;
            }
            set { electricFee = value; }
        }
        public double ElectricCredit
        {
            get
            {
                return electricCredit;
            }
            set { electricCredit = value; }
        }
        /// <summary>
        /// The FeeSchedule properties expose the feeShedule fields, so a search for the property
        /// name won't find the fields.
        /// </summary>
        public double FeeSchedule1
        {
            get
            {
                return feeShedule1;
            }
            set { feeShedule1 = value; }
        }
        public double FeeSchedule2
        {
            get
            {
                return feeShedule2;
            }
            set { feeShedule2 = value; }
        }
        public double FeeSchedule1Credit
        {
            get
            {
                return feeShedule1Credit;
            }
            set { feeShedule1Credit = value; }
        }
        public double FeeSchedule2Credit
        {
            get
            {
                return feeShedule2Credit;
            }
            set { feeShedule2Credit = value; }
        }
        public double VehicleSeatFees
        {
            get
            {
                return vehicleSeatFees;
            }
            set { vehicleSeatFees = value; }
        }
        public double VehicleSeatCredit
        {
            get
            {
                return vehicleSeatCredit;
            }
            set { vehicleSeatCredit = value; }
        }
        /// <summary>
        /// Read from VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND.
        /// </summary>
        public double VehicleSeatExcessCredit
        {
            get
            {
                return vehicleSeatExcessCredit;
            }
            set { vehicleSeatExcessCredit = value; }
        }
        /// <summary>
        /// An auto-property with no declared field, set from NEW_FEE_AFTER_ROUND, beside the
        /// unrounded baseM.
        /// </summary>
        public double BaseMRounded { get; set; }

        /// <summary>
        /// New exit tax. ExitTaxCreditM holds the OLD_ key value.
        /// </summary>
        public double ExitTax
        {
            get
            {
                return exitTax;
            }
            set { exitTax = value; }
        }
        public double ExitTaxCreditM
        {
            get
            {
                return exitTaxCreditM;
            }
            set { exitTaxCreditM = value; }
        }
        /// <summary>
        /// The lowercase accessors here are the only way to reach rufTaxM, rufCreditM and baseRegM.
        /// </summary>
        public double getrufTaxM()
        {
            return rufTaxM;
        }

        public void setrufTaxM(double rufTaxM)
        {
            this.rufTaxM = rufTaxM;
        }

        /// <summary>
        /// Returns the OLD_VEHICLE_ROAD_FEE value.
        /// </summary>
        public double getrufCreditM()
        {
            return rufCreditM;
        }

        public void setrufCreditM(double rufCreditM)
        {
            this.rufCreditM = rufCreditM;
        }

        /// <summary>
        /// Returns the NEW_WGT_FEE value. getBaseExtraM returns its OLD_ counterpart.
        /// </summary>
        public double getbaseRegM()
        {
            return baseRegM;
        }

        public void setbaseRegM(double baseRegM)
        {
            this.baseRegM = baseRegM;
        }


    }
}
