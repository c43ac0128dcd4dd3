/*
 * Holds one fee line of a return (fee code, amount, original amount, waiver flag, calculation date
 * and create/update stamps) and turns it into a single string and back. getString encrypts the 18
 * values with DtoEncryptDecrypt in alphabetical order of property name and ends each piece with
 * "##". setObject decrypts such a string and assigns the pieces back in that order. Both methods
 * must keep the same field order, and the element count must stay one above the field count. The
 * copy constructor copies all 18 fields.
 */
using System;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtTaxReturnFeesDto
    {
        private short amendmentNbr;
        private int can;
        private DateTime createTs;
        private string createUserid;
        private DateTime feeCalcDt;
        private string feeCd;
        private decimal feeM;
        private string fuelType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short locNbr;
        private string officeId;
        private decimal oriFeeM;
        private short prvNbrMonthsLate;
        private short returnQtr;
        private short returnYear;
        private string waivedF;
        private string workstationId;

        public FtTaxReturnFeesDto()
        {
        }

        /// <summary>
        /// Copies the 18 fields one for one; a null argument throws NullReferenceException on the
        /// first read.
        /// </summary>
        public FtTaxReturnFeesDto(FtTaxReturnFeesDto ftTaxReturnFees)
        {
            amendmentNbr = ftTaxReturnFees.AmendmentNbr;
            can = ftTaxReturnFees.Can;
            createTs = ftTaxReturnFees.CreateTs;
            createUserid = ftTaxReturnFees.CreateUserid;
            feeCalcDt = ftTaxReturnFees.FeeCalcDt;
            feeCd = ftTaxReturnFees.FeeCd;
            feeM = ftTaxReturnFees.FeeM;
            fuelType = ftTaxReturnFees.FuelType;
            lastUpdTs = ftTaxReturnFees.LastUpdTs;
            lastUpdUserid = ftTaxReturnFees.LastUpdUserid;
            locNbr = ftTaxReturnFees.LocNbr;
            officeId = ftTaxReturnFees.OfficeId;
            oriFeeM = ftTaxReturnFees.OriFeeM;
            prvNbrMonthsLate = ftTaxReturnFees.PrvNbrMonthsLate;
            returnQtr = ftTaxReturnFees.ReturnQtr;
            returnYear = ftTaxReturnFees.ReturnYear;
            waivedF = ftTaxReturnFees.WaivedF;
            workstationId = ftTaxReturnFees.WorkstationId;
        }

        public short AmendmentNbr { get => amendmentNbr; set => amendmentNbr = value; }
        public int Can { get => can; set => can = value; }
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        public DateTime FeeCalcDt { get => feeCalcDt; set => feeCalcDt = value; }
        public string FeeCd { get => feeCd; set => feeCd = value; }
        public decimal FeeM { get => feeM; set => feeM = value; }
        public string FuelType { get => fuelType; set => fuelType = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public short LocNbr { get => locNbr; set => locNbr = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public decimal OriFeeM { get => oriFeeM; set => oriFeeM = value; }
        public short PrvNbrMonthsLate { get => prvNbrMonthsLate; set => prvNbrMonthsLate = value; }
        public short ReturnQtr { get => returnQtr; set => returnQtr = value; }
        public short ReturnYear { get => returnYear; set => returnYear = value; }
        public string WaivedF { get => waivedF; set => waivedF = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }

        public string getString()
        {
            // The result holds 18 encrypted pieces, each followed by "##", so it ends with the
            // separator.
            string tempString = "";
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(AmendmentNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // A FeeCalcDt left at DateTime.MinValue is written as an empty string; a set date
                // uses the culture-dependent DateTime.ToString().
                tempString += DtoEncryptDecrypt.stringEncryption(FeeCalcDt == DateTime.MinValue ? "" : FeeCalcDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(FeeCd == null ? "" : FeeCd.Trim()) + "##";
                // FeeM and OriFeeM are written with Convert.ToString and read with
                // Convert.ToDecimal, both culture-sensitive; a fee of 25.00m keeps its scale as
                // "25.00", but writer and reader must agree on the decimal separator.
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(FeeM)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(FuelType == null ? "" : FuelType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(LocNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(OriFeeM)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(PrvNbrMonthsLate)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnQtr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnYear)) + "##";
                // Null and empty flags produce the same piece, and surrounding spaces are trimmed
                // away before encryption.
                tempString += DtoEncryptDecrypt.stringEncryption(WaivedF == null ? "" : WaivedF.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString)
        {
            // One above the 18 pieces getString writes; index 18 is never read.
            int NoOfElements = 19;
            string[] arrayOfString = new string[NoOfElements];     //Storing individual string values
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // i then walks the decrypted pieces in the order getString wrote them, so the
                // input must come from this class's getString.
                arrayOfString = DtoEncryptDecrypt.stringDecryption(tempString, NoOfElements);

                // Convert.ToInt16 gives 0 for a null piece but throws FormatException for empty
                // text and OverflowException outside -32768..32767; on failure, properties
                // assigned before the bad piece keep their new values.
                AmendmentNbr = Convert.ToInt16(arrayOfString[i++]);
                Can = Convert.ToInt32(arrayOfString[i++]);
                CreateTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                CreateUserid = arrayOfString[i++];
                FeeCalcDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                FeeCd = arrayOfString[i++];
                FeeM = Convert.ToDecimal(arrayOfString[i++]);
                FuelType = arrayOfString[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                LastUpdUserid = arrayOfString[i++];
                LocNbr = Convert.ToInt16(arrayOfString[i++]);
                OfficeId = arrayOfString[i++];
                OriFeeM = Convert.ToDecimal(arrayOfString[i++]);
                // Parsed straight to short, unlike FtTaxReturnDto, which parses an int and casts
                // it.
                PrvNbrMonthsLate = Convert.ToInt16(arrayOfString[i++]);
                ReturnQtr = Convert.ToInt16(arrayOfString[i++]);
                ReturnYear = Convert.ToInt16(arrayOfString[i++]);
                WaivedF = arrayOfString[i++];
                // WorkstationId is read last, at index 17, matching its position at the end of
                // getString.
                WorkstationId = arrayOfString[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

}
