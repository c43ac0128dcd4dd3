/*
 * Holds one audit document record and converts it to and from a delimited text form. getString
 * passes each of the twelve fields, in a fixed order, through DtoEncryptDecrypt.stringEncryption
 * and appends "##" after each one, so the result ends with the delimiter. setObject reverses this
 * by asking stringDecryption for twelve values and assigning them in that same order. The field
 * order in the two methods must stay identical, and adding a field means changing both methods and
 * the count in setObject.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Audit
{
    public class AtWebDocDto
    {
        public AtWebDocDto()
        {
        }

        /// <summary>
        /// Copy constructor that takes every one of the twelve values from the source through its
        /// properties. A null argument throws NullReferenceException. Strings are shared by
        /// reference, which has no effect on the copy because strings are immutable.
        /// </summary>
        public AtWebDocDto(AtWebDocDto atWebDoc)
        {
            audId = atWebDoc.AudId;
            createTs = atWebDoc.CreateTs;
            createUserid = atWebDoc.CreateUserid;
            docStatus = atWebDoc.DocStatus;
            docType = atWebDoc.DocType;
            fileName = atWebDoc.FileName;
            filePath = atWebDoc.FilePath;
            lastUpdTs = atWebDoc.LastUpdTs;
            lastUpdUserid = atWebDoc.LastUpdUserid;
            officeId = atWebDoc.OfficeId;
            workstationId = atWebDoc.WorkstationId;
            moduleName = atWebDoc.ModuleName;
        }

        public int AudId
        {
            get => audId;
            set => audId = value;
        }

        public DateTime CreateTs
        {
            get => createTs;
            set => createTs = value;
        }

        public string CreateUserid
        {
            get => createUserid;
            set => createUserid = value;
        }

        public string DocStatus
        {
            get => docStatus;
            set => docStatus = value;
        }

        public string DocType
        {
            get => docType;
            set => docType = value;
        }

        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        public string FilePath
        {
            get => filePath;
            set => filePath = value;
        }

        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
        }

        public string OfficeId
        {
            get => officeId;
            set => officeId = value;
        }

        public string WorkstationId
        {
            get => workstationId;
            set => workstationId = value;
        }

        public string ModuleName
        {
            get => moduleName;
            set => moduleName = value;
        }

        /// <summary>
        /// DateTime fields default to DateTime.MinValue, and getString writes that value as empty
        /// text, meaning "no value".
        /// </summary>
        private int audId;
        private DateTime createTs;

        private string createUserid;
        private string docStatus;
        private string docType;
        private string fileName;
        private string filePath;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string workstationId;
        private string moduleName;

        /// <summary>
        /// Builds the string one field at a time. Null strings become empty and other strings are
        /// trimmed before encryption, and an unset timestamp (DateTime.MinValue) becomes empty text
        /// rather than a formatted date. For example, AudId 7 with CreateUserid " u1 " yields
        /// stringEncryption("7") + "##" + the encrypted CreateTs text + "##" +
        /// stringEncryption("u1") + "##", and so on through ModuleName.
        /// </summary>
        public string getString()
        {
            var tempString = "";
            var dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // AudId is always written, even when it is 0, so the first segment is never empty.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AudId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue
                                 ? ""
                                 : StringUtil.DateTimeToString(CreateTs)) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null
                                 ? ""
                                 : CreateUserid.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(DocStatus == null ? "" : DocStatus.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(DocType == null ? "" : DocType.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(FileName == null ? "" : FileName.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(FilePath == null ? "" : FilePath.Trim()) +
                             "##";
                // Follows the same rule as CreateTs: MinValue is written as empty text.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue
                                 ? ""
                                 : StringUtil.DateTimeToString(LastUpdTs)) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null
                                 ? ""
                                 : LastUpdUserid.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null
                                 ? ""
                                 : WorkstationId.Trim()) +
                             "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(ModuleName == null
                                 ? ""
                                 : ModuleName.Trim()) +
                             "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            // Any exception from encryption or date formatting reaches the caller, so no partial
            // string is returned.
            return tempString;
        }

        public void setObject(string tempString)
        {
            // This must equal the twelve segments that getString writes, because stringDecryption
            // is told how many values to return.
            var variablecount = 12;
            var s = new string[variablecount];
            var dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                var i = 0;
                s = dtoEncryptDecrypt.stringDecryption(tempString, variablecount);
                // Indices follow getString's order. A first value that is not a valid integer
                // string makes Convert.ToInt32 throw FormatException.
                AudId = Convert.ToInt32(s[i++]);
                CreateTs = StringUtil.ConvertToDateTime(s[i++]);
                // String fields are assigned exactly as decrypted, with no further trimming or
                // null handling here.
                CreateUserid = s[i++];
                DocStatus = s[i++];
                DocType = s[i++];
                FileName = s[i++];
                FilePath = s[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(s[i++]);
                LastUpdUserid = s[i++];
                OfficeId = s[i++];
                WorkstationId = s[i++];
                ModuleName = s[i++];
            }
            catch (Exception e)
            {
                // Exceptions reach the caller. Fields assigned before the failure keep their new
                // values, so the object can be left partly updated.
                throw e;
            }
        }
    }
}
