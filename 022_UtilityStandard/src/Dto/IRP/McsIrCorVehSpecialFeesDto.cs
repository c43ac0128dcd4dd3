/*
 * Adds an integer CorUid to the vehicle special-fee values inherited from McsIrVehSpecialFeesDto,
 * and turns the combined record into an encrypted text string and back. getString encrypts 13
 * values in a fixed order, each followed by Constants.STR_DOUBLE_HASH, and setObject decrypts the
 * string and reads the same 13 slots back in that order, with CorUid second.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{ 
	public class McsIrCorVehSpecialFeesDto: McsIrVehSpecialFeesDto
    {
        /// <summary>
        /// Extra value kept only by this subclass. Its position in the text, between AccountNbr and
        /// CreditM, must stay the same in getString and setObject.
        /// </summary>
        private int corUid;

        public McsIrCorVehSpecialFeesDto()
        {

        }

        /// <summary>
        /// Copies the inherited fields directly and CorUid from the source, so the base class
        /// fields must be reachable from here. A null argument throws NullReferenceException.
        /// </summary>
        public McsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFees)
        {
            this.accountNbr = mcsIrCorVehSpecialFees.AccountNbr;
            this.corUid = mcsIrCorVehSpecialFees.CorUid;
            this.creditM = mcsIrCorVehSpecialFees.CreditM;
            this.feeType = mcsIrCorVehSpecialFees.FeeType;
            this.flExpCcyy = mcsIrCorVehSpecialFees.FlExpCcyy;
            this.flExpMm = mcsIrCorVehSpecialFees.FlExpMm;
            this.flNbr = mcsIrCorVehSpecialFees.FlNbr;
            this.irpFeeM = mcsIrCorVehSpecialFees.IrpFeeM;
            this.jur = mcsIrCorVehSpecialFees.Jur;
            this.lastUpdTs = mcsIrCorVehSpecialFees.LastUpdTs;
            this.lastUpdUserid = mcsIrCorVehSpecialFees.LastUpdUserid;
            this.supNbr = mcsIrCorVehSpecialFees.SupNbr;
            this.vehId = mcsIrCorVehSpecialFees.VehId;
        }

        public int CorUid
        {
            get { return corUid; }
            set { corUid = value; }
        }

        /// <summary>
        /// Encrypts each value separately and appends the separator after each one. Numbers always
        /// produce a piece, with 0 when unset, null strings become an empty piece, and
        /// DateTime.MinValue in LastUpdTs becomes an empty piece.
        /// </summary>
        public string getString()
        {
            string strTemp = "";
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.AccountNbr)) + Constants.STR_DOUBLE_HASH;
                // CorUid is placed second, so it sits between two inherited fields in the text.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.CorUid)) + Constants.STR_DOUBLE_HASH;
                // CreditM and IrpFeeM are decimals formatted with the current culture. setObject
                // must parse them under a culture with the same decimal separator.
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.CreditM)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.FeeType == null ? "" : this.FeeType.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpCcyy)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlExpMm)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.FlNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.IrpFeeM)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.Jur == null ? "" : this.Jur.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.SupNbr)) + Constants.STR_DOUBLE_HASH;
                strTemp += cEncDecDto.stringEncryption(Convert.ToString(this.VehId)) + Constants.STR_DOUBLE_HASH;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strTemp;
        }

        /// <summary>
        /// Decrypts into 13 slots and assigns them in the order getString wrote them. A slot that
        /// fails to convert throws, and the properties already assigned keep their new values.
        /// </summary>
        public void setObject(string tempString)
        {
            int iParams = 13;
            string[] strParam = new string[iParams];
            DtoEncryptDecrypt cEncDecDto = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                strParam = cEncDecDto.stringDecryption(tempString, iParams);
                // Convert.ToInt32 throws FormatException on text that is not a whole number, so a
                // damaged or reordered string fails here before any later slot is read.
                this.AccountNbr = Convert.ToInt32(strParam[index++]);
                this.CorUid = Convert.ToInt32(strParam[index++]);
                this.CreditM = Convert.ToDecimal(strParam[index++]);
                this.FeeType = strParam[index++];
                this.FlExpCcyy = Convert.ToInt16(strParam[index++]);
                this.FlExpMm = Convert.ToInt16(strParam[index++]);
                this.FlNbr = Convert.ToInt16(strParam[index++]);
                this.IrpFeeM = Convert.ToDecimal(strParam[index++]);
                this.Jur = strParam[index++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(strParam[index++]);
                this.LastUpdUserid = strParam[index++];
                this.SupNbr = Convert.ToInt16(strParam[index++]);
                // VehId is the 13th and last slot, matching iParams.
                this.VehId = Convert.ToInt32(strParam[index++]);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
