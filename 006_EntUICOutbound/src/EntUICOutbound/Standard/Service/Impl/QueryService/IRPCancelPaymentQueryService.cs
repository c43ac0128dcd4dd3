/*
 * Acts as a client for cancel-payment operations on the IRP application's internal HTTP API. Each
 * public method creates a fresh RestManager from RestManagerFactory and points it at a URL built
 * by pepareApiUrl from the configured base address plus a fixed endpoint path. It then adds scalar
 * arguments as named parameters and issues a GET or POST whose reply is deserialized into the
 * return type. Any failure is rethrown as a plain Exception naming the method, with the original
 * kept as the inner exception. Calls share no state beyond the base URL read from settings.
 */
using EntUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    internal class IRPCancelPaymentQueryService : BaseInvocation, IIRPCancelPaymentQueryService
    {
        private AppLogger logger = new AppLogger(typeof(IRPCancelPaymentQueryService));

        /// <summary>
        /// Computed on every access rather than cached, so a change to
        /// UtilSettings.IRPApplicationInternalUrl is picked up by the next call; with a base of "B"
        /// it yields "B/api/CancelPayment".
        /// </summary>
        private string DEFAULT_API_URL => $"{UtilSettings.IRPApplicationInternalUrl}/api/CancelPayment";

        /// <summary>
        /// Overrides the BaseInvocation hook. The path is appended with no separator, so callers
        /// pass paths that begin with "/". For example, "/getTransBackOut" gives
        /// "B/api/CancelPayment/getTransBackOut".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        public SupplementDto getSupplemtDto(int invoiceId)
        {
            // Replaced by the deserialized reply on success; the catch always throws, so this
            // empty instance is never returned after a failure.
            SupplementDto supplementListDtos = new SupplementDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplimentDto"));
                // Parameter names such as "invoiceId" form the wire contract with the endpoint:
                // renaming the C# argument leaves the request unchanged, but editing this string
                // changes it.
                restManager.addParameter("invoiceId",invoiceId);

                supplementListDtos = restManager.getForObject<SupplementDto>(string.Empty);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentQueryService.getSupplemtDto():" + ex.Message, ex);
            }

            return supplementListDtos;
        }

        public AppErrors getTransBackOut(int TransId, string ProgInd, string path, bool TansactionEditCheck, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getTransBackOut"));
                restManager.addParameter("TransId",TransId);
                restManager.addParameter("ProgInd",ProgInd);
                restManager.addParameter("path",path);
                // The argument TansactionEditCheck is sent under the name
                // "transactionBackOpenEditCheck"; the endpoint binds the wire name, not the C#
                // name.
                restManager.addParameter("transactionBackOpenEditCheck",TansactionEditCheck);
                // Unlike the GET methods, this one hands the caller's SessionContext to
                // postForObject instead of adding it as a named parameter.
                appErrors = restManager.postForObject<AppErrors>(context);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentQueryService.getTransBackOut():" + ex.Message, ex);
            }

            return appErrors;
        }

        public VehicleFeeDto[] getVehicleFeeDtos(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr)
        {
            VehicleFeeDto[] fees = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleFeeDtos"));
                restManager.addParameter("accountNbr",accountNbr);
                restManager.addParameter("fltNbr",fltNbr);
                restManager.addParameter("fltExpCcYy",fltExpCcYy);
                restManager.addParameter("fltExpMm",fltExpMm);
                restManager.addParameter("supNbr",supNbr);
                // Deserialized as an array; since failures throw, fees stays null only if the
                // reply itself deserializes to null.
                fees = restManager.getForObject<VehicleFeeDto[]>(string.Empty);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentQueryService.getVehicleFeeDtos():" + ex.Message, ex);
            }

            return fees;
        }

        public string ValidateIRPForCancelPayment(List<EntInvoiceDto> entInvoiceDtos, int cartid)
        {
            string message = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/validateForcancelPayment"));
                restManager.addParameter("cartid",cartid);
                // The invoice list goes to postForObject while cartid travels as a named
                // parameter; the string that comes back is returned unchanged.
                message = restManager.postForObject<string>(entInvoiceDtos);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentQueryService.ValidateIRPForCancelPayment():" + ex.Message, ex);
            }

            return message;
        }
    }
}
