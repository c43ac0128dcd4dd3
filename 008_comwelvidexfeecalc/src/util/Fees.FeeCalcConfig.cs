using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace com.welvidex.feecalc.util {
	/// <summary>
	/// Models a Jurisdiction and the fee calculators associated with it.
	/// </summary>
	public class FeeCalcConfig  {

		/// <summary>
		/// The jurisdiction associated with this fee calculator.
		/// </summary>
		private String jurisdiction = null;

		/// <summary>
		/// The description of the jurisdiction supported by this fee calculator.
		/// </summary>
		private String description = null;

		/// <summary>
		/// The fee driver class.
		/// </summary>
		private String feeDriverClass = null;

		/// <summary>
		/// Maintain mapping of effective-date of the fee calculator
		/// vs the fee calculator class. This map is a private
		/// map and is maintained in this way to ensure that new
		/// fee calculators cannot be added without an associated
		/// effective date.
		/// E.g.
		/// 	"01-JUL-2004" --> NYHighwayUseFeeCalculator1
		/// 	"01-JUL-2006" --> NYHighwayUseFeeCalculator2
		/// 	"01-OCT-2004" --> NYHighwayUseFeeCalculator3
		/// 	"01-OCT-2006" --> NYHighwayUseFeeCalculator4
		/// 	"01-JAN-2011" --> NYHighwayUseFeeCalculator5
		/// </summary>

		private Dictionary<DateTime, VehicleFeeCalculator> effectiveDateVsCalcClassMap
													   = new Dictionary<DateTime, VehicleFeeCalculator>();

		/**
		 * Returns the jurisdiction associated with this fee
		 * calculator configuration.
		 * @return Returns the jurisdiction code this class calculates fees for.
		 */
		public String getJurisdiction() {
			return jurisdiction;
		}

		/**
		 * Sets the fee basis jurisdiction.
		 * @param jurisdiction The jurisdiction the fee calculator is bring
		 * set for.
		 */
		public void setJurisdiction(String jurisdiction) {
			this.jurisdiction = jurisdiction;
		}

		/**
		 * Returns the fee-driver name associated with this fee calculator
		 *
		 * @return Returns the fee-driver name associated with this fee calculator
		 */
		public String getFeeDriverClass() {
			return feeDriverClass;
		}

		/**
		 * Sets the description of the fee-driver associated with this
		 * fee calculator.
		 *
		 * @param feeDriverClass The fee driver class name.
		 */
		public void setFeeDriverClass(String feeDriverClass) {
			this.feeDriverClass = feeDriverClass;
		}

		/**
		 * Returns the description of the jurisdiction of the
		 * fee calculator configuration.
		 * @return Returns the description of the fee calculator.
		 */
		public String getDescription() {
			return description;
		}

		/** 
		 * Sets the description of the jurisdiction for this fee calculator.
		 * @param description The description of the jurisdiction for this
		 * calculator.
		 */
		public void setDescription(String description) {
			this.description = description;
		}

		/**
		 * Retrieves the fee calculator based on the effective date. This routine
		 * returns the calculator associated with the effective date that matches
		 * the date supplied. If no match occurs then the most recent effective date
		 * is chosen as this is the current effective date. 
		 * 
		 * @param feeComputationDate The effective date to match with a given fee calculator.
		 * @return Returns a calculator with the supplied effective date. If no match occurs
		 * 					then the most recent effective calculator is returned.
		 */
		public VehicleFeeCalculator getFeeCalculator( DateTime feeComputationDate ) {
			// Dates are walked in ascending order to find the latest effective date on or before
			// feeComputationDate. With dates 01-JUL-2004 and 01-JUL-2006, a date of 15-MAR-2005
			// selects 01-JUL-2004.
			DateTime[] sortedEffectiveDates = getSortedDates();

			int sortedDatesListSize = sortedEffectiveDates.Length;

			// lastPriorEffDate starts at the current time. If feeComputationDate precedes every
			// effective date, the lookup below fails unless that time is itself a key, and the
			// latest calculator is used.
			DateTime effectiveDate = System.DateTime.Now;
			DateTime lastPriorEffDate = System.DateTime.Now;
			
			for (int i = 0 ; i <sortedDatesListSize; i++)
			{
				effectiveDate = sortedEffectiveDates[i];
				// An effective date equal to the computation date counts as in force.
				if (DateTime.Compare(effectiveDate, feeComputationDate) < 0 || feeComputationDate.Equals(effectiveDate))
				{
					lastPriorEffDate = effectiveDate ;
				}
				else
				{
					// set the effective date as last prior EffDate Recorded
					effectiveDate = lastPriorEffDate;
					// Dates are ascending, so every later one is also after feeComputationDate.
					break;
				}
			}

			VehicleFeeCalculator calc = null;
			effectiveDateVsCalcClassMap.TryGetValue(lastPriorEffDate, out calc);
			if (calc != null)
			{
				// The stored instance is returned, not a copy, so the rule effective date set here
				// is seen by every other holder of this calculator.
				calc.setRuleEffectiveDate(lastPriorEffDate);
			}

			if (calc == null && sortedDatesListSize > 0)
			{
				// With no calculators registered this is skipped and null is returned.
				calc = (VehicleFeeCalculator)(effectiveDateVsCalcClassMap[sortedEffectiveDates[sortedDatesListSize-1]]);
				calc.setRuleEffectiveDate((DateTime)sortedEffectiveDates[sortedDatesListSize - 1]);
			}

			return calc;
		}

		/**
		 * Returns the effective dates associated with the fee calculators
		 * sorted in ascending order.
		 * @return Returns the sorted effective dates of the fee calculators.
		 */
		public DateTime[] getSortedDates() {
			// Dictionary key order is not defined, so the keys are copied and then sorted.
			ICollection dateKeyList = effectiveDateVsCalcClassMap.Keys;
			DateTime[] sortedDatesList = new DateTime[dateKeyList.Count];

			int i=0;
			foreach ( DateTime date in dateKeyList ) {
				sortedDatesList[i] = date;
				i++;
			}
			Array.Sort(sortedDatesList);
			return sortedDatesList;
		}

		public String[] getFeeCalcClasses() {
			// Order follows dictionary enumeration, not effective date. Each entry is the
			// calculator's ToString text.
			ICollection feeCalcClass = effectiveDateVsCalcClassMap.Values;
			String[] feeCalculatorClasses = new String[feeCalcClass.Count];
			int i = 0;
			foreach ( Object calcClass in feeCalcClass ) {
				feeCalculatorClasses[i] = calcClass.ToString();
				i++;
			}
			return feeCalculatorClasses;
		}

		/**
		 * Sets the fee calculator that came into effect at a particular
		 * point in time.
		 * <br>
		 * Method Name:setFeeCalculator
		 * <br>
		 * @param effectiveDate The date on which the supplied fee-calculator
		 * came into affect.
		 * @param feeCalculator A fee calculator that came into an effect
		 * at a particular time.
		 */
		public void setFeeCalculator(DateTime effectiveDate, VehicleFeeCalculator  feeCalculator){
			// Dictionary.Add throws ArgumentException on a repeated date, so each date holds
			// exactly one calculator.
			effectiveDateVsCalcClassMap.Add(effectiveDate, feeCalculator); 
		}

		/**
		 * Method to display the the FeeCalcConfig
		 * <br>
		 * Method Name:toString
		 * <br>
		 * @return String The string representation of the fee config.
		 */
		public String toString() {
			StringBuilder buffer = new StringBuilder();

			buffer.Append("\n[Jurisdiction=");
			buffer.Append(jurisdiction);
			buffer.Append(", Description=");
			buffer.Append(description);
			buffer.Append(", FeeDriverClass=");
			buffer.Append(feeDriverClass);
			buffer.Append("\nEffectiveDateVsCalcClassMap=");
			buffer.Append(effectiveDateVsCalcClassMap);
			buffer.Append("]");

			return buffer.ToString();
		}
	}
}
