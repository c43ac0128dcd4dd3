/*
 * Links one comment to a fuel-tax licence, location, return or amendment, and copies the link to
 * and from an encrypted text of seventeen "##"-terminated fields. getString gathers the values
 * into an array and encrypts each one. setObject decrypts them back by a running index, so the
 * array order in getString is the contract between the two. The get and set methods are thin
 * wrappers over the auto-properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// The link of a comment to a fuel-tax licence, location, return or amendment.
    /// </summary>
    [Serializable]
    public class McsCommentRelFtaxDto
    {
        public int CommentNbr { get; set; }

        public int AccountNbr { get; set; }

        public int LocNbr { get; set; }

        public int LocExpCcyy { get; set; }

        public int LocExpMM { get; set; }

        public int SupNbr { get; set; }

        public int ReturnYear { get; set; }

        public int ReturnQtr { get; set; }

        public string FuelType { get; set; }

        public int AmendNbr { get; set; }

        public string CommentType { get; set; }

        public string ApplicationType { get; set; }

        /// <summary>
        /// DateTime.MinValue here means unset: getString writes it as an empty field and setObject
        /// restores it.
        /// </summary>
        public DateTime CommentExpDt { get; set; }

        public string WorkStationId { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string OfficeId { get; set; }

        /// <summary>
        /// Returns the same value as the CommentNbr property; the wrapper adds no logic.
        /// </summary>
        public int getCommentNbr()
        {
            return CommentNbr;
        }

        public DateTime getLastUpdTs()
        {
            return LastUpdTs;
        }

        public string getLastUpdUserid()
        {
            return LastUpdUserid;
        }

        /// <summary>
        /// setLastUpdTs and setLastUpdUserid assign the properties directly; getString later writes
        /// LastUpdTs at index 14 and LastUpdUserid at index 15.
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            LastUpdTs = value;
        }

        public void setLastUpdUserid(string value)
        {
            LastUpdUserid = value;
        }

        /// <summary>
        /// Writes the seventeen fields, each encrypted and ending in "##", in the order setObject
        /// reads them; MinValue dates are written as empty fields.
        /// </summary>
        public string getString()
        {
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            // Numbers are converted with Convert.ToString and so are never null; only the string
            // entries can be null here, and the date entries can be empty.
            string[] fields = { Convert.ToString(CommentNbr), Convert.ToString(AccountNbr), Convert.ToString(LocNbr), Convert.ToString(LocExpCcyy),
                Convert.ToString(LocExpMM), Convert.ToString(SupNbr), Convert.ToString(ReturnYear), Convert.ToString(ReturnQtr), FuelType,
                Convert.ToString(AmendNbr), CommentType, ApplicationType, CommentExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CommentExpDt),
                WorkStationId, LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs), LastUpdUserid, OfficeId };
            string tempString = "";
            foreach (string field in fields)
            {
                // Every field is trimmed, so a FuelType of " D " is stored as "D" and the
                // surrounding spaces are lost on the round trip.
                tempString += dtoEncryptDecrypt.stringEncryption(field == null ? "" : field.Trim()) + "##";
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the object from a getString result.
        /// </summary>
        public void setObject(string tempString)
        {
            string[] f = new DtoEncryptDecrypt().stringDecryption(tempString, 17);
            int i = 0;
            // The nine number fields use Convert.ToInt32, which throws FormatException on an empty
            // or non-numeric entry.
            CommentNbr = Convert.ToInt32(f[i++]);
            AccountNbr = Convert.ToInt32(f[i++]);
            LocNbr = Convert.ToInt32(f[i++]);
            LocExpCcyy = Convert.ToInt32(f[i++]);
            LocExpMM = Convert.ToInt32(f[i++]);
            SupNbr = Convert.ToInt32(f[i++]);
            ReturnYear = Convert.ToInt32(f[i++]);
            ReturnQtr = Convert.ToInt32(f[i++]);
            FuelType = f[i++];
            AmendNbr = Convert.ToInt32(f[i++]);
            CommentType = f[i++];
            ApplicationType = f[i++];
            // f[i] is read twice in this expression, so the index is advanced on the next line
            // instead of inside it.
            CommentExpDt = f[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(f[i]);
            i++;
            WorkStationId = f[i++];
            // At index 14, an empty entry becomes DateTime.MinValue; any other entry is parsed by
            // StringUtil.ConvertToDateTime.
            LastUpdTs = f[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(f[i]);
            i++;
            LastUpdUserid = f[i++];
            OfficeId = f[i++];
        }
    }
}
