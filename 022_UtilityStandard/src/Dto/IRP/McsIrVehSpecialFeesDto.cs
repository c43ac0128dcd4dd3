/*
 * Holds one record of account, CreditM, IrpFeeM, FeeType, Jur, FlExp, FlNbr, SupNbr, VehId and
 * audit fields, and converts it to and from one encrypted text string. getString encrypts the 12
 * values one by one with DtoEncryptDecrypt, each followed by "##". setObject asks stringDecryption
 * for 12 tokens and parses them back by position in that same order. The fields are protected
 * rather than private, so a derived class can change them directly without going through the
 * properties.
 */
namespace Utility.Standard.Dto.IRP
{
    using System;
    using Utility.Standard.Util;

    public class McsIrVehSpecialFeesDto
    {
        /// <summary>
        /// Protected fields can be written by derived classes with no property involved. Unset
        /// values are zero, null or DateTime.MinValue, which getString turns into "0" or empty
        /// text.
        /// </summary>
        protected int accountNbr;
        protected decimal creditM;
        protected string feeType;
        protected short flExpCcyy;
        protected short flExpMm;
        protected short flNbr;
        protected decimal irpFeeM;
        protected string jur;
        protected DateTime lastUpdTs;
        protected string lastUpdUserid;
        protected short supNbr;
        protected int vehId;

        public McsIrVehSpecialFeesDto()
        {
        }

        /// <summary>
        /// Copies all 12 fields from the source through its properties; a null source throws
        /// NullReferenceException, and a new field must be added here too or the copy keeps its
        /// default.
        /// </summary>
        public McsIrVehSpecialFeesDto(McsIrVehSpecialFeesDto mcsIrVehSpecialFees)
        {
            this.accountNbr = mcsIrVehSpecialFees.AccountNbr;
            this.creditM = mcsIrVehSpecialFees.CreditM;
            this.feeType = mcsIrVehSpecialFees.FeeType;
            this.flExpCcyy = mcsIrVehSpecialFees.FlExpCcyy;
            this.flExpMm = mcsIrVehSpecialFees.FlExpMm;
            this.flNbr = mcsIrVehSpecialFees.FlNbr;
            this.irpFeeM = mcsIrVehSpecialFees.IrpFeeM;
            this.jur = mcsIrVehSpecialFees.Jur;
            this.lastUpdTs = mcsIrVehSpecialFees.LastUpdTs;
            this.lastUpdUserid = mcsIrVehSpecialFees.LastUpdUserid;
            this.supNbr = mcsIrVehSpecialFees.SupNbr;
            this.vehId = mcsIrVehSpecialFees.VehId;
        }

        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public decimal CreditM { get => creditM; set => creditM = value; }
        public string FeeType { get => feeType; set => feeType = value; }
        public short FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }
        public short FlExpMm { get => flExpMm; set => flExpMm = value; }
        public short FlNbr { get => flNbr; set => flNbr = value; }
        public decimal IrpFeeM { get => irpFeeM; set => irpFeeM = value; }
        public string Jur { get => jur; set => jur = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public short SupNbr { get => supNbr; set => supNbr = value; }
        public int VehId { get => vehId; set => vehId = value; }

        /// <summary>
        /// Writes exactly 12 encrypted tokens, each followed by "##", in the order that setObject
        /// reads them. Numbers use Convert.ToString under the current culture, so a CreditM of 7.25
        /// may appear as "7,25" and must be parsed under the same culture.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(CreditM)) + "##";
                // FeeType and Jur are trimmed and null becomes empty text, so the encoded string
                // never carries a null for them.
                tempStr = tempStr + encryptDecrypt.stringEncryption(FeeType == null ? "" : FeeType.Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(IrpFeeM)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                // LastUpdTs is formatted with StringUtil.DateTimeToString instead of
                // DateTime.ToString, as in the sibling DTOs, so its text format is whatever that
                // helper produces. An unset MinValue is still written as empty text.
                tempStr = tempStr + encryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(VehId)) + "##";
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex makes the caller's stack trace start at this method.
                throw ex;
            }
            return tempStr;
        }

        /// <summary>
        /// Decodes tempString into 12 tokens and assigns them to the properties in getString's
        /// order, with pos moving one step per field.
        /// </summary>
        public void setObject(string tempString)
        {
            int totTokens = 12;
            string[] fieldTokens = new string[totTokens];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                fieldTokens = encryptDecrypt.stringDecryption(tempString, totTokens);
                // An empty, non-numeric or out-of-range token throws FormatException or
                // OverflowException from Convert. Properties assigned before that token keep their
                // new values.
                AccountNbr = Convert.ToInt32(fieldTokens[pos++]);
                CreditM = Convert.ToDecimal(fieldTokens[pos++]);
                FeeType = fieldTokens[pos++];
                FlExpCcyy = Convert.ToInt16(fieldTokens[pos++]);
                FlExpMm = Convert.ToInt16(fieldTokens[pos++]);
                FlNbr = Convert.ToInt16(fieldTokens[pos++]);
                IrpFeeM = Convert.ToDecimal(fieldTokens[pos++]);
                Jur = fieldTokens[pos++];
                // The timestamp token is parsed by StringUtil.ConvertToDateTime and must be in the
                // format that StringUtil.DateTimeToString wrote, or empty.
                LastUpdTs = StringUtil.ConvertToDateTime(fieldTokens[pos++]);
                LastUpdUserid = fieldTokens[pos++];
                SupNbr = Convert.ToInt16(fieldTokens[pos++]);
                VehId = Convert.ToInt32(fieldTokens[pos++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
