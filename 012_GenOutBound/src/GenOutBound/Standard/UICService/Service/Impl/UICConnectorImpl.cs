/*
 * Dispatches a UICInput to one of sixteen external-service adapters according to its InterfaceName
 * and returns the adapter's UICOutput. All adapters arrive through the constructor and are kept in
 * read-only fields. execute logs the interface and operation names, picks the adapter in a switch
 * and forwards the untouched input and session context to its realExecute. Names outside the
 * sixteen cases, VELLENOService among them, give a null result without error. Failures anywhere
 * inside the try are logged as fatal and rethrown wrapped in a new Exception.
 */
using System;

using Unity;
using Unity.Resolution;

using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

using GenOutbound.Standard.UICService.Service;

using GenOutbound.Standard.APproxy.Service;
using GenOutbound.Standard.ExternalServices;
using GenOutbound.Standard.ExternalServices.CMVS.Service;
using GenOutbound.Standard.ExternalServices.SendFile.Service;

namespace GenOutbound.Standard.UICService.Service.Impl
{
	/// <summary>
	/// Implements IUICConnector. Unlike the query-side connector, every field here, PrintDocument
	/// and SendFile included, is assigned from a constructor argument.
	/// </summary>
	class UICConnectorImpl : IUICConnector

	{
        //UIC_OPEN Region Starts [Do not remove this comment for UIC_OPEN region]
        AppLogger logger = new AppLogger(typeof(UICConnectorImpl));

        /// <summary>
        /// Each field backs exactly one case label in execute, so adding a route takes a field, a
        /// constructor parameter, an assignment and a case.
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
        private readonly ICMVSPaymentService _CMVSPaymentService;
        private readonly ICMVSCustomerService cMVSCustomerService;
        private readonly ICMVSUserService _ICMVSUserService;
        /// <summary>
        /// Every one of the sixteen services comes in here, one for each interface name.
        /// </summary>
        public UICConnectorImpl(ApProxyService apProxyService, MCECustomerInterface mCECustomerInterface, MCEAuthInterface mCEAuthInterface, CviewInterface cviewInterface, WebPayInterface webPayInterface,
             DMSInterface dMSInterface, VinDecoderInterface vinDecoderInterface,
                                       ELNENORFirstPaymentInterface elneNorFirstPaymentInterface,ICMVSPaymentService cMVSPaymentService,ICMVSCustomerService iCMVSCustomerService, ICMVSUserService cMVSUserService,
                                       PrintInterface printInterface, SendFileInterfaceService sendFileInterface, VIDInspectionInterface vIDInspectionInterface,
                                       AddressValidationInterface addressValidationInterface, ReCaptchaInterface reCaptchaInterface
                                       )
        {
            // Parameters arrive in a different order than the fields are declared: the MCE
            // services come second and third, and the CMVS services follow the ELNENOR payment
            // service.
            this.apProxyService = apProxyService;
            this.cviewInterface = cviewInterface;
            this.webPayInterface = webPayInterface;
            this.dMSInterface = dMSInterface;
            this.vinDecoderInterface = vinDecoderInterface;
            this.elneNorFirstPaymentInterface = elneNorFirstPaymentInterface;
            this.mCECustomerInterface = mCECustomerInterface;
            this.mCEAuthInterface = mCEAuthInterface;
            // The CMVS payment and user fields carry underscore names. The customer field is
            // assigned without this, which works only because its parameter is named
            // iCMVSCustomerService and does not hide the field.
            _CMVSPaymentService = cMVSPaymentService;
            cMVSCustomerService = iCMVSCustomerService;
            _ICMVSUserService = cMVSUserService;
            this.printInterface = printInterface;
            this.sendFileInterface = sendFileInterface;
            this.vIDInspectionInterface = vIDInspectionInterface;
            this.addressValidationInterface = addressValidationInterface;
            this.reCaptchaInterface = reCaptchaInterface;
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
				// wrapped NullReferenceException rather than a bare one.
				logger.info("Interface Name is: " + input.InterfaceName);
				logger.info("Operation Name is : " + input.OperationName);

				// The ordinal, case-sensitive match needs names spelled exactly as in the labels.
				// There is no default, so an unmatched or null name skips every adapter and output
				// stays null.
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
                    case "CMVSPaymentService":
                        output = _CMVSPaymentService.realExecute(input, sentContext);
                        break;
                    case "CMVSCustomerService":
                        output = cMVSCustomerService.realExecute(input, sentContext);
                        break;
                    case "CMVSUserService":
                        output = _ICMVSUserService.realExecute(input, sentContext);
                        break;
                }
			}
			catch (Exception e)
			{
				// Concatenating the exception logs its ToString text, stack trace included, before
				// the wrapper is built.
				logger.fatal("Exception in UICConnectorImpl.execute():" + e);
				// The wrapper keeps the original as InnerException, and its message repeats the
				// prefix used in the log line above.
				throw new Exception("Exception in UICConnectorImpl.execute():" + e.Message, e);
			}

			logger.debug("Exiting UICConnectorImpl.execute()");
			// Null for an unmatched name; otherwise the adapter's reply as returned, null
			// included.
			return output;
		}
        //UIC_OPEN Region Ends [Do not remove this comment for UIC_OPEN region]   
    }
}
