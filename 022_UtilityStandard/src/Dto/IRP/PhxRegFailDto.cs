/*
 * Carries one vehicle registration record with its error code, description and status, and can
 * turn itself into a single encoded string and back. getString converts 23 values to text, passes
 * each through DtoEncryptDecrypt.stringEncryption and appends "##" after every piece. setObject
 * hands such a string to stringDecryption with a count of 24 and writes the returned array back
 * through the setters in the same order. The two methods must stay matched in field order, numeric
 * types and the empty-text rule for DateTime.MinValue, or values land in the wrong fields or
 * parsing throws.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// [Serializable] lets the runtime's binary serializer copy every private field below,
    /// including mcsComment. getString and setObject are a separate text round trip that does not
    /// rely on this attribute.
    /// </summary>
    [Serializable]
    public class PhxRegFailDto
    {
        private int vehId;
        private int accountno;
        private short fleetno;
        private short fltExpYr;
        private short fltExpM;
        private short suppNo;
        private int uId;
        private string vinId;
        private int usdotNo;
        private int tin;
        private DateTime entryDt;
        private string phxRegCode;
        private string rgErrorCode;
        private string rgErrorDesc;
        private string regStatus;
        private DateTime regStatusDt;
        private int payRefNbr;
        private string operationType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string workStationId;
        /// <summary>
        /// Single-letter values for RegStatus. Nothing in this class checks that RegStatus holds
        /// one of them: both the property and setRegStatus store any string, and setObject only
        /// trims the decoded value.
        /// </summary>
        public static class RegStatusCode
        {
            public const string Processed = "P";
            public const string Failed = "F";
            public const string NotCalled = "N";
        }
        /// <summary>
        /// VehID and getVehId/setVehId share vehId. getString reads through the methods, so it sees
        /// whatever either form last wrote.
        /// </summary>
        public int VehID
        {
            get { return this.vehId; }
            set { this.vehId = value; }
        }

        public int getVehId()
        {
            return vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }

        public int AccountNo
        {
            get { return this.accountno; }
            set { this.accountno = value; }
        }

        public int getAccountNo()
        {
            return accountno;
        }

        public void setAccountNo(int value)
        {
            this.accountno = value;
        }

        public short FleetNo
        {
            get { return this.fleetno; }
            set { this.fleetno = value; }
        }

        public short getFleetNo()
        {
            return fleetno;
        }

        public void setFleetNo(short value)
        {
            this.fleetno = value;
        }

        /// <summary>
        /// Property and method names differ here: FltExpYr pairs with getFltExpCcYy/setFltExpCcYy,
        /// FltExpM with getFltExpMm/setFltExpMm, and SuppNo with getSupNo/setSupNo. Each pair still
        /// reads and writes the same field as its property.
        /// </summary>
        public short FltExpYr
        {
            get { return this.fltExpYr; }
            set { this.fltExpYr = value; }
        }

        public short getFltExpCcYy()
        {
            return fltExpYr;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpYr = value;
        }

        public short FltExpM
        {
            get { return this.fltExpM; }
            set { this.fltExpM = value; }
        }

        public short getFltExpMm()
        {
            return fltExpM;
        }

        public void setFltExpMm(short value)
        {
            this.fltExpM = value;
        }

        public short SuppNo
        {
            get { return this.suppNo; }
            set { this.suppNo = value; }
        }

        public short getSupNo()
        {
            return suppNo;
        }

        public void setSupNo(short value)
        {
            this.suppNo = value;
        }

        public int UId
        {
            get { return this.uId; }
            set { this.uId = value; }
        }

        public int getUId()
        {
            return uId;
        }

        public void setUId(int value)
        {
            this.uId = value;
        }

        public string VinId
        {
            get { return this.vinId; }
            set { this.vinId = value; }
        }

        public string getVinId()
        {
            return this.vinId;
        }

        public void setVinId(string vinId)
        {
            this.vinId = vinId;
        }
        public int UsdotNo
        {
            get { return this.usdotNo; }
            set { this.usdotNo = value; }
        }

        public int getUsdotNo()
        {
            return usdotNo;
        }

        public void setUsdotNo(int i)
        {
            this.usdotNo = i;
        }

        public int TIN
        {
            get { return this.tin; }
            set { this.tin = value; }
        }

        public int getTin()
        {
            return tin;
        }

        public void setTin(int i)
        {
            this.tin = i;
        }

        public DateTime EntryDt
        {
            get { return this.entryDt; }
            set { this.entryDt = value; }
        }

        public DateTime getEntryDt()
        {
            return entryDt;
        }

        public void setEntryDt(DateTime entryDt)
        {
            this.entryDt = entryDt;
        }

        public string PhxRegCode
        {
            get { return this.phxRegCode; }
            set { this.phxRegCode = value; }
        }

        public string getPhxRegCode()
        {
            return this.phxRegCode;
        }

        public void setPhxRegCode(string phxRegCode)
        {
            this.phxRegCode = phxRegCode;
        }

        public string RgErrorCode
        {
            get { return this.rgErrorCode; }
            set { this.rgErrorCode = value; }
        }

        public string getRgErrorCode()
        {
            return rgErrorCode;
        }

        public void setRgErrorCode(string rgErrorCode)
        {
            this.rgErrorCode = rgErrorCode;
        }

        public string RgErrorDesc
        {
            get { return this.rgErrorDesc; }
            set { this.rgErrorDesc = value; }
        }
        public string getRgErrorDesc()
        {
            return rgErrorDesc;
        }

        public void setRgErrorDesc(string rgErrorDesc)
        {
            this.rgErrorDesc = rgErrorDesc;
        }

        public string RegStatus
        {
            get { return this.regStatus; }
            set { this.regStatus = value; }
        }

        public string getRegStatus()
        {
            return regStatus;
        }

        public void setRegStatus(string regStatus)
        {
            this.regStatus = regStatus;
        }

        public DateTime RegStatusDt
        {
            get { return this.regStatusDt; }
            set { this.regStatusDt = value; }
        }

        public DateTime getRegStatusDt()
        {
            return this.regStatusDt;
        }

        public void setRegStatusDt(DateTime regStatusDt)
        {
            this.regStatusDt = regStatusDt;
        }

        public int PayRefNbr
        {
            get { return this.payRefNbr; }
            set { this.payRefNbr = value; }
        }

        public int getPayRefNbr()
        {
            return this.payRefNbr;
        }

        public void setPayRefNbr(int payRefNbr)
        {
            this.payRefNbr = payRefNbr;
        }

        public string OperationType
        {
            get { return this.operationType; }
            set { this.operationType = value; }
        }

        public string getOperationType()
        {
            return this.operationType;
        }

        public void setOperationType(string operationType)
        {
            this.operationType = operationType;
        }

        /// <summary>
        /// mcsComment starts as "" rather than null, so a fresh instance passes empty text to
        /// stringEncryption at position 18. The other string fields start as null.
        /// </summary>
        private string mcsComment = "";
        public string McsComment
        {
            get { return this.mcsComment; }
            set { this.mcsComment = value; }
        }
        public string getMcsComment()
        {
            return mcsComment;
        }

        public void setMcsComment(string mcsComment)
        {
            this.mcsComment = mcsComment;
        }
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        public string LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string lastUpdUserid)
        {
            this.lastUpdUserid = lastUpdUserid;
        }

        /// <summary>
        /// OfficeId and WorkStationId have properties only, with no get/set methods. getString and
        /// setObject therefore use them directly.
        /// </summary>
        public string OfficeId
        {
            get {return this.officeId;}
            set{this.officeId = value;}
       }

        public string WorkStationId
        {
            get  {return this.workStationId;}
            set{this.workStationId = value;}
        }

        /// <summary>
        /// Builds the string that setObject reads back. Each value is turned into text (numbers
        /// with Convert.ToString, dates with StringUtil.DateToString), encrypted on its own, then
        /// followed by "##". The result ends with "##" and holds 23 pieces. Example: an instance
        /// with only UId set to 7 begins with the encryption of "7", then the encryption of "0" for
        /// AccountNo, and so on.
        /// </summary>
        public string getString()
        {
            string eString = "";
            // A new DtoEncryptDecrypt is created for each call, and nothing from it is kept on the
            // instance.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                eString = dtoEncryptDecrypt.stringEncryption(Convert.ToString(getUId())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getAccountNo())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFleetNo())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpCcYy())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpMm())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getSupNo())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getVehId())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getVinId()) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getUsdotNo())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getTin())) + "##";
                // DateTime.MinValue, the default for an unset date, is written as empty text
                // instead of a formatted date. setObject turns "" back into MinValue, so an unset
                // EntryDt comes back unset.
                eString = eString + dtoEncryptDecrypt.stringEncryption((getEntryDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getEntryDt()))) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getPhxRegCode()) + "##";
                // Convert.ToString on a string returns it unchanged, so a null RgErrorCode reaches
                // stringEncryption as null, like the other raw string fields.
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getRgErrorCode())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getRgErrorDesc()) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getRegStatus()) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption((getRegStatusDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getRegStatusDt()))) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPayRefNbr())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getOperationType()) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getMcsComment()) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getLastUpdTs()))) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid()) + "##";
                // OfficeId is the only value trimmed on the way out, and a null office becomes
                // empty text. setObject stores position 21 back without trimming.
                eString = eString + dtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                eString = eString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Failures from encryption or date formatting leave the method here, so no partial
                // string is returned.
                throw e;
            }
            return eString;
        }
        /// <summary>
        /// Restores every field from a string made by getString, reading positions 0 to 22 in the
        /// order getString wrote them. fieldCount sizes the first array, but that array is replaced
        /// by the one stringDecryption returns for the input and the count 24.
        /// </summary>
        public void setObject(string fleetVehicleString)
        {
            int fieldCount = 24;
            string[] fieldArr = new string[fieldCount];    
            DtoEncryptDecrypt dtoEncryptDecryptLocalObj = new DtoEncryptDecrypt();
            try
            {
                fieldArr = dtoEncryptDecryptLocalObj.stringDecryption(fleetVehicleString, fieldCount);
                // Numeric positions go through Convert.ToInt32 or ToInt16. Non-numeric or empty
                // text throws FormatException, and a value beyond the short range at positions 2
                // to 5 throws OverflowException. Either way the method stops part way, and the
                // fields already set keep their new values.
                setUId(Convert.ToInt32(fieldArr[0]));
                setAccountNo(Convert.ToInt32(fieldArr[1]));
                setFleetNo(Convert.ToInt16(fieldArr[2]));
                setFltExpCcYy(Convert.ToInt16(fieldArr[3]));
                setFltExpMm(Convert.ToInt16(fieldArr[4]));
                setSupNo(Convert.ToInt16(fieldArr[5]));
                setVehId(Convert.ToInt32(fieldArr[6]));
                // String positions are trimmed before they are stored, so a null element here
                // would throw NullReferenceException. Position 12 (RgErrorCode) is stored
                // untrimmed.
                setVinId(fieldArr[7].Trim());
                setUsdotNo(Convert.ToInt32(fieldArr[8]));
                setTin(Convert.ToInt32(fieldArr[9]));
                // Empty text becomes DateTime.MinValue, mirroring getString. Any other text is
                // parsed by StringUtil.ConvertToDateTime.
                setEntryDt((fieldArr[10] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(fieldArr[10])));
                setPhxRegCode(fieldArr[11].Trim());
                setRgErrorCode(fieldArr[12]);
                setRgErrorDesc(fieldArr[13].Trim());
                setRegStatus(fieldArr[14].Trim());
                setRegStatusDt((fieldArr[15] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(fieldArr[15])));
                setPayRefNbr(Convert.ToInt32(fieldArr[16]));
                setOperationType(fieldArr[17].Trim());
                setMcsComment(fieldArr[18].Trim());
                setLastUpdTs((fieldArr[19] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(fieldArr[19])));
                setLastUpdUserid(fieldArr[20].Trim());
                // These two are stored exactly as decoded, with no trimming.
                this.OfficeId = fieldArr[21];
                this.WorkStationId = fieldArr[22];
            }
            catch (Exception e)
            {
                // Errors from decryption or parsing reach the caller through this rethrow.
                throw e;
            }
          }
    }
}
