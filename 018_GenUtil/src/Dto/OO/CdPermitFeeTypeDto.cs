/*
 * Holds one permit fee type record for data-contract serialization and converts it to and from a
 * single string. getString trims each of the ten values, encrypts each one with
 * DtoEncryptDecrypt.stringEncryption and ends each with "##". setObject passes such a string to
 * stringDecryption with a count of ten and assigns the results back in the same order. The copy
 * constructor, getString and setObject list the fields in one fixed order, so a new field must go
 * into all three at the same position, with the count raised to match.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// DataContract serializers write only the members marked DataMember, which here are the ten
    /// public properties and not the private fields; Serializable lets field-based formatters copy
    /// the private fields.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CdPermitFeeTypeDto
    {
        /// <summary>
        /// Leaves every string null and LastUpdTs at DateTime.MinValue, which getString writes out
        /// as empty values.
        /// </summary>
        public CdPermitFeeTypeDto()
        {

        }

        /// <summary>
        /// Copy Constructor for Dto CdPermitFeeTypeDto
        /// </summary>
        /// <param name="cdPermitFeeType">an instance of 
        /// <code>CdPermitFeeTypeDto</code>object whose properties are to be copied.</param>
        public CdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeType)
        {
            // Copies the ten values through the source's properties. Strings are immutable and
            // DateTime is a value type, so a later change to either object does not reach the
            // other. A null argument throws NullReferenceException here.
            this.baseJur = cdPermitFeeType.BaseJur;
            this.cdPermitFeeType = cdPermitFeeType.CdPermitFeeType;
            this.feeCat = cdPermitFeeType.FeeCat;
            this.feeDescE = cdPermitFeeType.FeeDescE;
            this.feeDescF = cdPermitFeeType.FeeDescF;
            this.feeOpr = cdPermitFeeType.FeeOpr;
            this.feeType = cdPermitFeeType.FeeType;
            this.glAcNbr = cdPermitFeeType.GlAcNbr;
            this.lastUpdTs = cdPermitFeeType.LastUpdTs;
            this.lastUpdUserid = cdPermitFeeType.LastUpdUserid;
        }

        #region Property(Getters/Setters)

        private string baseJur;
        [DataMember]
        public string BaseJur
        {
            get
            {
                return baseJur;
            }
            set
            {
                this.baseJur = value;
            }
        }


        private string cdPermitFeeType;
        [DataMember]
        public string CdPermitFeeType
        {
            get
            {
                return cdPermitFeeType;
            }
            set
            {
                this.cdPermitFeeType = value;
            }
        }


        private string feeCat;
        [DataMember]
        public string FeeCat
        {
            get
            {
                return feeCat;
            }
            set
            {
                this.feeCat = value;
            }
        }


        private string feeDescE;
        [DataMember]
        public string FeeDescE
        {
            get
            {
                return feeDescE;
            }
            set
            {
                this.feeDescE = value;
            }
        }


        private string feeDescF;
        [DataMember]
        public string FeeDescF
        {
            get
            {
                return feeDescF;
            }
            set
            {
                this.feeDescF = value;
            }
        }


        private string feeOpr;
        [DataMember]
        public string FeeOpr
        {
            get
            {
                return feeOpr;
            }
            set
            {
                this.feeOpr = value;
            }
        }


        private string feeType;
        [DataMember]
        public string FeeType
        {
            get
            {
                return feeType;
            }
            set
            {
                this.feeType = value;
            }
        }


        private string glAcNbr;
        [DataMember]
        public string GlAcNbr
        {
            get
            {
                return glAcNbr;
            }
            set
            {
                this.glAcNbr = value;
            }
        }


        /// <summary>
        /// DateTime.MinValue marks an unset timestamp; getString writes it as an empty value
        /// instead of formatting it.
        /// </summary>
        private DateTime lastUpdTs;
        [DataMember]
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }


        private string lastUpdUserid;
        [DataMember]
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        /// <summary>
        /// Example: with BaseJur " AB " and every other value null or unset, the result is the
        /// encryption of "AB" and "##", followed by nine encryptions of "" each with "##", for ten
        /// "##" in all, one after the last value too.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            GenUtil.Util.DtoEncryptDecrypt encDecr = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Null becomes an empty string first, so Trim is never called on null; each value
                // is encrypted on its own and then closed with "##".
                tempString = tempString + encDecr.stringEncryption(this.BaseJur == null ? "" : this.BaseJur.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.CdPermitFeeType == null ? "" : this.CdPermitFeeType.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.FeeCat == null ? "" : this.FeeCat.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.FeeDescE == null ? "" : this.FeeDescE.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.FeeDescF == null ? "" : this.FeeDescF.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.FeeOpr == null ? "" : this.FeeOpr.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.FeeType == null ? "" : this.FeeType.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.GlAcNbr == null ? "" : this.GlAcNbr.Trim()) + "##";
                // The timestamp goes through StringUtil.DateTimeToString before encryption, which
                // is why setObject reads it back with StringUtil.ConvertToDateTime.
                tempString = tempString + encDecr.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                tempString = tempString + encDecr.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes, ten, because stringDecryption is
            // told to return that many.
            int totalNumberColsInDTO = 10;
            String[] tempArray = new String[totalNumberColsInDTO];
            GenUtil.Util.DtoEncryptDecrypt encDecr = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int tempArrayIndex = 0;
                // Values come back in getString's write order and are assigned by a running index,
                // so position alone decides which property each one lands in; nothing is trimmed
                // again here.
                tempArray = encDecr.stringDecryption(tempString, totalNumberColsInDTO);
                this.BaseJur = tempArray[tempArrayIndex++];
                this.CdPermitFeeType = tempArray[tempArrayIndex++];
                this.FeeCat = tempArray[tempArrayIndex++];
                this.FeeDescE = tempArray[tempArrayIndex++];
                this.FeeDescF = tempArray[tempArrayIndex++];
                this.FeeOpr = tempArray[tempArrayIndex++];
                this.FeeType = tempArray[tempArrayIndex++];
                this.GlAcNbr = tempArray[tempArrayIndex++];
                // The ninth value is the timestamp text from StringUtil.DateTimeToString, or empty
                // when LastUpdTs was DateTime.MinValue.
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[tempArrayIndex++]);
                this.LastUpdUserid = tempArray[tempArrayIndex++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }

}
