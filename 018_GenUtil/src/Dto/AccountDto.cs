/*
 * Holds one account record as plain fields and moves it between processes in two ways: as a data
 * contract through the members marked [DataMember], and as one text string through getString and
 * setObject. Most values have both a property and a Java-style get/set pair over the same backing
 * field, so callers can use either. getString encrypts 26 of the fields one by one with
 * DtoEncryptDecrypt and ends each with "##". setObject hands that text and the same count back to
 * DtoEncryptDecrypt and assigns the pieces by position, so both methods share one fixed field
 * order.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto
{
    /// <summary>
    /// With the data contract serializer only members marked [DataMember] are carried, so the
    /// logger is not serialized and has to be rebuilt by OnDeserializing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AccountDto
    {
        /// <summary>
        /// AcCvor is carried by the data contract but is not part of the getString text, so
        /// setObject leaves whatever value it already has.
        /// </summary>
        private int acCvor;
        private int can;
        private int accountNbr;
        /// <summary>
        /// The linked client record travels only through the data contract; getString neither
        /// writes it nor does setObject read it.
        /// </summary>
        private EntClientDto entClientDto;
        private DateTime acStatEffDt;
        private DateTime lastUpdTs;
        /// <summary>
        /// The string fields declared in this top block start as null, whereas those declared near
        /// the constructor start as ""; getString writes null and "" the same way, as an empty
        /// field.
        /// </summary>
        private string lastUpdUserId;
        /// <summary>
        /// CarrierName is not in the getString text, so it keeps its value across setObject.
        /// </summary>
        private string carrierName;
        private string noSplitYear;
        private string prismOos;
        private string noTear;
        private int custrin;
        private int acRin;
        /// <summary>
        /// Left at DateTime.MinValue, this date is written by getString as an empty field.
        /// </summary>
        private DateTime badCheckLastDt;
        /// <summary>
        /// The attribute sits on the private field and not on the NsfUsFlag property, so the data
        /// contract member takes the field's name, nsfUsFlag.
        /// </summary>
        [DataMember]
        private string nsfUsFlag;

        /// <summary>
        /// Not a data member, so the data contract serializer leaves this field unset on a
        /// deserialized object until OnDeserializing runs.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(AccountDto));

        /// <summary>
        /// The data contract serializer creates objects without running constructors or field
        /// initializers. Without this callback logger would be null, and the first logger.debug
        /// call in getString or setObject would throw NullReferenceException.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this.logger = new AppLogger(typeof(AccountDto));
        }

        [DataMember]
        public string AcAuditLockF
        {
            get { return this.acAuditLockF; }
            set { this.acAuditLockF = value; }
        }

        [DataMember]
        public int AcCvor
        {
            get { return this.acCvor; }
            set { this.acCvor = value; }
        }

        [DataMember]
        public string AcParentRinInd
        {
            get { return this.acParentRinInd; }
            set { this.acParentRinInd = value; }
        }

        [DataMember]
        public int Can
        {
            get { return this.can; }
            set { this.can = value; }
        }

        public int getCan()
        {
            return this.can;
        }

        public void setCan(int value)
        {
            this.can = value;
        }

        [DataMember]
        public int AccountNbr
        {
            get { return this.accountNbr; }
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
        public string AcStatusInd
        {
            get { return this.acStatusInd; }
            set { this.acStatusInd = value; }
        }

        public string getAcStatusInd()
        {
            return this.acStatusInd;
        }

        public void setAcStatusInd(string value)
        {
            this.acStatusInd = value;
        }

        [DataMember]
        public string FeeCompInd
        {
            get { return this.feeCompInd; }
            set { this.feeCompInd = value; }
        }

        public string getFeeCompInd()
        {
            return this.feeCompInd;
        }

        public void setFeeCompInd(string value)
        {
            this.feeCompInd = value;
        }

        [DataMember]
        public string AcPrivacyInd
        {
            get { return this.acPrivacyInd; }
            set { this.acPrivacyInd = value; }
        }

        public string getAcPrivacyInd()
        {
            return this.acPrivacyInd;
        }

        public void setAcPrivacyInd(string value)
        {
            this.acPrivacyInd = value;
        }

        [DataMember]
        public string EmailInd
        {
            get { return this.emailInd; }
            set { this.emailInd = value; }
        }

        [DataMember]
        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public string getComment()
        {
            return this.comment;
        }

        public void setComment(string value)
        {
            this.comment = value;
        }

        [DataMember]
        public string DestroyPlateInd
        {
            get { return this.destroyPlateInd; }
            set { this.destroyPlateInd = value; }
        }

        public string getDestroyPlateInd()
        {
            return this.destroyPlateInd;
        }

        public void setDestroyPlateInd(string value)
        {
            this.destroyPlateInd = value;
        }

        /// <summary>
        /// The property is spelled EntclientDto, and that spelling is the data contract member
        /// name; getEntClientDto and setEntClientDto reach the same field.
        /// </summary>
        [DataMember]
        public EntClientDto EntclientDto
        {
            get { return this.entClientDto; }
            set { this.entClientDto = value; }
        }

        public EntClientDto getEntClientDto()
        {
            return this.entClientDto;
        }

        public void setEntClientDto(EntClientDto value)
        {
            this.entClientDto = value;
        }

        [DataMember]
        public DateTime AcStatEffDt
        {
            get { return this.acStatEffDt; }
            set { this.acStatEffDt = value; }
        }

        public DateTime getAcStatEffDt()
        {
            return this.acStatEffDt;
        }

        public void setAcStatEffDt(DateTime value)
        {
            this.acStatEffDt = value;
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
        public string LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        [DataMember]
        public string NsfF
        {
            get { return this.nsfF; }
            set { this.nsfF = value; }
        }


        [DataMember]
        public string BatchRenewalF
        {
            get { return this.batchRenewalF; }
            set { this.batchRenewalF = value; }
        }

        public string getBatchRenewalF()
        {
            return this.batchRenewalF;
        }

        public void setBatchRenewalF(string batchRenF)
        {
            this.batchRenewalF = batchRenF;
        }

        [DataMember]
        public string CarrierName
        {
            get { return this.carrierName; }
            set { this.carrierName = value; }
        }

        public string getCarrierName()
        {
            return this.carrierName;
        }

        public void setCarrierName(string value)
        {
            this.carrierName = value;
        }


        [DataMember]
        public string NoSplitYear
        {
            get { return this.noSplitYear; }
            set { this.noSplitYear = value; }
        }

        public string getNoSplitYear()
        {
            return this.noSplitYear;
        }

        public void setNoSplitYear(string noSplitYear)
        {
            this.noSplitYear = noSplitYear;
        }


        [DataMember]
        public string PrismOos
        {
            get { return this.prismOos; }
            set { this.prismOos = value; }
        }

        public string getPrismOos()
        {
            return this.prismOos;
        }

        public void setPrismOos(string prismOos)
        {
            this.prismOos = prismOos;
        }


        [DataMember]
        public string NoTear
        {
            get { return this.noTear; }
            set { this.noTear = value; }
        }

        public string getNoTear()
        {
            return this.noTear;
        }

        public void setNoTear(string noTear)
        {
            this.noTear = noTear;
        }


        /// <summary>
        /// ParentRinInd is a separate field from AcParentRinInd, and getString writes only
        /// AcParentRinInd. This value is therefore not restored by setObject.
        /// </summary>
        [DataMember]
        public string ParentRinInd
        {
            get { return this.parentRinInd; }
            set { this.parentRinInd = value; }
        }

        public string getParentRinInd()
        {
            return this.parentRinInd;
        }

        public void setParentRinInd(string rinCvorInd)
        {
            this.parentRinInd = rinCvorInd;
        }


        [DataMember]
        public int Custrin
        {
            get { return this.custrin; }
            set { this.custrin = value; }
        }

        public int getcustrin()
        {
            return this.custrin;
        }

        public void setcustrin(int custrin)
        {
            this.custrin = custrin;
        }

        [DataMember]
        public string AcLockF
        {
            get { return this.acLockF; }
            set { this.acLockF = value; }
        }

        [DataMember]
        public string AcOtherLockF
        {
            get { return this.acOtherLockF; }
            set { this.acOtherLockF = value; }
        }

        [DataMember]
        public int AcRin
        {
            get { return this.acRin; }
            set { this.acRin = value; }
        }

        [DataMember]
        public DateTime BadCheckLastDt
        {
            get { return this.badCheckLastDt; }
            set { this.badCheckLastDt = value; }
        }

        [DataMember]
        public string CredLangPref
        {
            get { return this.credLangPref; }
            set { this.credLangPref = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        public string getOfficeId()
        {
            return this.officeId;
        }

        public void setOfficeId(string cellNo)
        {
            this.officeId = cellNo;
        }

        /// <summary>
        /// These fields start as empty strings, so on a new instance their getters return "" rather
        /// than null.
        /// </summary>
        private string acAuditLockF = "";
        private string acParentRinInd = "";
        private string acStatusInd = "";
        private string feeCompInd = "";
        private string acPrivacyInd = "";
        private string emailInd = "";
        private string comment = "";
        private string destroyPlateInd = "";
        private string nsfF = "";
        private string batchRenewalF = "";
        private string parentRinInd = "";
        private string acLockF = "";
        private string acOtherLockF = "";
        private string credLangPref = "";
        private string officeId = "";

        public AccountDto()
        {
           
        }

        public string NsfUsFlag
        {
            get { return this.nsfUsFlag; }
            set { this.nsfUsFlag = value; }
        }

        /// <summary>
        /// Builds the transport string. Each of 26 values is turned into text, encrypted on its own
        /// and followed by "##", so the result also ends with "##". Null strings and
        /// DateTime.MinValue dates become empty text before encryption, so a null Comment and an
        /// empty Comment give the same field. Integers are always written as digits, so an unset
        /// Can appears as "0". The position of each line below is the index setObject reads it
        /// from.
        /// </summary>
        public string getString()
        {
            string accString = "";
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            logger.debug("start - AccountDto.getString()");
            try
            {
                // This is position 0. The order of these 26 lines must match the strArray indexes
                // in setObject and its variablesInDto count; a field added here needs both
                // changed.
                accString += enDec.stringEncryption(Convert.ToString(getCan()))+ "##";
                accString += enDec.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                accString += enDec.stringEncryption(getAcStatusInd() == null ? "" : getAcStatusInd().Trim()) + "##";
                accString += enDec.stringEncryption(getFeeCompInd() == null ? "" : getFeeCompInd().Trim()) + "##";
                accString += enDec.stringEncryption(getAcPrivacyInd() == null ? "" : getAcPrivacyInd().Trim()) + "##";
                accString += enDec.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
                accString += enDec.stringEncryption(getDestroyPlateInd() == null ? "" : getDestroyPlateInd().Trim()) + "##";
                // Dates go through StringUtil.DateTimeToString, and setObject reads them back with
                // StringUtil.ConvertToDateTime, so those two methods must agree on the text form.
                accString += enDec.stringEncryption(getAcStatEffDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getAcStatEffDt())) + "##";
                accString += enDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                // LastUpdUserId, BatchRenewalF and AcParentRinInd are written without Trim, so
                // their surrounding spaces are kept, unlike the other strings.
                accString += enDec.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";
                accString += enDec.stringEncryption(EmailInd == null ? "" : Convert.ToString(EmailInd.Trim())) + "##";
                accString += enDec.stringEncryption(getBatchRenewalF() == null ? "" : Convert.ToString(getBatchRenewalF())) + "##";
                accString += enDec.stringEncryption(getNoSplitYear() == null ? "" : getNoSplitYear().Trim()) + "##";
                accString += enDec.stringEncryption(getPrismOos() == null ? "" : getPrismOos().Trim()) + "##";
                accString += enDec.stringEncryption(getNoTear() == null ? "" : getNoTear().Trim()) + "##";
                accString += enDec.stringEncryption(AcLockF==null ? "" : AcLockF.Trim()) + "##";
                accString += enDec.stringEncryption(Convert.ToString(getcustrin())) + "##";
                accString += enDec.stringEncryption(getOfficeId() == null ? "" : getOfficeId().Trim()) + "##";
                accString += enDec.stringEncryption(AcAuditLockF == null ? "" : AcAuditLockF.Trim()) + "##";
                accString += enDec.stringEncryption(AcParentRinInd == null ? "" : AcParentRinInd) + "##";
                accString += enDec.stringEncryption(AcOtherLockF == null ? "" : AcOtherLockF.Trim()) + "##";
                accString += enDec.stringEncryption(Convert.ToString(AcRin)) + "##";
                accString += enDec.stringEncryption(BadCheckLastDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(BadCheckLastDt)) + "##";
                accString += enDec.stringEncryption(CredLangPref == null ? "" : CredLangPref.Trim()) + "##";
                accString += enDec.stringEncryption(NsfF == null ? "" : NsfF.Trim()) + "##";
                accString += enDec.stringEncryption(NsfUsFlag == null ? "" : NsfUsFlag.Trim()) + "##";
            }
            catch (Exception e)
            {
                // A failure from any getter, conversion or encryption is logged as fatal and then
                // rethrown, so the caller gets the exception instead of a partly built string.
                logger.fatal("Exception - AccountDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - AccountDto.getString()");
            return accString;
        }

        /// <summary>
        /// Fills this object from a string produced by getString. The whole string and the expected
        /// count of 26 go to DtoEncryptDecrypt.stringDecryption, and its result is read by index 0
        /// to 25 in getString's order. AcCvor, EntclientDto, CarrierName and ParentRinInd are not
        /// in the string and keep their current values.
        /// </summary>
        public void setObject(string accString)
        {
            int variablesInDto = 26;
            string[] strArray = new string[variablesInDto];
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            logger.debug("start - AccountDto.setObject()");
            try
            {
                strArray = enDec.stringDecryption(accString, variablesInDto);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. getString
                // always writes digits for the integer fields, for example "0" for an unset Can.
                setCan(Convert.ToInt32(strArray[0]));
                setAccountNbr(Convert.ToInt32(strArray[1]));
                setAcStatusInd(strArray[2]);
                setFeeCompInd(strArray[3]);
                setAcPrivacyInd(strArray[4]);
                setComment(strArray[5]);
                setDestroyPlateInd(strArray[6]);
                // An empty piece is mapped back to DateTime.MinValue, the value that getString
                // wrote as empty, so an unset date comes back unset.
                setAcStatEffDt(strArray[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[7]));
                setLastUpdTs(strArray[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[8]));
                setLastUpdUserId(strArray[9]);
                EmailInd = strArray[10];
                setBatchRenewalF(strArray[11]);
                setNoSplitYear(strArray[12]);
                setPrismOos(strArray[13]);
                setNoTear(strArray[14]);
                AcLockF = strArray[15];
                setcustrin(Convert.ToInt32(strArray[16]));
                setOfficeId(strArray[17]);
                AcAuditLockF = strArray[18];
                AcParentRinInd = strArray[19];
                AcOtherLockF = strArray[20];
                AcRin = Convert.ToInt32(strArray[21]);
                // Unlike the two dates above, this text goes straight to
                // StringUtil.ConvertToDateTime. An empty piece, which getString writes for
                // DateTime.MinValue, is handled however that method treats an empty string.
                BadCheckLastDt = StringUtil.ConvertToDateTime(strArray[22]);
                CredLangPref = strArray[23];
                NsfF = strArray[24];
                NsfUsFlag = strArray[25];
            }
            catch (Exception e)
            {
                // Decryption and conversion errors are logged and rethrown. Fields assigned before
                // the failing line keep their new values, so the object can be left partly
                // updated.
                logger.fatal("Exception - AccountDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - AccountDto.setObject()");
        }

    }
}
