/*
 * Holds thirteen values, mostly integers, and converts them to and from one encrypted string.
 * getString writes the values in its own order, which starts with AccountNbr rather than following
 * the field declarations. setObject reads them back by position in that same order through
 * DtoEncryptDecrypt.stringDecryption. Integers travel as decimal text, dates as text or empty when
 * unset, and strings trimmed or empty when null. The copy constructor duplicates all thirteen
 * values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    public class McsCommentRelLicDto
    {
        private int commentNbr;
        private int accountNbr;
        private int licId;
        private int licExpCcyy;
        private int licExpMM;
        private int supNbr;
        private string commentType;
        private string applicationType;
        private DateTime commentExpDt;
        private string workStationId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;

        /// <summary>
        ///empty constructor
        /// </summary>
        public McsCommentRelLicDto()
        {
        }

        /// <summary>
        /// For Clone purpose
        /// </summary>
        /// <param name = "McsCommentRelLicDto"></param>
        public McsCommentRelLicDto(McsCommentRelLicDto McsCommentRelLicDto)
        {

            // Copies all thirteen fields through their properties. They are value types or
            // immutable strings, so later edits to the source do not reach the copy. A null
            // argument throws NullReferenceException.
            commentNbr = McsCommentRelLicDto.CommentNbr;
            accountNbr = McsCommentRelLicDto.AccountNbr;
            licId = McsCommentRelLicDto.LicID;
            licExpCcyy = McsCommentRelLicDto.LicExpCcyy;
            licExpMM = McsCommentRelLicDto.LicExpMM;
            supNbr = McsCommentRelLicDto.SupNbr;
            commentType = McsCommentRelLicDto.CommentType;
            applicationType = McsCommentRelLicDto.ApplicationType;
            commentExpDt = McsCommentRelLicDto.CommentExpDt;
            workStationId = McsCommentRelLicDto.WorkStationId;
            lastUpdTs = McsCommentRelLicDto.LastUpdTs;
            lastUpdUserid = McsCommentRelLicDto.LastUpdUserid;
            officeId = McsCommentRelLicDto.OfficeId;
        }
        public int CommentNbr
        {
            get { return commentNbr; }
            set { commentNbr = value; }
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int LicID
        {
            get { return licId; }
            set { licId = value; }
        }

        public int LicExpCcyy
        {
            get { return licExpCcyy; }
            set { licExpCcyy = value; }
        }

        public int LicExpMM
        {
            get { return licExpMM; }
            set { licExpMM = value; }
        }

        public int SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string CommentType
        {
            get { return commentType; }
            set { commentType = value; }
        }

        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public DateTime CommentExpDt
        {
            get { return commentExpDt; }
            set { commentExpDt = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                // The write order here is the format: AccountNbr, ApplicationType, CommentExpDt,
                // CommentNbr, CommentType, LicID, SupNbr, LicExpCcyy, LicExpMM, LastUpdTs,
                // LastUpdUserid, OfficeId, WorkStationId. setObject assumes this order exactly.
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.ApplicationType == null ? "" : this.ApplicationType.Trim()) + "##";
                // A CommentExpDt equal to DateTime.MinValue, the default when never set, is
                // encoded as an empty string.
                str = str + httEncryptDecrypt.stringEncryption(this.CommentExpDt == DateTime.MinValue ? "" : this.CommentExpDt.ToString()) + "##";
                // Integer values are always encoded, with 0 written as "0", because
                // Convert.ToString of an int never returns null.
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.CommentNbr)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.CommentType == null ? "" : this.CommentType.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicID)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicExpCcyy)) + "##";
                // The expiry year and month are kept as two separate integers. A June expiry in
                // 2024 is written as "2024" and "6" in two consecutive positions.
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.LicExpMM)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Null strings become empty and others are trimmed before encryption. Every value,
                // including this last one, is followed by "##".
                str = str + httEncryptDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";

            }
            catch (Exception th)
            {
                throw th;
            }
            return str;
        }
        //To decrypt the string format of the object
        public void setObject(string tempString)
        {
            int noOfFields = 18;
            string[] tempArray = new string[noOfFields];
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The returned values are consumed through a running index, so each assignment
                // below takes the next position in the order written by getString.
                tempArray = httEncryptDecrypt.stringDecryption(tempString, noOfFields);
                // Convert.ToInt32 throws FormatException if the decrypted text is not a whole
                // number. The catch passes the exception to the caller, and properties assigned
                // before the failure keep their new values.
                AccountNbr = Convert.ToInt32(tempArray[index++]);
                ApplicationType = tempArray[index++];
                // Dates are parsed with the ConvertToDateTime extension from
                // Utility.Standard.Util.
                CommentExpDt = tempArray[index++].ConvertToDateTime();
                CommentNbr = Convert.ToInt32(tempArray[index++]);
                CommentType = tempArray[index++];
                LicID = Convert.ToInt32(tempArray[index++]);
                SupNbr = Convert.ToInt32(tempArray[index++]);
                LicExpCcyy = Convert.ToInt32(tempArray[index++]);
                LicExpMM = Convert.ToInt32(tempArray[index++]);
                LastUpdTs = tempArray[index++].ConvertToDateTime();
                LastUpdUserid = tempArray[index++];
                OfficeId = tempArray[index++];
                WorkStationId = tempArray[index++];
            }
            catch (Exception th)
            {
                throw th;
            }
        }

    }
}
