/*
 * Wraps the enterprise "/api/Customer" endpoints as typed calls. Each public method builds the
 * endpoint URL through pepareApiUrl and attaches its arguments as named parameters. It then has
 * getForObject deserialize the reply into the declared return type. Every call takes a fresh
 * RestManager from the inherited RestManagerFactory, so no URL or parameter state carries from one
 * method to the next; the only shared input is the base URL read from UtilSettings. Within each
 * method the URL is set first, then the parameters are added, then getForObject sends the request.
 * Any exception from these steps is rethrown as a plain Exception prefixed with the class and
 * method name, with the original kept as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.Impl.QueryService
{
    public class EntCustomerQueryService : BaseInvocation, IEntCustomerQueryService
    {
        private AppLogger logger = new AppLogger(typeof(EntCustomerQueryService));


        /// <summary>
        /// The string is rebuilt from UtilSettings.EntApplicationInternalUrl on every read, so each
        /// request uses whatever that setting returns at call time.
        /// </summary>
        private String DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}", UtilSettings.EntApplicationInternalUrl, "/api/Customer");
            }
        }

        /// <summary>
        /// Overrides the base-class hook by concatenating with no separator, so every apiMethod
        /// passed in this class starts with "/". For example, "/getAddrByCAN" yields base +
        /// "/api/Customer/getAddrByCAN".
        /// </summary>
        protected override String pepareApiUrl(String apiMethod)
        {
            return String.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }
        /// <summary>
        /// Sends clientType under a key of the same name. The list returned is whatever
        /// getForObject deserializes, which replaces the empty list created at the start.
        /// </summary>
        public List<EntClientDto> entClientDtoByClient_Type(string clientType)
        {
            List<EntClientDto> _returnList = new List<EntClientDto>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/entClientDtoByClient_Type"));
                restManager.addParameter("clientType", clientType);
                _returnList = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                // Wrapping in a plain Exception means callers cannot catch the original exception
                // type directly; they must inspect InnerException, which every catch in this class
                // preserves.
                throw new Exception("Exception in EntCustomerQueryService.entClientDtoByClient_Type():" + e.Message, e);
            }
            return _returnList;
        }
        /// <summary>
        /// Looks up address records for a CAN number. The int goes to addParameter as is, under the
        /// key "CANNbr", matching the argument name exactly.
        /// </summary>
        public List<EntClientAddressDto> getAddrByCAN(int CANNbr)
        {
            List<EntClientAddressDto> _returnDto = new List<EntClientAddressDto>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getAddrByCAN"));
                restManager.addParameter("CANNbr", CANNbr);
                _returnDto = restManager.getForObject<List<EntClientAddressDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getAddrByCAN():" + e.Message, e);
            }
            return _returnDto;
        }
        /// <summary>
        /// The reply is deserialized straight into a string-to-string dictionary, so it must map to
        /// string keys and string values. Whatever getForObject raises on a mismatch is wrapped by
        /// the catch below.
        /// </summary>
        public Dictionary<string, string> getCanAndNamesByClientType(string clientType)
        {
            Dictionary<string, string> _returnValue = new Dictionary<string, string>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCanAndNamesByClient_Type"));
                restManager.addParameter("clientType", clientType);
                _returnValue = restManager.getForObject<Dictionary<string, string>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getCanAndNamesByClientType():" + e.Message, e);
            }
            return _returnValue;
        }
        /// <summary>
        /// Five search fields go out together on one request. Arguments that carry no value are
        /// still sent, because each addParameter call is unconditional.
        /// </summary>
        public List<EntClientDto> getClientsDetByMultiFields(int parentRin, int ownerRin, int can, string custnameFirst, string custnameLast)
        {
            List<EntClientDto> _recList = new List<EntClientDto>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getClientsDetByMultiFields"));
                // The keys, not the C# argument names, are what the remote service receives. Here
                // parentRin goes out as "tin" and ownerRin as "usdotNo", while can, custnameFirst
                // and custNameLast keep their own names. Renaming the arguments therefore changes
                // nothing in the request, but renaming a key does.
                restManager.addParameter("tin", parentRin);
                restManager.addParameter("usdotNo", ownerRin);
                restManager.addParameter("can", can);
                restManager.addParameter("custnameFirst", custnameFirst);
                restManager.addParameter("custNameLast", custnameLast);
                _recList = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getClientsDetByMultiFields():" + e.Message, e);
            }
            return _recList;
        }

        /// <summary>
        /// Unlike getClientsDetByMultiFields, every argument here is sent under a key equal to its
        /// own name, including parentRin and ownerRin. All six are added on every call, whatever
        /// their values.
        /// </summary>
        public List<EntClientDto> getClientsDetByMultiFieldsWithParentRin(int parentRin, int ownerRin, int accountNo, string nscNo, string nscExemCode, string legalName)
        {
            List<EntClientDto> _recList = new List<EntClientDto>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getClientsDetByMultiFieldsWithParentRin"));
                restManager.addParameter("parentRin", parentRin);
                restManager.addParameter("ownerRin", ownerRin);
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("nscNo", nscNo);
                restManager.addParameter("nscExemCode", nscExemCode);
                restManager.addParameter("legalName", legalName);
                _recList = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getClientsDetByMultiFieldsWithParentRin():" + e.Message, e);
            }
            return _recList;
        }
        /// <summary>
        /// Returns the status text exactly as getForObject deserializes it. The string.Empty start
        /// value is replaced whenever the call returns normally, and on failure the method throws
        /// instead of returning.
        /// </summary>
        public string getClientStatus(int can)
        {
            string retValue = string.Empty;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getClientStatus"));
                restManager.addParameter("can", can);
                retValue = restManager.getForObject<string>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getClientStatus():" + e.Message, e);
            }
            return retValue;
        }
        /// <summary>
        /// Combined search that also takes currentindex, count, a sort column and a SortDirection.
        /// It returns a DataSet and writes an int total back through the ref argument.
        /// </summary>
        public DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Tuple<DataSet, int> retValue;
            // _custDS needs no initial value: every path either assigns it inside the try or
            // leaves through the throw in the catch, which satisfies definite assignment.
            DataSet _custDS;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCustomerDSByAccountNoOrTinOrUsdotOrCustName"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("tin", tin);
                restManager.addParameter("usdotNo", usdotNo);
                restManager.addParameter("legalnm", legalnm);
                restManager.addParameter("currentindex", currentindex);
                // The sort column goes under "sortExpression" and the direction under
                // "sortDirection".
                restManager.addParameter("sortExpression", sortExpression);
                restManager.addParameter("sortDirection", sortDirection);
                restManager.addParameter("count", count);
                // The reply is read as a Tuple whose Item1 is the DataSet to return and whose
                // Item2 is the total handed back to the caller.
                retValue = restManager.getForObject<Tuple<DataSet, int>>("");
                // If the deserialized tuple is null, reading Item1 throws and the catch wraps it.
                // totalCount then keeps the value the caller passed in, because it is assigned
                // only after Item1 is read.
                _custDS = retValue.Item1;
                totalCount = retValue.Item2;
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName():" + e.Message, e);
            }
            return _custDS;
        }
        /// <summary>
        /// _recList starts as null here, unlike the empty lists created in the lookups above, so
        /// the caller receives only what getForObject returns.
        /// </summary>
        public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast)
        {
            List<EntClientDto> _recList = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getCustomersByAccountNoOrTinOrUsdotOrCustName"));
                // Each key is sent exactly as written, including the capital T in "Tin". Both name
                // parts go out even when one of them is empty.
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("usdot", usdot);
                restManager.addParameter("Tin", Tin);
                restManager.addParameter("busNameFirst", busNameFirst);
                restManager.addParameter("busNameLast", busNameLast);
                _recList = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName():" + e.Message, e);
            }
            return _recList;
        }
        /// <summary>
        /// Single-record lookup by CAN. _result starts as null and then holds getForObject's reply,
        /// so the returned value is whatever the endpoint deserializes to.
        /// </summary>
        public EntClientDto getEntClientDtoByCan(int can)
        {
            EntClientDto _result = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getEntClientDtoByCan"));
                restManager.addParameter("can", can);
                _result = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getEntClientDtoByCan():" + e.Message, e);
            }
            return _result;
        }
        /// <summary>
        /// Performs an update through the same getForObject call the lookups use. The method
        /// returns nothing, so success is signalled only by the absence of an exception.
        /// </summary>
        public void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs)
        {
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/updateEntClientDocument"));
                restManager.addParameter("can", can);
                restManager.addParameter("collectedDocs", collectedDocs);
                restManager.addParameter("userId", userId);
                // lastUpdTs is converted to text by StringUtil.DateTimeToString before sending, so
                // that helper fixes its format. getEntClientDtoByCanAndLastUpdTs, by contrast,
                // hands its DateTime to addParameter unconverted.
                restManager.addParameter("lastUpdTs", StringUtil.DateTimeToString(lastUpdTs));
                EntClientDto _result = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.updateEntClientDocument():" + e.Message, e);
            }
        }
        public EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs)
        {
            EntClientDto entDto = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                // The remote path is "/getEntDetalsByCANAndLastUpdTs", not the method's own name,
                // so a search for the method name will not find the endpoint path.
                restManager.setUrl(pepareApiUrl("/getEntDetalsByCANAndLastUpdTs"));
                restManager.addParameter("can", can);
                // The DateTime goes to addParameter as is, so its text form depends on how
                // RestManager formats it. This differs from updateEntClientDocument, which formats
                // the value first.
                restManager.addParameter("lastUpdTs", lastUpdTs);
                entDto = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getEntClientDtoByCanAndLastUpdTs():" + e.Message, e);
            }
            return entDto;
        }
        public EntClientDto[] getEntClientInfo(int[] clientIds)
        {
            EntClientDto[] _result = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getEntClientInfo"));
                // The whole int array is added as one parameter value under "clientIds", and
                // addParameter alone decides how it is encoded. A null or empty array is passed
                // through unchanged.
                restManager.addParameter("clientIds", clientIds);
                _result = restManager.getForObject<EntClientDto[]>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getEntClientInfo():" + e.Message, e);
            }
            return _result;
        }

        /// <summary>
        /// Returns the Int32 reply straight from inside the try, so there is no local default; on
        /// failure the caller receives the wrapped Exception and never a number.
        /// </summary>
        public Int32 getMaxCan(string userId)
        {
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getMaxCan"));
                restManager.addParameter("userId", userId);
                return restManager.getForObject<Int32>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getMaxCan():" + e.Message, e);
            }
        }

        /// <summary>
        /// Returns the list of address DTOs for a CAN. The empty list made at the start is replaced
        /// by getForObject's result whenever the call returns normally.
        /// </summary>
        public List<MvCustAddrDto> getMvCustAddrDtos(int can)
        {
            List<MvCustAddrDto> resultDto = new List<MvCustAddrDto>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getMvCustAddrDtos"));
                restManager.addParameter("can", can);
                resultDto = restManager.getForObject<List<MvCustAddrDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getMvCustAddrDtos():" + e.Message, e);
            }
            return resultDto;
        }

        /// <summary>
        /// Fetches the individual-customer record for a CAN. resultDto starts as null and is
        /// overwritten by the deserialized reply.
        /// </summary>
        public MvCustIndividualDto getMvCustIndividualDto(int can)
        {
            MvCustIndividualDto resultDto = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getMvCustIndividualDto"));
                restManager.addParameter("can", can);
                resultDto = restManager.getForObject<MvCustIndividualDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getMvCustIndividualDto():" + e.Message, e);
            }
            return resultDto;
        }

        public MvCustomerDto getMvCustomerDtoByUsdot(int usdot)
        {
            // No initial value is needed: the try assigns resultDto or the catch throws, so the
            // return line is reached only after a successful assignment.
            MvCustomerDto resultDto;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getMvCustomerDtoByUsdot"));
                // This lookup is keyed by "usdot", unlike the neighbouring Mv lookups, which are
                // keyed by "can".
                restManager.addParameter("usdot", usdot);
                resultDto = restManager.getForObject<MvCustomerDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getMvCustomerDtoByUsdot():" + e.Message, e);
            }
            return resultDto;
        }

        public MvCustOrgDto getMvCustOrgDto(int can)
        {
            // As in getMvCustomerDtoByUsdot, definite assignment holds because the catch always
            // throws.
            MvCustOrgDto resultDto;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getMvCustOrgDto"));
                restManager.addParameter("can", can);
                resultDto = restManager.getForObject<MvCustOrgDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getMvCustOrgDto():" + e.Message, e);
            }
            return resultDto;
        }


        

        public BusinessClientDto getRepServProviderClients(string applicationType, int can)
        {
            BusinessClientDto busClnt = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getRepServProviderClients"));
                // The key "ApplicationType" is sent with a capital A, differing from the
                // camel-case argument name; keys go out exactly as written here.
                restManager.addParameter("ApplicationType", applicationType);
                restManager.addParameter("can", can);
                busClnt = restManager.getForObject<BusinessClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getRepServProviderClients():" + e.Message, e);
            }
            return busClnt;
        }
        public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int parentRin, int ownerRin)
        {
            EntClientDto _entCustomer = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSearchClientByAccountNoOrTinOrUsdot"));
                restManager.addParameter("accountNo", accountNo);
                // As in getClientsDetByMultiFields, the keys differ from the argument names:
                // parentRin is sent as "tin" and ownerRin as "usdot", while accountNo keeps its
                // name.
                restManager.addParameter("tin", parentRin);
                restManager.addParameter("usdot", ownerRin);
                _entCustomer = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
            }
            return _entCustomer;
        }
        /// <summary>
        /// Single-parameter lookup by ownerRin. It returns the one EntClientDto that getForObject
        /// deserializes, starting from null.
        /// </summary>
        public EntClientDto getSearchClientByOwnerRin(int ownerRin)
        {
            EntClientDto _entClient = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSearchClientByOwnerRin"));
                restManager.addParameter("ownerRin", ownerRin);
                _entClient = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getSearchClientByOwnerRin():" + e.Message, e);
            }
            return _entClient;
        }

        /// <summary>
        /// The four status arguments are sent as plain strings under keys identical to their
        /// argument names, including "staus". The reply is read as AppErrors keyed by string, and
        /// that dictionary replaces the empty one created first.
        /// </summary>
        public Dictionary<string, AppErrors> CheckMceClientStatus(string appType, string staus, string irpFunction, string customerStatus)
        {
            Dictionary<string, AppErrors> returnErrors = new Dictionary<string, AppErrors>();
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/CheckMceClientStatus"));
                restManager.addParameter("appType", appType);
                restManager.addParameter("staus", staus);
                restManager.addParameter("irpFunction", irpFunction);
                restManager.addParameter("customerStatus", customerStatus);
                returnErrors = restManager.getForObject<Dictionary<string, AppErrors>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.CheckMceClientStatus():" + e.Message, e);
            }
            return returnErrors;
        }

        /// <summary>
        /// GratisCustomerID is a long, the only 64-bit argument in this class, and it goes to
        /// addParameter unchanged.
        /// </summary>
        public List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID)
        {
            List<EntClientDto> _returnList;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/searchGratisCustIDEntClientDto"));
                restManager.addParameter("GratisCustomerID", GratisCustomerID);
                _returnList = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.searchGratisCustIDEntClientDto():" + e.Message, e);
            }
            return _returnList;
        }
        /// <summary>
        /// Returns a single EntClientDto for a TIN, whereas searchUSDOTEntClientDtos below returns
        /// a list for a USDOT number.
        /// </summary>
        public EntClientDto searchTinEntClient(int tin)
        {
            EntClientDto _entClientDto = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/searchTinEntClient"));
                restManager.addParameter("tin", tin);
                _entClientDto = restManager.getForObject<EntClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.searchTinEntClient():" + e.Message, e);
            }
            return _entClientDto;
        }
        /// <summary>
        /// Returns a list, and _dtoRecd starts as null, so the caller gets exactly what
        /// getForObject yields.
        /// </summary>
        public List<EntClientDto> searchUSDOTEntClientDtos(int usdot)
        {
            List<EntClientDto> _dtoRecd = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/searchUSDOTEntClientDtos"));
                restManager.addParameter("usdot", usdot);
                _dtoRecd = restManager.getForObject<List<EntClientDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.searchUSDOTEntClientDtos():" + e.Message, e);
            }
            return _dtoRecd;
        }
        /// <summary>
        /// Maps a legacy account number to the Int32 the endpoint returns. recordSet compiles
        /// without an initial value because the catch always throws.
        /// </summary>
        public Int32 getIrpAccountNbr(int LegacyAccounNo)
        {
            int recordSet;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getIrpAccountNbr"));
                restManager.addParameter("LegacyAccounNo", LegacyAccounNo);
                recordSet = restManager.getForObject<Int32>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getIrpAccountNbr():" + e.Message, e);
            }
            return recordSet;
        }

    }
}
