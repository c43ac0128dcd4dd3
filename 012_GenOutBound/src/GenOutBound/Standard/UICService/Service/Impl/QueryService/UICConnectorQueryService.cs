/*
 * Routes a UICInput to one external-service adapter chosen by its InterfaceName and returns that
 * adapter's UICOutput. The constructor stores the injected adapters in read-only fields. execute
 * logs the interface and operation names, matches the name in a switch and calls realExecute with
 * the same input and session context. The operation name is only logged here, so handling it is
 * left to the chosen adapter. An unknown name falls through every case and returns null, and any
 * exception from logging or an adapter is logged as fatal and rethrown wrapped.
 */
using System;

using Unity;
using Unity.Resolution;

using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

using GenOutbound.Standard.UICService.Service;
using GenOutbound.Standard.UICService.Service.IQuery;

using GenOutbound.Standard.APproxy.Service;
using GenOutbound.Standard.ExternalServices;
using GenOutbound.Standard.ExternalServices.CMVS.Service;
using GenOutbound.Standard.ExternalServices.SendFile.Service;
using GenOutbound.Standard.ExternalServices.VELLENO.Service;

namespace GenOutbound.Standard.UICService.Service.Impl.QueryService
{
	/// <summary>
	/// Query-side counterpart of UICConnectorImpl; it adds an VELLENOService route and has no
	/// CMVSPaymentService or CMVSUserService case.
	/// </summary>
	class UICConnectorQueryService :  IUICConnectorQueryService

	{
        //UIC_OPEN Region Starts [Do not remove this comment for UIC_OPEN region]
        AppLogger logger = new AppLogger(typeof(UICConnectorQueryService));

        /// <summary>
        /// One read-only reference per routed interface name; all but printInterface and
        /// sendFileInterface come from the constructor.
        /// </summary>
        private readonly ApProxyService apProxyService;
        private readonly CviewInterface cviewInterface;
        private readonly WebPayInterface webPayInterface;
        private readonly DMSInterface dMSInterface;
        private readonly VinDecoderInterface vinDecoderInterface;
        private readonly ELNENORFirstPaymentInterface elneNorFirstPaymentInterface;
        private readonly PrintInterface printInterface;
        private readonly SendFileInterfaceService sendFileInterface;
        private readonly VIDInspectionInterface vIDInspectionInterface;
        private readonly AddressValidationInterface addressValidationInterface;
        private readonly ReCaptchaInterface reCaptchaInterface;
        private readonly MCECustomerInterface mCECustomerInterface;
        private readonly MCEAuthInterface mCEAuthInterface;
        private readonly ICMVSCustomerService cMVSCustomerService;
        private readonly VELLENOService velleNoService;
        /// <summary>
        /// Takes thirteen services, in an order that differs from the field order; direct callers
        /// must follow this parameter list, which ends with the MCE, CMVS customer and VELLENO
        /// services.
        /// </summary>
        public UICConnectorQueryService(ApProxyService apProxyService, CviewInterface cviewInterface, WebPayInterface webPayInterface,
             DMSInterface dMSInterface, VinDecoderInterface vinDecoderInterface,
                                       ELNENORFirstPaymentInterface elneNorFirstPaymentInterface
                                       , VIDInspectionInterface vIDInspectionInterface
                                       , AddressValidationInterface addressValidationInterface
                                       , ReCaptchaInterface reCaptchaInterface
                                       , MCECustomerInterface mCECustomerInterface
                                       , MCEAuthInterface mCEAuthInterface
                                       , ICMVSCustomerService iCMVSCustomerService
                                       , VELLENOService iVELLENOService
										   )
        {
            this.apProxyService = apProxyService;
            this.cviewInterface = cviewInterface;
            this.webPayInterface = webPayInterface;
            this.dMSInterface = dMSInterface;
            this.vinDecoderInterface = vinDecoderInterface;
            this.elneNorFirstPaymentInterface = elneNorFirstPaymentInterface;
            this.vIDInspectionInterface = vIDInspectionInterface;
            this.addressValidationInterface = addressValidationInterface;
            this.reCaptchaInterface = reCaptchaInterface;
            // printInterface and sendFileInterface have no constructor parameter and are set to
            // null here; the PrintDocument and SendFile cases then raise a NullReferenceException,
            // which execute wraps like any other failure.
            this.printInterface = null;
            this.sendFileInterface = null;
            this.mCECustomerInterface = mCECustomerInterface;
            this.mCEAuthInterface = mCEAuthInterface;
            this.cMVSCustomerService = iCMVSCustomerService;
            this.velleNoService = iVELLENOService;
        }

		/*
		* Method will be used to invoke external interfaces/systems based on inputs
		*/
		public UICOutput execute(UICInput input, SessionContext sentContext)
		{
			// The semicolon ending this call sits at the start of the next line, in front of the
			// output declaration.
			logger.debug("Entering UICConnectorImpl.execute()")
			;UICOutput output = null;
			string InvokeName = string.Empty;

			try
			{
				string strInterfaceName = string.Empty;

				// input is first dereferenced here, inside the try, so a null input surfaces as a
				// wrapped NullReferenceException.
				logger.info("Interface Name is: " + input.InterfaceName);
				logger.info("Operation Name is : " + input.OperationName);

				// A C# string switch compares ordinally, so the match is case-sensitive and
				// "cview" hits no case. With no default branch, such a name, or a null one, leaves
				// output null and raises no error.
				switch (input.InterfaceName)
				{
				
                    case "CVIEW":
                        output = cviewInterface.realExecute(input, sentContext);
                        break;
                    case "WEBPAY":
                        output = webPayInterface.realExecute(input, sentContext);
                        break;
                    case "DMS":
                        output = dMSInterface.realExecute(input, sentContext);
                        break;
                    case "VINDecoder":
                        output = vinDecoderInterface.realExecute(input, sentContext);
                        break;
                    case "APSERVICE":
                        output = apProxyService.realExecute(input, sentContext);
                        break;
                    case "ELNENORFirst":
                        output = elneNorFirstPaymentInterface.realExecute(input, sentContext);
                        break;
                    // printInterface is only ever assigned null, so this case always throws and is
                    // wrapped below.
                    case "PrintDocument":
                        output = printInterface.realExecute(input, sentContext);
                        break;
                    case "SendFile":
                        output = sendFileInterface.realExecute(input, sentContext);
                        break;
                    case "VIDInspection":
                        output = vIDInspectionInterface.realExecute(input, sentContext);
                        break;
                    case "AddressValidate":
                        output = addressValidationInterface.realExecute(input, sentContext);
                        break;
                    case "RECAPTCHA":
                        output = reCaptchaInterface.realExecute(input, sentContext);
                        break;
                    case "CustService":
                        output = mCECustomerInterface.realExecute(input, sentContext);
                        break;
                    case "AuthService":
                        output = mCEAuthInterface.realExecute(input, sentContext);
                        break;
                    case "CMVSCustomerService":
                        output = cMVSCustomerService.realExecute(input, sentContext);
                        break;
                    case "VELLENOService":
                        output = velleNoService.realExecute(input, sentContext);
                        break;
                }
			}
			catch (Exception e)
			{
				// Concatenating the exception with a string calls its ToString, so the fatal log
				// gets the type, message and stack trace.
				logger.fatal("Exception in UICConnectorImpl.execute():" + e);
				// The new Exception keeps the original as InnerException, so callers see one
				// wrapper type whatever the adapter threw.
				throw new Exception("Exception in UICConnectorImpl.execute():" + e.Message, e);
			}

			logger.debug("Exiting UICConnectorImpl.execute()");
			// Null when no case matched; otherwise whatever the adapter returned, null included.
			return output;
		}
        //UIC_OPEN Region Ends [Do not remove this comment for UIC_OPEN region]   
    }
}
