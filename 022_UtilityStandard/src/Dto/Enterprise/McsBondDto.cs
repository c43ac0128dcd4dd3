/*
 * Holds one bond record as 27 private fields, each exposed through a plain C# property, with a
 * copy constructor that duplicates every field. getString serializes the record: it converts each
 * property to text, passes it through DtoEncryptDecrypt.stringEncryption and appends "##", in a
 * fixed order. setObject reverses this by passing the whole text to stringDecryption and assigning
 * the returned entries to the properties by position. The two methods must keep the same field
 * order. The bond history record carries an extra BondUid at index 11, so text written by one type
 * does not line up with the other's reader.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
    /// <summary>
    /// The accessors read and write their fields directly with no validation, so a bad value only
    /// surfaces when getString or setObject converts it.
    /// </summary>
    public class McsBondDto {
        private string bankName;
        private decimal bondAmount;
        private DateTime bondEffDate;
        private DateTime bondExpDate;
        private string bondNbr;
        private DateTime bondPrdFrmDt;
        private DateTime bondPrdToDt;
        private string bondReason;
        private string bondStatus;
        private DateTime bondStatusDate;
        private string bondType;
        private int can;
        private DateTime createTs;
        private string createUserid;
        private string dba;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string legalName;
        private string licenseType;
        private string locationNo;
        private string officeId;
        private int tin;
        private int uid;
        private int usdotNbr;
        private string workstationId;
        private int invId;
        private int escrowNo;
        /// <summary>
        /// Leaves numbers at 0, strings null and all seven DateTime fields at DateTime.MinValue,
        /// which getString writes as empty text.
        /// </summary>
        public McsBondDto () { }
        /// <summary>
        /// Copies all 27 fields through the source's properties. Every field is a value type or a
        /// string, so the copy holds no mutable object shared with the source. A null argument
        /// throws NullReferenceException on the first property read.
        /// </summary>
        public McsBondDto (McsBondDto mcsBond) {
            this.bankName = mcsBond.BankName;
            this.bondAmount = mcsBond.BondAmount;
            this.bondEffDate = mcsBond.BondEffDate;
            this.bondExpDate = mcsBond.BondExpDate;
            this.bondNbr = mcsBond.BondNbr;
            this.bondPrdFrmDt = mcsBond.BondPrdFrmDt;
            this.bondPrdToDt = mcsBond.BondPrdToDt;
            this.bondReason = mcsBond.BondReason;
            this.bondStatus = mcsBond.BondStatus;
            this.bondStatusDate = mcsBond.BondStatusDate;
            this.bondType = mcsBond.BondType;
            this.can = mcsBond.Can;
            this.createTs = mcsBond.CreateTs;
            this.createUserid = mcsBond.CreateUserid;
            this.dba = mcsBond.Dba;
            this.lastUpdTs = mcsBond.LastUpdTs;
            this.lastUpdUserid = mcsBond.LastUpdUserid;
            this.legalName = mcsBond.LegalName;
            this.licenseType = mcsBond.LicenseType;
            this.locationNo = mcsBond.LocationNo;
            this.officeId = mcsBond.OfficeId;
            this.tin = mcsBond.Tin;
            this.uid = mcsBond.Uid;
            this.usdotNbr = mcsBond.UsdotNbr;
            this.workstationId = mcsBond.WorkstationId;
            this.invId = mcsBond.InvId;
            this.escrowNo = mcsBond.EscrowNo;
        }

        public string BankName {
            get { return this.bankName; }
            set { this.bankName = value; }
        }

        public decimal BondAmount {
            get { return this.bondAmount; }
            set { this.bondAmount = value; }
        }

        public DateTime BondEffDate {
            get { return this.bondEffDate; }
            set { this.bondEffDate = value; }
        }

        public DateTime BondExpDate {
            get { return this.bondExpDate; }
            set { this.bondExpDate = value; }
        }

        public string BondNbr {
            get { return this.bondNbr; }
            set { this.bondNbr = value; }
        }

        public DateTime BondPrdFrmDt {
            get { return this.bondPrdFrmDt; }
            set { this.bondPrdFrmDt = value; }
        }

        public DateTime BondPrdToDt {
            get { return this.bondPrdToDt; }
            set { this.bondPrdToDt = value; }
        }

        public string BondReason {
            get { return this.bondReason; }
            set { this.bondReason = value; }
        }

        public string BondStatus {
            get { return this.bondStatus; }
            set { this.bondStatus = value; }
        }

        public DateTime BondStatusDate {
            get { return this.bondStatusDate; }
            set { this.bondStatusDate = value; }
        }

        public string BondType {
            get { return this.bondType; }
            set { this.bondType = value; }
        }

        public int Can {
            get { return this.can; }
            set { this.can = value; }
        }

        public DateTime CreateTs {
            get { return this.createTs; }
            set { this.createTs = value; }
        }

        public string CreateUserid {
            get { return this.createUserid; }
            set { this.createUserid = value; }
        }

        public string Dba {
            get { return this.dba; }
            set { this.dba = value; }
        }

        public DateTime LastUpdTs {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public string LastUpdUserid {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public string LegalName {
            get { return this.legalName; }
            set { this.legalName = value; }
        }

        public string LicenseType {
            get { return this.licenseType; }
            set { this.licenseType = value; }
        }

        public string LocationNo {
            get { return this.locationNo; }
            set { this.locationNo = value; }
        }

        public string OfficeId {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        public int Tin {
            get { return this.tin; }
            set { this.tin = value; }
        }

        public int Uid {
            get { return this.uid; }
            set { this.uid = value; }
        }

        public int UsdotNbr {
            get { return this.usdotNbr; }
            set { this.usdotNbr = value; }
        }

        public string WorkstationId {
            get { return this.workstationId; }
            set { this.workstationId = value; }
        }

        public int InvId {
            get
            {
                return invId;
            }

            set
            {
                invId = value;
            }
        }

        public int EscrowNo {
            get
            {
                return escrowNo;
            }

            set
            {
                escrowNo = value;
            }
        }

        /// <summary>
        /// Writes 27 encrypted entries, each followed by "##", from index 0 (BankName) to 26
        /// (EscrowNo). For example, Can sits at index 11 and Tin at 21. Adding a field means
        /// inserting it at the same position here and in setObject and raising setObject's element
        /// count.
        /// </summary>
        public String getString () {
            var returnStr = "";
            var des = new DtoEncryptDecrypt ();
            try {
                // A null string becomes empty text and any other string is trimmed. After a round
                // trip through setObject, null, empty and whitespace-only values all come back
                // alike.
                returnStr += des.stringEncryption (BankName == null ? "" : BankName.Trim ()) + "##";
                // Convert.ToString formats the decimal with the current culture, so the reader
                // must parse under a culture with the same decimal separator.
                returnStr += des.stringEncryption (Convert.ToString (BondAmount)) + "##";
                // Each date equal to DateTime.MinValue, which is also the default of an unset
                // field, is written as empty text. Any other date goes through
                // StringUtil.DateTimeToString.
                returnStr += des.stringEncryption (BondEffDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondEffDate)) + "##";
                returnStr += des.stringEncryption (BondExpDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondExpDate)) + "##";
                returnStr += des.stringEncryption (BondNbr == null ? "" : BondNbr.Trim ()) + "##";
                returnStr += des.stringEncryption (BondPrdFrmDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondPrdFrmDt)) + "##";
                returnStr += des.stringEncryption (BondPrdToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondPrdToDt)) + "##";
                returnStr += des.stringEncryption (BondReason == null ? "" : BondReason.Trim ()) + "##";
                returnStr += des.stringEncryption (BondStatus == null ? "" : BondStatus.Trim ()) + "##";
                returnStr += des.stringEncryption (BondStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondStatusDate)) + "##";
                returnStr += des.stringEncryption (BondType == null ? "" : BondType.Trim ()) + "##";
                // Int fields have no "unset" marker, so a default of 0 is written as "0" like any
                // other value.
                returnStr += des.stringEncryption (Convert.ToString (Can)) + "##";
                returnStr += des.stringEncryption (CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString (CreateTs)) + "##";
                returnStr += des.stringEncryption (CreateUserid == null ? "" : CreateUserid.Trim ()) + "##";
                returnStr += des.stringEncryption (Dba == null ? "" : Dba.Trim ()) + "##";
                returnStr += des.stringEncryption (LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString (LastUpdTs)) + "##";
                returnStr += des.stringEncryption (LastUpdUserid == null ? "" : LastUpdUserid.Trim ()) + "##";
                returnStr += des.stringEncryption (LegalName == null ? "" : LegalName.Trim ()) + "##";
                returnStr += des.stringEncryption (LicenseType == null ? "" : LicenseType.Trim ()) + "##";
                returnStr += des.stringEncryption (LocationNo == null ? "" : LocationNo.Trim ()) + "##";
                returnStr += des.stringEncryption (OfficeId == null ? "" : OfficeId.Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (Tin)) + "##";
                returnStr += des.stringEncryption (Convert.ToString (Uid)) + "##";
                returnStr += des.stringEncryption (Convert.ToString (UsdotNbr)) + "##";
                returnStr += des.stringEncryption (WorkstationId == null ? "" : WorkstationId.Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (InvId)) + "##";
                returnStr += des.stringEncryption (Convert.ToString (EscrowNo)) + "##";
            } catch (Exception e) {
                throw e;
            }
            return returnStr;
        }

        /// <summary>
        /// Rebuilds the record from getString's text. stringDecryption gets the whole text and the
        /// element count, and its entries are assigned in write order through a running index: 0 is
        /// BankName, 11 is Can, 24 is WorkstationId and 26 is EscrowNo. Properties are set one by
        /// one, so an exception part-way through leaves the earlier ones already overwritten.
        /// </summary>
        public void setObject (string tempString) {
            // 28 is one more than the 27 entries read below; index 27 is never used.
            int maxElement = 28;
            // Immediately replaced by the array that stringDecryption returns.
            var completeString = new string[maxElement];

            var des = new DtoEncryptDecrypt ();
            try {
                var stringElementCounter = 0;
                completeString = des.stringDecryption (tempString, maxElement);
                // String entries are assigned as returned, with no trimming or null check.
                BankName = completeString[stringElementCounter++];
                // Convert.ToDecimal returns 0 for a null entry, throws FormatException for empty
                // or malformed text, and parses with the current culture.
                BondAmount = Convert.ToDecimal (completeString[stringElementCounter++]);
                // Every date entry, including one written as empty text for DateTime.MinValue, is
                // handed to StringUtil.ConvertToDateTime. The round trip depends on it accepting
                // what StringUtil.DateTimeToString produced.
                BondEffDate = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondExpDate = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondNbr = completeString[stringElementCounter++];
                BondPrdFrmDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondPrdToDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondReason = completeString[stringElementCounter++];
                BondStatus = completeString[stringElementCounter++];
                BondStatusDate = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondType = completeString[stringElementCounter++];
                // Convert.ToInt32 returns 0 for null, throws FormatException for empty or
                // non-numeric text, and throws OverflowException for values outside the int range.
                Can = Convert.ToInt32 (completeString[stringElementCounter++]);
                CreateTs = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                CreateUserid = completeString[stringElementCounter++];
                Dba = completeString[stringElementCounter++];
                LastUpdTs = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                LastUpdUserid = completeString[stringElementCounter++];
                LegalName = completeString[stringElementCounter++];
                LicenseType = completeString[stringElementCounter++];
                LocationNo = completeString[stringElementCounter++];
                OfficeId = completeString[stringElementCounter++];
                Tin = Convert.ToInt32 (completeString[stringElementCounter++]);
                Uid = Convert.ToInt32 (completeString[stringElementCounter++]);
                UsdotNbr = Convert.ToInt32 (completeString[stringElementCounter++]);
                WorkstationId = completeString[stringElementCounter++];
                InvId = Convert.ToInt32 (completeString[stringElementCounter++]);
                EscrowNo = Convert.ToInt32 (completeString[stringElementCounter++]);
            } catch (Exception e) {
                throw e;
            }
        }
    }
}
