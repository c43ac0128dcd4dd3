/*
 * Wraps the LETS USDOT search SOAP contract in a WCF client. Each search method packs the
 * credentials header and one search key into a request message, sends it over the channel of the
 * base class, and unwraps the result string. HeaderCredentials carries the session ID that goes
 * with every request.
 */
namespace ServiceLayer.LetsUsdotService {
    
    
    /// <summary>
    /// Client of the LETS USDOT search service (endpoint configuration
    /// "LetsUsdotService.LETSUsdotSearchServiceSoap"), with the carrier searches CviewServiceImpl calls.
    /// </summary>
    public class LETSUsdotSearchServiceSoapClient : System.ServiceModel.ClientBase<ServiceLayer.LetsUsdotService.LETSUsdotSearchServiceSoap> {
        
        /// <summary>
        /// Takes its binding and address from the default endpoint that the application
        /// configuration gives for the contract.
        /// </summary>
        public LETSUsdotSearchServiceSoapClient() {
        }
        
        public LETSUsdotSearchServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Binding and address are supplied in code, so no configuration entry is needed.
        /// </summary>
        public LETSUsdotSearchServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Searches by TIN and returns the result string as the service sends it, without parsing
        /// it.
        /// </summary>
        public string GetLetsCarrierTINSearchData(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string tin) {
            ServiceLayer.LetsUsdotService.GetLetsCarrierTINSearchDataRequest inValue = new ServiceLayer.LetsUsdotService.GetLetsCarrierTINSearchDataRequest(HeaderCredentials, tin);
            ServiceLayer.LetsUsdotService.GetLetsCarrierTINSearchDataResponse retVal = base.Channel.GetLetsCarrierTINSearchData(inValue);
            return retVal.GetLetsCarrierTINSearchDataResult;
        }
        
        /// <summary>
        /// Follows the same request path as the TIN search, keyed by USDOT number instead.
        /// </summary>
        public string GetLetsCarrierUSDOTSearchData(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            ServiceLayer.LetsUsdotService.GetLetsCarrierUSDOTSearchDataRequest inValue = new ServiceLayer.LetsUsdotService.GetLetsCarrierUSDOTSearchDataRequest(HeaderCredentials, USDOT);
            ServiceLayer.LetsUsdotService.GetLetsCarrierUSDOTSearchDataResponse retVal = base.Channel.GetLetsCarrierUSDOTSearchData(inValue);
            return retVal.GetLetsCarrierUSDOTSearchDataResult;
        }
    }
    
    public partial class HeaderCredentials {
        
        private string sessionIDField;
        
        /// <summary>The session the LETS service issued, sent with each search.</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }
}
