/*
 * Carries the values of one suspension letter and turns them into, or rebuilds them from, a single
 * encrypted text. getString encrypts each of the seventeen values on its own, in a fixed order,
 * and follows each with "##". setObject passes such a text to DtoEncryptDecrypt.stringDecryption
 * and assigns the returned entries back in that same order, so the two methods must always be
 * changed together. The copy constructor makes a field-by-field duplicate, and each serializing
 * method creates its own DtoEncryptDecrypt.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IRP
{
    public class SuspensionLetterDto
    {
        private int accountNbr;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private int invoiceNbr;
        /// <summary>
        /// Reads DateTime.MinValue until set. getString writes that value as empty text instead of
        /// a date, and the same applies to letterDt.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private DateTime letterDt;
        private String letterType;
        private String letterVariable1;
        private String letterVariable2;
        private String letterVariable3;
        private String letterVariable4;
        private String officeId;
        private short supNbr;
        /// <summary>
        /// Converted with the current culture both when written and when read. For example, 12.5
        /// can become "12,5" under a culture that uses a decimal comma, so both sides must run
        /// under the same culture.
        /// </summary>
        private decimal totalAmtDue;
        private String workStationId;

        public SuspensionLetterDto()
        {

        }

        /// <summary>
        /// Copies every value from the given instance through its properties, so passing null
        /// throws NullReferenceException at the first read. Strings are immutable, so sharing their
        /// references still leaves the two instances independent.
        /// </summary>
        public SuspensionLetterDto(SuspensionLetterDto SuspensionLetterDto)
        {
            this.accountNbr = SuspensionLetterDto.AccountNbr;
            this.flExpCcyy = SuspensionLetterDto.FlExpCcyy;
            this.flExpMm = SuspensionLetterDto.FlExpMm; 
            this.flNbr = SuspensionLetterDto.FlNbr;
            this.invoiceNbr = SuspensionLetterDto.InvoiceNbr;
            this.lastUpdTs = SuspensionLetterDto.LastUpdTs;
            this.lastUpdUserid = SuspensionLetterDto.LastUpdUserid;
            this.letterDt = SuspensionLetterDto.LetterDt;
            this.letterType = SuspensionLetterDto.LetterType;
            this.letterVariable1 = SuspensionLetterDto.LetterVariable1;
            this.letterVariable2 = SuspensionLetterDto.LetterVariable2;
            this.letterVariable3 = SuspensionLetterDto.LetterVariable3;
            this.letterVariable4 = SuspensionLetterDto.LetterVariable4;
            this.officeId = SuspensionLetterDto.OfficeId;
            this.supNbr = SuspensionLetterDto.SupNbr;
            this.totalAmtDue = SuspensionLetterDto.TotalAmtDue;
            this.workStationId = SuspensionLetterDto.WorkStationId;
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }

        public short FlExpMm
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }

        

        public short FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }


        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }


        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }


        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }


        public DateTime LetterDt
        {
            get { return letterDt; }
            set { this.letterDt = value; }
        }


        public String LetterType
        {
            get { return letterType; }
            set { this.letterType = value; }
        }


        public String LetterVariable1
        {
            get { return letterVariable1; }
            set { this.letterVariable1 = value; }
        }


        public String LetterVariable2
        {
            get { return letterVariable2; }
            set { this.letterVariable2 = value; }
        }



        public String LetterVariable3
        {
            get { return letterVariable3; }
            set { this.letterVariable3 = value; }
        }


        public String LetterVariable4
        {
            get { return letterVariable4; }
            set { this.letterVariable4 = value; }
        }


        public String OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }


        public short SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }


        public decimal TotalAmtDue
        {
            get { return totalAmtDue; }
            set { this.totalAmtDue = value; }
        }


        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        /// <summary>
        /// Builds the encrypted text one value at a time. Each value is turned into a string,
        /// encrypted, and followed by "##", so the result ends with the separator. Numbers go
        /// through Convert.ToString without padding, so a FlExpMm of 3 is written as "3". Text
        /// values are trimmed, and null becomes empty text, so an OfficeId of "  A1 " is encrypted
        /// as "A1".
        /// </summary>
        public string getString()
        { 
            string tempString = "";
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.InvoiceNbr)) + "##";
                // DateTime.MinValue stands for an unset date and is written as empty text. Any
                // other date uses DateTime.ToString, which follows the current culture.
                tempString = tempString + enDec.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterDt == DateTime.MinValue ? "" : this.LetterDt.ToString())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterType == null ? "" : this.LetterType.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterVariable1 == null ? "" : this.LetterVariable1.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterVariable2 == null ? "" : this.LetterVariable2.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterVariable3 == null ? "" : this.LetterVariable3.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.LetterVariable4 == null ? "" : this.LetterVariable4.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.TotalAmtDue)) + "##";
                // Unlike the other text values, WorkStationId goes through Convert.ToString with
                // no trim, so any surrounding spaces are kept in the output.
                tempString = tempString + enDec.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";              
                

            }
            catch (Exception ex)
            {
                // Any failure in conversion or encryption reaches the caller, and no partial text
                // is returned.
                throw ex;
            }
            

            return tempString;
        }

        /// <summary>
        /// Rebuilds this instance from text produced by getString. The decryptor is asked for 18
        /// entries, and index j reads them in exactly the order getString writes them. Reordering a
        /// line in either method shifts every later value into the wrong field.
        /// </summary>
        public void setObject(string tempString)
        {
            int decryptLength = 18;
            string[] tempStr = new string[decryptLength];

            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            try
            {
                Int32 j = 0;
                tempStr = enDec.stringDecryption(tempString, decryptLength);

                // Each value is assigned as soon as its entry converts. If a later entry fails,
                // the values assigned before it stay changed. For example, an empty SupNbr makes
                // Convert.ToInt16 throw FormatException, and "40000" makes it throw
                // OverflowException because a short holds at most 32767.
                this.AccountNbr = Convert.ToInt32(tempStr[j++]); 
                this.FlExpCcyy = Convert.ToInt16(tempStr[j++]);
                this.FlExpMm = Convert.ToInt16(tempStr[j++]);
                this.FlNbr = Convert.ToInt16(tempStr[j++]);
                this.InvoiceNbr = Convert.ToInt32(tempStr[j++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempStr[j++]);
                // Text entries are stored as the decryptor returns them, with no further trim.
                this.LastUpdUserid = tempStr[j++]; 
                this.LetterDt = StringUtil.ConvertToDateTime(tempStr[j++]);
                this.LetterType = tempStr[j++];
                this.LetterVariable1 = tempStr[j++];
                this.LetterVariable2 = tempStr[j++];
                this.LetterVariable3 = tempStr[j++];
                this.LetterVariable4 = tempStr[j++];
                this.OfficeId = tempStr[j++];
                this.SupNbr = Convert.ToInt16(tempStr[j++]);
                // Parsed with the current culture, matching how getString wrote the value.
                this.TotalAmtDue = Convert.ToDecimal(tempStr[j++]);
                this.WorkStationId = tempStr[j++]; 
            }
            catch (Exception ex)
            {
                // The exception reaches the caller after any earlier assignments have already
                // taken effect.
                throw ex;
            }
        }
    }
}
