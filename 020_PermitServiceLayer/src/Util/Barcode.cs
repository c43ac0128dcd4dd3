using System;
using System.Text;
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Builds the text that the permit reports print as a PDF417 barcode: the permit key of the
    /// session (account, permit code, year, month, permit number, supplement sequence and number),
    /// one element a line. A draft report carries DRAFT as its last element, so a draft cannot be
    /// read as an issued permit.
    /// </summary>
    public class Barcode
    {
        /* USED 0x0A */
        private static readonly string DATA_ELEMENT_SEPERATOR = Convert.ToString((char)10);
        private static readonly string DRAFT = "DRAFT";

        public string getBarCode(SessionContext context, bool draft)
        {
            StringBuilder barCode = new StringBuilder();
            barCode.Append(context.PermitAccountNo).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.PermitCd).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.PermitCcYy).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.PermitMm).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.PermitNo).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.PermitSupSeqNo).Append(DATA_ELEMENT_SEPERATOR);
            barCode.Append(context.SupplementNbr);
            if (draft)
            {
                barCode.Append(DATA_ELEMENT_SEPERATOR).Append(DRAFT);
            }
            return barCode.ToString();
        }
    }
}
