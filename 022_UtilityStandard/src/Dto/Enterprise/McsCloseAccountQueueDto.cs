/*
 * Holds one close-account queue record of fifteen values and converts it to and from an encrypted
 * "##"-separated string. The copy constructor and both conversion methods work through the public
 * properties, each of which wraps one private field. getString encrypts each value separately in a
 * fixed order with DtoEncryptDecrypt. setObject decrypts a string with stringDecryption and
 * assigns the returned entries back by position, so the two methods must list the fields in the
 * same order.
 */
namespace Utility.Standard.Dto.Enterprise
{

    using System;
    /// <summary>
    /// McsCloseAccountQueue
    /// </summary>
     public class McsCloseAccountQueueDto
    {
    
        private int accountNbr;
        private int amendmentNbr;
        private string appTypeInd;
        private DateTime createTs;
        /// <summary>
        /// Together with returnQtr and returnYear this is a short, so a number read back by
        /// setObject must fit in -32768 to 32767.
        /// </summary>
        private short flNbr;
        private string fuelType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private short returnQtr;
        private short returnYear;
        private string statusInd;
        /// <summary>
        /// Like the two other timestamps, an unset SubmittedDt is DateTime.MinValue, which
        /// getString writes as an empty token.
        /// </summary>
        private DateTime submittedDt;
        private string userid;
        private string workstationId;

        public McsCloseAccountQueueDto() : base()
        {
        }
    
        /// <summary>
        /// Copies each value from the source through its properties, so passing null throws
        /// NullReferenceException. Ints, shorts and DateTimes are copied by value, and the strings
        /// are shared immutable references.
        /// </summary>
        public McsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueue)
        {
            this.accountNbr = mcsCloseAccountQueue.AccountNbr;
            this.amendmentNbr = mcsCloseAccountQueue.AmendmentNbr;
            this.appTypeInd = mcsCloseAccountQueue.AppTypeInd;
            this.createTs = mcsCloseAccountQueue.CreateTs;
            this.flNbr = mcsCloseAccountQueue.FlNbr;
            this.fuelType = mcsCloseAccountQueue.FuelType;
            this.lastUpdTs = mcsCloseAccountQueue.LastUpdTs;
            this.lastUpdUserid = mcsCloseAccountQueue.LastUpdUserid;
            this.officeId = mcsCloseAccountQueue.OfficeId;
            this.returnQtr = mcsCloseAccountQueue.ReturnQtr;
            this.returnYear = mcsCloseAccountQueue.ReturnYear;
            this.statusInd = mcsCloseAccountQueue.StatusInd;
            this.submittedDt = mcsCloseAccountQueue.SubmittedDt;
            this.userid = mcsCloseAccountQueue.Userid;
            this.workstationId = mcsCloseAccountQueue.WorkstationId;
        }

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public int AmendmentNbr
        {
            get
            {
                return this.amendmentNbr;
            }
            set
            {
                this.amendmentNbr = value;
            }
        }

        public string AppTypeInd
        {
            get
            {
                return this.appTypeInd;
            }
            set
            {
                this.appTypeInd = value;
            }
        }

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

        public short FlNbr
        {
            get
            {
                return this.flNbr;
            }
            set
            {
                this.flNbr = value;
            }
        }

        public string FuelType
        {
            get
            {
                return this.fuelType;
            }
            set
            {
                this.fuelType = value;
            }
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

        public short ReturnQtr
        {
            get
            {
                return this.returnQtr;
            }
            set
            {
                this.returnQtr = value;
            }
        }

        public short ReturnYear
        {
            get
            {
                return this.returnYear;
            }
            set
            {
                this.returnYear = value;
            }
        }

        public string StatusInd
        {
            get
            {
                return this.statusInd;
            }
            set
            {
                this.statusInd = value;
            }
        }

        public DateTime SubmittedDt
        {
            get
            {
                return this.submittedDt;
            }
            set
            {
                this.submittedDt = value;
            }
        }

        public string Userid
        {
            get
            {
                return this.userid;
            }
            set
            {
                this.userid = value;
            }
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

        /// <summary>
        /// Each value is turned into text, encrypted alone and followed by "##". Null strings
        /// become "" and other strings are trimmed, numbers are always written (0 as "0"), and
        /// DateTime.MinValue becomes "". For a new instance, for example, AccountNbr yields the
        /// encryption of "0" and CreateTs the encryption of "".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(AmendmentNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(AppTypeInd == null ? "" : AppTypeInd.Trim()) + "##";
                // Set timestamps use DateTime.ToString(), whose text follows the current culture;
                // setObject passes this text unchanged to StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(FuelType == null ? "" : FuelType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnQtr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnYear)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StatusInd == null ? "" : StatusInd.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(SubmittedDt == DateTime.MinValue ? "" : SubmittedDt.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Userid == null ? "" : Userid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reads a string from getString back into the properties, with i running from 0 to 14, one
        /// step per field, in the order getString wrote them.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrLength = 16;
            string[] result = new string[arrLength];
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                result = dtoEncryptDecrypt.stringDecryption(tempString, arrLength);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on a non-numeric token
                // such as "" and OverflowException when the number does not fit the target type; a
                // null token gives 0.
                AccountNbr = Convert.ToInt32(result[i++]);
                AmendmentNbr = Convert.ToInt32(result[i++]);
                AppTypeInd = result[i++];
                // Date tokens, including the "" written for DateTime.MinValue, go unchanged to
                // StringUtil.ConvertToDateTime.
                CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]);
                FlNbr = Convert.ToInt16(result[i++]);
                FuelType = result[i++];
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]);
                LastUpdUserid = result[i++];
                OfficeId = result[i++];
                ReturnQtr = Convert.ToInt16(result[i++]);
                ReturnYear = Convert.ToInt16(result[i++]);
                StatusInd = result[i++];
                SubmittedDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]);
                Userid = result[i++];
                WorkstationId = result[i++];
            }
            catch (Exception e)
            {
                // A failure stops the assignments midway, so the properties set before the failing
                // token keep their new values when the exception reaches the caller.
                throw e;
            }
        }
    }
}
