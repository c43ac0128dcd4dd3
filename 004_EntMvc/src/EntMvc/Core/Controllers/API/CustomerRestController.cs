/*
 * Exposes a GET endpoint that looks up an enterprise client by a numeric account value and returns
 * its status, with ErrorCode "0" on success or "3" plus the exception message on any failure. On
 * both paths the finally block serializes the result to XML for the info log and then abandons the
 * session. The ProcessRequest override inherited from BaseController is not used here.
 */
using System;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/CustomerRest")]
    [Controller]
    public class CustomerRestController : BaseController
    {
        private AppLogger logger = new AppLogger(typeof(CustomerRestController));
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ISessionQueryService _SessionQueryService;

        public CustomerRestController(IEntClientQueryService iEntClientQueryService, ISessionQueryService sessionQueryService)
        {
            _entClientQueryService = iEntClientQueryService;
            _SessionQueryService = sessionQueryService;
        }

        /// <summary>
        /// Response shape for getCustomerStatus; ErrorMessage is set only on the failure path,
        /// where ErrorCode is "3".
        /// </summary>
        public class CustomerDetails
        {
            public string CustomerStatus { get; set; }
            public string ErrorMessage { get; set; }
            public string ErrorCode { get; set; }
        }

        /// <summary>
        /// The can argument goes through StringUtil.ConvertToInt before the lookup; a failed
        /// conversion, a failed lookup or a null clientDto (dereferenced for clientStatus) all end
        /// in the catch block.
        /// </summary>
        [HttpGet]
        [Route("CreateCustomer")]
        public CustomerDetails getCustomerStatus(string can)
        {
            CustomerDetails customerDetails = new CustomerDetails();
            string responseXml = string.Empty;
            logger.debug("Entering CustomerRestController.getCustomerStatus()");
            try
            {
                EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(can));
                customerDetails.CustomerStatus = clientDto.clientStatus;
                customerDetails.ErrorCode = "0";
            }
            catch (Exception exception)
            {
                customerDetails.ErrorCode = "3";
                customerDetails.ErrorMessage = "Exception occured due to: " + exception.Message;
                logger.fatal("Exception while fetching CustomerRestController.getCustomerStatus() from service.", exception);
            }
            finally
            {
                // Runs after success or failure, so the logged XML shows either the status or the
                // error, and the session is abandoned after every call.
                responseXml = GratisUtil.getSerializedXml(typeof(CustomerDetails), customerDetails);
                logger.info("Response XML: " + responseXml);
                _SessionQueryService.sessionAbandon();
            }
            logger.debug("Exiting CustomerRestController.getCustomerStatus()");
            return customerDetails;
        }

        /// <summary>
        /// This controller answers only through its routed action, so any call to this override
        /// throws NotSupportedException.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new System.NotSupportedException();
        }
    }
}
