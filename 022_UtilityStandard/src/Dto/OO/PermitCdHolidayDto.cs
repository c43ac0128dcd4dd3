/*
 * Carries one holiday record: its dates, description, type, Jur and create and update audit
 * fields, each with a property and a get/set method pair. The get methods read the fields
 * directly, while every set method assigns through the matching property. A check added to a
 * property setter therefore also applies to the set method. Nothing here serializes, copies or
 * validates the values.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class PermitCdHolidayDto
    {
        /// <summary>
        /// DateTime fields stay DateTime.MinValue until set, and no code in this class treats that
        /// value as special.
        /// </summary>
        private DateTime effDt;
        private string holidayDesc;
        private DateTime holidayDt;
        private string jUr;
        private DateTime lastUpdTs;
        private string holidayType;
        private DateTime createTs;
        private string createUserId;
        private string lastUpdUserId;

        public DateTime EffDt
        {
            get { return effDt; }
            set { effDt = value; }
        }

        public DateTime getEffDt()
        {
            return effDt;
        }

        public void setEffDt(DateTime effDt)
        {
            this.EffDt = effDt;
        }

        public string HolidayDesc
        {
            get { return holidayDesc; }
            set { holidayDesc = value; }
        }

        public string getHolidayDesc()
        {
            return holidayDesc;
        }

        public void setHolidayDesc(string HolidayDesc)
        {
            this.HolidayDesc = HolidayDesc;
        }

        public DateTime HolidayDt
        {
            get { return holidayDt; }
            set { holidayDt = value; }
        }

        public DateTime getHolidayDt()
        {
            return holidayDt;
        }

        public void setHolidayDt(DateTime holidayDt)
        {
            this.HolidayDt = holidayDt;
        }

        public string Jur
        {
            get { return jUr; }
            set { jUr = value; }
        }

        public string getJur()
        {
            return jUr;
        }

        public void setJur(string jUr)
        {
            this.Jur = jUr;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.LastUpdTs = lastUpdTs;
        }

        public string HolidayType
        {
            get { return holidayType; }
            set { holidayType = value; }
        }

        public string getHolidayType()
        {
            return holidayType;
        }

        /// <summary>
        /// The parameter name differs from the field, but the value still reaches holidayType
        /// through the HolidayType property.
        /// </summary>
        public void setHolidayType(string holidayTpe)
        {
            this.HolidayType = holidayTpe;
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime createTs)
        {
            this.CreateTs = createTs;
        }

        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        public string getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(string createUserId)
        {
            this.CreateUserId = createUserId;
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /// <summary>
        /// Assigns through the LastUpdUserId property without "this.", which resolves to the same
        /// member as in the other setters.
        /// </summary>
        public void setLastUpdUserId(string lastUpdUuserId)
        {
            LastUpdUserId = lastUpdUuserId;
        }
    }
}
