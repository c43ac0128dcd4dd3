/*
 * Checks that the mobile connector sends each operation code to the matching mobile service
 * method. It resolves the connector from a fresh Unity container in which both mobile services are
 * replaced by fakes. Execute stamps the request with the name the fakes are registered under and
 * passes it to ExecuteMobileRequest. The tests inspect only the runtime type of ResponseDto, so
 * the type of each fake's result shows which method ran.
 */
using System;
using EntServiceLayer.Standard.Inbound.Service;
using EntServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.User;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntServiceLayer
{
    public class MobileConnectorTests
    {
        /// <summary>
        /// Each method ignores its arguments and returns a new instance of its declared return
        /// type, or true for the error-log method, so the response type identifies the method that
        /// was called.
        /// </summary>
        private class FakeCommand : IMobileCommandService
        {
            public MPaymentRespDto InitPaymentAddToCart(MInitPaymentReqDto dto, SessionContext context) { return new MPaymentRespDto(); }
            public MPaymentHistListDto GetPaymentHistory(MAccountReqDto dto, SessionContext context) { return new MPaymentHistListDto(); }
            public MRegistrationRespDto ExecuteRegistration(MRegistrationReqDto dto, SessionContext context) { return new MRegistrationRespDto(); }
            public MUserDto UserAuthJSONService(MAuthRequestDto dto, SessionContext context) { return new MUserDto(); }
            public MAlertStatusRespDto AlertsStatusProcess(MAlertStatusDtoList dto, SessionContext context) { return new MAlertStatusRespDto(); }
            public MAlertStatusDtoList GetAlertsStatus(MAlertStatusDtoList dto, SessionContext context) { return new MAlertStatusDtoList(); }
            public MForgotPasswordRespDto ExecuteForgotPassword(MForgotPasswordReqDto dto, SessionContext context) { return new MForgotPasswordRespDto(); }
            public bool SendUserErrorLogDetail(MblErrorLogReqDto dto, SessionContext context) { return true; }
        }

        /// <summary>
        /// Stands in for the query service in the same way; its one method takes no session
        /// context.
        /// </summary>
        private class FakeQuery : IMobileQueryService
        {
            public MFindLocationRespDto GetWeightLocation(MFindLocationReqDto dto) { return new MFindLocationRespDto(); }
        }

        private static UICOutput Execute(string operationName, BaseReqDto request)
        {
            var container = new UnityContainer();
            // Both fakes are registered under the name "1.0.0", the same string written into the
            // request's CORE_APP_VRSN below.
            container.RegisterType<IMobileCommandService, FakeCommand>("1.0.0");
            container.RegisterType<IMobileQueryService, FakeQuery>("1.0.0");
            container.RegisterType<UICConnector, UICConnectorImpl_V1>();
            // This changes the caller's request object before it is sent.
            request.CORE_APP_VRSN = "1.0.0";
            return container.Resolve<UICConnector>().ExecuteMobileRequest(new UICInput { OperationName = operationName, ParameterDto = request });
        }

        [Theory]
        [InlineData("AUTH", typeof(MAuthRequestDto), typeof(MUserDto))]
        [InlineData("GRD", typeof(MRegistrationReqDto), typeof(MRegistrationRespDto))]
        [InlineData("IPA", typeof(MInitPaymentReqDto), typeof(MPaymentRespDto))]
        [InlineData("GPH", typeof(MAccountReqDto), typeof(MPaymentHistListDto))]
        [InlineData("ALS", typeof(MAlertStatusDtoList), typeof(MAlertStatusRespDto))]
        [InlineData("GAS", typeof(MAlertStatusDtoList), typeof(MAlertStatusDtoList))]
        [InlineData("GWL", typeof(MFindLocationReqDto), typeof(MFindLocationRespDto))]
        [InlineData("EFP", typeof(MForgotPasswordReqDto), typeof(MForgotPasswordRespDto))]
        [InlineData("SUEL", typeof(MblErrorLogReqDto), typeof(bool))]
        public void Operation_code_sends_the_request_to_its_service_method(string operationName, Type requestType, Type responseType)
        {
            // Each request is built with its type's parameterless constructor, so every property
            // keeps its default; the cast requires every listed request type to derive from
            // BaseReqDto.
            UICOutput output = Execute(operationName, (BaseReqDto)Activator.CreateInstance(requestType));

            // IsType requires the exact type, not a subtype; for "SUEL" the boxed true is checked
            // as bool.
            Assert.IsType(responseType, output.ResponseDto);
        }

        [Fact]
        public void Unknown_code_or_wrong_request_type_leaves_the_response_empty()
        {
            // Lowercase "auth" gets no response while "AUTH" does, so codes are matched
            // case-sensitively; "GRD" given an MAuthRequestDto also yields a null response rather
            // than an exception.
            Assert.Null(Execute("auth", new MAuthRequestDto()).ResponseDto);
            Assert.Null(Execute("GRD", new MAuthRequestDto()).ResponseDto);
        }
    }
}
