/*
 * Packs a flat set of account-history values into one encrypted text string and unpacks it again.
 * getString encrypts 26 field values one by one, each followed by "##". setObject passes that
 * string to DtoEncryptDecrypt.stringDecryption with the same count of 26 and assigns the returned
 * values by position. The two methods share a fixed slot order: slot n written by getString is
 * read as accHist[n] by setObject. Any change to one side must be made to the other. Each field is
 * exposed through a property, and most also have a get/set method pair that reads and writes the
 * same field.
 */
using System;
using System.Linq;
using GenUtil.Util;

namespace GenUtil.Dto
{
    /// <summary>
    /// A bag of independent fields with no validation in any property or setter. The only behaviour
    /// is the encrypted round trip through getString and setObject, which covers 26 of the fields.
    /// </summary>
    [Serializable]
    public class AccountHistDto
    {
        /// <summary>
        /// Each instance creates its own logger for this type. getString and setObject use it for
        /// start and end debug lines, and for a fatal entry before an exception is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(AccountHistDto));

        /// <summary>
        /// Written as text with Convert.ToString and read back with Convert.ToInt32 in slot 0, so a
        /// value such as 0 round-trips as "0".
        /// </summary>
        private int can;

        private string accountNbr;

        private string acStatusInd;

        private String feeCompInd;

        private String acPrivacyInd;

        private String comment;

        private String destroyPlateInd;

        /// <summary>
        /// DateTime.MinValue marks "no date" here. getString writes it as empty text in slot 7, and
        /// setObject turns empty text back into MinValue.
        /// </summary>
        private DateTime acStatEffDt;

        /// <summary>
        /// Slot 8. Unlike acStatEffDt, getString always formats this value, even at MinValue.
        /// setObject still maps an empty slot to MinValue.
        /// </summary>
        private DateTime lastUpdTs;

        private String lastUpdUserId;

        /// <summary>
        /// Not written by getString or read by setObject, so it does not survive the encrypted
        /// round trip. After setObject it keeps whatever value this instance already held.
        /// </summary>
        private DateTime clientSrvcTs;

        private int uid;

        private String emailInd;

        /// <summary>
        /// Starts as an empty string rather than null. A new instance therefore writes the
        /// encryption of "" in slot 12, and getBatchRenewalF returns "" until a caller sets another
        /// value.
        /// </summary>
        private String batchRenewalF = "";

        private String noSplitYear;

        private String prismOos;

        private String noTear;

        /// <summary>
        /// Has only the AcLockF property and no get/set pair. getString and setObject reach it
        /// through the property, in slot 16.
        /// </summary>
        private String acLockF;

        /// <summary>
        /// Like clientSrvcTs, this field is left out of the encrypted string, so setObject leaves
        /// it unchanged.
        /// </summary>
        private String officeID;

        private int acRin;

        /// <summary>
        /// Uses the same MinValue-as-empty rule as acStatEffDt, in slot 21.
        /// </summary>
        private DateTime badCheckLastDt;

        private string credLangPref;

        private string acAuditLockF;

        private int acCvor;

        private string acParentRinInd;

        private string nsfF;

        private string acOtherLockF;

        private string nsfUsFlag;

        /// <summary>
        /// 
        /// 
        /// @return the can
        /// 
        /// </summary>
        public int Can { get => can; set => can = value; }

        /// <summary>
        /// getCan and the Can property read the same field, so callers using either style see the
        /// same value. This holds for every property and get/set pair in this class.
        /// </summary>
        public int getCan()
        {
            return can;
        }

        /// <summary>
        /// 
        /// 
        /// @param can
        /// the can to set
        /// 
        /// </summary>
        public void setCan(int value)
        {
            this.can = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the accountNbr
        /// 
        /// </summary>
        public string AccountNbr { get => accountNbr; set => accountNbr = value; }

        public string getAccountNbr()
        {
            return accountNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param accountNbr
        /// the accountNbr to set
        /// 
        /// </summary>
        public void setAccountNbr(string value)
        {
            this.accountNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the acStatusInd
        /// 
        /// </summary>
        public string AcStatusInd { get => acStatusInd; set => acStatusInd = value; }

        public string getAcStatusInd()
        {
            return acStatusInd;
        }

        /// <summary>
        /// 
        /// 
        /// @param acStatusInd
        /// the acStatusInd to set
        /// 
        /// </summary>
        public void setAcStatusInd(string value)
        {
            this.acStatusInd = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the feeCompInd
        /// 
        /// </summary>
        public string FeeCompInd { get => feeCompInd; set => feeCompInd = value; }

        public string getFeeCompInd()
        {
            return feeCompInd;
        }

        /// <summary>
        /// 
        /// 
        /// @param feeCompInd
        /// the feeCompInd to set
        /// 
        /// </summary>
        public void setFeeCompInd(string value)
        {
            this.feeCompInd = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the acPrivacyInd
        /// 
        /// </summary>
        public string AcPrivacyInd { get => acPrivacyInd; set => acPrivacyInd = value; }

        public string getAcPrivacyInd()
        {
            return acPrivacyInd;
        }

        /// <summary>
        /// 
        /// 
        /// @param acPrivacyInd
        /// the acPrivacyInd to set
        /// 
        /// </summary>
        public void setAcPrivacyInd(string value)
        {
            this.acPrivacyInd = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the comment
        /// 
        /// </summary>
        public string Comment { get => comment; set => comment = value; }

        public string getComment()
        {
            return comment;
        }

        /// <summary>
        /// 
        /// 
        /// @param comment
        /// the comment to set
        /// 
        /// </summary>
        public void setComment(string value)
        {
            this.comment = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the destroyPlateInd
        /// 
        /// </summary>
        public string DestroyPlateInd { get => destroyPlateInd; set => destroyPlateInd = value; }

        public string getDestroyPlateInd()
        {
            return destroyPlateInd;
        }

        /// <summary>
        /// 
        /// 
        /// @param destroyPlateInd
        /// the destroyPlateInd to set
        /// 
        /// </summary>
        public void setDestroyPlateInd(string value)
        {
            this.destroyPlateInd = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the acStatEffDt
        /// 
        /// </summary>
        public DateTime AcStatEffDt { get => acStatEffDt; set => acStatEffDt = value; }

        public DateTime getAcStatEffDt()
        {
            return acStatEffDt;
        }

        /// <summary>
        /// 
        /// 
        /// @param acStatEffDt
        /// the acStatEffDt to set
        /// 
        /// </summary>
        public void setAcStatEffDt(DateTime value)
        {
            this.acStatEffDt = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdTs
        /// 
        /// </summary>
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdTs
        /// the lastUpdTs to set
        /// 
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdUserId
        /// 
        /// </summary>
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdUserId
        /// the lastUpdUserId to set
        /// 
        /// </summary>
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the clientSrvcTs
        /// 
        /// </summary>
        public DateTime ClientSrvcTs { get => clientSrvcTs; set => clientSrvcTs = value; }

        public DateTime getClientSrvcTs()
        {
            return clientSrvcTs;
        }

        /// <summary>
        /// 
        /// 
        /// @param clientSrvcTs
        /// the clientSrvcTs to set
        /// 
        /// </summary>
        public void setClientSrvcTs(DateTime value)
        {
            this.clientSrvcTs = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the uid
        /// 
        /// </summary>
        public int Uid { get => uid; set => uid = value; }

        public int getUid()
        {
            return uid;
        }

        /// <summary>
        /// 
        /// 
        /// @param uid
        /// the uid to set
        /// 
        /// </summary>
        public void setUid(int value)
        {
            this.uid = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the emailInd
        /// 
        /// </summary>
        public string EmailInd { get => emailInd; set => emailInd = value; }

        public string getEmailInd()
        {
            return emailInd;
        }

        /// <summary>
        /// 
        /// 
        /// @param emailInd
        /// the emailInd to set
        /// 
        /// </summary>
        public void setEmailInd(string emailInd)
        {
            this.emailInd = emailInd;
        }

        /// <summary>
        /// 
        /// 
        /// @return the batchRenewalF
        /// 
        /// </summary>
        public string BatchRenewalF { get => batchRenewalF; set => batchRenewalF = value; }

        public string getBatchRenewalF()
        {
            return batchRenewalF;
        }

        /// <summary>
        /// 
        /// 
        /// @param batchRenewalF
        /// the batchRenewalF to set
        /// 
        /// </summary>
        public void setBatchRenewalF(String batchRenF)
        {
            // Accepts null. getString then writes an empty slot 12, and setObject reads it back as
            // "" rather than null.
            this.batchRenewalF = batchRenF;
        }

        /// <summary>
        /// 
        /// 
        /// @return the noSplitYear
        /// 
        /// </summary>
        public string NoSplitYear { get => noSplitYear; set => noSplitYear = value; }

        public string getNoSplitYear()
        {
            return noSplitYear;
        }

        /// <summary>
        /// 
        /// 
        /// @param noSplitYear
        /// the noSplitYear to set
        /// 
        /// </summary>
        public void setNoSplitYear(String noSplitYear)
        {
            this.noSplitYear = noSplitYear;
        }

        /// <summary>
        /// 
        /// 
        /// @return the prismOos
        /// 
        /// </summary>
        public string PrismOos { get => prismOos; set => prismOos = value; }

        public string getPrismOos()
        {
            return prismOos;
        }

        /// <summary>
        /// 
        /// 
        /// @param prismOos
        /// the prismOos to set
        /// 
        /// </summary>
        public void setPrismOos(String prismOos)
        {
            this.prismOos = prismOos;
        }

        /// <summary>
        /// 
        /// 
        /// @return the noTear
        /// 
        /// </summary>
        public string NoTear { get => noTear; set => noTear = value; }

        public string getNoTear()
        {
            return noTear;
        }

        /// <summary>
        /// 
        /// 
        /// @param noTear
        /// the noTear to set
        /// 
        /// </summary>
        public void setNoTear(String noTear)
        {
            this.noTear = noTear;
        }

        /// <summary>
        /// 
        /// 
        /// @return the acLockF
        /// 
        /// </summary>
        public string AcLockF { get => acLockF; set => acLockF = value; }

        /// <summary>
        /// 
        /// 
        /// @return the officeID
        /// 
        /// </summary>
        public string OfficeID { get => officeID; set => officeID = value; }

        public string getOfficeID()
        {
            return officeID;
        }

        /// <summary>
        /// 
        /// 
        /// @param officeID
        /// the officeID to set
        /// 
        /// </summary>
        public void setOfficeID(String officeID)
        {
            this.officeID = officeID;
        }

        /// <summary>
        /// 
        /// 
        /// @return the acRin
        /// 
        /// </summary>
        public int AcRin { get => acRin; set => acRin = value; }

        /// <summary>
        /// 
        /// 
        /// @return the badCheckLastDt
        /// 
        /// </summary>
        public DateTime BadCheckLastDt { get => badCheckLastDt; set => badCheckLastDt = value; }

        /// <summary>
        /// Gets credLangPref.
        /// 
        /// @return the credLangPref
        /// 
        /// </summary>
        public string CredLangPref { get => credLangPref; set => credLangPref = value; }

        /// <summary>
        /// 
        /// 
        /// @return the acAuditLockF
        /// 
        /// </summary>
        public string AcAuditLockF { get => acAuditLockF; set => acAuditLockF = value; }

        /// <summary>
        /// 
        /// 
        /// @return the acCvor
        /// 
        /// </summary>
        public int AcCvor { get => acCvor; set => acCvor = value; }

        /// <summary>
        /// 
        /// 
        /// @return the acParentRinInd
        /// 
        /// </summary>
        public string AcParentRinInd { get => acParentRinInd; set => acParentRinInd = value; }

        /// <summary>
        /// Gets nsfF.
        /// 
        /// @return the nsfF
        /// 
        /// </summary>
        public string NsfF { get => nsfF; set => nsfF = value; }

        /// <summary>
        /// Gets acOtherLockF.
        /// 
        /// @return the acOtherLockF
        /// 
        /// </summary>
        public string AcOtherLockF { get => acOtherLockF; set => acOtherLockF = value; }

        /// <summary>
        /// Gets nsfUsFlag.
        /// 
        /// @return the nsfUsFlag
        /// 
        /// </summary>
        public string NsfUsFlag { get => nsfUsFlag; set => nsfUsFlag = value; }

        /// <summary>
        /// get the values as a string in a predefined order.
        /// 
        /// @return
        /// 
        /// </summary>
        public string getString()
        {
            // A new encryptor is created for each call. Each value is encrypted on its own and
            // then followed by "##", so the result is 26 encrypted segments, each ending in "##",
            // including the last one.
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            // Built up by repeated concatenation, one segment per line below, in the fixed slot
            // order.
            String accHistString = "";

            logger.debug("start - AccountHistDto.getString()");

            try
            {
                // Slot 0. For example, can = 5 becomes "5", is encrypted, and then "##" is
                // appended. setObject reads this value back from accHist[0].
                accHistString += enc.stringEncryption(Convert.ToString(this.getCan())) + "##";
                // Slot 1. This value goes through Convert.ToString with no null-to-empty step and
                // no trim, unlike the indicator fields that follow.
                accHistString += enc.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                // Slots 2 to 6 share this rule: null becomes "" and other values are trimmed. For
                // example, " A " is stored as "A" and read back as "A", while null comes back from
                // setObject as "".
                accHistString += enc.stringEncryption(this.getAcStatusInd() == null ? "" : this.getAcStatusInd().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getFeeCompInd() == null ? "" : this.getFeeCompInd().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getAcPrivacyInd() == null ? "" : this.getAcPrivacyInd().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getComment() == null ? "" : this.getComment().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getDestroyPlateInd() == null ? "" : this.getDestroyPlateInd().Trim()) + "##";
                // Slot 7. A MinValue date is written as empty text, and any other date goes
                // through StringUtil.DateTimeToString. setObject reverses this with
                // StringUtil.ConvertToDateTime.
                accHistString += enc.stringEncryption(this.getAcStatEffDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getAcStatEffDt())) + "##";
                // Slot 8 is always formatted, with no MinValue check, unlike slots 7 and 21.
                accHistString += enc.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                // Slots 9, 11 and 12 are null-checked but not trimmed, so any leading or trailing
                // spaces survive the round trip.
                accHistString += enc.stringEncryption(this.getLastUpdUserId() == null ? "" : Convert.ToString(this.getLastUpdUserId())) + "##";
                // Slot 10. The integer uid is written as its decimal text.
                accHistString += enc.stringEncryption(Convert.ToString(this.getUid())) + "##";
                accHistString += enc.stringEncryption(this.getEmailInd() == null ? "" : this.getEmailInd()) + "##";
                accHistString += enc.stringEncryption(this.getBatchRenewalF() == null ? "" : Convert.ToString(this.getBatchRenewalF())) + "##";
                accHistString += enc.stringEncryption(this.getNoSplitYear() == null ? "" : this.getNoSplitYear().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getPrismOos() == null ? "" : this.getPrismOos().Trim()) + "##";
                accHistString += enc.stringEncryption(this.getNoTear() == null ? "" : this.getNoTear().Trim()) + "##";
                // From slot 16 onward, values are read through the properties rather than the get
                // methods. The slot order still has to match setObject.
                accHistString += enc.stringEncryption(this.AcLockF == null ? "" : this.AcLockF.Trim()) + "##";
                accHistString += enc.stringEncryption(this.AcAuditLockF == null ? "" : this.AcAuditLockF.Trim()) + "##";
                // Slot 18. This integer has no empty case, so 0 is written as "0".
                accHistString += enc.stringEncryption(Convert.ToString(this.AcCvor)) + "##";
                accHistString += enc.stringEncryption(this.AcParentRinInd == null ? "" : this.AcParentRinInd.Trim()) + "##";
                accHistString += enc.stringEncryption(this.AcOtherLockF == null ? "" : this.AcOtherLockF.Trim()) + "##";
                // Slot 21 follows the same MinValue-as-empty rule as slot 7.
                accHistString += enc.stringEncryption(this.BadCheckLastDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.BadCheckLastDt)) + "##";
                accHistString += enc.stringEncryption(this.CredLangPref == null ? "" : this.CredLangPref.Trim()) + "##";
                accHistString += enc.stringEncryption(this.NsfF == null ? "" : this.NsfF.Trim()) + "##";
                // AcRin is slot 24 and comes before NsfUsFlag in slot 25. setObject reads them in
                // this same order.
                accHistString += enc.stringEncryption(Convert.ToString(this.AcRin)) + "##";
                accHistString += enc.stringEncryption(this.NsfUsFlag == null ? "" : this.NsfUsFlag.Trim()) + "##";
            }
            catch (Exception e)
            {
                // The exception is logged at fatal level with its base exception text and
                // rethrown. The caller receives the exception and no partial string is returned.
                logger.fatal("Exception - AccountHistDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }

            logger.debug("end - AccountHistDto.getString()");
            return accHistString;
        }

        /// <summary>
        /// set the object value decrypting from predefined order of string.
        /// 
        /// @param accHistString
        /// 
        /// </summary>
        public void setObject(String accHistString)
        {
            // This count must equal the number of segments getString writes. Adding a field means
            // changing getString, setObject and this number together.
            int NO_OF_OBJECTS = 26;
            // This initial array is replaced by the array that stringDecryption returns.
            String[] accHist = new String[NO_OF_OBJECTS];
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            logger.debug("start - AccountHistDto.setObject()");

            try
            {
                // stringDecryption receives the whole packed string and the expected count, and
                // returns the decrypted values indexed by slot.
                accHist = enc.stringDecryption(accHistString, NO_OF_OBJECTS);
                // Convert.ToInt32 turns a null string into 0 but throws FormatException on empty
                // text. Slot 0 therefore needs digits, which getString always writes for an int.
                this.setCan(Convert.ToInt32(accHist[0]));
                this.setAccountNbr(accHist[1]);
                // String slots are assigned as decoded. An empty slot becomes "", not null, so a
                // field that was null before getString comes back as "".
                this.setAcStatusInd(accHist[2]);
                this.setFeeCompInd(accHist[3]);
                this.setAcPrivacyInd(accHist[4]);
                this.setComment(accHist[5]);
                this.setDestroyPlateInd(accHist[6]);
                // Mirrors the encoding in getString: empty text means MinValue, and anything else
                // is parsed by StringUtil.ConvertToDateTime.
                this.setAcStatEffDt(accHist[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accHist[7]));
                // lastUpdTs is always formatted on the way out, but an empty slot is still mapped
                // to MinValue here.
                this.setLastUpdTs(accHist[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accHist[8]));
                this.setLastUpdUserId(accHist[9]);
                // Slot 10 is parsed the same way as slot 0. Text that is not numeric throws, and
                // the catch block below logs it.
                this.setUid(Convert.ToInt32(accHist[10]));
                this.setEmailInd(accHist[11]);
                this.setBatchRenewalF(accHist[12]);
                this.setNoSplitYear(accHist[13]);
                this.setPrismOos(accHist[14]);
                this.setNoTear(accHist[15]);
                // Slots 16 to 25 are assigned through the properties, in the same order getString
                // wrote them.
                AcLockF = accHist[16];
                AcAuditLockF = accHist[17];
                // Slot 18 is parsed with Convert.ToInt32, which throws on empty or non-numeric
                // text.
                AcCvor = Convert.ToInt32(accHist[18]);
                AcParentRinInd = accHist[19];
                AcOtherLockF = accHist[20];
                // Slot 21 uses the same empty-to-MinValue mapping as slot 7.
                BadCheckLastDt = accHist[21].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accHist[21]);
                CredLangPref = accHist[22];
                NsfF = accHist[23];
                // Slot 24 is parsed with Convert.ToInt32, like slots 0, 10 and 18.
                AcRin = Convert.ToInt32(accHist[24]);
                NsfUsFlag = accHist[25];
            }
            catch (Exception e)
            {
                // On failure, fields assigned before the failing slot keep their new values, and
                // later fields keep their old ones. The exception is then logged and rethrown to
                // the caller.
                logger.fatal("Exception - AccountHistDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }

            // This debug line is reached only when all 26 slots were assigned without an
            // exception.
            logger.debug("end - AccountHistDto.setObject()");
        }
    }
}
