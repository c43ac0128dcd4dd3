/*
 * None of the four methods takes AppErrors. Two build strings from no arguments, and two accept a
 * string and return nothing.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Service {
    using System.Xml.Serialization;
    using System.Xml.XPath;
    
    public interface VELLENOParserFieldMaint {
        
        string CreateMsgVRSX88FIELDREADREQUEST();
        
        void ConvertXmlToMsgVRSX88FIELDREADREQUEST(string xml);
        
        string CreateMsgVRSX88FIELDMAINTREQUEST();
        
        void ConvertXmlToMsgVRSX88FIELDMAINTREQUEST(string xml);
    }
}
