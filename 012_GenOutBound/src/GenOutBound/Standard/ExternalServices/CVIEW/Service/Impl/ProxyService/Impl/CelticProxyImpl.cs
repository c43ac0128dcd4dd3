/*
 * Calls a remote CVIEW REST API for vehicle, USDOT and UCR carrier searches and for bulk permit
 * import, and records each call as a UIC master audit row. Every public method follows the same
 * sequence: copy the caller's UICMasterDto, tag it with interface type and operation, insert it,
 * and store the serialized request. It then calls the remote endpoint, deserializes or converts
 * the reply, and in a finally block writes the response XML and a "0" or "-1" status. Permit
 * import is the only path that sends a body; it maps the upload DTO into the remote request shape
 * first and maps the typed reply back afterwards.
 */
using Newtonsoft.Json;
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.CVIEW;
using Utility.Standard.Resources;

using static Utility.Standard.Dto.UIC.UICMasterDto;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.CVIEW;
using Utility.Standard.Interface;

namespace GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Proxy that builds endpoint URLs through the BaseInvocation override and implements
    /// CviewClientService. It holds no per-call state, since each call creates its own audit DTO
    /// and RestManager.
    /// </summary>
    internal class CelticProxyImpl : BaseInvocation, CviewClientService
    {
        private AppLogger logger = new AppLogger(typeof(CelticProxyImpl));
        /// <summary>
        /// DAO that inserts and updates the UIC master audit row for every call; it must be
        /// non-null before any public method runs.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Used only while building a permit import request, to split raw lengths into the two
        /// parts that are joined with the feet and inch labels.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Leaves both the DAO and appUtil unset, so any public method on an instance built this
        /// way fails at the first DAO call.
        /// </summary>
        public CelticProxyImpl() { }

        /// <summary>
        /// Injects the audit DAO and the utility used for length formatting.
        /// </summary>
        public CelticProxyImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Recomputed on every access from the configured internal base URL, so a settings change
        /// is picked up on the next call.
        /// </summary>
        private string DEFAULT_API_URL => string.Format("{0}{1}", Constants.UtilSettings.CVIEWInternalUrl, "/API/CVIEW");
        /// <summary>
        /// Appends the method path to the fixed API root, for example base + "/API/CVIEW" +
        /// "/GetLetsVinSearch"; apiMethod must begin with a slash because none is inserted.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        /// <summary>
        /// This method is used to get PrismTargetedVehicleSearch data.
        /// </summary>
        public PRISMTargetedVehicleSearch GetPrismTargetedVehicleSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            // Returns a PRISM vehicle search result for one VIN. On any failure after the audit
            // insert it returns an empty, newly constructed object rather than throwing.
            logger.debug("Entering CelticProxyImpl.GetPrismTargetedVehicleSearch()");
            // Works on a copy so the InterfaceType, Operation and status fields set below are not
            // written onto the caller's DTO.
            UICMasterDto uicMasterDtoRequest = new UICMasterDto(uicMasterDto);

            uicMasterDtoRequest.InterfaceType = "CVIEW_C";
            uicMasterDtoRequest.Operation = "CviewPrismVehicleByVin";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Sits outside the try block, so a failure here propagates to the caller and no
            // finally update or status is written.
            _UICMasterDao.InsertUICMaster(uicMasterDtoRequest);

            PRISMTargetedVehicleSearch tempPRISMTargetedVehicleSearch = new PRISMTargetedVehicleSearch();
            try
            {

                // The request object is serialized only for the audit record; the remote call
                // itself sends individual parameters, not this XML.
                requestXml = GratisUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CelticProxyImpl.GetPrismTargetedVehicleSearch Request XML: " + requestXml);
                uicMasterDtoRequest.RequestXml = requestXml;

                // Persists the request XML before the remote call, so the row shows what was sent
                // even if the call hangs or fails.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);

                // A fresh RestManager per call keeps the URL and parameters from leaking between
                // requests.
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetPrismTargetedVehileSearch"));
                restManager.addParameter("vin", objCview.VIN);
                restManager.addParameter("UserId", context.UserId);
                // When isNotBlank rejects the password, an empty string is sent instead, so the
                // Password parameter is still added on every request.
                restManager.addParameter("Password", StringUtil.isNotBlank(context.UserPass) ? context.UserPass : string.Empty);
                restManager.addParameter("appType", objCview.APPTYPE);
                restManager.addParameter("officeId", objCview.OFFICEID);

                // The empty argument adds nothing to the URL set above; the raw reply is kept as a
                // string so it can be logged and audited before parsing.
                responseXml = restManager.getForObject<string>("");

                logger.info("CVIEW CelticProxyImpl.GetPrismTargetedVehicleSearch Response XML: " + responseXml);

                // If this throws, responseXml is already filled, so the audit row holds the bad
                // reply together with status "-1", and the method returns the empty object created
                // above.
                tempPRISMTargetedVehicleSearch = SerializationUtil.DeSerializeObject(responseXml,
                      tempPRISMTargetedVehicleSearch);

                // Reached only when the call and deserialization both succeed.
                uicMasterDtoRequest.ReturnStatus = "0";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.GetPrismTargetedVehicleSearch(). Exception: " + ex, ex);
                uicMasterDtoRequest.FailureReason = ex.ToString();
                // The full exception text is stored as the failure reason and the exception is
                // swallowed, so callers cannot tell failure from an empty result except through
                // the audit row.
                uicMasterDtoRequest.ReturnStatus = "-1";
            }
            finally
            {
                //Update the UIC interface status based on success and failure
                uicMasterDtoRequest.ResponseXml = responseXml;
                // Runs on both success and failure, giving each call a final row update after the
                // initial insert and the request update.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                logger.debug("Exiting CelticProxyImpl.GetPrismTargetedVehicleSearch()");
            }
            // Either the deserialized result or the empty object constructed before the try.
            return tempPRISMTargetedVehicleSearch;
        }

        public CVIEWSingleUSDOTSearch GetSingleUSDOTSearchData(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            // Searches by USDOT number, TIN and optional VIN, with the same audit, error and
            // return behavior as the PRISM vehicle search.
            logger.debug("Entering CelticProxyImpl.GetSingleUSDOTSearchData()");
            // Copy of the caller's DTO, so the audit fields set here stay local to this call.
            UICMasterDto uicMasterDtoRequest = new UICMasterDto(uicMasterDto);

            uicMasterDtoRequest.InterfaceType = "CVIEW_C";
            uicMasterDtoRequest.Operation = "GetSingleUSDOTSearchData";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Executed before the try; an exception here reaches the caller directly.
            _UICMasterDao.InsertUICMaster(uicMasterDtoRequest);

            CVIEWSingleUSDOTSearch tempCVIEWSingleUSDOTSearch = new CVIEWSingleUSDOTSearch();
            try
            {
                // Serialized before the VIN null check below, so a missing VIN appears in the
                // audit XML as it was received.
                requestXml = GratisUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CelticProxyImpl.GetSingleUSDOTSearchData Request XML: " + requestXml);
                uicMasterDtoRequest.RequestXml = requestXml;

                // Stores the request XML before the network call.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetSingleUSDOTSearchData"));
                restManager.addParameter("usdotNumber", objCview.USDOT);
                restManager.addParameter("tin", objCview.TIN);
                // Replaces a null VIN with an empty string on the caller's request object itself,
                // a change that is visible to the caller after this method returns.
                if (objCview.VIN == null)
                    objCview.VIN = string.Empty;
                restManager.addParameter("vin", objCview.VIN);
                restManager.addParameter("UserId", context.UserId);
                // A blank password is replaced by an empty string rather than omitted.
                restManager.addParameter("Password", StringUtil.isNotBlank(context.UserPass) ? context.UserPass : string.Empty);
                restManager.addParameter("appType", objCview.APPTYPE);
                restManager.addParameter("officeId", objCview.OFFICEID);

                // Raw reply string, logged and audited before it is parsed.
                responseXml = restManager.getForObject<string>("");

                logger.info("CVIEW CelticProxyImpl.GetSingleUSDOTSearchData Response XML: " + responseXml);

                // A parse failure here leaves the reply recorded with status "-1" and returns the
                // empty object.
                tempCVIEWSingleUSDOTSearch = SerializationUtil.DeSerializeObject(responseXml,
                      tempCVIEWSingleUSDOTSearch);

                // Success status, set only after parsing completes.
                uicMasterDtoRequest.ReturnStatus = "0";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.GetSingleUSDOTSearchData(). Exception: " + ex, ex);
                uicMasterDtoRequest.FailureReason = ex.ToString();
                // The exception is not rethrown; the status and reason go to the audit row only.
                uicMasterDtoRequest.ReturnStatus = "-1";
            }
            finally
            {
                //Update the UIC interface status based on success and failure
                uicMasterDtoRequest.ResponseXml = responseXml;
                // Final audit write, performed on both the success and the failure path.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                logger.debug("Exiting CelticProxyImpl.GetSingleUSDOTSearchData()");
            }
            // The parsed result, or an empty instance if anything failed.
            return tempCVIEWSingleUSDOTSearch;
        }

        public UCRCarrierSearch GetUCRCarrierSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            // UCR carrier lookup. The value sent as "year" is read from the request's TIN
            // property, so callers must place the year there.
            logger.debug("Entering CelticProxyImpl.GetUCRCarrierSearch()");
            // Local copy used for the audit row.
            UICMasterDto uicMasterDtoRequest = new UICMasterDto(uicMasterDto);

            uicMasterDtoRequest.InterfaceType = "CVIEW_C";
            uicMasterDtoRequest.Operation = "CviewCarrierUCR";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Not protected by the try; DAO errors propagate to the caller.
            _UICMasterDao.InsertUICMaster(uicMasterDtoRequest);

            UCRCarrierSearch tempUCRCarrierSearch = new UCRCarrierSearch();
            try
            {
                // Audit-only serialization of the whole request object.
                requestXml = GratisUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CelticProxyImpl.GetUCRCarrierSearch Request XML: " + requestXml);
                uicMasterDtoRequest.RequestXml = requestXml;

                // Request XML is saved before the remote call is made.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetUCRCarrierSearch"));
                restManager.addParameter("usdot", objCview.USDOT);
                // Parameter name and source property differ; the remote side receives objCview.TIN
                // under the key "year".
                restManager.addParameter("year", objCview.TIN);
                restManager.addParameter("UserId", context.UserId);
                // A blank password becomes an empty string.
                restManager.addParameter("Password", StringUtil.isNotBlank(context.UserPass) ? context.UserPass : string.Empty);
                restManager.addParameter("appType", objCview.APPTYPE);
                restManager.addParameter("officeId", objCview.OFFICEID);

                // The reply is kept as text for logging and auditing.
                responseXml = restManager.getForObject<string>("");

                logger.info("CVIEW CelticProxyImpl.GetUCRCarrierSearch Response XML: " + responseXml);

                // Deserialization errors are caught below and reported as status "-1".
                tempUCRCarrierSearch = SerializationUtil.DeSerializeObject(responseXml,
                      tempUCRCarrierSearch);

                // Marks success only after a successful parse.
                uicMasterDtoRequest.ReturnStatus = "0";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.GetUCRCarrierSearch(). Exception: " + ex, ex);
                uicMasterDtoRequest.FailureReason = ex.ToString();
                // Swallowed failure; the caller receives the empty result.
                uicMasterDtoRequest.ReturnStatus = "-1";
            }
            finally
            {
                //Update the UIC interface status based on success and failure
                uicMasterDtoRequest.ResponseXml = responseXml;
                // Always writes the response and status, whatever the outcome.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                logger.debug("Exiting CelticProxyImpl.GetUCRCarrierSearch()");
            }
            // The parsed search result, or an empty instance.
            return tempUCRCarrierSearch;
        }

        public CVIEWVehicleSearch GetLetsVinSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            // VIN search against the LETS endpoint, following the same audit and error pattern as
            // the other searches.
            logger.debug("Entering CelticProxyImpl.GetLetsVinSearch()");
            // Copy of the caller's DTO for the audit row.
            UICMasterDto uicMasterDtoRequest = new UICMasterDto(uicMasterDto);

            uicMasterDtoRequest.InterfaceType = "CVIEW_C";
            uicMasterDtoRequest.Operation = "CviewLetsVinSearch";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Outside the try, so a DAO failure is thrown to the caller.
            _UICMasterDao.InsertUICMaster(uicMasterDtoRequest);

            CVIEWVehicleSearch tempCVIEWVehicleSearch = new CVIEWVehicleSearch();
            try
            {

                // Serialized request used only for the audit record and the log.
                requestXml = GratisUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CelticProxyImpl.GetLetsVinSearch Request XML: " + requestXml);
                uicMasterDtoRequest.RequestXml = requestXml;

                // Request XML is stored before the remote call.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetLetsVinSearch"));
                // VIN is passed as is; unlike the USDOT search, a null is not replaced here.
                restManager.addParameter("vin", objCview.VIN);
                restManager.addParameter("UserId", context.UserId);
                // Falls back to an empty password string when blank.
                restManager.addParameter("Password", StringUtil.isNotBlank(context.UserPass) ? context.UserPass : string.Empty);
                restManager.addParameter("appType", objCview.APPTYPE);
                restManager.addParameter("officeId", objCview.OFFICEID);

                // The raw reply is captured so it can be logged and audited.
                responseXml = restManager.getForObject<string>("");

                logger.info("CVIEW CelticProxyImpl.GetLetsVinSearch Response XML: " + responseXml);

                // A failed parse is recorded with status "-1".
                tempCVIEWVehicleSearch = SerializationUtil.DeSerializeObject(responseXml,
                      tempCVIEWVehicleSearch);

                // Set only when the call and the parse succeed.
                uicMasterDtoRequest.ReturnStatus = "0";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.GetLetsVinSearch(). Exception: " + ex, ex);
                uicMasterDtoRequest.FailureReason = ex.ToString();
                // The exception is not rethrown.
                uicMasterDtoRequest.ReturnStatus = "-1";
            }
            finally
            {
                //Update the UIC interface status based on success and failure
                uicMasterDtoRequest.ResponseXml = responseXml;
                // Audit update performed on every outcome.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                logger.debug("Exiting CelticProxyImpl.GetLetsVinSearch()");
            }
            // The parsed result or the empty default.
            return tempCVIEWVehicleSearch;
        }

        public CviewPermitUploadResponseDto ImportPermitInformation(UICMasterDto uicMasterDto, CviewPermitUploadRequestDto objCview, SessionContext context)
        {
            // Uploads permit data with a POST body and, unlike the searches, works with typed
            // objects in both directions, converting before and after the call.
            logger.debug("Entering CelticProxyImpl.ImportPermitInformation()");
            // Local audit copy of the caller's DTO.
            UICMasterDto uicMasterDtoRequest = new UICMasterDto(uicMasterDto);

            uicMasterDtoRequest.InterfaceType = "CVIEW_C";
            uicMasterDtoRequest.Operation = "CviewPermitImport";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Not inside the try; DAO errors propagate.
            _UICMasterDao.InsertUICMaster(uicMasterDtoRequest);

            CviewPermitUploadResponseDto responseResult = new CviewPermitUploadResponseDto();
            try
            {
                // Conversion runs before RequestXml is assigned; if it throws, the audit row is
                // written without this call's request XML and with status "-1".
                PermitImportRequest objPermitsRequest = convertCviewPermitUploadRequestDtoToPermitImportRequest(objCview);

                // The audit keeps the caller's upload DTO, not the converted PermitImportRequest
                // that is actually sent.
                requestXml = GratisUtil.getSerializedXml(typeof(CviewPermitUploadRequestDto), objCview);
                logger.info("CVIEW CelticProxyImpl.ImportPermitInformation Request XML: " + requestXml);
                uicMasterDtoRequest.RequestXml = requestXml;

                // Saves the request before the POST.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                RestManager restManager = RestManagerFactory.CreateRestManager();
                // Same URL scheme as the searches; the payload travels as the POST body instead of
                // as parameters.
                restManager.setUrl(pepareApiUrl("/ImportPermitInformation"));

                //we can use this directly rather than serializing and deserializing it again
                var entity = restManager.postForObject<PermitImportResponse>(objPermitsRequest);
                // The typed reply is re-serialized only so the audit row and log hold XML in the
                // same way as the other operations.
                responseXml = GratisUtil.getSerializedXml(typeof(PermitImportResponse), entity);

                logger.info("CVIEW CelticProxyImpl.GetPrismTargetedVehicleSearch Response XML: " + responseXml);

                //we need to convert the entity to a CviewPermitUploadResponseDto
                responseResult = convertCviewPermitUploadResponseDtoToPermitImportResponse(entity);
                // Success is marked only after the response has been mapped back.
                uicMasterDtoRequest.ReturnStatus = "0";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.ImportPermitInformation(). Exception: " + ex, ex);
                uicMasterDtoRequest.FailureReason = ex.ToString();
                // Conversion or transport failures end here and the caller receives an empty
                // CviewPermitUploadResponseDto.
                uicMasterDtoRequest.ReturnStatus = "-1";
            }
            finally
            {
                //Update the UIC interface status based on success and failure
                uicMasterDtoRequest.ResponseXml = responseXml;
                // Final audit update, performed for both success and failure.
                _UICMasterDao.UpdateUICMaster(uicMasterDtoRequest);
                logger.debug("Exiting CelticProxyImpl.ImportPermitInformation()");
            }
            // The mapped response, or the default instance created before the try.
            return responseResult;
        }

        private PermitImportRequest convertCviewPermitUploadRequestDtoToPermitImportRequest(CviewPermitUploadRequestDto objCview)
        {
            // Maps each upload detail into a PermitImportDetail with its customer, permit, route
            // and vehicle sections, keeping input order.
            logger.debug("Entering CelticProxyImpl.convertCviewPermitUploadRequestDtoToPermitImportRequest()");
            var entity = new PermitImportRequest();
            try
            {
                // Built up in full and assigned to the entity only after the loop, so a failure
                // leaves the entity without any details.
                List<PermitImportRequest.PermitImportDetail> tempList = new List<PermitImportRequest.PermitImportDetail>();
                

                // Throws if the upload detail list is null; the catch below logs and rethrows, so
                // ImportPermitInformation records status "-1".
                foreach(var x in objCview.CviewPermitUploadDetails)
                {
                    var tempDetail = new PermitImportRequest.PermitImportDetail();

                    //setting the customer detail category
                    PermitImportRequest.CustomerDetail customerDetail = new PermitImportRequest.CustomerDetail();
                    customerDetail.HaulerName = x.CustomerDetail.BusName;
                    customerDetail.USDOT = x.CustomerDetail.UsdotNbr.ToString();
                    customerDetail.FederalId = x.CustomerDetail.TIN.ToString();
                    customerDetail.StreetAddr = x.CustomerDetail.AddrLine1;
                    customerDetail.State = x.CustomerDetail.Jur;
                    customerDetail.ZipCode = x.CustomerDetail.Zip;
                    customerDetail.City = x.CustomerDetail.City;

                    tempDetail.CustomerDetail = customerDetail;

                    string vehicleHeightFt;
                    string vehicleHeightInches;
                    string vehicleLengthFt;
                    string vehicleLengthIn;
                    string trailerLengthFt;
                    string trailerLengthInc;
                    string vehicleEness;
                    string rearFt;
                    string rearInches;                 
                    //setting the permit detail category
                    PermitImportRequest.PermitDetail permitDetail = new PermitImportRequest.PermitDetail();

                    permitDetail.ContactName = x.PermitDetail.ContactName;
                    permitDetail.IssueDate = x.PermitDetail.PermitIssueTs;
                    permitDetail.LoadCodes = x.PermitDetail.LoadCategories;
                    // Zero or negative axle counts are sent as an empty string rather than "0";
                    // the weight below follows the same rule.
                    permitDetail.NumberOfAxles = x.PermitDetail.TotalNoOfAxles > 0 ? x.PermitDetail.TotalNoOfAxles.ToString() : string.Empty;
                    permitDetail.PermitExpireDate1 = x.PermitDetail.PermitEndDate1;
                    permitDetail.PermitExpireDate2 = x.PermitDetail.PermitEndDate2;
                    permitDetail.PermitExpireDate3 = x.PermitDetail.PermitEndDate3;
                    permitDetail.PermitFee = x.PermitDetail.IndividualFee;
                    permitDetail.PermitIdNumber = x.PermitDetail.PermitNbr;
                    permitDetail.PermitRestriction = x.PermitDetail.Restrictions;
                    permitDetail.PermitStartDate1 = x.PermitDetail.PermitStartDate1;
                    permitDetail.PermitStartDate2 = x.PermitDetail.PermitStartDate2;
                    permitDetail.PermitStartDate3 = x.PermitDetail.PermitStartDate3;
                    permitDetail.PermitStatus = x.PermitDetail.PermitStatus;
                    permitDetail.PermitType = x.PermitDetail.PermitName;
                    // Splits the trailer length into two strings, which the next line joins with
                    // the localized feet and inch labels; outputs "12" and "6" give "12" + lblFt +
                    // "6" + lblIn.
                    appUtil.ConvertSmallLengthUnitToBigLengthUnit(x.PermitDetail.TrailerLength, out trailerLengthFt, out trailerLengthInc);
                    // The conversion runs for every value, but its output is used only when the
                    // length is positive; otherwise an empty string is sent.
                    permitDetail.TrlLength = x.PermitDetail.TrailerLength > 0 ? trailerLengthFt + AppResources.lblFt + trailerLengthInc + AppResources.lblIn : string.Empty;
                    permitDetail.USDOT = x.PermitDetail.UsdotNbr.ToString();

                    // Overall height, with the same split-and-label formatting, also empty when
                    // not positive.
                    appUtil.ConvertSmallLengthUnitToBigLengthUnit(x.PermitDetail.OverAllHeight, out vehicleHeightFt, out vehicleHeightInches);
                    permitDetail.VehicleHeight = x.PermitDetail.OverAllHeight > 0 ? vehicleHeightFt + AppResources.lblFt + vehicleHeightInches + AppResources.lblIn : string.Empty;
                    // Overall length, formatted the same way as height.
                    appUtil.ConvertSmallLengthUnitToBigLengthUnit(x.PermitDetail.OverAllLength, out vehicleLengthFt, out vehicleLengthIn);
                    permitDetail.VehicleLength = x.PermitDetail.OverAllLength > 0 ? vehicleLengthFt + AppResources.lblFt + vehicleLengthIn + AppResources.lblIn : string.Empty;
                    permitDetail.VehicleLoads = x.PermitDetail.AxleDesc;
                    // The rear overhang is turned into text and back into a decimal before
                    // conversion; its positive check below uses the original value.
                    appUtil.ConvertSmallLengthUnitToBigLengthUnit(StringUtil.ConvertToDecimal(x.PermitDetail.RearOverhang.ToString()) ,out rearFt, out rearInches);
                    permitDetail.VehicleRear = x.PermitDetail.RearOverhang > 0 ? rearFt + AppResources.lblFt + rearInches + AppResources.lblIn : string.Empty;
                    permitDetail.VehicleSpacing = x.PermitDetail.InterAxleSpacing;
                    // Group weight is sent as plain text with no unit, or as empty when not
                    // positive.
                    permitDetail.VehicleWeight = x.PermitDetail.GroupWeight > 0 ? x.PermitDetail.GroupWeight.ToString() : string.Empty;
                    // For width, the feet part lands in vehicleEness and the inch part reuses the
                    // vehicleLengthFt variable, after that variable's length value has already
                    // been used above.
                    appUtil.ConvertSmallLengthUnitToBigLengthUnit(x.PermitDetail.OverAllWidth, out vehicleEness, out vehicleLengthFt);
                    permitDetail.VehicleWidth = x.PermitDetail.OverAllWidth > 0 ? vehicleEness + AppResources.lblFt + vehicleLengthFt + AppResources.lblIn : string.Empty;

                    //setting the permit route detail list
                    List<PermitImportRequest.PermitRouteDetail> routeDetails = new List<PermitImportRequest.PermitRouteDetail>();
                    // Route details are copied one to one; a null route list would throw and abort
                    // the whole conversion.
                    foreach(var y in x.PermitDetail.PermitRouteDetails)
                    {
                        var tempRouteDetail = new PermitImportRequest.PermitRouteDetail();
                        tempRouteDetail.Origin = y.Origination;
                        tempRouteDetail.Destination = y.Destination;
                        tempRouteDetail.Routes = y.ViaRoutes;
                        tempRouteDetail.Points = y.ViaPoints;
                        tempRouteDetail.TotalMiles = y.TotalMiles;

                        routeDetails.Add(tempRouteDetail);
                    }
                    permitDetail.PermitRouteDetails = routeDetails;

                    //setting the vehicle detail list
                    List<PermitImportRequest.PermitVehicleDetail> vehicleDetails = new List<PermitImportRequest.PermitVehicleDetail>();
                    // Vehicle details are copied one to one in source order, renaming VinId,
                    // Jurisdiction and ModelMakeInd.
                    foreach(var z in x.PermitDetail.PermitVehicleDetails)
                    {
                        var tmpVehicleDetail = new PermitImportRequest.PermitVehicleDetail();
                        tmpVehicleDetail.Vin = z.VinId;
                        tmpVehicleDetail.Jur = z.Jurisdiction;
                        tmpVehicleDetail.UnitNbr = z.UnitNbr;
                        tmpVehicleDetail.VehicleMake = z.ModelMakeInd;
                        tmpVehicleDetail.PlateNumber = z.PlateNbr;
                        tmpVehicleDetail.VehicleType = z.VehicleType;
                        tmpVehicleDetail.ModelCcYy = z.ModelCcYy;

                        vehicleDetails.Add(tmpVehicleDetail);
                    }
                    permitDetail.PermitVehicleDetails = vehicleDetails;
                    //Adding it to list
                    tempDetail.PermitDetail = permitDetail;

                    tempList.Add(tempDetail);
                }

                //Setting the list
                entity.PermitImportDetails = tempList;
            }
            catch(Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.convertCviewPermitUploadRequestDtoToPermitImportRequest(): " + ex, ex);
                // Rethrows after logging, so the caller's catch sets the failure status.
                throw;
            }
            logger.debug("Exiting CelticProxyImpl.convertCviewPermitUploadRequestDtoToPermitImportRequest()");
            return entity;
        }


        /// <summary>
        /// Maps the typed import reply into the caller-facing DTO, keeping the overall success flag
        /// and each per-permit outcome.
        /// </summary>
        private CviewPermitUploadResponseDto convertCviewPermitUploadResponseDtoToPermitImportResponse (PermitImportResponse response)
        {
            logger.debug("Entering CelticProxyImpl.convertCviewPermitUploadResponseDtoToPermitImportResponse()");
            var entity = new CviewPermitUploadResponseDto();
            try
            {
                // The overall flag is copied as is; the per-permit entries below may still include
                // failures.
                entity.IsSuccess = response.IsSuccess;
                // Starts an empty list so the result has no null list even when the reply has no
                // processed details.
                entity.ProcessedPermitDetails = new List<CviewPermitUploadResponseDto.ProcessedPermitDetail>();

                // A null response or detail list throws here; the exception is rethrown and
                // recorded as status "-1".
                foreach(var detail in response.ProcessedPermitDetails)
                {
                    // Each entry keeps its permit number, success flag and failure reason in reply
                    // order.
                    var tempDetail = new CviewPermitUploadResponseDto.ProcessedPermitDetail();
                    tempDetail.FailureReason = detail.FailureReason;
                    tempDetail.IsSuccess = detail.IsSuccess;
                    tempDetail.PermitNbr = detail.PermitNbr;
                    entity.ProcessedPermitDetails.Add(tempDetail);
                }
            }
            catch(Exception ex)
            {
                logger.fatal("Exception in CelticProxyImpl.convertCviewPermitUploadResponseDtoToPermitImportResponse(): " + ex, ex);
                // Rethrows so ImportPermitInformation's catch records the failure.
                throw;
            }
            logger.debug("Exiting CelticProxyImpl.convertCviewPermitUploadResponseDtoToPermitImportResponse()");
            // Returned only when every detail has been copied.
            return entity;
        }
    }
}
