/*
 * Holds one account record and converts it to and from a single delimited string. Each backing
 * field is reached through a property, and most also through a get/set method pair over the same
 * field. getString turns each value into text, mapping null strings and DateTime.MinValue dates to
 * empty text. It passes each value through DtoEncryptDecrypt.stringEncryption and appends "##"
 * after it. setObject hands a string to stringDecryption and assigns the returned entries to
 * properties strictly by position, so both methods depend on the same field order.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;


namespace GenUtil.Dto.OO
{
    //Account Entity DTO class
    public class ODAccountDto
    {

        //DTO class field initialization
        private int accountNbr;
        private string workStationId;
        private int accountUID;
        private int can;
        private int canUID;
        private string tinType;
        private int tin;
        private string permitAppType;
        private string acStatusInd;
        private string comment;
        /// <summary>
        /// A value of DateTime.MinValue (the default) stands for "no date": getString writes it as
        /// empty text, and setObject turns empty text back into MinValue.
        /// </summary>
        private DateTime acStatEffDt;
        private int usdotNo;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string blanketF;
        private string preIssueF;
        private string violationF;
        private string alertF;
        private string monthlyBill;
        private string serviceLocation;
        private string purgeInd;
        private string batchF;
        private string refToEscrF;
        private string escrAllowedF;
        private string voidF;
        private DateTime voidDate;
        private string voidReason;
        /// <summary>
        /// Starts null and is not written by getString or read by setObject, so it only survives
        /// when the object itself is passed around.
        /// </summary>
        private EntClientDto entClientDto = null;
        private string carrierName;
        private string courierAcctNbr;
        private string courierN;
        private string courierPh;
        private string courierPhExt;
        private string credLangPref;
        private string emailInd;
        private string exemptionType;
        private string nsfF;
        private DateTime badCheckLastDt;
        private DateTime createTs;
        private string createUserid;
        private string officeId;
        /// <summary>
        /// Written by getString through decimal.ToString() and read back by setObject with
        /// Convert.ToDecimal, so it is never left empty in the string.
        /// </summary>
        private decimal prepaidThreshold;
        /// <summary>
        /// Exposed only through OssOrder and not part of the string form.
        /// </summary>
        private string ossorder;

        /// <summary>
        /// Each instance creates its own logger; getString and setObject use it for start/end debug
        /// lines and for the fatal entry before rethrowing.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ODAccountDto));
        /// <summary>
        /// Unlike entClientDto, this starts as a fresh BusinessClientDto, so ODBusClientDto is
        /// non-null on a new object unless a caller sets it to null; it is not part of the string
        /// form.
        /// </summary>
        BusinessClientDto _bussClient = new BusinessClientDto();


        #region Getter-Setter methods

        /// <summary>
        /// Leaves every field at its default: ints and PrepaidThreshold 0, strings null, DateTimes
        /// MinValue.
        /// </summary>
        public ODAccountDto()
        {
            //DTO constructor - Initialization
        }

        /// <summary>
        /// The property and the getAccountNbr/setAccountNbr pair share the same field, so a write
        /// through either is seen by the other. getString reads through the get methods and
        /// setObject writes through the properties.
        /// </summary>
        [DataMember]
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        [DataMember]
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        [DataMember]
        public int AccountUID { get => accountUID; set => accountUID = value; }
        public int getAccountUID()
        {
            return accountUID;
        }
        public void setAccountUID(int value)
        {
            this.accountUID = value;
        }

        [DataMember]
        public int CAN { get => can; set => can = value; }
        public int getCAN()
        {
            return can;
        }
        public void setCAN(int value)
        {
            this.can = value;
        }

        [DataMember]
        public int CANUID { get => canUID; set => canUID = value; }
        public int getCANUID()
        {
            return canUID;
        }
        public void setCANUID(int value)
        {
            this.canUID = value;
        }

        [DataMember]
        public string TINType { get => tinType; set => tinType = value; }
        public string getTINType()
        {
            return tinType;
        }
        public void setTINType(string value)
        {
            this.tinType = value;
        }
          
        [DataMember]
        public int TIN { get => tin; set => tin = value; }
        public int getTIN()
        {
            return tin;
        }
        public void setTIN(int value)
        {
            this.tin = value;
        }

        [DataMember]
        public string PermitAppType { get => permitAppType; set => permitAppType = value; }
        public string getPermitAppType()
        {
            return permitAppType;
        }
        public void setPermitAppType(string value)
        {
            this.permitAppType = value;
        }

        [DataMember]
        public string AcStatusInd { get => acStatusInd; set => acStatusInd = value; }
        public string getAcStatusInd()
        {
            return acStatusInd;
        }
        public void setAcStatusInd(string value)
        {
            this.acStatusInd = value;
        }

        [DataMember]
        public string Comment { get => comment; set => comment = value; }
        public string getComment()
        {
            return comment;
        }
        public void setComment(string value)
        {
            this.comment = value;
        }

        [DataMember]
        public DateTime AcStatEffDt { get => acStatEffDt; set => acStatEffDt = value; }
        public DateTime getAcStatEffDt()
        {
            return acStatEffDt;
        }
        public void setAcStatEffDt(DateTime value)
        {
            this.acStatEffDt = value;
        }

        [DataMember]
        public int USDOTNo { get => usdotNo; set => usdotNo = value; }
        public int getUSDOTNo()
        {
            return usdotNo;
        }
        public void setUSDOTNo(int value)
        {
            this.usdotNo = value;
        }

        [DataMember]
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        [DataMember]
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        [DataMember]
        public string BlanketF { get => blanketF; set => blanketF = value; }
        public string getBlanketF()
        {
            return blanketF;
        }
        public void setBlanketF(string value)
        {
            this.blanketF = value;
        }

        [DataMember]
        public string PreIssueF { get => preIssueF; set => preIssueF = value; }
        public string getPreIssueF()
        {
            return preIssueF;
        }
        public void setPreIssueF(string value)
        {
            this.preIssueF = value;
        }

        [DataMember]
        public string ViolationF { get => violationF; set => violationF = value; }

        /// <summary>
        /// AlertF has no get/set pair; it is absent from getString, and setObject reads it from
        /// position 40.
        /// </summary>
        [DataMember]
        public string AlertF { get => alertF; set => alertF = value; }

        public string getViolationF()
        {
            return violationF;
        }
        public void setViolationF(string value)
        {
            this.violationF = value;
        }

        [DataMember]
        public string MonthlyBill { get => monthlyBill; set => monthlyBill = value; }
        [DataMember]
        public string ServiceLocation { get => serviceLocation; set => serviceLocation = value; }

        public string getMonthlyBill()
        {
            return monthlyBill;
        }
        public void setMonthlyBill(string value)
        {
            this.monthlyBill = value;
        }


        [DataMember]
        public string BatchF { get => batchF; set => batchF = value; }
        public string getBatchF()
        {
            return batchF;
        }
        public void setBatchF(string value)
        {
            this.batchF = value;
        }

        [DataMember]
        public string RefToEscrF { get => refToEscrF; set => refToEscrF = value; }
        public string getRefToEscrF()
        {
            return refToEscrF;
        }
        public void setRefToEscrF(string value)
        {
            this.refToEscrF = value;
        }

        [DataMember]
        public string EscrAllowedF { get => escrAllowedF; set => escrAllowedF = value; }
        public string getEscrAllowedF()
        {
            return escrAllowedF;
        }
        public void setEscrAllowedF(string value)
        {
            this.escrAllowedF = value;
        }

        [DataMember]
        public string VoidF { get => voidF; set => voidF = value; }
        public string getVoidF()
        {
            return voidF;
        }
        public void setVoidF(string value)
        {
            this.voidF = value;
        }

        [DataMember]
        public DateTime VoidDate { get => voidDate; set => voidDate = value; }
        public DateTime getVoidDate()
        {
            return voidDate;
        }
        public void setVoidDate(DateTime value)
        {
            this.voidDate = value;
        }

        [DataMember]
        public string VoidReason { get => voidReason; set => voidReason = value; }
        public string getVoidReason()
        {
            return voidReason;
        }
        public void setVoidReason(string value)
        {
            this.voidReason = value;
        }

        [DataMember]
        public EntClientDto EntclientDto { get => entClientDto; set => entClientDto = value; }
        public EntClientDto getEntClientDto()
        {
            return entClientDto;
        }
        public void setEntClientDto(EntClientDto value)
        {
            this.entClientDto = value;
        }


        /// <summary>
        /// Shares _bussClient with getODBusClientDto/setODBusClientDto; setting null here replaces
        /// the default instance.
        /// </summary>
        [DataMember]
        public BusinessClientDto ODBusClientDto { get => _bussClient; set => _bussClient = value; }
        public BusinessClientDto getODBusClientDto()
        {
            return _bussClient;
        }
        public void setODBusClientDto(BusinessClientDto value)
        {
            this._bussClient = value;
        }

        [DataMember]
        public string CarrierName { get => carrierName; set => carrierName = value; }
        public string getCarrierName()
        {
            return carrierName;
        }
        public void setCarrierName(string value)
        {
            this.carrierName = value;
        }

        /// <summary>
        /// The courier, language, email, exemption and NSF values have only properties; getString
        /// reads them directly at positions 22 to 29.
        /// </summary>
        [DataMember]
        public string CourierAcctNbr { get => courierAcctNbr; set => courierAcctNbr = value; }

        [DataMember]
        public string CourierN { get => courierN; set => courierN = value; }

        [DataMember]
        public string CourierPh { get => courierPh; set => courierPh = value; }

        [DataMember]
        public string CourierPhExt { get => courierPhExt; set => courierPhExt = value; }

        [DataMember]
        public string CredLangPref { get => credLangPref; set => credLangPref = value; }

        [DataMember]
        public string EmailInd { get => emailInd; set => emailInd = value; }

        /// <summary>
        /// Absent from getString; setObject reads it from the last position it uses, 41.
        /// </summary>
        [DataMember]
        public string PurgeInd { get => purgeInd; set => purgeInd = value; }
    
        [DataMember]
        public string ExemptionType { get => exemptionType; set => exemptionType = value; }

        [DataMember]
        public string NsfF { get => nsfF; set => nsfF = value; }

        [DataMember]
        public DateTime BadCheckLastDt { get => badCheckLastDt; set => badCheckLastDt = value; }

        [DataMember]
        public DateTime CreateTs { get => createTs; set => createTs = value; }

        [DataMember]
        public string CreateUserid { get => createUserid; set => createUserid = value; }

        [DataMember]
        public string OfficeId { get => officeId; set => officeId = value; }

        [DataMember]
        public decimal PrepaidThreshold { get => prepaidThreshold; set => prepaidThreshold = value; }


        /// <summary>
        /// The insurance values are auto-properties with compiler-made backing fields; setObject
        /// fills them from positions 35 to 38.
        /// </summary>
        [DataMember]
        public String InsCompanyName { get; set; }

        [DataMember]
        public string InsPolicyNbr { get; set; }
        [DataMember]
        public DateTime InsExpDt { get; set; }
        [DataMember]
        public decimal CombLiability { get; set; }
        #endregion

        [DataMember]
        public string OssOrder { get => ossorder; set => ossorder = value; }

        /// <summary>
        /// Builds the string by appending, in fixed order, one encrypted value plus "##" per field.
        /// setObject reads its first 35 positions in this same order, so a field inserted or moved
        /// here shifts every later position there.
        /// </summary>
        public string getString()
        {
            // Starts empty and grows by concatenation; each appended piece ends with "##",
            // including the last.
            String accountODString = "";
            // A new DtoEncryptDecrypt is created on every call and used for every field.
            DtoEncryptDecrypt encyDecyObj = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountDto.getString()");

            try
            {
                // Ints are written with Convert.ToString, so an unset number becomes "0", never
                // empty; for example, AccountNbr 0 is written as the encryption of "0".
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getAccountNbr()))+"##";
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getAccountUID()))+"##";
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getCAN()))+"##";
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getCANUID()))+"##";
                // Null strings become empty text and others are trimmed, so "AB " and "AB" give
                // the same output, and null cannot be told apart from empty after a round trip.
                accountODString = accountODString + encyDecyObj.stringEncryption(getTINType() == null ? "" : getTINType().Trim())+"##";
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getTIN())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getPermitAppType() == null ? "" : getPermitAppType().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getAcStatusInd() == null ? "" : getAcStatusInd().Trim()) + "##";
                // DateTime.MinValue becomes empty text. Any other date is formatted by
                // StringUtil.DateToString and parsed back in setObject with Convert.ToDateTime.
                accountODString = accountODString + encyDecyObj.stringEncryption(getAcStatEffDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getAcStatEffDt())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(Convert.ToString(getUSDOTNo())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getVoidF() == null ? "" : getVoidF().Trim()) + "##";
                // VoidReason and LastUpdUserId go through Convert.ToString rather than Trim, so
                // their leading and trailing spaces are kept.
                accountODString = accountODString + encyDecyObj.stringEncryption(getVoidReason() == null ? "" : Convert.ToString(getVoidReason())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getBlanketF() == null ? "" : getBlanketF().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getPreIssueF() == null ? "" : getPreIssueF().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getViolationF() == null ? "" : getViolationF().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getVoidDate() == DateTime.MinValue ? "" : StringUtil.DateToString(getVoidDate())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getMonthlyBill() == null ? "" : getMonthlyBill().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getRefToEscrF() == null ? "" : getRefToEscrF().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getEscrAllowedF() == null ? "" : getEscrAllowedF().Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getLastUpdTs())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CourierAcctNbr == null ? "" : this.CourierAcctNbr.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CourierN == null ? "" : this.CourierN.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CourierPh == null ? "" : this.courierPh.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CourierPhExt == null ? "" : this.CourierPhExt.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CredLangPref == null ? "" : this.CredLangPref.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.EmailInd == null ? "" : this.EmailInd.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.ExemptionType == null ? "" : this.ExemptionType.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.NsfF == null ? "" : this.NsfF.Trim()) + "##";
                // BadCheckLastDt and CreateTs use Convert.ToString, which formats with the current
                // culture rather than StringUtil.DateToString; setObject parses them with
                // Convert.ToDateTime, which also uses the current culture.
                accountODString = accountODString + encyDecyObj.stringEncryption(this.BadCheckLastDt == DateTime.MinValue ? "" : Convert.ToString(this.BadCheckLastDt)) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : Convert.ToString(this.CreateTs)) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                accountODString = accountODString + encyDecyObj.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // No null check is needed for a decimal; for example, 150.50m is written as the
                // encryption of "150.50" under a culture using '.' as the decimal separator.
                accountODString = accountODString + encyDecyObj.stringEncryption(this.PrepaidThreshold.ToString().Trim()) + "##";      

            }
            catch (Exception e)
            {
                // Logs the innermost exception's text and then rethrows, so callers still get the
                // failure and no partial string is returned.
                logger.fatal("Exception - OdAccountDto.getString() : " + e.GetBaseException()?.ToString(), e);
                throw (e);
            }

            logger.debug("end - ODAccountDto.getString()");
            // Called after the try block, so this line runs only when every field was appended.
            return accountODString; ;
        }
        /// <summary>
        /// Fills this object from a string by reading decrypted entries in fixed order, advancing
        /// count once per field. Fields are assigned one at a time, so an exception part way leaves
        /// earlier fields already overwritten and later ones unchanged.
        /// </summary>
        public void setObject(string accString)
        {
            // Passed to stringDecryption as the expected number of entries; the assignments below
            // read indexes 0 to 41.
            Int32 listCount = 43;
            Int32 count = 0;
            String[] accObject = new String[listCount];
            DtoEncryptDecrypt encyDecyObj = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountDto.setObject()");

            try
            {
                // The array allocated on the line above is replaced by whatever stringDecryption
                // returns, so the indexes below rely on that result's length.
                accObject = encyDecyObj.stringDecryption(accString, listCount);

                // Convert.ToInt32 on empty text throws FormatException, so numeric positions must
                // hold digits, as getString writes them.
                this.AccountNbr = Convert.ToInt32(accObject[count++]);
                this.AccountUID = Convert.ToInt32(accObject[count++]);
                this.CAN = Convert.ToInt32(accObject[count++]);
                this.CANUID = Convert.ToInt32(accObject[count++]);
                this.TINType = accObject[count++];
                this.TIN = Convert.ToInt32(accObject[count++]);
                this.PermitAppType = accObject[count++];
                this.AcStatusInd = accObject[count++];
                // Here count is advanced in a separate statement because accObject[count] is read
                // twice, once for the test and once to convert. Advancing inside the expression
                // would shift the second read. A null entry at this position would throw on Equals
                // instead of mapping to MinValue.
                this.AcStatEffDt = accObject[count].Equals("") ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                this.USDOTNo = Convert.ToInt32(accObject[count++]);
                this.Comment =accObject[count++];
                this.VoidF = accObject[count++];
                this.VoidReason = accObject[count++];
                this.BlanketF = accObject[count++];
                this.PreIssueF = accObject[count++];
                this.ViolationF = accObject[count++];
                this.VoidDate= accObject[count].Equals("") ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                this.MonthlyBill = accObject[count++];
                this.RefToEscrF = accObject[count++];
                this.EscrAllowedF = accObject[count++];
                this.LastUpdTs = accObject[count].Equals("") ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                this.LastUpdUserId = accObject[count++];
                this.CourierAcctNbr = accObject[count++];
                this.CourierN = accObject[count++];
                this.CourierPh = accObject[count++];
                // Assigns the backing field directly, which has the same effect as going through
                // the CourierPhExt property.
                this.courierPhExt = accObject[count++];
                this.CredLangPref = accObject[count++];
                this.EmailInd = accObject[count++];
                this.ExemptionType = accObject[count++];
                this.NsfF = accObject[count++];
                // From here on, date positions use String.IsNullOrEmpty, so both null and empty
                // map to DateTime.MinValue.
                this.BadCheckLastDt = String.IsNullOrEmpty(accObject[count]) ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                this.CreateTs = String.IsNullOrEmpty(accObject[count]) ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                this.CreateUserid = accObject[count++];
                this.OfficeId = accObject[count++];
                // Has no empty check, so this position must hold a number; for example, "150.50"
                // becomes 150.50m under a culture using '.' as the decimal separator.
                this.PrepaidThreshold = Convert.ToDecimal(accObject[count++]);
                this.InsCompanyName=accObject[count++];
                this.InsPolicyNbr=accObject[count++];
                this.InsExpDt = String.IsNullOrEmpty(accObject[count]) ? DateTime.MinValue : Convert.ToDateTime(accObject[count]); count++;
                // An empty or null entry gives 0m instead of throwing, unlike PrepaidThreshold
                // above.
                this.CombLiability = String.IsNullOrEmpty(accObject[count]) ? 0m : Convert.ToDecimal(accObject[count]); count++;
                this.WorkStationId= accObject[count++];
                this.AlertF = accObject[count++];
                this.PurgeInd = accObject[count++];
            }
            catch (Exception e)
            {
                // Logs the innermost exception and rethrows; fields assigned before the failure
                // keep their new values.
                logger.fatal("Exception - ODAccountDto.setObject() : " + e.GetBaseException()?.ToString(), e);
                throw (e);
            }

            logger.debug("end - ODAccountDto.setObject()");
        }

    }
}
