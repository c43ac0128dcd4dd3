/*
 * Checks how UICConnectorImpl_V1 and V2 route mobile requests. A Unity container holds two
 * IMobileCommandService fakes, registered under the names 1.0.0 and 1.0.1. Each comes from its own
 * IrpFakes, so their call logs stay separate. The theory maps each operation code to the method it
 * must call on the 1.0.0 service, passing the request object itself. The facts cover a request
 * version different from the connector's, an unknown code, and a request of the wrong type.
 */
using IRPServiceLayer.Standard.Inbound.Service;
using IRPServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService;
using IRPServiceLayer.Standard.Service.ICommand;
using Unity;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The IRP mobile connector (UICConnectorImpl_V1/V2): the operation code picks the mobile
    /// service method, the request's CORE_APP_VRSN picks the service version.
    /// </summary>
    public class MobileConnectorDispatchTests
    {
        /// <summary>
        /// Separate IrpFakes per version, because one IrpFakes would hand out a single shared fake
        /// for the interface.
        /// </summary>
        private readonly IrpFakes v1 = new IrpFakes();
        private readonly IrpFakes v2 = new IrpFakes();
        private readonly UnityContainer container = new UnityContainer();

        public MobileConnectorDispatchTests()
        {
            // A named registration, so the connector can resolve the service by the request's
            // version string.
            container.RegisterInstance<IMobileCommandService>("1.0.0", (IMobileCommandService)v1.Get(typeof(IMobileCommandService)));
            container.RegisterInstance<IMobileCommandService>("1.0.1", (IMobileCommandService)v2.Get(typeof(IMobileCommandService)));
            // FleetNo tells which registered service produced a response, 1 for 1.0.0 and 2 for
            // 1.0.1.
            v1.Of<IMobileCommandService>().Returns["GetFleetDetail"] = a => new MFleetDto { FleetNo = 1 };
            v2.Of<IMobileCommandService>().Returns["GetFleetDetail"] = a => new MFleetDto { FleetNo = 2 };
        }

        private UICOutput execute(UICConnector connector, string operation, BaseReqDto request) =>
            connector.ExecuteMobileRequest(new UICInput { OperationName = operation, ParameterDto = request });

        [Theory]
        [InlineData("GBD", typeof(MBasicReqDto), "GetBasicDetails")]
        [InlineData("GAD", typeof(MAccountReqDto), "GetAccountDetail")]
        [InlineData("GFL", typeof(MFleetListReqDto), "GetFleetList")]
        [InlineData("GFD", typeof(MFleetReqDto), "GetFleetDetail")]
        [InlineData("GVL", typeof(MVehicleListReqDto), "GetVehicleList")]
        [InlineData("GVD", typeof(MVehicleListReqDto), "GetVehicleDetail")]
        [InlineData("GSL", typeof(MSupplementReqDto), "GetSupplementList")]
        [InlineData("GSD", typeof(MSupplementReqDto), "GetSupplementDetail")]
        [InlineData("GCL", typeof(MCredentialReqDto), "GetCredentialList")]
        [InlineData("DCP", typeof(MCredentialReqDto), "DownloadCredential")]
        [InlineData("GRC", typeof(MReasonCodeListReqDto), "GetReasonCodeList")]
        [InlineData("TRP", typeof(MTranscationReqDto), "TransactionProcess")]
        [InlineData("VAV", typeof(MValidateVehicleReqDto), "ValidateVehicle")]
        [InlineData("VAS", typeof(MSuppValReqDto), "ValidateSupplement")]
        public void EachOperationCodeCallsItsMobileServiceMethod(string operation, System.Type requestType, string method)
        {
            // Each request type is created through its parameterless constructor.
            BaseReqDto request = (BaseReqDto)System.Activator.CreateInstance(requestType);
            request.CORE_APP_VRSN = "1.0.0";

            execute(new UICConnectorImpl_V1(container), operation, request);

            // Assert.Single fails unless exactly one call reached the 1.0.0 service.
            var call = Assert.Single(v1.Of<IMobileCommandService>().Calls);
            Assert.Equal(method, call.Method);
            // Same checks that the request instance itself was passed, not an equal object.
            Assert.Same(request, call.Args[0]);
        }

        [Fact]
        public void TheRequestsAppVersionPicksTheServiceWhicheverConnectorRuns()
        {
            // A V1 connector given a 1.0.1 request still gets its answer from the 1.0.1 service,
            // so FleetNo is 2.
            UICOutput output = execute(new UICConnectorImpl_V1(container), "GFD", new MFleetReqDto { CORE_APP_VRSN = "1.0.1" });

            Assert.Equal(2, ((MFleetDto)output.ResponseDto).FleetNo);
            Assert.Empty(v1.Of<IMobileCommandService>().Calls);
        }

        [Fact]
        public void AnUnknownCodeOrAMismatchedRequestLeavesNoResponse()
        {
            UICConnector connector = new UICConnectorImpl_V2(container);

            // XXX matches no operation code, so no service is called and the response stays null.
            Assert.Null(execute(connector, "XXX", new MFleetReqDto { CORE_APP_VRSN = "1.0.0" }).ResponseDto);
            // GFD pairs with MFleetReqDto, so an MBasicReqDto gets no response.
            Assert.Null(execute(connector, "GFD", new MBasicReqDto { CORE_APP_VRSN = "1.0.0" }).ResponseDto);
            // Neither request reached the 1.0.0 service.
            Assert.Empty(v1.Of<IMobileCommandService>().Calls);
        }
    }
}
