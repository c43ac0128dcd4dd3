/*
 * An exception that carries a jurisdiction and an effective date, which callers can read and
 * change through get and set methods after construction.
 */
using System;

namespace com.welvidex.feecalc.util
{

public class FeeCalculatorNotFoundException : Exception {
	private string jurisdiction;
	private DateTime date;

	
	public FeeCalculatorNotFoundException(string jurisdiction, DateTime effectiveDate) : base() {
		this.jurisdiction = jurisdiction;
		date = effectiveDate;
	}

	/// <summary>
	/// Leaves jurisdiction null and date at DateTime.MinValue; only the other constructor fills
	/// them.
	/// </summary>
	public FeeCalculatorNotFoundException(String message, Exception e) : base(message,e) {

	}

	public DateTime getDate() {
		return date;
	}

	public string getJurisdiction() {
		return jurisdiction;
	}

	public void setDate(DateTime date) {
		this.date = date;
	}

	public void setJurisdiction(string Jurisdictionstring) {
		jurisdiction = Jurisdictionstring;
	}
	
  }
};
