/*
 * Builds a string from a parent rin, a trans log uid, a total paid amount string and a
 * SessionContext, and reads a string with AppErrors into an LcsResponse.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Service {
    using Utility.Standard.Dto.UIC.LCS;
    using Utility.Standard.Util;
    
    public interface VELLENOParserDenialUpdate {
        
        string ConvertToXmlVRSX17PLATEDENIALUPDATE(int parentRin, long transLogUid, string totalPaidAmount, SessionContext context);
        
        LcsResponse ConvertXmlToVRSX17PLATEDENIALUPDATE(string xml, AppErrors appErrors);
    }
}
