namespace PermitProxy {
    using System.ServiceModel;
    using System;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using System.Xml;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public class OOServiceClient : System.ServiceModel.ClientBase<PermitProxy.IOOService>, PermitProxy.IOOService {
        
        public OOServiceClient() : 
                base(OOServiceClient.GetDefaultBinding(), OOServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IOOService.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), OOServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<bool> isCanExistAsync(int accountNbr) {
            return base.Channel.isCanExistAsync(accountNbr);
        }
        
        /// <summary>
        /// get Account
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<PermitProxy.ODAccountDto> getAccountAsync(int accountNbr) {
            return base.Channel.getAccountAsync(accountNbr);
        }
        
        /// <summary>
        /// save Account
        /// </summary>
        /// <param name="accountDto"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task saveAccountAsync(PermitProxy.ODAccountDto accountDto, PermitProxy.SessionContext context) {
            return base.Channel.saveAccountAsync(accountDto, context);
        }
        
        /// <summary>
        /// Reusing the ERM Method to get the Trans Back out
        /// </summary>
        /// <param name="TransId"></param>
        /// <param name="ProgInd"></param>
        /// <param name="context"></param>
        /// <param name="path"></param>
        /// <param name="hashTable"></param>
        /// <param name="invoiceNo"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<PermitProxy.AppErrors> getTransBackOutAsync(int TransId, string ProgInd, PermitProxy.SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, int invoiceNo) {
            return base.Channel.getTransBackOutAsync(TransId, ProgInd, context, path, hashTable, invoiceNo);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.AppErrors> RouteTransBackOutAsync(int transId, string programGrpId, PermitProxy.SessionContext context, string path, string baseJuris, System.Collections.Generic.Dictionary<object, object> addlParameters) {
            return base.Channel.RouteTransBackOutAsync(transId, programGrpId, context, path, baseJuris, addlParameters);
        }
        
        /// <summary>
        /// This method retrieves the Supplement object based on the User input
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitCcyy"></param>
        /// <param name="seqNbr"></param>
        /// <param name="supNbrm"></param>
        /// <param name="permitMm"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<PermitProxy.ODSupplementDto> getSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbrm, short permitMm) {
            return base.Channel.getSupplementAsync(accountNumber, permitCd, permitCcyy, seqNbr, supNbrm, permitMm);
        }
        
        /// <summary>
        /// This method retrieves the Previous Permit Object
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="permitcd"></param>
        /// <param name="permityear"></param>
        /// <param name="seqno"></param>
        /// <param name="permitMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<PermitProxy.ODSupplementDto> getPrevsupplementAsync(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr) {
            return base.Channel.getPrevsupplementAsync(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.PermitAxleWgtDtoVo[]> getMcsPermitAxleWgtDtosAsync(int axleUid) {
            return base.Channel.getMcsPermitAxleWgtDtosAsync(axleUid);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.McsPermitOdowLoadDimDto> fetchLoadDimensionRecordAsync(int LoadUId) {
            return base.Channel.fetchLoadDimensionRecordAsync(LoadUId);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.CdPermitTypesDto> getCdPermitTypesDtoAsync(string baseJuris, string permitCd, int permitSequenceno) {
            return base.Channel.getCdPermitTypesDtoAsync(baseJuris, permitCd, permitSequenceno);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.RouteRequestResponseVO> insertRouteAsync(PermitProxy.McsPermitRouteDto mcsPermitRouteDto, PermitProxy.RouteRequestResponseVO routeRequestResponseVO) {
            return base.Channel.insertRouteAsync(mcsPermitRouteDto, routeRequestResponseVO);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.RouteRequestResponseVO> InsertRouteAsync(PermitProxy.McsPermitRouteDto mcsPermitRouteDto, PermitProxy.RouteRequestResponseVO routeRequestResponseVO, PermitProxy.RestrictionRangeDatesVo restrictionRangeDatesVo) {
            return base.Channel.InsertRouteAsync(mcsPermitRouteDto, routeRequestResponseVO, restrictionRangeDatesVo);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.McsPermitRouteDto> getMaxMcsPermitRouteDtoAsync(int routeUid) {
            return base.Channel.getMaxMcsPermitRouteDtoAsync(routeUid);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.ODPermitDto> getPermitDtoAsync(int accountNo, string permitCode, int year, int seqNo, short permitMm) {
            return base.Channel.getPermitDtoAsync(accountNo, permitCode, year, seqNo, permitMm);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.getPermitDtoListByPermitAccountNbrResponse> getPermitDtoListByPermitAccountNbrAsync(PermitProxy.getPermitDtoListByPermitAccountNbrRequest request) {
            return base.Channel.getPermitDtoListByPermitAccountNbrAsync(request);
        }
        
        public System.Threading.Tasks.Task<int> getNewSeqNbrAsync(int accountNo, string PermitCd) {
            return base.Channel.getNewSeqNbrAsync(accountNo, PermitCd);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.ODPermitHistDto> getPermitHistDtosAsync(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr) {
            return base.Channel.getPermitHistDtosAsync(accountNo, permitCode, year, seqNo, permitMm, supNbr);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.CancelPaymentResponseDto> cancelPaymentFromWebServiceAsync(PermitProxy.CancelPaymentRequestDto request) {
            return base.Channel.cancelPaymentFromWebServiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<string> validateForcancelPaymentAsync(PermitProxy.EntInvoiceDto[] invoiceDtos, int cartId) {
            return base.Channel.validateForcancelPaymentAsync(invoiceDtos, cartId);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.PermitLoadChartValDtoVo[]> getAllPermitLoadChartVosAsync(int accountNo, string permitCode, int year, int seqNo, string baseJur, int loadChartUid, string UserlangPref) {
            return base.Channel.getAllPermitLoadChartVosAsync(accountNo, permitCode, year, seqNo, baseJur, loadChartUid, UserlangPref);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.ODPermitDto> getPrevPermitDtoMaxEffDTAsync(int accountNo, string permitcd, int seqno, short supNo) {
            return base.Channel.getPrevPermitDtoMaxEffDTAsync(accountNo, permitcd, seqno, supNo);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.ODSupplementDto> getSupplementByInvoiceNoAsync(int invoiceNo) {
            return base.Channel.getSupplementByInvoiceNoAsync(invoiceNo);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.CdPermitFeeTypeDto> getCdPermitFeeTypeDtoAsync(string permitFeeType) {
            return base.Channel.getCdPermitFeeTypeDtoAsync(permitFeeType);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.CdPermitTypesDto[]> getPermitTypesAsync(string baseJuris) {
            return base.Channel.getPermitTypesAsync(baseJuris);
        }
        
        public System.Threading.Tasks.Task<string[]> getCustomerByUserIdAsync(string UserId) {
            return base.Channel.getCustomerByUserIdAsync(UserId);
        }
        
        public System.Threading.Tasks.Task<string[][]> SeasonalValidationAsync(PermitProxy.RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway) {
            return base.Channel.SeasonalValidationAsync(routeRequestResponseVO, ReducedLoadRestriction, LoadRestrictedHighway);
        }
        
        /// <summary>
        /// batchProcessStartTaskAsync
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchProcessCode"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<PermitProxy.OnlineBatchProcessDto> batchProcessStartTaskAsync(PermitProxy.SessionContext context, string batchProcessCode) {
            return base.Channel.batchProcessStartTaskAsync(context, batchProcessCode);
        }
        
        /// <summary>
        /// batchProcessEndTaskAsync
        /// </summary>
        /// <param name="context"></param>
        /// <param name="successFlag"></param>
        /// <param name="batchProcessCode"></param>
        /// <param name="batchId"></param>
        /// <param name="batchLogger"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task batchProcessEndTaskAsync(PermitProxy.SessionContext context, bool successFlag, string batchProcessCode, int batchId, PermitProxy.BatchLogger batchLogger) {
            return base.Channel.batchProcessEndTaskAsync(context, successFlag, batchProcessCode, batchId, batchLogger);
        }
        
        /// <summary>
        /// insertBatchProcessDetailAsync
        /// </summary>
        /// <param name="batchProcessDto"></param>
        /// <param name="activity"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task insertBatchProcessDetailAsync(PermitProxy.OnlineBatchProcessDto batchProcessDto, string activity) {
            return base.Channel.insertBatchProcessDetailAsync(batchProcessDto, activity);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.McsPermitSrvcProviderDto[]> getMcsPermitSrvcProviderDtosByAccountNbrAsync(int accountNbr) {
            return base.Channel.getMcsPermitSrvcProviderDtosByAccountNbrAsync(accountNbr);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, int>> getNoOfIdenticalPermitAsync(int[] invoiceNos) {
            return base.Channel.getNoOfIdenticalPermitAsync(invoiceNos);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.ODSupplementDto[]> getSupplementDtosByFinancialTransAsync(int financialTransId) {
            return base.Channel.getSupplementDtosByFinancialTransAsync(financialTransId);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.McsPermitContactsDto[]> getMcsPermitContactsDtoByAccountUidAsync(int clientId, int clientUid) {
            return base.Channel.getMcsPermitContactsDtoByAccountUidAsync(clientId, clientUid);
        }
        
        public System.Threading.Tasks.Task insertMcsPermitContactsDtoListAsync(PermitProxy.McsPermitContactsDto[] mcsPermitContactsDtoList, PermitProxy.EntClientDto entClientDto, PermitProxy.SessionContext context) {
            return base.Channel.insertMcsPermitContactsDtoListAsync(mcsPermitContactsDtoList, entClientDto, context);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, bool>> getInvoiceNosByServiceProviderAsync(int[] invoiceNos, int srvcProviderCan) {
            return base.Channel.getInvoiceNosByServiceProviderAsync(invoiceNos, srvcProviderCan);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.CdPermitDefinitionDto> getCdPermitDefinitionDtoAsync(string baseJuris, string permitCode, int propId, int PermitSeqNbr) {
            return base.Channel.getCdPermitDefinitionDtoAsync(baseJuris, permitCode, propId, PermitSeqNbr);
        }
        
        public System.Threading.Tasks.Task<PermitProxy.RestrictionRangeDatesVo> GetSingleTripRestrictionDatesAsync(System.DateTime startdate, PermitProxy.McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo) {
            return base.Channel.GetSingleTripRestrictionDatesAsync(startdate, mcsPermitRouteDto, ldUid, userid, userLanguagePrefrance, officeid, PermitCd, PermitSeqNbr, PermitAccountNo, PermitCcYy, PermitMm, SupplementNbr, PermitSupSeqNo);
        }

        /// <summary>
        /// Fetch the MAX supplement number from the previous permit object
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitCcyy"></param>
        /// <param name="seqNbr"></param>
        /// <param name="permitMm"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task<ODSupplementDto> getMaxSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short permitMm) {
            return base.Channel.getMaxSupplementAsync(accountNumber, permitCd, permitCcyy, seqNbr, permitMm);
        }

        public System.Threading.Tasks.Task<PermitProxy.PermitWebProcessDto> getMcsPermitWebProcessDtoAsync(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm) {
            return base.Channel.getMcsPermitWebProcessDtoAsync(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }
        
        public System.Threading.Tasks.Task UpdatePermitAccountDetailsAsync(PermitProxy.SessionContext context, PermitProxy.ODAccountDto oDAccountDto, PermitProxy.McsPermitSrvcProviderDto[] srvcProviderDtos, PermitProxy.McsPermitAddrDto[] addressDtos) {
            return base.Channel.UpdatePermitAccountDetailsAsync(context, oDAccountDto, srvcProviderDtos, addressDtos);
        }
        
        public System.Threading.Tasks.Task<bool> isOpenSupplementExistAsync(int accountNo) {
            return base.Channel.isOpenSupplementExistAsync(accountNo);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));

        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOOService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOOService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:2860/WCF/OOService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OOServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IOOService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OOServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IOOService);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IOOService,
        }
    }
}
