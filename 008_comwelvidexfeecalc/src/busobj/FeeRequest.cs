using System;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// This class represents the request and the response for the Fee Calculator.
	/// </summary>
	public class FeeRequest
	{
		/// <summary>
		/// The same object carries both request inputs and calculated outputs, so callers may see
		/// fields change after calculation.
		/// </summary>
		private int accountNumber;
		private int fleetnumber;
		private int fleetexpiryccyy;
		private int fleetexpirymonth;
		private int supplementnumber;
		private string basejurisdiction;
		private bool queryrestartable;
		private string vin;
		private string eodLevel;
		private int corUid;
		private string feeComputationType ;
		private string feeComputationMode ;
		private string feeAuditType ;
		private string feeComputationStyle ;
		private bool handLogEnabled = false;
		/// <summary>
		/// The DateTime fields are value types. When unset they hold DateTime.MinValue, never null,
		/// so callers must treat MinValue as "not supplied".
		/// </summary>
		private DateTime invoiceDate ;
		private DateTime billReceiptDate ;
		/// <summary>
		/// Refund computation reads this date, and the bill receipt date below may also serve as
		/// the computation date.
		/// </summary>
		private DateTime refundCalcDate ;
		private bool isInternal;
		private DateTime conversionDt;
		private bool chargeReplaceVehiclePermit;
		private bool chargeReplaceValTag;
		private bool newPlate;
		private bool tearFlag;
		private string codeTable_DB;
		private string trans_DB;
		/// <summary>
		/// This is a short, so it holds a four-digit year such as 2024 but not arbitrary large
		/// numbers.
		/// </summary>
		private short renewalPlateCCYY;
		private DateTime baseJurFeeComputationDt;

		/// <summary>
		/// This starts as an empty string rather than null, so logging can concatenate it without a
		/// null check.
		/// </summary>
		private string uniqueIdForLogger = "";

		/// <summary>
		/// Some members are properties and others are get/set methods. Both only store and return
		/// the value, with no validation.
		/// </summary>
		public bool ChargeReplaceVehiclePermit
		{
			get
			{
				return chargeReplaceVehiclePermit;
			}
			set
			{
				chargeReplaceVehiclePermit = value;
			}
		}
		public bool ChargeReplaceValTag
		{
			get
			{
				return chargeReplaceValTag;
			}
			set
			{
				chargeReplaceValTag = value;
			}
		}
		public bool NewPlate
		{
			get
			{
				return newPlate;
			}
			set
			{
				newPlate = value;
			}
		}
		public bool TearFlag
		{
			get
			{
				return tearFlag;
			}
			set
			{
				tearFlag = value;
			}
		}
		public string CodeTable_DB
		{
			get
			{
				return codeTable_DB;
			}
			set
			{
				codeTable_DB = value;
			}
		}
		public string Trans_DB
		{
			get
			{
				return trans_DB;
			}
			set
			{
				trans_DB = value;
			}
		}
		/// <summary>
		/// Constructs an empty FeeRequest instance.
		/// </summary>
		public FeeRequest()
		{
		}

		/// <summary>
		/// Returns a string representation of this class.
		/// </summary>
		/// <returns>A concatenation of the member fields.</returns>
		public string toString()
		{
			// The builder is returned without anything appended, so this method always returns an
			// empty string.
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			return buf.ToString();
		}

		/// <summary>
		/// Returns the account number for this instance (i.e. the suffix of the account number).
		/// </summary>
		/// <returns>The account number for this instance.</returns>
		public int getAccountNumber()
		{
			return accountNumber;
		}

		/// <summary>
		/// Sets the account number for this instance.
		/// </summary>
		/// <parms> i is the account number.</parms>
		public void setAccountNumber(int accountNbr)
		{
			this.accountNumber = accountNbr;
		}

        /// <summary>
        /// Sets Bill Receipt Date for this instance. This is used during Refund Calculation when the Fee Computation Date
        /// is the bill receipt date.
        /// </summary>
        /// <param name="billDate"></param>
		public void setBillReceiptDate(DateTime billDate)
		{
			this.billReceiptDate = billDate;
		}
		/// <summary>
		/// Returns the Bill receipt date for this Fee Request instance.
		/// </summary>
		/// <returns></returns>
		public DateTime getBillReceiptDate()
		{
			// This returns DateTime.MinValue if setBillReceiptDate was never called.
			return this.billReceiptDate ;
		}
		/// <summary>
        /// Sets the date to compute the refund
		/// </summary>
		public void setRefundCalcDate(DateTime refundDate)
		{
			this.refundCalcDate = refundDate;
		}
		/// <summary>
		/// Returns the date to use for refund computation.
		/// </summary>
		/// <returns></returns>
		public DateTime getRefundCalcDate()
		{
			return this.refundCalcDate ;
		}
		/// <summary>
		/// Returns the invoice date for this instance.
		/// </summary>
		/// <returns>The invoice date</returns>
		public DateTime getInvoiceDate()
		{
			return invoiceDate ;
		}

		/// <summary>
		/// Sets invoice date for this instance.
		/// </summary>
		/// <parms> i is the invoice date.</parms>
		public void setInvoiceDate(DateTime invoicedt)
		{
			invoiceDate = invoicedt;
		}

		/// <summary>
		/// Returns the fleet expiration year (CCYY) for this instance (i.e. the suffix of the year).
		/// </summary>
		/// <returns>The fleet expiration year (CCYY) for this instance.</returns>
		public int getFleetExpiryCCYY()
		{
			// This is a four-digit year (CCYY) and is read together with getFleetExpiryMonth to
			// form the expiry period.
			return fleetexpiryccyy;
		}

		/// <summary>
		/// Sets the fleet expiration year (CCYY) for this instance.
		/// </summary>
		/// <parms> i is the year.</parms>
		public void setFleetExpiryCCYY(int fleetExpiryCCYY)
		{
			fleetexpiryccyy = fleetExpiryCCYY;
		}

		/// <summary>
		/// Returns the fleet expiration month for this instance (i.e. the suffix of the month).
		/// </summary>
		/// <returns>The fleet expiration month for this instance.</returns>
		public int getFleetExpiryMonth()
		{
			return fleetexpirymonth;
		}

		/// <summary>
		/// Sets the fleet expiration month for this instance.
		/// </summary>
		/// <parms> i is the month.</parms>
		public void setFleetExpiryMonth(int fleetExpiryMonth)
		{
			// The value is stored as given. Nothing checks that it lies between 1 and 12.
			fleetexpirymonth = fleetExpiryMonth;
		}

		/// <summary>
		/// Returns the fleet number for this instance (i.e. the suffix of the fleet number).
		/// </summary>
		/// <returns>The fleet number for this instance.</returns>
		public int getFleetNumber()
		{
			return fleetnumber;
		}

		/// <summary>
		/// Sets the fleet number for this instance.
		/// </summary>
		/// <parms> i is the fleet number.</parms>
		public void setFleetNumber(int fleetNbr)
		{
			this.fleetnumber = fleetNbr;
		}

		/// <summary>
		/// Returns whether or not the query is restartable for this instance (i.e. the suffix of the queryrestartable).
		/// </summary>
		/// <returns>The boolean value that tells if the query is restartable or not for this instance.</returns>
		public bool isQueryRestartable()
		{
			return queryrestartable;
		}

		/// <summary>
		/// Sets the boolean to tell if the query is restartable for this instance.
		/// </summary>
		/// <parms> isQueryRestartable is the boolean value to tell if the query is restartable.</parms>
		public void setQueryRestartable(bool restartable)
		{
			this.queryrestartable = restartable;
		}

		/// <summary>
		/// Returns the supplement number for this instance.
		/// </summary>
		/// <returns>The supplement number for this instance.</returns>
		public int getSupplementNumber()
		{
			return supplementnumber;
		}

		/// <summary>
		/// Sets the supplement number for this instance.
		/// </summary>
		/// <parms> i is the supplement number.</parms>
		public void setSupplementNumber(int supplementNbr)
		{
			this.supplementnumber = supplementNbr;
		}

		/// <summary>
		/// Returns the base jurisdiction for this instance.
		/// </summary>
		/// <returns>The base jurisdiction for this instance.</returns>
		public string getBaseJurisdiction()
		{
			return basejurisdiction;
		}

		/// <summary>
		/// Sets the base jurisdiction for this instance.
		/// </summary>
		/// <parms> i is the base jurisdiction.</parms>
		public void setBaseJurisdiction(string baseJurisdiction)
		{
			// The value should be one of the Jurisdictions codes, but any string, including null,
			// is accepted.
			this.basejurisdiction = baseJurisdiction ;
		}
		
		public string getFeeComputationType()
		{
			return this.feeComputationType ;
		}

		/// <summary>
		/// Fleet vin.
		/// </summary>
		/// <returns>Fleet vin.</returns>
		public string getVin()
		{
			return vin;
		}

		/// <summary>
		/// EOD level.
		/// </summary>
		/// <returns> EOD level.</returns>
		public void setEodLevel(string eodlevel)
		{
			// The value is stored as given. The EOD level is not validated here.
			eodLevel = eodlevel;
		}

		/// <summary>
		/// EOD level.
		/// </summary>
		/// <returns> EOD level.</returns>
		public string getEodLevel()
		{
			return eodLevel ;
		}

		/// <summary>
		/// Sets the Fleet Vin.
		/// </summary>
		/// <parms>fleet vin.</parms>
		public void setVin(string vinstring)
		{
			vin = vinstring;
		}

		public string getFeeAuditType()
		{
			return this.feeAuditType ;
		}

		public string getFeeComputationMode()
		{
			return this.feeComputationMode ;
		}

		public string getFeeComputationStyle()
		{
			return this.feeComputationStyle ;
		}

		public void setFeeAuditType(string FeeAuditTypestring)
		{
			this.feeAuditType = FeeAuditTypestring ;
		}

		public void setFeeComputationMode(string FeeComputationModestring)
		{
			this.feeComputationMode = FeeComputationModestring ;
		}

		public void setFeeComputationStyle(string FeeComputationStylestring)
		{
			this.feeComputationStyle = FeeComputationStylestring ;
		}

		public void setFeeComputationType(string FeeComputationTypestring)
		{
			this.feeComputationType = FeeComputationTypestring ;
		}

		public bool isHandLogEnabled()
		{
			return this.handLogEnabled ;
		}

		/// <summary>
		/// The flag defaults to false, so hand logging stays off unless it is explicitly set.
		/// </summary>
		public void setHandLogEnabled(bool b)
		{
			this.handLogEnabled = b;
		}

		public int getCorUid()
		{
			return corUid ;
		}

		public void setCorUid(int id)
		{
			this.corUid = id ;
		}
        public String getUniqueIdForLogger()
        {
            return uniqueIdForLogger;
        }
        public void setUniqueIdForLogger(String uniqueIdForLogger)
        {
            this.uniqueIdForLogger = uniqueIdForLogger;
        }

		public bool IsInternal
		{
			get
			{
				return isInternal ;
			}
			set
			{
				isInternal = value ;
			}
		}
		public DateTime ConversionDt
		{
			get
			{
				return conversionDt ;
			}
			set
			{
				conversionDt = value ;
			}
		}
		public short RenewalPlateCCYY
		{
			get
			{
				return renewalPlateCCYY;
			}
			set
			{
				renewalPlateCCYY = value ;
			}
		}

		public DateTime BaseJurFeeComputationDt
		{
			get
			{
				return baseJurFeeComputationDt ;
			}
			set
			{
				baseJurFeeComputationDt = value ;
			}
		}
		
		/// <summary>
		/// Auto-properties default to false until set.
		/// </summary>
		public bool DefaultPlateF
		{
			get;
			set;
		}

		public bool LargeCarrier
		{
			get;
			set;
		}

	}
}
