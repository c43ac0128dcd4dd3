using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Summary description for ExchRateDto.
    /// </summary>
    public class ExchRateDto
    {
        #region attribute declarations
        private string countryCode;
        private DateTime effDate;
        private decimal exchangeRate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string workStationId;
        private AppLogger logger = new AppLogger(typeof(ExchRateDto));
        #endregion

        #region methods
        /// <summary>
        /// CountryCode present accesor
        /// </summary>
        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }

        /// <summary>
        /// CountryCode get accesor
        /// </summary>
		public string getCountryCode()
		{
			return countryCode;
		}

		/// <summary>
		/// CountryCode set acccesor
		/// </summary>
		public void setCountryCode(string value)
		{
			this.countryCode = value;
		}

		/// <summary>
		/// EffDate present accesor
		/// </summary>
		public DateTime EffDate
		{
			get { return effDate; }
			set { effDate = value; }
		}

		/// <summary>
		/// EffDate get accesor
		/// </summary>
		public DateTime getEffDate()
		{
			return effDate;
		}

		/// <summary>
		/// EffDate set acccesor
		/// </summary>
		public void setEffDate(DateTime value)
		{
			this.effDate = value;
		}

		/// <summary>
		/// ExchangeRate present accesor
		/// </summary>
		public decimal ExchangeRate
		{
			get { return exchangeRate; }
			set { exchangeRate = value; }
		}

		/// <summary>
		/// ExchangeRate get accesor
		/// </summary>
		public decimal getExchangeRate()
		{
			return exchangeRate;
		}

		/// <summary>
		/// ExchangeRate set acccesor
		/// </summary>
		public void setExchangeRate(decimal value)
		{
			this.exchangeRate = value;
		}

		/// <summary>
		/// LastUpdTs present accesor
		/// </summary>
		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		/// <summary>
		/// LastUpdTs get accesor
		/// </summary>
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		/// <summary>
		/// LastUpdTs set acccesor
		/// </summary>
		public void setLastUpdTs(DateTime value)
		{
			this.lastUpdTs = value;
		}

		/// <summary>
		/// LastUpdUserid present accesor
		/// </summary>
		public string LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}

		/// <summary>
		/// LastUpdUserid get accesor
		/// </summary>
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		/// <summary>
		/// LastUpdUserid set acccesor
		/// </summary>
		public void setLastUpdUserid(string value)
		{
			this.lastUpdUserid = value;
		}

		public AppLogger getLogger()
		{
			return logger;
		}

		public void setLogger(AppLogger logger)
		{
			this.logger = logger;
		}

		/// <summary>
		/// Always returns false, even when an object is compared with itself; it does not override
		/// object.Equals.
		/// </summary>
		public bool equals(object o)
		{
			return false;
		}

		/// <summary>
		/// Always returns null; this class has no string form.
		/// </summary>
		public string getString()
		{
			
			return null;
		}

		/// <summary>
		/// Does nothing; the object is unchanged by any input.
		/// </summary>
		public void setObject(string str)
		{
			
		}

		public string OfficeId
		{
			get { return this.officeId; }
			set { this.officeId = value; }
		}

		

		public string WorkStationId
		{
			get { return this.workStationId; }
			set { this.workStationId = value; }
		}
		#endregion
	}
}
