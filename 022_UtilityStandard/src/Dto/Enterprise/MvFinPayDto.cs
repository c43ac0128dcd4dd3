/*
 * Holds one payment record in mutable properties and turns it into a "##"-delimited string of
 * encrypted fields, then reads such a string back. getString encrypts each property's text with
 * DtoEncryptDecrypt in a fixed order. setObject asks stringDecryption for an array of length 21
 * and assigns the first 20 entries back in that same order. The two methods match fields only by
 * position, so a property added or moved must change both in the same way. The copy constructor
 * copies every property from another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvFinPayDto
    {
        /// <summary>
        /// Leaves every field at its default: ints and decimals 0, strings null, EscrowNbr null and
        /// dates DateTime.MinValue. getString writes the null strings and MinValue dates as empty
        /// fields.
        /// </summary>
        public MvFinPayDto() { }

        /// <summary>
        /// Copies all 20 properties one by one; a null argument throws NullReferenceException on
        /// the first access. A property added to the class must also be added here, or copies
        /// silently keep its default.
        /// </summary>
        public MvFinPayDto(MvFinPayDto mvFinPay)
        {
            CashDrId = mvFinPay.CashDrId;
            CreateTs = mvFinPay.CreateTs;
            CreateUserid = mvFinPay.CreateUserid;
            EscrowNbr = mvFinPay.EscrowNbr;
            FinPayAmtCad = mvFinPay.FinPayAmtCad;
            FinPayAmtUsd = mvFinPay.FinPayAmtUsd;
            FinPayDt = mvFinPay.FinPayDt;
            FinPayTransDt = mvFinPay.FinPayTransDt;
            FinTransId = mvFinPay.FinTransId;
            LastUpdTs = mvFinPay.LastUpdTs;
            LastUpdUserid = mvFinPay.LastUpdUserid;
            PayCan = mvFinPay.PayCan;
            PayRefId = mvFinPay.PayRefId;
            ReconId = mvFinPay.ReconId;
            WorkstationId = mvFinPay.WorkstationId;
            OfficeId = mvFinPay.OfficeId;
            SessionNbr = mvFinPay.SessionNbr;
            SrvcTransId = mvFinPay.SrvcTransId;
            ElecDelTypeInd = mvFinPay.ElecDelTypeInd;
            PrinterName = mvFinPay.PrinterName;
        }
        #region Properties
        private int sessionNbr;
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        private int srvcTransId;
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }

        private string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private int cashDrId;
        public int CashDrId
        {
            get { return cashDrId; }
            set { cashDrId = value; }
        }

        private DateTime createTs;
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        private string createUserid;
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        /// <summary>
        /// Nullable, unlike the other ids; the null case is written as an empty field and read back
        /// as null.
        /// </summary>
        private int? escrowNbr;
        public int? EscrowNbr
        {
            get { return escrowNbr; }
            set { escrowNbr = value; }
        }

        private decimal finPayAmtCad;
        public decimal FinPayAmtCad
        {
            get { return finPayAmtCad; }
            set { finPayAmtCad = value; }
        }


        private decimal finPayAmtUsd;
        public decimal FinPayAmtUsd
        {
            get { return finPayAmtUsd; }
            set { finPayAmtUsd = value; }
        }

        private DateTime finPayDt;
        public DateTime FinPayDt
        {
            get { return finPayDt; }
            set { finPayDt = value; }
        }

        private DateTime finPayTransDt;
        public DateTime FinPayTransDt
        {
            get { return finPayTransDt; }
            set { finPayTransDt = value; }
        }

        private int finTransId;
        public int FinTransId
        {
            get { return finTransId; }
            set { finTransId = value; }
        }

        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        private string lastUpdUserid;
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        private int payCan;
        public int PayCan
        {
            get { return payCan; }
            set { payCan = value; }
        }

        private int payRefId;
        public int PayRefId
        {
            get { return payRefId; }
            set { payRefId = value; }
        }

        private int reconId;
        public int ReconId
        {
            get { return reconId; }
            set { reconId = value; }
        }

        private string workstationId;
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        private string elecDelTypeInd;

        public string ElecDelTypeInd
        {
            get { return elecDelTypeInd; }
            set { elecDelTypeInd = value; }
        }

        private string printerName;
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        #endregion Properties

        /// <summary>
        /// Each field is encrypted on its own and then followed by "##", so the result ends with a
        /// trailing "##". A new DtoEncryptDecrypt is made on every call.
        /// </summary>
        public string getString()
        {
            string returnString = "";
            DtoEncryptDecrypt EncDecr = new DtoEncryptDecrypt();
            try
            {
                // Convert.ToString on an int uses the current culture, and setObject reads it back
                // with Convert.ToInt32.
                returnString += EncDecr.stringEncryption(Convert.ToString(CashDrId)) + "##";
                // DateTime.MinValue, the unset value, is written as an empty field. Any other date
                // uses ToString() in the current culture's format, so reading it back depends on
                // what StringUtil.ConvertToDateTime accepts.
                returnString += EncDecr.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                // Surrounding spaces are trimmed, so " ab " reads back as "ab", not the stored
                // value.
                returnString += EncDecr.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // Convert.ToString on a null int? yields an empty string, which gives the empty
                // field that setObject turns back into null.
                returnString += EncDecr.stringEncryption(Convert.ToString(EscrowNbr)) + "##";
                // Uses the current culture's decimal separator, so 12.5 becomes "12.5" under en-US
                // and "12,5" under fr-FR. Convert.ToDecimal in setObject parses with the culture
                // in force when it runs.
                returnString += EncDecr.stringEncryption(Convert.ToString(FinPayAmtCad)) + "##";
                returnString += EncDecr.stringEncryption(Convert.ToString(FinPayAmtUsd)) + "##";
                returnString += EncDecr.stringEncryption(FinPayDt == DateTime.MinValue ? "" : FinPayDt.ToString()) + "##";
                returnString += EncDecr.stringEncryption(FinPayTransDt == DateTime.MinValue ? "" : FinPayTransDt.ToString()) + "##";
                returnString += EncDecr.stringEncryption(Convert.ToString(FinTransId)) + "##";
                returnString += EncDecr.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                returnString += EncDecr.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                returnString += EncDecr.stringEncryption(Convert.ToString(PayCan)) + "##";
                returnString += EncDecr.stringEncryption(Convert.ToString(PayRefId)) + "##";
                returnString += EncDecr.stringEncryption(Convert.ToString(ReconId)) + "##";
                returnString += EncDecr.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                returnString += EncDecr.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // SrvcTransId and SessionNbr are written here after OfficeId, the same order
                // setObject reads them in.
                returnString += EncDecr.stringEncryption(this.SrvcTransId.ToString()) + "##";
                returnString += EncDecr.stringEncryption(this.SessionNbr.ToString()) + "##";
                // Unlike the other strings, these last two are written without trimming.
                returnString += EncDecr.stringEncryption(this.ElecDelTypeInd == null ? "" : this.ElecDelTypeInd) + "##";
                returnString += EncDecr.stringEncryption(this.PrinterName == null ? "" : this.PrinterName) + "##";
            }
            catch (Exception ex)
            {
                // Any failure in encryption or formatting reaches the caller, and no partial
                // string is returned.
                throw ex;
            }
            return returnString;
        }

        /// <summary>
        /// Overwrites every property on this instance in place. Fields are assigned one at a time,
        /// so an exception partway leaves the earlier properties already changed.
        /// </summary>
        public void setObject(string tempString)
        {
            // getString writes 20 fields; the code below reads indexes 0 through 19 of the
            // returned array.
            int stringLength = 21;
            string[] tempArray = new string[stringLength];
            DtoEncryptDecrypt EncDecr = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The array built above is replaced by the one stringDecryption returns.
                tempArray = EncDecr.stringDecryption(tempString, stringLength);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric field, so
                // every int field must hold digits. Only EscrowNbr is checked for empty first.
                CashDrId = Convert.ToInt32(tempArray[index++]);
                CreateTs = StringUtil.ConvertToDateTime(tempArray[index++]);
                // String fields are taken as decrypted with no null check, so a null written by
                // getString as an empty field is not turned back into null here.
                CreateUserid = tempArray[index++];
                // An empty field sets EscrowNbr back to null, matching the empty string that
                // getString writes for a null EscrowNbr.
                string escrowText = tempArray[index++];
                EscrowNbr = string.IsNullOrEmpty(escrowText) ? (int?)null : Convert.ToInt32(escrowText);
                FinPayAmtCad = Convert.ToDecimal(tempArray[index++]);
                FinPayAmtUsd = Convert.ToDecimal(tempArray[index++]);
                FinPayDt = StringUtil.ConvertToDateTime(tempArray[index++]);
                FinPayTransDt = StringUtil.ConvertToDateTime(tempArray[index++]);
                FinTransId = Convert.ToInt32(tempArray[index++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[index++]);
                LastUpdUserid = tempArray[index++];
                PayCan = Convert.ToInt32(tempArray[index++]);
                PayRefId = Convert.ToInt32(tempArray[index++]);
                ReconId = Convert.ToInt32(tempArray[index++]);
                WorkstationId = tempArray[index++];
                OfficeId = tempArray[index++];
                SrvcTransId = Convert.ToInt32(tempArray[index++]);
                SessionNbr = Convert.ToInt32(tempArray[index++]);
                ElecDelTypeInd = tempArray[index++];
                // Index 19, the last field getString writes; the order above must stay in step
                // with getString.
                PrinterName= tempArray[index++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
