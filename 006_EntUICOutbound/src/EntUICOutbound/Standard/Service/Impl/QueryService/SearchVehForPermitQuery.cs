/*
 * Acts as a client for the IRP application's internal SearchVehForPermit REST API. Each public
 * method creates a new RestManager, points it at a sub-path of that API, adds its arguments as
 * named parameters and returns the deserialized reply. Every URL is built from the DEFAULT_API_URL
 * property through the pepareApiUrl override, so all calls share one prefix. No state is kept
 * between calls, so the methods can be called in any order. Any failure is wrapped in a new
 * Exception whose message carries a method label and the inner message, with the original kept as
 * InnerException.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Web;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using EntUICOutbound.Standard.Service;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements ISearchVehForPermitQuery on top of BaseInvocation and overrides its pepareApiUrl
    /// hook so that every call targets this API.
    /// </summary>
    internal class SearchVehForPermitQuery : BaseInvocation, ISearchVehForPermitQuery
    {
        private AppLogger logger = new AppLogger(typeof(SearchVehForPermitQuery));

        /// <summary>
        /// Read on every use rather than cached, so the IRPApplicationInternalUrl setting in force
        /// at call time decides the host. The result has no trailing slash, which is why each
        /// method passes a sub-path that starts with '/'.
        /// </summary>
        private String DEFAULT_API_URL
        {
            get
            {
                return UtilSettings.IRPApplicationInternalUrl + "/api/SearchVehForPermit";

            }
        }
        /// <summary>
        /// Appends the method sub-path to the base, so "/fetchAccount" becomes
        /// IRPApplicationInternalUrl + "/api/SearchVehForPermit/fetchAccount".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return DEFAULT_API_URL + apiMethod;
        }
        
        public DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth,
    short fleetExpYear, string vinId, string plateNbr,
       string titleNbr, string unitNo, string vehStatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int systemVIN)
        {
            Tuple<DataSet, int> response = null;
            try
            {
                // Null text filters are replaced with empty strings before they are added, so each
                // of these six parameters is sent with a string value instead of null.
                vinId = StringUtil.isNull(vinId) ? "" : vinId;
                plateNbr = StringUtil.isNull(plateNbr) ? "" : plateNbr;
                titleNbr = StringUtil.isNull(titleNbr) ? "" : titleNbr;
                unitNo = StringUtil.isNull(unitNo) ? "" : unitNo;
                vehStatus = StringUtil.isNull(vehStatus) ? "" : vehStatus;
                sortExpression = StringUtil.isNull(sortExpression) ? "" : sortExpression;

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/commonSearchVehicleforPermit"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("usdotNbr", usdotNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("vinId", vinId);
                restManager.addParameter("plateNbr", plateNbr);
                restManager.addParameter("titleNbr", titleNbr);
                restManager.addParameter("unitNo", unitNo);
                restManager.addParameter("vehStatus", vehStatus);
                restManager.addParameter("currentindex", currentindex);
                restManager.addParameter("sortExpression", sortExpression);
                restManager.addParameter("count", count);
                // totalCount is sent with its incoming value and is also overwritten from the
                // reply below, so the caller's variable works as both input and output.
                restManager.addParameter("totalCount", totalCount);
                restManager.addParameter("systemVIN", systemVIN);
                // SortDirection is posted as the request body, while every other argument travels
                // as a named parameter. The reply pairs the page of rows with the total match
                // count.
                response = restManager.postForObject<Tuple<DataSet, int>>(SortDirection);
                // A null reply throws here, inside the try, so the caller gets the wrapped
                // Exception rather than a bare NullReferenceException. In that case totalCount
                // keeps its incoming value.
                totalCount = response.Item2;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.commonSearchVehicleforPermit():" + ex.Message, ex);
            }
            // Only the DataSet half is returned, because the count has already been handed back
            // through totalCount.
            return response.Item1;
        }

        public AccountDto fetchAccount(int accountNbr)
        {
            AccountDto accountDto = null;

            try
            {

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchAccount"));
                restManager.addParameter("accountNbr", accountNbr);
                // Sent as a GET whose only parameter is accountNbr. Whatever the service returns,
                // including null, is passed straight back.
                accountDto = restManager.getForObject<AccountDto>("");
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchAccount():" + ex.Message, ex);
            }
            return accountDto;
        }

        public RegistrantDto fetchActiveRegDetails(int accountNo, short fleetNo, short fleetExpYear,
    short fleetExpMm, System.Collections.Generic.List<string> Searchparameters, String Searchflags, bool forAxvOnly = false)
        {
            // This empty RegistrantDto is only a placeholder. It is replaced by the service reply,
            // and on failure the method throws, so callers never receive this instance.
            var registrantDto = new RegistrantDto();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchActiveRegDetails"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMm", fleetExpMm);
                restManager.addParameter("Searchflags", Searchflags);
                restManager.addParameter("forAxvOnly", forAxvOnly);
                // The search parameter list is posted as the body. Account, fleet, expiry, flags
                // and the forAxvOnly switch (false unless given) go as named parameters.
                registrantDto = restManager.postForObject<RegistrantDto>(Searchparameters);

            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchActiveVehicleCount():" + ex.Message, ex);
            }

            return registrantDto;
        }

        public System.Collections.Generic.List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vinNo, string plateNo, string unitNo)
        {
            System.Collections.Generic.List<VehicleDto> vehicleDtoList = null;
            try
            {
                // Applies the same null-to-empty rule as the vehicle search. The VIN is sent under
                // the parameter name "vin".
                plateNo = StringUtil.isNull(plateNo) ? "" : plateNo;
                unitNo = StringUtil.isNull(unitNo) ? "" : unitNo;
                vinNo = StringUtil.isNull(vinNo) ? "" : vinNo;
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleDtoByVinOrPlateNo"));
                restManager.addParameter("vin", vinNo);
                restManager.addParameter("plateNo", plateNo);
                restManager.addParameter("unitNo", unitNo);
                // The deserialized list is returned unchanged, with no check for null or empty.
                vehicleDtoList = restManager.getForObject<System.Collections.Generic.List<VehicleDto>>("");
                
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleDtoByVinOrPlateNo():" + ex.Message, ex);
            }
            return vehicleDtoList;
        }

        public RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
            String paramValue, String searchType)
        {
            var registrantDto = new RegistrantDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/searchOnlyOnRegistration"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("fltExpMm", fltExpMm);
                // Unlike the other searches, paramValue and searchType are not normalized, so a
                // null is passed to addParameter as it is.
                restManager.addParameter("paramValue", paramValue);
                restManager.addParameter("searchType", searchType);
                registrantDto = restManager.getForObject<RegistrantDto>("");
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.searchOnlyOnRegistration():" + ex.Message, ex);
            }
            return registrantDto;
        }

        public VehicleInfo vehicleRegisteredInIrp(int accountNo, int vehId, int fltExpYear)
        {
            // As in fetchActiveRegDetails, this new instance is overwritten by the GET result.
            VehicleInfo vehicleInfoDto = new VehicleInfo();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/vehicleRegisteredInIrp"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("vehId", vehId);
                restManager.addParameter("fltExpYear", fltExpYear);
                vehicleInfoDto = restManager.getForObject<VehicleInfo>("");                
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.vehicleRegisteredInIrp():" + ex.Message, ex);
            }
            return vehicleInfoDto;
        }
    }
}
