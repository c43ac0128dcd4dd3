/*
 * Looks up vehicle, carrier and UCR registration records from a remote XML-over-HTTP service and
 * maps the replies into the program's DTOs. Each public lookup builds its own audit DTO from the
 * caller's and inserts a row. It updates that row with the request XML before the call, then in a
 * finally block writes the response XML and a return status of "0" or "-1". Requests are
 * serialized with SerializationUtil and posted by callRestApiForResponse with Basic
 * authentication, and replies are read with LINQ to XML by matching child elements on local name.
 * The vehicle lookup chains into the carrier lookup when the vehicle reply is valid, handing over
 * the carrier number through objCview.USDOT, so one vehicle search writes two audit rows.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.CVIEW.Iteris;
using Utility.Standard.Util;
using System.Linq;
using System.Xml.Linq;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using System.Xml;
using Utility.Standard.Vo.CVIEW;

namespace GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Keeps no per-request state: the DAO and base URL are fixed at construction, and every lookup
    /// works on locals. The two members at the end of the class always throw
    /// NotImplementedException.
    /// </summary>
    internal class IterisRestProxyImpl : CviewClientService
    {
        private AppLogger logger = new AppLogger(typeof(IterisRestProxyImpl));
        /// <summary>
        /// Used only for audit rows: each public lookup calls InsertUICMaster once and
        /// UpdateUICMaster twice, once with the request and once in finally.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Read once by the field initializer, so a later change to the setting does not reach an
        /// existing instance. The user ID and password, by contrast, are read again on every call
        /// in callRestApiForResponse.
        /// </summary>
        private readonly string baseUrl = Constants.UtilSettings.CViewPrismURL;

        public IterisRestProxyImpl(UICMasterDao uICMasterDao)
        {
            _UICMasterDao = uICMasterDao;
        }

        /// <summary>
        /// Returns data in one of several states. The data is null if an exception occurs before
        /// the data object is created. It is empty with no flag set when the reply is blank, and
        /// flagged "N" when the reply has no TARGETED_VEHICLE element. It is left at its defaults
        /// when that element has a blank VIN, and flagged "Y" with fields filled otherwise.
        /// Failures never reach the caller; only the audit row's "-1" status records them.
        /// </summary>
        public Utility.Standard.Dto.UIC.PRISMTargetedVehicleSearch GetPrismTargetedVehicleSearch(Utility.Standard.Dto.UIC.UICMasterDto uicMasterDto, Utility.Standard.Dto.UIC.CviewRequestObj objCview, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering IterisRestProxyImpl.GetPrismTargetedVehicleSearch()");

            // The interface type and operation are set on this new DTO, so this lookup's audit row
            // is told apart from the carrier lookup's row, which is written through the same DAO.
            UICMasterDto localUicMasterDto = new UICMasterDto(uicMasterDto);
            localUicMasterDto.InterfaceType = "CVIEW_I";
            localUicMasterDto.Operation = "CviewPrismVehicleByVin";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // The insert runs outside the try, so a DAO failure here goes straight to the caller,
            // and no status is ever written for this call.
            _UICMasterDao.InsertUICMaster(localUicMasterDto);

            var objPrismTargetedVehicleSearch = new PRISMTargetedVehicleSearch();
            try
            {
                string RestAPIName = "xml/reply/GetPrismVehicle";

                var objPrismVehicle = new GetPrismVehicle();
                // A blank or whitespace-only VIN becomes null before serialization.
                objPrismVehicle.Vin = StringUtil.trimToNull(objCview.VIN);
                requestXml = SerializationUtil.SerializeObject(objPrismVehicle);
                logger.info("CVIEW IterisRestProxyImpl.GetPrismTargetedVehicleSearch Request XML: " + requestXml);

                localUicMasterDto.RequestXml = requestXml;
                // Saving the request before the HTTP call keeps it in the audit row even when the
                // call throws.
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);

                // A non-success status or a transport failure throws here and jumps to the catch
                // block, skipping the parsing below.
                responseXml = callRestApiForResponse(RestAPIName, requestXml);
                logger.info("CVIEW IterisRestProxyImpl.GetPrismTargetedVehicleSearch Response XML: " + responseXml);

                // A blank reply therefore still returns a non-null data object, with every field,
                // including VALIDATION_FLAG, left at its default.
                objPrismTargetedVehicleSearch.PRISMTargetedVehicleSearchData = new PRISMTargetedVehicleSearch.PrismTargetedVehicleSearchData();

                if (StringUtil.isNotBlank(responseXml))
                {
                    objPrismTargetedVehicleSearch.PRISMTargetedVehicleSearchData = getPRISMTargetedVehicleSearchDataFromXml(responseXml);

                    if (objPrismTargetedVehicleSearch.PRISMTargetedVehicleSearchData.VALIDATION_FLAG == "Y")
                    {
                        // This writes into the caller's request object, so the caller sees the
                        // changed USDOT after return. If the vehicle reply had no carrier number,
                        // USDOT becomes blank, and GetSingleUSDOTSearchData then searches by
                        // objCview.TIN instead.
                        objCview.USDOT = objPrismTargetedVehicleSearch.PRISMTargetedVehicleSearchData.SAFETY_CARRIER;

                        // The nested call makes its own DTO from localUicMasterDto and catches its
                        // own exceptions. A failed carrier lookup therefore leaves this vehicle
                        // result and its "0" status untouched. It can return null data, which is
                        // why the next line checks for null.
                        CVIEWSingleUSDOTSearch objSingleUsdotSearch = GetSingleUSDOTSearchData(localUicMasterDto, objCview, context);

                        if (objSingleUsdotSearch != null && objSingleUsdotSearch.CVIEWSingleUSDOTSearchData != null && objSingleUsdotSearch.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                        {
                            // The carrier lookup's MCSIP level replaces the value read from the
                            // vehicle record. An empty or rejected carrier reply keeps the vehicle value.
                            objPrismTargetedVehicleSearch.PRISMTargetedVehicleSearchData.MCSIP_STEP = objSingleUsdotSearch.CVIEWSingleUSDOTSearchData.MCSIPLevel;
                        }
                    }
                }

                // Reached only when nothing above threw; the finally block then persists this
                // status.
                localUicMasterDto.ReturnStatus = "0";
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in IterisRestProxyImpl.GetPrismTargetedVehicleSearch(). Exception: " + exception, exception);
                // The full exception text, including the stack trace, is kept on the audit row
                // because the exception itself is not rethrown.
                localUicMasterDto.FailureReason = exception.ToString();
                localUicMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                // Runs on success and failure alike. After a failed HTTP call responseXml is still
                // the empty string, so the row shows an empty response.
                localUicMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);
                logger.debug("Exiting IterisRestProxyImpl.GetPrismTargetedVehicleSearch()");
            }

            return objPrismTargetedVehicleSearch;
        }

        /// <summary>
        /// Finds the first TARGETED_VEHICLE element anywhere in the reply by its
        /// namespace-qualified name, then reads its direct children by local name only. Values are
        /// stored as raw, untrimmed text, and null when a child is missing. Parse errors are logged
        /// and rethrown to GetPrismTargetedVehicleSearch, whose catch marks the audit row "-1".
        /// </summary>
        private PRISMTargetedVehicleSearch.PrismTargetedVehicleSearchData getPRISMTargetedVehicleSearchDataFromXml(string responseXml)
        {
            logger.debug("Entering IterisRestProxyImpl.getPRISMTargetedVehicleSearchDataFromXml()");
            var prismTargetedVehicleSearchData = new PRISMTargetedVehicleSearch.PrismTargetedVehicleSearchData();
            

            try
            {

                XDocument xDoc = XDocument.Parse(responseXml);

                // get first node with name "TARGETED_VEHICLE"
                XName targetedVehicleXName = XName.Get("TARGETED_VEHICLE", "http://schemas.datacontract.org/2004/07/Iteris.Data.CVIEW.PrismVehicle");
                XElement targetedVehicleElement = xDoc.Descendants(targetedVehicleXName).FirstOrDefault();

                if (targetedVehicleElement != null)
                {
                    //get vin from element
                    string vin = getValueFromChildElement(targetedVehicleElement, "VIN");
                    // A found element with a blank VIN leaves every field and the flag at their
                    // defaults, which the caller treats the same as "N".
                    if (StringUtil.isNotBlank(vin))
                    {
                        prismTargetedVehicleSearchData.VIN = vin;
                        // The IRP carrier number is preferred; SAFETY_CARRIER is read only when
                        // this is blank. Example: an empty IRP_CARRIER_ID_NUMBER and a
                        // SAFETY_CARRIER of "123" give "123".
                        prismTargetedVehicleSearchData.SAFETY_CARRIER = getValueFromChildElement(targetedVehicleElement, "IRP_CARRIER_ID_NUMBER");
                        prismTargetedVehicleSearchData.LICENSE_PLATE_NUMBER = getValueFromChildElement(targetedVehicleElement, "LICENSE_PLATE_NUMBER");
                        prismTargetedVehicleSearchData.MAKE = getValueFromChildElement(targetedVehicleElement, "MAKE");
                        prismTargetedVehicleSearchData.CVISN_LAST_UPDATE_DATE = getValueFromChildElement(targetedVehicleElement, "CVISN_LAST_UPDATE_DATE");
                        // The reply's LAST_UPDATE_DATE child fills LAST_CENSUS_UPDATE_DATE; dates
                        // stay as the reply's text here, unlike the carrier parser, which parses
                        // them.
                        prismTargetedVehicleSearchData.LAST_CENSUS_UPDATE_DATE = getValueFromChildElement(targetedVehicleElement, "LAST_UPDATE_DATE");
                        prismTargetedVehicleSearchData.MCSIP_STEP = getValueFromChildElement(targetedVehicleElement, "MCSIP_STEP");
                        prismTargetedVehicleSearchData.MODEL_YEAR = getValueFromChildElement(targetedVehicleElement, "MODEL_YEAR");
                        prismTargetedVehicleSearchData.REGISTRATION_EXPIRE_DATE = getValueFromChildElement(targetedVehicleElement, "REGISTRATION_EXPIRE_DATE");
                        // The child is matched by exactly this local name, so the string must stay
                        // as the reply spells it.
                        prismTargetedVehicleSearchData.REGISTRATION_JURISDICTION = getValueFromChildElement(targetedVehicleElement, "REG_JURISDICATION");
                        prismTargetedVehicleSearchData.REGISTRATION_START_DATE = getValueFromChildElement(targetedVehicleElement, "REGISTRATION_START_DATE");

                        if (StringUtil.isBlank(prismTargetedVehicleSearchData.SAFETY_CARRIER))
                        {
                            prismTargetedVehicleSearchData.SAFETY_CARRIER = getValueFromChildElement(targetedVehicleElement, "SAFETY_CARRIER");
                        }

                        prismTargetedVehicleSearchData.VALIDATION_FLAG = "Y";
                    }
                }
                else
                {
                    prismTargetedVehicleSearchData.VALIDATION_FLAG = "N";
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in IterisRestProxyImpl.getPRISMTargetedVehicleSearchDataFromXml(). Exception: " + exception, exception);
                throw exception;
            }

            logger.debug("Exiting IterisRestProxyImpl.getPRISMTargetedVehicleSearchDataFromXml()");

            return prismTargetedVehicleSearchData;
        }

        /// <summary>
        /// Requests the carrier by USDOT when objCview.USDOT is not blank and by TIN otherwise. It
        /// then discards the reply if it belongs to a different carrier from the one asked for. It
        /// returns null data if an exception occurs before the data object is created.
        /// </summary>
        public CVIEWSingleUSDOTSearch GetSingleUSDOTSearchData(Utility.Standard.Dto.UIC.UICMasterDto uicMasterDto, Utility.Standard.Dto.UIC.CviewRequestObj objCview, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering IterisRestProxyImpl.GetSingleUSDOTSearchData()");

            UICMasterDto localUicMasterDto = new UICMasterDto(uicMasterDto);
            localUicMasterDto.InterfaceType = "CVIEW_I";
            localUicMasterDto.Operation = "GetSingleUSDOTSearchData";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(localUicMasterDto);

            var objCVIEWSingleUSDOTSearch = new CVIEWSingleUSDOTSearch();
            try
            {
                string RestAPIName = "xml/reply/GetCarrier";

                GetCarrier carrierDetailsRequest = new GetCarrier();
                // When both USDOT and TIN are blank, TaxIdNumber is set to null and the request is
                // still sent.
                if (StringUtil.isNotBlank(objCview.USDOT))
                {
                    carrierDetailsRequest.Usdot = StringUtil.trimToNull(objCview.USDOT);
                }
                else
                {
                    carrierDetailsRequest.TaxIdNumber = StringUtil.trimToNull(objCview.TIN);
                }
                requestXml = SerializationUtil.SerializeObject(carrierDetailsRequest);
                logger.info("CVIEW IterisRestProxyImpl.GetSingleUSDOTSearchData Request XML: " + requestXml);

                localUicMasterDto.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);

                responseXml = callRestApiForResponse(RestAPIName, requestXml);
                logger.info("CVIEW IterisRestProxyImpl.GetSingleUSDOTSearchData Response XML: " + responseXml);

                objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                // Starting from "N" means a blank reply returns a rejected result rather than an
                // unset flag.
                objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData.ValidationFlag = "N";
                
                if (StringUtil.isNotBlank(responseXml))
                {
                    // This replaces the "N" object, so a reply with no usable Carrier element
                    // comes back with the flag at its default.
                    objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData = getCVIEWSingleUSDOTSearchFromXml(responseXml);
                    // Both checks apply when both identifiers were given. Values are compared as
                    // integers through StringUtil.ConvertToInt, not as strings. Example: asking
                    // with USDOT 100 and TIN 5 and getting USDOT 100 with TIN 6 fails the TIN
                    // test, and the reply is dropped.
                    if (
                        (StringUtil.isNotBlank(objCview.TIN) && StringUtil.ConvertToInt(objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData.CviewTIN) != StringUtil.ConvertToInt(objCview.TIN))
                        || (StringUtil.isNotBlank(objCview.USDOT) && StringUtil.ConvertToInt(objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData.USDOT) != StringUtil.ConvertToInt(objCview.USDOT))
                        )
                    {
                        // A fresh object drops every field of the mismatched carrier, so no
                        // address or name from the wrong carrier leaks through.
                        objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                        objCVIEWSingleUSDOTSearch.CVIEWSingleUSDOTSearchData.ValidationFlag = "N";
                    }
                }

                // A mismatch still counts as a successful call; "-1" is written only when an
                // exception occurred.
                localUicMasterDto.ReturnStatus = "0";
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in IterisRestProxyImpl.GetSingleUSDOTSearchData(). Exception: " + exception, exception);
                localUicMasterDto.FailureReason = exception.ToString();
                localUicMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                localUicMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);
                logger.debug("Exiting IterisRestProxyImpl.GetSingleUSDOTSearchData()");
            }

            return objCVIEWSingleUSDOTSearch;
        }

        /// <summary>
        /// Reads the first Carrier element in the reply and accepts it only when CARRIER_ID_NUMBER
        /// converts to a positive integer. Otherwise the data is returned with all fields and the
        /// flag at their defaults. Text fields are trimmed to empty, while MCSIPLevel and the two
        /// dates are trimmed to null.
        /// </summary>
        private CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData getCVIEWSingleUSDOTSearchFromXml(string responseXml)
        {
            logger.debug("Entering IterisRestProxyImpl.getCVIEWSingleUSDOTSearchFromXml()");
            var cViewSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();


            try
            {

                XDocument xDoc = XDocument.Parse(responseXml);

                // get first node with name "Carrier"
                XName carrierXName = XName.Get("Carrier", "http://schemas.datacontract.org/2004/07/Iteris.Dtos.Cview");
                XElement carrierElement = xDoc.Descendants(carrierXName).FirstOrDefault();

                if (carrierElement != null)
                {
                    //get USDOT from element
                    int carrierUsdot = StringUtil.ConvertToInt(getValueFromChildElement(carrierElement, "CARRIER_ID_NUMBER"));
                    if (carrierUsdot > 0)
                    {
                        cViewSingleUSDOTSearchData.ValidationFlag = "Y";
                        // The number is stored as the reply's raw text, although the check above
                        // used its integer value.
                        cViewSingleUSDOTSearchData.USDOT = getValueFromChildElement(carrierElement, "CARRIER_ID_NUMBER");
                        cViewSingleUSDOTSearchData.CviewTIN = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "TAX_ID_NUMBER"));
                        // Both TIN fields receive the same trimmed TAX_ID_NUMBER; CviewTIN is the
                        // one GetSingleUSDOTSearchData compares with the requested TIN.
                        cViewSingleUSDOTSearchData.TIN= StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "TAX_ID_NUMBER"));
                        cViewSingleUSDOTSearchData.CarrierStatus = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "MCMIS_STATUS"));

                        cViewSingleUSDOTSearchData.Physical_Address_1 = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "STREET"));
                        cViewSingleUSDOTSearchData.Physical_City = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "CITY"));
                        cViewSingleUSDOTSearchData.Physical_Jur = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "STATE"));
                        cViewSingleUSDOTSearchData.Physical_ZipCode = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "ZIP_CODE"));

                        cViewSingleUSDOTSearchData.Mailing_Address_1 = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "MAIL_STREET"));
                        cViewSingleUSDOTSearchData.Mailing_City = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "MAIL_CITY"));
                        cViewSingleUSDOTSearchData.Mailing_Jur = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "MAIL_STATE"));
                        cViewSingleUSDOTSearchData.Mailing_ZipCode = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "MAIL_ZIP_CODE"));

                        // A valid carrier with no MCSIP_LEVEL child yields null here, and
                        // GetPrismTargetedVehicleSearch still copies that null over the vehicle's
                        // MCSIP_STEP because it checks only the flag.
                        cViewSingleUSDOTSearchData.MCSIPLevel = StringUtil.trimToNull(getValueFromChildElement(carrierElement, "MCSIP_LEVEL"));

                        // The flag is inverted: a CARRIER_INTERSTATE of "0" gives IntraStateFlag
                        // "1", and any other value, including a missing child, gives "0". Example:
                        // "1" gives "0".
                        cViewSingleUSDOTSearchData.IntraStateFlag = (StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "CARRIER_INTERSTATE")) == "0" ? "1" : "0");

                        cViewSingleUSDOTSearchData.Customer_Name = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "CARRIER_NAME"));
                        cViewSingleUSDOTSearchData.CarrierType = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "ENTITY_TYPE"));

                        // A missing or blank date element becomes DateTime.MinValue before
                        // formatting. Unparsable text makes XmlConvert throw FormatException,
                        // which is rethrown and marks the audit row "-1".
                        cViewSingleUSDOTSearchData.Last_Update_Date = StringUtil.trimToNull(StringUtil.DateToString(getDateTimeFromChildElement(carrierElement, "LAST_UPDATE_DATE")));
                        cViewSingleUSDOTSearchData.DBA_Name = StringUtil.trimToEmpty(getValueFromChildElement(carrierElement, "DBA_NAME"));
                        cViewSingleUSDOTSearchData.MCSIP_Level_Date = StringUtil.trimToNull(StringUtil.DateToString(getDateTimeFromChildElement(carrierElement, "MCSIP_LEVEL_DATE")));

                    }
                }
            }
            catch (Exception exception)
            {
                // Logged here and again by the public caller's catch, so one failure produces two
                // fatal entries.
                logger.fatal("Exception in IterisRestProxyImpl.getCVIEWSingleUSDOTSearchFromXml(). Exception: " + exception, exception);
                throw exception;
            }

            logger.debug("Exiting IterisRestProxyImpl.getCVIEWSingleUSDOTSearchFromXml()");

            return cViewSingleUSDOTSearchData;
        }

        /// <summary>
        /// Sends TIN and USDOT together, with UCR data requested, and returns a list holding at
        /// most one registration. That registration is the first one for the current local calendar
        /// year, or else the first one for objCview.YEAR. The list is empty when neither year
        /// matches or the reply is blank, and null after an exception thrown before it is created.
        /// </summary>
        public UCRCarrierSearch GetUCRCarrierSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            logger.debug("Entering IterisRestProxyImpl.GetUCRCarrierSearch()");

            UICMasterDto localUicMasterDto = new UICMasterDto(uicMasterDto);
            localUicMasterDto.InterfaceType = "CVIEW_I";
            localUicMasterDto.Operation = "CviewCarrierUCR";

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(localUicMasterDto);

            var objUCRCarrierSearch = new UCRCarrierSearch();
            try
            {
                string RestAPIName = "xml/reply/GetCarrier";

                GetCarrier carrierDetailsRequest = new GetCarrier();
                carrierDetailsRequest.TaxIdNumber = StringUtil.trimToNull(objCview.TIN);
                carrierDetailsRequest.Usdot = StringUtil.trimToNull(objCview.USDOT);
                // The flag is sent as the string "true", exactly as it is serialized.
                carrierDetailsRequest.IncludeUcr = "true";

                requestXml = SerializationUtil.SerializeObject(carrierDetailsRequest);

                logger.info("CVIEW IterisRestProxyImpl.GetUCRCarrierSearch Request XML: " + requestXml);

                localUicMasterDto.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);

                responseXml = callRestApiForResponse(RestAPIName, requestXml);

                logger.info("CVIEW IterisRestProxyImpl.GetUCRCarrierSearch Response XML: " + responseXml);

                objUCRCarrierSearch.UCRCarrierSearchData = new List<UCRCarrierSearchData>();

                if (StringUtil.isNotBlank(responseXml))
                {
                    var registrations = getUcrCarrierSearchDataListFromXml(responseXml);
                    // Get PRISM UCR for current year.
                    var currentYearUcrInfo = registrations.FirstOrDefault(a => a.RegistrationYear == DateTime.Now.Year.ToString());

                    if (currentYearUcrInfo == null)
                    {
                        // Get PRISM UCR for expiration year.
                        currentYearUcrInfo = registrations.FirstOrDefault(a => a.RegistrationYear == objCview.YEAR);
                    }

                    if (currentYearUcrInfo != null)
                    {
                        objUCRCarrierSearch.UCRCarrierSearchData.Add(currentYearUcrInfo);
                    }
                }

                localUicMasterDto.ReturnStatus = "0";
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in IterisRestProxyImpl.GetUCRCarrierSearch(). Exception: " + exception, exception);
                localUicMasterDto.FailureReason = exception.ToString();
                localUicMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                localUicMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(localUicMasterDto);
                logger.debug("Exiting IterisRestProxyImpl.GetUCRCarrierSearch()");
            }

            return objUCRCarrierSearch;
        }

        /// <summary>
        /// Turns each UCRRegistration element, found anywhere in the reply in document order, into
        /// one entry, even when its children are missing. Missing children leave the matching
        /// fields null. The USDOT comes from the nested CompanyIdentification element and stays
        /// null when that element is absent.
        /// </summary>
        private List<UCRCarrierSearchData> getUcrCarrierSearchDataListFromXml(string responseXml)
        {
            logger.debug("Entering IterisRestProxyImpl.getUcrCarrierSearchDataListFromXml()");

            var ucrCarrierSearchDataList = new List<UCRCarrierSearchData>();


            try
            {
                var xDoc = XDocument.Parse(responseXml);

                // Get all nodes with name "UCRRegistration".
                var ucrRegistrationXName = XName.Get("UCRRegistration", "http://schemas.datacontract.org/2004/07/Iteris.Data.SAFER.CarrierUcr");
                var ucrRegistrationElements = xDoc.Descendants(ucrRegistrationXName);

                foreach (var ucrRegistrationElement in ucrRegistrationElements)
                {
                    var ucrCarrierSearchDataVo = new UCRCarrierSearchData();

                    var companyIdentificationElement = getChildElement(ucrRegistrationElement, "CompanyIdentification");

                    if (companyIdentificationElement != null)
                    {
                        // Get USDOT number from element.
                        ucrCarrierSearchDataVo.USDOT = getValueFromChildElement(companyIdentificationElement, "CompanyUSDOTNumber");
                    }

                    ucrCarrierSearchDataVo.RegistrationFeePaid = getValueFromChildElement(ucrRegistrationElement, "RegistrationFeePaid");
                    ucrCarrierSearchDataVo.RegistrationYear = getValueFromChildElement(ucrRegistrationElement, "RegistrationYear");
                    ucrCarrierSearchDataVo.RegistrationBaseState = getValueFromChildElement(ucrRegistrationElement, "RegistrationBaseState");
                    ucrCarrierSearchDataVo.RegistrationUpdateDate = getValueFromChildElement(ucrRegistrationElement, "RegistrationUpdateDate");

                    ucrCarrierSearchDataList.Add(ucrCarrierSearchDataVo);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in IterisRestProxyImpl.getUcrCarrierSearchDataListFromXml(). Exception: " + exception, exception);
                throw exception;
            }

            logger.debug("Exiting IterisRestProxyImpl.getUcrCarrierSearchDataListFromXml()");

            return ucrCarrierSearchDataList;
        }

        public CVIEWVehicleSearch GetLetsVinSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            // Always throws; callers must not route LETS VIN searches to this class.
            throw new NotImplementedException("GetLetsVinSearch is not implemented for Iteris Proxy.");
        }

        public CviewPermitUploadResponseDto ImportPermitInformation(UICMasterDto uicMasterDto, CviewPermitUploadRequestDto objCview, SessionContext context)
        {
            // Always throws, like GetLetsVinSearch above.
            throw new NotImplementedException("ImportPermitInformation is not implemented for Iteris Proxy.");
        }


        /// <summary>
        /// Posts requestData as application/xml to a path relative to baseUrl and blocks on the
        /// result. It returns the body as a string for a success status and throws
        /// HttpRequestException for any other status. Transport errors come out of .Result as
        /// AggregateException and are caught by the callers' catch blocks.
        /// </summary>
        private string callRestApiForResponse(string url, string requestData)
        {
            logger.debug("Entering IterisRestProxyImpl.callRestApiForResponse()");
            var responseString = "";

            using (var client = new HttpClient())
            {
                // The relative name, such as "xml/reply/GetCarrier", is resolved against this base
                // by the usual Uri rules, so a base URL without a trailing slash loses its last
                // path segment.
                client.BaseAddress = new Uri(baseUrl);

                string userCred = $"{ Constants.UtilSettings.CViewPrismUserID }:{ Constants.UtilSettings.CViewPrismPassword }";
                var byteArray = Encoding.Default.GetBytes(userCred);

                // Basic scheme: the "user:password" bytes are Base64-encoded and sent on every
                // request made by this client.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders
                    .Accept
                    .Add(new MediaTypeWithQualityHeaderValue("application/xml"));//ACCEPT header
                using (HttpContent content = new StringContent(requestData))
                {
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/xml");
                    content.Headers.ContentLength = requestData.Length;

                    using (var response = client.PostAsync(url, content).Result)
                    {
                        // A non-success status throws, so it reaches the caller's catch block and
                        // the audit row is marked "-1".
                        if (response.IsSuccessStatusCode)
                        {
                            // A success status with an empty body returns the empty string, which
                            // the callers treat as a blank reply.
                            responseString = response.Content.ReadAsStringAsync().Result;
                        }
                        else
                        {
                            // The message carries the path, the numeric status and the reason
                            // phrase, and ends up in the audit row's FailureReason through the
                            // caller's catch.
                            throw new HttpRequestException("CVIEW request to " + url + " failed with status " + (int)response.StatusCode + " " + response.ReasonPhrase);
                        }
                    }
                }
            }

            logger.debug("Exiting IterisRestProxyImpl.callRestApiForResponse()");

            return responseString;
        }

        /// <summary>
        /// Looks only at direct children and ignores namespaces, so a child in any namespace
        /// matches; returns the first match, or null when there is none.
        /// </summary>
        private XElement getChildElement(XElement element, string localName)
        {
            return element.Elements().FirstOrDefault(a => a.Name.LocalName == localName);
        }

        /// <summary>
        /// Returns null for a missing child. For a present child it returns the element's Value,
        /// the concatenated text of all its descendants, which is "" for an empty element.
        /// </summary>
        private string getValueFromChildElement(XElement element, string localName)
        {
            string value = null;
            XElement childElement = getChildElement(element, localName);
            if (childElement != null)
            {
                value = childElement.Value;
            }

            return value;
        }

        /// <summary>
        /// DateTime.MinValue marks a missing or blank element. Non-blank text must be a valid
        /// xs:dateTime string, or XmlConvert throws FormatException.
        /// </summary>
        private DateTime getDateTimeFromChildElement(XElement element, string localName)
        {
            DateTime value = DateTime.MinValue;
            string valueElement = getValueFromChildElement(element, localName);
            if (StringUtil.isNotBlank(valueElement))
            {
                value = XmlConvert.ToDateTime(valueElement, XmlDateTimeSerializationMode.Unspecified);
            }

            return value;
        }
    }
}
