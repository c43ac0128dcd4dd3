/*
 * Holds money amounts keyed by account, fleet number and expiry, supplement number and vehicle id.
 * These amounts are mostly decimals, with two doubles. The class is serializable through
 * DataContractSerializer and can flatten itself into one delimited string of encrypted values.
 * Members are of three kinds: private fields with a property and a get/set pair, fields with only
 * a property, and auto-properties. getString reads a chosen set of these in a fixed order,
 * converts each to text, runs it through DtoEncryptDecrypt.stringEncryption and appends "##". Any
 * code that splits that string depends on this order and delimiter, so adding or moving an entry
 * changes the format.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// With DataContract, only members that carry DataMember are serialized; the backing fields
    /// without it, and logger, are left out.
    /// </summary>
    [DataContract]
    public class BaseVehFeesDto
    {
        private int accountNbr;
        private short fltExpCcYy;
        private short fltExpMm;
        private short fltNbr;
        private String trailerFeeF;
        private decimal permitCreditFeeM;
        private decimal tagCreditFeeM;
        private decimal advaloremTaxM;
        /// <summary>
        /// DataMember is on the private field rather than on LastUpdTs, so the timestamp is written
        /// under the name lastUpdTs, while the other values use their property names.
        /// </summary>
        [DataMember]
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private short supNbr;
        private decimal baseM;
        private decimal baseExtraM;
        private int vehId;
        private String officeId;
        private decimal mtaDieselM;
        private decimal baseCreditM;
        private double mtaDieselCrM;
        private double mtaCrM;
        private String workStationId;

        /// <summary>
        /// A logger for each instance, used only by getString's catch block. It has no DataMember,
        /// so it is not part of the serialized data.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(BaseVehFeesDto));
        [DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }


        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        [DataMember]
        public short FltExpCcYy
        {
            get { return fltExpCcYy; }
            set { this.fltExpCcYy = value; }
        }


        public short getFltExpCcYy()
        {
            return this.fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpCcYy = value;
        }

        [DataMember]
        public short FltExpMm
        {
            get { return fltExpMm; }
            set { this.fltExpMm = value; }
        }


        public short getFltExpMm()
        {
            return this.fltExpMm;
        }

        public void setFltExpMm(short value)
        {
            this.fltExpMm = value;
        }

        [DataMember]
        public short FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }


        public short getFltNbr()
        {
            return this.fltNbr;
        }

        public void setFltNbr(short value)
        {
            this.fltNbr = value;
        }

        [DataMember]
        public String TrailerFeeF
        {
            get { return trailerFeeF; }
            set { this.trailerFeeF = value; }
        }


        public String getTrailerFeeF()
        {
            return this.trailerFeeF;
        }

        public void setTrailerFeeF(String value)
        {
            this.trailerFeeF = value;
        }

        [DataMember]
        public decimal PermitCreditFeeM
        {
            get { return permitCreditFeeM; }
            set { this.permitCreditFeeM = value; }
        }


        public decimal getPermitCreditFeeM()
        {
            return this.permitCreditFeeM;
        }

        public void setPermitCreditFeeM(decimal permitCreditFee)
        {
            this.permitCreditFeeM = permitCreditFee;
        }

        [DataMember]
        public decimal TagCreditFeeM
        {
            get { return tagCreditFeeM; }
            set { this.tagCreditFeeM = value; }
        }


        public decimal getTagCreditFeeM()
        {
            return this.tagCreditFeeM;
        }

        public void setTagCreditFeeM(decimal tagCreditFee)
        {
            this.tagCreditFeeM = tagCreditFee;
        }

        [DataMember]
        public decimal AdvaloremTaxM
        {
            get { return advaloremTaxM; }
            set { this.advaloremTaxM = value; }
        }


        public decimal getAdvaloremTaxM()
        {
            return this.advaloremTaxM;
        }

        public void setAdvaloremTaxM(decimal advaloremTax)
        {
            this.advaloremTaxM = advaloremTax;
        }

        /// <summary>
        /// Carries no DataMember, because the timestamp is serialized through the field above.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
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
            get { return lastUpdUserId; }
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
        public short SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }


        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        [DataMember]
        public decimal BaseM
        {
            get { return baseM; }
            set { this.baseM = value; }
        }


        public decimal getBaseM()
        {
            return this.baseM;
        }

        public void setBaseM(decimal value)
        {
            this.baseM = value;
        }

        [DataMember]
        public decimal BaseExtraM
        {
            get { return baseExtraM; }
            set { this.baseExtraM = value; }
        }


        public decimal getBaseExtraM()
        {
            return this.baseExtraM;
        }

        public void setBaseExtraM(decimal value)
        {
            this.baseExtraM = value;
        }

        [DataMember]
        public int VehId
        {
            get { return vehId; }
            set { this.vehId = value; }
        }


        public int getVehId()
        {
            return this.vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }

        /// <summary>
        /// OfficeId, MtaDieselM and BaseCreditM have only properties, with no get/set methods.
        /// </summary>
        [DataMember]
        public String OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        [DataMember]
        public decimal MtaDieselM
        {
            get { return mtaDieselM; }
            set { this.mtaDieselM = value; }
        }

        [DataMember]
        public decimal BaseCreditM
        {
            get { return baseCreditM; }
            set { this.baseCreditM = value; }
        }
        
        /// <summary>
        /// Auto-properties with no explicit field. They default to 0 and are serialized under their
        /// property names.
        /// </summary>
        [DataMember]
        public decimal WeightCreditM { get; set; }
        [DataMember]
        public decimal WeightExcessCreditM { get; set; }
        [DataMember]
        public decimal WeightFeeM { get; set; }
        [DataMember]
        public decimal AgeCreditM { get; set; }
        [DataMember]
        public decimal AgeFeeM { get; set; }
        [DataMember]
        public decimal LightVehFeeM { get; set; }
        [DataMember]
        public decimal LightVehCreditM { get; set; }

        /// <summary>
        /// MtaDieselCrM and MtaCrM are doubles rather than decimals, so they are binary floating
        /// point and can carry rounding error that the decimal amounts do not.
        /// </summary>
        [DataMember]
        public double MtaDieselCrM
        {
            get
            {
                return mtaDieselCrM;
            }
            set
            {
                this.mtaDieselCrM = value;
            }
        }


        [DataMember]
        public double MtaCrM
        {
            get
            {
                return mtaCrM;
            }
            set
            {
                this.mtaCrM = value;
            }
        }

        [DataMember]
        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        [DataMember]
        public decimal BaseCntyExcessCreditM { get; set; }
        [DataMember]
        public decimal EqualHWYFeeM { get; set; }
        [DataMember]
        public decimal EqualHWYFeeCreditM { get; set; }
        [DataMember]
        public decimal BaseCntyRegM { get; set; }
        [DataMember]
        public decimal BaseCntyRegCreditM { get; set; }
        [DataMember]
        public decimal HybridFeeM { get; set; }
        [DataMember]
        public decimal HybridCreditM { get; set; }
        [DataMember]
        public decimal ElectricFeeM { get; set; }
        [DataMember]
        public decimal ElectricCreditM { get; set; }
        /// <summary>
        /// Builds one string from the instance by encrypting each value's text and following it
        /// with "##", including after the last value, so the result always ends with the delimiter.
        /// For example, if the encrypted values were e1, e2 and so on, the output reads
        /// e1##e2##...##, and splitting on "##" yields an empty last element. If encrypted text
        /// ever contained "##", a split would misalign every later position.
        /// </summary>
        public String getString()
        {
            String strToCall = "";
            // A new encryptor is created on each call and used for every value below.
            Utility.Standard.Util.DtoEncryptDecrypt encDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // The order of these lines fixes each value's position in the output, starting
                // with account, fleet number, expiry year, expiry month and trailer flag.
                // TagCreditFeeM does not appear anywhere in the sequence.
                strToCall = encDecrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getFltExpCcYy()))
                    + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getFltExpMm())) + "##";
                // Convert.ToString on a string returns it unchanged, so a null TrailerFeeF reaches
                // stringEncryption as null. The same holds for LastUpdUserId, officeId and
                // WorkStationId.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getTrailerFeeF()))
                    + "##";
                // Decimal amounts are formatted with the current culture, so the decimal separator
                // can be a comma on some regional settings, which changes the text that is
                // encrypted.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getPermitCreditFeeM()))
                    + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getAdvaloremTaxM()))
                    + "##";
                // The DateTime is also formatted with the current culture, so the same timestamp
                // can produce different text, and so different encrypted output, on machines with
                // different settings.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getLastUpdTs())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getLastUpdUserId()))
                    + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getBaseM())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getBaseExtraM())) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.getVehId())) + "##";
                // Reads the officeId field directly, since OfficeId has no get method; the value
                // is the same as the property's.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.officeId)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.MtaDieselM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.WeightCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.WeightExcessCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.WeightFeeM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.AgeCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.AgeFeeM)) + "##";
                // These two doubles use double formatting, which can show more digits or exponent
                // notation than the decimal amounts do.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.MtaDieselCrM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.MtaCrM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.BaseCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.LightVehFeeM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.LightVehCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.BaseCntyExcessCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.EqualHWYFeeM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.EqualHWYFeeCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.BaseCntyRegM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.BaseCntyRegCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.HybridFeeM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.HybridCreditM)) + "##";
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.ElectricFeeM)) + "##";
                // The final value is also followed by "##", which produces the trailing delimiter.
                strToCall = strToCall + encDecrypt.stringEncryption(Convert.ToString(this.ElectricCreditM)) + "##";
            }
            catch (Exception ex)
            {
                // Any failure in the conversions or in stringEncryption is logged at fatal level
                // with its message and rethrown, so a caller never receives a partly built string.
                logger.fatal("Exception occured in BaseVehFeesDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            return strToCall;
        }
    }
}
