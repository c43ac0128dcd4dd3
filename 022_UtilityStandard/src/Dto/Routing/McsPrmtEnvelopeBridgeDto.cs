/*
 * Holds one envelope-to-bridge link record and converts it to and from a single encrypted string,
 * with "##" after each value, in the same way as McsPermitSeasonalRestrictionsDto. getString
 * writes eleven values in a fixed order, and setObject reads eleven back in that order through
 * DtoEncryptDecrypt, so the two lists must be kept in step. The four OverAll measurements are
 * plain auto-properties that neither the copy constructor nor the string conversion carries.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Routing
{
    public class McsPrmtEnvelopeBridgeDto
    {
        private short bridgePosition;
        private int bridgeSeqNbr;
        private int bridgeUid1;
        private string envelopeF;
        private int envelopeSeqNbr;
        private int envelopeUid1;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string supportUserid;
        private string workstationId;

        public McsPrmtEnvelopeBridgeDto()
        {
        }

        /// <summary>
        /// Copies the eleven backing fields from the source. OverAllHeight, OverAllWidth,
        /// OverAllLength and OverAllWeight keep their default of zero in the new instance.
        /// </summary>
        public McsPrmtEnvelopeBridgeDto(McsPrmtEnvelopeBridgeDto mcsPrmtEnvelopeBridge)
        {
            bridgePosition = mcsPrmtEnvelopeBridge.BridgePosition;
            bridgeSeqNbr = mcsPrmtEnvelopeBridge.BridgeSeqNbr;
            bridgeUid1 = mcsPrmtEnvelopeBridge.BridgeUid1;
            envelopeF = mcsPrmtEnvelopeBridge.EnvelopeF;
            envelopeSeqNbr = mcsPrmtEnvelopeBridge.EnvelopeSeqNbr;
            envelopeUid1 = mcsPrmtEnvelopeBridge.EnvelopeUid1;
            lastUpdTs = mcsPrmtEnvelopeBridge.LastUpdTs;
            lastUpdUserid = mcsPrmtEnvelopeBridge.LastUpdUserid;
            officeId = mcsPrmtEnvelopeBridge.OfficeId;
            supportUserid = mcsPrmtEnvelopeBridge.SupportUserid;
            workstationId = mcsPrmtEnvelopeBridge.WorkstationId;
        }
        public Int16 BridgePosition { get => bridgePosition; set => bridgePosition = value; }
        public int BridgeSeqNbr { get => bridgeSeqNbr; set => bridgeSeqNbr = value; }
        public int BridgeUid1 { get => bridgeUid1; set => bridgeUid1 = value; }
        public string EnvelopeF { get => envelopeF; set => envelopeF = value; }
        public int EnvelopeSeqNbr { get => envelopeSeqNbr; set => envelopeSeqNbr = value; }
        public int EnvelopeUid1 { get => envelopeUid1; set => envelopeUid1 = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string SupportUserid { get => supportUserid; set => supportUserid = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }
        /// <summary>
        /// These four have no backing field and are left out of getString and setObject. Their
        /// values are lost when an object is sent through getString and rebuilt by setObject on a
        /// new instance.
        /// </summary>
        public decimal OverAllHeight { get; set; }
        public decimal OverAllWidth { get; set; }
        public decimal OverAllLength { get; set; }
        public decimal OverAllWeight { get; set; }

        /// <summary>
        /// Each value is encrypted and followed by "##". Null strings become empty, other strings
        /// are trimmed, and a LastUpdTs of DateTime.MinValue is written as empty text.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BridgePosition)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BridgeSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BridgeUid1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(EnvelopeF == null ? "" : EnvelopeF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EnvelopeSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EnvelopeUid1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Reads back the eleven entries in the order getString wrote them; the count 11 passed to
        /// stringDecryption must match. Numbers go through StringUtil.ConvertToShort and
        /// StringUtil.ConvertToInt rather than Convert, so how empty or bad text is handled depends
        /// on those helpers.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrayLength = 11;
            string[] tempArray = new string[arrayLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, arrayLength);
                BridgePosition = StringUtil.ConvertToShort(tempArray[i++]);
                BridgeSeqNbr = StringUtil.ConvertToInt(tempArray[i++]);
                BridgeUid1 = StringUtil.ConvertToInt(tempArray[i++]);
                EnvelopeF = tempArray[i++];
                EnvelopeSeqNbr = StringUtil.ConvertToInt(tempArray[i++]);
                EnvelopeUid1 = StringUtil.ConvertToInt(tempArray[i++]);
                // There is no empty check here, unlike the seasonal restrictions DTO. An empty
                // entry, as written for DateTime.MinValue, is passed to
                // StringUtil.ConvertToDateTime unchanged.
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                OfficeId = tempArray[i++];
                SupportUserid = tempArray[i++];
                WorkstationId = tempArray[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
