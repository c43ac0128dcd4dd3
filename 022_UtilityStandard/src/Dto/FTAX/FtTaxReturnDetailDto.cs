/*
 * Holds the 19 values of one return detail row (buyer, location, sale date, gallons and
 * create/update stamps) and turns them into a single string and back. getString runs each value
 * through DtoEncryptDecrypt.stringEncryption in a fixed order and ends every piece with "##".
 * setObject hands such a string to stringDecryption and assigns the returned pieces in that same
 * order. The two methods share nothing but the properties, so adding, removing or reordering a
 * field means changing getString, setObject and the element count together.
 */
using System;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtTaxReturnDetailDto
    {
        private short amendmentNbr;
        private int buyerFein;
        private string buyerName;
        private int can;
        private DateTime createTs;
        private string createUserid;
        private string destState;
        private string fuelType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short locNbr;
        private string officeId;
        private string originState;
        private short returnQtr;
        private short returnYear;
        private DateTime soldDt;
        private int soldGallons;
        private int uid1;
        private string workstationId;

        public FtTaxReturnDetailDto()
        {
        }

        /// <summary>
        /// Copies all 19 fields one for one from the given instance; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public FtTaxReturnDetailDto(FtTaxReturnDetailDto mcsFtTaxReturnDetail)
        {
            amendmentNbr = mcsFtTaxReturnDetail.AmendmentNbr;
            buyerFein = mcsFtTaxReturnDetail.BuyerFein;
            buyerName = mcsFtTaxReturnDetail.BuyerName;
            can = mcsFtTaxReturnDetail.Can;
            createTs = mcsFtTaxReturnDetail.CreateTs;
            createUserid = mcsFtTaxReturnDetail.CreateUserid;
            destState = mcsFtTaxReturnDetail.DestState;
            fuelType = mcsFtTaxReturnDetail.FuelType;
            lastUpdTs = mcsFtTaxReturnDetail.LastUpdTs;
            lastUpdUserid = mcsFtTaxReturnDetail.LastUpdUserid;
            locNbr = mcsFtTaxReturnDetail.LocNbr;
            officeId = mcsFtTaxReturnDetail.OfficeId;
            originState = mcsFtTaxReturnDetail.OriginState;
            returnQtr = mcsFtTaxReturnDetail.ReturnQtr;
            returnYear = mcsFtTaxReturnDetail.ReturnYear;
            soldDt = mcsFtTaxReturnDetail.SoldDt;
            soldGallons = mcsFtTaxReturnDetail.SoldGallons;
            uid1 = mcsFtTaxReturnDetail.Uid1;
            workstationId = mcsFtTaxReturnDetail.WorkstationId;
        }

        public short AmendmentNbr { get => amendmentNbr; set => amendmentNbr = value; }
        public int BuyerFein { get => buyerFein; set => buyerFein = value; }
        public string BuyerName { get => buyerName; set => buyerName = value; }
        public int Can { get => can; set => can = value; }
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        public string DestState { get => destState; set => destState = value; }
        public string FuelType { get => fuelType; set => fuelType = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public short LocNbr { get => locNbr; set => locNbr = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string OriginState { get => originState; set => originState = value; }
        public short ReturnQtr { get => returnQtr; set => returnQtr = value; }
        public short ReturnYear { get => returnYear; set => returnYear = value; }
        public DateTime SoldDt { get => soldDt; set => soldDt = value; }
        public int SoldGallons { get => soldGallons; set => soldGallons = value; }
        public int Uid1 { get => uid1; set => uid1 = value; }
        public string WorkstationId { get => workstationId; set => workstationId = value; }
        public string getString()
        {
            // Built by repeated concatenation; the finished string holds 19 encrypted pieces, each
            // followed by "##", so it always ends with the separator.
            string tempString = "";
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Numbers go through Convert.ToString, so a zero is written as "0" rather than
                // left empty; with AmendmentNbr = 2 the string starts with the encryption of "2"
                // followed by "##".
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(AmendmentNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(BuyerFein)) + "##";
                // A null string is written as empty and a non-null one is trimmed, so null, "" and
                // "  " all produce the same piece, as do " ABC " and "ABC".
                tempString += DtoEncryptDecrypt.stringEncryption(BuyerName == null ? "" : BuyerName.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                // An unset DateTime (DateTime.MinValue) is written as an empty string; any other
                // value uses DateTime.ToString(), whose format follows the current culture, so the
                // reading side must parse under a compatible culture.
                tempString += DtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(DestState == null ? "" : DestState.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(FuelType == null ? "" : FuelType.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(LocNbr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(OriginState == null ? "" : OriginState.Trim()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnQtr)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(ReturnYear)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(SoldDt == DateTime.MinValue ? "" : SoldDt.ToString()) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(SoldGallons)) + "##";
                tempString += DtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid1)) + "##";
                // WorkstationId is the 19th and last piece, and setObject also reads it last.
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
            // One more than the 19 pieces getString writes; the slot at index 19 is never read
            // below.
            int NoOfElements = 20;
            string[] arrayOfString = new string[NoOfElements];       //Storing individual string values
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // tempString must come from getString of this class, because i walks the returned
                // pieces in exactly the order getString wrote them.
                arrayOfString = DtoEncryptDecrypt.stringDecryption(tempString, NoOfElements);

                // Convert.ToInt16 returns 0 for a null piece, throws FormatException for empty or
                // non-numeric text and OverflowException outside -32768..32767; a failure leaves
                // every property assigned before it already overwritten.
                AmendmentNbr = Convert.ToInt16(arrayOfString[i++]);
                BuyerFein = Convert.ToInt32(arrayOfString[i++]);
                BuyerName = arrayOfString[i++];
                Can = Convert.ToInt32(arrayOfString[i++]);
                // A date written as empty by getString reaches StringUtil.ConvertToDateTime as it
                // comes back; that method decides which DateTime an empty piece becomes.
                CreateTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                CreateUserid = arrayOfString[i++];
                DestState = arrayOfString[i++];
                FuelType = arrayOfString[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                LastUpdUserid = arrayOfString[i++];
                LocNbr = Convert.ToInt16(arrayOfString[i++]);
                OfficeId = arrayOfString[i++];
                OriginState = arrayOfString[i++];
                ReturnQtr = Convert.ToInt16(arrayOfString[i++]);
                ReturnYear = Convert.ToInt16(arrayOfString[i++]);
                SoldDt = StringUtil.ConvertToDateTime(arrayOfString[i++]);
                SoldGallons = Convert.ToInt32(arrayOfString[i++]);
                Uid1 = Convert.ToInt32(arrayOfString[i++]);
                // Index 18, the last piece read, matches WorkstationId's position at the end of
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
