/*
 * Holds an IsRemotePost flag, a ZenroDorPost object, a redirect URL, status and error text.
 * XmlSerializer skips RemotePostObj, so XML output keeps only the flag and the strings.
 */
using System.Xml.Serialization;
using Utility.Standard.Interface;
using Utility.Standard.Util; 
namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetRedirectionUrlResponseDto
    {
        public bool IsRemotePost { get; set; }

        [XmlIgnore]
        public ZenroDorPost RemotePostObj { get; set; }

        public string RedirectUrl { get; set; }

        public string Status { get; set; }

        public string ErrorMessage { get; set; }
    }
}
