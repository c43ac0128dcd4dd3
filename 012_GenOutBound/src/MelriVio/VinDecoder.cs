/*
 * Declares a WCF client contract for a VIN decoding SOAP service, along with wrapped message
 * classes for its operations. Each interface method takes one request class and returns a Task of
 * its response class. A channel built on the interface serializes the request with XmlSerializer
 * into a wrapper element named after the operation, and reads the reply from a wrapper named with
 * a Response suffix. Body members carry an Order that fixes their element order and are
 * unqualified, so only the wrapper carries the service namespace. Array members become repeated
 * sibling elements rather than a nested list.
 */
namespace MelriVio
{
    /// <summary>
    /// An endpoint configuration has to name this contract as MelriVio.VinDecoder to bind to it;
    /// the Namespace sets the XML namespace of the contract's messages.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.vindecoder.polk.com/", ConfigurationName="MelriVio.VinDecoder")]
    public interface VinDecoder
    {
        /// <summary>
        /// Each operation declares an empty Action and a ReplyAction of "*", so requests carry no
        /// per-operation SOAP action and any reply action is accepted. The body wrapper element is
        /// what tells calls apart on the wire. SupportFaults makes XmlSerializer handle faults as
        /// well as messages.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<decodeVinResponse> decodeVinAsync(decodeVinRequest request);

        /// <summary>
        /// Filters makes by year and vehicle type, both sent as plain strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getMakesResponse> getMakesAsync(getMakesRequest request);

        /// <summary>
        /// Narrows models by year, make and vehicle type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getModelsResponse> getModelsAsync(getModelsRequest request);

        /// <summary>
        /// Like getModels, but takes several vehicle types in one call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getModels2Response> getModels2Async(getModels2Request request);

        /// <summary>
        /// Takes a list of model patterns plus a requested-fields string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getNapaDataResponse> getNapaDataAsync(getNapaDataRequest request);

        /// <summary>
        /// Same inputs as getMakes under a different wrapper, so the two cannot be told apart by
        /// request shape alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getNCICMakesResponse> getNCICMakesAsync(getNCICMakesRequest request);

        /// <summary>
        /// Takes a list of VINs and a requested-fields string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRvDataResponse> getRvDataAsync(getRvDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getVehicleTypesResponse> getVehicleTypesAsync(getVehicleTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getVinDataResponse> getVinDataAsync(getVinDataRequest request);

        /// <summary>
        /// Takes year, make, vehicle type and model, in that element order.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getVinPrefixesResponse> getVinPrefixesAsync(getVinPrefixesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getYearsResponse> getYearsAsync(getYearsRequest request);

        /// <summary>
        /// Shares getVinPrefixes' four inputs; only the wrapper name differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getShortVinPrefixResponse> getShortVinPrefixAsync(getShortVinPrefixRequest request);

        /// <summary>
        /// Adds a symbol group after the four getShortVinPrefix inputs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getShortVinPrefixSymbolResponse> getShortVinPrefixSymbolAsync(getShortVinPrefixSymbolRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getSymbolGroupNamesResponse> getSymbolGroupNamesAsync(getSymbolGroupNamesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getVinPrefixPremiumResponse> getVinPrefixPremiumAsync(getVinPrefixPremiumRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<vinSpecificLookupResponse> vinSpecificLookupAsync(vinSpecificLookupRequest request);

        /// <summary>
        /// Same pattern as the others: awaiting the returned Task surfaces SOAP faults and
        /// communication errors as exceptions.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<decodeVinTrimResponse> decodeVinTrimAsync(decodeVinTrimRequest request);

    }

    /// <summary>
    /// Wrapped as decodeVin: every VinRequest item is written before RequestedFields.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="decodeVin", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class decodeVinRequest
    {
        /// <summary>
        /// With no array name wrapper, two items produce two sibling VinRequest elements, and a
        /// null array writes none.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VinRequest", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VinRequest[] VinRequest;

        /// <summary>
        /// A null string member is omitted from the body by XmlSerializer, not sent as an empty
        /// element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestedFields;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="decodeVinResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class decodeVinResponse
    {
        /// <summary>
        /// Each VinResponse element in the reply wrapper is read back as one array item, in
        /// document order.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VinResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VinResponse[] VinResponse;
    }

    /// <summary>
    /// The request wrapper is named getMakes, and the reply is expected under getMakesResponse.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMakes", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getMakesRequest
    {
        /// <summary>
        /// Year is a string, so the text is sent exactly as given, with no numeric check.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMakesResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getMakesResponse
    {
    }

    /// <summary>
    /// Body order is Year, Make, VehicleType; a null member is simply left out of that sequence.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModels", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getModelsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getModelsResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getModelsResponse
    {
    }

    /// <summary>
    /// Same first two members as getModelsRequest, but VehicleType is an array.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModels2", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getModels2Request
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        /// <summary>
        /// Each entry becomes its own VehicleType element, so values A and B yield two elements
        /// after Make.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("VehicleType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] VehicleType;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getModels2Response", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getModels2Response
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getNapaData", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getNapaDataRequest
    {
        /// <summary>
        /// Each pattern is written as a separate ModelPattern element ahead of RequestedFields.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ModelPattern", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] ModelPattern;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestedFields;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getNapaDataResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getNapaDataResponse
    {
    }

    /// <summary>
    /// Same member shape and order as getMakesRequest; only the getNCICMakes wrapper differs.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNCICMakes", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getNCICMakesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getNCICMakesResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getNCICMakesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getRvData", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getRvDataRequest
    {
        /// <summary>
        /// Each VIN becomes a repeated Vin element, so one call can carry several VINs.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Vin", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] Vin;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestedFields;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getRvDataResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getRvDataResponse
    {
    }

    /// <summary>
    /// Takes Make instead of getMakesRequest's VehicleType, after Year.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVehicleTypes", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVehicleTypesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVehicleTypesResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVehicleTypesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinData", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinDataRequest
    {
        /// <summary>
        /// A single ModelPattern string here, unlike getNapaDataRequest's repeated elements.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ModelPattern;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestedFields;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinDataResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinDataResponse
    {
    }

    /// <summary>
    /// Four string members in fixed order 0 to 3; any left null are omitted.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinPrefixes", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinPrefixesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinPrefixesResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinPrefixesResponse
    {
    }

    /// <summary>
    /// Make comes first and VehicleType second, the reverse of the year-first requests.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getYears", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getYearsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getYearsResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getYearsResponse
    {
    }

    /// <summary>
    /// Member names and order match getVinPrefixesRequest exactly, so a value copied across keeps
    /// its position.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShortVinPrefix", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getShortVinPrefixRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model;

    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getShortVinPrefixResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getShortVinPrefixResponse
    {
    }

    /// <summary>
    /// Extends the getShortVinPrefix inputs with SymbolGroup.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShortVinPrefixSymbol", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getShortVinPrefixSymbolRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model;

        /// <summary>
        /// Order 4 places SymbolGroup last, after Model.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SymbolGroup;

    }

}
