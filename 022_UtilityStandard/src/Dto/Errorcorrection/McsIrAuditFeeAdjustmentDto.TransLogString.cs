/*
 * Turns one audit fee adjustment row into a single text and back. getString encrypts each of 19
 * property values with DtoEncryptDecrypt and ends each with "##". setObject decrypts the text into
 * 19 values and assigns them by position. The two lists must match in order and count, because
 * nothing in the text names a field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The row as one encrypted text for the trans log (016 writes and reads it), field by field
    /// in declaration order, as CorrectionDto does.
    /// </summary>
    public partial class McsIrAuditFeeAdjustmentDto
    {
        public string getString()
        {
            // Unset dates (DateTime.MinValue) and null strings are both written as empty segments,
            // so after a round trip a null string cannot be told from "".
            string tempString = "";
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            // FeeDueM is written first, so it is the first segment setObject reads.
            tempString += encryptor.stringEncryption(Convert.ToString(FeeDueM)) + "##";
            tempString += encryptor.stringEncryption(Jur ?? "") + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(AccountNbr)) + "##";
            tempString += encryptor.stringEncryption(AdjustmentReason ?? "") + "##";
            tempString += encryptor.stringEncryption(Comment ?? "") + "##";
            tempString += encryptor.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
            tempString += encryptor.stringEncryption(CreateUserid ?? "") + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlExpMm)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlNbr)) + "##";
            tempString += encryptor.stringEncryption((InvoiceDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(InvoiceDt)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(InvoiceNbr)) + "##";
            tempString += encryptor.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            tempString += encryptor.stringEncryption(LastUpdUserid ?? "") + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(Mlg)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(MlgPercent)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(SupNbr)) + "##";
            // OfficeId and WorkStationId close the list. A new field goes after them both here and
            // in setObject, with the count 19 raised to match.
            tempString += encryptor.stringEncryption(OfficeId ?? "") + "##";
            tempString += encryptor.stringEncryption(WorkStationId ?? "") + "##";
            return tempString;
        }

        /// <summary>Reads the text getString wrote, field by field in the same order.</summary>
        public void setObject(string tempString)
        {
            DtoEncryptDecrypt decryptor = new DtoEncryptDecrypt();
            // 19 is the number of segments getString writes, and values are then taken strictly by
            // position.
            string[] values = decryptor.stringDecryption(tempString, 19);
            int i = 0;
            // Each value goes back to the type it was written from: ConvertToDecimal for FeeDueM
            // and MlgPercent, ConvertToInt for AccountNbr, InvoiceNbr and Mlg, and ConvertToShort
            // for the fleet and supplement numbers.
            FeeDueM = StringUtil.ConvertToDecimal(values[i++]);
            Jur = values[i++];
            AccountNbr = StringUtil.ConvertToInt(values[i++]);
            AdjustmentReason = values[i++];
            Comment = values[i++];
            CreateTs = StringUtil.ConvertToDateTime(values[i++]);
            CreateUserid = values[i++];
            FlExpCcyy = StringUtil.ConvertToShort(values[i++]);
            FlExpMm = StringUtil.ConvertToShort(values[i++]);
            FlNbr = StringUtil.ConvertToShort(values[i++]);
            InvoiceDt = StringUtil.ConvertToDateTime(values[i++]);
            InvoiceNbr = StringUtil.ConvertToInt(values[i++]);
            LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
            LastUpdUserid = values[i++];
            Mlg = StringUtil.ConvertToInt(values[i++]);
            MlgPercent = StringUtil.ConvertToDecimal(values[i++]);
            SupNbr = StringUtil.ConvertToShort(values[i++]);
            OfficeId = values[i++];
            // WorkStationId takes the nineteenth and last segment.
            WorkStationId = values[i++];
        }
    }
}
