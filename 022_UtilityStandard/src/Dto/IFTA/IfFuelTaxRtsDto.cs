using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Fuel tax rate for one jurisdiction and fuel type in a given return year and quarter. It also
    /// carries the date the rate takes effect and a surcharge. No ranges are checked, so ReturnQtr
    /// accepts any int.
    /// </summary>
    public class IfFuelTaxRtsDto
    {
        /// <summary>
        /// Return year and quarter are separate ints. Neither has a default value beyond zero.
        /// </summary>
        private int return_year;
        private int return_qtr;
        private string country_code;
        private string jur;
        private string fuel_type;
        private DateTime rate_eff_date;
        private decimal fuel_tax_rate;
        private decimal surcharge_rate;
        private string waive_int_f;
        private DateTime last_upd_ts;


        /** 
        * The getter method for return year.
        * 
        * <p>
        *  
        * @return return_year
        * </p>
        */
        public int ReturnYear
        {
            get { return return_year; }
            set { this.return_year = value; }
        }

        /** 
        * The getter method for return qtr.
        * 
        * <p>
        *  
        * @return return_qtr
        * </p>
        */
        public int ReturnQtr
        {
            get { return return_qtr; }
            set { this.return_qtr = value; }
        }

        /** 
        * The getter method for county code.
        * 
        * <p>
        *  
        * @return country_code
        * </p>
        */
        public string CountyCode
        {
            get { return country_code; }
            set { this.country_code = value; }
        }


        /** 
        * The getter method for Jurisdiction.
        * 
        * <p>
        *  
        * @return jur
        * </p>
        */
        public string Jurisdiction
        {
            get { return jur; }
            set { this.jur = value; }
        }

        /** 
        * The getter method for fuel type.
        * 
        * <p>
        *  
        * @return fuel_type
        * </p>
        */
        public string FuelType
        {
            get { return fuel_type; }
            set { this.fuel_type = value; }
        }

        /** 
        * The getter method for rate eff date.
        * 
        * <p>
        *  
        * @return rate_eff_date
        * </p>
        */
        public DateTime RateEffDate
        {
            get { return rate_eff_date; }
            set { this.rate_eff_date = value; }
        }

        /** 
        * The getter method for fuel tax rate.
        * 
        * <p>
        *  
        * @return fuel_tax_rate
        * </p>
        */
        public decimal FuelTaxRate
        {
            get { return fuel_tax_rate; }
            set { this.fuel_tax_rate = value; }
        }

        /** 
        * The getter method for surchange rate.
        * 
        * <p>
        *  
        * @return  surcharge_rate   
        * </p>
        */
        public decimal SurchargeRate
        {
            get { return surcharge_rate; }
            set { this.surcharge_rate = value; }
        }

        /** 
        * The getter method for waive interest flag.
        * 
        * <p>
        *  
        * @return waive_int_f
        * </p>
        */
        public string WaiveIntFlg
        {
            get { return waive_int_f; }
            set { this.waive_int_f = value; }
        }

        /** 
        * The getter method for last update timestamp.
        * 
        * <p>
        *  
        * @return last_upd_ts
        * </p>
        */
        public DateTime LastUpdTs
        {
            get { return last_upd_ts; }
            set { this.last_upd_ts = value; }
        }


    }
}
