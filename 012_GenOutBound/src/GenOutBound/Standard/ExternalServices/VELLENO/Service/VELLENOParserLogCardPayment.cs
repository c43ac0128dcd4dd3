/*
 * Builds a string from an LcsCreditCardDto and a SessionContext, together with a backOut flag and
 * a BackoutType string, and reads a string with AppErrors into an LcsResponse.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserLogCardPayment
    {
        string ConvertToXmlVRSX80LOGCARDPAYMENTREQUEST(LcsCreditCardDto creditCardInfo, SessionContext context, bool backOut, string BackoutType);
        LcsResponse ConvertXmlToVRSX80LOGCARDPAYMENTREQUEST(string xml, AppErrors appErrors);
    }
}
