/*
 * Holds one rule record, with its ruleset, group, parameter and office details, and converts it to
 * and from a string of encrypted values, each followed by "##". getString writes thirteen
 * properties in a fixed order. setObject asks stringDecryption for stringLength pieces and assigns
 * the first thirteen back by a running index in that same order. The copy constructor and the
 * string form cover the same thirteen properties.
 */
using System;


using Utility.Standard.Util;


namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// All properties are unvalidated get/set wrappers. Integer fields stay 0, text fields stay
    /// null and timestamps stay DateTime.MinValue until set.
    /// </summary>
    public class McsPermitRuleDto
    {
        private int groupId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int paramId;
        private string paramJoin;
        private int paramOper;
        private string paramValue;
        private int ruleId;
        private int ruleSeq;
        private int rulesetId;
        private int rulesetVersion;
        private string officeId;
        private string workStationId;

        #region constructors

        public McsPermitRuleDto()
        {
        }

        /// <summary>
        /// Assigns each property from the source through its setter. A null source throws
        /// NullReferenceException.
        /// </summary>
        public McsPermitRuleDto(McsPermitRuleDto mcsPermitRule)
        {
            GroupId = mcsPermitRule.GroupId;
            LastUpdTs = mcsPermitRule.LastUpdTs;
            LastUpdUserid = mcsPermitRule.LastUpdUserid;
            ParamId = mcsPermitRule.ParamId;
            ParamJoin = mcsPermitRule.ParamJoin;
            ParamOper = mcsPermitRule.ParamOper;
            ParamValue = mcsPermitRule.ParamValue;
            RuleId = mcsPermitRule.RuleId;
            RuleSeq = mcsPermitRule.RuleSeq;
            RulesetId = mcsPermitRule.RulesetId;
            RulesetVersion = mcsPermitRule.RulesetVersion;
            OfficeId = mcsPermitRule.OfficeId;
            WorkStationId = mcsPermitRule.WorkStationId;
        }
        #endregion

        #region properties
        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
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

        public int ParamId
        {
            get { return paramId; }
            set { paramId = value; }
        }

        public string ParamJoin
        {
            get { return paramJoin; }
            set { paramJoin = value; }
        }

        public int ParamOper
        {
            get { return paramOper; }
            set { paramOper = value; }
        }

        public string ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }

        public int RuleId
        {
            get { return ruleId; }
            set { ruleId = value; }
        }

        public int RuleSeq
        {
            get { return ruleSeq; }
            set { ruleSeq = value; }
        }

        public int RulesetId
        {
            get { return rulesetId; }
            set { rulesetId = value; }
        }

        public int RulesetVersion
        {
            get { return rulesetVersion; }
            set { rulesetVersion = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        #endregion

        /// <summary>
        /// Concatenates as it goes, so the result is thirteen encrypted pieces, each trailed by
        /// "##". A new DtoEncryptDecrypt is made on every call, and any exception reaches the
        /// caller.
        /// </summary>
        public string getString()
        {
            string buffer = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Integers are written as text, so GroupId 42 is encrypted as "42" and an unset 0
                // as "0", never as an empty piece.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.GroupId)) + "##";
                // DateTime.MinValue is written as an empty string, and other values are formatted
                // by StringUtil.DateTimeToString.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                // Null becomes an empty string and other text is trimmed, so surrounding spaces do
                // not reach the encrypted output.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ParamId)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.ParamJoin == null ? "" : this.ParamJoin.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ParamOper)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.ParamValue == null ? "" : this.ParamValue.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RuleId)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RuleSeq)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RulesetId)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RulesetVersion)) + "##";
                // Convert.ToString on a string returns it unchanged. OfficeId, unlike the other
                // text fields, is therefore not trimmed, and a null is passed to stringEncryption
                // as null rather than replaced by an empty string.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.OfficeId)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return buffer;
        }

        /// <summary>
        /// Reverses getString: the pieces come back in the order they were written and are assigned
        /// by a running index. Any field added to one method needs the matching line at the same
        /// position in the other.
        /// </summary>
        public void setObject(string tempString)
        {
            int stringLength = 14;
            string[] stringArray = new string[stringLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int tempCounter = 0;

                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, stringLength);

                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException outside -2147483648 to 2147483647. Properties assigned before
                // such a failure keep their new values.
                GroupId = Convert.ToInt32(stringArray[tempCounter++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[tempCounter++]);
                LastUpdUserid = stringArray[tempCounter++];
                ParamId = Convert.ToInt32(stringArray[tempCounter++]);
                ParamJoin = stringArray[tempCounter++];
                ParamOper = Convert.ToInt32(stringArray[tempCounter++]);
                ParamValue = stringArray[tempCounter++];
                RuleId = Convert.ToInt32(stringArray[tempCounter++]);
                RuleSeq = Convert.ToInt32(stringArray[tempCounter++]);
                RulesetId = Convert.ToInt32(stringArray[tempCounter++]);
                RulesetVersion = Convert.ToInt32(stringArray[tempCounter++]);
                OfficeId = stringArray[tempCounter++];
                // The last value is read without advancing the counter, at index 12.
                WorkStationId = stringArray[tempCounter];
            }
            catch (Exception ex)
            {
                // The catch only rethrows, so decryption and conversion errors reach the caller
                // unchanged in type.
                throw ex;
            }
        }
    }
}
