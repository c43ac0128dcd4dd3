using System;
using System.Text;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// Holds the fee-relevant fleet information for fee calculation.
	/// </summary>
	public class FleetBase
	{
		/// <summary>
		/// These are plain holder fields with no validation, and each setter stores the value as
		/// given.
		/// </summary>
		private int fleetNumber ;
		private string carrierType ;
		private string commadityClass ;
		private DateTime effectiveDate ;
		private int totalTravel ;
		private int fleetExpiryYear ;
		private int fleetExpiryMonth ;
		private int supplementNumber ;
		/// <summary>
		/// This is a string flag, not a bool, so its meaning depends on the exact text stored.
		/// </summary>
		private string wyIntraStF;
		private String shippingOverrideF;
		private string cmvFleetType ;
		private string customHarvester ;
		private string isDiscountedCMV ;
		/// <summary>
		/// Any double is accepted. The scale of the percentage is not enforced here.
		/// </summary>
		private double discountedCMVPerc ;
		private string cmvFeeExempt ;
		private int tierSize;

		/// <summary>
		/// This is separate from effectiveDate, and each date has its own setter.
		/// </summary>
		private DateTime fleetEffectiveDate ;


	
		/// <summary>
		/// Constructs an empty FleetBase instance.
		/// </summary>
		public FleetBase()
		{
		}

		// Added for Wy intrastate
		public string getWyIntraStF()
		{
			return this.wyIntraStF;
		}
		public void setWyIntraStF(string wyIntraStF)
		{
			this.wyIntraStF = 	wyIntraStF;
		}




		/// <summary>
		/// Returns the fleet number for this instance.
		/// </summary>
		/// <returns>The fleet number for this instance.</returns>
		public int getFleetNumber()
		{
			return fleetNumber;
		}

		/// <summary>
		/// Sets the fleet number for this instance.
		/// </summary>
		/// <parms> i is the fleet number.</parms>
		public void setFleetNumber(int i)
		{
			fleetNumber = i;
		}

		/// <summary>
		/// Returns the carrier type for this instance.
		/// </summary>
		/// <returns>The carrier type for this instance.</returns>
		public string getCarrierType()
		{
			return carrierType;
		}

		/// <summary>
		/// Sets the carrier type for this instance.
		/// </summary>
		/// <parms> i is the carrier type.</parms>
		public void setCarrierType(string carrierType)
		{
			this.carrierType = carrierType ;
		}

		/// <summary>
		/// Returns the commodity class for this instance.
		/// </summary>
		/// <returns>The commodity class for this instance.</returns>
		public string getCommadityClass()
		{
			return commadityClass;
		}

		/// <summary>
		/// Sets the commodity class for this instance.
		/// </summary>
		/// <parms> i is the commodity class.</parms>
		public void setCommadityClass(string commadityClass)
		{
			this.commadityClass = commadityClass ;
		}

		/// <summary>
		/// Returns the effective date for this instance.
		/// </summary>
		/// <returns>The effective date for this instance.</returns>
		public DateTime getEffectiveDate()
		{
			return effectiveDate;
		}

		/// <summary>
		/// Sets the effective date for this instance.
		/// </summary>
		/// <parms> i is the effective date.</parms>
		public void setEffectiveDate(DateTime effectiveDate)
		{
			this.effectiveDate = effectiveDate ;
		}

		/// <summary>
		/// Returns the total travelfor this instance.
		/// </summary>
		/// <returns>The total travel for this instance.</returns>
		public int getTotalTravel()
		{
			return totalTravel;
		}

		/// <summary>
		/// Sets the total travel for this instance.
		/// </summary>
		/// <parms> i is the total travel.</parms>
		public void setTotalTravel(int totalTravel)
		{
			this.totalTravel = totalTravel ;
		}

		/// <summary>
		/// Returns the fleet expiration month for this instance.
		/// </summary>
		/// <returns>The fleet expiration month for this instance.</returns>
		public int getFleetExpiryMonth()
		{
			return fleetExpiryMonth;
		}

		/// <summary>
		/// Returns the fleet expiration year for this instance.
		/// </summary>
		/// <returns>The fleet expiration year for this instance.</returns>
		public int getFleetExpiryYear()
		{
			return fleetExpiryYear;
		}

		/// <summary>
		/// Returns the supplement number for this instance.
		/// </summary>
		/// <returns>The supplement number for this instance.</returns>
		public int getSupplementNumber()
		{
			return supplementNumber;
		}

		/// <summary>
		/// Sets the fleet expiration month for this instance.
		/// </summary>
		/// <parms> i is the fleet expiration month.</parms>
		public void setFleetExpiryMonth(int i)
		{
			// The value is stored as given. Nothing checks that it lies between 1 and 12.
			fleetExpiryMonth = i;
		}

		/// <summary>
		/// Sets the fleet expiration year for this instance.
		/// </summary>
		/// <parms> i is the fleet expiration year.</parms>
		public void setFleetExpiryYear(int i)
		{
			fleetExpiryYear = i;
		}

		/// <summary>
		/// Sets the supplement number for this instance.
		/// </summary>
		/// <parms> i is the supplement number.</parms>
		public void setSupplementNumber(int i)
		{
			supplementNumber = i;
		}
		public string getShippingOverrideF()
		{
			return shippingOverrideF;
		}

		public void setShippingOverrideF(String ShippingOverrideFstring)
		{
			shippingOverrideF = ShippingOverrideFstring;
		}


		/// <summary>
		/// Returns a string representation of this class.
		/// </summary>
		/// <returns>A concatenation of the member fields.</returns>
		public string toString()
		{
			// Not every field is written. The CMV, harvester, tier and fleet effective date values
			// are left out of this text.
			StringBuilder buf = new StringBuilder();
			buf.Append("FleetBase=[FleetNumber=");
			buf.Append(fleetNumber);
			buf.Append(", CarrierType=");
			buf.Append(carrierType);
			buf.Append(", CommadityClass=");
			buf.Append(commadityClass);
			buf.Append(", EffectiveDate=");
			// DateTime is formatted with the current culture, so the output text varies by
			// machine.
			buf.Append(effectiveDate);
			buf.Append(", TotalTravel=");
			buf.Append(totalTravel);
			buf.Append(", FleetExpiryYear=");
			buf.Append(fleetExpiryYear);
			buf.Append(", FleetExpiryMonth=");
			buf.Append(fleetExpiryMonth);
			buf.Append(", SupplementNumber=");
			buf.Append(supplementNumber);
			buf.Append(", wyIntraStF=");
			buf.Append(wyIntraStF);
			// This separator has no comma, unlike the others.
			buf.Append(" shippingOverrideF=");
			buf.Append(shippingOverrideF);
			buf.Append("]");

			return buf.ToString() ;
		}


		public string CMVFleetType
		{
			get
			{
				return cmvFleetType;
			}
			set
			{
				cmvFleetType = value;
			}
		}


		public string CustomHarvester
		{
			get
			{
				return customHarvester ;
			}
			set
			{
				customHarvester = value;
			}
		}

		public string IsDiscountedCMV
		{
			get
			{
				return isDiscountedCMV ;
			}
			set
			{
				isDiscountedCMV = value;
			}
		}

		/// <summary>
		/// The value is read only when IsDiscountedCMV marks the fleet as discounted. It is a
		/// double, so it may carry fractional percentages.
		/// </summary>
		public double DiscountedCMVPerc
		{
			get
			{
				return discountedCMVPerc ;
			}
			set
			{
				discountedCMVPerc = value;
			}
		}


		public string CMVFeeExempt
		{
			get
			{
				return cmvFeeExempt ;
			}
			set
			{
				cmvFeeExempt = value;
			}
		}

		public int TierSize
		{
			get
			{
				return tierSize ;
			}
			set
			{
				tierSize = value;
			}
		}

		public DateTime FleetEffectiveDate
		{
			get
			{
				return fleetEffectiveDate ;
			}
			set
			{
				fleetEffectiveDate = value;
			}
		}


	}
}
