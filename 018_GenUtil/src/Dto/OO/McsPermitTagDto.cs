/*
 * Carries one permit-to-tag link and converts it to and from a single string. getString passes
 * each of the eleven values through DtoEncryptDecrypt.stringEncryption on its own and appends "##"
 * after each one. setObject hands the whole string back to stringDecryption with a count of eleven
 * and reads the resulting array by position. The two methods therefore depend on listing the
 * fields in the same order. Adding, removing or reordering a field in one method without the other
 * shifts every later value.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class McsPermitTagDto
    {
        public int AccountNbr { get; set; }
        public string PermitCd { get; set; }
        public int PermitCcyy { get; set; }
        public int PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public int SupNbr { get; set; }
        public int TagUid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }

        /// <summary>
        /// A null string is written as an empty value and any other string is trimmed. A LastUpdTs
        /// equal to DateTime.MinValue is written as empty. A trailing "##" follows the last field
        /// as well. Any exception from encryption or conversion reaches the caller.
        /// </summary>
        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                str = str + encDecObj.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
                str = str + encDecObj.stringEncryption(PermitCd == null ? string.Empty : PermitCd.Trim()) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(PermitMm)) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(TagUid)) + "##";
                str = str + encDecObj.stringEncryption(LastUpdTs == System.DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                str = str + encDecObj.stringEncryption(LastUpdUserId == null ? string.Empty : LastUpdUserId.Trim()) + "##";
                str = str + encDecObj.stringEncryption(OfficeId == null ? string.Empty : OfficeId.Trim()) + "##";
                str = str + encDecObj.stringEncryption(WorkstationId == null ? string.Empty : WorkstationId.Trim()) + "##";
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return str;
        }

        public void setObject(string tempString)
        {
            int attrLen = 11;
            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                // Positions run from AccountNbr at 0 through WorkstationId at 10. Convert.ToInt32
                // throws FormatException when a numeric slot holds non-digit text.
                int cnt = 0;
                string[] tempStringArray = encDecObj.stringDecryption(tempString, attrLen);
                AccountNbr = System.Convert.ToInt32(tempStringArray[cnt++]);
                PermitCd = tempStringArray[cnt++];
                PermitCcyy = System.Convert.ToInt32(tempStringArray[cnt++]);
                PermitMm = System.Convert.ToInt32(tempStringArray[cnt++]);
                SeqNbr = System.Convert.ToInt32(tempStringArray[cnt++]);
                SupNbr = System.Convert.ToInt32(tempStringArray[cnt++]);
                TagUid = System.Convert.ToInt32(tempStringArray[cnt++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempStringArray[cnt++]);
                LastUpdUserId = tempStringArray[cnt++];
                OfficeId = tempStringArray[cnt++];
                WorkstationId = tempStringArray[cnt++];
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
