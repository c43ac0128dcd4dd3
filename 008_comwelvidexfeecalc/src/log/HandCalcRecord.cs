/*
 * Builds an ordered hand-calculation log for one fee query, where each set call appends a
 * LogRecordEntry to recordEntries holding a key, a value and a level (account, jurisdiction,
 * vehicle or fee). The constructor always records the query's account data first. Only when hand
 * logging is switched on, by the query or by the feecalc-config setting, does it go on to the
 * jurisdiction, new fleet, old fleet, new vehicle and old vehicle, in that order, so sequence
 * numbers follow that order. getByKey, getRecordEntries and toString all read this one list, and
 * HandLogViewUtil filters it for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
namespace com.welvidex.feecalc.log
{
    public class HandCalcRecord : LogRecord
    {
		/// <summary>
		/// Jurisdiction name kept apart from the entries; setJurisdiction(String) changes only this
		/// field and logs nothing.
		/// </summary>
		private String jurisdiction;
		/// <summary>
		/// Starts at 0 and changes only through setStep; no logic in this class depends on it.
		/// </summary>
		private int step;
		/// <summary>
		/// Stays empty unless the constructor replaces it with a vehicle's identical-vehicle list;
		/// setVin appends to whichever list is current.
		/// </summary>
		private List<String> vehicleIds = new List<String>();
	
		/// <summary>
		/// Append-only, and each entry's sequence number is its 1-based position, so the third
		/// entry added gets 3.
		/// </summary>
		private List<LogRecordEntry> recordEntries = new List<LogRecordEntry>();	
		 




	

		public HandCalcRecord(Query query, Jurisdiction jurisdiction, FleetBase newFleet, VehicleBase newVehicle, FleetBase oldFleet, VehicleBase oldVehicle, String serviceType)
		{
			this.step = 0;
			// The new vehicle takes precedence: when both vehicles are given, the old vehicle's
			// identical-vehicle list is not used.
			if (newVehicle != null)
			{
				 
				vehicleIds = newVehicle.getIdenticalVehicles();
			}
			else if (oldVehicle != null)
			{

				vehicleIds = oldVehicle.getIdenticalVehicles();
			}
			// Runs before the gate below, so the query's account-level entries are logged even
			// when hand logging is off.
			this.setQuery(query);
			  
			// Either flag enables detail logging; with both off, the record holds only the query
			// entries and the vehicle ids.
			if (getQuery().isHandLogEnables() || ConfigManager.getBooleanValue("feecalc-config", "hand-calc-enabled"))
			{
				this.setJurisdiction(jurisdiction);
				this.setNewFleet(newFleet);
				this.setOldFleet(oldFleet);
				this.setNewVehicle(newVehicle, serviceType);
				this.setOldVehicle(oldVehicle, serviceType);
			}
		}

		/// <summary>
		/// Overrides the base setter so that storing the query also logs its account-level fields;
		/// a null query leaves q and the entries unchanged.
		/// </summary>
		public override void setQuery(Query query)
		{
			if (query != null)
			{
				// q is the inherited query field. In a fresh record the eight account-level
				// entries below get sequence numbers 1 to 8, or 1 to 17 when the query also
				// carries an old fleet base and its nine old-fleet entries follow.
				q = query;
				set(HandCalcKeys.QUERYID, query.getQueryId(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.CARRIERACCOUNTNUMBER, query.getCarrierAccountNumber(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.FLEETNUMBER, query.getFleetNumber(), HandCalcKeys.ACCOUNT_LEVEL);
                set(HandCalcKeys.REGYEAR,query.getRegYear(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.REGMONTH,query.getRegMonth(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.SUPPLEMENTNUMBER, query.getSupplementNumber(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.SUPPLEMENT_TYPE, query.getSupplementType(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.EXCHANGE_RATE, query.getExchangeRate(), HandCalcKeys.ACCOUNT_LEVEL);

				// OLD FLEET INFO
				if (query.getOldFleetBase() != null)
				{

					set(HandCalcKeys.OLD_FLEET_EXISTS, "YES", HandCalcKeys.ACCOUNT_LEVEL);
                    set(HandCalcKeys.OLD_FLEETNUMBER, query.getOldFleetBase().getFleetNumber(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_REGYEAR, query.getOldFleetBase().getFleetExpiryYear(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_REGMONTH, query.getOldFleetBase().getFleetExpiryMonth(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_SUPPLEMENTNUMBER, query.getOldFleetBase().getSupplementNumber(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_CARRIERTYPE, query.getOldFleetBase().getCarrierType(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_COMMADITYCLASS, query.getOldFleetBase().getCommadityClass(), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_EFFECTIVEDATE, DateTimeUtil.getDate(query.getOldFleetBase().getEffectiveDate(), "MM/dd/yyyy"), HandCalcKeys.ACCOUNT_LEVEL);
					set(HandCalcKeys.OLD_TOTALTRAVEL, query.getOldFleetBase().getTotalTravel(), HandCalcKeys.ACCOUNT_LEVEL);
				}
			}
		}

		/// <summary>
		/// Keeps the jurisdiction name in the field and logs it with both travel percentages at
		/// jurisdiction level; the percentages are formatted by Convert.ToString with the current
		/// culture, and a null argument adds nothing.
		/// </summary>
		public void setJurisdiction(Jurisdiction jurisdiction)
		{
			if (jurisdiction != null)
			{
				this.jurisdiction = jurisdiction.getJurisdiction();
				set(HandCalcKeys.JURISDICTION, jurisdiction.getJurisdiction(), HandCalcKeys.JURIS_LEVEL);
                set(HandCalcKeys.PERCENTTRAVELNEW, Convert.ToString(jurisdiction.getPercentTravelNew()), HandCalcKeys.JURIS_LEVEL);
                set(HandCalcKeys.PERCENTTRAVELOLD, Convert.ToString(jurisdiction.getPercentTravelOld()), HandCalcKeys.JURIS_LEVEL);
			}
		}

		/// <summary>
		/// Logs four account-level entries for the new fleet; null adds nothing.
		/// </summary>
		public void setNewFleet(FleetBase newFleet)
		{
			if (newFleet != null)
			{
				set(HandCalcKeys.NEW_CARRIERTYPE, newFleet.getCarrierType(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.NEW_COMMADITYCLASS, newFleet.getCommadityClass(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.NEW_EFFECTIVEDATE, DateTimeUtil.getDate(newFleet.getEffectiveDate(), "MM/dd/yyyy"), HandCalcKeys.ACCOUNT_LEVEL);
                set(HandCalcKeys.NEW_TOTALTRAVEL, newFleet.getTotalTravel(), HandCalcKeys.ACCOUNT_LEVEL);
			}
		}

		/// <summary>
		/// Uses the same OLD_ keys as the old-fleet block in setQuery, so when both carry an old
		/// fleet each key appears twice and getByKey returns the earlier, query-derived entry.
		/// </summary>
		public void setOldFleet(FleetBase oldFleet)
		{
			if (oldFleet != null)
			{
				set(HandCalcKeys.OLD_FLEET_EXISTS, "YES", HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_FLEETNUMBER, oldFleet.getFleetNumber(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_REGYEAR, oldFleet.getFleetExpiryYear(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_REGMONTH, oldFleet.getFleetExpiryMonth(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_CARRIERTYPE, oldFleet.getCarrierType(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_COMMADITYCLASS, oldFleet.getCommadityClass(), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_EFFECTIVEDATE, DateTimeUtil.getDate(oldFleet.getEffectiveDate(), "MM/dd/yyyy"), HandCalcKeys.ACCOUNT_LEVEL);
				set(HandCalcKeys.OLD_TOTALTRAVEL, oldFleet.getTotalTravel(), HandCalcKeys.ACCOUNT_LEVEL);
			}
		}

		/// <summary>
		/// Logs fifteen vehicle-level entries, starting with the service type; null adds nothing.
		/// </summary>
		public void setNewVehicle(VehicleBase newVehicle, String serviceType)
		{
			if (newVehicle != null)
			{
				set(HandCalcKeys.SERVICE_TYPE, serviceType, HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_VIN, newVehicle.getVin(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_VEHICLEID, newVehicle.getVehicleId(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_VEHICLETYPE, newVehicle.getVehicleType(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_UNLADENWEIGHT, newVehicle.getUnladenWeight(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_FUELTYPE, newVehicle.getFuelType(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_MODELYEAR, newVehicle.getModelYear(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_SEATS, newVehicle.getSeats(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_AXELS, newVehicle.getAxels(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_COMBINED_AXELS, newVehicle.getCombinedAxels(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.NEW_FACTORYPRICE, Convert.ToString(newVehicle.getFactoryPrice()), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_FEECOMPUTATIONDATE, DateTimeUtil.getDate(newVehicle.getFeeComputationDateAsDate(), "MM/dd/yyyy"), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.NEW_WEIGHTGROUPNUMBER, newVehicle.getWeightGroupNumber(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.NEW_MONTHS, newVehicle.getMonths(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.NEW_PURCHASEDATE, DateTimeUtil.getDate(newVehicle.getPurchaseDate(), "MM/dd/yyyy"), HandCalcKeys.VEHICLE_LEVEL);
			}
		}

		/// <summary>
		/// Mirrors setNewVehicle with OLD_ keys; SERVICE_TYPE is logged again, so with both
		/// vehicles present getByKey returns the copy written for the new vehicle.
		/// </summary>
		public void setOldVehicle(VehicleBase oldVehicle, String serviceType)
		{
			if (oldVehicle != null)
			{
				set(HandCalcKeys.SERVICE_TYPE, serviceType, HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_VIN, oldVehicle.getVin(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_VEHICLEID, oldVehicle.getVehicleId(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_VEHICLETYPE, oldVehicle.getVehicleType(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_UNLADENWEIGHT, oldVehicle.getUnladenWeight(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_FUELTYPE, oldVehicle.getFuelType(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_MODELYEAR, oldVehicle.getModelYear(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_SEATS, oldVehicle.getSeats(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_AXELS, oldVehicle.getAxels(), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_COMBINED_AXELS, oldVehicle.getCombinedAxels(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.OLD_FACTORYPRICE, Convert.ToString(oldVehicle.getFactoryPrice()), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_FEECOMPUTATIONDATE, DateTimeUtil.getDate(oldVehicle.getFeeComputationDateAsDate(), "MM/dd/yyyy"), HandCalcKeys.VEHICLE_LEVEL);
				set(HandCalcKeys.OLD_WEIGHTGROUPNUMBER, oldVehicle.getWeightGroupNumber(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.OLD_MONTHS, oldVehicle.getMonths(), HandCalcKeys.VEHICLE_LEVEL);
                set(HandCalcKeys.OLD_PURCHASEDATE, DateTimeUtil.getDate(oldVehicle.getPurchaseDate(), "MM/dd/yyyy"), HandCalcKeys.VEHICLE_LEVEL);
			}
		}

		/// <summary>
		/// Declared new, so a call through a LogRecord reference runs the base method rather than
		/// returning this field.
		/// </summary>
		public new String getJurisdiction()
		{
			return jurisdiction;
		}

		public void setJurisdiction(String jurisdiction)
		{
			this.jurisdiction = jurisdiction;
		}

		public int getStep()
		{
			return step;
		}

		public void setStep(int step)
		{

			this.step = step;
		}

		public List<String> getVehicleIds()
		{
			return vehicleIds;
		}

		public void setVehicleIds(List<String> vins)
		{
			this.vehicleIds = vins;
		}

		/// <summary>
		/// Appends to the current list, which may be the one obtained from getIdenticalVehicles or
		/// passed to setVehicleIds.
		/// </summary>
		public void setVin(String vin)
		{
			vehicleIds.Add(vin);
		}

		/// <summary>
		/// Returns the same text as toString.
		/// </summary>
		public String getHandCalcLog()
		{
			return this.toString();
		}

		/// <summary>
		/// Each pair becomes a fee-level entry in dictionary enumeration order, with the decimal
		/// stored boxed; an empty map adds nothing.
		/// </summary>
		public void setAdminFeeRecord(Dictionary<string,decimal> adminFeeMap)
		{
			foreach (KeyValuePair<string, decimal> entry in adminFeeMap)
			{
				
				set(entry.Key, entry.Value);
			}
		}


		public List<LogRecordEntry> getRecordEntries()
		{
			return this.recordEntries;
		}


		/// <summary>
		/// Fee-level shortcut for the three-argument set, numbered the same way.
		/// </summary>
		public void set(String key, Object value) 
    {
			
			this.recordEntries.Add(new LogRecordEntry(this.recordEntries.Count+1, key, value, HandCalcKeys.FEE_LEVEL));
		}
		


		public void set(String key, Object value, String recordType)
		{

			recordEntries.Add(new LogRecordEntry(recordEntries.Count + 1, key, value, recordType));
		}

		/// <summary>
		/// Scans in insertion order and returns the first entry whose key matches, or null when
		/// none does; keys are not unique, so a later entry with the same key is never returned.
		/// </summary>
		public LogRecordEntry getByKey(String key)
		{
			foreach (LogRecordEntry entry in recordEntries)
			{
				if (entry.getKey().Equals(key))
				{
					return entry;
				}
			}
			return null;
		}

		/// <summary>
		/// Writes the contents of both lists, not their type names.
		/// </summary>
		public String toString()
		{
			StringBuilder sb = new StringBuilder();
			// For ids V1 and V2 the text begins HandCalcRecord=[vehicleIds=[V1, V2], and each
			// entry's text then starts on its own line.
			sb.Append("HandCalcRecord=[vehicleIds=");
			// A null list prints as [].
			sb.Append("[" + String.Join(", ", vehicleIds ?? new List<String>()) + "]");
			sb.Append(", RecordEntries=");
			sb.Append("[" + String.Join(", ", recordEntries.Select(e => e.toString())) + "]");
			sb.Append("]");
			return sb.ToString();
		}

    }
}
