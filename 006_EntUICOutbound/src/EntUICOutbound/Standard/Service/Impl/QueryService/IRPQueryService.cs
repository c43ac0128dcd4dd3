/*
 * Forwards IRP queries and a few updates to a remote service and hands back its replies. Each
 * public method builds the endpoint address from a configured internal base plus a fixed method
 * path, attaches its scalar arguments as named parameters, and returns the reply deserialized into
 * the declared type. Plain lookups go through getForObject, while methods with list, array, tuple,
 * DataSet or DTO inputs send those through postForObject. Each call gets its own RestManager from
 * RestManagerFactory in a local variable, so this class keeps no request state between calls.
 * Exceptions inside each call are rethrown as a plain Exception with a method label and the
 * original kept as InnerException.
 */
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Newtonsoft.Json;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Has no access modifier, so it is internal by default, and code outside this assembly reaches
    /// it only through IIRPQueryService. It derives from BaseInvocation and overrides pepareApiUrl.
    /// Every method below builds its address through that override, so changing the base path or
    /// the override moves all of these calls at once.
    /// </summary>
    class IRPQueryService : BaseInvocation, IIRPQueryService
    {
        /// <summary>
        /// The getter body runs on every access, so the interpolation reads
        /// UtilSettings.IRPApplicationInternalUrl again for each request. A changed setting is
        /// therefore seen on the next call. No separator is added or trimmed: a base ending in a
        /// slash yields a doubled slash before "api".
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return $"{UtilSettings.IRPApplicationInternalUrl}/api/IRPService";
            }
        }
        /// <summary>
        /// Joins the base address and apiMethod with nothing between them, so every apiMethod
        /// passed in this class starts with a slash. For example, with a base value B,
        /// pepareApiUrl("/getFleet") returns B followed by "/api/IRPService/getFleet". Each public
        /// method calls it once, before adding any parameters.
        /// </summary>
        protected override String pepareApiUrl(String apiMethod)
        {
            StringBuilder url = new StringBuilder();
            // With the "{0}{1}" format, AppendFormat is a plain concatenation here. A null
            // apiMethod formats as an empty string, which leaves only the service base.
            url.AppendFormat("{0}{1}", DEFAULT_API_URL, apiMethod);
            return url.ToString();
        }
        /// <summary>
        /// Sends path, baseJuris and suppEffDt as named parameters to "/checkOpenEdit" and returns
        /// the AppErrors that the reply deserializes to. The empty AppErrors created first is
        /// replaced by the reply, so whatever the deserializer yields, including null, is what the
        /// caller gets.
        /// </summary>
        public AppErrors checkOpenEdit(string path, string baseJuris, DateTime suppEffDt)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // Every method follows the same order on a fresh local RestManager: set the URL,
                // add the named parameters, then make one get or post call. The strings given to
                // addParameter are the names the service reads, not the C# argument names, so
                // renaming a method argument changes nothing on the wire, but editing a string
                // literal does.
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/checkOpenEdit"));
                restManager.addParameter("path", path);
                restManager.addParameter("baseJuris", baseJuris);
                restManager.addParameter("suppEffDt", suppEffDt);
                // The AppErrors reply is returned as it is, without checks on its content here;
                // callers inspect it for errors.
                appErrors = restManager.getForObject<AppErrors>("");
                return appErrors;
            }
            catch (Exception ex)
            {
                // Wrapping as System.Exception hides the original exception type from catch
                // clauses, so callers must look at InnerException to tell transport,
                // deserialization or service failures apart. The message starts with a fixed
                // label, followed by the inner message.
                throw new Exception("Exception in IRPQueryService.checkOpenEdit():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes no arguments. Only the endpoint path "/CheckStatusForSupp" is sent, and the reply
        /// is read as AppErrors like checkOpenEdit.
        /// </summary>
        public AppErrors CheckStatusForSupp()
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/CheckStatusForSupp"));
                appErrors = restManager.getForObject<AppErrors>("");
                return appErrors;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.CheckStatusForSupp():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts accList as the request object and sends year as a named parameter. The reply is a
        /// list of (int, string) pairs, and the service decides what they contain and in what
        /// order.
        /// </summary>
        public List<Tuple<int, String>> chkFleetExistForAuditStartification(List<int> accList, short year)
        {
            List<Tuple<int, String>> dtl = new List<Tuple<int, string>>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/chkFleetExistForAuditStartification"));
                restManager.addParameter("year", year);
                // This call posts the list instead of adding it as a parameter. Every method here
                // that takes a collection does the same, leaving only scalars in the named
                // parameters.
                dtl = restManager.postForObject<List<Tuple<int, String>>>(accList);

                return dtl;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.chkFleetExistForAuditStartification():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the four-part fleet key (account, fleet number, expiry year, expiry month) to
        /// "/fetchActiveVehicleCount" and returns the count the service computes.
        /// </summary>
        public int fetchActiveVehicleCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth)
        {
            int count = 0;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchActiveVehicleCount"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                // The reply is deserialized straight into int. The 0 assigned above is replaced
                // here or abandoned when an exception propagates, so it never reaches a caller.
                count = restManager.getForObject<int>("");
                return count;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchActiveVehicleCount():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up audit details by invoice number alone and returns a CorrectionDto. The empty
        /// instance created first is discarded in favour of the reply.
        /// </summary>
        public CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr)
        {
            CorrectionDto correctionDto = new CorrectionDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchAuditDetailsWithInvoice"));
                restManager.addParameter("invoiceNbr", invoiceNbr);
                correctionDto = restManager.getForObject<CorrectionDto>("");
                return correctionDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchAuditDetailsWithInvoice():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the same four-part fleet key as fetchActiveVehicleCount, but with "fltExpYear" and
        /// "fltExpMonth" as the names for year and month. The FleetDto reply is returned as given,
        /// so a null reply comes back as null.
        /// </summary>
        public FleetDto fetchFleetDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth)
        {
            FleetDto fleetDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchFleetDto"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fltExpYear", fltExpYear);
                restManager.addParameter("fltExpMonth", fltExpMonth);
                // The named parameters above must all be set before this call, because it is the
                // one request the RestManager makes.
                fleetDto = restManager.getForObject<FleetDto>("");

                return fleetDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchFleetDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends a single account number as "accountNbr" and returns the list of invoice DTOs from
        /// the reply. The list created first is replaced, so the caller may still receive null if
        /// the reply deserializes that way.
        /// </summary>
        public List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr)
        {
            List<EntInvoiceDto> lstInvoiceDetails = new List<EntInvoiceDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchInvoicedAuditDetails"));
                restManager.addParameter("accountNbr", accountNbr);
                lstInvoiceDetails = restManager.getForObject<List<EntInvoiceDto>>("");
                return lstInvoiceDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchInvoicedAuditDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Extends the four-part fleet key with a jurisdiction string sent as "jur". The MileageDto
        /// in the reply is returned as it is.
        /// </summary>
        public MileageDto fetchMileageDto(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, String jur)
        {
            MileageDto mileageDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchMileageDto"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("jur", jur);
                mileageDto = restManager.getForObject<MileageDto>("");

                return mileageDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchMileageDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-key overload of fetchRegistrantDetails, sending regId to
        /// "/fetchRegistrantDetails".
        /// </summary>
        public RegistrantDto fetchRegistrantDetails(int regId)
        {
            RegistrantDto registrantDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchRegistrantDetails"));
                restManager.addParameter("regId", regId);
                registrantDto = restManager.getForObject<RegistrantDto>("");

                return registrantDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchRegistrantDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Fleet, supplement and vehicle-keyed overload. It targets "/getRegistrantDetails", a
        /// different endpoint from the single-key overload, and it sends the month under the name
        /// "fleetExpMm".
        /// </summary>
        public RegistrantDto fetchRegistrantDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId)
        {
            RegistrantDto registrantDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getRegistrantDetails"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMm", fleetExpMm);
                restManager.addParameter("suppNo", suppNo);
                restManager.addParameter("vehicleId", vehicleId);
                registrantDto = restManager.getForObject<RegistrantDto>("");

                return registrantDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchRegistrantDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Full vehicle key: account, fleet number, expiry year and month, supplement number and
        /// vehicle id, sent under the short names "accountNbr", "fltNbr", "fltExpYear",
        /// "fltExpMonth", "supNbr" and "vehId".
        /// </summary>
        public VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId)
        {
            VehicleDto vehDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchVehicleDetails"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpYear", fltExpYear);
                restManager.addParameter("fltExpMonth", fltExpMonth);
                restManager.addParameter("supNbr", supNbr);
                restManager.addParameter("vehId", vehId);
                vehDto = restManager.getForObject<VehicleDto>("");

                return vehDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchVehicleDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Uses the same six-part vehicle key as fetchVehicleDetails but under the longer names
        /// "fleetNo", "suppNo" and "vehicleId". The reply list of VehiclePermitCreditDto replaces
        /// the empty list created above.
        /// </summary>
        public List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
        {
            List<VehiclePermitCreditDto> vehicleProratedCreditDto = new List<VehiclePermitCreditDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchVehiclePermitCreditDtoList"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("suppNo", suppNo);
                restManager.addParameter("vehicleId", vehicleId);
                vehicleProratedCreditDto = restManager.getForObject<List<VehiclePermitCreditDto>>("");
                return vehicleProratedCreditDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchVehiclePermitCreditDtoList():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Even though no collection is passed in, this lookup uses postForObject: SortDirection is
        /// posted as the request object, while SortExpression, the fleet and supplement keys,
        /// pageNbr and pageSize go as named parameters. No sorting or paging happens in this
        /// method; the list is returned exactly as the service orders and cuts it.
        /// </summary>
        public List<VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize)
        {
            List<VehicleSelectionDto> vehicleDtos = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchVehicleSelectionDtos"));
                restManager.addParameter("SortExpression", SortExpression);
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("suppNo", suppNo);
                restManager.addParameter("pageNbr", pageNbr);
                restManager.addParameter("pageSize", pageSize);
                // The enum value is the posted object here. Its form on the wire depends on the
                // RestManager serializer.
                vehicleDtos = restManager.postForObject<List<VehicleSelectionDto>>(SortDirection);
                return vehicleDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchVehicleSelectionDtos():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Five-part supplement key with the fleet number sent as "fleetNumber". Returns every
        /// VehicleSupplementDto the service lists for that supplement.
        /// </summary>
        public List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            List<VehicleSupplementDto> vehSuppDtl = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchVehicleSuppDetails"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("suppNo", suppNo);
                vehSuppDtl = restManager.getForObject<List<VehicleSupplementDto>>("");
                return vehSuppDtl;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchVehicleSuppDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Keys by fleet and vehicle id without a supplement number; the service itself selects the
        /// supplement to return.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrByVEHID(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId)
        {
            VehicleSupplementDto vehSuppDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchVehicleSupplementWithMaxSupNbrByVEHID"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpYear", fltExpYear);
                restManager.addParameter("fltExpMonth", fltExpMonth);
                restManager.addParameter("vehId", vehId);
                vehSuppDto = restManager.getForObject<VehicleSupplementDto>("");
                return vehSuppDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.fetchVehicleSupplementWithMaxSupNbrByVEHID():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts the invoice number list and sends srvcProviderCan as a named parameter. Returns
        /// the int-to-bool dictionary from the reply. Which keys appear and what each flag means is
        /// decided by the service.
        /// </summary>
        public Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            Dictionary<int, bool> invoiceProcessPendingDetails = new Dictionary<int, bool>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getInvoiceNosByServiceProvider"));
                restManager.addParameter("srvcProviderCan", srvcProviderCan);
                invoiceProcessPendingDetails = restManager.postForObject<Dictionary<int, bool>>(invoiceNos);
                return invoiceProcessPendingDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getInvoiceNosByServiceProvider():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-key account lookup. The AccountDto reply, or null, is returned unchanged.
        /// </summary>
        public AccountDto getAccountDto(int accountNbr)
        {
            AccountDto accountDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getAccountDto"));
                restManager.addParameter("accountNbr", accountNbr);
                accountDto = restManager.getForObject<AccountDto>("");

                return accountDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getAccountDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the reply's string and also reports the flag through the ref argument. The
        /// caller's incoming recordFound is sent to the service before being overwritten.
        /// </summary>
        public String getAllsupplementforTransactionInquiry(int cashDrId, ref bool recordFound)
        {
            string getAllsupplementforTransactionInquiryResult = string.Empty;
            Tuple<string, bool> dtl = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getAllsupplementforTransactionInquiry"));
                restManager.addParameter("cashDrId", cashDrId);
                // The incoming flag goes under the name "recordfound" with a lower-case f, while
                // the ForAllUser variant sends "recordFound". Each string must stay as its
                // endpoint expects.
                restManager.addParameter("recordfound", recordFound);
                dtl = restManager.getForObject<Tuple<string, bool>>("");
                // recordFound is assigned only after a non-null reply. If the reply is null,
                // reading Item2 throws NullReferenceException, which the catch below wraps, and
                // the caller's recordFound keeps its original value.
                recordFound = dtl.Item2;
                return dtl.Item1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getAllsupplementforTransactionInquiry():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same tuple reply shape as getAllsupplementforTransactionInquiry, but the DataSet is
        /// posted as the request object, with the incoming flag as a named parameter.
        /// </summary>
        public String getAllsupplementforTransactionInquiryForAllUser(DataSet mvCashDrDtoList, ref bool recordFound)
        {
            string getAllsupplementforTransactionInquiryResult = string.Empty;
            Tuple<string, bool> dtl = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getAllsupplementforTransactionInquiryForAllUser"));
                restManager.addParameter("recordFound", recordFound);
                dtl = restManager.postForObject<Tuple<string, bool>>(mvCashDrDtoList);
                // Follows the same order as the single-user variant: copy Item2 into the ref
                // argument, then return Item1. A null reply fails before the ref argument changes.
                recordFound = dtl.Item2;
                return dtl.Item1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getAllsupplementforTransactionInquiryForAllUser():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up a vehicle by vehicleId alone. The account and fleet keys that
        /// fetchVehicleDetails needs are not part of this request.
        /// </summary>
        public VehicleDto getAllVehicleDetails(int vehicleId)
        {
            VehicleDto vehDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getAllVehicleDetails"));
                restManager.addParameter("vehicleId", vehicleId);
                vehDto = restManager.getForObject<VehicleDto>("");

                return vehDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getAllVehicleDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends seven named parameters: fleet type, user, badge, port location and three dates.
        /// The DateTime values go through addParameter as they are, so their text form and any
        /// time-zone handling depend on RestManager.
        /// </summary>
        public int getAVECountForUserActivityService(String CMVFleetType, String userID, String badgeNumber, String portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            int getAVECount = 0;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getAVECountForUserActivityService"));
                restManager.addParameter("CMVFleetType", CMVFleetType);
                restManager.addParameter("userID", userID);
                restManager.addParameter("badgeNumber", badgeNumber);
                restManager.addParameter("portLocation", portLocation);
                restManager.addParameter("ActivityDate", ActivityDate);
                restManager.addParameter("FromDate", FromDate);
                restManager.addParameter("ToDate", ToDate);
                getAVECount = restManager.getForObject<int>("");

                return getAVECount;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getAVECountForUserActivityService():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Five-part supplement key, with the year named "fltExpCcyy" and the month "fltExpMm".
        /// Returns a list with one BaseVehFeesDto per entry the service supplies.
        /// </summary>
        public List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr)
        {
            List<BaseVehFeesDto> baseVehFeesDtos = new List<BaseVehFeesDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getBaseVehFeesDtos"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcyy", fltExpCcyy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("supNbr", supNbr);
                baseVehFeesDtos = restManager.getForObject<List<BaseVehFeesDto>>("");
                return baseVehFeesDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getBaseVehFeesDtos():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same key as getBaseVehFeesDtos plus vehicleId, returning a single BaseVehFeesDto instead
        /// of a list. The placeholder instance created first is replaced by the reply.
        /// </summary>
        public BaseVehFeesDto getBaseVehFeesDtosByVehicle(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehicleId)
        {
            BaseVehFeesDto baseVehFeesDtos = new BaseVehFeesDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getBaseVehFeesDtosByVehicle"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcyy", fltExpCcyy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("supNbr", supNbr);
                restManager.addParameter("vehicleId", vehicleId);
                baseVehFeesDtos = restManager.getForObject<BaseVehFeesDto>("");
                return baseVehFeesDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getBaseVehFeesDtosByVehicle():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Keyed by fleet plus coruid instead of a supplement number. Returns the correction-side
        /// fee list.
        /// </summary>
        public List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid)
        {
            List<CorrectionBaseVehFeesDto> baseVehFeesDtos = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCorBaseVehFee"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("coruid", coruid);
                baseVehFeesDtos = restManager.getForObject<List<CorrectionBaseVehFeesDto>>("");
                return baseVehFeesDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getBaseVehFeesDtosByVehicle():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Fetches one CorrectionDto by fleet key plus corUid. Parameter names use the long forms
        /// "accountNumber" and "fleetNumber".
        /// </summary>
        public CorrectionDto getCorrectionDto(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid)
        {
            CorrectionDto correctionDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCorrectionDto"));
                restManager.addParameter("accountNumber", accountNumber);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("corUid", corUid);
                correctionDetails = restManager.getForObject<CorrectionDto>("");
                return correctionDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getCorrectionDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the fleet key and corUid as named parameters. The reply is the list of
        /// CorrectionSupplementFeeDto the service returns for them.
        /// </summary>
        public List<CorrectionSupplementFeeDto> getCorSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid)
        {
            List<CorrectionSupplementFeeDto> suppFeeDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCorSuppFeeFor"));
                restManager.addParameter("accountNumber", accountNumber);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("corUid", corUid);
                suppFeeDto = restManager.getForObject<List<CorrectionSupplementFeeDto>>("");
                return suppFeeDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getCorSuppFeeFor():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the date the service reports for the fleet and vehicle key.
        /// </summary>
        public DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId)
        {
            DateTime deleteDate = DateTime.MinValue;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getDeleteDateForInstallment"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("vehId", vehId);
                // Deserialized into a value type, so the reply cannot be null at this point. The
                // DateTime.MinValue set above is overwritten here or lost on an exception.
                deleteDate = restManager.getForObject<DateTime>("");

                return deleteDate;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getDeleteDateForInstallment():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// The argument names differ from the wire names. flNbr is sent as "fleetNo", fltExpyr as
        /// "fleetExpYear", fltExpMn as "fleetExpMonth" and suppnbr as "suppNo", so the service sees
        /// the long names.
        /// </summary>
        public List<VehicleFeeDto> getDetailsForAudit(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, short suppnbr)
        {
            List<VehicleFeeDto> vehFeeDtos = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getDetailsForAudit"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", flNbr);
                restManager.addParameter("fleetExpYear", fltExpyr);
                restManager.addParameter("fleetExpMonth", fltExpMn);
                restManager.addParameter("suppNo", suppnbr);
                vehFeeDtos = restManager.getForObject<List<VehicleFeeDto>>("");
                return vehFeeDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getDetailsForAudit():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Correction-side counterpart of getDetailsForAudit, keyed by fleet and coruid. It adds
        /// coruid before fltExpMm, but the values are named, so the mapping is by name.
        /// </summary>
        public List<CorrectionVehicleFeeDto> getDetailsForEc(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid)
        {
            List<CorrectionVehicleFeeDto> vehFeeDtos = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getDetailsForEc"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("coruid", coruid);
                restManager.addParameter("fltExpMm", fltExpMm);
                vehFeeDtos = restManager.getForObject<List<CorrectionVehicleFeeDto>>("");
                return vehFeeDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getDetailsForEc():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// The fleetExpMonth argument is sent under the name "fleetExpMM". Other methods name the
        /// same value differently, and each string must match its own endpoint.
        /// </summary>
        public FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth)
        {
            FleetDto fleetDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleet"));
                restManager.addParameter("accountNumber", accountNumber);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMM", fleetExpMonth);
                fleetDetails = restManager.getForObject<FleetDto>("");

                return fleetDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleet():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Identifies the address by account, address type, application type indicator, fleet
        /// number and expiry year, with no month. The type strings are passed through without any
        /// check here.
        /// </summary>
        public AddressDto getFleetAddress(int accountNbr, String addrType, String appTypeInd, short flNbr, short fltExpYear)
        {
            AddressDto fleetDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetAddress"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("addrType", addrType);
                restManager.addParameter("appTypeInd", appTypeInd);
                restManager.addParameter("flNbr", flNbr);
                restManager.addParameter("fltExpYear", fltExpYear);
                fleetDetails = restManager.getForObject<AddressDto>("");

                return fleetDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetAddress():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Account and fleet number only, with no year. Returns the list of FleetDto rows the
        /// service holds for that pair.
        /// </summary>
        public List<FleetDto> getFleetByYear(int accountNbr, short fleetNbr)
        {
            List<FleetDto> fleetByYearDetails = new List<FleetDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetByYear"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNbr", fleetNbr);
                fleetByYearDetails = restManager.getForObject<List<FleetDto>>("");

                return fleetByYearDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetByYear():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Account-only lookup that returns every FleetDto the service lists for the account.
        /// </summary>
        public List<FleetDto> getFleetDtosByAccount(int accountNbr)
        {
            List<FleetDto> fleetDto = new List<FleetDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetDtosByAccount"));
                restManager.addParameter("accountNbr", accountNbr);
                fleetDto = restManager.getForObject<List<FleetDto>>("");

                return fleetDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetDtosByAccount():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Narrows the account lookup by a service provider id sent as "serviceProvider".
        /// </summary>
        public List<FleetDto> getFleetDtosByAccountServiceProvider(int accountNbr, int serviceProvider)
        {
            List<FleetDto> fleetDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetDtosByAccountServiceProvider"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("serviceProvider", serviceProvider);
                fleetDto = restManager.getForObject<List<FleetDto>>("");
                return fleetDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetDtosByAccountServiceProvider():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Keyed by fleet and vehicle id, with the expiry year sent under the name "fleetYear".
        /// Returns one FleetVehicleDto.
        /// </summary>
        public FleetVehicleDto getFleetVehicleDto(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId)
        {
            FleetVehicleDto vehicleTaxTypes = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetVehicleDto"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNbr", fleetNbr);
                restManager.addParameter("fleetYear", fleetYear);
                restManager.addParameter("fleetExpMm", fleetExpMm);
                restManager.addParameter("vehId", vehId);
                vehicleTaxTypes = restManager.getForObject<FleetVehicleDto>("");

                return vehicleTaxTypes;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetVehicleDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Account-only request to "/getFleetWithMaxYear". The reply is a list, not a single fleet,
        /// so callers must handle zero, one or several entries.
        /// </summary>
        public List<FleetDto> getFleetWithMaxYear(int accountNbr)
        {
            List<FleetDto> fleetDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getFleetWithMaxYear"));
                restManager.addParameter("accountNbr", accountNbr);
                fleetDto = restManager.getForObject<List<FleetDto>>("");
                return fleetDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getFleetWithMaxYear():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the int that "/getMaxFleetNbrByAccount" reports. Callers must not rely on the 0
        /// assigned above as a "no fleet" answer, because it is replaced or abandoned and never
        /// returned.
        /// </summary>
        public int getMaxFleetNbrByAccount(int accountNbr)
        {
            int newFleetNbr = 0;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getMaxFleetNbrByAccount"));
                restManager.addParameter("accountNbr", accountNbr);
                newFleetNbr = restManager.getForObject<int>("");
                return newFleetNbr;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getMaxFleetNbrByAccount():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Asks the service for a new supplement number on a fleet key and deserializes it as
        /// short. A reply outside the short range fails in deserialization and reaches the caller
        /// as the wrapped exception.
        /// </summary>
        public short getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth)
        {
            short newSuppNo = 0;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getNewSupplementNbr"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                newSuppNo = restManager.getForObject<short>("");

                return newSuppNo;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getNewSupplementNbr():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Fleet key with the year named "fleetExpCcyy". Returns one SupplementDto, or whatever
        /// null the reply yields.
        /// </summary>
        public SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm)
        {
            SupplementDto nextYearRenewalSupplements = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getNextYearRenewalSupplement"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpCcyy", fleetExpCcyy);
                restManager.addParameter("fleetExpMm", fleetExpMm);
                nextYearRenewalSupplements = restManager.getForObject<SupplementDto>("");
                return nextYearRenewalSupplements;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getNextYearRenewalSupplement():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Five-part supplement key, with the month sent as "fltExpmm" in lower case. The reply
        /// list replaces the empty list created above.
        /// </summary>
        public List<SuppFeeDto> getSuppFeeDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmm, short supNbr)
        {
            List<SuppFeeDto> suppFeeDto = new List<SuppFeeDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSuppFeeDtos"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcyy", fltExpCcyy);
                restManager.addParameter("fltExpmm", fltExpmm);
                restManager.addParameter("supNbr", supNbr);
                suppFeeDto = restManager.getForObject<List<SuppFeeDto>>("");
                return suppFeeDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSuppFeeDtos():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same reply type as getSuppFeeDtos but sent to "/getSuppFeeFor" with the long parameter
        /// names "accountNumber", "fleetNumber", "fleetExpYear", "fleetExpMonth" and "suppNo".
        /// </summary>
        public List<SuppFeeDto> getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            List<SuppFeeDto> suppFeeDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSuppFeeFor"));
                restManager.addParameter("accountNumber", accountNumber);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("suppNo", suppNo);
                suppFeeDto = restManager.getForObject<List<SuppFeeDto>>("");
                return suppFeeDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSuppFeeFor():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// The snake_case argument names are also the wire names, so "account_nbr", "fleet_no",
        /// "fleet_exp_ccyy", "fleet_exp_month" and "supp_no" are exactly what the service receives.
        /// </summary>
        public SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no)
        {
            SupplementDto suppDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplement"));
                restManager.addParameter("account_nbr", account_nbr);
                restManager.addParameter("fleet_no", fleet_no);
                restManager.addParameter("fleet_exp_ccyy", fleet_exp_ccyy);
                restManager.addParameter("fleet_exp_month", fleet_exp_month);
                restManager.addParameter("supp_no", supp_no);
                suppDetails = restManager.getForObject<SupplementDto>("");

                return suppDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplement():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts the invoice number list as the request object with no named parameters. Returns
        /// the supplements for those invoices.
        /// </summary>
        public List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbr)
        {
            List<SupplementDto> getSupplementByInvoiceNbrs = new List<SupplementDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementByInvoiceNbrs"));
                getSupplementByInvoiceNbrs = restManager.postForObject<List<SupplementDto>>(invoiceNbr);
                return getSupplementByInvoiceNbrs;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementByInvoiceNbrs():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up a single supplement by sessionId.
        /// </summary>
        public SupplementDto getSupplementBySessionNbr(int sessionId)
        {
            SupplementDto suppDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementBySessionNbr"));
                restManager.addParameter("sessionId", sessionId);
                suppDetails = restManager.getForObject<SupplementDto>("");
                return suppDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementBySessionNbr():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Wraps the type and status lists in a tuple built before the try. Item1 holds the types
        /// and Item2 the statuses, so swapping the constructor arguments would swap their meaning
        /// for the service. Null lists are carried inside the tuple as nulls.
        /// </summary>
        public List<SupplementDto> getSupplementBySupTypeSupStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, List<String> suppTypes, List<String> suppStatus)
        {
            List<SupplementDto> supplementDtos = new List<SupplementDto>();
            Tuple<List<string>, List<string>> addedInfo = new Tuple<List<string>, List<string>>(suppTypes, suppStatus);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementBySupTypeSupStatus"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fltNo", fltNo);
                restManager.addParameter("fltExpYear", fltExpYear);
                restManager.addParameter("fltExpMonth", fltExpMonth);
                // The tuple is posted while the fleet key travels as named parameters. The
                // returned list replaces the empty list created above.
                supplementDtos = restManager.postForObject<List<SupplementDto>>(addedInfo);
                return supplementDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementBySupTypeSupStatus():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Session-based supplement lookup like getSupplementBySessionNbr, but sent to
        /// "/getSupplementDetails" under the name "SessionNo".
        /// </summary>
        public SupplementDto getSupplementDetails(int SessionNo)
        {
            SupplementDto supplementDetails = new SupplementDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementDetails"));
                restManager.addParameter("SessionNo", SessionNo);
                supplementDetails = restManager.getForObject<SupplementDto>("");
                return supplementDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Finds the supplement tied to a financial transaction id.
        /// </summary>
        public SupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
        {
            SupplementDto supplementDtoForFinancialTrans = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementDtoForFinancialTrans"));
                restManager.addParameter("financialTransId", financialTransId);
                supplementDtoForFinancialTrans = restManager.getForObject<SupplementDto>("");
                return supplementDtoForFinancialTrans;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementDtoForFinancialTrans():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Packs suppType and suppStatus into a two-element jagged array. Index 0 is the types and
        /// index 1 is the statuses, which the service reads by position.
        /// </summary>
        public List<SupplementDto> getSupplementsFor(int account_Nbr, short fleet_No, short fleet_Exp_CcYy, short fleet_Exp_MM, short supp_No, String[] suppType, String[] suppStatus)
        {
            List<SupplementDto> supplementDtos = null;
            String[][] addedInfo = { suppType, suppStatus };
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSupplementsFor"));
                restManager.addParameter("account_Nbr", account_Nbr);
                restManager.addParameter("fleet_No", fleet_No);
                restManager.addParameter("fleet_Exp_CcYy", fleet_Exp_CcYy);
                restManager.addParameter("fleet_Exp_MM", fleet_Exp_MM);
                restManager.addParameter("supp_No", supp_No);
                // The array is posted as the request object, and the five-part supplement key goes
                // as named parameters under its mixed-case names.
                supplementDtos = restManager.postForObject<List<SupplementDto>>(addedInfo);

                return supplementDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSupplementsFor():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Targets "/FetchSuspendedVehicleCount", whose name differs from this method's name. It
        /// takes the same inputs as getAVECountForUserActivityService except for the fleet type.
        /// </summary>
        public int getSuspendedCountForUserActivityService(String userID, String badgeNumber, String portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            int getSusCount = 0;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/FetchSuspendedVehicleCount"));
                restManager.addParameter("userID", userID);
                restManager.addParameter("badgeNumber", badgeNumber);
                restManager.addParameter("portLocation", portLocation);
                restManager.addParameter("ActivityDate", ActivityDate);
                restManager.addParameter("FromDate", FromDate);
                restManager.addParameter("ToDate", ToDate);
                getSusCount = restManager.getForObject<int>("");

                return getSusCount;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getSuspendedCountForUserActivityService():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts the whole VehicleSupplementDto and returns the decimal the service calculates. No
        /// fee arithmetic happens in this class.
        /// </summary>
        public decimal GetTrailerFeesCalculation(VehicleSupplementDto tempVehSupp)
        {
            Decimal trailerFeesCalc = 0.0M;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetTrailerFeesCalculation"));
                trailerFeesCalc = restManager.postForObject<Decimal>(tempVehSupp);
                return trailerFeesCalc;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.GetTrailerFeesCalculation():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Builds a tuple of the DataSet and the MvCashDrDto before the try and posts it. isExcel,
        /// which defaults to false, and languagePrefernece go as named parameters, with the string
        /// name spelled exactly as written. The three-part reply of DataSet, string and AppErrors
        /// is returned without being unpacked.
        /// </summary>
        public Tuple<DataSet, String, AppErrors> getTransactionDetailForVehicels(DataSet dataSet, MvCashDrDto mvCashDrDto, string languagePrefernece, bool isExcel = false)
        {
            Tuple<DataSet, String, AppErrors> getTransactionDetailForVehicelsInfo = null;
            Tuple<DataSet, MvCashDrDto> addedInfo = new Tuple<DataSet, MvCashDrDto>(dataSet, mvCashDrDto);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getTransactionDetailForVehicels"));
                restManager.addParameter("isExcel", isExcel);
                restManager.addParameter("languagePrefernece", languagePrefernece);
                getTransactionDetailForVehicelsInfo = restManager.postForObject<Tuple<DataSet, String, AppErrors>>(addedInfo);
                return getTransactionDetailForVehicelsInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getTransactionDetailForVehicels():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// All-user variant that posts only the DataSet, with isExcel defaulting to false, and
        /// sends no language or MvCashDrDto. It returns the same three-part reply shape.
        /// </summary>
        public Tuple<DataSet, String, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet dataSet, bool isExcel = false)
        {
            Tuple<DataSet, String, AppErrors> getTransactionDetailForVehicelsInfo = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getTransactionDetailForVehicelsForAllUser"));
                restManager.addParameter("isExcel", isExcel);
                getTransactionDetailForVehicelsInfo = restManager.postForObject<Tuple<DataSet, String, AppErrors>>(dataSet);
                return getTransactionDetailForVehicelsInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getTransactionDetailForVehicelsForAllUser():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Fleet and vehicle key with the short names "flNbr", "fltExpyr" and "fltExpMn" and no
        /// supplement number. The service chooses the supplement whose fees are returned.
        /// </summary>
        public List<VehicleFeeDto> getVehFeeListForFirstAddedVehSupplement(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, int vehId)
        {
            List<VehicleFeeDto> vehFeeDtos = new List<VehicleFeeDto>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehFeeListForFirstAddedVehSupplement"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("flNbr", flNbr);
                restManager.addParameter("fltExpyr", fltExpyr);
                restManager.addParameter("fltExpMn", fltExpMn);
                restManager.addParameter("vehId", vehId);
                vehFeeDtos = restManager.getForObject<List<VehicleFeeDto>>("");

                return vehFeeDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehFeeListForFirstAddedVehSupplement():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the VIN string as "VIN" and returns a VINInquiryDto. The string is passed through
        /// without trimming or case changes.
        /// </summary>
        public VINInquiryDto getvehiclebyVIN(String VIN)
        {
            VINInquiryDto vehDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getvehiclebyVIN"));
                restManager.addParameter("VIN", VIN);
                vehDetails = restManager.getForObject<VINInquiryDto>("");

                return vehDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getvehiclebyVIN():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the string argument as "vinId" to "/getVehicleDetails" and returns a VehicleDto.
        /// It differs from getvehiclebyVIN in both endpoint and reply type.
        /// </summary>
        public VehicleDto getVehicleDetails(string vinId)
        {
            VehicleDto vehDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleDetails"));
                restManager.addParameter("vinId", vinId);
                vehDetails = restManager.getForObject<VehicleDto>("");

                return vehDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends all three of vin, plateNo and unitNo every time. Null or empty values are passed
        /// through as given, and the service decides which of them to match on.
        /// </summary>
        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {
            List<VehicleDto> vehicleDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleDtoByVinOrPlateNo"));
                restManager.addParameter("vin", vin);
                restManager.addParameter("plateNo", plateNo);
                restManager.addParameter("unitNo", unitNo);
                vehicleDetails = restManager.getForObject<List<VehicleDto>>("");
                return vehicleDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleDtoByVinOrPlateNo():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Six-part vehicle key. The reply is deserialized as an array instead of a list, so
        /// callers get a fixed-size result or null.
        /// </summary>
        public VehicleFeeDto[] getVehicleFeesForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int vehicleId)
        {
            VehicleFeeDto[] vehicleFee = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleFeesForVehicle"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("suppNbr", suppNbr);
                restManager.addParameter("vehicleId", vehicleId);
                vehicleFee = restManager.getForObject<VehicleFeeDto[]>("");

                return vehicleFee;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleFeesForVehicle():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Six-part vehicle key under the long names "fleetNo", "suppNo" and "vehicleId". Returns
        /// one VehicleSupplementDto instead of the list that fetchVehicleSuppDetails returns.
        /// </summary>
        public VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
        {
            VehicleSupplementDto vehSuppDtl = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleSupplementDetails"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("suppNo", suppNo);
                restManager.addParameter("vehicleId", vehicleId);
                vehSuppDtl = restManager.getForObject<VehicleSupplementDto>("");
                return vehSuppDtl;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleSupplementDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same six-part key as getVehicleSupplementDetails but with "fltExpYear", "fltExpMonth"
        /// and "supNbr" as names. Returns the list of VehicleSuppFeeDto for that vehicle.
        /// </summary>
        public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtosForVehicle(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId)
        {
            List<VehicleSuppFeeDto> vehicleSupplementFeeDtos = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleSupplementFeeDtosForVehicle"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fltExpYear", fltExpYear);
                restManager.addParameter("fltExpMonth", fltExpMonth);
                restManager.addParameter("supNbr", supNbr);
                restManager.addParameter("vehicleId", vehicleId);

                vehicleSupplementFeeDtos = restManager.getForObject<List<VehicleSuppFeeDto>>("");

                return vehicleSupplementFeeDtos;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleSupplementFeeDtosForVehicle():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Snake_case names are sent as written, including "fleet_Exp_Mm" with its mixed case.
        /// Returns every vehicle supplement on the given supplement.
        /// </summary>
        public List<VehicleSupplementDto> getVehicleSupplementFor(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr)
        {
            List<VehicleSupplementDto> vehicleSupplements = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehicleSupplementFor"));
                restManager.addParameter("account_nbr", account_nbr);
                restManager.addParameter("fleet_nbr", fleet_nbr);
                restManager.addParameter("fleet_exp_ccyy", fleet_exp_ccyy);
                restManager.addParameter("fleet_Exp_Mm", fleet_Exp_Mm);
                restManager.addParameter("supp_nbr", supp_nbr);
                vehicleSupplements = restManager.getForObject<List<VehicleSupplementDto>>("");

                return vehicleSupplements;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleSupplementFor():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends only account, fleet number and vehicle id, with no expiry year or month, to
        /// "/getVehSuppDtoWhenItwasAdded", whose path spells "was" with a lower-case w.
        /// </summary>
        public VehicleSupplementDto getVehSuppDtoWhenItWasAdded(int accountNo, short fleetNo, int vehId)
        {
            VehicleSupplementDto vehicleSupDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getVehSuppDtoWhenItwasAdded"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("vehId", vehId);
                vehicleSupDto = restManager.getForObject<VehicleSupplementDto>("");
                return vehicleSupDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehSuppDtoWhenItwasAdded():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Fleet key plus jurisdiction and weight group number, with the names "accountnumber" in
        /// lower case, "fleetYear" and "fleetMonth".
        /// </summary>
        public WeightDto getWeight(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, String jur, int weightGroupNbr)
        {
            WeightDto weightDetails = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getWeight"));
                restManager.addParameter("accountnumber", accountnumber);
                restManager.addParameter("fleetNumber", fleetNumber);
                restManager.addParameter("fleetYear", fleetYear);
                restManager.addParameter("fleetMonth", fleetMonth);
                restManager.addParameter("jur", jur);
                restManager.addParameter("weightGroupNbr", weightGroupNbr);
                weightDetails = restManager.getForObject<WeightDto>("");

                return weightDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getWeight():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Targets "/fetchWeightGroup" with the carrier account, fleet number and weight group
        /// number. No expiry year or month is part of the key.
        /// </summary>
        public WeightGroupDto getWeightGroupDto(int carrierAcNbr, short fleetNbr, int weightGroupNbr)
        {
            WeightGroupDto weightGroupDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchWeightGroup"));
                restManager.addParameter("carrierAcNbr", carrierAcNbr);
                restManager.addParameter("fleetNbr", fleetNbr);
                restManager.addParameter("weightGroupNbr", weightGroupNbr);
                weightGroupDto = restManager.getForObject<WeightGroupDto>("");
                return weightGroupDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getvehiclebyVIN():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the supplement key, a status string, the audit-payment flag and the language
        /// preference. Returns the reply as a pair of a string and a string-keyed dictionary of
        /// objects. The runtime types of the dictionary values are whatever the deserializer
        /// produces.
        /// </summary>
        public Tuple<String, Dictionary<String, Object>> goToModule(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, String Status, bool isAuditPayment, string languagePreference)
        {
            Tuple<String, Dictionary<String, Object>> goToModuleInfo = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/goToModule"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("supNbr", supNbr);
                restManager.addParameter("Status", Status);
                restManager.addParameter("isAuditPayment", isAuditPayment);
                restManager.addParameter("languagePreference", languagePreference);
                goToModuleInfo = restManager.getForObject<Tuple<String, Dictionary<String, Object>>>("");

                return goToModuleInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.goToModule():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts the int array of invoice numbers while the account and service provider id go as
        /// named parameters. The returned list comes from the service.
        /// </summary>
        public List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr)
        {
            List<int> getInvoicesList = new List<int>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/IRPinvoicetAssociatedForUser"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("srvcPrvdrId", srvcPrvdrId);
                getInvoicesList = restManager.postForObject<List<int>>(invoice_nbr);

                return getInvoicesList;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.IRPinvoicetAssociatedForUser():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Boolean check on the account number. Deserialized into bool, so the reply cannot be null
        /// here.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            bool isCanExist = false;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/isCanExist"));
                restManager.addParameter("accountNbr", accountNbr);
                isCanExist = restManager.getForObject<bool>("");
                return isCanExist;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.isCanExist():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Boolean existence check on the account and fleet number pair, sent as "accountNbr" and
        /// "flNbr".
        /// </summary>
        public bool isFleetExist(int accountNbr, short flNbr)
        {
            Boolean fleetExist = false;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/isFleetExist"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("flNbr", flNbr);
                fleetExist = restManager.getForObject<bool>("");
                return fleetExist;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.isFleetExist():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Targets "/isOpenSupplementExist", without the IRP prefix in this method's name, and
        /// sends the account as "accountNo".
        /// </summary>
        public bool isIRPOpenSupplementExist(int accountNo)
        {
            bool supplementExist = false;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/isOpenSupplementExist"));
                restManager.addParameter("accountNo", accountNo);
                supplementExist = restManager.getForObject<bool>("");

                return supplementExist;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.isIRPOpenSupplementExist():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the argument under the name "can" and returns the service's bool answer.
        /// </summary>
        public bool isUnpaidSupexist(int can)
        {
            Boolean isUnpaidSupexist = false;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/isUnpaidSupexist"));
                restManager.addParameter("can", can);
                isUnpaidSupexist = restManager.getForObject<bool>("");
                return isUnpaidSupexist;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.isUnpaidSupexist():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Pairs the invoice list with userData in a tuple built before the try and posts it, with
        /// no named parameters. The AppErrors reply replaces the empty instance created above.
        /// </summary>
        public Utility.Standard.Util.AppErrors mainframeInquiriesForPrePayment(List<EntInvoiceDto> entInvoiceDtos, List<object> userData)
        {
            AppErrors appError = new AppErrors();
            Tuple<List<EntInvoiceDto>, List<object>> stData = new Tuple<List<EntInvoiceDto>, List<object>>(entInvoiceDtos, userData);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/mainframeInquiriesForPrePayment"));
                appError = restManager.postForObject<AppErrors>(stData);
                return appError;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.mainframeInquiriesForPrePayment():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same shape and flow as mainframeInquiriesForPrePayment, sent to the
        /// "/mainframeInquiriesForPrePaymentCor" endpoint instead.
        /// </summary>
        public Utility.Standard.Util.AppErrors mainframeInquiriesForPrePaymentCor(List<EntInvoiceDto> entInvoiceDtos, List<object> userData)
        {
            AppErrors appError = new AppErrors();
            Tuple<List<EntInvoiceDto>, List<object>> stData = new Tuple<List<EntInvoiceDto>, List<object>>(entInvoiceDtos, userData);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/mainframeInquiriesForPrePaymentCor"));
                appError = restManager.postForObject<AppErrors>(stData);
                return appError;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.mainframeInquiriesForPrePaymentCor():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the effective date, account, caller address and language preference as named
        /// parameters and returns the bool the service answers.
        /// </summary>
        public Boolean newSupplementForChangeName(DateTime suffEffDt, int accountNbr, string remoteAddr, string languagePreference)
        {
            Boolean suppExist = false;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/newSupplementForChangeName"));
                restManager.addParameter("suffEffDt", suffEffDt);
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("remoteAddr", remoteAddr);
                restManager.addParameter("languagePreference", languagePreference);
                suppExist = restManager.getForObject<bool>("");

                return suppExist;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.newSupplementForChangeName():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Calls "/searchPreviousSupplements" with "fleetExpCcyy" and "fltExpMm", no vehicleId,
        /// and an array reply type. Its failure message names getVehicleSupplementDetails.
        /// </summary>
        public SupplementDto[] searchPreviousSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short fltExpMm, short suppNo)
        {
            // The array starts as null and is replaced by the reply. A null reply is therefore
            // returned as null rather than as an empty array.
            SupplementDto[] supplement = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/searchPreviousSupplements"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNo", fleetNo);
                restManager.addParameter("fleetExpCcyy", fleetExpCcyy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("suppNo", suppNo);

                // Deserialized as an array, so callers index into a fixed-size result.
                supplement = restManager.getForObject<SupplementDto[]>("");

                return supplement;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getVehicleSupplementDetails():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Paged WIP search that returns the page as a DataSet and reports the total row count
        /// through totalCount.
        /// </summary>
        public DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth,
         short supplementNbr, String[] supplementType, String[] supplementStatus, int currentIndex, String sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            Tuple<DataSet, Int32> getBulkWIPData = null;
            // Built before the try from the type array, the status array and the sort direction,
            // in that order. The service reads them as Item1, Item2 and Item3.
            Tuple<string[], string[], SortDirection> addedInfo = new Tuple<String[], String[], SortDirection>(supplementType, supplementStatus, sortDirection);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/searchSupplementForWIP"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNbr", fleetNbr);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("supplementNbr", supplementNbr);
                restManager.addParameter("currentIndex", currentIndex);
                restManager.addParameter("sortingText", sortingText);
                restManager.addParameter("Count", Count);
                // The caller's incoming totalCount is also sent, alongside currentIndex and Count,
                // which are passed through unchanged for the service to page with.
                restManager.addParameter("totalCount", totalCount);

                getBulkWIPData = restManager.postForObject<Tuple<DataSet, Int32>>(addedInfo);
                // The ref count is overwritten only after a reply arrives. For example, passing
                // totalCount 0 and receiving (page, 57) leaves totalCount at 57 and returns the
                // page. A null reply throws on Item2 before the assignment, so the caller's count
                // stays unchanged.
                totalCount = getBulkWIPData.Item2;
                return getBulkWIPData.Item1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.searchSupplementForWIP():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends the same paging parameters as searchSupplementForWIP, plus a bool sent as "flag",
        /// but no type or status filters. Only sortDirection is posted.
        /// </summary>
        public DataSet searchSupplementForWIPWEBP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth,
         short supplementNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag)
        {
            Tuple<DataSet, Int32> getBulkWIPData = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/searchSupplementForWIPWEBP"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fleetNbr", fleetNbr);
                restManager.addParameter("fleetExpYear", fleetExpYear);
                restManager.addParameter("fleetExpMonth", fleetExpMonth);
                restManager.addParameter("supplementNbr", supplementNbr);
                restManager.addParameter("currentIndex", currentIndex);
                restManager.addParameter("sortingText", sortingText);
                restManager.addParameter("Count", Count);
                restManager.addParameter("totalCount", totalCount);
                restManager.addParameter("flag", flag);
                getBulkWIPData = restManager.postForObject<Tuple<DataSet, Int32>>(sortDirection);
                // Same ref handling as searchSupplementForWIP: Item2 goes into totalCount, then
                // Item1 is returned.
                totalCount = getBulkWIPData.Item2;
                return getBulkWIPData.Item1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.searchSupplementForWIPWEBP():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends data without reading a reply. The client DTO and the comment list are tupled
        /// before the try, and remoteAddr goes as a named parameter.
        /// </summary>
        public void setAccount(EntClientDto entClientDto, string remoteAddr, List<CommentDtoVO> commentList)
        {
            Tuple<EntClientDto, List<CommentDtoVO>> cmtInfo = new Tuple<EntClientDto, List<CommentDtoVO>>(entClientDto, commentList);
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/setAccount"));
                restManager.addParameter("remoteAddr", remoteAddr);
                // The non-generic postForObject is used, so nothing from the response is kept.
                // Only an exception tells the caller that the call failed.
                restManager.postForObject(cmtInfo);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.setAccount():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike most methods here, the fleet and supplement keys are ints here, not shorts. The
        /// caller's extractOverridableErrors is posted as the request object, and status goes as a
        /// named parameter.
        /// </summary>
        public AppErrors validateWIP(int accountNbr, int fltNbr, int fltExpCcYy, int fltExpMm, int supNbr, String status, ref AppErrors extractOverridableErrors)
        {
            Tuple<AppErrors, AppErrors> appErrors = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/validateWIP"));
                restManager.addParameter("accountNbr", accountNbr);
                restManager.addParameter("fltNbr", fltNbr);
                restManager.addParameter("fltExpCcYy", fltExpCcYy);
                restManager.addParameter("fltExpMm", fltExpMm);
                restManager.addParameter("supNbr", supNbr);
                restManager.addParameter("status", status);
                appErrors = restManager.postForObject<Tuple<AppErrors, AppErrors>>(extractOverridableErrors);
                // Replaces the caller's AppErrors reference with Item2 and returns Item1. A caller
                // therefore receives two separate AppErrors: the returned one and the one written
                // back through the ref argument.
                extractOverridableErrors = appErrors.Item2;
                return appErrors.Item1;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.isUnpaidSupexist():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up an audit record by auditId and returns the McsIrAuditsDto from the reply, or
        /// null if the reply deserializes to null.
        /// </summary>
        public McsIrAuditsDto getMcsIrAuditsDto(int auditId)
        {
            McsIrAuditsDto mcsIrAuditsDto = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getMcsIrAuditsDto"));
                restManager.addParameter("auditId", auditId);
                mcsIrAuditsDto = restManager.getForObject<McsIrAuditsDto>("");

                return mcsIrAuditsDto;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getMcsIrAuditsDto():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Created for each instance and tagged with the IIRPQueryService interface type, not this
        /// class.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(IIRPQueryService));
    }
}
