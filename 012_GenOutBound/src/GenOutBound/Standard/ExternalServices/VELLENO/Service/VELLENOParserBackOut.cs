/*
 * Pairs a method that builds a string from a tranlog uid, tran id, timestamp, user id and supp
 * type with a void method that takes a string and AppErrors.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserBackOut
    {
        string ConvertToXmlVRSX13BACKOUT(long tranlogUid, int tranid, string serviceTimestamp, string mainFrameUserId, string suppType);
        void ConvertXmlToVRSX13BACKOUT(string xml, AppErrors appErrors);
    }
}
