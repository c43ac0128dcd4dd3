/*
 * Turns an LcsSalesTaxDto into a string, and turns a string with AppErrors back into an
 * LcsSalesTaxDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOSalesTaxValidation
    {
        string ConvertToXmlVRSX50SALESTAXVALIDATION(LcsSalesTaxDto salesTaxInfo);
        LcsSalesTaxDto ConvertXmlToVRSX50SALESTAXVALIDATION(string xml, AppErrors appErrors);
    }
}
