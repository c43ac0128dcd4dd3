/*
 * Holds one vehicle's fee record and turns it into, and back from, a string of 15 encrypted
 * segments, each followed by "##". getString writes the fields in a fixed order. setObject passes
 * the string to stringDecryption with a count of 15 and assigns element i to the field written at
 * position i, so the two methods and the count must change together. Most fields have a property
 * and a get/set method pair sharing one backing field. The decimal amounts, OfficeId and
 * WorkStationId have properties only.
 */
using System;
using System.Runtime.Serialization;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    [DataContract]
    public class VehicleFeeDto
    {
        /// <summary>
        /// Per-instance logger, used for the start and end traces and the fatal error entries in
        /// getString and setObject.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(VehicleFeeDto));
        private Int32 carrierAcNbr;
        private Int16 fltExpCcYy;
        private Int16 fltExpMm;
        private Int16 fltNbr;
        private String jur;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private Int16 supNbr;
        private Int32 vehId;
        private Decimal creditM;
        private Decimal irpFee2ndM;
        private Decimal irpFeeM;
        /// <summary>
        /// getString does not write this field or excessCreditM, so they keep their current values
        /// when setObject runs.
        /// </summary>
        private String countryCodeInd;
        private String officeId;
        private Decimal vehFullM;
        private Decimal excessCreditM;
        private String workStationId;
        [DataMember]
        public Int32 CarrierAcNbr
        {
            get { return this.carrierAcNbr; }
            set { this.carrierAcNbr = value; }
        }
        public Int32 getCarrierAcNbr()
        {
            return this.carrierAcNbr;
        }
        public void setCarrierAcNbr(Int32 value)
        {
            this.carrierAcNbr = value;
        }
        [DataMember]
        public Int16 FltExpCcYy
        {
            get { return this.fltExpCcYy; }
            set { this.fltExpCcYy = value; }
        }
        public Int16 getFltExpCcYy()
        {
            return this.fltExpCcYy;
        }
        public void setFltExpCcYy(Int16 value)
        {
            this.fltExpCcYy = value;
        }
        [DataMember]
        public Int16 FltExpMm
        {
            get { return this.fltExpMm; }
            set { this.fltExpMm = value; }
        }
        public Int16 getFltExpMm()
        {
            return this.fltExpMm;
        }
        public void setFltExpMm(Int16 value)
        {
            this.fltExpMm = value;
        }
        [DataMember]
        public Int16 FltNbr
        {
            get { return this.fltNbr; }
            set { this.fltNbr = value; }
        }
        public Int16 getFltNbr()
        {
            return this.fltNbr;
        }
        public void setFltNbr(Int16 value)
        {
            this.fltNbr = value;
        }
        [DataMember]
        public String Jur
        {
            get { return this.jur; }
            set { this.jur = value; }
        }
        public String getJur()
        {
            return this.jur;
        }
        public void setJur(String value)
        {
            this.jur = value;
        }
        [DataMember]
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        [DataMember]
        public String LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }
        [DataMember]
        public Int16 SupNbr
        {
            get { return this.supNbr; }
            set { this.supNbr = value; }
        }
        public Int16 getSupNbr()
        {
            return this.supNbr;
        }
        public void setSupNbr(Int16 value)
        {
            this.supNbr = value;
        }
        [DataMember]
        public Int32 VehId
        {
            get { return this.vehId; }
            set { this.vehId = value; }
        }
        public Int32 getVehId()
        {
            return this.vehId;
        }
        public void setVehId(Int32 value)
        {
            this.vehId = value;
        }
        [DataMember]
        public Decimal CreditM
        {
            get { return this.creditM; }
            set { this.creditM = value; }
        }
        [DataMember]
        public Decimal IrpFee2ndM
        {
            get { return this.irpFee2ndM; }
            set { this.irpFee2ndM = value; }
        }
        [DataMember]
        public Decimal IrpFeeM
        {
            get { return this.irpFeeM; }
            set { this.irpFeeM = value; }
        }
        [DataMember]
        public String CountryCodeInd
        {
            get { return this.countryCodeInd; }
            set { this.countryCodeInd = value; }
        }
        public String getCountryCodeInd()
        {
            return this.countryCodeInd;
        }
        public void setCountryCodeInd(String value)
        {
            this.countryCodeInd = value;
        }
        [DataMember]
        public String OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }
        [DataMember]
        public Decimal VehFullM
        {
            get { return this.vehFullM; }
            set { this.vehFullM = value; }
        }
        [DataMember]
        public Decimal ExcessCreditM
        {
            get { return this.excessCreditM; }
            set { this.excessCreditM = value; }
        }
        [DataMember]
        public String WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }
        /// <summary>
        /// FltNbr is written before FltExpCcYy and FltExpMm, not in declaration order, and
        /// setObject reads the same order. Decimal amounts are formatted with Convert.ToString
        /// under the current culture and read back with Convert.ToDecimal, so a value such as 12.50
        /// only survives when both ends use the same culture. CountryCodeInd and ExcessCreditM are
        /// not written.
        /// </summary>
        public String getString()
        {
            String str = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - VehicleFeeDto.getString()");
            try
            {
                str = encDec.stringEncryption(Convert.ToString(getCarrierAcNbr())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getFltNbr())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getFltExpCcYy())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getFltExpMm())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getSupNbr())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getVehId())) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(getJur())) + "##";
                // DateTime.MinValue is encoded as "", and setObject turns "" back into
                // DateTime.MinValue, so an unset timestamp survives the round trip.
                str = str + encDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                str = str + encDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(this.CreditM)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(this.IrpFee2ndM)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(this.IrpFeeM)) + "##";
                // OfficeId gets a null check but no trim, so its spaces are kept.
                str = str + encDec.stringEncryption(this.OfficeId == null ? "" : this.OfficeId) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(this.VehFullM)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                // Logs the message together with the exception and rethrows it, so callers receive
                // no partial string.
                logger.fatal("Exception - VehicleFeeDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - VehicleFeeDto.getString()");
            return str;
        }

        /// <summary>
        /// Overwrites the 15 encoded fields in place, and CountryCodeInd and ExcessCreditM keep
        /// their values. A numeric element that is empty or not a number makes Convert throw
        /// FormatException. That exception is logged and rethrown after the earlier fields have
        /// already been assigned.
        /// </summary>
        public void setObject(String fleetVehicleString)
        {
            // Must match the 15 segments getString appends; adding a field means changing both
            // methods and this count.
            int arrSize = 15;
            String[] vehicleFeeDtoArray = new String[arrSize];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - VehicleFeesDto.setObject()");
            try
            {
                vehicleFeeDtoArray = encDec.stringDecryption(fleetVehicleString, arrSize);
                setCarrierAcNbr(Convert.ToInt32(vehicleFeeDtoArray[0]));
                setFltNbr(Convert.ToInt16(vehicleFeeDtoArray[1]));
                setFltExpCcYy(Convert.ToInt16(vehicleFeeDtoArray[2]));
                setFltExpMm(Convert.ToInt16(vehicleFeeDtoArray[3]));
                setSupNbr(Convert.ToInt16(vehicleFeeDtoArray[4]));
                setVehId(Convert.ToInt32(vehicleFeeDtoArray[5]));
                setJur(vehicleFeeDtoArray[6]);
                // Only an exact empty string maps to DateTime.MinValue. Any other text is passed
                // to ConvertToDateTime.
                setLastUpdTs(vehicleFeeDtoArray[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(vehicleFeeDtoArray[7]));
                // An empty user id is stored as a single space. getString trims it back to "" on
                // the next encode, so " " and "" encode the same way.
                setLastUpdUserId(vehicleFeeDtoArray[8].Equals("") ? " " : vehicleFeeDtoArray[8]);
                // The three amounts are parsed with Convert.ToDecimal, so an empty element throws
                // FormatException rather than becoming zero.
                this.CreditM = Convert.ToDecimal(vehicleFeeDtoArray[9]);
                this.IrpFee2ndM = Convert.ToDecimal(vehicleFeeDtoArray[10]);
                this.IrpFeeM = Convert.ToDecimal(vehicleFeeDtoArray[11]);
                this.OfficeId = vehicleFeeDtoArray[12];
                this.VehFullM = Convert.ToDecimal(vehicleFeeDtoArray[13]);
                this.WorkStationId = vehicleFeeDtoArray[14];
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - VehicleFeeDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - VehicleFeeDto.setObject()");
        }
    }
}
