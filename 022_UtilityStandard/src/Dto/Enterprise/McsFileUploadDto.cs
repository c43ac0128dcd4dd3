/*
 * Holds one upload record and turns it into, and back from, a single delimited string. The record
 * has timestamps, user ids, the file name and paths, a status, load, office and upload codes, a
 * support user and a workstation. getString encrypts each of the fifteen values separately with
 * DtoEncryptDecrypt and joins them with "##". setObject asks the same helper to split and decrypt
 * such a string into fifteen columns, then assigns them back in the same order. Both methods
 * depend on that fixed field order: reordering, adding or removing a field in one but not the
 * other shifts every later value into the wrong property.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsFileUploadDto
    {
        #region Fields

        /// <summary>
        /// DateTime fields start at DateTime.MinValue, which getString treats as unset and writes
        /// as an empty value.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private DateTime endTs;
        private string fileNm;
        private string filePath;
        private string fileStatInd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private DateTime loadDt;
        private string loadId;
        private string logFilePath;
        private string officeId;
        private string uploadCd;

        /// <summary>
        /// These two come last in both getString and setObject, after uploadCd; keep that position
        /// in both places.
        /// </summary>
        private string supportUserId;
        private string workStationId;
        #endregion

        public McsFileUploadDto()
        {
        }

        /// <summary>
        /// Copies all fifteen fields one by one, and a null argument throws NullReferenceException
        /// on the first property read. Strings are immutable, so later assignments to the source's
        /// properties do not change the copy.
        /// </summary>
        public McsFileUploadDto(McsFileUploadDto mcsFileUpload)
        {
            this.createTs = mcsFileUpload.CreateTs;
            this.createUserid = mcsFileUpload.CreateUserid;
            this.endTs = mcsFileUpload.EndTs;
            this.fileNm = mcsFileUpload.FileNm;
            this.filePath = mcsFileUpload.FilePath;
            this.fileStatInd = mcsFileUpload.FileStatInd;
            this.lastUpdTs = mcsFileUpload.LastUpdTs;
            this.lastUpdUserid = mcsFileUpload.LastUpdUserid;
            this.loadDt = mcsFileUpload.LoadDt;
            this.loadId = mcsFileUpload.LoadId;
            this.logFilePath = mcsFileUpload.LogFilePath;
            this.officeId = mcsFileUpload.OfficeId;
            this.uploadCd = mcsFileUpload.UploadCd;

            this.supportUserId = mcsFileUpload.SupportUserId;
            this.workStationId = mcsFileUpload.WorkStationId;
        }

        #region Properties
        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }
            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }
            set
            {
                createUserid = value;
            }
        }

        public DateTime EndTs
        {
            get
            {
                return endTs;
            }
            set
            {
                endTs = value;
            }
        }

        public string FileNm
        {
            get
            {
                return fileNm;
            }
            set
            {
                fileNm = value;
            }
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        public string FileStatInd
        {
            get
            {
                return fileStatInd;
            }
            set
            {
                fileStatInd = value;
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

        public string LastUpdUserid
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

        public DateTime LoadDt
        {
            get
            {
                return loadDt;
            }
            set
            {
                loadDt = value;
            }
        }

        public string LoadId
        {
            get
            {
                return loadId;
            }
            set
            {
                loadId = value;
            }
        }

        public string LogFilePath
        {
            get
            {
                return logFilePath;
            }
            set
            {
                logFilePath = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }

        public string UploadCd
        {
            get
            {
                return uploadCd;
            }
            set
            {
                uploadCd = value;
            }
        }

        public string SupportUserId
        {
            get
            {
                return supportUserId;
            }
            set
            {
                supportUserId = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each value is encrypted on its own and followed by "##", so the result always ends with
        /// the delimiter and holds fifteen segments. Example: with only FileNm set, the output
        /// begins with three encrypted empty strings, each followed by "##" (CreateTs,
        /// CreateUserid, EndTs). After them comes the encrypted, trimmed file name.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            // A new helper instance is created on each call; no encryption state is kept on the
            // DTO.
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            try
            {
                // MinValue is the default for an unassigned DateTime, so it is written as an empty
                // string rather than formatted as a date.
                tempString = tempString + encr.stringEncryption((CreateTs == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null strings become empty and others are trimmed, so leading and trailing
                // whitespace does not survive a round trip through setObject.
                tempString = tempString + encr.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((EndTs == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(EndTs)) + "##";
                tempString = tempString + encr.stringEncryption((FileNm == null) ? "" : FileNm.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((FilePath == null) ? "" : FilePath.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((FileStatInd == null) ? "" : FileStatInd.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((LastUpdTs == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + encr.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((LoadDt == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LoadDt)) + "##";
                tempString = tempString + encr.stringEncryption((LoadId == null) ? "" : LoadId.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((LogFilePath == null) ? "" : LogFilePath.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + encr.stringEncryption((UploadCd == null) ? "" : UploadCd.Trim()) + "##";

                // Unlike the fields above, these two are not trimmed or null-checked here;
                // Convert.ToString on a string returns that same string.
                tempString = tempString + encr.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempString = tempString + encr.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Expects text produced by getString; the column count given to stringDecryption must
        /// equal the number of segments getString writes.
        /// </summary>
        public void setObject(String tempString)
        {
            // 15 matches the fifteen values getString appends, so change both together.
            int columnNo = 15;
            String[] tempColumn = new String[columnNo];
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The array allocated above is replaced by the one stringDecryption returns.
                tempColumn = encr.stringDecryption(tempString, columnNo);
                // Reading with i++ ties each property to a position: column 0 is CreateTs, 3 is
                // FileNm, 12 is UploadCd and 14 is WorkStationId. A date that getString wrote as
                // empty comes back as whatever ConvertToDateTime returns for an empty string.
                CreateTs = StringUtil.ConvertToDateTime(tempColumn[i++]);
                CreateUserid = tempColumn[i++];
                EndTs = StringUtil.ConvertToDateTime(tempColumn[i++]);
                FileNm = tempColumn[i++];
                FilePath = tempColumn[i++];
                FileStatInd = tempColumn[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempColumn[i++]);
                LastUpdUserid = tempColumn[i++];
                LoadDt = StringUtil.ConvertToDateTime(tempColumn[i++]);
                LoadId = tempColumn[i++];
                LogFilePath = tempColumn[i++];
                OfficeId = tempColumn[i++];
                UploadCd = tempColumn[i++];

                SupportUserId = tempColumn[i++];
                WorkStationId = tempColumn[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
