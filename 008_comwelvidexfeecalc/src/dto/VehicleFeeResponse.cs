/*
 * Collects the itemized results of one vehicle fee calculation as an ordered list of key/value log
 * entries and returns them as numeric fees and credits. Calculation code records each step through
 * set, which appends an entry. When hand logging is on, either through the query's flag or the
 * hand-calc-enabled configuration switch, set also copies the entry into a HandCalcRecord built
 * from the same query, jurisdiction, fleets and vehicles. Readers fetch values by key through
 * getValue and the typed getters, which give 0 for an absent key. Later adjustments go through
 * setExistingValue, which overwrites matching entries in both the list and the hand record. The
 * three record factory methods each build a new record object from this instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;

namespace com.welvidex.feecalc.dto
{
    /// <summary>
    /// Entries stay in insertion order and a key may repeat. Lookups take the first entry for a
    /// key, except getValue2nd, which takes the second.
    /// </summary>
    public class VehicleFeeResponse
    {
        /// <summary>
        /// Supplies the hand-log flag read by set and setExistingValue. It is dereferenced whenever
        /// a hand record exists, so it must be set before those calls in that case.
        /// </summary>
        private Query query;
        /// <summary>
        /// Starts empty and is replaced wholesale by setAdminFeeMap, which also passes the new map
        /// to the hand record.
        /// </summary>
        private Dictionary<string, decimal> adminFeeMap = new Dictionary<string, decimal>();
        /// <summary>
        /// Defaults to an empty list. The constructor replaces it with the identical-vehicle ids of
        /// the new vehicle, or of the old vehicle when there is no new one.
        /// </summary>
        private List<string> allVehicleIds = new List<string>();
        /// <summary>
        /// String form read from objJurisdiction at construction. setJurisdiction changes only this
        /// string, not the object returned by getJurisdictionObject.
        /// </summary>
        private string jurisdiction;
        private string supplementType;
        private string serviceType;
        private string implementationType;
        /// <summary>
        /// Ordered log of LogRecordEntry items, numbered from 1 in insertion order. The same key
        /// can appear more than once. Every read casts items to LogRecordEntry, so nothing else may
        /// be stored here.
        /// </summary>
        private ArrayList recordEntries = new ArrayList();
        /// <summary>
        /// Null after the parameterless constructor until setHandLog is called. set skips it while
        /// null, but setExistingValue, setAdminFeeMap, setSupplementType and setImplementationType
        /// call into it without a check.
        /// </summary>
        private HandCalcRecord handCalcRecord;
        /// <summary>
        /// True unless setWriteResponse changes it; this class only stores the flag and reports it
        /// through isWriteResponse.
        /// </summary>
        private bool writeResponse = true;
        private Jurisdiction objJurisdiction;
        private FleetBase newFleet;
        private VehicleBase newVehicle;
        private FleetBase oldFleet;
        private VehicleBase oldVehicle;
        private WeightGroupBase weightGroup;
        private WeightGroupBase oldWeightGroup;
        /// <summary>
        /// Stays null until setErrorResponse is called, which is what hasErrorResponse tests.
        /// </summary>
        private VehicleErrorResponse errorResponse;

        /// <summary>
        /// Leaves the query, jurisdiction, vehicles and hand record null. A caller must supply a
        /// query and a hand record through setQuery and setHandLog before using methods that
        /// dereference them.
        /// </summary>
        public VehicleFeeResponse()
        {
        }
        /// <summary>
        /// The jurisdiction argument must not be null, because its string form is read right after
        /// the hand record is built. The hand record receives the same seven inputs, so both start
        /// from one snapshot of the query, fleets and vehicles. Either vehicle may be null; if both
        /// are null the vehicle id list stays empty.
        /// </summary>
        public VehicleFeeResponse(Query query, Jurisdiction jurisdiction, FleetBase newFleet, VehicleBase newVehicle,
            FleetBase oldFleet, VehicleBase oldVehicle, string serviceType)
        {
            this.query = query;
            this.objJurisdiction = jurisdiction;
            this.newFleet = newFleet;
            this.newVehicle = newVehicle;
            this.oldFleet = oldFleet;
            this.oldVehicle = oldVehicle;
            handCalcRecord = new HandCalcRecord(query, jurisdiction, newFleet, newVehicle, oldFleet, oldVehicle, serviceType);
            this.jurisdiction = objJurisdiction.getJurisdiction();
            // The new vehicle takes precedence: when both vehicles are present, the ids come from
            // the new one and the old vehicle's list is ignored.
            if (newVehicle != null)
            {
                allVehicleIds = newVehicle.getIdenticalVehicles();
            }
            else if (oldVehicle != null)
            {
                allVehicleIds = oldVehicle.getIdenticalVehicles();
            }

            // serviceType is assigned after the hand record is built, but the hand record already
            // received the same value as a constructor argument.
            this.serviceType = serviceType;
        }
        /// <summary>
        /// Runs the seven-argument constructor first, so the hand record is built without the
        /// weight groups. The weight groups are only stored on this object.
        /// </summary>
        public VehicleFeeResponse(Query query, Jurisdiction jurisdiction, FleetBase newFleet, VehicleBase newVehicle,
            FleetBase oldFleet, VehicleBase oldVehicle, string serviceType, WeightGroupBase weightGroup,
            WeightGroupBase oldWeightGroup)
            : this(query, jurisdiction, newFleet, newVehicle, oldFleet, oldVehicle, serviceType)
        {
            this.weightGroup = weightGroup;
            this.oldWeightGroup = oldWeightGroup;
        }
        /// <summary>
        /// Can return null after the parameterless constructor. set checks for that; several other
        /// methods do not.
        /// </summary>
        public HandCalcRecord getHandCalcRecord()
        {
            return handCalcRecord;
        }
        /// <summary>
        /// Each call builds a fresh VehicleFeeRecord from this instance rather than returning a
        /// cached one. The two factory methods below behave the same way for their record types.
        /// </summary>
        public VehicleFeeRecord getVehicleFeeRecord()
        {
            return new VehicleFeeRecord(this);
        }
        public VehicleFeeBaseRecord getVehicleFeeBaseRecord()
        {
            return new VehicleFeeBaseRecord(this);
        }
        public VehicleSuppFeeRecord getVehicleSuppFeeRecord()
        {
            return new VehicleSuppFeeRecord(this);
        }
        /// <summary>
        /// Always appends, even when the key already exists, so a repeated key produces several
        /// entries and getValue keeps returning the earliest one. The sequence number is the list
        /// size plus one; for example, with three entries the new one is numbered 4. The hand
        /// record copy is made only when a hand record exists and either the query's hand-log flag
        /// or the hand-calc-enabled configuration switch is true.
        /// </summary>
        public void set(String key, Object value)
        {
            recordEntries.Add(new LogRecordEntry(recordEntries.Count + 1, key, value));
            // If Hand Log is enabled then only write in handCalcRecord
            if (this.getHandCalcRecord() != null && (this.getQuery().isHandLogEnables()
                || util.ConfigManager.getBooleanValue("feecalc-config", "hand-calc-enabled")))
            {
                handCalcRecord.set(key, value);
            }
        }
        /// <summary>
        /// Works like the two-argument set, except that the description is carried on both the list
        /// entry and the hand record copy.
        /// </summary>
        public void set(String key, Object value, String description)
        {
            recordEntries.Add(new LogRecordEntry(recordEntries.Count + 1, key, value , description));
            // If Hand Log is enabled then only write in handCalcRecord
            if (this.getHandCalcRecord() != null && (this.getQuery().isHandLogEnables()
                || util.ConfigManager.getBooleanValue("feecalc-config", "hand-calc-enabled")))
            {
                handCalcRecord.set(key, value,description);
            }
        }
        /// <summary>
        /// Overwrites every entry with this key, not just the first. For example, after
        /// set("K","10") and set("K","20"), a call with 5.0 turns both entries into "5". If no
        /// entry matches, a new one is appended. Values are stored as value.ToString(), so value
        /// must not be null. The hand record is updated separately: an existing entry there is
        /// overwritten, and otherwise one is added under the hand-log condition.
        /// </summary>
        public void setExistingValue(String key, Object value)
        {
            // First check in RecordEntries
            bool updated = false;
            foreach (LogRecordEntry entry in recordEntries)
            {
                // Equals is called on the stored key, so every entry in the list must carry a
                // non-null key.
                if (entry.getKey().Equals(key))
                {
                    // The loop does not stop at the first match, which is how duplicate keys all
                    // receive the new value.
                    entry.setValue(value.ToString());
                    updated = true;
                   
                }
            }

            // Numbers the new entry the same way set does. The hand record is not touched at this
            // step; it is handled below.
            if (!updated)
                recordEntries.Add(new LogRecordEntry(recordEntries.Count + 1, key, value));

            // Check in handCalcRecord
            updated = false;
            // handCalcRecord is dereferenced without a null check here, so this method needs a
            // hand record even when hand logging is off.
            LogRecordEntry entry2 = handCalcRecord.getByKey(key);
            if (entry2 != null)
            {
                entry2.setValue(value.ToString());
                updated = true;
            }

            // The grouping here differs from set: the configuration switch alone is enough to add
            // a hand entry, while the query flag counts only when a hand record exists.
            if (!updated)
            {
                // If Hand Log is enabled then only write in handCalcRecord
                if ((this.getHandCalcRecord() != null && this.getQuery().isHandLogEnables())
                    || util.ConfigManager.getBooleanValue("feecalc-config", "hand-calc-enabled"))
                {
                    handCalcRecord.set(key, value);
                }
            }
        }
        
        /// <summary>
        /// Goes through getStringValue, so an absent key gives an empty string rather than null.
        /// </summary>
        public String get(String key)
        {
            return getStringValue(key);
        }

        public Double getNewFees()
        {
            object value = getValue(HandCalcKeys.NEW_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getDHBTFFee()
        {
            object value = getValue(HandCalcKeys.DHBTF_REG_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }

        public Double getCleanAirFee()
        {
            object value = getValue(HandCalcKeys.CLEAN_AIR_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        
        public Double getDHBTFEmmFee()
        {
            object value = getValue(HandCalcKeys.DHBTF_EMM);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        
         public Double getMTADieselFee()
         {
             object value = getValue(HandCalcKeys.MTA_DIESEL);
             Double result = 0;
             if (value != null)
             {
                 result = Convert.ToDouble(value);
             }
             return result;
         }
         
         public Double getMTAFee()
         {
             object value = getValue(HandCalcKeys.MTA);
             Double result = 0;
             if (value != null)
             {
                 result = Convert.ToDouble(value);
             }
             return result;
         }

        /// <summary>
        /// Reads the before-round county key, while getCountyFee further down reads the after-round
        /// one.
        /// </summary>
        public Double getNewTagFees()
        {
            object value = getValue(HandCalcKeys.NEW_COUNTY_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getBackFees()
        {
            object value = getValue(HandCalcKeys.NEW_BACK_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        
        public Double getPenaltyFees()
        {
            object value = getValue(HandCalcKeys.NEW_PENALTY_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getSecondHalfFees()
        {
            object value = getValue(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getAdvaloremFees()
        {
            object value = getValue(HandCalcKeys.NEW_ADVALOREM_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        /// <summary>
        /// Reads the after-round age fee, so the result reflects rounding already applied when the
        /// entry was written.
        /// </summary>
        public Double getAgeFeeM()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getAgeCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_AGE_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getWeightFeeM()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        /// <summary>
        /// Returns whatever setWeightCreditFee last wrote, because both use the same key.
        /// </summary>
        public Double getWeightCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        /// <summary>
        /// Overwrites every existing entry for this key, so getWeightCreditFee then returns the
        /// adjusted figure. Each set method below likewise pairs with the getter for the same key.
        /// </summary>
        public void setWeightCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, value.ToString());
        }
        public Double getWeightExcessCredit()
        {
            object value = getValue(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getBaseCntyRegM()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        /// <summary>
        /// Uses the same key as getBaseRegCreditM. setBaseCntyRegCreditM and setBaseRegCreditM also
        /// share a key, so these names are two views of one entry.
        /// </summary>
        public Double getBaseCntyRegCreditM()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setBaseCntyRegCreditM(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, value.ToString());
        }

        /// <summary>
        /// Reads a key distinct from the base county credit key, so changing the credit through
        /// setBaseCntyRegCreditM leaves this value as it was.
        /// </summary>
        public Double getBaseExcessCntyRegM()
        {
            object value = getValue(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getTaxRateFee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setTaxRateFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, value.ToString());
        }
        public Double getTaxRateCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setTaxRateCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, value.ToString());
        }
        public Double getSeatCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_SEAT_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setSeatCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, value.ToString());
        }
        public Double getSeatFee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_SEAT_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setSeatFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, value.ToString());
        }

        public Double getTrailerFee()
        {
            object value = getValue(HandCalcKeys.NEW_TRAILER_FEE_RATE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setTrailerFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_TRAILER_FEE_RATE, value.ToString());
        }
        public Double getTrailerCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_TRAILER_FEE_RATE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public void setTrailerCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_TRAILER_FEE_RATE, value.ToString());
        }
        public Double getSecondHalfCreditFees()
        {
            object value = getValue(HandCalcKeys.OLD_SECOND_HALF_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        
        /// <summary>
        /// Returns the first entry for this key. getCreditFees2nd returns the second entry, which
        /// exists only if set was called twice with the key.
        /// </summary>
        public Double getCreditFees()
        {
            object value = getValue(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getDHBTFCredit()
        {
            object value = getValue(HandCalcKeys.DHBTF_REG_CRD);
            Double result = 0;

            result = Convert.ToDouble(value);
            return result;
        }
        
        public Double getDHBTFEmmCredit()
        {
            object value = getValue(HandCalcKeys.DHBTF_EMM_CRD);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        
        public Double getCleanAirCredit()
        {
            object value = getValue(HandCalcKeys.CLEAN_AIR_CR_COMPUTE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }

        public Double getBaseCredit()
        {
            object value = getValue(HandCalcKeys.BASE_CR_COMPUTE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }

        public Double getMTADieselCredit()
        {
            object value = getValue(HandCalcKeys.MTA_DIESEL_CRD);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        
        public Double getMTACredit()
        {
            object value = getValue(HandCalcKeys.MTA_CRD);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        
        public Double getAdvaloremCredit()
        {
            object value = getValue(HandCalcKeys.OLD_ADVALOREM_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }


        public Double getTaxNewFees()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_TAX_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getTaxCreditFees()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_TAX_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getCreditExcessFees()
        {
            object value = getValue(HandCalcKeys.CREDIT_EXCESS_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }


        /// <summary>
        /// Scans linearly from the start, so the earliest entry for a key wins and the cost grows
        /// with the list size. Returns null when nothing matches. The key must not be null, because
        /// Equals is called on it.
        /// </summary>
        public Object getValue(String key)
        {
            LogRecordEntry entry=null;
            for (int i = 0; i < recordEntries.Count; i++)
            {
                entry = (LogRecordEntry)recordEntries[i];
                if (key.Equals(entry.getKey()))
                {
                    return entry.getValue();
                }
            }
            return null;
        }
        

        /// <summary>
        /// Unlike most typed getters, accepts any convertible value, not only strings. An absent
        /// key gives 0.0.
        /// </summary>
        public Double getDoubleValue(String key)
        {
            Object value = getValue(key);
            if (value != null)
            {
                return Convert.ToDouble(value);
            }
            return 0.0;
        }

        /// <summary>
        /// An absent key gives an empty string rather than null, so a caller cannot distinguish a
        /// missing key from an empty value through this method.
        /// </summary>
        public String getStringValue(String key)
        {
            Object value = getValue(key);
            if (value != null)
            {
                return Convert.ToString(value);
            }
            return "";
        }
        public Double getCMVFee()
        {
            object value = getValue(HandCalcKeys.CMV_REG_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        public Double getCMVCredit()
        {
            object value = getValue(HandCalcKeys.CMV_REG_CREDIT_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        public Double getBackFeesCMV()
        {
            object value = getValue(HandCalcKeys.NEW_BACK_FEE_CMV_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        /// <summary>
        /// Same key and result as getBaseCntyRegCreditM.
        /// </summary>
        public Double getBaseRegCreditM()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getLightVehicleFeeM()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        /// <summary>
        /// Every setter in this block converts the Double to text with the current culture and
        /// delegates to setExistingValue. Each one therefore overwrites all entries for its key or
        /// appends one, and a value written and read in the same culture round-trips through the
        /// matching getter.
        /// </summary>
        public void setDHBTFCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.DHBTF_REG_CRD, value.ToString());
        }
        
        public void setDHBTFEmmCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.DHBTF_EMM_CRD, value.ToString());
        }
        
        public void setCleanAirCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.CLEAN_AIR_CR_COMPUTE, value.ToString());
        }

        public void setBaseCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.BASE_CR_COMPUTE, value.ToString());
        }

        public void setMTADieselCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.MTA_DIESEL_CRD, value.ToString());
        }
        
        public void setMTACredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.MTA_CRD, value.ToString());
        }
        
        public void setAdvaloremCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_ADVALOREM_FEE, value.ToString());
        }

        public void setDHBTFFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.DHBTF_REG_FEE, value.ToString());
        }

        public void setCleanAirFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.CLEAN_AIR_FEE, value.ToString());
        }
        
        public void setDHBTFEmmFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.DHBTF_EMM, value.ToString());
        }
        
         public void setMTADieselFee(Double value)
         {
             this.setExistingValue(HandCalcKeys.MTA_DIESEL, value.ToString());
         }
         
         public void setMTAFee(Double value)
         {
             this.setExistingValue(HandCalcKeys.MTA, value.ToString());
         }
        /// <summary>
        /// Writes the same key as setBaseCntyRegCreditM, so either call changes what both credit
        /// getters return.
        /// </summary>
        public void setBaseRegCreditM(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, value.ToString());
        }
        /// <summary>
        /// Returns the live list, so changes made by the caller alter this object's ids.
        /// </summary>
        public List<string> getAllVehicleIds()
        {
            return allVehicleIds;
        }

        /// <summary>
        /// Stores the reference without copying it. A null argument is kept and later returned by
        /// getAllVehicleIds.
        /// </summary>
        public void setAllVehicleIds(List<string> allVehicleIds)
        {
            this.allVehicleIds = allVehicleIds;
        }
        public Query getQuery()
        {
            return query;
        }

        public void setQuery(Query query)
        {
            this.query = query;
        }


        
        public String getJurisdiction()
        {
            return jurisdiction;
        }

        /// <summary>
        /// Changes only the string. The Jurisdiction object passed to the constructor, and the hand
        /// record built from it, keep their values.
        /// </summary>
        public void setJurisdiction(String jurisdiction)
        {
            this.jurisdiction = jurisdiction;
        }
        
        public Dictionary<string, decimal> getAdminFeeMap()
        {
            return adminFeeMap;
        }

        /// <summary>
        /// Stores the caller's map without copying it and passes the same reference on to the hand
        /// record, which must exist.
        /// </summary>
        public void setAdminFeeMap(Dictionary<string, decimal> adminFeeMap)
        {
            this.adminFeeMap = adminFeeMap;
            this.handCalcRecord.setAdminFeeRecord(adminFeeMap);
        }

        public String getSupplementType()
        {
            return supplementType;
        }

        /// <summary>
        /// Writes to the hand record unconditionally, ignoring the hand-log flags. Nothing is added
        /// to the entry list, so getValue cannot find this value.
        /// </summary>
        public void setSupplementType(String supplementType)
        {
            this.supplementType = supplementType;
            handCalcRecord.set(HandCalcKeys.SUPPLEMENT_TYPE, supplementType);
        }

        public String getImplementationType()
        {
            return implementationType;
        }

        /// <summary>
        /// Like setSupplementType, this writes only to the hand record, here with ACCOUNT_LEVEL as
        /// the description.
        /// </summary>
        public void setImplementationType(String implementationType)
        {
            this.implementationType = implementationType;
            handCalcRecord.set(HandCalcKeys.IMPLEMENTATION_TYPE, implementationType, HandCalcKeys.ACCOUNT_LEVEL);
        }

        /// <summary>
        /// This method will return all the set items.
        /// </summary>
        /// <returns>ArrayList containing Records</returns>
        public ArrayList getRecordEntries()
        {
            // The live list is returned. Adding or removing items through it changes what getValue
            // finds and the sequence numbers that later set calls assign.
            return recordEntries;
        }

        /// <summary>
        /// Sets records entry list.
        /// </summary>
        /// <param name="list"></param>
        public void setRecordEntries(ArrayList list)
        {
            // Replaces the list without copying it. Later set calls number their entries from the
            // new list's size, and every item must be a LogRecordEntry because reads cast to that
            // type.
            recordEntries = list;
        }
        /// <summary>
        /// Sets handCalcRecord.
        /// </summary>
        /// <param name="record"></param>
        public void setHandLog(HandCalcRecord record)
        {
            // Swaps only the hand record. Entries already in the list are not copied into the new
            // record.
            handCalcRecord = record;
        }

        public void setCMVFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.CMV_REG_FEE, value.ToString());
        }
        public void setCMVCredit(Double value)
        {
            this.setExistingValue(HandCalcKeys.CMV_REG_CREDIT_FEE, value.ToString());
        }

        public String getServiceType()
        {
            return serviceType;
        }

        public void setServiceType(String ServiceTypestring)
        {
            serviceType = ServiceTypestring;
        }

        public VehicleErrorResponse getErrorResponse()
        {
            return errorResponse;
        }

        public void setErrorResponse(VehicleErrorResponse response)
        {
            errorResponse = response;
        }

        public FleetBase getNewFleet()
        {
            return newFleet;
        }

        public VehicleBase getNewVehicle()
        {
            return newVehicle;
        }

        public FleetBase getOldFleet()
        {
            return oldFleet;
        }

        public VehicleBase getOldVehicle()
        {
            return oldVehicle;
        }
        public WeightGroupBase getWeightGroup()
        {
            return weightGroup;
        }
        public WeightGroupBase getOldWeightGroup()
        {
            return oldWeightGroup;
        }

        /// <summary>
        /// True once setErrorResponse has stored a non-null response.
        /// </summary>
        public bool hasErrorResponse()
        {
            return (errorResponse != null);
        }

        public Jurisdiction getJurisdictionObject()
        {
            return objJurisdiction;
        }
        
        /// <summary>
        /// Named toString, so it does not override ToString and ordinary string formatting of this
        /// object does not use it. Appending the list, dictionary and ArrayList calls their
        /// ToString, which for these collection types yields the type name rather than the
        /// contents.
        /// </summary>
        public String toString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("VehicleFeeResponse=[" + "Query=");
            sb.Append(query);
            sb.Append(", Jurisdiction=");
            sb.Append(jurisdiction);
            sb.Append(", AllVehicleIds=");
            sb.Append(allVehicleIds);
            sb.Append(", AdminFeeMap=");
            sb.Append(adminFeeMap);
            sb.Append(", SupplementType=");
            sb.Append(supplementType);
            sb.Append(", ImplementationType=");
            sb.Append(implementationType);
            sb.Append(", RecordEntries=");
            sb.Append(recordEntries);
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// Accepts any convertible stored value. An absent key gives 0.0.
        /// </summary>
        public Double getFinalCreditAmount()
        {
            Object value = getValue(HandCalcKeys.CREDIT_FINAL_FEE);
            Double result = 0.0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }
        public bool isWriteResponse()
        {
            return writeResponse;
        }

        public void setWriteResponse(bool b)
        {
            writeResponse = b;
        }
        
        /// <summary>
        /// Counts matches in insertion order and returns the second. With fewer than two entries
        /// for the key it returns null, even when one entry exists. For example, after
        /// set("K","10") and set("K","20") this returns "20" while getValue returns "10".
        /// </summary>
        public Object getValue2nd(String key)
        {
            LogRecordEntry entry = null;
            int count = 0;
            for (int i = 0; i < recordEntries.Count; i++)
            {
                entry = (LogRecordEntry)recordEntries[i];
                if (key.Equals(entry.getKey()))
                {
                    count++;
                    if (count == 2)
                    {
                        return entry.getValue();
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Goes through getValue2nd, so it reads the second credit-fee-before-round entry. If only
        /// one such entry exists, the result is 0.
        /// </summary>
        public Double getCreditFees2nd()
        {
            Object value = getValue2nd(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble(value);
            }
            return result;
        }

        /// <summary>
        /// Reads the after-round county key that setCountyFee overwrites, not the before-round key
        /// read by getNewTagFees.
        /// </summary>
        public Double getCountyFee()
        {
            object value = getValue(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setCountyFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND, value.ToString());
        }
        public Double getCountyCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_COUNTY_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setCountyCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_COUNTY_FEE_AFTER_ROUND, value.ToString());
        }

        public Double getVehicleHighwayFee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setVehicleHighwayFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, value.ToString());
        }
        public Double getVehicleHighwayCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setVehicleHighwayCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, value.ToString());
        }

        /// <summary>
        /// The hybrid and electric getters and setters that follow pair new-side and old-side
        /// after-round keys, each setter overwriting the key its getter reads.
        /// </summary>
        public Double getHybridFee()
        {
            object value = getValue(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setHybridFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, value.ToString());
        }
        public Double getHybridCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setHybridCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, value.ToString());
        }

        public Double getElectricFee()
        {
            object value = getValue(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setElectricFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, value.ToString());
        }
        public Double getElectricCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setElectricCreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, value.ToString());
        }

        /// <summary>
        /// Reads the key written by setSchedule1CreditFee. getSchedule1Fee reads the separate
        /// new-vehicle schedule 1 key.
        /// </summary>
        public Double getScedule1CreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getSchedule1Fee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setSchedule1CreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1, value.ToString());
        }
        public Double getScedule2CreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_2);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getSchedule2Fee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_2);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setSchedule2CreditFee(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_2, value.ToString());
        }

        /// <summary>
        /// The Reg, Reg2 and unladen-weight getters each read their own new or old key. Only the
        /// old-side credits have setters, further below; the new-side fees are only read here.
        /// </summary>
        public Double getRegFeeM()
        {
            object value = getValue(HandCalcKeys.NEW_REG_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getRegCreditM()
        {
            object value = getValue(HandCalcKeys.OLD_REG_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getRegFee2M()
        {
            object value = getValue(HandCalcKeys.NEW_REG2_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getRegCredit2M()
        {
            object value = getValue(HandCalcKeys.OLD_REG2_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
        public Double getUnladenWgtFeeM()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getUnladenWgtCreditM()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getUnladenWgtFee2M()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getUnladenWgtCredit2M()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public void setRegCreditM(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_REG_FEE, value.ToString());
        }
        public void setRegCredit2M(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_REG2_FEE, value.ToString());
        }
        public void setUnladenWgtCreditM(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, value.ToString());
        }
        public void setUnladenWgtCredit2M(Double value)
        {
            this.setExistingValue(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, value.ToString());
        }

        /// <summary>
        /// Exit tax values have no dedicated setter and change only through set or setExistingValue
        /// with the key.
        /// </summary>
        public Double getExitTaxFee()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getExitTaxCreditFee()
        {
            object value = getValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getPSTCredit()
        {
            object value = getValue(HandCalcKeys.NEW_VEHICLE_PST_CREDIT);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        /// <summary>
        /// Reads the electric fee rate key, which is distinct from the after-round key used by
        /// getElectricFee and setElectricFee.
        /// </summary>
        public Double getEVTaxFee()
        {
            object value = getValue(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }

        public Double getEVTaxCredit()
        {
            object value = getValue(HandCalcKeys.OLD_ELECTRIC_FEE_RATE);
            Double result = 0;
            if (value != null)
            {
                result = Convert.ToDouble((string)value);
            }
            return result;
        }
    }
}
