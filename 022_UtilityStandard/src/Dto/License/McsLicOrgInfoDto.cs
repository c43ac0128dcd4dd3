/*
 * Holds one organization-member record for a license as plain mutable properties and converts it
 * to and from a single text string. getString encrypts each of the 23 values separately through
 * DtoEncryptDecrypt and appends "##" after each, in a fixed order. setObject passes such a string
 * and the count 23 to stringDecryption and assigns the returned array back by position in that
 * same order. The copy constructor duplicates the same 23 values. The order in getString and
 * setObject must stay identical, or every value after a mismatch lands on the wrong property.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// Thirteen values live in private backing fields and ten in auto-properties. Both kinds are
    /// copied and serialized alike, but the auto-properties sit in the middle of the string order
    /// rather than at its end.
    /// </summary>
    public class McsLicOrgInfoDto
    {
        private int can;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, which getString writes as an empty
        /// value rather than as a formatted date.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short licExpCcyy;
        private int licId;
        private string officeId;
        private string orgMemberName;
        private string orgMemberTitle;
        private int seqNbr;
        private short supNbr;
        private string workstationId;

        /// <summary>
        /// Leaves every string null, every number 0 and every date at DateTime.MinValue. getString
        /// accepts that state, writing empty values for the nulls and dates and "0" for each
        /// number.
        /// </summary>
        public McsLicOrgInfoDto()
        {
        }

        /// <summary>
        /// Reads each value from the source's public properties, writing the 13 backing fields
        /// directly and the 10 auto-properties through their setters; a null source throws
        /// NullReferenceException on the first read. A property added to the class must be added
        /// here as well as in getString and setObject.
        /// </summary>
        public McsLicOrgInfoDto(McsLicOrgInfoDto mcsLicOrgInfo)
        {
            this.can = mcsLicOrgInfo.Can;
            this.createTs = mcsLicOrgInfo.CreateTs;
            this.createUserid = mcsLicOrgInfo.CreateUserid;
            this.lastUpdTs = mcsLicOrgInfo.LastUpdTs;
            this.lastUpdUserid = mcsLicOrgInfo.LastUpdUserid;
            this.licExpCcyy = mcsLicOrgInfo.LicExpCcyy;
            this.licId = mcsLicOrgInfo.LicId;
            this.officeId = mcsLicOrgInfo.OfficeId;
            this.orgMemberName = mcsLicOrgInfo.OrgMemberName;
            this.orgMemberTitle = mcsLicOrgInfo.OrgMemberTitle;
            this.seqNbr = mcsLicOrgInfo.SeqNbr;
            this.supNbr = mcsLicOrgInfo.SupNbr;
            this.workstationId = mcsLicOrgInfo.WorkstationId;
            this.OrgMemberDepartment = mcsLicOrgInfo.OrgMemberDepartment;
            this.OrgMemberPhone = mcsLicOrgInfo.OrgMemberPhone;
            this.OrgMemberExt = mcsLicOrgInfo.OrgMemberExt;
            this.OrgMemberCell = mcsLicOrgInfo.OrgMemberCell;
            this.OrgMemberEmail = mcsLicOrgInfo.OrgMemberEmail;
            this.OrgMemberFax = mcsLicOrgInfo.OrgMemberFax;
            this.OrgMemberCan = mcsLicOrgInfo.OrgMemberCan;
            this.OrgMemberValidCommercialDL = mcsLicOrgInfo.OrgMemberValidCommercialDL;
            this.OrgMemberAge = mcsLicOrgInfo.OrgMemberAge;
            this.OrgMemberValidExperianceMonth = mcsLicOrgInfo.OrgMemberValidExperianceMonth;
        }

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

        public short LicExpCcyy
        {
            get
            {
                return this.licExpCcyy;
            }
            set
            {
                this.licExpCcyy = value;
            }
        }

        public int LicId
        {
            get
            {
                return this.licId;
            }
            set
            {
                this.licId = value;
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

        public string OrgMemberName
        {
            get
            {
                return this.orgMemberName;
            }
            set
            {
                this.orgMemberName = value;
            }
        }

        public string OrgMemberTitle
        {
            get
            {
                return this.orgMemberTitle;
            }
            set
            {
                this.orgMemberTitle = value;
            }
        }

        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }
            set
            {
                this.supNbr = value;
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
        /// OrgMemberDepartment through OrgMemberValidExperianceMonth occupy positions 10 to 19 of
        /// the serialized string, between OrgMemberTitle and SeqNbr, which is not the order in
        /// which they are declared.
        /// </summary>
        public string OrgMemberDepartment { get; set; }

        public string OrgMemberPhone { get; set; }

        public string OrgMemberExt { get; set; }

        public string OrgMemberCell { get; set; }

        public string OrgMemberEmail { get; set; }

        public string OrgMemberFax { get; set; }

        public int OrgMemberCan { get; set; }

        public string OrgMemberValidCommercialDL { get; set; }

        public int OrgMemberAge { get; set; }

        public int OrgMemberValidExperianceMonth { get; set; }

        /// <summary>
        /// Builds the string by concatenating, for each value in order, its encrypted text followed
        /// by "##", so a result has 23 separators and always ends with one. Null strings become
        /// empty, and other strings are trimmed before encryption. Dates equal to DateTime.MinValue
        /// become empty, and other dates go through StringUtil.DateTimeToString; numbers use
        /// ToString. For a freshly constructed object, the string starts with the encryption of "0"
        /// for Can, followed by the encryption of an empty string for CreateTs.
        /// </summary>
        public string getString()
        {
            string tempString = string.Empty;
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();
            try
            {
                tempString += encryptionObj.stringEncryption(Can.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(CreateTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null is tested before Trim, so a missing string yields an empty segment instead
                // of a NullReferenceException.
                tempString += encryptionObj.stringEncryption(CreateUserid == null ? string.Empty : CreateUserid.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(LastUpdTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptionObj.stringEncryption(LastUpdUserid == null ? string.Empty : LastUpdUserid.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(LicExpCcyy.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicId.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(OfficeId == null ? string.Empty : OfficeId.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberName == null ? string.Empty : OrgMemberName.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberTitle == null ? string.Empty : OrgMemberTitle.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberDepartment == null ? string.Empty : OrgMemberDepartment.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberPhone == null ? string.Empty : OrgMemberPhone.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberExt == null ? string.Empty : OrgMemberExt.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberCell == null ? string.Empty : OrgMemberCell.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberEmail == null ? string.Empty : OrgMemberEmail.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberFax == null ? string.Empty : OrgMemberFax.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberCan.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberValidCommercialDL == null ? string.Empty : OrgMemberValidCommercialDL.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberAge.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(OrgMemberValidExperianceMonth.ToString()) + "##";
                // SeqNbr, SupNbr and WorkstationId close the string even though their fields are
                // declared among the first; setObject reads them at this same place.
                tempString += encryptionObj.stringEncryption(SeqNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(SupNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(WorkstationId == null ? string.Empty : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any exception from encryption or formatting reaches the caller, and no partial
                // string is returned.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores all 23 properties from a string built by getString. It passes the expected
        /// count 23 to stringDecryption and reads the returned array with a running index, so s[0]
        /// goes to Can, s[9] to OrgMemberTitle and s[22] to WorkstationId. Properties are assigned
        /// one at a time, so if a conversion throws partway, those already assigned keep their new
        /// values and the rest keep their old ones.
        /// </summary>
        public void setObject(string tempString)
        {
            int len = 23;
            string[] s = new string[len];
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                s = encryptionObj.stringDecryption(tempString, len);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException for an empty or
                // non-numeric segment and OverflowException for an out-of-range one. A number that
                // getString wrote from the same type always fits.
                Can = Convert.ToInt32(s[i++]);
                CreateTs = StringUtil.ConvertToDateTime(s[i++]);
                // Strings are assigned exactly as decoded. A value that was null when written
                // comes back as the decoding of an empty segment rather than as null, and
                // whitespace trimmed by getString is not restored.
                CreateUserid = s[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(s[i++]);
                LastUpdUserid = s[i++];
                LicExpCcyy = Convert.ToInt16(s[i++]);
                LicId = Convert.ToInt32(s[i++]);
                OfficeId = s[i++];
                OrgMemberName = s[i++];
                OrgMemberTitle = s[i++];
                OrgMemberDepartment = s[i++];
                OrgMemberPhone = s[i++];
                OrgMemberExt = s[i++];
                OrgMemberCell = s[i++];
                OrgMemberEmail = s[i++];
                OrgMemberFax = s[i++];
                // These three ints use StringUtil.ConvertToInt instead of Convert.ToInt32, so
                // empty or malformed segments here follow that helper's rules rather than
                // Convert's exceptions.
                OrgMemberCan = StringUtil.ConvertToInt(s[i++]);
                OrgMemberValidCommercialDL = s[i++];
                OrgMemberAge = StringUtil.ConvertToInt(s[i++]);
                OrgMemberValidExperianceMonth = StringUtil.ConvertToInt(s[i++]);
                SeqNbr = Convert.ToInt32(s[i++]);
                SupNbr = Convert.ToInt16(s[i++]);
                WorkstationId = s[i++];
            }
            catch (Exception e)
            {
                // Rethrows whatever failed during decryption or conversion, so the caller sees the
                // error after the partial assignments described above.
                throw e;
            }
        }
    }
}
