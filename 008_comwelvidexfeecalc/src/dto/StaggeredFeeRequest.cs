/*
 * Describes the inputs of one staggered fee lookup: eleven plain fields with get/set method pairs,
 * and two bool options that default to prorated and to not-in-kilograms. getKey turns the current
 * field values into one "|"-separated string, and toString builds a labelled dump of the same
 * fields. Every field stays mutable, so a key taken before a later set call no longer matches the
 * request. Nothing here validates a value or checks one field against another.
 */
using System.Text;

namespace com.welvidex.feecalc.dto
{
    public class StaggeredFeeRequest
    {
        private string jurisdiction;
        private string feeType;
        private string vehicleType;
        private int axles;
        private int seats;
        private string carrierType;
        private string commadityClass;
        private int yearsInService;
        private int weight;
        /// <summary>
        /// Kept as a string with no parsing or format check here, so it enters the key exactly as
        /// set, and two spellings of the same date give different keys.
        /// </summary>
        private string effectiveDate;
        private int months;

        ///<Summary>
        /// set the proratedFee flag so the client can request prorated fees not-prorated.
        private bool proratedFee = true;

        ///<Summary>
        /// set the is canadianWgtInKgs flag so the client can specify the Canadian weight in kgs not lb.
        private bool canadianWgtInKgs = false;

        /// <summary>
        /// Fields are joined with a "|" separator, so adjacent fields cannot run into each other.
        /// Axles appears twice, once after vehicleType and again after months. Null strings add
        /// nothing, so null and empty give the same
        /// key. Booleans add "True" or "False".
        /// </summary>
        public string getKey()
        {
            // Worked example: with every string null, every int 0 and the default flags, the
            // result is "|||0|0|||0|0||0|0|True|False". Setting jurisdiction to "AB" and axles to
            // 3 gives "AB|||3|0|||0|0||0|3|True|False".
            return jurisdiction + "|" + feeType + "|" + vehicleType + "|" + axles + "|" + seats + "|" + carrierType + "|" + commadityClass + "|" + yearsInService + "|" + weight + "|" + effectiveDate + "|" + months + "|" + axles + "|" + proratedFee + "|" + canadianWgtInKgs;
        }

        public int getAxles()
        {
            return this.axles;
        }

        public void setAxles(int axles)
        {
            this.axles = axles;
        }

        public string getCarrierType()
        {
            return carrierType;
        }

        public void setCarrierType(string carrierType)
        {
            this.carrierType = carrierType;
        }

        public string getCommadityClass()
        {
            return commadityClass;
        }

        public void setCommadityClass(string commadityClass)
        {
            this.commadityClass = commadityClass;
        }

        public string getEffectiveDate()
        {
            return this.effectiveDate;
        }

        public void setEffectiveDate(string effectiveDate)
        {
            this.effectiveDate = effectiveDate;
        }

        public string getFeeType()
        {
            return this.feeType;
        }

        public void setFeeType(string feeType)
        {
            this.feeType = feeType;
        }

        public string getJurisdiction()
        {
            return this.jurisdiction;
        }

        public void setJurisdiction(string jurisdiction)
        {
            this.jurisdiction = jurisdiction;
        }

        public int getMonths()
        {
            return months;
        }

        public void setMonths(int months)
        {
            this.months = months;
        }


        public string getVehicleType()
        {
            return vehicleType;
        }

        public void setVehicleType(string vehicleType)
        {
            this.vehicleType = vehicleType;
        }

        public int getWeight()
        {
            return weight;
        }

        public void setWeight(int weight)
        {
            this.weight = weight;
        }

        public int getYearsInService()
        {
            return yearsInService;
        }

        public void setYearsInService(int yearsInService)
        {
            this.yearsInService = yearsInService;
        }

        public int getSeats()
        {
            return seats;
        }

        public void setSeats(int seats)
        {
            this.seats = seats;
        }

        /// <summary>
        /// Because it is named toString, it does not override Object.ToString. String interpolation
        /// and StringBuilder.Append on this object use the default type name, and this text appears
        /// only when the method is called by name.
        /// </summary>
        public string toString()
        {
            // Unlike getKey, each value gets a label and axles is listed once. A null string
            // appends nothing, so an unset field shows as an empty value such as "feeType=,".
            StringBuilder buf = new StringBuilder();
            buf.Append("StaggeredFeeRequest=[jurisdiction=");
            buf.Append(jurisdiction);
            buf.Append(", feeType=");
            buf.Append(feeType);
            buf.Append(", vehicleType=");
            buf.Append(vehicleType);
            buf.Append(", axles=");
            buf.Append(axles);
            buf.Append(", seats=");
            buf.Append(seats);
            buf.Append(", carrierType=");
            buf.Append(carrierType);
            buf.Append(", commadityClass=");
            buf.Append(commadityClass);
            buf.Append(", yearsInService=");
            buf.Append(yearsInService);
            buf.Append(", weight=");
            buf.Append(weight);
            buf.Append(", effectiveDate=");
            buf.Append(effectiveDate);
            buf.Append(", months=");
            buf.Append(months);
            buf.Append(", isProratedFee=");
            // Booleans append as "True" or "False".
            buf.Append(proratedFee);
            buf.Append(", isCanadianWgtInKgs=");
            buf.Append(canadianWgtInKgs);
            buf.Append("]");
            return buf.ToString();
        }

        public bool isProratedFee()
        {
            return this.proratedFee;
        }

        /// <summary>
        /// The field initializer sets the default to true, so a request never passed to this method
        /// counts as prorated.
        /// </summary>
        public void setProratedFee(bool b)
        {
            this.proratedFee = b;
        }

        public bool isCanadianWgtInKgs()
        {
            return this.canadianWgtInKgs;
        }

        /// <summary>
        /// The field initializer sets the default to false, so a request never passed to this
        /// method keeps false.
        /// </summary>
        public void setCanadianWgtInKgs(bool b)
        {
            this.canadianWgtInKgs = b;
        }

    }
}
