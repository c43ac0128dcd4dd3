/*
 * Stands in for the MCE customer client by returning canned responses read from JSON files. Each
 * operation ignores its arguments, sets mockFileName to the path configured for that operation in
 * Urls.MockMCECustomerFilePath, and deserializes that file with IAppUtil.ReadJsonFile into the
 * operation's response type. No REST call is made and no audit row is written, so every call to an
 * operation returns whatever its file holds.
 */
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.MCE;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl
{
    public class MockMCECustomerInterfaceImpl : BaseInvocation, MCECustomerClientService
    {

        private readonly IAppUtil _appUtil;
        /// <summary>
        /// Holds the path of the most recent operation; it is set just before each read, so its
        /// earlier value is never used.
        /// </summary>
        private string mockFileName = string.Empty;
        public MockMCECustomerInterfaceImpl(IAppUtil appUtil)
        {
            _appUtil = appUtil;
        }
        /// <summary>
        /// The request and session arguments are not read; the same file content is returned for
        /// any customer.
        /// </summary>
        public CustomerInfoResponseVo CustomerInformationResponse(CustomerInfoRequestVo request, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.CustomerInformationResponse;
            return _appUtil.ReadJsonFile<CustomerInfoResponseVo>(mockFileName);
        }

        public QueryProgramInfoVo QueryProgramInfoResponse(string custID, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.QueryProgramInfoResponse;
            return _appUtil.ReadJsonFile<QueryProgramInfoVo>(mockFileName);
        }

        public PostEPaymentResponseVo doPostEPaymentProcess(PostEPaymentRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.doPostEPaymentProcess;
            return _appUtil.ReadJsonFile<PostEPaymentResponseVo>(mockFileName);
        }

        public CreditResponseVo doProcessCreditTransaction(CreditRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.doProcessCreditTransaction;
            return _appUtil.ReadJsonFile<CreditResponseVo>(mockFileName);
        }

        /// <summary>
        /// The IFTA, IRP and OPA status updates all return StatusResponseVo, but each reads its own
        /// configured file.
        /// </summary>
        public StatusResponseVo IFTAStatusUpdatebacktoMCE(IFTAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.IFTAStatusUpdatebacktoMCE;
            return _appUtil.ReadJsonFile<StatusResponseVo>(mockFileName);
        }

        public StatusResponseVo IRPStatusUpdatebacktoMCE(IRPStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.IRPStatusUpdatebacktoMCE;
            return _appUtil.ReadJsonFile<StatusResponseVo>(mockFileName);
        }

        public StatusResponseVo OPAStatusUpdatebacktoMCE(OPAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.OPAStatusUpdatebacktoMCE;
            return _appUtil.ReadJsonFile<StatusResponseVo>(mockFileName);
        }

        /// <summary>
        /// The transaction id is ignored, so each id gets the same verification result.
        /// </summary>
        public VerifyEPaymentResponseVo VerifyEPaymentResponse(int transactionId, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.VerifyEPaymentResponse;
            return _appUtil.ReadJsonFile<VerifyEPaymentResponseVo>(mockFileName);
        }
        /// <summary>
        /// Returns an empty URL because no operation here builds a request address.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Empty;
        }

        /// <summary>
        /// The customer id is ignored; the insurance data comes only from the configured file.
        /// </summary>
        public InsuranceReponseVo InsuranceInformationResponse(string custID, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.InsuranceInformationResponse;
            return _appUtil.ReadJsonFile<InsuranceReponseVo>(mockFileName);
        }

        /// <summary>
        /// The NSF request is not read or checked; the response depends only on the file content.
        /// </summary>
        public NSFResponseVo doPostNSFUpdatetoMCE(NSFRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context)
        {
            mockFileName = Urls.MockMCECustomerFilePath.doPostNSFUpdatetoMCE;
            return _appUtil.ReadJsonFile<NSFResponseVo>(mockFileName);
        }

    }

}
