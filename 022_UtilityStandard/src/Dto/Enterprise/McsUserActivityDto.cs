/*
 * Records one user activity entry as plain properties over private fields, and converts part of it
 * to and from an encrypted string. getString writes 19 of the values in a fixed order, each
 * encrypted separately and followed by "##". setObject decrypts a string into pieces and assigns
 * them back in that order. The copy constructor, getString and setObject each cover a different
 * subset of the fields, so a new field must be added to each of the three that should carry it.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Each property only reads or writes its backing field, with no checks, so any value is
    /// accepted, including null or a negative number.
    /// </summary>
    public class McsUserActivityDto
    {
        private int accountNbr;
        private string activityCode;
        private string applicationType;
        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        private string fuelType;
        private string ipAddr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int supNbr;
        private string userId;
        private DateTime userTs;
        private int vehId;
        private string webUser;
        private string workstationId;
        private string activityDets;
        /// <summary>
        /// userActivityUid and the fields declared after it, apart from supportUserID, are not
        /// written by getString, not read by setObject and not copied by the copy constructor. They
        /// survive neither a string round trip nor a copy.
        /// </summary>
        private Int64 userActivityUid;
        private string supportUserID;
        private string permitCode;
        private Int16 permitYear;
        private Int16 permitMm;
        private int sequenceNbr;
        private int permitSequenceNbr;
        private int applicationNbr;
        private string permitNbr;
        private string permitCatagery;
        private string keyName;
        private string keyIndex;
        #region "Constructors"
        public McsUserActivityDto()
        {
        }
        /// <summary>
        /// Copies 18 values: every field that getString writes except activityDets, so the copy's
        /// ActivityDetails is null.
        /// </summary>
        public McsUserActivityDto(McsUserActivityDto mcsUserActivity)
        {
            accountNbr = mcsUserActivity.AccountNbr;
            activityCode = mcsUserActivity.ActivityCode;
            applicationType = mcsUserActivity.ApplicationType;
            flExpCcyy = mcsUserActivity.FlExpCcyy;
            flExpMm = mcsUserActivity.FlExpMm;
            flNbr = mcsUserActivity.FlNbr;
            fuelType = mcsUserActivity.FuelType;
            ipAddr = mcsUserActivity.IpAddr;
            lastUpdTs = mcsUserActivity.LastUpdTs;
            lastUpdUserid = mcsUserActivity.LastUpdUserid;
            officeId = mcsUserActivity.OfficeId;
            supNbr = mcsUserActivity.SupNbr;
            userId = mcsUserActivity.UserId;
            userTs = mcsUserActivity.UserTs;
            vehId = mcsUserActivity.VehId;
            webUser = mcsUserActivity.WebUser;
            workstationId = mcsUserActivity.WorkstationId;
            supportUserID = mcsUserActivity.SupportUserID;
        }
        #endregion

        #region "Properties"
        public int AccountNbr
        {
            set { accountNbr = value; }
            get { return accountNbr; }
        }
        public string ActivityCode
        {
            set { activityCode = value; }
            get { return activityCode; }
        }
        public string ApplicationType
        {
            set { applicationType = value; }
            get { return applicationType; }
        }
        public int FlExpCcyy
        {
            set { flExpCcyy = value; }
            get { return flExpCcyy; }
        }
        public int FlExpMm
        {
            set { flExpMm = value; }
            get { return flExpMm; }
        }
        public int FlNbr
        {
            set { flNbr = value; }
            get { return flNbr; }
        }
        public string FuelType
        {
            set { fuelType = value; }
            get { return fuelType; }
        }
        public string IpAddr
        {
            set { ipAddr = value; }
            get { return ipAddr; }
        }
        public DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }
        }
        public string LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }
        }
        public string OfficeId
        {
            set { officeId = value; }
            get { return officeId; }
        }
        public int SupNbr
        {
            set { supNbr = value; }
            get { return supNbr; }
        }
        public string UserId
        {
            set { userId = value; }
            get { return userId; }
        }
        public DateTime UserTs
        {
            set { userTs = value; }
            get { return userTs; }
        }
        public int VehId
        {
            set { vehId = value; }
            get { return vehId; }
        }
        public string WebUser
        {
            set { webUser = value; }
            get { return webUser; }
        }
        public string WorkstationId
        {
            set { workstationId = value; }
            get { return workstationId; }
        }
        /// <summary>
        /// Backed by activityDets. getString reads that field directly, which gives the same value
        /// because the property adds no logic.
        /// </summary>
        public string ActivityDetails
        {
            set { activityDets = value; }
            get { return activityDets; }
        }
        public Int64 UserActivityUid
        {
            set { userActivityUid = value; }
            get { return userActivityUid; }
        }
        public string SupportUserID
        {
            set { supportUserID = value; }
            get { return supportUserID; }
        }


        public string PermitCode
        {
            set { permitCode = value; }
            get { return permitCode; }
        }
        public Int16 PermitYear
        {
            set { permitYear = value; }
            get { return permitYear; }
        }
        public Int16 PermitMm
        {
            set { permitMm = value; }
            get { return permitMm; }
        }
        public int SequenceNbr
        {
            set { sequenceNbr = value; }
            get { return sequenceNbr; }
        }
        public int PermitSequenceNbr
        {
            set { permitSequenceNbr = value; }
            get { return permitSequenceNbr; }
        }
        public int ApplicationNbr
        {
            set { applicationNbr = value; }
            get { return applicationNbr; }
        }
        public string PermitNbr
        {
            set { permitNbr = value; }
            get { return permitNbr; }
        }
        public string PermitCatagery
        {
            set { permitCatagery = value; }
            get { return permitCatagery; }
        }

        public string KeyName
        {
            set { keyName = value; }
            get { return keyName; }
        }
        public string KeyIndex
        {
            set { keyIndex = value; }
            get { return keyIndex; }
        }
        #endregion

        #region "Public methods"
        #region "getter & setter"

        /*
        *  Gets the delimited string of properties.
        */
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Numbers go through Convert.ToString, so 0 is written as "0", not as an empty
                // field. Here only the two timestamps and null strings produce empty fields.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((ActivityCode == null) ? "" : ActivityCode.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((ApplicationType == null) ? "" : ApplicationType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((FuelType == null) ? "" : FuelType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((IpAddr == null) ? "" : IpAddr.Trim()) + "##";
                // A DateTime.MinValue timestamp is written as an empty field instead of being
                // formatted. Any other value goes through StringUtil.DateTimeToString, and
                // setObject parses it back with StringUtil.ConvertToDateTime.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                // Strings are trimmed before encryption, so a UserId of " ABC " is written as
                // "ABC".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((UserId == null) ? "" : UserId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((UserTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(UserTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(VehId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((WebUser == null) ? "" : WebUser.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
                // These last two read the backing fields directly. They are the 18th and 19th
                // fields, at indexes 17 and 18 in setObject.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((activityDets == null) ? "" : activityDets.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((supportUserID == null) ? "" : supportUserID.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The result ends with "##" after the last field too, so a string holding all 19
            // fields contains 19 separators.
            return tempString;
        }

        /// <summary>
        /// Expects a string in getString's format. The pieces from stringDecryption are assigned in
        /// order through arrCnt, which advances after each read.
        /// </summary>
        public void setObject(string tempString)
        {

            // Keep the count passed to stringDecryption and the reads below in step with
            // getString's order. The reads use indexes 0 to 18.
            int tempArrayLength = 20;
            string[] tempArray = new string[tempArrayLength];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {

                int arrCnt = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, tempArrayLength);
                // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
                // on values outside the int range. The catch rethrows, and properties already
                // assigned keep their new values.
                AccountNbr = Convert.ToInt32(tempArray[arrCnt++]);
                ActivityCode = tempArray[arrCnt++];
                ApplicationType = tempArray[arrCnt++];
                FlExpCcyy = Convert.ToInt32(tempArray[arrCnt++]);
                FlExpMm = Convert.ToInt32(tempArray[arrCnt++]);
                FlNbr = Convert.ToInt32(tempArray[arrCnt++]);
                FuelType = tempArray[arrCnt++];
                IpAddr = tempArray[arrCnt++];
                // The empty piece that stands for a MinValue timestamp is passed to
                // StringUtil.ConvertToDateTime like any other, so StringUtil decides what it
                // becomes.
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[arrCnt++]);
                LastUpdUserid = tempArray[arrCnt++];
                OfficeId = tempArray[arrCnt++];
                SupNbr = Convert.ToInt32(tempArray[arrCnt++]);
                UserId = tempArray[arrCnt++];
                // UserTs is handled like LastUpdTs, so an empty piece here came from a MinValue
                // timestamp or an empty formatted date.
                UserTs = StringUtil.ConvertToDateTime(tempArray[arrCnt++]);
                VehId = Convert.ToInt32(tempArray[arrCnt++]);
                WebUser = tempArray[arrCnt++];
                WorkstationId = tempArray[arrCnt++];
                ActivityDetails = tempArray[arrCnt++];
                SupportUserID = tempArray[arrCnt++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
