/*
 * Holds one escrow credit record as plain get/set properties and converts it to and from a single
 * string. getString passes 24 of the properties, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each piece. setObject passes such a
 * string and the count 24 to stringDecryption, then assigns the returned pieces back by position.
 * The two methods share nothing but the properties, so their field order and count must stay in
 * step. The copy constructor duplicates every field of another instance.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// Public Class for Screening Thru Credit Dto Data.
    /// </summary>
    public class MvCustCrEscrowDto
    {
        #region Private Variable Declarations

        /// <summary>
        /// Backing fields for the properties below; each property reads and writes its field
        /// directly with no checks, so any value, including null strings, is accepted.
        /// </summary>
        private string appType;
        private int can;
        /// <summary>
        /// crAmtCur and crAmtPrev go into the getString string, while crAmtTran is only held in
        /// memory and copied by the copy constructor.
        /// </summary>
        private decimal crAmtCur;
        private decimal crAmtPrev;
        private decimal crAmtTran;
        private DateTime crDt;
        private DateTime createTs;
        private string createUserid;
        private int escrowNbr;
        private string escrowPayType;
        private string escrowStatInd;
        private int? finTransId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int payRefId;
        private string prePayInd;
        private int prePaySessionId;
        private string refundInd;
        private DateTime transDt;
        private string workstationId;
        private string officeId;
        private int? sessionNbr;
        private int? srvcTransId;
        /// <summary>
        /// crAmtCurUs, decritption, transactionType, cartId, invId and busName are not part of the
        /// getString/setObject string, so setObject never changes them and a fresh instance rebuilt
        /// from a string keeps their defaults.
        /// </summary>
        private decimal crAmtCurUs;
        private string decritption;
        private string transactionType;
        private string escrowReason;
        private string cartId;
        private int? invoiceId;
        private string invId;
        private string busName;
        #endregion Variables

        #region DTO Constructor Declarations

        /// <summary>
        /// Constructor to instantiate the Dto
        /// </summary>
        public MvCustCrEscrowDto()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="mvCustCrEscrow">An MvCustCrEscrowDto object to instantiate from.</param>
        public MvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrow)
        {
            // Copies every field one by one through the source's public properties; strings are
            // immutable and the rest are value types, so the copy shares nothing mutable with the
            // source. A null argument throws NullReferenceException at the first property read.
            this.appType = mvCustCrEscrow.AppType;
            this.can = mvCustCrEscrow.Can;
            this.crAmtCur = mvCustCrEscrow.CrAmtCur;
            this.crAmtPrev = mvCustCrEscrow.CrAmtPrev;
            this.crAmtTran = mvCustCrEscrow.CrAmtTran;
            this.crDt = mvCustCrEscrow.CrDt;
            this.createTs = mvCustCrEscrow.CreateTs;
            this.createUserid = mvCustCrEscrow.CreateUserid;
            this.escrowNbr = mvCustCrEscrow.EscrowNbr;
            this.escrowPayType = mvCustCrEscrow.EscrowPayType;
            this.escrowStatInd = mvCustCrEscrow.EscrowStatInd;
            this.finTransId = mvCustCrEscrow.FinTransId;
            this.lastUpdTs = mvCustCrEscrow.LastUpdTs;
            this.lastUpdUserid = mvCustCrEscrow.LastUpdUserid;
            this.payRefId = mvCustCrEscrow.PayRefId;
            this.prePayInd = mvCustCrEscrow.PrePayInd;
            this.prePaySessionId = mvCustCrEscrow.PrePaySessionId;
            this.refundInd = mvCustCrEscrow.RefundInd;
            this.transDt = mvCustCrEscrow.TransDt;
            this.workstationId = mvCustCrEscrow.WorkstationId;
            this.officeId = mvCustCrEscrow.OfficeId;
            this.sessionNbr = mvCustCrEscrow.SessionNbr;
            this.srvcTransId = mvCustCrEscrow.SrvcTransId;
            this.crAmtCurUs = mvCustCrEscrow.CrAmtCurUs;
            this.invId = mvCustCrEscrow.InvId;
            this.escrowReason = mvCustCrEscrow.EscrowReason;
            this.invoiceId = mvCustCrEscrow.InvoiceId;
            this.cartId = mvCustCrEscrow.CartId;
            this.transactionType = mvCustCrEscrow.TransactionType;
            this.decritption = mvCustCrEscrow.Decritption;
            this.busName = mvCustCrEscrow.BusName;
        }
        #endregion DTO Constructor Declarations

        #region DTO Field Members
        /// <summary>
        /// Each property below is a plain pass-through to its backing field; all of them except
        /// BusName carry [DataMember].
        /// </summary>
        [DataMember]
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        [DataMember]
        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        [DataMember]
        public decimal CrAmtCur
        {
            get { return crAmtCur; }
            set { crAmtCur = value; }
        }

        [DataMember]
        public decimal CrAmtPrev
        {
            get { return crAmtPrev; }
            set { crAmtPrev = value; }
        }

        [DataMember]
        public decimal CrAmtTran
        {
            get { return crAmtTran; }
            set { crAmtTran = value; }
        }

        [DataMember]
        public DateTime CrDt
        {
            get { return crDt; }
            set { crDt = value; }
        }

        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        [DataMember]
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        [DataMember]
        public int EscrowNbr
        {
            get { return escrowNbr; }
            set { escrowNbr = value; }
        }

        [DataMember]
        public string EscrowPayType
        {
            get { return escrowPayType; }
            set { escrowPayType = value; }
        }

        [DataMember]
        public string EscrowStatInd
        {
            get { return escrowStatInd; }
            set { escrowStatInd = value; }
        }

        [DataMember]
        public int? FinTransId
        {
            get { return finTransId; }
            set { finTransId = value; }
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        [DataMember]
        public int PayRefId
        {
            get { return payRefId; }
            set { payRefId = value; }
        }

        [DataMember]
        public string PrePayInd
        {
            get { return prePayInd; }
            set { prePayInd = value; }
        }

        [DataMember]
        public int PrePaySessionId
        {
            get { return prePaySessionId; }
            set { prePaySessionId = value; }
        }

        [DataMember]
        public string RefundInd
        {
            get { return refundInd; }
            set { refundInd = value; }
        }

        [DataMember]
        public DateTime TransDt
        {
            get { return transDt; }
            set { transDt = value; }
        }

        [DataMember]
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public int? SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        [DataMember]
        public int? SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }

        [DataMember]
        public decimal CrAmtCurUs
        {
            get { return crAmtCurUs; }
            set { crAmtCurUs = value; }
        }

        [DataMember]
        public string Decritption
        {
            get { return decritption; }
            set { decritption = value; }
        }

        [DataMember]
        public string TransactionType
        {
            get { return transactionType; }
            set { transactionType = value; }
        }

        [DataMember]
        public string EscrowReason
        {
            get { return escrowReason; }
            set { escrowReason = value; }
        }

        [DataMember]
        public string CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        [DataMember]
        public int? InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }

        [DataMember]
        public string InvId
        {
            get { return invId; }
            set { invId = value; }
        }

        /// <summary>
        /// BusName has no [DataMember] attribute and is also left out of getString and setObject.
        /// </summary>
        public string BusName
        {
            get { return busName; }
            set { busName = value; }
        }
        #endregion DTO Field Members
        /// <summary>
        /// get the string array and encrypt the data.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            // The result starts empty and grows by concatenation; each field adds its encrypted
            // text followed by "##", so a completed string ends with "##" and has 24 appended
            // separators.
            string tempString = "";
            DtoEncryptDecrypt stringEncDec = new DtoEncryptDecrypt();
            try
            {
                // Strings are trimmed before encryption and null becomes "", so a null and an
                // empty value are written identically and setObject cannot tell them apart; for
                // example "  A1 " is written as the encryption of "A1".
                tempString = tempString + stringEncDec.stringEncryption(this.AppType == null ? "" : this.AppType.Trim()) + "##";
                // Convert.ToString of a non-nullable int or decimal never returns null, so this
                // test and the matching ones for the amounts, PayRefId and PrePaySessionId always
                // take the Convert.ToString branch: Can = 0 is written as "0", not as an empty
                // field. Decimals are formatted with the current culture.
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.Can) == null ? "" : Convert.ToString(this.Can)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.CrAmtCur) == null ? "" : Convert.ToString(this.CrAmtCur)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.CrAmtPrev) == null ? "" : Convert.ToString(this.CrAmtPrev)) + "##";
                // A DateTime left at its default, DateTime.MinValue, is written as an empty field;
                // any other date goes through StringUtil.DateTimeToString. CreateTs, LastUpdTs and
                // TransDt follow the same rule.
                tempString = tempString + stringEncDec.stringEncryption(this.CrDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CrDt)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // As a plain int, EscrowNbr always yields digits, e.g. "0" when unset.
                tempString = tempString + stringEncDec.stringEncryption(this.EscrowNbr.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.EscrowPayType == null ? "" : this.EscrowPayType.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.EscrowStatInd == null ? "" : this.EscrowStatInd.Trim()) + "##";
                // FinTransId is an int?, so Convert.ToString of a null one returns "", and
                // ConvertToNullableInt in setObject reads that empty field back as null.
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.FinTransId) == null ? "" : Convert.ToString(this.FinTransId)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.PayRefId) == null ? "" : Convert.ToString(this.PayRefId)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.PrePayInd == null ? "" : this.PrePayInd.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(Convert.ToString(this.PrePaySessionId) == null ? "" : Convert.ToString(this.PrePaySessionId)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.RefundInd == null ? "" : this.RefundInd.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.TransDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.TransDt)) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Nullable<int>.ToString returns "" when there is no value, so a null SessionNbr
                // or SrvcTransId is written as an empty field, as FinTransId is.
                tempString = tempString + stringEncDec.stringEncryption(this.SessionNbr.ToString() == null ? "" : this.SessionNbr.ToString()) + "##";
                tempString = tempString + stringEncDec.stringEncryption(this.SrvcTransId.ToString() == null ? "" : this.SrvcTransId.ToString()) + "##";
                // EscrowReason is passed on untrimmed, unlike the other strings.
                tempString = tempString + stringEncDec.stringEncryption(this.EscrowReason == null ? "" : this.EscrowReason.ToString()) + "##";
                // InvoiceId is the 24th and last piece; a new field must be appended here, read at
                // the same position in setObject, and the count there raised to match.
                tempString = tempString + stringEncDec.stringEncryption(this.InvoiceId.ToString() == null ? "" : this.InvoiceId.ToString()) + "##";
            }
            catch (Exception e)
            {
                // Any exception from the encryptor or StringUtil reaches the caller, and no
                // partial string is returned.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Encrypted String
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of pieces getString writes, here 24; it is handed to
            // stringDecryption with the string.
            int Nfileurlfleids = 24;
            // This array is replaced by the one stringDecryption returns; if that array has fewer
            // than 24 elements, an IndexOutOfRangeException stops the assignments part way and
            // leaves the earlier properties already set.
            string[] fieldValue = new string[Nfileurlfleids];
            DtoEncryptDecrypt stringEncDec = new DtoEncryptDecrypt();
            try
            {
                // i walks the pieces in getString's order and each read advances it, so these
                // assignments cannot be reordered without changing getString too.
                int i = 0;
                fieldValue = stringEncDec.stringDecryption(tempString, Nfileurlfleids);

                // String properties take the decrypted piece as is; nothing here trims it or turns
                // an empty piece back into null.
                this.AppType = fieldValue[i++];
                // Numbers and dates are parsed through StringUtil helpers, whose handling of an
                // empty piece decides what an unset value becomes.
                this.Can = StringUtil.ConvertToInt(fieldValue[i++]);
                this.CrAmtCur = StringUtil.ConvertToDecimal(fieldValue[i++]);
                this.CrAmtPrev = StringUtil.ConvertToDecimal(fieldValue[i++]);
                this.CrDt = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.CreateUserid = fieldValue[i++];
                this.EscrowNbr = StringUtil.ConvertToInt(fieldValue[i++]);
                this.EscrowPayType = fieldValue[i++];
                this.EscrowStatInd = fieldValue[i++];
                // FinTransId, SessionNbr, SrvcTransId and InvoiceId are nullable, so an empty
                // field is read back as null.
                this.FinTransId = ConvertToNullableInt(fieldValue[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.LastUpdUserid = fieldValue[i++];
                this.PayRefId = StringUtil.ConvertToInt(fieldValue[i++]);
                this.PrePayInd = fieldValue[i++];
                this.PrePaySessionId = StringUtil.ConvertToInt(fieldValue[i++]);
                this.RefundInd = fieldValue[i++];
                this.TransDt = StringUtil.ConvertToDateTime(fieldValue[i++]);
                this.WorkstationId = fieldValue[i++];
                this.OfficeId = fieldValue[i++];
                this.SessionNbr = ConvertToNullableInt(fieldValue[i++]);
                this.SrvcTransId = ConvertToNullableInt(fieldValue[i++]);
                this.EscrowReason = fieldValue[i++];
                this.InvoiceId = ConvertToNullableInt(fieldValue[i++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Null or empty input yields null without parsing; any other text goes to
        /// StringUtil.ConvertToInt, so "" gives null while "42" is handed to ConvertToInt.
        /// </summary>
        private static int? ConvertToNullableInt(string value)
        {
            return string.IsNullOrEmpty(value) ? (int?)null : StringUtil.ConvertToInt(value);
        }
    }
}
