/*
 * Holds one document row (account and permit keys, document type, path and file name, creating and
 * updating user, office) as plain properties, and turns it into a single "##"-joined string of
 * separately encrypted values and back. getString writes fifteen values in a fixed order, and
 * setObject decrypts a string through DtoEncryptDecrypt.stringDecryption and assigns the pieces
 * back by the same positions. CreateTs and DocumentStatus are not part of that string, so they
 * keep their previous values after setObject.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsWebProcessDocDto
    {
        private int accountNo;
        private string permitCd;
        private short permitCCYY;
        private short permitMM;
        private int seqNbr;
        private int supNbr;
        private int uid1;
        private string docType;
        private string path;
        private string fileName;
        private string workstationID;
        private string createUserId;
        /// <summary>
        /// Not written by getString and not read by setObject.
        /// </summary>
        private DateTime createTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        /// <summary>
        /// Like createTs, this value travels only through the property, not through the encoded
        /// string.
        /// </summary>
        private string documentStatus;

        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        public string PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public short PermitCCYY
        {
            get { return permitCCYY; }
            set { permitCCYY = value; }
        }

        public short PermitMM
        {
            get { return permitMM; }
            set { permitMM = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public int SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public int UID1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string DocType
        {
            get { return docType; }
            set { docType = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string WorkstationID
        {
            get { return workstationID; }
            set { workstationID = value; }
        }

        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string DocumentStatus
        {
            get { return documentStatus; }
            set { documentStatus = value; }
        }
       
        /// <summary>
        /// Encrypts each value on its own and appends "##" after it. Null strings become
        /// String.Empty and the others are trimmed; numeric keys are always written, so 0 appears
        /// as "0".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt mcsEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(AccountNo)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(PermitCd == null ? String.Empty : PermitCd.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(PermitCCYY)) + "##";
                // PermitMM.ToString() and Convert.ToString give the same text for a short, for
                // example 7 becomes "7".
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(PermitMM.ToString()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(UID1)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(DocType == null ? String.Empty : DocType.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Path == null ? String.Empty : Path.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(FileName == null ? String.Empty : FileName.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(WorkstationID == null ? String.Empty : WorkstationID.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(CreateUserId == null ? String.Empty : CreateUserId.Trim()) + "##";
                // Unlike the restriction DTO, the timestamp uses DateTime.ToString(), which
                // follows the current culture's default format. An unset value (DateTime.MinValue)
                // is sent as "".
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? String.Empty : LastUpdTs.ToString()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(LastUpdUserId == null ? String.Empty : LastUpdUserId.Trim()) + "##";
                // OfficeId is the fifteenth and last piece written.
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(OfficeId == null ? String.Empty : OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller, and the partly built string is dropped.
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Reads an encrypted string into the object
        /// </summary>
        public void setObject(string tempString)
        {
            // Passed to stringDecryption as the expected piece count. The assignments below read
            // positions 0 through 14.
            const int ARRAY_SIZE = 16;
            var strArray = new String[ARRAY_SIZE];
            DtoEncryptDecrypt mcsEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int intArrayPos = 0;
                // The array allocated above is replaced by the helper's result. The reads below
                // assume the pieces come in getString's order.
                strArray = mcsEncryptDecrypt.stringDecryption(tempString, ARRAY_SIZE);
                
                // AccountNo is parsed with Convert.ToInt32, which throws FormatException on
                // non-numeric text. The numeric fields after it go through StringUtil converters
                // instead.
                AccountNo = Convert.ToInt32(strArray[intArrayPos++]);
                PermitCd = strArray[intArrayPos++];
                // PermitCCYY and PermitMM are short fields, so they use the short converter.
                // Values written by getString always fit, because they came from shorts.
                PermitCCYY = StringUtil.ConvertToShort(strArray[intArrayPos++]);
                PermitMM = StringUtil.ConvertToShort(strArray[intArrayPos++]);
                SeqNbr = StringUtil.ConvertToInt(strArray[intArrayPos++]);
                SupNbr = StringUtil.ConvertToInt(strArray[intArrayPos++]);
                UID1 = StringUtil.ConvertToInt(strArray[intArrayPos++]);
                DocType = strArray[intArrayPos++];
                Path = strArray[intArrayPos++];
                FileName = strArray[intArrayPos++];
                WorkstationID = strArray[intArrayPos++];
                CreateUserId = strArray[intArrayPos++];
                // Position 12 holds the text written from LastUpdTs.ToString() or "".
                // StringUtil.ConvertToDateTime turns it back into a DateTime.
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[intArrayPos++]);
                LastUpdUserId = strArray[intArrayPos++];
                OfficeId = strArray[intArrayPos++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
