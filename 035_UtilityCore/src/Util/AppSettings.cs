using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using System;
using Utility.Standard.Interface;

namespace Utility.Core.Util
{
    /// <summary>
    /// This class provides access to the various application settings specified
    /// in the configuration
    /// </summary>
    public class AppSettings : IAppSettings
    {
        public AppSettings(IConfiguration configuration, IWebHostEnvironment hostingEnvironment)
        {
            this.configuration = configuration;
            this.hostingEnvironment = hostingEnvironment;
        }

        private readonly IConfiguration configuration;
        private readonly IWebHostEnvironment hostingEnvironment;

        /// <summary>
        /// Returned as stored in configuration; unlike the error-message paths, it gets no
        /// content-root prefix.
        /// </summary>
        public string FeeConfigFilePath => configuration["AppSettings:FeesConfigFileName"];

        public string ANAOrAd => configuration["AppSettings:mcs:database:ANAOrAd"];

        public string ConfigFile => configuration["AppSettings:mcs:commonKeys:ConfigFile"];

        public string ConfigFileForEnv => configuration["AppSettings:mcs:commonKeys:ConfigFileForEnv"];

        /// <summary>
        /// The setting is appended directly to ContentRootPath, so it needs a leading separator.
        /// For example "~/Errors/msg.xml" becomes "/Errors/msg.xml" after the tilde is stripped and
        /// the slashes are turned into the platform separator. A missing key throws NullReferenceException
        /// here.
        /// </summary>
        public string ErrorMessagesFilePath => hostingEnvironment.ContentRootPath + configuration["AppSettings:mcs:commonKeys:ErrorMessagesFilePath"].Replace("~", String.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar);

        public string ErrorMessagesFilePathForJur => hostingEnvironment.ContentRootPath + configuration["AppSettings:mcs:commonKeys:ErrorMessagesFilePathForJur"].Replace("~", String.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar);

        public string StatusCheckFilePath => configuration["AppSettings:mcs:commonKeys:StatusCheck"];

        /// <summary>
        /// Unlike the path above, this setting is returned raw, with no root prefix and no slash
        /// conversion.
        /// </summary>
        public string ErrorMessagesFrenchFilePath => configuration["AppSettings:mcs:commonKeys:ErrorMessagesFrenchFilePath"];

        /// <summary>
        /// Built the same way as ErrorMessagesFilePath, and it throws in the same way if the key is
        /// missing.
        /// </summary>
        public string MainFrameErrorMessagesFilePath => hostingEnvironment.ContentRootPath + configuration["AppSettings:mcs:commonKeys:MainFrameErrorMessagesFilePath"].Replace("~", String.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar);

        /// <summary>
        /// Returned raw, while the English mainframe path is rooted and converted.
        /// </summary>
        public string MainFrmErrorMessagesFrenchFilePath => configuration["AppSettings:mcs:commonKeys:MainFrmErrorMessagesFrenchFilePath"];

        public string AddressServiceErrorMessagesFilePath => configuration["AppSettings:mcs:commonKeys:AddressServiceErrorMessagesFilePath"];

        /// <summary>
        /// Both LCS paths, English and French, are rooted and backslash-converted.
        /// </summary>
        public string LcsErrorMessagesFilePath => hostingEnvironment.ContentRootPath + configuration["AppSettings:mcs:commonKeys:LcsErrorMessagesFilePath"].Replace("~", String.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar);

        public string LcsErrorMessagesFrenchFilePath => hostingEnvironment.ContentRootPath + configuration["AppSettings:mcs:commonKeys:LcsErrorMessagesFrenchFilePath"].Replace("~", String.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar);

        public string BaseJurisDetails => configuration["AppSettings:mcs:commonKeys:BaseJurisDetails"];

        public string BaseJuris => configuration["AppSettings:mcs:commonKeys:BaseJuris"];

        public string CelticHeader => configuration["AppSettings:mcs:commonKeys:CelticHeader"];

        public string ParentLdapPath => configuration["AppSettings:mcs:database:ParentLdapPath"];

        public string ChildLdapPath => configuration["AppSettings:mcs:database:ChildLdapPath"];

        public string ParentActiveDomain => configuration["AppSettings:mcs:database:ParentActiveDomain"];

        public string ChildActiveDomain => configuration["AppSettings:mcs:database:ChildActiveDomain"];

        public string ParentOrgUnit => configuration["AppSettings:mcs:database:ParentOrgUnit"];

        public string ChildOrgUnit => configuration["AppSettings:mcs:database:ChildOrgUnit"];

        public string ParentContextType => configuration["AppSettings:mcs:database:ParentContextType"];

        public string ChildContextType => configuration["AppSettings:mcs:database:ChildContextType"];

        public string FirstBillLetterPath => configuration["AppSettings:mcs:invoice:FirstBillLetterPath"];

        public string TransmittalReportFilePath => configuration["AppSettings:mcs:invoice:TransmittalReportFilePath"];

        //
        // Summary:
        //     Gets the Main connection string from the configuration.
        public string MainDatabase => configuration["ConnectionStrings:MainDatabase"];

        //
        // Summary:
        //     Gets the first Cview connection string from the configuration.
        public string CviewDatabase1 => configuration["ConnectionStrings:CviewDatabase1"];

        //
        // Summary:
        //     Gets the second Cview connection string from the configuration.
        public string CviewDatabase2 => configuration["ConnectionStrings:CviewDatabase2"];

        //
        // Summary:
        //     Gets the Update Scanning Queue address from the configuration.
        public string EndPointAEndpointAddress_DocumentScanQueueUpdate => configuration["EndpointAddresses:DocumentScanQueueUpdate"];

        //
        // Summary:
        //     Gets the Vin Decoder service address from the configuration.
        public string EndPointAEndpointAddress_VinDecoderService => configuration["EndpointAddresses:VinDecoderService"];

        //
        // Summary:
        //     Gets the MI Web Payment service address from the configuration.
        public string EndPointAEndpointAddress_MIWebPayment => configuration["EndpointAddresses:MIWebPayment"];

        //
        // Summary:
        //     Gets the Document Index Update address from the configuration.
        public string EndPointAEndpointAddress_DocumentIndexUpdate => configuration["EndpointAddresses:DocumentIndexUpdate"];

        //
        // Summary:
        //     Gets the File Download service address from the configuration.
        public string EndPointAEndpointAddress_FileDownload => configuration["EndpointAddresses:DMSFileDonwloadService"];

        //
        // Summary:
        //     Gets the DMS Scan Queue address from the configuration.
        public string EndPointAEndpointAddress_DMSScanQueue => configuration["EndpointAddresses:DMSScanQueue"];

        //
        // Summary:
        //     Gets the Outbound Comm Fuel Tax service address from the configuration.
        public string EndPointAEndpointAddress_FuelTaxService => configuration["EndpointAddresses:FuelTaxService"];

        //
        // Summary:
        //     Gets the Outbound Comm Permit Post Payment Proxy service address from the
        //     configuration.
        public string EndPointAEndpointAddress_PermitPostPaymentProxy => configuration["EndpointAddresses:PermitPostPaymentProxy"];

        //
        // Summary:
        //     Gets the Outbound Comm Permit service address from the configuration.
        public string EndPointAEndpointAddress_PermitService => configuration["EndpointAddresses:PermitService"];

        //
        // Summary:
        //     Gets the Outbound Comm Rms service address from the configuration.
        public string EndPointAEndpointAddress_RmsService => configuration["EndpointAddresses:RmsService"];

        //
        // Summary:
        //     Gets the Outbound Comm Routing Batch Process service address from the
        //     configuration.
        public string EndPointAEndpointAddress_RoutingBatchProcess => configuration["EndpointAddresses:RoutingBatchProcess"];

        //
        // Summary:
        //     Gets the Outbound Comm Routing Services address from the configuration.
        public string EndPointAEndpointAddress_RoutingServices => configuration["EndpointAddresses:RoutingServices"];

        //
        // Summary:
        //     Gets the MCE Customer Service address from the configuration.
        public string EndPointAEndpointAddress_MCECustomerService => configuration["EndpointAddresses:MCECustomerService"];

        //
        // Summary:
        //     Gets the MCE Auth Service address from the configuration.
        public string EndPointAEndpointAddress_MCEAuthService => configuration["EndpointAddresses:MCEAuthService"];

        //
        // Summary:
        //     Gets the MCE Redirect Home URL from the configuration.
        public string EndPointAEndpointAddress_MCERedirectHomeUrl => configuration["EndpointAddresses:MCERedirectHomeUrl"];

        //
        // Summary:
        //     Gets the MCE Redirect Sign On URL from the configuration.
        public string EndPointAEndpointAddress_MCERedirectSignOnUrl => configuration["EndpointAddresses:MCERedirectSignOnUrl"];

        //
        // Summary:
        //     Gets the VELLENO Proxy URL from the configuration.
        public string EndPointAEndpointAddress_VELLENOProxyURL => configuration["EndpointAddresses:VELLENOProxyURL"];

        //
        // Summary:
        //     Gets the PC Lookup Proxy URL from the configuration.
        public string EndPointAEndpointAddress_PCLookupProxyURL => configuration["EndpointAddresses:PCLookupProxyURL"];

        //
        // Summary:
        //     Gets the web user card payment service proxy address from the configuration.
        public string EndPointAEndpointAddress_WebUserCardPaymentServiceProxy => configuration["EndpointAddresses:WebUserCardPaymentServiceProxy"];

        //
        // Summary:
        //     WCF timeout setting in minutes.
        public int SendTimeout
        {
            get
            {
                string valStr = configuration["WcfSettings:SendTimeoutMinutes"];

                // A missing, non-numeric, zero or negative value all give 10 minutes. For example
                // "0" gives 10, "abc" gives 10 and "5" gives 5.
                if (Int32.TryParse(valStr, out int val))
                {
                    return (val > 0) ? val : 10;
                }

                return 10;
            }
        }

        //
        // Summary:
        //     WCF timeout setting in minutes.
        public int ReceiveTimeout
        {
            get
            {
                string valStr = configuration["WcfSettings:ReceiveTimeoutMinutes"];

                // Uses the same fallback rule as SendTimeout, with 10 minutes when the value is
                // invalid or not positive.
                if (Int32.TryParse(valStr, out int val))
                {
                    return (val > 0) ? val : 10;
                }

                return 10;
            }
        }

        //
        // Summary:
        //     WCF timeout setting in minutes.
        public int OpenTimeout
        {
            get
            {
                string valStr = configuration["WcfSettings:OpenTimeoutMinutes"];

                // Uses the same fallback rule as SendTimeout, with 10 minutes when the value is
                // invalid or not positive.
                if (Int32.TryParse(valStr, out int val))
                {
                    return (val > 0) ? val : 10;
                }

                return 10;
            }
        }

        //
        // Summary:
        //     WCF timeout setting in minutes.
        public int CloseTimeout
        {
            get
            {
                string valStr = configuration["WcfSettings:CloseTimeoutMinutes"];

                // Uses the same fallback rule as SendTimeout, with 10 minutes when the value is
                // invalid or not positive.
                if (Int32.TryParse(valStr, out int val))
                {
                    return (val > 0) ? val : 10;
                }

                return 10;
            }
        }
    }
}
