using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// One row of MCS_FT_TAX_RETURN_STATUS: the filing status of a fuel tax return per location,
    /// year, quarter and fuel type. Holds the columns the queries name (CAN, LOC_NBR, RETURN_YEAR,
    /// RETURN_QTR, FUEL_TYPE, QTR_STATUS); setObject reads a transaction log row image, fields in
    /// name order as the other FTAX dtos write them.
    /// </summary>
    public class FtTaxReturnStatusDto
    {
        public int Can { get; set; }
        public string FuelType { get; set; }
        public short LocNbr { get; set; }
        public string QtrStatus { get; set; }
        public short ReturnQtr { get; set; }
        public short ReturnYear { get; set; }

        public void setObject(string tempString)
        {
            int NoOfElements = 6;
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            string[] arrayOfString = DtoEncryptDecrypt.stringDecryption(tempString, NoOfElements);
            int i = 0;
            Can = Convert.ToInt32(arrayOfString[i++]);
            FuelType = arrayOfString[i++];
            LocNbr = Convert.ToInt16(arrayOfString[i++]);
            QtrStatus = arrayOfString[i++];
            ReturnQtr = Convert.ToInt16(arrayOfString[i++]);
            ReturnYear = Convert.ToInt16(arrayOfString[i++]);
        }
    }

    /// <summary>
    /// One row of MCS_FT_TAX_RETURN_STATUS_HIST: a former status row, same columns.
    /// </summary>
    public class FtTaxReturnStatusHistDto : FtTaxReturnStatusDto
    {
    }
}
