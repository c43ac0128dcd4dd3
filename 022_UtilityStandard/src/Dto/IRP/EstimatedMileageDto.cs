/*
 * Carries one mileage row: jurisdiction code, expiry year, mileage, last update stamp and user,
 * mileage type, calculated estimate, percentage, vehicle count, effective date and country code.
 * Each value is a private field behind a get/set property with no checks or conversions.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class EstimatedMileageDto
    {
        //	jur_cd char(2) ,  
        //    exp_yyyy smallint ,  
        //    mileage decimal(10, 0),  
        //    last_upd_ts smalldatetime ,  
        //    last_upd_user_id char(20) ,  
        //    mileage_type char(1),  
        //    cal_est_mileage decimal(10, 0),  
        //    mileage_percent decimal(6, 3),  
        //    veh_count int,  

        private string jur_cd;

        public string Jur_cd
        {
            get { return this.jur_cd; }
            set { this.jur_cd = value; }
        }

        /// <summary>
        /// The column list shows exp_yyyy as smallint, but this field is an int, so every smallint
        /// value fits.
        /// </summary>
        private int expYear;

        public int ExpYear
        {
            get { return this.expYear; }
            set { this.expYear = value; }
        }

        /// <summary>
        /// decimal(10, 0) fits in a long, since its largest value, 9,999,999,999, is far below
        /// long.MaxValue; calculatedEstimatedMileage uses the same type.
        /// </summary>
        private long mileage;

        public long Mileage
        {
            get { return this.mileage; }
            set { this.mileage = value; }
        }

        /// <summary>
        /// A DateTime, so an unset stamp reads as DateTime.MinValue rather than null; effDate
        /// behaves the same way.
        /// </summary>
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        private string lastUpdUserId;

        public string LastUpdUserID
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        private string mileageType;

        public string MileageType
        {
            get { return this.mileageType; }
            set { this.mileageType = value; }
        }

        private long calculatedEstimatedMileage;

        public long CalculatedEstimatedMileage
        {
            get { return this.calculatedEstimatedMileage; }
            set { this.calculatedEstimatedMileage = value; }
        }

        /// <summary>
        /// Held as decimal to keep the three places after the point of decimal(6, 3), for example
        /// 12.345.
        /// </summary>
        private decimal mileagePercent;

        public decimal MileagePercent
        {
            get { return this.mileagePercent; }
            set { this.mileagePercent = value; }
        }

        private int vehCount;

        public int VehCount
        {
            get { return this.vehCount; }
            set { this.vehCount = value; }
        }

        private DateTime effDate;

        /// <summary>
        /// Registration New Estimate Mileage Effective Date
        /// </summary>
        public DateTime EffDate
        {
            get { return this.effDate; }
            set { this.effDate = value; }
        }

        private string countryCode;

        public string CountryCode
        {
            get { return this.countryCode; }
            set { this.countryCode = value; }
        }
    }
}
