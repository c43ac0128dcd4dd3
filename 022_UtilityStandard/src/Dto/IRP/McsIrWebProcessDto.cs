/*
 * Holds one web-process record in 26 private fields. These are exposed both as properties and as a
 * parallel set of get/set methods that read and write the same fields, and 24 of them are
 * converted to and from an encrypted "##"-delimited string. getString encrypts each value with
 * DtoEncryptDecrypt in a fixed order. setObject decrypts the string with stringDecryption and
 * assigns the pieces back by index in that same order. SrvcLocation and AssignUserId are not in
 * that string, so setObject leaves them unchanged. McsIrWebProcessHistDto adds His_UId and builds
 * itself from an existing instance by copying properties.
 */
using System;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// McsIrWebProcessDto.cs.
    /// </summary>
    public class McsIrWebProcessDto
    {
        private int accountNbr;
        private int amendmentNbr;
        private string appTypeInd;
        private DateTime createTs;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        /// <summary>
        /// Five string fields start as a single space rather than null. FuelType, Imagefile,
        /// McsComment and SupTypeInd go to encryption as is, so a fresh instance writes " " for
        /// them. PriorityInd is trimmed first and writes empty text.
        /// </summary>
        private string fuelType = " ";
        private string imagefile = " ";
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string mcsComment = " ";
        private string officeId;
        private string priorityInd = " ";
        private int returnQtr;
        private int returnYear;
        private string srvcLocation;
        private string statusInd;
        private DateTime submittedDt;
        private short supNbr;
        private string supTypeInd = " ";
        private int uid1;
        private string webUserid;
        private string workStationId;
        private string isFaxDoc;
        private string assignUserId;

        public McsIrWebProcessDto()
        {
        }

        /// <summary>
        /// Copies all 26 fields from the source, mostly straight into the backing fields. IsFaxDoc
        /// is set through its property, which has the same effect because that setter only stores
        /// the value. A null source throws NullReferenceException at the first read.
        /// </summary>
        public McsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcess)
        {
            accountNbr = mcsIrWebProcess.AccountNbr;
            amendmentNbr = mcsIrWebProcess.AmendmentNbr;
            appTypeInd = mcsIrWebProcess.AppTypeInd;
            createTs = mcsIrWebProcess.CreateTs;
            flExpCcyy = mcsIrWebProcess.FlExpCcyy;
            flExpMm = mcsIrWebProcess.FlExpMm;
            flNbr = mcsIrWebProcess.FlNbr;
            fuelType = mcsIrWebProcess.FuelType;
            imagefile = mcsIrWebProcess.Imagefile;
            lastUpdTs = mcsIrWebProcess.LastUpdTs;
            lastUpdUserid = mcsIrWebProcess.LastUpdUserid;
            IsFaxDoc = mcsIrWebProcess.IsFaxDoc;
            mcsComment = mcsIrWebProcess.McsComment;
            officeId = mcsIrWebProcess.OfficeId;
            priorityInd = mcsIrWebProcess.PriorityInd;
            returnQtr = mcsIrWebProcess.ReturnQtr;
            returnYear = mcsIrWebProcess.ReturnYear;
            srvcLocation = mcsIrWebProcess.SrvcLocation;
            statusInd = mcsIrWebProcess.StatusInd;
            submittedDt = mcsIrWebProcess.SubmittedDt;
            supNbr = mcsIrWebProcess.SupNbr;
            supTypeInd = mcsIrWebProcess.SupTypeInd;
            uid1 = mcsIrWebProcess.Uid1;
            webUserid = mcsIrWebProcess.WebUserid;
            assignUserId = mcsIrWebProcess.AssignUserId;
            workStationId = mcsIrWebProcess.WorkStationId;
        }

        /// <summary>
        /// Accessors.
        /// </summary>
        public int AccountNbr
        {
            // Like every property in this class, this is a plain read and write of the backing
            // field with no validation, trimming or formatting.
            get
            {
                return accountNbr;
            }

            set
            {
                accountNbr = value;
            }
        }

        public int AmendmentNbr
        {
            get
            {
                return amendmentNbr;
            }

            set
            {
                amendmentNbr = value;
            }
        }

        public string AppTypeInd
        {
            get
            {
                return appTypeInd;
            }

            set
            {
                appTypeInd = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public short FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }

            set
            {
                flExpCcyy = value;
            }
        }

        public short FlExpMm
        {
            get
            {
                return flExpMm;
            }

            set
            {
                flExpMm = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return flNbr;
            }

            set
            {
                flNbr = value;
            }
        }

        public string FuelType
        {
            get
            {
                return fuelType;
            }

            set
            {
                fuelType = value;
            }
        }

        public string Imagefile
        {
            get
            {
                return imagefile;
            }

            set
            {
                imagefile = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }

        public string McsComment
        {
            get
            {
                return mcsComment;
            }

            set
            {
                mcsComment = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public string PriorityInd
        {
            get
            {
                return priorityInd;
            }

            set
            {
                priorityInd = value;
            }
        }

        public int ReturnQtr
        {
            get
            {
                return returnQtr;
            }

            set
            {
                returnQtr = value;
            }
        }

        public int ReturnYear
        {
            get
            {
                return returnYear;
            }

            set
            {
                returnYear = value;
            }
        }

        public string SrvcLocation
        {
            get
            {
                return srvcLocation;
            }

            set
            {
                srvcLocation = value;
            }
        }

        public string StatusInd
        {
            get
            {
                return statusInd;
            }

            set
            {
                statusInd = value;
            }
        }

        public DateTime SubmittedDt
        {
            get
            {
                return submittedDt;
            }

            set
            {
                submittedDt = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return supNbr;
            }

            set
            {
                supNbr = value;
            }
        }

        public string SupTypeInd
        {
            get
            {
                return supTypeInd;
            }

            set
            {
                supTypeInd = value;
            }
        }

        public int Uid1
        {
            get
            {
                return uid1;
            }

            set
            {
                uid1 = value;
            }
        }

        public string WebUserid
        {
            get
            {
                return webUserid;
            }

            set
            {
                webUserid = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return workStationId;
            }

            set
            {
                workStationId = value;
            }
        }

        public string IsFaxDoc
        {
            get
            {
                return isFaxDoc;
            }

            set
            {
                isFaxDoc = value;
            }
        }


        /// <summary>
        /// Implements encryption of private variables.
        /// </summary>
        public string getString()
        {
            string str = "";

            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // The first segment assigns rather than appends, which is the same thing because
                // str starts empty. Each later line adds one encrypted segment and a "##"
                // delimiter, 24 segments in all. The order, starting with Uid1, differs from the
                // field declaration order and is exactly the order of indices setObject reads.
                str = encDec.stringEncryption(Convert.ToString(Uid1)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(FlNbr)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(SupNbr)) + "##";
                // Dates here always go through StringUtil.DateTimeToString, DateTime.MinValue
                // included, with no empty-text case. On the way back, setObject treats only an
                // empty LastUpdTs segment specially.
                str = str + encDec.stringEncryption(StringUtil.DateTimeToString(SubmittedDt)) + "##";
                // StatusInd, McsComment, WebUserid, Imagefile, SupTypeInd, AppTypeInd and FuelType
                // reach stringEncryption with no null check or Trim, so their exact text, padding
                // included, is kept. OfficeId, PriorityInd, LastUpdUserid and IsFaxDoc map null to
                // empty text and are trimmed.
                str = str + encDec.stringEncryption(StatusInd) + "##";
                str = str + encDec.stringEncryption(McsComment) + "##";
                str = str + encDec.stringEncryption(WebUserid) + "##";
                str = str + encDec.stringEncryption(Imagefile) + "##";
                str = str + encDec.stringEncryption(StringUtil.DateTimeToString(CreateTs)) + "##";
                str = str + encDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                str = str + encDec.stringEncryption(SupTypeInd) + "##";
                str = str + encDec.stringEncryption(AppTypeInd) + "##";
                // ReturnYear and ReturnQtr are written as plain integer text with no range check.
                // For example, a quarter of 3 becomes the segment for "3".
                str = str + encDec.stringEncryption(Convert.ToString(ReturnYear)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(ReturnQtr)) + "##";
                str = str + encDec.stringEncryption(FuelType) + "##";
                str = str + encDec.stringEncryption(PriorityInd == null ? "" : PriorityInd.Trim()) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(AmendmentNbr)) + "##";
                str = str + encDec.stringEncryption(StringUtil.DateTimeToString(LastUpdTs)) + "##";
                str = str + encDec.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                str = str + encDec.stringEncryption(IsFaxDoc == null ? "" : IsFaxDoc.Trim()) + "##";
                // WorkStationId is the 24th and last segment. SrvcLocation and AssignUserId are
                // never written, so their values do not survive a trip through getString and then
                // setObject on a new instance.
                str = str + encDec.stringEncryption(Convert.ToString(WorkStationId)) + "##";


            }
            catch (Exception ee)
            {
                // Any failure in encryption or conversion propagates to the caller, and no partial
                // string is returned.
                throw ee;
            }
            return str;
        }
        /// <summary>
        /// Sets all the private variables from String.
        /// </summary>
        public void setObject(string tempString)
        {
            // stringDecryption is given 25 as the count, while getString writes 24 segments and
            // the assignments below read indices 0 to 23.
            int stringlength = 25; //number of elements in array.
            string[] tempFields = new string[stringlength];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // Each index below must match the position of the same field in getString.
                // Reordering one side without the other swaps values between fields or makes a
                // numeric parse fail.
                tempFields = encDec.stringDecryption(tempString, stringlength);
                // Numeric segments parse with Convert.ToInt32 or Convert.ToInt16, which throw on
                // empty or non-numeric text and on out-of-range values, for example "70000" for
                // the short FlNbr. Digits written by getString from these same fields parse back.
                Uid1 = Convert.ToInt32(tempFields[0]);
                AccountNbr = Convert.ToInt32(tempFields[1]);
                FlNbr = Convert.ToInt16(tempFields[2]);
                FlExpCcyy = Convert.ToInt16(tempFields[3]);
                FlExpMm = Convert.ToInt16(tempFields[4]);
                SupNbr = Convert.ToInt16(tempFields[5]);
                // SubmittedDt and CreateTs go to StringUtil.ConvertToDateTime without an
                // empty-text check, unlike LastUpdTs at index 20.
                SubmittedDt = StringUtil.ConvertToDateTime(tempFields[6]);
                StatusInd = tempFields[7];
                McsComment = tempFields[8];
                WebUserid = tempFields[9];
                Imagefile = tempFields[10];
                CreateTs = StringUtil.ConvertToDateTime(tempFields[11]);
                OfficeId = tempFields[12];
                SupTypeInd = tempFields[13];
                AppTypeInd = tempFields[14];
                ReturnYear = Convert.ToInt32(tempFields[15]);
                ReturnQtr = Convert.ToInt32(tempFields[16]);
                FuelType = tempFields[17];
                PriorityInd = tempFields[18];
                AmendmentNbr = Convert.ToInt32(tempFields[19]);
                // An empty LastUpdTs segment maps straight to DateTime.MinValue without calling
                // StringUtil.ConvertToDateTime. Any other text is converted normally.
                LastUpdTs = tempFields[20] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempFields[20]);
                LastUpdUserid = tempFields[21];
                IsFaxDoc = tempFields[22];
                WorkStationId = tempFields[23];
            }
            catch (Exception e)
            {
                // When a conversion fails part-way through, properties assigned before it keep
                // their new values. The exception then propagates, so the object can be left
                // partly updated.
                throw e;
            }
        }

        /// <summary>
        /// These get/set method pairs are aliases of the properties and use the same backing
        /// fields. A value set through either form is visible through the other, and the encrypted
        /// string sees it too.
        /// </summary>
        public string getImageFile()
        {
            return imagefile;
        }

        public void setImageFile(string value)
        {
            imagefile = value;
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public string getComment()
        {
            return mcsComment;
        }

        public void setComment(string value)
        {
            mcsComment = value;
        }

        /// <summary>
        /// This pair goes through the FlExpCcyy property rather than the field. Because that
        /// property only stores and returns flExpCcyy, the result is the same as the neighbouring
        /// field-based pairs.
        /// </summary>
        public short getFltExpCcyy()
        {
            return FlExpCcyy;
        }

        public void setFltExpCcyy(short value)
        {
            FlExpCcyy = value;
        }

        public short getFltExpMm()
        {
            return flExpMm;
        }

        public void setFltExpMm(short value)
        {
            flExpMm = value;
        }

        public short getFltNbr()
        {
            return flNbr;
        }

        public void setFltNbr(short value)
        {
            flNbr = value;
        }

        /// <summary>
        /// getStatus/setStatus and getSupplementStatus/setSupplementStatus all use statusInd, so
        /// both pairs and the StatusInd property read and write one value.
        /// </summary>
        public string getStatus()
        {
            return statusInd;
        }

        public void setStatus(string value)
        {
            statusInd = value;
        }

        public DateTime getSubmitDt()
        {
            return submittedDt;
        }

        public void setSubmitDt(DateTime value)
        {
            submittedDt = value;
        }

        public short getSuppNbr()
        {
            return supNbr;
        }

        public void setSuppNbr(short value)
        {
            supNbr = value;
        }

        public string getWebUserId()
        {
            return webUserid;
        }

        public void setWebUserId(string value)
        {
            webUserid = value;
        }

        public string getSupplementStatus()
        {
            return statusInd;
        }

        public void setSupplementStatus(string value)
        {
            statusInd = value;
        }

        /// <summary>
        /// getSupplementType and setSupplementType work on supTypeInd, which starts as " " and is
        /// encrypted untrimmed by getString.
        /// </summary>
        public string getSupplementType()
        {
            return supTypeInd;
        }

        public void setSupplementType(string value)
        {
            supTypeInd = value;
        }

        public string getApplicationType()
        {
            return appTypeInd;
        }

        public void setApplicationType(string value)
        {
            appTypeInd = value;
        }

        public int getReturnYear()
        {
            return returnYear;
        }

        public void setReturnYear(int value)
        {
            returnYear = value;
        }

        public int getReturnQtr()
        {
            return returnQtr;
        }

        public void setReturnQtr(int value)
        {
            returnQtr = value;
        }

        public string getFuelType()
        {
            return fuelType;
        }

        public void setFuelType(string value)
        {
            fuelType = value;
        }

        public int getAmendmentNbr()
        {
            return amendmentNbr;
        }

        public void setAmendmentNbr(int value)
        {
            amendmentNbr = value;
        }

        /// <summary>
        /// getLastUpTs pairs with setLastUpdTs despite the different spelling, and both use
        /// lastUpdTs, the 21st segment of the encrypted string.
        /// </summary>
        public DateTime getLastUpTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            lastUpdUserid = lastUpdUserId;
        }

        /// <summary>
        /// getUId and setUId work on uid1, the same field as the Uid1 property, which is the first
        /// segment of getString.
        /// </summary>
        public int getUId()
        {
            return uid1;
        }

        public void setUId(int value)
        {
            uid1 = value;
        }

        /// <summary>
        /// The copy constructor copies AssignUserId, but getString and setObject leave it out.
        /// </summary>
        public string AssignUserId
        {
            get
            {
                return assignUserId;
            }

            set
            {
                assignUserId = value;
            }
        }
    }

    /// <summary>
    /// Only this subclass carries [Serializable]. Its constructor implicitly runs the base default
    /// constructor first, so the base field initializers, such as the " " defaults, apply before
    /// the copying below.
    /// </summary>
    [Serializable]
    public class McsIrWebProcessHistDto : McsIrWebProcessDto
    {
        /// <summary>
        /// Copies 25 values from the source through the inherited property setters. AssignUserId is
        /// not among them, so it keeps its default of null. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsIrWebProcessHistDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            AccountNbr = mcsIrWebProcessDto.AccountNbr;
            AmendmentNbr = mcsIrWebProcessDto.AmendmentNbr;
            AppTypeInd = mcsIrWebProcessDto.AppTypeInd;
            CreateTs = mcsIrWebProcessDto.CreateTs;
            FlExpCcyy = mcsIrWebProcessDto.FlExpCcyy;
            FlExpMm = mcsIrWebProcessDto.FlExpMm;
            FlNbr = mcsIrWebProcessDto.FlNbr;
            FuelType = mcsIrWebProcessDto.FuelType;
            Imagefile = mcsIrWebProcessDto.Imagefile;
            LastUpdTs = mcsIrWebProcessDto.LastUpdTs;
            LastUpdUserid = mcsIrWebProcessDto.LastUpdUserid;
            McsComment = mcsIrWebProcessDto.McsComment;
            OfficeId = mcsIrWebProcessDto.OfficeId;
            PriorityInd = mcsIrWebProcessDto.PriorityInd;
            ReturnQtr = mcsIrWebProcessDto.ReturnQtr;
            ReturnYear = mcsIrWebProcessDto.ReturnYear;
            SrvcLocation = mcsIrWebProcessDto.SrvcLocation;
            StatusInd = mcsIrWebProcessDto.StatusInd;
            SubmittedDt = mcsIrWebProcessDto.SubmittedDt;
            SupNbr = mcsIrWebProcessDto.SupNbr;
            SupTypeInd = mcsIrWebProcessDto.SupTypeInd;
            Uid1 = mcsIrWebProcessDto.Uid1;
            WebUserid = mcsIrWebProcessDto.WebUserid;
            WorkStationId = mcsIrWebProcessDto.WorkStationId;
            IsFaxDoc = mcsIrWebProcessDto.IsFaxDoc;

        }
        /// <summary>
        /// The constructor does not set His_UId, so it starts at 0. The inherited getString and
        /// setObject do not include it.
        /// </summary>
        public int His_UId { get; set; }
    }
}
