/*
 * Acts as a client for a remote activity API. Every public method asks RestManagerFactory for a
 * RestManager and points it at one endpoint under the configured internal application URL. It then
 * adds its arguments as named parameters and reads the response back as the requested DTO, array,
 * list or scalar. The only state the methods share is the logger and the URL settings, and no
 * method depends on another having run first. Any exception in building or running the request is
 * logged at fatal level and rethrown as a plain Exception that names the method and keeps the
 * original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.StringUtil;

namespace RMSAgent.Standard.RMSOutBound.Service.Impl
{
    /// <summary>
    /// Implements IRPRMSActivityService on top of BaseInvocation, overriding its pepareApiUrl hook
    /// so every call is sent under this class's own endpoint prefix.
    /// </summary>
    public class IRPRMSActivityServiceImpl : BaseInvocation, IRPRMSActivityService
    {
        /// <summary>
        /// Rebuilt on every access rather than cached, so a change to
        /// UtilSettings.IRPApplicationInternalUrl takes effect on the next call. The setting is
        /// joined verbatim, so a trailing slash in it would produce a double slash before api.
        /// </summary>
        private string DEFAULT_API_URL { get => string.Format("{0}{1}", UtilSettings.IRPApplicationInternalUrl, "/api/IRPRMSActivity"); }

        /// <summary>
        /// Appends the endpoint path to the prefix with no separator handling; for example
        /// "/getFleet" becomes the internal URL followed by "/api/IRPRMSActivity/getFleet", so each
        /// apiMethod passed here must start with its own slash.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod) => string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);

        /// <summary>
        /// One logger per instance, used for entry, exit and fatal failure messages.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(IRPRMSActivityServiceImpl));

        /// <summary>
        /// Looks up a supplement by invoice number alone. The caller receives exactly what
        /// getForObject yields, because any exception leaves the method before the return.
        /// </summary>
        public SupplementDto getSupplementFromInvoiceNbr(int invoiceNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getSupplementFromInvoiceNbr()");

            SupplementDto data = null;

            try
            {
                // The URL and parameters are set on this RestManager right after it is created, so
                // the request carries only what this method adds.
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getSupplementFromInvoiceNbr"));
                rest.addParameter("invoiceNbr", invoiceNbr);

                data = rest.getForObject<SupplementDto>(string.Empty);
            }
            catch (Exception ex)
            {
                // Concatenating ex logs its full ToString text, stack trace included. The rethrown
                // Exception carries only ex.Message in its text but keeps ex as InnerException, so
                // a caller looking for a specific exception type must inspect InnerException.
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getSupplementFromInvoiceNbr():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getSupplementFromInvoiceNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getSupplementFromInvoiceNbr()");
            return data;
        }

        /// <summary>
        /// Sends the fleet and supplement identifiers plus baseJuris and returns a list of
        /// string-to-decimal-array pairs. The length and meaning of each array are not checked
        /// here, so callers must index them defensively.
        /// </summary>
        public List<KeyValuePair<string, decimal[]>> getJurisFees(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr, string baseJuris)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getJurisFees()");

            // This empty list is replaced by the service result on success and is never returned
            // on failure, so the caller always gets the deserialized value rather than this list.
            List<KeyValuePair<string, decimal[]>> mcsIrSuppFeeUsdDtoDtoList = new List<KeyValuePair<string, decimal[]>>();

            try
            {

                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getJurisFees"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);
                rest.addParameter("baseJuris", baseJuris);

                mcsIrSuppFeeUsdDtoDtoList = rest.getForObject<List<KeyValuePair<string, decimal[]>>>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getJurisFees():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getJurisFees():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getJurisFees()");

            return mcsIrSuppFeeUsdDtoDtoList;
        }

        /// <summary>
        /// Returns the raw array from the service, unlike getSuppFeeUSDFor and the audit methods,
        /// which convert their arrays to a List.
        /// </summary>
        public SuppFeeDto[] getSuppFeeFor(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getSuppFeeFor()");
            SuppFeeDto[] suppFeeDtoList = null;
            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getSuppFeeFor"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);

                suppFeeDtoList = rest.getForObject<SuppFeeDto[]>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getSuppFeeFor():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getSuppFeeFor():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getSuppFeeFor()");

            return suppFeeDtoList;
        }

        /// <summary>
        /// Unlike most methods here, the signature takes fltExpMn before fltExpYr. Parameters are
        /// sent by name, so the request is correct only if callers pass month then year; swapping
        /// two shorts compiles without error and queries a different expiry.
        /// </summary>
        public BaseVehFeesDto getBaseVehiclesFees(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getBaseVehiclesFees()");

            BaseVehFeesDto reRegRslt = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getBaseVehiclesFees"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);

                reRegRslt = rest.getForObject<BaseVehFeesDto>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getBaseVehiclesFees():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getBaseVehiclesFees():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getBaseVehiclesFees()");

            return reRegRslt;
        }

        /// <summary>
        /// Returns six fee and credit amounts through ref parameters instead of a DTO. The query
        /// key is lowercase basejuris here, while getJurisFees sends baseJuris, and the endpoint
        /// binds whichever key it expects.
        /// </summary>
        public void getVehiclesFees(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr, string basejuris, ref decimal baseFee, ref decimal baseCrdt, ref decimal cadAllFee, ref decimal cadAllCrdt, ref decimal usdAllFee, ref decimal usdCrdtM, bool axvInConvertedData)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getVehiclesFees()");

            try
            {
                decimal[] reRegRslt = null;

                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getVehiclesFees"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);
                rest.addParameter("basejuris", basejuris);
                rest.addParameter("axvInConvertedData", axvInConvertedData);

                // The response must be a decimal array of at least six elements, read by fixed
                // position: 0 and 1 base fee and credit, 2 and 3 CAD fee and credit, 4 and 5 USD
                // fee and credit.
                reRegRslt = rest.getForObject<decimal[]>(string.Empty);

                // Values are assigned one by one, so a short array leaves the earlier ref values
                // already overwritten. For example, a three-element response changes baseFee,
                // baseCrdt and cadAllFee before index 3 throws, and that error is then wrapped by
                // the catch below. A null response fails on this line before any ref value
                // changes.
                baseFee = reRegRslt[0];
                baseCrdt = reRegRslt[1];
                cadAllFee = reRegRslt[2];
                cadAllCrdt = reRegRslt[3];
                usdAllFee = reRegRslt[4];
                usdCrdtM = reRegRslt[5];
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getVehiclesFees():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getVehiclesFees():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getVehiclesFees()");
        }

        /// <summary>
        /// Sends the same five identifiers as getSuppFeeFor and returns the service's boolean. A
        /// false result means the service said false, since a failure throws rather than falling
        /// back to the initial value.
        /// </summary>
        public bool isAXVinConvertedData(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.isAXVinConvertedData()");

            bool result = false;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/isAXVinConvertedData"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);

                result = rest.getForObject<bool>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.isAXVinConvertedData():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.isAXVinConvertedData():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.isAXVinConvertedData()");
            return result;
        }

        /// <summary>
        /// Identifies a fleet without a supplement number. Like getBaseVehiclesFees, it takes month
        /// before year in its signature while still sending both by name.
        /// </summary>
        public FleetDto getFleet(int accNo, short fltNbr, short fltExpMn, short fltExpYr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getFleet()");

            FleetDto ret = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getFleet"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);

                ret = rest.getForObject<FleetDto>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getFleet():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getFleet():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getFleet()");
            return ret;
        }

        /// <summary>
        /// Returns the count as deserialized; a failure throws instead of reporting zero.
        /// </summary>
        public int getVehiclesCount(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getVehiclesCount()");

            int count = 0;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getVehiclesCount"));
                rest.addParameter("accNo", accNo);
                rest.addParameter("fltNbr", fltNbr);
                rest.addParameter("fltExpYr", fltExpYr);
                rest.addParameter("fltExpMn", fltExpMn);
                rest.addParameter("suppNbr", suppNbr);

                count = rest.getForObject<int>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getVehiclesCount():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getVehiclesCount():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPRMSActivityServiceImpl.getVehiclesCount()");
            return count;
        }

        /// <summary>
        /// Uses longer query keys (accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo)
        /// than the other fleet methods, and the endpoint binds these exact names.
        /// </summary>
        public List<McsIrSupFeeUsdDto> getSuppFeeUSDFor(int accountNumber,
                                                       short fleetNumber,
                                                       short fleetExpYear,
                                                       short fleetExpMonth,
                                                       short suppNo)
        {
            // The entry, exit and failure texts here use BillingServiceImpl and RMSActivityService
            // labels, so logs for this method are found under those names.
            logger.debug("Entering BillingServiceImpl.getSuppFeeUSDFor()");
            McsIrSupFeeUsdDto[] mcsirsupfees = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getSuppFeeUSDFor"));
                rest.addParameter("accountNumber", accountNumber);
                rest.addParameter("fleetNumber", fleetNumber);
                rest.addParameter("fleetExpYear", fleetExpYear);
                rest.addParameter("fleetExpMonth", fleetExpMonth);
                rest.addParameter("suppNo", suppNo);

                mcsirsupfees = rest.getForObject<McsIrSupFeeUsdDto[]>(string.Empty);
            }
            catch (Exception fex)
            {
                // This overload passes the exception to the logger as a separate argument rather
                // than concatenating it into the message.
                logger.fatal("Exception while fetching RMSActivityService.getSuppFeeUSDFor() from database.", fex);
                throw new Exception("Exception while fetching RMSActivityService.getSuppFeeUSDFor() from database." + fex.Message, fex);
            }
            logger.debug("Exiting RMSActivityService.getSuppFeeUSDFor()");
            // ToList runs outside the try block, so a null array raises ArgumentNullException
            // straight to the caller, skipping the fatal log and the wrapping above. An empty
            // array gives an empty list.
            return mcsirsupfees.ToList();
        }

        /// <summary>
        /// Fetches several audits at once by passing the whole id list as one parameter; how the
        /// list is encoded into the request is left to RestManager.addParameter.
        /// </summary>
        public List<McsIrAuditsDto> getMcsIrAuditsDtoList(List<int> auditIds)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList()");

            McsIrAuditsDto[] mcsIrAuditsDtos = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                // The endpoint path is getMcsIrAuditsDtoListFromIds, not the method name, which
                // matters when matching this call to the service side.
                rest.setUrl(pepareApiUrl("/getMcsIrAuditsDtoListFromIds"));
                rest.addParameter("auditIds", auditIds);

                mcsIrAuditsDtos = rest.getForObject<McsIrAuditsDto[]>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditsDtoList()");
            // As in getSuppFeeUSDFor, the array-to-list conversion sits outside the try, so a null
            // response is neither logged nor wrapped.
            return mcsIrAuditsDtos.ToList();
        }

        /// <summary>
        /// Returns the fee rows for one audit id from the getMcsIrAuditFeeDtoList endpoint,
        /// converting the array to a List after the try block.
        /// </summary>
        public List<McsIrAuditfeesDto> getMcsIrAuditFeesDtoList(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList()");

            McsIrAuditfeesDto[] mcsIrAuditfees = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsIrAuditFeeDtoList"));
                rest.addParameter("auditId", auditId);

                mcsIrAuditfees = rest.getForObject<McsIrAuditfeesDto[]>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditFeesDtoList()");
            return mcsIrAuditfees.ToList();
        }

        /// <summary>
        /// Returns the jurisdiction rows for one audit id. Compare
        /// getMcsIrAuditJurisdictionDtoByAuditFeeDto, which selects by an audit fee id instead.
        /// </summary>
        public List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisdictionDto(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto()");

            McsIrAuditjurisdictionsDto[] mcsIrAuditjurisdictions = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsIrAuditJurisList"));
                rest.addParameter("auditId", auditId);
                mcsIrAuditjurisdictions = rest.getForObject<McsIrAuditjurisdictionsDto[]>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDto()");
            return mcsIrAuditjurisdictions.ToList();
        }

        /// <summary>
        /// Queries fee rows across a date range; whether the bounds are inclusive is decided by the
        /// service, not here.
        /// </summary>
        public List<McsIrAuditfeesDto> getMcsIrAuditFessDtosByDate(DateTime startDate, DateTime endDate)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate()");

            List<McsIrAuditfeesDto> mcsIrAuditfees = new List<McsIrAuditfeesDto>();

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsIrAuditFessDtosByDate"));
                // Both dates go through StringUtil.DateTimeToString, so the request uses that
                // helper's format and the endpoint must parse the same format. Any time-of-day
                // part survives only as far as that format keeps it.
                rest.addParameter("startDate", DateTimeToString(startDate));
                rest.addParameter("endDate", DateTimeToString(endDate));
                // The response is read straight into a List and returned, so unlike the
                // array-based audit methods, nothing after the try can throw on a null response.
                mcsIrAuditfees = rest.getForObject<List<McsIrAuditfeesDto>>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditFessDtosByDate()");
            return mcsIrAuditfees;
        }

        /// <summary>
        /// Single-audit counterpart of getMcsIrAuditsDtoList, returning the deserialized object as
        /// is.
        /// </summary>
        public McsIrAuditsDto getMcsIrAuditsDto(int auditId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditsDto()");

            McsIrAuditsDto mcsIrAuditsDto = null;

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsIrAuditsDto"));
                rest.addParameter("auditId", auditId);
                mcsIrAuditsDto = rest.getForObject<McsIrAuditsDto>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDto():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditsDto():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditsDto()");
            return mcsIrAuditsDto;
        }

        /// <summary>
        /// Takes an integer audit fee id, not a DTO, and sends it as auditFeeId to the
        /// jurisdiction-fee endpoint.
        /// </summary>
        public List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisdictionDtoByAuditFeeDto(int auditFeeId)
        {
            logger.debug("Entering IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto()");

            List<McsIrAuditjurisdictionsDto> mcsIrAuditjurisdictions = new List<McsIrAuditjurisdictionsDto>();

            try
            {
                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsIrAuditJurisdictionFeeDtoListByAuditFeeId"));
                rest.addParameter("auditFeeId", auditFeeId);
                // Read directly as a List, so the initial empty list is replaced on success and
                // the deserialized value is returned unchanged.
                mcsIrAuditjurisdictions = rest.getForObject<List<McsIrAuditjurisdictionsDto>>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto():" + ex);
                throw new Exception("Exception in IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto():" + ex.Message, ex);
            }

            logger.debug("Exiting IRPRMSActivityServiceImpl.getMcsIrAuditJurisdictionDtoByAuditFeeDto()");
            return mcsIrAuditjurisdictions;
        }

        /// <summary>
        /// Filters one fleet supplement's vehicle fees by the adminFeeType string. It uses yet
        /// another set of query keys: accountNo, fleetNo, fltExpYear, fltExpMonth and supNbr.
        /// </summary>
        public List<VehicleSuppFeeDto> getVehSuppFeeListbyFeeType(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, string adminFeeType)
        {
            // Log and exception texts in this method use the label
            // RMSActivityService.getVehicleSuppFeeDto, so search logs under that name rather than
            // this method's.
            logger.debug("Entering RMSActivityService.getVehicleSuppFeeDto()");
            var listOfVehSuppFee = new List<VehicleSuppFeeDto>();

            try
            {

                RestManager rest = RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getVehSuppFeeListbyFeeType"));
                rest.addParameter("accountNo", accountNo);
                rest.addParameter("fleetNo", fleetNo);
                rest.addParameter("fltExpYear", fltExpYear);
                rest.addParameter("fltExpMonth", fltExpMonth);
                rest.addParameter("supNbr", supNbr);
                rest.addParameter("adminFeeType", adminFeeType);

                listOfVehSuppFee = rest.getForObject<List<VehicleSuppFeeDto>>(string.Empty);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RMSActivityService.getVehicleSuppFeeDto():" + ex);
                throw new Exception("Exception in RMSActivityService.getVehicleSuppFeeDto():" + ex.Message, ex);
            }
            logger.debug("Exiting RMSActivityService.getVehicleSuppFeeDto()");
            return listOfVehSuppFee;
        }
    }
}
