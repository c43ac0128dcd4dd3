/*
 * Holds one permit ruleset record and converts it to and from one delimited string. getString
 * trims, encrypts and appends "##" after each of its eight fields. setObject decrypts such a
 * string and assigns the pieces back by position, so both methods must keep the same field order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitRulesetDto
    {
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String rulesetDesc;
        private int rulesetId;
        private int rulesetVersion;
        private String status;
        private String officeId;
        private String workStationId;

        public McsPermitRulesetDto()
        {
        }

        /// <summary>
        /// Copies each field of the given instance one by one; passing null throws a
        /// NullReferenceException at the first read.
        /// </summary>
        public McsPermitRulesetDto(McsPermitRulesetDto mcsPermitRuleset)
        {
            this.lastUpdTs = mcsPermitRuleset.LastUpdTs;
            this.lastUpdUserid = mcsPermitRuleset.LastUpdUserid;
            this.rulesetDesc = mcsPermitRuleset.RulesetDesc;
            this.rulesetId = mcsPermitRuleset.RulesetId;
            this.rulesetVersion = mcsPermitRuleset.RulesetVersion;
            this.status = mcsPermitRuleset.Status;
            // Reads the source's private field directly, which C# allows within the same class;
            // the value equals the OfficeId property.
            this.officeId = mcsPermitRuleset.officeId;
            this.WorkStationId = mcsPermitRuleset.WorkStationId;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public String RulesetDesc
        {
            get { return rulesetDesc; }
            set { this.rulesetDesc = value; }
        }

        public int RulesetId
        {
            get { return rulesetId; }
            set { this.rulesetId = value; }
        }

        public int RulesetVersion
        {
            get { return rulesetVersion; }
            set { this.rulesetVersion = value; }
        }

        public String Status
        {
            get { return status; }
            set { this.status = value; }
        }
        public String OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }
        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        /// <summary>
        /// Writes eight segments in the order LastUpdTs, LastUpdUserid, RulesetDesc, RulesetId,
        /// RulesetVersion, Status, OfficeId, WorkStationId, each encrypted and followed by "##".
        /// Null text becomes an empty segment and text is trimmed first.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A timestamp still at DateTime.MinValue, as on a new instance, is written as an
                // empty segment.
                tempString = tempString + enDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.RulesetDesc == null ? "" : this.RulesetDesc.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(Convert.ToString(this.RulesetId)) + "##";
                // A RulesetVersion of 3 is written as the encryption of "3" followed by "##";
                // unset ids and versions go out as "0".
                tempString = tempString + enDecrypt.stringEncryption(Convert.ToString(this.RulesetVersion)) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.Status == null ? "" : this.Status.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Overwrites the eight fields from a string made by getString, reading the decrypted
        /// pieces with index i in the order getString wrote them.
        /// </summary>
        public void setObject(String tempString)
        {
            int noOfField = 9; String[] strDtl = new String[noOfField];
            DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Uses the array stringDecryption returns instead of the one allocated above; too
                // few pieces make the indexing below throw IndexOutOfRangeException.
                strDtl = enDecrypt.stringDecryption(tempString, noOfField);
                this.LastUpdTs = StringUtil.ConvertToDateTime(strDtl[i++]);
                this.LastUpdUserid = strDtl[i++];
                this.RulesetDesc = strDtl[i++];
                // Text that is not a whole number makes Convert.ToInt32 throw FormatException,
                // after the earlier fields have already been assigned.
                this.RulesetId = Convert.ToInt32(strDtl[i++]);
                this.RulesetVersion = Convert.ToInt32(strDtl[i++]);
                this.Status = strDtl[i++];
                this.OfficeId = strDtl[i++];
                this.WorkStationId = strDtl[i++];
            }
            catch (Exception e)
            {
                // The exception reaches the caller, so a failed parse never returns silently.
                throw e;
            }
        }
    }
}
