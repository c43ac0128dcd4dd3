/*
 * Holds one record of account, fee, FlExp, FlNbr, SupNbr and audit fields, and converts it to and
 * from a single encrypted text string. getString encrypts each value on its own with
 * DtoEncryptDecrypt and puts "##" after each one. setObject hands such a string to
 * stringDecryption and parses the returned tokens back into the properties by position. Both
 * methods rely on the same fixed field order, so a field that is added, removed or moved must
 * change in both in the same way. The copy constructor builds a second object holding the same
 * values.
 */
namespace Utility.Standard.Dto.IRP
{
    using System;
    using Utility.Standard.Util;

    public class McsIrSupFeeUsdDto
    {
        /// <summary>
        /// Until they are set, numeric fields are zero, lastUpdTs is DateTime.MinValue and string
        /// fields are null; getString writes the null strings and the MinValue timestamp as empty
        /// text.
        /// </summary>
        private int accountNbr;
        private decimal admFeeM;
        private string admFeeType;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private decimal oriFeeM;
        private short supNbr;
        private string waiveF;
        private string workStationId;

        public McsIrSupFeeUsdDto()
        {
        }

        /// <summary>
        /// Copies every field from the given object, reading through its properties, so a null
        /// argument throws NullReferenceException at the first read. Strings are immutable, so
        /// sharing them does not tie the two objects together.
        /// </summary>
        public McsIrSupFeeUsdDto(McsIrSupFeeUsdDto mcsIrSupFeeUsd)
        {
            this.accountNbr = mcsIrSupFeeUsd.AccountNbr;
            this.admFeeM = mcsIrSupFeeUsd.AdmFeeM;
            this.admFeeType = mcsIrSupFeeUsd.AdmFeeType;
            this.flExpCcyy = mcsIrSupFeeUsd.FlExpCcyy;
            this.flExpMm = mcsIrSupFeeUsd.FlExpMm;
            this.flNbr = mcsIrSupFeeUsd.FlNbr;
            this.lastUpdTs = mcsIrSupFeeUsd.LastUpdTs;
            this.lastUpdUserid = mcsIrSupFeeUsd.LastUpdUserid;
            this.officeId = mcsIrSupFeeUsd.OfficeId;
            this.oriFeeM = mcsIrSupFeeUsd.OriFeeM;
            this.supNbr = mcsIrSupFeeUsd.SupNbr;
            this.waiveF = mcsIrSupFeeUsd.WaiveF;
            this.workStationId = mcsIrSupFeeUsd.WorkStationId;
        }

        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public decimal AdmFeeM { get => admFeeM; set => admFeeM = value; }
        public string AdmFeeType { get => admFeeType; set => admFeeType = value; }
        public short FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }
        public short FlExpMm { get => flExpMm; set => flExpMm = value; }
        public short FlNbr { get => flNbr; set => flNbr = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public decimal OriFeeM { get => oriFeeM; set => oriFeeM = value; }
        public short SupNbr { get => supNbr; set => supNbr = value; }
        public string WaiveF { get => waiveF; set => waiveF = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Builds the result by encrypting each field separately and appending "##" after it, so
        /// the output always ends with "##". Numbers go through Convert.ToString, which uses the
        /// current culture; 12.5 can come out as "12,5" where the comma is the decimal mark, so
        /// setObject must run under a culture that parses it the same way.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(AdmFeeM)) + "##";
                // A null string is written the same as an empty one and other strings are trimmed;
                // " A " is written as "A", so padding does not reach the encrypted text.
                tempStr = tempStr + encryptDecrypt.stringEncryption(AdmFeeType == null ? "" : AdmFeeType.Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                // An unset timestamp is written as empty text, and any other is written with
                // DateTime.ToString in the current culture's default format.
                tempStr = tempStr + encryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(OriFeeM)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(WaiveF == null ? "" : WaiveF.Trim()) + "##";
                // Unlike the other strings, WorkStationId gets no null check and no trim, so
                // surrounding spaces are kept.
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                // The catch adds no handling and only rethrows; because it uses throw ex, the
                // stack trace the caller sees starts at this method.
                throw ex;
            }
            return tempStr;
        }

        /// <summary>
        /// Fills this object from a string in getString's layout: stringDecryption returns the
        /// decoded tokens, and each token is parsed into the property at the same position, with
        /// pos advancing by one per field.
        /// </summary>
        public void setObject(string tempString)
        {
            int totTokens = 14;
            string[] fieldTokens = new string[totTokens];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                fieldTokens = encryptDecrypt.stringDecryption(tempString, totTokens);
                // A numeric token must be valid number text: Convert throws FormatException on
                // empty or non-numeric text and OverflowException when the value is out of range,
                // for example 40000 into a short field. Fields assigned before the failing token
                // keep their new values.
                AccountNbr = Convert.ToInt32(fieldTokens[pos++]);
                AdmFeeM = Convert.ToDecimal(fieldTokens[pos++]);
                AdmFeeType = fieldTokens[pos++];
                FlExpCcyy = Convert.ToInt16(fieldTokens[pos++]);
                FlExpMm = Convert.ToInt16(fieldTokens[pos++]);
                FlNbr = Convert.ToInt16(fieldTokens[pos++]);
                // StringUtil.ConvertToDateTime receives the timestamp token, which getString
                // leaves empty when the value was DateTime.MinValue.
                LastUpdTs = StringUtil.ConvertToDateTime(fieldTokens[pos++]);
                LastUpdUserid = fieldTokens[pos++];
                OfficeId = fieldTokens[pos++];
                OriFeeM = Convert.ToDecimal(fieldTokens[pos++]);
                SupNbr = Convert.ToInt16(fieldTokens[pos++]);
                WaiveF = fieldTokens[pos++];
                WorkStationId = fieldTokens[pos++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
