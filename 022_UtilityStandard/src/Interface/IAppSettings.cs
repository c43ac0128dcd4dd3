/*
 * Declares read-only application settings: file paths for error-message and configuration
 * resources, domains and paths for a parent and a child side, three database names, service
 * endpoint addresses, and four integer timeouts. Only getters are declared, so no setting can be
 * changed through this interface.
 */
namespace Utility.Standard.Interface
{
    public interface IAppSettings
    {
        /// <summary>
        /// Each member ending in FilePath is a plain string; whether it is absolute or relative is
        /// up to the implementation.
        /// </summary>
        string AddressServiceErrorMessagesFilePath { get; }

        string ANAOrAd { get; }
        string BaseJurisDetails { get; }
        string BaseJuris { get; }
        string CelticHeader { get; }
        string ChildActiveDomain { get; }
        string ChildContextType { get; }
        string ChildLdapPath { get; }
        string ChildOrgUnit { get; }
        string ConfigFile { get; }

        string ConfigFileForEnv { get; }
        string ErrorMessagesFilePath { get; }

        string ErrorMessagesFilePathForJur { get; }
        string ErrorMessagesFrenchFilePath { get; }

        string FeeConfigFilePath { get; }
        string FirstBillLetterPath { get; }
        string LcsErrorMessagesFilePath { get; }

        string LcsErrorMessagesFrenchFilePath { get; }
        string MainFrameErrorMessagesFilePath { get; }

        string MainFrmErrorMessagesFrenchFilePath { get; }
        string ParentActiveDomain { get; }

        string ParentContextType { get; }
        string ParentLdapPath { get; }

        string ParentOrgUnit { get; }
        string StatusCheckFilePath { get; }

        string TransmittalReportFilePath { get; }
        /// <summary>
        /// These three names match the connection-string keys that DaoImplSQL reads from
        /// IConfiguration, but that class reads the keys from configuration itself and not from
        /// here.
        /// </summary>
        string MainDatabase { get; }
        string CviewDatabase1 { get; }
        string CviewDatabase2 { get; }

        /// <summary>
        /// Endpoint addresses are plain strings; nothing here checks that they form valid URIs.
        /// </summary>
        string EndPointAEndpointAddress_DocumentScanQueueUpdate { get; }
        string EndPointAEndpointAddress_VinDecoderService { get; }
        string EndPointAEndpointAddress_MIWebPayment { get; }
        string EndPointAEndpointAddress_DocumentIndexUpdate { get; }
        string EndPointAEndpointAddress_FileDownload { get; }
        string EndPointAEndpointAddress_DMSScanQueue { get; }
        string EndPointAEndpointAddress_FuelTaxService { get; }
        string EndPointAEndpointAddress_PermitPostPaymentProxy { get; }
        string EndPointAEndpointAddress_PermitService { get; }
        string EndPointAEndpointAddress_RmsService { get; }
        string EndPointAEndpointAddress_RoutingBatchProcess { get; }
        string EndPointAEndpointAddress_RoutingServices { get; }
        string EndPointAEndpointAddress_MCECustomerService { get; }
        string EndPointAEndpointAddress_MCEAuthService { get; }
        string EndPointAEndpointAddress_MCERedirectHomeUrl { get; }
        string EndPointAEndpointAddress_MCERedirectSignOnUrl { get; }

        string EndPointAEndpointAddress_VELLENOProxyURL { get; }

        string EndPointAEndpointAddress_PCLookupProxyURL { get; }
        string EndPointAEndpointAddress_WebUserCardPaymentServiceProxy { get; }

        /// <summary>
        /// The four timeouts are ints with no unit in their signatures; the implementation decides
        /// what unit they use.
        /// </summary>
        int SendTimeout { get; }
        int ReceiveTimeout { get; }
        int OpenTimeout { get; }
        int CloseTimeout { get; }

    }
}
