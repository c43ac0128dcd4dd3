/*
 * Checks how the UIC connector routes a call by the input's InterfaceName. A fresh Unity container
 * maps each external-service interface to a fake that answers with its own class name as the
 * status. The connector implementation is then found by its full name in the connector interface's
 * assembly, registered and resolved, so the container supplies it with the fakes it asks for. Each
 * theory row sends one name and checks which fake answered. A name in the wrong case gets null
 * back instead of any fake's output.
 */
using System;
using GenOutbound.Standard.APproxy.Service;
using GenOutbound.Standard.ExternalServices;
using GenOutbound.Standard.ExternalServices.CMVS.Service;
using GenOutbound.Standard.ExternalServices.SendFile.Service;
using GenOutbound.Standard.UICService;
using Unity;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.GenOutbound
{
    public class UICConnectorTests
    {
        /// <summary>
        /// realExecute reads GetType().Name at run time, so every subclass reports its own class
        /// name without code of its own; being abstract, only the subclasses can be registered.
        /// </summary>
        private abstract class Fake : ExternalServiceInterface
        {
            public UICOutput realExecute(UICInput input, SessionContext sentContext)
            {
                return new UICOutput { Status = GetType().Name };
            }
        }

        /// <summary>
        /// Each empty subclass only ties the shared realExecute to one service interface; the
        /// theory rows expect these class names through nameof.
        /// </summary>
        private class FakeAp : Fake, ApProxyService { }
        private class FakeCview : Fake, CviewInterface { }
        private class FakeWebPay : Fake, WebPayInterface { }
        private class FakeDms : Fake, DMSInterface { }
        private class FakeVin : Fake, VinDecoderInterface { }
        private class FakeElnenor : Fake, ELNENORFirstPaymentInterface { }
        private class FakePrint : Fake, PrintInterface { }
        private class FakeSendFile : Fake, SendFileInterfaceService { }
        private class FakeVid : Fake, VIDInspectionInterface { }
        private class FakeAddress : Fake, AddressValidationInterface { }
        private class FakeReCaptcha : Fake, ReCaptchaInterface { }
        private class FakeMceCustomer : Fake, MCECustomerInterface { }
        private class FakeMceAuth : Fake, MCEAuthInterface { }
        private class FakeCmvsPayment : Fake, ICMVSPaymentService { }
        private class FakeCmvsCustomer : Fake, ICMVSCustomerService { }
        private class FakeCmvsUser : Fake, ICMVSUserService { }

        /// <summary>
        /// A new container on each call keeps tests from sharing resolved instances.
        /// </summary>
        private static IUICConnector Connector()
        {
            var container = new UnityContainer();
            container.RegisterType<ApProxyService, FakeAp>();
            container.RegisterType<CviewInterface, FakeCview>();
            container.RegisterType<WebPayInterface, FakeWebPay>();
            container.RegisterType<DMSInterface, FakeDms>();
            container.RegisterType<VinDecoderInterface, FakeVin>();
            container.RegisterType<ELNENORFirstPaymentInterface, FakeElnenor>();
            container.RegisterType<PrintInterface, FakePrint>();
            container.RegisterType<SendFileInterfaceService, FakeSendFile>();
            container.RegisterType<VIDInspectionInterface, FakeVid>();
            container.RegisterType<AddressValidationInterface, FakeAddress>();
            container.RegisterType<ReCaptchaInterface, FakeReCaptcha>();
            container.RegisterType<MCECustomerInterface, FakeMceCustomer>();
            container.RegisterType<MCEAuthInterface, FakeMceAuth>();
            container.RegisterType<ICMVSPaymentService, FakeCmvsPayment>();
            container.RegisterType<ICMVSCustomerService, FakeCmvsCustomer>();
            container.RegisterType<ICMVSUserService, FakeCmvsUser>();
            // Passing true makes a moved or renamed class throw here rather than give null to
            // RegisterType.
            Type impl = typeof(IUICConnector).Assembly.GetType("GenOutbound.Standard.UICService.Service.Impl.UICConnectorImpl", true);
            container.RegisterType(typeof(IUICConnector), impl);
            return container.Resolve<IUICConnector>();
        }

        /// <summary>
        /// The rows cover eight of the sixteen fakes; the others are registered so that resolving
        /// the connector can still satisfy any of those interfaces.
        /// </summary>
        [Theory]
        [InlineData("CVIEW", nameof(FakeCview))]
        [InlineData("APSERVICE", nameof(FakeAp))]
        [InlineData("PrintDocument", nameof(FakePrint))]
        [InlineData("SendFile", nameof(FakeSendFile))]
        [InlineData("VIDInspection", nameof(FakeVid))]
        [InlineData("AddressValidate", nameof(FakeAddress))]
        [InlineData("RECAPTCHA", nameof(FakeReCaptcha))]
        [InlineData("CMVSUserService", nameof(FakeCmvsUser))]
        public void Execute_sends_the_input_to_the_service_its_interface_name_names(string interfaceName, string service)
        {
            UICOutput output = Connector().execute(new UICInput { InterfaceName = interfaceName }, new SessionContext());

            Assert.Equal(service, output.Status);
        }

        [Fact]
        public void Execute_returns_null_for_a_name_no_service_has()
        {
            // "cview" differs from the working "CVIEW" only in case, so this shows that name is
            // not matched ignoring case.
            Assert.Null(Connector().execute(new UICInput { InterfaceName = "cview" }, new SessionContext()));
        }
    }
}
