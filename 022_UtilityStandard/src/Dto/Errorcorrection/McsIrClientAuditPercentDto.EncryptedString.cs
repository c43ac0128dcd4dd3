/*
 * Converts an audit percentage row to one text of thirteen fields and back. getString encrypts
 * each value on its own and appends "##" after it, so the delimiter sits between ciphertexts.
 * setObject asks stringDecryption for 13 entries and assigns them by a running index, so the field
 * order in both methods must stay identical.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The row as one encrypted text for the trans log (016 writes and reads it), field by field
    /// in declaration order, as CorrectionDto does.
    /// </summary>
    public partial class McsIrClientAuditPercentDto
    {
        /// <summary>
        /// Strings are written untrimmed, a null string as "", a date equal to DateTime.MinValue as
        /// "", and numbers in Convert.ToString form; for example a PercentAssessed of 15 becomes
        /// "15" before encryption.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            tempString += encryptor.stringEncryption(Convert.ToString(AccountNbr)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlExpMm)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(FlNbr)) + "##";
            tempString += encryptor.stringEncryption((InvoiceDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(InvoiceDt)) + "##";
            tempString += encryptor.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            tempString += encryptor.stringEncryption(LastUpdUserid ?? "") + "##";
            // PercentAssessed is the eighth field, so setObject reads it at index 7.
            tempString += encryptor.stringEncryption(Convert.ToString(PercentAssessed)) + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(SupNbr)) + "##";
            tempString += encryptor.stringEncryption(OfficeId ?? "") + "##";
            tempString += encryptor.stringEncryption(WorkstationId ?? "") + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(Uid)) + "##";
            tempString += encryptor.stringEncryption(UiStatus ?? "") + "##";
            return tempString;
        }

        /// <summary>Reads the text getString wrote, field by field in the same order.</summary>
        public void setObject(string tempString)
        {
            DtoEncryptDecrypt decryptor = new DtoEncryptDecrypt();
            // The 13 here must match the number of fields getString writes.
            string[] values = decryptor.stringDecryption(tempString, 13);
            int i = 0;
            AccountNbr = StringUtil.ConvertToInt(values[i++]);
            FlExpCcyy = StringUtil.ConvertToShort(values[i++]);
            FlExpMm = StringUtil.ConvertToShort(values[i++]);
            FlNbr = StringUtil.ConvertToShort(values[i++]);
            // An empty date entry is passed straight to StringUtil.ConvertToDateTime, so what it
            // becomes depends on that helper.
            InvoiceDt = StringUtil.ConvertToDateTime(values[i++]);
            LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
            // A string that was null when written comes back as "", not null.
            LastUpdUserid = values[i++];
            PercentAssessed = StringUtil.ConvertToInt(values[i++]);
            SupNbr = StringUtil.ConvertToShort(values[i++]);
            OfficeId = values[i++];
            WorkstationId = values[i++];
            Uid = StringUtil.ConvertToInt(values[i++]);
            UiStatus = values[i++];
        }
    }
}
