/*
 * Extends the cash-drawer record with a history timestamp and an integer uid, and converts the
 * whole record to and from one delimited string. getString passes each value on its own through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after it, so the separators stay outside the
 * encrypted text. setObject hands the full string and a token count to stringDecryption and
 * assigns the returned tokens to properties by position. The copy constructor writes the two new
 * fields directly and sets every inherited value through the base class properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvCashDrHistDto : MvCashDrDto
    {
        /// <summary>
        /// Backs HistTs; while it holds its default of DateTime.MinValue, getString writes an empty
        /// token in its place.
        /// </summary>
        private DateTime histTs;
        /// <summary>
        /// Backs Uid; its default of 0 is written by getString as "0", not as an empty token.
        /// </summary>
        private int uid;

        public MvCashDrHistDto()
        {
        }

        /// <summary>
        /// Copies the listed values from another history record, value types by value and strings
        /// by reference; a null argument throws NullReferenceException on the first property read.
        /// </summary>
        public MvCashDrHistDto(MvCashDrHistDto mvCashDrHist)
        {
            this.BusDt = mvCashDrHist.BusDt;
            this.CashDrId = mvCashDrHist.CashDrId;
            this.CreateTs = mvCashDrHist.CreateTs;
            this.CreateUserid = mvCashDrHist.CreateUserid;
            this.DrStat = mvCashDrHist.DrStat;
            this.EndFlAmtCad = mvCashDrHist.EndFlAmtCad;
            this.histTs = mvCashDrHist.HistTs;
            this.LastUpdTs = mvCashDrHist.LastUpdTs;
            this.LastUpdUserid = mvCashDrHist.LastUpdUserid;
            this.LocId = mvCashDrHist.LocId;
            this.StartFlAmtCad = mvCashDrHist.StartFlAmtCad;
            this.uid = mvCashDrHist.Uid;
            this.UserId = mvCashDrHist.UserId;
            this.WorkstationId = mvCashDrHist.WorkstationId;
            this.EndFlAmtUsd = mvCashDrHist.EndFlAmtUsd;
            this.StartFlAmtUsd = mvCashDrHist.StartFlAmtUsd;
            this.OfficeId = mvCashDrHist.OfficeId;
            this.BankCd = mvCashDrHist.BankCd;
        }
        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }
        }

        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Builds the token string from fourteen values in alphabetical order of property name,
        /// BusDt through WorkstationId, followed by StartFlAmtUsd, OfficeId and EndFlAmtUsd. Every
        /// token, the last one included, is followed by "##", so the 17 tokens give 17 separators.
        /// </summary>
        public string getString()
        {
            string strMvCashDrHistDto = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // An unset date (DateTime.MinValue) becomes an empty token; any other date uses
                // DateTime.ToString in the current culture, whose general format has no fractional
                // seconds, so 10:15:30.250 is written as 10:15:30.
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.BusDt == DateTime.MinValue ? "" : this.BusDt.ToString()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CashDrId)) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // Null becomes an empty token and other values are trimmed, so null, "" and "  "
                // all produce the same token.
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.DrStat == null ? "" : this.DrStat.Trim()) + "##";
                // Decimals keep their scale through Convert.ToString, so 12.50m is written as
                // 12.50 in a culture that uses a period.
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EndFlAmtCad)) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.HistTs == DateTime.MinValue ? "" : this.HistTs.ToString()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LocId)) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.StartFlAmtCad)) + "##";
                // Uid is written here, between StartFlAmtCad and UserId, so setObject has to read
                // it at that same position.
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Uid)) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.StartFlAmtUsd)) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                strMvCashDrHistDto = strMvCashDrHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EndFlAmtUsd)) + "##";


            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strMvCashDrHistDto;
        }
        /// <summary>
        /// Assigns the decrypted tokens to properties purely by position, because the stream
        /// carries no field names. If a token fails to convert, Convert throws and the catch
        /// rethrows, and every property assigned before it keeps its new value.
        /// </summary>
        public void setObject(String tempString)
        {
            int iMvCashDrHistDtoTokens = 18;
            // The array made here is replaced by the one stringDecryption returns, so its preset
            // length does not limit what is read.
            String[] objMvCashDrHistTokens = new String[iMvCashDrHistDtoTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int iIndex = 0;
                objMvCashDrHistTokens = objDtoEncryptDecrypt.stringDecryption(tempString, iMvCashDrHistDtoTokens);
                this.BusDt = StringUtil.ConvertToDateTime(objMvCashDrHistTokens[iIndex++]);
                // Convert.ToInt32 throws FormatException on an empty token rather than returning
                // 0; getString always passes digits for CashDrId.
                this.CashDrId = Convert.ToInt32(objMvCashDrHistTokens[iIndex++]);
                this.CreateTs = StringUtil.ConvertToDateTime(objMvCashDrHistTokens[iIndex++]);
                this.CreateUserid = objMvCashDrHistTokens[iIndex++];
                this.DrStat = objMvCashDrHistTokens[iIndex++];
                this.EndFlAmtCad = Convert.ToDecimal(objMvCashDrHistTokens[iIndex++]);
                this.HistTs = StringUtil.ConvertToDateTime(objMvCashDrHistTokens[iIndex++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(objMvCashDrHistTokens[iIndex++]);
                this.LastUpdUserid = objMvCashDrHistTokens[iIndex++];
                this.LocId = objMvCashDrHistTokens[iIndex++];
                this.StartFlAmtCad = Convert.ToDecimal(objMvCashDrHistTokens[iIndex++]);
                this.Uid = Convert.ToInt32(objMvCashDrHistTokens[iIndex++]);
                this.UserId = objMvCashDrHistTokens[iIndex++];
                this.WorkstationId = objMvCashDrHistTokens[iIndex++];
                this.EndFlAmtUsd = Convert.ToDecimal(objMvCashDrHistTokens[iIndex++]);
                this.StartFlAmtUsd =Convert.ToDecimal(objMvCashDrHistTokens[iIndex++]);
                this.OfficeId =Convert.ToString(objMvCashDrHistTokens[iIndex++]);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
