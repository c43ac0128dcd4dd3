/*
 * Carries one client-support record of fifteen values and turns it into an encrypted text form and
 * back again. Each value lives in one private field that is reached both through a property and
 * through a get/set method pair, so either route sees the same data. getString encrypts the values
 * one by one with DtoEncryptDecrypt.stringEncryption and appends "##" after each, always in the
 * same fixed order. setObject hands such a string to stringDecryption and assigns the returned
 * array back by position. Both methods must keep the same field order, or values land in the wrong
 * fields when a string is read back.
 */
namespace Utility.Standard.Dto.Enterprise
{

    using System;

     public class McsClientSupportDto 
    {
    
        /// <summary>
        /// Fields start as null for strings, 0 for ints and DateTime.MinValue for timestamps;
        /// getString relies on these defaults, writing null strings and MinValue timestamps as
        /// empty text.
        /// </summary>
        private string adobeReaderInfo;
        private string browserInfo;
        private int can;
        private DateTime createTs;
        private string createUserid;
        private string deleteStatInd;
        private string imagePath;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string popupBlockerInfoF;
        private string programTxnData;
        private string supportUserid;
        private int uid;
        private string workstationId;

        public McsClientSupportDto() : base(){
        }
    
        /// <summary>
        /// Copies every field from the given instance through its get methods, so a null argument
        /// throws NullReferenceException on the first call. Afterwards both objects share the same
        /// string references, which cannot change in place because strings are immutable, while the
        /// ints and DateTimes are copied by value.
        /// </summary>
        public McsClientSupportDto(McsClientSupportDto mcsClientSupport) {
            this.adobeReaderInfo = mcsClientSupport.getAdobeReaderInfo();
            this.browserInfo = mcsClientSupport.getBrowserInfo();
            this.can = mcsClientSupport.getCan();
            this.createTs = mcsClientSupport.getCreateTs();
            this.createUserid = mcsClientSupport.getCreateUserid();
            this.deleteStatInd = mcsClientSupport.getDeleteStatInd();
            this.imagePath = mcsClientSupport.getImagePath();
            this.lastUpdTs = mcsClientSupport.getLastUpdTs();
            this.lastUpdUserid = mcsClientSupport.getLastUpdUserid();
            this.officeId = mcsClientSupport.getOfficeId();
            this.popupBlockerInfoF = mcsClientSupport.getPopupBlockerInfoF();
            this.programTxnData = mcsClientSupport.getProgramTxnData();
            this.supportUserid = mcsClientSupport.getSupportUserid();
            this.uid = mcsClientSupport.getUid();
            this.workstationId = mcsClientSupport.getWorkstationId();
        }

        /// <summary>
        /// This property and the getAdobeReaderInfo/setAdobeReaderInfo pair below read and write
        /// the same field, as does every other property/method pair in this class; getString and
        /// setObject go through the method forms.
        /// </summary>
        public string AdobeReaderInfo
        {
            get
            {
                return this.adobeReaderInfo;
            }
            set
            {
                this.adobeReaderInfo = value;
            }
        }

        public string getAdobeReaderInfo() {
            return this.adobeReaderInfo;
        }
    
        public void setAdobeReaderInfo(string value) {
            this.adobeReaderInfo = value;
        }

        public string BrowserInfo
        {
            get
            {
                return this.browserInfo;
            }
            set
            {
                this.browserInfo = value;
            }
        }

        public string getBrowserInfo() {
            return this.browserInfo;
        }
    
        public void setBrowserInfo(string value) {
            this.browserInfo = value;
        }

        /// <summary>
        /// Kept as an int, so it has no unset state: a new instance holds 0, and getString writes
        /// it as "0" rather than as an empty token.
        /// </summary>
        public int Can
        {
            get
            {
                return this.can;
            }
            set
            {
                this.can = value;
            }
        }

        public int getCan() {
            return this.can;
        }
    
        public void setCan(int value) {
            this.can = value;
        }
        /// <summary>
        /// When never set this is DateTime.MinValue, which getString treats as no value and writes
        /// as an empty token.
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        public DateTime getCreateTs() {
            return this.createTs;
        }
    
        public void setCreateTs(DateTime value) {
            this.createTs = value;
        }

        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        public string getCreateUserid() {
            return this.createUserid;
        }
    
        public void setCreateUserid(string value) {
            this.createUserid = value;
        }

        public string DeleteStatInd
        {
            get
            {
                return this.deleteStatInd;
            }
            set
            {
                this.deleteStatInd = value;
            }
        }

        public string getDeleteStatInd() {
            return this.deleteStatInd;
        }
    
        public void setDeleteStatInd(string value) {
            this.deleteStatInd = value;
        }

        public string ImagePath
        {
            get
            {
                return this.imagePath;
            }
            set
            {
                this.imagePath = value;
            }
        }

        public string getImagePath() {
            return this.imagePath;
        }
    
        public void setImagePath(string value) {
            this.imagePath = value;
        }
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs() {
            return this.lastUpdTs;
        }
    
        public void setLastUpdTs(DateTime value) {
            this.lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string getLastUpdUserid() {
            return this.lastUpdUserid;
        }
    
        public void setLastUpdUserid(string value) {
            this.lastUpdUserid = value;
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public string getOfficeId() {
            return this.officeId;
        }
    
        public void setOfficeId(string value) {
            this.officeId = value;
        }

        public string PopupBlockerInfoF
        {
            get
            {
                return this.popupBlockerInfoF;
            }
            set
            {
                this.popupBlockerInfoF = value;
            }
        }

        public string getPopupBlockerInfoF() {
            return this.popupBlockerInfoF;
        }
    
        public void setPopupBlockerInfoF(string value) {
            this.popupBlockerInfoF = value;
        }

        public string ProgramTxnData
        {
            get
            {
                return this.programTxnData;
            }
            set
            {
                this.programTxnData = value;
            }
        }

        public string getProgramTxnData() {
            return this.programTxnData;
        }
    
        public void setProgramTxnData(string value) {
            this.programTxnData = value;
        }

        public string SupportUserid
        {
            get
            {
                return this.supportUserid;
            }
            set
            {
                this.supportUserid = value;
            }
        }

        public string getSupportUserid() {
            return this.supportUserid;
        }
    
        public void setSupportUserid(string value) {
            this.supportUserid = value;
        }

        public int Uid
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }

        public int getUid() {
            return this.uid;
        }
    
        public void setUid(int value) {
            this.uid = value;
        }

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        public string getWorkstationId() {
            return this.workstationId;
        }
    
        public void setWorkstationId(string value) {
            this.workstationId = value;
        }

        /// <summary>
        /// Builds the encrypted form: each value is first normalized to text, then encrypted on its
        /// own and followed by "##", so the result for fifteen values also ends with a separator. A
        /// new DtoEncryptDecrypt is created on every call.
        /// </summary>
        public string getString() 
	    {
            string tempString = "";
            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Null strings become "" and other strings are trimmed before encryption, so
                // leading and trailing spaces do not survive a round trip: " abc " is written as
                // the encryption of "abc".
                tempString += dtoEncryptDecrypt.stringEncryption(getAdobeReaderInfo() == null ? "" : getAdobeReaderInfo().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getBrowserInfo() == null ? "" : getBrowserInfo().Trim()) + "##";
                // Ints are always written as decimal text, including 0, so this token is never
                // empty for a value produced here.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCan())) + "##";
                // DateTime.MinValue is written as ""; any other timestamp uses
                // DateTime.ToString(), whose text follows the current culture, and setObject hands
                // that same text to StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getDeleteStatInd() == null ? "" : getDeleteStatInd().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getImagePath() == null ? "" : getImagePath().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getOfficeId() == null ? "" : getOfficeId().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getPopupBlockerInfoF() == null ? "" : getPopupBlockerInfoF().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getProgramTxnData() == null ? "" : getProgramTxnData().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getSupportUserid() == null ? "" : getSupportUserid().Trim()) + "##";
                // Like can, uid is an int and is written even when never set, giving the
                // encryption of "0" for a new instance.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getUid())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(getWorkstationId() == null ? "" : getWorkstationId().Trim()) + "##";
            }
            catch (Exception e)
            {
                // A failure anywhere in the encryption steps is rethrown to the caller, so no
                // partial string is ever returned.
                throw e;
            }
            return tempString;
	    }

        /// <summary>
        /// Restores all fifteen values from a string produced by getString. The decrypted array is
        /// read strictly in the order getString wrote it, with the counter i advancing once per
        /// field from 0 to 14.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrLength = 15;
            // This array is replaced by the one stringDecryption returns; only that returned array
            // is read.
            string[] result = new string[arrLength];
            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                result = dtoEncryptDecrypt.stringDecryption(tempString, arrLength);
                setAdobeReaderInfo(result[i++]);
                setBrowserInfo(result[i++]);
                // Convert.ToInt32 throws FormatException for a token that is not a whole number,
                // such as "", and OverflowException outside the int range; a null token gives 0.
                setCan(Convert.ToInt32(result[i++]));
                // Timestamp tokens, including the empty token getString writes for
                // DateTime.MinValue, are passed unchanged to StringUtil.ConvertToDateTime with no
                // empty check here.
                setCreateTs(Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]));
                setCreateUserid(result[i++]);
                setDeleteStatInd(result[i++]);
                setImagePath(result[i++]);
                setLastUpdTs(Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]));
                setLastUpdUserid(result[i++]);
                setOfficeId(result[i++]);
                setPopupBlockerInfoF(result[i++]);
                setProgramTxnData(result[i++]);
                setSupportUserid(result[i++]);
                setUid(Convert.ToInt32(result[i++]));
                setWorkstationId(result[i++]);
            }
            catch (Exception e)
            {
                // Any failure during decryption or conversion propagates; fields assigned before
                // the failing one keep their new values, so the object can be left partly updated.
                throw e;
            }
        }
    }
}
