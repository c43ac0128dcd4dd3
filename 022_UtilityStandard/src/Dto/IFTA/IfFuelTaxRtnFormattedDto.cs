/*
 * Holds one fuel tax rate row: country code, jurisdiction, fuel type, effective date, fuel tax and
 * surcharge rates, and a waive-interest flag. Each value can be reached through a property and
 * through a get/set method pair, both working on the same field.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfFuelTaxRtnFormattedDto
    {
        private String country_code;
        private String jur;  
        private String fuel_type;		
        /// <summary>
        /// Defaults to DateTime.MinValue until a value is assigned. The two rates default to 0, and
        /// the strings default to null.
        /// </summary>
        private DateTime rate_eff_date;
        private decimal fuel_tax_rate;
        private decimal surcharge_rate;
        private String waive_int_f;

        /// <summary>
        /// The CountyCode property, getCountyCode and setCountyCode all read or write country_code,
        /// so a value set one way is visible through the others. The same holds for each later
        /// group.
        /// </summary>
        public String CountyCode
        {
            get { return country_code; }
            set { this.country_code = value; }
        }

        public String getCountyCode()
        {
            return country_code;
        }

        public void setCountyCode(String country_code)
        {
            this.country_code  = country_code;
        }

        public String Jurisdiction
        {
            get { return jur; }
            set { this.jur = value; }
        }

        public String getJurisdiction()
        {
            return jur;
        }

        public void setJurisdiction(String jur)
        {
            this.jur = jur;
        }


        public String FuelType
        {
            get { return fuel_type; }
            set { this.fuel_type = value; }
        }

        public String getFuelType()
        {
            return fuel_type;
        }

        public void setFuelType(String fuel_type)
        {
            this.fuel_type = fuel_type;
        }


        public DateTime RateEffDate
        {
            get { return rate_eff_date; }
            set { this.rate_eff_date = value; }
        }

        public DateTime getRateEffDate()
        {
            return rate_eff_date;
        }

        public void setRateEffDate(DateTime rate_eff_date)
        {
            this.rate_eff_date = rate_eff_date;
        }


        /// <summary>
        /// Rates are decimals, so values such as 0.275 are stored exactly, without binary rounding.
        /// </summary>
        public decimal FuelTaxRate
        {
            get { return fuel_tax_rate; }
            set { this.fuel_tax_rate = value; }
        }

        public decimal getFuelTaxRate()
        {
            return fuel_tax_rate;
        }

        public void setFuelTaxRate(decimal fuel_tax_rate)
        {
            this.fuel_tax_rate = fuel_tax_rate;
        }


        public decimal SurchargeRate
        {
            get { return surcharge_rate; }
            set { this.surcharge_rate = value; }
        }

        public decimal getSurchargeRate()
        {
            return surcharge_rate;
        }

        public void setSurchargeRate(decimal surcharge_rate)
        {
            this.surcharge_rate = surcharge_rate;
        }


        public String WaiveIntFlg
        {
            get { return waive_int_f; }
            set { this.waive_int_f = value; }
        }

        public String getWaiveIntFlg()
        {
            return waive_int_f;
        }

        public void setWaiveIntFlg(String waive_int_f)
        {
            this.waive_int_f = waive_int_f;
        }


    }
}
