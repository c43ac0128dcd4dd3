/*
 * Holds one audit task's values and converts them to and from one delimited string, using the same
 * DtoEncryptDecrypt scheme as AtAudScheduleDto. getString passes eight values, in a fixed order,
 * through stringEncryption and appends "##" after each one. setObject asks stringDecryption for
 * eight columns and assigns them back by position in that order. COLUMN_COUNT, getString and
 * setObject share this layout and must change together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    public class AtAudTaskDto
    {
        #region class variable declaration
        private int audId;
        private String discussedWith;
        /// <summary>
        /// Dates default to DateTime.MinValue, which getString writes as an empty field.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String taskCd;
        private String taskDesc;
        private DateTime taskDt;
        private String taskStatInd;
        #endregion

        public AtAudTaskDto()
        { }

        /// <summary>
        /// Copies all eight values. Because they are ints, DateTimes or immutable strings, the copy
        /// shares nothing mutable with the source. A null argument throws NullReferenceException.
        /// </summary>
        public AtAudTaskDto(AtAudTaskDto atAudTask)
        {
            audId = atAudTask.AudId;
            discussedWith = atAudTask.DiscussedWith;
            lastUpdTs = atAudTask.LastUpdTs;
            lastUpdUserid = atAudTask.LastUpdUserid;
            taskCd = atAudTask.TaskCd;
            taskDesc = atAudTask.TaskDesc;
            taskDt = atAudTask.TaskDt;
            taskStatInd = atAudTask.TaskStatInd;
        }

        public int AudId
        {
            get
            {
                return audId;
            }
            set
            {
                audId = value;
            }
        }
        public String DiscussedWith
        {
            get
            {
                return discussedWith;
            }
            set
            {
                discussedWith = value;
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
        public String LastUpdUserid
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
        public String TaskCd
        {
            get
            {
                return taskCd;
            }
            set
            {
                taskCd = value;
            }
        }
        public String TaskDesc
        {
            get
            {
                return taskDesc;
            }
            set
            {
                taskDesc = value;
            }
        }
        public DateTime TaskDt
        {
            get
            {
                return taskDt;
            }
            set
            {
                taskDt = value;
            }
        }
        public String TaskStatInd
        {
            get
            {
                return taskStatInd;
            }
            set
            {
                taskStatInd = value;
            }
        }

        #region methods
        /// <summary>
        /// Getting the String from Dto
        /// </summary>
        /// <returns>string</returns>
        public String getString()
        {
            // Every value, the last one included, is followed by "##", so the result ends with
            // that delimiter.
            String strReturnString = "";
            DtoEncryptDecrypt objDecryptEncrypt = new DtoEncryptDecrypt();
            try
            {
                // AudId is always written as digits, for example 0 becomes "0".
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(AudId)) + "##";
                // A null or all-blank DiscussedWith sends ""; any other value is trimmed first.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(DiscussedWith == null ? "" : DiscussedWith.Trim()) + "##";
                // DateTime.MinValue means "no date" and is written as an empty field; other dates
                // are formatted by StringUtil.DateTimeToString.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(TaskCd == null ? "" : TaskCd.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(TaskDesc == null ? "" : TaskDesc.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(TaskDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(TaskDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(TaskStatInd == null ? "" : TaskStatInd.Trim()) + "##";
            }
            catch (Exception appException)
            {
                // Rethrows, so any failure in encryption or formatting reaches the caller and no
                // partial string is returned.
                throw appException;
            }
            return strReturnString;
        }

        /// <summary>
        /// Setting the Dto
        /// </summary>
        /// <param name="tempString">string</param>
        public void setObject(String tempString)
        {
            // Must equal the eight values getString writes and the eight reads below.
            const int COLUMN_COUNT = 8;
            String[] strTemp = new String[COLUMN_COUNT];
            DtoEncryptDecrypt objDecryptEncrypt = new DtoEncryptDecrypt();
            try
            {
                // Reads are positional: index 0 is AudId, 2 is LastUpdTs, 6 is TaskDt and 7 is
                // TaskStatInd.
                int i = 0;
                // The returned array replaces the one allocated above; an array with fewer than
                // eight entries throws IndexOutOfRangeException at the first missing index.
                strTemp = objDecryptEncrypt.stringDecryption(tempString, COLUMN_COUNT);
                // Convert.ToInt32 gives 0 for null and throws FormatException for empty or
                // non-numeric text.
                AudId = Convert.ToInt32(strTemp[i++]);
                // Strings are kept as stringDecryption returns them, with no trimming.
                DiscussedWith = strTemp[i++];
                // StringUtil.ConvertToDateTime is the counterpart of the DateTimeToString
                // formatting in getString.
                LastUpdTs = StringUtil.ConvertToDateTime(strTemp[i++]);
                LastUpdUserid = strTemp[i++];
                TaskCd = strTemp[i++];
                TaskDesc = strTemp[i++];
                TaskDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                TaskStatInd = strTemp[i++];
            }
            catch (Exception appException)
            {
                // Rethrows; properties set before a failing read keep their new values, so the
                // object can be left partly updated.
                throw appException;
            }
        }
        #endregion
    }
}
