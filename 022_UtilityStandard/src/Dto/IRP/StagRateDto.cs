/*
 * Holds one rate row as plain values: six text keys, two short numbers, one integer weight, twelve
 * decimal fee rates, two timestamps, and user, office and workstation texts. Most values have both
 * a property and a get/set method pair. Both forms read and write the same private field, so a
 * write through either one shows through the other. Nothing is validated, converted or computed
 * here; the class only carries data between callers. The Serializable attribute lets serializers
 * that honour it write the private fields.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Serializable works on the private fields rather than the properties, so renaming a field
    /// changes the serialized form for such serializers.
    /// </summary>
    [Serializable()]
    public class StagRateDto
    {
        /// <summary>
        /// String fields start as null, not empty, so a caller that never sets Jur gets null from
        /// both Jur and getJur().
        /// </summary>
        private System.String jur = null;
        /// <summary>
        /// The property and the two methods below all go straight to jur, with no trimming or
        /// copying on any path.
        /// </summary>
        public System.String Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public System.String getJur()
        {
            return this.jur;
        }

        public void setJur(System.String jur)
        {
            this.jur = jur;
        }

        /// <summary>
        /// Feetype, like the other text keys, accepts any string, including null or empty, with no
        /// format check.
        /// </summary>
        private System.String feetype = null;
        public System.String Feetype
        {
            get { return feetype; }
            set { feetype = value; }
        }

        public System.String getFeetype()
        {
            return this.feetype;
        }

        public void setFeetype(System.String feetype)
        {
            this.feetype = feetype;
        }

        private System.String vehtype = null;
        public System.String Vehtype
        {
            get { return vehtype; }
            set { vehtype = value; }
        }

        public System.String getVehtype()
        {
            return this.vehtype;
        }

        public void setVehtype(System.String vehtype)
        {
            this.vehtype = vehtype;
        }

        /// <summary>
        /// The setter takes only Int16, so the value must lie between -32768 and 32767; a wider
        /// number must be narrowed by the caller before it is assigned.
        /// </summary>
        private System.Int16 seats;
        public System.Int16 Seats
        {
            get { return seats; }
            set { seats = value; }
        }

        public System.Int16 getSeats()
        {
            return this.seats;
        }

        public void setSeats(System.Int16 seats)
        {
            this.seats = seats;
        }

        private System.String carriertype = null;
        public System.String Carriertype
        {
            get { return carriertype; }
            set { carriertype = value; }
        }

        public System.String getCarriertype()
        {
            return this.carriertype;
        }

        public void setCarriertype(System.String carriertype)
        {
            this.carriertype = carriertype;
        }

        private System.String commodityclass = null;
        public System.String Commodityclass
        {
            get { return commodityclass; }
            set { commodityclass = value; }
        }

        public System.String getCommodityclass()
        {
            return this.commodityclass;
        }

        public void setCommodityclass(System.String commodityclass)
        {
            this.commodityclass = commodityclass;
        }

        /// <summary>
        /// Year starts at 0 until set, so a stored 0 cannot be told apart from a year that was
        /// never assigned.
        /// </summary>
        private System.Int16 year;
        public System.Int16 Year
        {
            get { return year; }
            set { year = value; }
        }

       
        public System.Int16 getYear()
        {
            return this.year;
        }

        public void setYear(System.Int16 year)
        {
            this.year = year;
        }

        /// <summary>
        /// Feeeffccyymm is kept as a string, not a date type, and no parsing or length check
        /// happens here.
        /// </summary>
        private System.String feeeffccyymm = null;
        public System.String Feeeffccyymm
        {
            get { return feeeffccyymm; }
            set { feeeffccyymm = value; }
        }

        public System.String getFeeeffccyymm()
        {
            return this.feeeffccyymm;
        }

        public void setFeeeffccyymm(System.String feeeffccyymm)
        {
            this.feeeffccyymm = feeeffccyymm;
        }

        /// <summary>
        /// Vehwgt is an Int32 and starts at 0.
        /// </summary>
        private System.Int32 vehwgt;
        public System.Int32 Vehwgt
        {
            get { return vehwgt; }
            set { vehwgt = value; }
        }

        public System.Int32 getVehwgt()
        {
            return this.vehwgt;
        }

        /// <summary>
        /// The method-style setter for vehwgt is named setVehwht, not setVehwgt, so a search for
        /// setVehwgt finds no writes through the method form.
        /// </summary>
        public void setVehwht(System.Int32 value)
        {
            this.vehwgt = value;
        }

        /// <summary>
        /// FeeRate1M through FeeRate12M are twelve separate decimal fields, each starting at 0.
        /// There is no array or indexer, so code that picks a rate by its number must name the
        /// matching property or method.
        /// </summary>
        private System.Decimal feerate1M;
        public System.Decimal FeeRate1M
        {
            get { return feerate1M; }
            set { feerate1M = value; }
        }

        public System.Decimal getFeeRate1M()
        {
            return this.feerate1M;
        }

        public void setFeeRate1M(System.Decimal value)
        {
            this.feerate1M = value;
        }

        private System.Decimal feerate2M;
        public System.Decimal FeeRate2M
        {
            get { return feerate2M; }
            set { feerate2M = value; }
        }

        public System.Decimal getFeeRate2M()
        {
            return this.feerate2M;
        }

        public void setFeeRate2M(System.Decimal value)
        {
            this.feerate2M = value;
        }

        private System.Decimal feerate3M;
        public System.Decimal FeeRate3M
        {
            get { return feerate3M; }
            set { feerate3M = value; }
        }

        public System.Decimal getFeeRate3M()
        {
            return this.feerate3M;
        }

        public void setFeeRate3M(System.Decimal value)
        {
            this.feerate3M = value;
        }

        private System.Decimal feerate4M;
        public System.Decimal FeeRate4M
        {
            get { return feerate4M; }
            set { feerate4M = value; }
        }

        public System.Decimal getFeeRate4M()
        {
            return this.feerate4M;
        }

        public void setFeeRate4M(System.Decimal value)
        {
            this.feerate4M = value;
        }

        private System.Decimal feerate5M;
        public System.Decimal FeeRate5M
        {
            get { return feerate5M; }
            set { feerate5M = value; }
        }

        public System.Decimal getFeeRate5M()
        {
            return this.feerate5M;
        }

        public void setFeeRate5M(System.Decimal value)
        {
            this.feerate5M = value;
        }

        private System.Decimal feerate6M;
        public System.Decimal FeeRate6M
        {
            get { return feerate6M; }
            set { feerate6M = value; }
        }

        public System.Decimal getFeeRate6M()
        {
            return this.feerate6M;
        }

        public void setFeeRate6M(System.Decimal value)
        {
            this.feerate6M = value;
        }

        private System.Decimal feerate7M;
        public System.Decimal FeeRate7M
        {
            get { return feerate7M; }
            set { feerate7M = value; }
        }

        public System.Decimal getFeeRate7M()
        {
            return this.feerate7M;
        }

        public void setFeeRate7M(System.Decimal value)
        {
            this.feerate7M = value;
        }

        private System.Decimal feerate8M;
        public System.Decimal FeeRate8M
        {
            get { return feerate8M; }
            set { feerate8M = value; }
        }

        public System.Decimal getFeeRate8M()
        {
            return this.feerate8M;
        }

        public void setFeeRate8M(System.Decimal value)
        {
            this.feerate8M = value;
        }

        private System.Decimal feerate9M;
        public System.Decimal FeeRate9M
        {
            get { return feerate9M; }
            set { feerate9M = value; }
        }

        public System.Decimal getFeeRate9M()
        {
            return this.feerate9M;
        }

        public void setFeeRate9M(System.Decimal value)
        {
            this.feerate9M = value;
        }

        private System.Decimal feerate10M;
        public System.Decimal FeeRate10M
        {
            get { return feerate10M; }
            set { feerate10M = value; }
        }

        public System.Decimal getFeeRate10M()
        {
            return this.feerate10M;
        }

        public void setFeeRate10M(System.Decimal value)
        {
            this.feerate10M = value;
        }

        private System.Decimal feerate11M;
        public System.Decimal FeeRate11M
        {
            get { return feerate11M; }
            set { feerate11M = value; }
        }

        public System.Decimal getFeeRate11M()
        {
            return this.feerate11M;
        }

        public void setFeeRate11M(System.Decimal value)
        {
            this.feerate11M = value;
        }

        /// <summary>
        /// FeeRate12M is the last rate field; nothing here loops over the rates, so adding another
        /// rate means adding a new field, property and method pair by hand.
        /// </summary>
        private System.Decimal feerate12M;
        public System.Decimal FeeRate12M
        {
            get { return feerate12M; }
            set { feerate12M = value; }
        }

        public System.Decimal getFeeRate12M()
        {
            return this.feerate12M;
        }

        public void setFeeRate12M(System.Decimal value)
        {
            this.feerate12M = value;
        }


        /// <summary>
        /// DateTime fields start at DateTime.MinValue, the default for the type, until they are
        /// assigned.
        /// </summary>
        private System.DateTime lastUpdTs;
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        /// <summary>
        /// Inside this method the name LastUpdTs means the parameter, which hides the property of
        /// the same name; the value goes straight to the field.
        /// </summary>
        public void setLastUpdTs(System.DateTime LastUpdTs)
        {
            this.lastUpdTs = LastUpdTs;
        }

        /// <summary>
        /// The method-style getter for lastUpdTs is named getLastUpTs, so a search for getLastUpdTs
        /// finds no reads through the method form.
        /// </summary>
        public System.DateTime getLastUpTs()
        {
            return this.lastUpdTs;
        }

        private System.String userId = null;
        public System.String UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// As in setLastUpdTs, the parameter UserId hides the property inside this method, and the
        /// assignment targets the field.
        /// </summary>
        public void setUserId(System.String UserId)
        {
            this.userId = UserId;
        }

        public System.String getUserId()
        {
            return userId;

        }

        /// <summary>
        /// FeeAddedTs reads and writes feeaddedTs; its get and set methods follow the property
        /// name.
        /// </summary>
        private System.DateTime feeaddedTs;
        public System.DateTime FeeAddedTs
        {
            get { return feeaddedTs; }
            set { feeaddedTs = value; }
        }

        public System.DateTime getFeeAddedTs()
        {
            return this.feeaddedTs;
        }

        public void setFeeAddedTs(System.DateTime value)
        {
            this.feeaddedTs = value;
        }


        /// <summary>
        /// OfficeId and WorkStationId are reachable only through properties, because they have no
        /// get or set methods. Code written in the method style cannot reach these two values.
        /// </summary>
        private System.String officeId = null;
        public System.String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private System.String workStationId = null;
        public System.String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

    }
}
