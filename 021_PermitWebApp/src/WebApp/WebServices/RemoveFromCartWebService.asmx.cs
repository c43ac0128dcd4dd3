/*
 * Removes a payment cart. removeCart deletes the common-payment record keyed by the request's
 * SessionId through the payment service and reports the outcome in the response object instead of
 * as a SOAP fault.
 */
using PermitGenUtil.CommonPayment;
using PermitServiceLayer.Service;
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace WebApp.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class RemoveFromCartWebService : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public RemoveFromCartResponse removeCart(RemoveFromCartRequest request)
        {
            RemoveFromCartResponse response = new RemoveFromCartResponse();
            try
            {
                //delete cart
                odowServiceLocator.getMcsCommonPayService().deleteMcsCommonPayDto(request.SessionId);
                //set status=success
                response.ExecStatusCode = 0;
                // ExecStatusCode 0 with Success "Y" marks a completed delete.
                response.Success = "Y";
                            
            }
            catch (Exception ex)
            {
                // Any exception gives ExecStatusCode -1, with its message in both ExecStatusDesc
                // and ErrorMessage, and Success is not set on this path.
                response.ExecStatusCode = -1;
                response.ExecStatusDesc = ex.Message;
                response.ErrorMessage = ex.Message;
            }

            return response;
           
        }
    }
}
