/*
 * Holds one cart record and converts part of it to a single text string and back. getString
 * encrypts sixteen of the twenty fields one by one with DtoEncryptDecrypt.stringEncryption, each
 * followed by "##". setObject asks stringDecryption for sixteen pieces of such a string and
 * assigns them by position in the same order. FinPayDt, InvoiceNbr, FinTransId and ProgramArea are
 * in neither the string nor the copy constructor, so they keep their defaults in any object built
 * either way. Adding a field to the string means changing both methods and the element count
 * together.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvCartDto
    {
        private DateTime cartExpDt;
        private int cartId;
        private string cartStatInd;
        private DateTime cartTs;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// escrowLckNbr is the only nullable number here, so it is the only numeric entry that can
        /// be empty in the string.
        /// </summary>
        private int? escrowLckNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private int payerCan;
        private string userId;
        private string workstationId;
        private string multipleInvAllowedF;
        private string _officeId;
        private DateTime finPayDt;
        private int invoiceNbr;
        private int finTransId;
        private string programArea;
        private int can;

        public MvCartDto() { }
        /// <summary>
        /// Copies the sixteen serialized fields from the source; a null source throws
        /// NullReferenceException when its first property is read.
        /// </summary>
        public MvCartDto(MvCartDto mvCart)
        {
            this.cartExpDt = mvCart.CartExpDt;
            this.cartId = mvCart.CartId;
            this.cartStatInd = mvCart.CartStatInd;
            this.cartTs = mvCart.CartTs;
            this.createTs = mvCart.CreateTs;
            this.createUserid = mvCart.CreateUserid;
            this.escrowLckNbr = mvCart.EscrowLckNbr;
            this.lastUpdTs = mvCart.LastUpdTs;
            this.lastUpdUserid = mvCart.LastUpdUserid;
            this.locId = mvCart.LocId;
            this.payerCan = mvCart.PayerCan;
            this.userId = mvCart.UserId;
            this.workstationId = mvCart.WorkstationId;
            this.MultipleInvAllowedF = mvCart.MultipleInvAllowedF;
            this.OfficeId = mvCart.OfficeId;
            this.Can = mvCart.Can;
        }

        //******* MvCart start Method ********\\
        public DateTime CartExpDt
        {
            get { return cartExpDt; }
            set { cartExpDt = value; }
        }

        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        public string CartStatInd
        {
            get { return cartStatInd; }
            set { cartStatInd = value; }
        }

        public DateTime CartTs
        {
            get { return cartTs; }
            set { cartTs = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public int? EscrowLckNbr
        {
            get { return escrowLckNbr; }
            set { escrowLckNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string LocId
        {
            get { return locId; }
            set { locId = value; }
        }

        public int PayerCan
        {
            get { return payerCan; }
            set { payerCan = value; }
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string MultipleInvAllowedF
        {
            get { return multipleInvAllowedF; }
            set { this.multipleInvAllowedF = value; }
        }
        public string OfficeId
        {
            get { return _officeId; }
            set { this._officeId = value; }
        }
        public DateTime FinPayDt
        {
            get { return finPayDt; }
            set { this.finPayDt = value; }
        }
        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }
        public int FinTransId
        {
            get { return finTransId; }
            set { this.finTransId = value; }
        }
        public string ProgramArea
        {
            get { return programArea; }
            set { this.programArea = value; }
        }
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        //******* MvCart end Method ********\\		

        public string getString()
        {
            string dtoString = "";

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                dtoString = dtoString + eDecrypt.stringEncryption(this.CartExpDt == DateTime.MinValue ? "" : this.CartExpDt.ToString()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.CartId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CartStatInd == null ? "" : this.CartStatInd.Trim()) + "##";
                // A CartTs of 09:15:30.250 is written as 09:15:30 in the culture's layout, so the
                // milliseconds are not in the string at all.
                dtoString = dtoString + eDecrypt.stringEncryption(this.CartTs == DateTime.MinValue ? "" : this.CartTs.ToString()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // Convert.ToString of a null int? returns an empty string, so a missing lock
                // number becomes an empty entry, while 5 becomes "5".
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.EscrowLckNbr)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                // LocId is passed on untrimmed, since Convert.ToString of a string returns it as
                // it is, so its spaces stay in the entry, unlike the other strings.
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.LocId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.PayerCan)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.MultipleInvAllowedF == null ? "" : this.MultipleInvAllowedF.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Can is the sixteenth and last entry, matching the count of 16 in setObject.
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
            }
            catch (Exception e)
            {
                // Failures from encryption or formatting go on to the caller, and no partial
                // string is returned.
                throw e;
            }
            return dtoString;
        }

        /// <summary>
        /// Overwrites the sixteen serialized properties from a getString string and leaves
        /// FinPayDt, InvoiceNbr, FinTransId and ProgramArea as they were.
        /// </summary>
        public void setObject(string tempString)
        {
            int element = 16;
            // Replaced by the result of stringDecryption before it is used.
            string[] strElement = new string[element];

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // 16 must stay equal to the number of entries getString writes.
                strElement = eDecrypt.stringDecryption(tempString, element);
                CartExpDt = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. CartId,
                // PayerCan and Can are always written as number text, so only a damaged or foreign
                // string fails here.
                CartId = Convert.ToInt32(strElement[i++]);
                CartStatInd = strElement[i++];
                CartTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                CreateUserid = strElement[i++];
                // Empty text, which getString writes for a null EscrowLckNbr, is read back as
                // null.
                string escrowText = strElement[i++];
                EscrowLckNbr = escrowText == "" ? (int?)null : Convert.ToInt32(escrowText);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                LastUpdUserid = strElement[i++];
                LocId = strElement[i++];
                PayerCan = Convert.ToInt32(strElement[i++]);
                UserId = strElement[i++];
                WorkstationId = strElement[i++];
                MultipleInvAllowedF = strElement[i++];
                OfficeId = strElement[i++];
                Can = Convert.ToInt32(strElement[i++]);
            }
            catch (Exception e)
            {
                // Properties assigned before a failing conversion keep their new values when the
                // exception reaches the caller.
                throw e;
            }
        }
    }
}
