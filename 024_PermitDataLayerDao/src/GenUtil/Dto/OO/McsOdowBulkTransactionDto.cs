using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Description: DTO for table MCS_ODOW_BULK_TRANSACTION, which links a permit issued in a bulk
    /// transaction (destination) to the supplement it was made from (source).
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsOdowBulkTransactionDto
    {
        [DataMember]
        public int SourceAccountNbr { get; set; }
        [DataMember]
        public string SourcePermitCode { get; set; }
        [DataMember]
        public short SourcePermitYear { get; set; }
        [DataMember]
        public short SourcePermitMonth { get; set; }
        [DataMember]
        public int SourceSupSeqNbr { get; set; }
        [DataMember]
        public short SourceSupNbr { get; set; }
        [DataMember]
        public int AccountNbr { get; set; }
        [DataMember]
        public string PermitCode { get; set; }
        [DataMember]
        public short PermitYear { get; set; }
        [DataMember]
        public short PermitMonth { get; set; }
        [DataMember]
        public int SupSeqNbr { get; set; }
        [DataMember]
        public short SupNbr { get; set; }
        [DataMember]
        public string WorkStationId { get; set; }
        [DataMember]
        public DateTime CreateTS { get; set; }
        [DataMember]
        public string CreateUserId { get; set; }
        [DataMember]
        public DateTime LastUpdTs { get; set; }
        [DataMember]
        public string LastUpdUserId { get; set; }
        [DataMember]
        public string OfficeId { get; set; }

        /// <summary>
        /// Builds the delimited form of the record for the transaction log: 18 encrypted fields,
        /// each followed by "##", in the order setObject reads them.
        /// </summary>
        public string getString()
        {
            String strReturn = "";
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            strReturn += incrptObj.stringEncryption(Convert.ToString(SourceAccountNbr)) + "##";
            strReturn += incrptObj.stringEncryption((SourcePermitCode == null) ? "" : SourcePermitCode.Trim()) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SourcePermitYear)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SourcePermitMonth)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SourceSupSeqNbr)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SourceSupNbr)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(AccountNbr)) + "##";
            strReturn += incrptObj.stringEncryption((PermitCode == null) ? "" : PermitCode.Trim()) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(PermitYear)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(PermitMonth)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SupSeqNbr)) + "##";
            strReturn += incrptObj.stringEncryption(Convert.ToString(SupNbr)) + "##";
            strReturn += incrptObj.stringEncryption((WorkStationId == null) ? "" : WorkStationId.Trim()) + "##";
            strReturn += incrptObj.stringEncryption((CreateTS == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTS)) + "##";
            strReturn += incrptObj.stringEncryption((CreateUserId == null) ? "" : CreateUserId.Trim()) + "##";
            strReturn += incrptObj.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            strReturn += incrptObj.stringEncryption((LastUpdUserId == null) ? "" : LastUpdUserId.Trim()) + "##";
            strReturn += incrptObj.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
            return strReturn;
        }

        /// <summary>
        /// Rebuilds the record from a getString result.
        /// </summary>
        public void setObject(string tempString)
        {
            int field_count = 18;
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            string[] tempArray = incrptObj.stringDecryption(tempString, field_count);
            var k = 0;
            SourceAccountNbr = Convert.ToInt32(tempArray[k++]);
            SourcePermitCode = tempArray[k++];
            SourcePermitYear = Convert.ToInt16(tempArray[k++]);
            SourcePermitMonth = Convert.ToInt16(tempArray[k++]);
            SourceSupSeqNbr = Convert.ToInt32(tempArray[k++]);
            SourceSupNbr = Convert.ToInt16(tempArray[k++]);
            AccountNbr = Convert.ToInt32(tempArray[k++]);
            PermitCode = tempArray[k++];
            PermitYear = Convert.ToInt16(tempArray[k++]);
            PermitMonth = Convert.ToInt16(tempArray[k++]);
            SupSeqNbr = Convert.ToInt32(tempArray[k++]);
            SupNbr = Convert.ToInt16(tempArray[k++]);
            WorkStationId = tempArray[k++];
            CreateTS = GenUtil.Util.StringUtil.ConvertToDateTime(tempArray[k++]);
            CreateUserId = tempArray[k++];
            LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(tempArray[k++]);
            LastUpdUserId = tempArray[k++];
            OfficeId = tempArray[k++];
        }
    }
}
