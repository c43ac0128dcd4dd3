/*
 * Holds one document's details (DocNbr, DocType, FileName, Path) with audit fields, and serializes
 * them to a delimited string and back. getString passes eleven entries, in fixed order, through
 * stringEncryption, each followed by "##". setObject decodes with stringDecryption and assigns the
 * entries in the same order. It parses numbers through StringUtil instead of Convert.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSelfRegDocDto
    {
        public McsSelfRegDocDto() { }

        /// <summary>
        /// Copies all eleven properties from the source. None of them holds a mutable reference, so
        /// the copy is independent. A null source throws NullReferenceException.
        /// </summary>
        public McsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto)
        {
            CreateTs = mcsSelfRegDocDto.CreateTs;
            CreateUserid = mcsSelfRegDocDto.CreateUserid;
            DocNbr = mcsSelfRegDocDto.DocNbr;
            DocType = mcsSelfRegDocDto.DocType;
            FileName = mcsSelfRegDocDto.FileName;
            LastUpdTs = mcsSelfRegDocDto.LastUpdTs;
            LastUpdUserid = mcsSelfRegDocDto.LastUpdUserid;
            OfficeId = mcsSelfRegDocDto.OfficeId;
            Path = mcsSelfRegDocDto.Path;
            SelfRegUid1 = mcsSelfRegDocDto.SelfRegUid1;
            WorkstationId = mcsSelfRegDocDto.WorkstationId;
        }

        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public int DocNbr { get; set; }
        public string DocType { get; set; }
        public string FileName { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public string Path { get; set; }
        public int SelfRegUid1 { get; set; }
        public string WorkstationId { get; set; }

        /// <summary>
        /// Writes CreateTs, CreateUserid, DocNbr, DocType, FileName, LastUpdTs, LastUpdUserid,
        /// OfficeId, Path, SelfRegUid1, WorkstationId. setObject reads them back in this order.
        /// </summary>
        public string getString()
        {
            String data = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // CreateTs and LastUpdTs equal to DateTime.MinValue are written as empty entries.
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateUserid == null ? "" : this.CreateUserid.Trim())) + "##";
                // DocNbr is always written as digits, so an unset value produces "0".
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DocNbr)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.DocType == null ? "" : this.DocType.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.FileName == null ? "" : this.FileName.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                // Path and FileName are trimmed like the other strings, so surrounding spaces are
                // dropped before encoding.
                data = data + dtoEncryptDecrypt.stringEncryption((this.Path == null ? "" : this.Path.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SelfRegUid1)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.WorkstationId == null ? "" : this.WorkstationId.Trim())) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return data;
        }

        /// <summary>
        /// Restores the properties from a getString result, reading the decoded entries from index
        /// 0 in written order.
        /// </summary>
        public void setObject(string tempString)
        {
            int paramCount = 11;
            String[] tempData = new String[paramCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempData = dtoEncryptDecrypt.stringDecryption(tempString, paramCount);
                this.CreateTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.CreateUserid = (tempData[i++]);
                // The int properties are parsed with StringUtil.ConvertToInt rather than
                // Convert.ToInt32, so how empty or bad text is handled depends on StringUtil.
                this.DocNbr = StringUtil.ConvertToInt(tempData[i++]);
                this.DocType = (tempData[i++]);
                this.FileName = (tempData[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.LastUpdUserid = (tempData[i++]);
                this.OfficeId = (tempData[i++]);
                this.Path = (tempData[i++]);
                this.SelfRegUid1 = StringUtil.ConvertToInt(tempData[i++]);
                this.WorkstationId = (tempData[i++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
