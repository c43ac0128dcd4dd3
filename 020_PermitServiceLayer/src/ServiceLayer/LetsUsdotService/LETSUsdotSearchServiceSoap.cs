namespace ServiceLayer.LetsUsdotService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://permitvendor.example", ConfigurationName="LetsUsdotService.LETSUsdotSearchServiceSoap")]
    public interface LETSUsdotSearchServiceSoap {
        
        // CODEGEN: Generating message contract since the operation GetLetsCarrierTINSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetLetsCarrierTINSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetLetsCarrierTINSearchDataResponse GetLetsCarrierTINSearchData(ServiceLayer.LetsUsdotService.GetLetsCarrierTINSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLetsCarrierUSDOTSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetLetsCarrierUSDOTSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetLetsCarrierUSDOTSearchDataResponse GetLetsCarrierUSDOTSearchData(ServiceLayer.LetsUsdotService.GetLetsCarrierUSDOTSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLetsVehicleUSDOTSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetLetsVehicleUSDOTSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetLetsVehicleUSDOTSearchDataResponse GetLetsVehicleUSDOTSearchData(ServiceLayer.LetsUsdotService.GetLetsVehicleUSDOTSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLetsVINSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetLetsVINSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetLetsVINSearchDataResponse GetLetsVINSearchData(ServiceLayer.LetsUsdotService.GetLetsVINSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLetsVehicleTAGSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetLetsVehicleTAGSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetLetsVehicleTAGSearchDataResponse GetLetsVehicleTAGSearchData(ServiceLayer.LetsUsdotService.GetLetsVehicleTAGSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetVehicleListUSDOTSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetVehicleListUSDOTSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetVehicleListUSDOTSearchDataResponse GetVehicleListUSDOTSearchData(ServiceLayer.LetsUsdotService.GetVehicleListUSDOTSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetListVehiclesByTIN is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetListVehiclesByTIN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetListVehiclesByTINResponse GetListVehiclesByTIN(ServiceLayer.LetsUsdotService.GetListVehiclesByTINRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPscUsdotSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetPscUsdotSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetPscUsdotSearchDataResponse GetPscUsdotSearchData(ServiceLayer.LetsUsdotService.GetPscUsdotSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPermitUsdotSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetPermitUsdotSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetPermitUsdotSearchDataResponse GetPermitUsdotSearchData(ServiceLayer.LetsUsdotService.GetPermitUsdotSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetIFTARevokeByUsdot is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetIFTARevokeByUsdot", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetIFTARevokeByUsdotResponse GetIFTARevokeByUsdot(ServiceLayer.LetsUsdotService.GetIFTARevokeByUsdotRequest request);
        
        // CODEGEN: Generating message contract since the operation GetIFTARevokeByTIN is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetIFTARevokeByTIN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetIFTARevokeByTINResponse GetIFTARevokeByTIN(ServiceLayer.LetsUsdotService.GetIFTARevokeByTINRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUCRCarrierByUsdot is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetUCRCarrierByUsdot", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetUCRCarrierByUsdotResponse GetUCRCarrierByUsdot(ServiceLayer.LetsUsdotService.GetUCRCarrierByUsdotRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCarrierByName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetCarrierByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetCarrierByNameResponse GetCarrierByName(ServiceLayer.LetsUsdotService.GetCarrierByNameRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPermitSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetPermitSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetPermitSearchDataResponse GetPermitSearchData(ServiceLayer.LetsUsdotService.GetPermitSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GETLETSGetCarrierBySafetyCarrierIDSearch is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GETLETSGetCarrierBySafetyCarrierIDSearch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GETLETSGetCarrierBySafetyCarrierIDSearchResponse GETLETSGetCarrierBySafetyCarrierIDSearch(ServiceLayer.LetsUsdotService.GETLETSGetCarrierBySafetyCarrierIDSearchRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCarrierByDBAName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetCarrierByDBAName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.LetsUsdotService.GetCarrierByDBANameResponse GetCarrierByDBAName(ServiceLayer.LetsUsdotService.GetCarrierByDBANameRequest request);
    }
}
