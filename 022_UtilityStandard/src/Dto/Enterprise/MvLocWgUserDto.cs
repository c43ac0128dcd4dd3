/*
 * Holds one MvLocWgUser record and converts it to and from an encrypted string in which every
 * value is followed by "##". getString and setObject both follow the field declaration order,
 * twelve values each. setObject passes that count of 12 to DtoEncryptDecrypt.stringDecryption
 * before assigning the pieces by position. Dates are written with plain string concatenation and
 * read back through StringUtil.ConvertToDateTime.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvLocWgUserDto
    {
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int locId;
        private string userId;
        private string wgName;
        private DateTime wgStatDt;
        private string wgStatInd;
        private string workstationId;

        public MvLocWgUserDto() { }

        /// <summary>
        /// Copies all twelve values from mvLocWgUser; a null argument throws NullReferenceException
        /// at the first read.
        /// </summary>
        public MvLocWgUserDto(MvLocWgUserDto mvLocWgUser)
        {
            cdEffDt = mvLocWgUser.CdEffDt;
            cdExpDt = mvLocWgUser.CdExpDt;
            createTs = mvLocWgUser.CreateTs;
            createUserid = mvLocWgUser.CreateUserid;
            lastUpdTs = mvLocWgUser.LastUpdTs;
            lastUpdUserid = mvLocWgUser.LastUpdUserid;
            locId = mvLocWgUser.LocId;
            userId = mvLocWgUser.UserId;
            wgName = mvLocWgUser.WgName;
            wgStatDt = mvLocWgUser.WgStatDt;
            wgStatInd = mvLocWgUser.WgStatInd;
            workstationId = mvLocWgUser.WorkstationId;

        }

        public DateTime CdEffDt
        {
            get { return cdEffDt; }
            set { this.cdEffDt = value; }
        }
        public DateTime CdExpDt
        {
            get { return cdExpDt; }
            set { this.cdExpDt = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public int LocId
        {
            get { return locId; }
            set { this.locId = value; }
        }
        public string UserId
        {
            get { return userId; }
            set { this.userId = value; }
        }
        public string WgName
        {
            get { return wgName; }
            set { this.wgName = value; }
        }
        public DateTime WgStatDt
        {
            get { return wgStatDt; }
            set { this.wgStatDt = value; }
        }
        public string WgStatInd
        {
            get { return wgStatInd; }
            set { this.wgStatInd = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // Reads the field cdEffDt rather than the property CdEffDt, which returns the same
                // value. DateTime.MinValue, the default for a date never set, is written as "".
                // Any other date is concatenated into text through DateTime.ToString() under the
                // current culture.
                tempString += section.stringEncryption((CdEffDt == DateTime.MinValue) ? "" : ("" + cdEffDt)) + "##";
                tempString += section.stringEncryption((CdExpDt == DateTime.MinValue) ? "" : ("" + CdExpDt)) + "##";
                tempString += section.stringEncryption((CreateTs == DateTime.MinValue) ? "" : ("" + CreateTs)) + "##";
                tempString += section.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += section.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : ("" + LastUpdTs)) + "##";
                tempString += section.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                // LocId is written as decimal text, so 0 becomes "0" and not an empty segment.
                tempString += section.stringEncryption(Convert.ToString(LocId)) + "##";
                // Null strings become "" and others are trimmed. So " ab " is written as "ab", and
                // a null UserId and an empty one give the same segment.
                tempString += section.stringEncryption((UserId == null) ? "" : UserId.Trim()) + "##";
                tempString += section.stringEncryption((WgName == null) ? "" : WgName.Trim()) + "##";
                tempString += section.stringEncryption((WgStatDt == DateTime.MinValue) ? "" : ("" + WgStatDt)) + "##";
                tempString += section.stringEncryption((WgStatInd == null) ? "" : WgStatInd.Trim()) + "##";
                // The last value also gets a "##" terminator, so the finished string ends with the
                // delimiter.
                tempString += section.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // Matches the twelve segments getString writes; adding a field means changing this
            // count, getString and the reads below together.
            int RECORD_MEMBER_COUNT = 12;
            String[] tempStringMember = new string[RECORD_MEMBER_COUNT];
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // i is post-incremented on each read, so every line takes the next piece; the
                // order must stay the same as in getString.
                int i = 0;
                tempStringMember = section.stringDecryption(tempString, RECORD_MEMBER_COUNT);
                CdEffDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CdExpDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CreateTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CreateUserid = tempStringMember[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                LastUpdUserid = tempStringMember[i++];
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for "" or
                // non-numeric text. The catch block rethrows, leaving the six properties assigned
                // before this line already changed.
                LocId = Convert.ToInt32(tempStringMember[i++]);
                UserId = tempStringMember[i++];
                WgName = tempStringMember[i++];
                // WgStatDt comes back through StringUtil.ConvertToDateTime like the other four
                // dates. An unset one was written as "", so its result depends on that helper.
                WgStatDt = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                WgStatInd = tempStringMember[i++];
                WorkstationId = tempStringMember[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
