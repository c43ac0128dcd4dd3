/*
 * Carries the inputs and bookkeeping for one fee calculation request: account and fleet numbers,
 * registration period, supplement details, base jurisdiction, computation settings, timing values,
 * several dates and flags. Most members are get/set pairs or properties that store and return
 * values with no checks. Only getQueryId and getBaseJurisdiction normalise what they return, and
 * toString builds a one-line dump of a subset of the fields.
 */
using System;
using System.Text;

namespace com.welvidex.feecalc.busobj
{
	public class Query
	{
		public Query()
		{
		}

		private string queryId;
		private int carrierAccountNumber;
		private int fleetNumber;
		/// <summary>
		/// Held by reference as given; the getter returns the same object the setter received.
		/// </summary>
		private FleetBase oldFleetBase;
		private int regYear;
		private int regMonth;
		private int supplementNumber;
		private string supplementType;
		private bool queryRestartable;

		private string baseJurisdiction;
		private string feeCalcBusinessService;
		private double exchangeRate;
		/// <summary>
		/// Null until setSuppFlags is called; nothing here creates a default instance.
		/// </summary>
		private SuplementFeeFlags suppFlags;
        private int corUid;
        /// <summary>
        /// Auto-property with no backing field of its own, and not included in toString.
        /// </summary>
        public bool LargeCarrier { get; set; }
        /// <summary>
        /// A DateTime value set through setUId and returned unchanged by getUId.
        /// </summary>
        private DateTime uId;
		private string feeComputationType;
		private string feeComputationMode;
		private string feeAuditType;
		private string feeComputationStyle;
		/// <summary>
		/// The DateTime fields start at DateTime.MinValue until set; no getter substitutes another
		/// value.
		/// </summary>
		private DateTime billReceiptDate;
		private bool handLogEnables;
		private DateTime invoiceDate;
		private long timeTakenByDriver;
		/// <summary>
		/// The timing fields are plain longs stored as given; no unit or conversion is applied
		/// here.
		/// </summary>
		private long timeTakenByFeeCalculator; 
        private DateTime refundCalcDate;
        private long startQueryTime; 
        private string eodLevel;
		private string vin;
        private bool isInternal; 
        private bool tearFlag;
        /// <summary>
        /// Auto-property, also left out of toString.
        /// </summary>
        public bool DefaultPlateF { get; set; }
        private DateTime conversionDt;
        private short renewalPlateCCYY;
        private DateTime baseJurFeeComputationDt;

        public void setVin(string vinstring) 
		{
			vin = vinstring;
		}
		public string getVin() 
		{
			return vin;
		}
		public void setEodLevel(string eodlevel) 
		{
			eodLevel = eodlevel;
		}
		public string getEodLevel() 
		{
			return eodLevel;
		}
		public void setRefundCalcDate(DateTime refundDate) 
		{
			refundCalcDate = refundDate;
		}
		public DateTime getRefundCalcDate() 
		{
			return refundCalcDate;
		}
		public DateTime getInvoiceDate()
		{
			return invoiceDate; 
		}
		public void setInvoiceDate(DateTime invoicedt)
		{
			invoiceDate = invoicedt;
		}

		public int getCarrierAccountNumber()
		{
			return carrierAccountNumber;
		}

		public void setCarrierAccountNumber(int carrierAcctNumber)
		{
			carrierAccountNumber = carrierAcctNumber;
		}

		public int getFleetNumber()
		{
			return fleetNumber;
		}

		public void setFleetNumber(int fleetNumber)
		{
			this.fleetNumber = fleetNumber;
		}

		public string getQueryId()
		{
			// Null reads back as the empty string, so callers can concatenate or compare without a
			// null check; toString still prints the raw field.
			if (queryId == null)
				return "";
			else
				return queryId;
		}

		public void setQueryId(string queryId)
		{
			this.queryId = queryId;
		}

		public int getRegMonth()
		{
			return regMonth;
		}

		public void setRegMonth(int regMonth)
		{
			this.regMonth = regMonth;
		}

		public int getRegYear()
		{
			return regYear;
		}

		public void setRegYear(int regYear)
		{
			this.regYear = regYear;
		}

		public int getSupplementNumber()
		{
			return supplementNumber;
		}

		public void setSupplementNumber(int supplementNumber)
		{
			this.supplementNumber = supplementNumber;
		}

		public string getSupplementType()
		{
			return supplementType;
		}

		public void setSupplementType(string supType)
		{
			supplementType = supType;
		}

		public bool isQueryRestartable()
		{
			return queryRestartable;
		}

		public void setQueryRestartable(bool restartable)
		{
			queryRestartable = restartable;
		}

		/// <summary>
		/// A null or empty base jurisdiction is returned as the empty string.
		/// </summary>
		public string getBaseJurisdiction()
		{
			// The cast to object makes the null test a reference comparison, and "".Equals covers
			// the empty case.
			if ((System.Object) baseJurisdiction == null || "".Equals(baseJurisdiction)){
				return "";
                
			}
			// ToUpper with no argument uses the current culture, so results can vary by locale; in
			// Turkish culture, for example, "i" becomes a dotted capital I.
			return baseJurisdiction.ToUpper();
		}

		public void setBaseJurisdiction(string baseJurisdiction)
		{
			this.baseJurisdiction = baseJurisdiction;
		}

		public FleetBase getOldFleetBase()
		{
			return oldFleetBase;
		}

		public void setOldFleetBase(FleetBase oldFleetBase)
		{
			this.oldFleetBase = oldFleetBase;
		}

		public string getFeeCalcBusinessService()
		{
			return feeCalcBusinessService;
		}

		public void setFeeCalcBusinessService(string FeeCalcBusinessServicestring)
		{
			feeCalcBusinessService = FeeCalcBusinessServicestring;
		}

		public double getExchangeRate()
		{
			return this.exchangeRate;
		}

		public void setExchangeRate(double d)
		{
			this.exchangeRate = d;
		}
		/// <summary>
		/// StringBuilder.Append with a null string or object appends nothing, so an unset field
		/// shows as an empty value after its label. The base jurisdiction is printed as stored, not
		/// upper-cased, and the vin, dates, timing values and properties other than TearFlag are
		/// left out.
		/// </summary>
		public string toString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Query = [queryId=");
			sb.Append(queryId);
			sb.Append(", OldFleetBase=");
			// Appended through the object's ToString, so the text depends on that type.
			sb.Append(oldFleetBase);
			sb.Append(", CarrierAccountNumber=");
			sb.Append(carrierAccountNumber);
			sb.Append(", FleetNumber=");
			sb.Append(fleetNumber);
			sb.Append(", RegYear=");
			sb.Append(regYear);
			sb.Append(", RegMonth=");
			sb.Append(regMonth);
			sb.Append(", SupplementNumber=");
			sb.Append(supplementNumber);
			sb.Append(", SupplementType=");
			sb.Append(supplementType);
			sb.Append(", QueryRestartable=");
			sb.Append(queryRestartable);
			sb.Append(", FeeCalcBusinessService=");
			sb.Append(feeCalcBusinessService);
			sb.Append(", BaseJurisdiction=");
			sb.Append(baseJurisdiction);
			sb.Append(", ExchangeRate=");
			sb.Append(exchangeRate);
			sb.Append(", corUid=");
			sb.Append(corUid);
			sb.Append(", FeeComputationType=");
			sb.Append(feeComputationType);
			sb.Append(", FeeComputationMode=");
			sb.Append(feeComputationMode);
			sb.Append(", FeeAuditType=");
			sb.Append(feeAuditType);
			sb.Append(", FeeComputationStyle=");
			sb.Append(feeComputationStyle);
			sb.Append(", TearFlag=");
			// Reads through the TearFlag property, which returns the tearFlag field.
			sb.Append(TearFlag);
			sb.Append("]");
			return sb.ToString();
		}

		public SuplementFeeFlags getSuppFlags()
		{
			return suppFlags;
		}

		public void setSuppFlags(SuplementFeeFlags flags)
		{
			suppFlags = flags;
		}

		public string getFeeAuditType()
		{
			return feeAuditType;
		}

		public string getFeeComputationMode()
		{
			return feeComputationMode;
		}

		public string getFeeComputationStyle()
		{
			return feeComputationStyle;
		}

		public string getFeeComputationType()
		{
			return feeComputationType;
		}

		public void setFeeAuditType(string FeeAuditTypestring)
		{
			feeAuditType = FeeAuditTypestring;
		}

		public void setFeeComputationMode(string FeeComputationModestring)
		{
			feeComputationMode = FeeComputationModestring;
		}

		public void setFeeComputationStyle(string FeeComputationStylestring)
		{
			feeComputationStyle = FeeComputationStylestring;
		}

		public void setFeeComputationType(string FeeComputationTypestring)
		{
			feeComputationType = FeeComputationTypestring;
		}

		public DateTime getUId()
		{
			return uId;
		}

		/// <summary>
		/// Stores the DateTime exactly as given; no timestamp is generated here.
		/// </summary>
		public void setUId(DateTime timestamp) 
		{
			uId = timestamp;
		}
		public void setBillReceiptDate(DateTime billDate) 
		{
			billReceiptDate = billDate;
		}
		public DateTime getBillReceiptDate() 
		{
			return billReceiptDate;
		}
		public long getTimeTakenByDriver() 
		{
			return timeTakenByDriver;
		}
		public long getTimeTakenByFeeCalculator() 
		{
			return timeTakenByFeeCalculator;
		}
		/// <summary>
		/// The timing setters store the long unchanged; setStartQueryTime likewise.
		/// </summary>
		public void setTimeTakenByDriver(long timestamp) 
		{
			timeTakenByDriver = timestamp;
		}
		public void setTimeTakenByFeeCalculator(long timestamp) 
		{
			timeTakenByFeeCalculator = timestamp;
		}
		public bool isHandLogEnables() 
		{
			return handLogEnables;
		}
		public void setHandLogEnables(bool b) 
		{
			handLogEnables = b;
		}
		public void setStartQueryTime(long timeTakenByDriverForStartQuery) 
		{
			startQueryTime = timeTakenByDriverForStartQuery;
		}
		public long getStartQueryTime() 
		{
			return startQueryTime;
		}

        public int getCorUid()
	    {
		    return corUid;
	    }

	    public void setCorUid(int corUid)
	    {
		    this.corUid = corUid;
	    }

        /// <summary>
        /// These properties wrap explicit private fields and add no logic, so the fields and
        /// properties always agree.
        /// </summary>
        public bool TearFlag
        {
            get { return tearFlag; }
            set { tearFlag = value; }
        }

        public bool IsInternal
        {
            get { return isInternal; }
            set { isInternal = value; }
        }

        public DateTime ConversionDt
        {
            get { return conversionDt; }
            set { conversionDt = value; }
        }


        /// <summary>
        /// Holds a short as given; no range or format check is made.
        /// </summary>
        public short RenewalPlateCCYY
        {
            get { return renewalPlateCCYY; }
            set { renewalPlateCCYY = value; }
        }

        public DateTime BaseJurFeeComputationDt
        {
            get { return baseJurFeeComputationDt; }
            set { baseJurFeeComputationDt = value; }
        }
    }
}
