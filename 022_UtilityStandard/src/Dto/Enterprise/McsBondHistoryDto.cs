/*
 * Holds one bond history record as 28 private fields exposed through plain C# properties. It has
 * the same fields as the bond record plus BondUid, and its effective, expiry and status dates are
 * named ...Dt. getString writes the fields in a fixed order, each converted to text, encrypted
 * separately with DtoEncryptDecrypt.stringEncryption and followed by "##". setObject decrypts the
 * whole text with stringDecryption and assigns the entries back by position in that same order. A
 * copy constructor duplicates every field from another instance.
 */
using System;
using Utility.Standard.Dto;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise {
    /// <summary>
    /// The accessors store and return values unchanged, with no validation. Conversion errors
    /// appear only in getString and setObject.
    /// </summary>
    public class McsBondHistoryDto {
        private string bankName;
        private decimal bondAmount;
        private DateTime bondEffDt;
        private DateTime bondExpDt;
        private string bondNbr;
        private DateTime bondPrdFrmDt;
        private DateTime bondPrdToDt;
        private string bondReason;
        private string bondStatus;
        private DateTime bondStatusDt;
        private string bondType;
        private int bondUid;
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
        /// the value getString writes as empty text.
        /// </summary>
        public McsBondHistoryDto () { }

        /// <summary>
        /// Copies all 28 fields through the source's properties. Since every field is a value type
        /// or a string, the copy holds no mutable object shared with the source. Passing null
        /// throws NullReferenceException on the first property read.
        /// </summary>
        public McsBondHistoryDto (McsBondHistoryDto mcsBondHistory) {
            this.bankName = mcsBondHistory.BankName;
            this.bondAmount = mcsBondHistory.BondAmount;
            this.bondEffDt = mcsBondHistory.BondEffDt;
            this.bondExpDt = mcsBondHistory.BondExpDt;
            this.bondNbr = mcsBondHistory.BondNbr;
            this.bondPrdFrmDt = mcsBondHistory.BondPrdFrmDt;
            this.bondPrdToDt = mcsBondHistory.BondPrdToDt;
            this.bondReason = mcsBondHistory.BondReason;
            this.bondStatus = mcsBondHistory.BondStatus;
            this.bondStatusDt = mcsBondHistory.BondStatusDt;
            this.bondType = mcsBondHistory.BondType;
            this.bondUid = mcsBondHistory.BondUid;
            this.can = mcsBondHistory.Can;
            this.createTs = mcsBondHistory.CreateTs;
            this.createUserid = mcsBondHistory.CreateUserid;
            this.dba = mcsBondHistory.Dba;
            this.lastUpdTs = mcsBondHistory.LastUpdTs;
            this.lastUpdUserid = mcsBondHistory.LastUpdUserid;
            this.legalName = mcsBondHistory.LegalName;
            this.licenseType = mcsBondHistory.LicenseType;
            this.locationNo = mcsBondHistory.LocationNo;
            this.officeId = mcsBondHistory.OfficeId;
            this.tin = mcsBondHistory.Tin;
            this.uid = mcsBondHistory.Uid;
            this.usdotNbr = mcsBondHistory.UsdotNbr;
            this.workstationId = mcsBondHistory.WorkstationId;
            this.invId = mcsBondHistory.InvId;
            this.escrowNo = mcsBondHistory.EscrowNo;
        }

        public string BankName {
            get { return this.bankName; }
            set { this.bankName = value; }
        }

        public decimal BondAmount {
            get { return this.bondAmount; }
            set { this.bondAmount = value; }
        }

        public DateTime BondEffDt {
            get { return this.bondEffDt; }
            set { this.bondEffDt = value; }
        }

        public DateTime BondExpDt {
            get { return this.bondExpDt; }
            set { this.bondExpDt = value; }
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

        public DateTime BondStatusDt {
            get { return this.bondStatusDt; }
            set { this.bondStatusDt = value; }
        }

        public string BondType {
            get { return this.bondType; }
            set { this.bondType = value; }
        }

        public int BondUid {
            get { return this.bondUid; }
            set { this.bondUid = value; }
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
        /// Writes 28 encrypted entries, each followed by "##", from index 0 (BankName) to 27
        /// (EscrowNo). BondUid sits at index 11, which shifts Can to 12 and every later field one
        /// place beyond its position in the bond record. setObject must read back in exactly this
        /// order.
        /// </summary>
        public String getString () {
            var returnStr = "";
            var des = new DtoEncryptDecrypt ();
            try {
                // Strings are trimmed and null becomes empty text, so null, empty and
                // whitespace-only values are written identically and can't be told apart when read
                // back.
                returnStr += des.stringEncryption (BankName == null ? "" : BankName.Trim ()) + "##";
                // The decimal is formatted with the current culture's separator, for example
                // "1500.50" or "1500,50". The reading side must use a culture with the same
                // separator.
                returnStr += des.stringEncryption (Convert.ToString (BondAmount)) + "##";
                // A date still at DateTime.MinValue, the default for an unset field, is written as
                // empty text. Other dates use StringUtil.DateTimeToString.
                returnStr += des.stringEncryption (BondEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondEffDt)) + "##";
                returnStr += des.stringEncryption (BondExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondExpDt)) + "##";
                returnStr += des.stringEncryption (BondNbr == null ? "" : BondNbr.Trim ()) + "##";
                returnStr += des.stringEncryption (BondPrdFrmDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondPrdFrmDt)) + "##";
                returnStr += des.stringEncryption (BondPrdToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondPrdToDt)) + "##";
                returnStr += des.stringEncryption (BondReason == null ? "" : BondReason.Trim ()) + "##";
                returnStr += des.stringEncryption (BondStatus == null ? "" : BondStatus.Trim ()) + "##";
                returnStr += des.stringEncryption (BondStatusDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString (BondStatusDt)) + "##";
                returnStr += des.stringEncryption (BondType == null ? "" : BondType.Trim ()) + "##";
                // BondUid is the one field this record has that the bond record lacks. It is
                // written as plain integer text, like the other ints.
                returnStr += des.stringEncryption (Convert.ToString (BondUid)) + "##";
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
                // Unlike the audit-tracking record, this workstation id is null-checked and
                // trimmed like the other strings.
                returnStr += des.stringEncryption (WorkstationId == null ? "" : WorkstationId.Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (InvId)) + "##";
                returnStr += des.stringEncryption (Convert.ToString (EscrowNo)) + "##";
            } catch (Exception e) {
                throw e;
            }
            return returnStr;
        }

        /// <summary>
        /// Restores the record from getString's text. stringDecryption receives the text and the
        /// element count, and its entries are assigned by a running index in write order: 0 is
        /// BankName, 11 is BondUid, 12 is Can, 22 is Tin and 27 is EscrowNo. Assignments happen one
        /// after another, so an exception mid-way leaves the earlier properties changed and the
        /// later ones untouched.
        /// </summary>
        public void setObject (string tempString) {
            // 29 is one more than the 28 entries read; index 28 is not used.
            int maxElement = 29;
            // Overwritten straight away by the array from stringDecryption.
            var completeString = new string[maxElement];

            var des = new DtoEncryptDecrypt ();
            try {
                var stringElementCounter = 0;
                completeString = des.stringDecryption (tempString, maxElement);
                // Strings are taken as returned, with no trimming or null check.
                BankName = completeString[stringElementCounter++];
                // Convert.ToDecimal gives 0 for null, throws FormatException for empty or badly
                // formed text, and parses with the current culture.
                BondAmount = Convert.ToDecimal (completeString[stringElementCounter++]);
                // Each date entry, including one written as empty text for DateTime.MinValue, goes
                // to StringUtil.ConvertToDateTime. It must understand
                // StringUtil.DateTimeToString's output for the round trip to hold.
                BondEffDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondExpDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondNbr = completeString[stringElementCounter++];
                BondPrdFrmDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondPrdToDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondReason = completeString[stringElementCounter++];
                BondStatus = completeString[stringElementCounter++];
                BondStatusDt = StringUtil.ConvertToDateTime (completeString[stringElementCounter++]);
                BondType = completeString[stringElementCounter++];
                // Convert.ToInt32 gives 0 for null and throws FormatException on empty or
                // non-numeric text, or OverflowException outside the int range. Text written by
                // McsBondDto would put Can's value here and misalign every later field.
                BondUid = Convert.ToInt32 (completeString[stringElementCounter++]);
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
