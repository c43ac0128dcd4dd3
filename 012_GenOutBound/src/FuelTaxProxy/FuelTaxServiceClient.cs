/*
 * Declares the WCF contract for a fuel tax service and a client that forwards each of its calls.
 * FuelTaxServiceClient implements every operation by passing its arguments unchanged to the
 * ClientBase channel. The channel serializes them as a SOAP message carrying the contract's Action
 * and waits for the reply. The enum constructor picks the binding through GetBindingForEndpoint
 * and names the endpoint after the enum value. The other constructor takes both binding and
 * address from the caller. Parameter and return types come from the shared Utility.Standard DTO
 * namespaces, so the service has to use matching data contracts.
 */
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace FuelTaxProxy
{
    /// <summary>
    /// The fuel tax (FTAX) application's service: payments, cart fees, locations and tax returns.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FuelTaxProxy.IFuelTaxService")]
    public interface IFuelTaxService
    {
        /// <summary>
        /// The service dispatches on the Action string, so it must match the service's operation
        /// exactly. The request wrapper element is named after the method and each argument's
        /// element after its parameter name, so renaming either changes the message.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/cancelPaymentFromWebService", ReplyAction="http://tempuri.org/IFuelTaxService/cancelPaymentFromWebServiceResponse")]
        System.Threading.Tasks.Task<CancelPaymentResponseDto> cancelPaymentFromWebServiceAsync(CancelPaymentRequestDto request);

        /// <summary>
        /// Returns a plain Task, yet the operation is request-reply, not one-way, so the task
        /// completes only when the reply arrives and a service fault surfaces when it is awaited.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/insertingReocrdsIntoMvCartSrvcFee", ReplyAction="http://tempuri.org/IFuelTaxService/insertingReocrdsIntoMvCartSrvcFeeResponse")]
        System.Threading.Tasks.Task insertingReocrdsIntoMvCartSrvcFeeAsync(RequestDto requestDto, decimal payAmt);

        /// <summary>
        /// decimal is serialized as an exact decimal value, so the refund amount keeps its digits
        /// rather than passing through a double.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/UpdateTaxRetunRefundAmount", ReplyAction="http://tempuri.org/IFuelTaxService/UpdateTaxRetunRefundAmountResponse")]
        System.Threading.Tasks.Task UpdateTaxRetunRefundAmountAsync(int can, string payType, decimal refundamount);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/ProgAreaFromInvoiceNo", ReplyAction="http://tempuri.org/IFuelTaxService/ProgAreaFromInvoiceNoResponse")]
        System.Threading.Tasks.Task<string> ProgAreaFromInvoiceNoAsync(int invoiceNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/getFtLocation", ReplyAction="http://tempuri.org/IFuelTaxService/getFtLocationResponse")]
        System.Threading.Tasks.Task<FtLocationDto> getFtLocationAsync(int can, int locNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/doPostPayment", ReplyAction="http://tempuri.org/IFuelTaxService/doPostPaymentResponse")]
        System.Threading.Tasks.Task<PostPaymentActivityResponse> doPostPaymentAsync(PostpaymentActivityRequest request);

        /// <summary>
        /// The array goes out as a sequence of int elements; an empty array sends the element with
        /// no children, and a null one is written nil.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/GetTaxReturnDtosForInvoiceNbrs", ReplyAction="http://tempuri.org/IFuelTaxService/GetTaxReturnDtosForInvoiceNbrsResponse")]
        System.Threading.Tasks.Task<FtTaxReturnDto[]> GetTaxReturnDtosForInvoiceNbrsAsync(int[] invoiceNbrs);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/GetTaxReturnDtoForInvoiceNbr", ReplyAction="http://tempuri.org/IFuelTaxService/GetTaxReturnDtoForInvoiceNbrResponse")]
        System.Threading.Tasks.Task<FtTaxReturnDto> GetTaxReturnDtoForInvoiceNbrAsync(int invoiceNbr);

        /// <summary>
        /// Keys and values are typed object, so each runtime type placed in the dictionary has to
        /// be one the serializer knows, or serialization throws before the request is sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/getTransBackOut", ReplyAction="http://tempuri.org/IFuelTaxService/getTransBackOutResponse")]
        System.Threading.Tasks.Task<AppErrors> getTransBackOutAsync(int[] TransIds, string ProgInd, SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, bool transactionBackOpenEditCheck);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/isOpenTransactionExist", ReplyAction="http://tempuri.org/IFuelTaxService/isOpenTransactionExistResponse")]
        System.Threading.Tasks.Task<bool> isOpenTransactionExistAsync(int can);

        /// <summary>
        /// The client passes arguments by position, but on the wire they are matched by element
        /// name, so these underscore names are what the service sees; the quarter and year are
        /// plain ints with no range check on this side.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFuelTaxService/getFtTaxReturnDto", ReplyAction="http://tempuri.org/IFuelTaxService/getFtTaxReturnDtoResponse")]
        System.Threading.Tasks.Task<FtTaxReturnDto> getFtTaxReturnDtoAsync(int can, int loc_nbr, int amendment_nbr, string fuel_type, int return_qtr, int return_year);
    }

    /// <summary>
    /// Client of the fuel tax service; callers set the address from EndpointAddresses:FuelTaxService.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FuelTaxServiceClient : System.ServiceModel.ClientBase<FuelTaxProxy.IFuelTaxService>, FuelTaxProxy.IFuelTaxService
    {
        /// <summary>
        /// GetBindingForEndpoint runs inside the base-constructor call, so an unknown value throws
        /// before any client exists; the endpoint name becomes the enum text, for example
        /// IFuelTaxServiceLocal.
        /// </summary>
        public FuelTaxServiceClient(EndpointConfiguration endpointConfiguration) :
                base(FuelTaxServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress("http://localhost/FuelTaxService/FuelTaxService.svc"))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Takes binding and address from the caller, skips the enum lookup and leaves the endpoint
        /// name at its default.
        /// </summary>
        public FuelTaxServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public System.Threading.Tasks.Task<CancelPaymentResponseDto> cancelPaymentFromWebServiceAsync(CancelPaymentRequestDto request)
        {
            // This and each method below only forward to Channel, which ClientBase creates on
            // first access; no argument is checked here.
            return base.Channel.cancelPaymentFromWebServiceAsync(request);
        }

        public System.Threading.Tasks.Task insertingReocrdsIntoMvCartSrvcFeeAsync(RequestDto requestDto, decimal payAmt)
        {
            return base.Channel.insertingReocrdsIntoMvCartSrvcFeeAsync(requestDto, payAmt);
        }

        public System.Threading.Tasks.Task UpdateTaxRetunRefundAmountAsync(int can, string payType, decimal refundamount)
        {
            return base.Channel.UpdateTaxRetunRefundAmountAsync(can, payType, refundamount);
        }

        public System.Threading.Tasks.Task<string> ProgAreaFromInvoiceNoAsync(int invoiceNo)
        {
            return base.Channel.ProgAreaFromInvoiceNoAsync(invoiceNo);
        }

        public System.Threading.Tasks.Task<FtLocationDto> getFtLocationAsync(int can, int locNbr)
        {
            return base.Channel.getFtLocationAsync(can, locNbr);
        }

        public System.Threading.Tasks.Task<PostPaymentActivityResponse> doPostPaymentAsync(PostpaymentActivityRequest request)
        {
            return base.Channel.doPostPaymentAsync(request);
        }

        public System.Threading.Tasks.Task<FtTaxReturnDto[]> GetTaxReturnDtosForInvoiceNbrsAsync(int[] invoiceNbrs)
        {
            return base.Channel.GetTaxReturnDtosForInvoiceNbrsAsync(invoiceNbrs);
        }

        public System.Threading.Tasks.Task<FtTaxReturnDto> GetTaxReturnDtoForInvoiceNbrAsync(int invoiceNbr)
        {
            return base.Channel.GetTaxReturnDtoForInvoiceNbrAsync(invoiceNbr);
        }

        /// <summary>
        /// The session context, path and map reach the service as serialized data, so changes the
        /// service makes to them do not show up in the caller's objects.
        /// </summary>
        public System.Threading.Tasks.Task<AppErrors> getTransBackOutAsync(int[] TransIds, string ProgInd, SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, bool transactionBackOpenEditCheck)
        {
            return base.Channel.getTransBackOutAsync(TransIds, ProgInd, context, path, hashTable, transactionBackOpenEditCheck);
        }

        public System.Threading.Tasks.Task<bool> isOpenTransactionExistAsync(int can)
        {
            return base.Channel.isOpenTransactionExistAsync(can);
        }

        public System.Threading.Tasks.Task<FtTaxReturnDto> getFtTaxReturnDtoAsync(int can, int loc_nbr, int amendment_nbr, string fuel_type, int return_qtr, int return_year)
        {
            return base.Channel.getFtTaxReturnDtoAsync(can, loc_nbr, amendment_nbr, fuel_type, return_qtr, return_year);
        }

        /// <summary>
        /// Only IFuelTaxServiceLocal has a binding. Any other value, for example
        /// (EndpointConfiguration)1, reaches the throw, whose message then reads Could not find
        /// endpoint with name '1'.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.IFuelTaxServiceLocal))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                // Buffered transfer needs MaxBufferSize equal to MaxReceivedMessageSize, so both
                // take int.MaxValue; Max quotas drop the default 8192-character string limit, and
                // AllowCookies sends cookies the service sets back on later calls through this
                // client.
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        /// <summary>
        /// A member added here also needs a matching branch in GetBindingForEndpoint, or
        /// constructing the client with it throws.
        /// </summary>
        public enum EndpointConfiguration
        {
            IFuelTaxServiceLocal,
        }
    }
}
