/*
 * Holds one pay-type line of a cash-drawer reconciliation, with its amounts, adjustment,
 * transaction type and currency, and converts it to and from one delimited string. getString
 * encrypts each of the nineteen values separately through DtoEncryptDecrypt.stringEncryption and
 * puts "##" after each. setObject decrypts the string into nineteen tokens and parses them back by
 * position. The first fourteen values run in alphabetical order of property name, and the last
 * five, PayTypeDesc through CurrencyType, are appended after them. Writer and reader must keep
 * that exact sequence.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvCdReconPayTypeDto
    {
        /// <summary>
        /// Decimals keep their scale when written, so 5.00m and 5m produce different tokens ("5.00"
        /// and "5"), though both parse back to equal values.
        /// </summary>
        private decimal adjAmt;
        /// <summary>
        /// Trimmed on write; a null reason and an empty one produce the same token.
        /// </summary>
        private String adjReason;
        private decimal amt;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        /// <summary>
        /// A plain int with no empty check on read, so its token must hold digits.
        /// </summary>
        private int maxFinTxnId;
        private String payType;
        private int reconId;
        private decimal totSysAmt;
        private String txnType;
        /// <summary>
        /// A short: setObject parses it with Convert.ToInt16, which throws OverflowException for a
        /// token above 32767 or below -32768.
        /// </summary>
        private short updCnt;
        private String workstationId;
        private String payTypeDesc;
        /// <summary>
        /// Held as text rather than a number, so its value is written trimmed and read back without
        /// any parsing.
        /// </summary>
        private String denominationCount;
        private String officeId;
        /// <summary>
        /// Read through StringUtil.ConvertToInt, while the other ints in this class go through
        /// Convert.ToInt32.
        /// </summary>
        private int priority_Order;
        private String currencyType;
        /// <summary>
        /// Leaves every decimal and int at 0, strings null and dates at DateTime.MinValue.
        /// </summary>
        public MvCdReconPayTypeDto()
        {
        }

        /// <summary>
        /// Copies all nineteen fields from another instance, decimals and dates by value and
        /// strings by reference; a null argument throws NullReferenceException.
        /// </summary>
        public MvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayType)
        {
            this.adjAmt = mvCdReconPayType.AdjAmt;
            this.adjReason = mvCdReconPayType.AdjReason;
            this.amt = mvCdReconPayType.Amt;
            this.createTs = mvCdReconPayType.CreateTs;
            this.createUserid = mvCdReconPayType.CreateUserid;
            this.lastUpdTs = mvCdReconPayType.LastUpdTs;
            this.lastUpdUserid = mvCdReconPayType.LastUpdUserid;
            this.maxFinTxnId = mvCdReconPayType.MaxFinTxnId;
            this.payType = mvCdReconPayType.PayType;
            this.reconId = mvCdReconPayType.ReconId;
            this.totSysAmt = mvCdReconPayType.TotSysAmt;
            this.txnType = mvCdReconPayType.TxnType;
            this.updCnt = mvCdReconPayType.UpdCnt;
            this.workstationId = mvCdReconPayType.WorkstationId;
            this.payTypeDesc = mvCdReconPayType.PayTypeDesc;
            this.denominationCount = mvCdReconPayType.DenominationCount;
            this.officeId = mvCdReconPayType.OfficeId;
            this.priority_Order = mvCdReconPayType.Priority_Order;
            this.currencyType = mvCdReconPayType.CurrencyType;
        }

        public decimal AdjAmt
        {
            get { return adjAmt; }
            set { adjAmt = value; }
        }

        public String AdjReason
        {
            get { return adjReason; }
            set { adjReason = value; }
        }

        public decimal Amt
        {
            get { return amt; }
            set { amt = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public int MaxFinTxnId
        {
            get { return maxFinTxnId; }
            set { maxFinTxnId = value; }
        }

        public String PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        public int ReconId
        {
            get { return reconId; }
            set { reconId = value; }
        }

        public decimal TotSysAmt
        {
            get { return totSysAmt; }
            set { totSysAmt = value; }
        }

        public String TxnType
        {
            get { return txnType; }
            set { txnType = value; }
        }

        public short UpdCnt
        {
            get { return updCnt; }
            set { updCnt = value; }
        }

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public String PayTypeDesc
        {
            get { return payTypeDesc; }
            set { payTypeDesc = value; }
        }
        public String DenominationCount
        {
            get { return denominationCount; }
            set { denominationCount = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        
        public int Priority_Order
        {
            get { return priority_Order; }
            set { priority_Order = value; }
        }
        public string CurrencyType {
            get { return currencyType; }
            set { currencyType = value; }
        }

        /// <summary>
        /// Appends nineteen tokens. Each encrypted value is followed by "##", the last one
        /// included, so a string from this method always ends with the separator.
        /// </summary>
        public string getString()
        {
            String strMvCdReconPayTypeDto = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Convert.ToString(decimal) uses the current culture, so 1234.5 becomes "1234.5"
                // or "1234,5" depending on it; setObject parses with the equally culture-dependent
                // Convert.ToDecimal.
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AdjAmt)) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.AdjReason == null ? "" : this.AdjReason.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Amt)) + "##";
                // A date at DateTime.MinValue goes out empty; any other uses the general format,
                // without milliseconds.
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.MaxFinTxnId)) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.PayType == null ? "" : this.PayType.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReconId)) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.TotSysAmt)) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.TxnType == null ? "" : this.TxnType.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.UpdCnt)) + "##";
         strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.PayTypeDesc == null ? "" : this.PayTypeDesc.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.DenominationCount == null ? "" : this.DenominationCount.Trim()) + "##";
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // Priority_Order is written with Convert.ToString like the other ints, so 0
                // becomes "0".
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Priority_Order)) + "##";
                // CurrencyType is the last token; a new value added after it here must also be
                // read after it in setObject.
                strMvCdReconPayTypeDto = strMvCdReconPayTypeDto + objDtoEncryptDecrypt.stringEncryption(this.CurrencyType == null ? "" : this.CurrencyType.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strMvCdReconPayTypeDto;
        }
        /// <summary>
        /// Reads tokens in write order. The 19 is the token count passed to stringDecryption.
        /// </summary>
        public void setObject(String tempString)
        {
            int iMvCdReconPayTypeDtoTokens = 19;
            // This preset array is discarded when the result of stringDecryption is assigned
            // below.
            String[] objMvCdReconPayTypeTokens = new String[iMvCdReconPayTypeDtoTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int iIndex = 0;
            objMvCdReconPayTypeTokens = objDtoEncryptDecrypt.stringDecryption(tempString, iMvCdReconPayTypeDtoTokens);
                // The first three tokens are parsed as decimal, string and decimal, for AdjAmt,
                // AdjReason and Amt as written.
                this.AdjAmt = Convert.ToDecimal(objMvCdReconPayTypeTokens[iIndex++]);
                this.AdjReason = objMvCdReconPayTypeTokens[iIndex++];
                this.Amt = Convert.ToDecimal(objMvCdReconPayTypeTokens[iIndex++]);
                this.CreateTs = StringUtil.ConvertToDateTime(objMvCdReconPayTypeTokens[iIndex++]);
                this.CreateUserid = objMvCdReconPayTypeTokens[iIndex++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(objMvCdReconPayTypeTokens[iIndex++]);
                this.LastUpdUserid = objMvCdReconPayTypeTokens[iIndex++];
                this.MaxFinTxnId = Convert.ToInt32(objMvCdReconPayTypeTokens[iIndex++]);
                this.PayType = objMvCdReconPayTypeTokens[iIndex++];
                this.ReconId = Convert.ToInt32(objMvCdReconPayTypeTokens[iIndex++]);
                this.TotSysAmt = Convert.ToDecimal(objMvCdReconPayTypeTokens[iIndex++]);
                this.TxnType = objMvCdReconPayTypeTokens[iIndex++];
                // If this throws, the catch rethrows it after the thirteen earlier properties have
                // already been set.
                this.UpdCnt = Convert.ToInt16(objMvCdReconPayTypeTokens[iIndex++]);
                this.WorkstationId = objMvCdReconPayTypeTokens[iIndex++];
                this.PayTypeDesc = objMvCdReconPayTypeTokens[iIndex++];
                // DenominationCount stays text, so no parse can fail here.
                this.DenominationCount = objMvCdReconPayTypeTokens[iIndex++];
                this.OfficeId = objMvCdReconPayTypeTokens[iIndex++];
                this.Priority_Order =StringUtil.ConvertToInt(objMvCdReconPayTypeTokens[iIndex++]);
                this.CurrencyType = objMvCdReconPayTypeTokens[iIndex++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
