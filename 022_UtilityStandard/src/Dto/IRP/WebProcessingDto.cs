/*
 * Carries one web processing record and can flatten it to a single encrypted string, or rebuild it
 * from one. Each value is exposed through a property, and most also through a get/set method pair
 * sharing the same private field. getString turns 22 fields into text, encrypts each with
 * DtoEncryptDecrypt and ends each with "##". setObject hands the whole string and the count 22 to
 * the same helper and assigns the parts back by position. Both methods depend on the same field
 * order, so a field added to one must go at the same index in the other, with the count raised.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class WebProcessingDto
    {
        /// <summary>
        /// updateFlag starts as "N" and is not part of the string that getString builds. An object
        /// filled by setObject therefore keeps whatever flag it already had, which is "N" when it
        /// is newly created.
        /// </summary>
        private String updateFlag = "N";
        private String imageFile;
        private String officeId;
        public String ImageFile
        {
            get { return imageFile; }
            set { imageFile = value; }
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public String getImageFile()
        {
            return imageFile;
        }

        public void setImageFile(String value)
        {
            imageFile = value;
        }

        public String UpdateFlag
        {
            get { return updateFlag; }
            set { updateFlag = value; }
        }

        public String getUpdateFlag()
        {
            return updateFlag;
        }

        public void setUpdateFlag(String value)
        {
            updateFlag = value;
        }

        /// <summary>
        /// Numeric fields default to 0 and DateTime fields to DateTime.MinValue until set.
        /// getString encodes these defaults like any other value, so an unset account number
        /// travels as "0".
        /// </summary>
        private int accountNbr;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        private String comment;

        public String Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public String getComment()
        {
            return comment;
        }

        public void setComment(String value)
        {
            comment = value;
        }

        /// <summary>
        /// FltExpCcyy, FltExpMm, FltNbr and SuppNbr are short. setObject converts them with
        /// Convert.ToInt16, which throws OverflowException for text outside -32768 to 32767, such
        /// as "40000".
        /// </summary>
        private short fltExpCcyy;

        public short FltExpCcyy
        {
            get { return fltExpCcyy; }
            set { fltExpCcyy = value; }
        }

        public short getFltExpCcyy()
        {
            return fltExpCcyy;
        }

        public void setFltExpCcyy(short value)
        {
            fltExpCcyy = value;
        }

        private short fltExpMm;

        public short FltExpMm
        {
            get { return fltExpMm; }
            set { fltExpMm = value; }
        }

        public short getFltExpMm()
        {
            return fltExpMm;
        }

        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }

        private short fltNbr;

        public short FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short value)
        {
            fltNbr = value;
        }

        private String status;

        public String Status
        {
            get { return status; }
            set { status = value; }
        }

        public String getStatus()
        {
            return status;
        }

        public void setStatus(String value)
        {
            status = value;
        }

        private DateTime submitDt;

        public DateTime SubmitDt
        {
            get { return submitDt; }
            set { submitDt = value; }
        }

        public DateTime getSubmitDt()
        {
            return submitDt;
        }

        public void setSubmitDt(DateTime value)
        {
            submitDt = value;
        }

        private short suppNbr;

        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public short getSuppNbr()
        {
            return suppNbr;
        }

        public void setSuppNbr(short value)
        {
            suppNbr = value;
        }

        private String webUserId;

        public String WebUserId
        {
            get { return webUserId; }
            set { webUserId = value; }
        }

        public String getWebUserId()
        {
            return webUserId;
        }

        public void setWebUserId(String value)
        {
            webUserId = value;
        }

        private DateTime currentTimestamp;

        public DateTime CurrentTimestamp
        {
            get { return currentTimestamp; }
            set { currentTimestamp = value; }
        }

        public DateTime getCurrentTimestamp()
        {
            return currentTimestamp;
        }

        public void setCurrentTimestamp(DateTime value)
        {
            currentTimestamp = value;
        }

        private String supplementStatus;

        public String SupplementStatus
        {
            get { return supplementStatus; }
            set { supplementStatus = value; }
        } 

        public String getSupplementStatus()
        {
            return supplementStatus;
        }

        public void setSupplementStatus(String value)
        {
            supplementStatus = value;
        }

        private string supplementType;

        public String SupplementType
        {
            get { return supplementType; }
            set { supplementType = value; }
        }
        public String getSupplementType()
        {
            return supplementType;
        }

        public void setSupplementType(String value)
        {
            supplementType = value;
        }

        private string applicationType;

        public String ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }
        public String getApplicationType()
        {
            return applicationType;
        }

        public void setApplicationType(String value)
        {
            applicationType = value;
        }

        private int returnYear;

        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }
        public int getReturnYear()
        {
            return returnYear;
        }

        public void setReturnYear(int value)
        {
            returnYear = value;
        }
        private int returnQtr;

        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }

        public int getReturnQtr()
        {
            return returnQtr;
        }

        public void setReturnQtr(int value)
        {
            returnQtr = value;
        }
        private String fuelType;

        public String FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }

        public String getFuelType()
        {
            return fuelType;
        }

        public void setFuelType(String value)
        {
            fuelType = value;
        }


        private int amendmentNbr;

        public int AmendmentNbr
        {
            get { return amendmentNbr; }
            set { amendmentNbr = value; }
        }

        public int getAmendmentNbr()
        {
            return amendmentNbr;
        }

        public void setAmendmentNbr(int value)
        {
            amendmentNbr = value;
        }

        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        /// <summary>
        /// The getter is named getLastUpTs, while the property and setter use LastUpdTs. getString
        /// calls getLastUpTs, so renaming the getter means updating that call.
        /// </summary>
        public DateTime getLastUpTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }


        private string lastUpdUserId;

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }

        private int uId;

        public int UId
        {
            get { return uId; }
            set { uId = value; }
        }

        public int getUId()
        {
            return uId;
        }

        public void setUId(int value)
        {
            uId = value;
        }

        /// <summary>
        /// PriorityInd, like OfficeId, has only a property, so getString and setObject use the
        /// property directly. On the way out it is trimmed, and null is sent as "".
        /// </summary>
        private string priorityInd;

        public String PriorityInd
        {
            get { return priorityInd; }
            set { priorityInd = value; }
        }


        /// <summary>
        /// Builds the record by converting each value to text, encrypting it and appending "##", so
        /// the result also ends with "##". For example, UId 42 becomes the encrypted form of "42"
        /// followed by "##", and the account number is then added the same way. Only OfficeId,
        /// PriorityInd and LastUpdUserId are trimmed and replaced by "" when null. The other
        /// strings go to stringEncryption exactly as they are.
        /// </summary>
        public String getString()
        {
            String record = "";

            Util.DtoEncryptDecrypt cryptoUtil =
                   new Util.DtoEncryptDecrypt();
            try
            {
                // Position in this sequence is the contract with setObject: index 0 is UId, 1 is
                // AccountNbr, and so on up to 21 for LastUpdUserId.
                record = cryptoUtil.stringEncryption(Convert.ToString(getUId())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getFltNbr())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getFltExpCcyy())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getFltExpMm())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                // Dates pass through StringUtil.DateTimeToString before encryption, and setObject
                // reverses this with StringUtil.ConvertToDateTime. The two helpers must agree on
                // one format for a date to survive the round trip.
                record = record + cryptoUtil.stringEncryption(StringUtil.DateTimeToString(getSubmitDt())) + "##";
                record = record + cryptoUtil.stringEncryption(getStatus()) + "##";
                record = record + cryptoUtil.stringEncryption(getComment()) + "##";
                record = record + cryptoUtil.stringEncryption(getWebUserId()) + "##";
                record = record + cryptoUtil.stringEncryption(getImageFile()) + "##";
                record = record + cryptoUtil.stringEncryption(StringUtil.DateTimeToString(getCurrentTimestamp())) + "##";
                // OfficeId is trimmed here, but setObject assigns the decoded text as it is. If
                // decryption returns the text unchanged, a value with trailing spaces comes back
                // without them after one round trip.
                record = record + cryptoUtil.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                record = record + cryptoUtil.stringEncryption(getSupplementType()) + "##";
                record = record + cryptoUtil.stringEncryption(getApplicationType()) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getReturnYear())) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getReturnQtr())) + "##";
                record = record + cryptoUtil.stringEncryption(getFuelType()) + "##";
                record = record + cryptoUtil.stringEncryption(PriorityInd == null ? "" : PriorityInd.Trim()) + "##";
                record = record + cryptoUtil.stringEncryption(Convert.ToString(getAmendmentNbr())) + "##";
                record = record + cryptoUtil.stringEncryption(StringUtil.DateTimeToString(getLastUpTs())) + "##";
                record = record + cryptoUtil.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any failure during conversion or encryption is rethrown to the caller, so a
                // partly built record is never returned.
                throw e;
            }
            return record;
        }

        /// <summary>
        /// Rebuilds this object from a string in the form getString produces. stringDecryption
        /// receives the whole string and the count 22, and its result is read by index, so
        /// parmValue[0] feeds UId and parmValue[21] feeds LastUpdUserId.
        /// </summary>
        public void setObject(String accString)
        {
            // paramCount must equal the number of values getString writes. If one side changes
            // without the other, values shift onto the wrong setters, or a conversion such as
            // Convert.ToInt32 meets text it cannot parse.
            int paramCount = 22;
            String[] parmValue = new String[paramCount];
            Util.DtoEncryptDecrypt cryptoUtil =
                   new Util.DtoEncryptDecrypt();
            try
            {
                parmValue = cryptoUtil.stringDecryption(accString, paramCount);
                // Convert.ToInt32 and Convert.ToInt16 return 0 for a null string but throw
                // FormatException for "" or text like "abc". An empty decoded number therefore
                // stops the rebuild.
                setUId(Convert.ToInt32(parmValue[0]));
                setAccountNbr(Convert.ToInt32(parmValue[1]));
                setFltNbr(Convert.ToInt16(parmValue[2]));
                setFltExpCcyy(Convert.ToInt16(parmValue[3]));
                setFltExpMm(Convert.ToInt16(parmValue[4]));
                setSuppNbr(Convert.ToInt16(parmValue[5]));
                setSubmitDt(StringUtil.ConvertToDateTime(parmValue[6]));
                setStatus(parmValue[7]);
                setComment(parmValue[8]);
                setWebUserId(parmValue[9]);
                setImageFile(parmValue[10]);
                setCurrentTimestamp(StringUtil.ConvertToDateTime(parmValue[11]));
                // Decoded strings are assigned without trimming or null replacement, so text that
                // decodes as empty stays empty rather than becoming null.
                OfficeId = parmValue[12];
                setSupplementType(parmValue[13]);
                setApplicationType(parmValue[14]);

                setReturnYear(Convert.ToInt32(parmValue[15]));
                setReturnQtr(Convert.ToInt32(parmValue[16]));
                setFuelType(parmValue[17]);
                PriorityInd = parmValue[18];
                setAmendmentNbr(Convert.ToInt32(parmValue[19]));
                setLastUpdTs(StringUtil.ConvertToDateTime(parmValue[20]));
                setLastUpdUserId(parmValue[21]); 
            }
            catch (Exception e)
            {
                // The exception is rethrown, and setters that already ran are not rolled back. If
                // index 5 fails to convert, UId through FltExpMm hold new values while the later
                // fields keep their old ones.
                throw e;
            }
        }
    }
}
