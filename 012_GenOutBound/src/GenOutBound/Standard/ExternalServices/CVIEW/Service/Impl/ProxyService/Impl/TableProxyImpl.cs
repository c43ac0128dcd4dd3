/*
 * Answers CVIEW queries from PRISM census tables read through PrismCensusDao, as one
 * implementation of CviewClientService. The two implemented searches follow one pattern: build a
 * new UIC master record from the caller's, stamp it with interface type "CVIEW_T" and an operation
 * name, and insert it. They then update it with the request XML, query and map the data, and in
 * finally update it with the response XML. Failures are caught and recorded on the record as
 * status "-1" rather than thrown, so callers get an output object either way, while the other
 * three interface methods always throw NotImplementedException.
 */
using System;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.CVIEW;

namespace GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Holds only the audit DAO and the census DAO; every data query goes through PrismCensusDao.
    /// </summary>
    public class TableProxyImpl : CviewClientService
    {
        private AppLogger logger = new AppLogger(typeof(TableProxyImpl));

        private readonly UICMasterDao _UICMasterDao;
        private readonly PrismCensusDao _PrismCensusDao;

        public TableProxyImpl(UICMasterDao uICMasterDao, PrismCensusDao prismCensusDao)
        {
            _UICMasterDao = uICMasterDao;
            _PrismCensusDao = prismCensusDao;
        }


        /// <summary>
        /// Looks up a vehicle by VIN and reports whether it carries the targeted history indicator,
        /// plus its carrier and that carrier's MCSIP step when known. The insert comes before the
        /// try, so an insert failure propagates to the caller instead of being recorded.
        /// </summary>
        public PRISMTargetedVehicleSearch GetPrismTargetedVehicleSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            logger.debug("Entering TableProxyImpl.GetPrismTargetedVehicleSearch()");
            // Stamping a new object keeps the caller's DTO from having its interface type and
            // operation overwritten.
            var _UICMasterDto = new UICMasterDto(uicMasterDto);
            _UICMasterDto.InterfaceType = "CVIEW_T";
            _UICMasterDto.Operation = "CviewPrismVehicleByVin";
            string requestXml = string.Empty, responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(_UICMasterDto);
            var outputObj = new PRISMTargetedVehicleSearch();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW TableProxyImpl.GetPrismTargetedVehicleSearch Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                var respVehicleDto = _PrismCensusDao.fetchPrismVehicleDto(objCview.VIN);

                responseXml = StringUtil.getSerializedXml(typeof(PrismVehicleDto), respVehicleDto);
                logger.info("CVIEW TableProxyImpl.GetPrismTargetedVehicleSearch Response XML: " + responseXml);
                // The data object is created even when no vehicle is found, so callers get
                // non-null data with its fields unset.
                outputObj.PRISMTargetedVehicleSearchData = new PRISMTargetedVehicleSearch.PrismTargetedVehicleSearchData();
                if (respVehicleDto != null)
                {
                    // Only an exact "T" yields "Y"; any other value, null included, yields "N".
                    outputObj.PRISMTargetedVehicleSearchData.VALIDATION_FLAG = respVehicleDto.TARGET_HIST_IND == "T" ? "Y" : "N";

                    // A positive number links the vehicle to a carrier: 123456 sets SAFETY_CARRIER
                    // to "123456" and looks up that census entry, while zero or less skips both
                    // and leaves MCSIP_STEP unset.
                    if (respVehicleDto.US_DOT_NBR > 0)
                    {
                        outputObj.PRISMTargetedVehicleSearchData.SAFETY_CARRIER = respVehicleDto.US_DOT_NBR.ToString();
                        var respCensusDto = _PrismCensusDao.checkPrismCensus(respVehicleDto.US_DOT_NBR);
                        if (respCensusDto != null)
                        {
                            outputObj.PRISMTargetedVehicleSearchData.MCSIP_STEP = respCensusDto.MCSIP_STEP;
                        }
                    }
                }

                // Status "0" marks a completed lookup, including one that found no vehicle.
                _UICMasterDto.ReturnStatus = "0";
            }
            catch (Exception t)
            {
                logger.fatal("Exception in TableProxyImpl.GetPrismTargetedVehicleSearch(). Exception: " + t, t);
                // The full exception text goes to FailureReason, and outputObj is still returned
                // with whatever was filled in before the exception.
                _UICMasterDto.FailureReason = t.ToString();
                _UICMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                // Response XML is still empty here if the failure came before serialization.
                _UICMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                logger.debug("Exiting TableProxyImpl.GetPrismTargetedVehicleSearch()");
            }

            return outputObj;
        }

        /// <summary>
        /// Finds a carrier census entry by USDOT number, or by TIN when no USDOT is given, and maps
        /// it onto the single-USDOT result.
        /// </summary>
        public CVIEWSingleUSDOTSearch GetSingleUSDOTSearchData(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            logger.debug("Entering TableProxyImpl.GetSingleUSDOTSearchData()");
            var _UICMasterDto = new UICMasterDto(uicMasterDto);
            _UICMasterDto.InterfaceType = "CVIEW_T";
            _UICMasterDto.Operation = "GetSingleUSDOTSearchData";
            string requestXml = string.Empty, responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(_UICMasterDto);
            var outputObj = new CVIEWSingleUSDOTSearch();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW TableProxyImpl.GetSingleUSDOTSearchData Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                PrismCensusDto respPrismCensusDto = null;
                // USDOT takes precedence: when it is non-blank, the TIN is not used for the
                // lookup, only for the check below.
                if (StringUtil.isNotBlank(objCview.USDOT))
                {
                    respPrismCensusDto = _PrismCensusDao.checkPrismCensus(StringUtil.ConvertToInt(objCview.USDOT));
                }
                else
                {
                    respPrismCensusDto = _PrismCensusDao.checkPrismCensusWithTin(StringUtil.ConvertToInt(objCview.TIN));
                }

                if (respPrismCensusDto != null)
                {
                    // A positive request TIN must match the entry's TIN, or the entry is dropped:
                    // USDOT "123" found with TIN_NBR "789" while the request's TIN is "456" gives
                    // null and ValidationFlag "N". A request TIN that does not convert to a
                    // positive number skips this check.
                    if (StringUtil.ConvertToInt(objCview.TIN) > 0 && StringUtil.ConvertToInt(respPrismCensusDto.TIN_NBR) != StringUtil.ConvertToInt(objCview.TIN))
                    {
                        respPrismCensusDto = null;
                    }
                }

                // A null entry is still serialized and stored as the response.
                responseXml = StringUtil.getSerializedXml(typeof(PrismCensusDto), respPrismCensusDto);
                logger.info("CVIEW TableProxyImpl.GetSingleUSDOTSearchData Response XML: " + responseXml);
                outputObj.CVIEWSingleUSDOTSearchData = new CVIEWSingleUSDOTSearch.CviewSingleUSDOTSearchData();
                // Defaults to "N", so a missing or mismatched entry yields a data object flagged
                // "N" with no other fields set.
                outputObj.CVIEWSingleUSDOTSearchData.ValidationFlag = "N";
                if (respPrismCensusDto != null)
                {
                    outputObj.CVIEWSingleUSDOTSearchData.ValidationFlag = "Y";
                    outputObj.CVIEWSingleUSDOTSearchData.USDOT = Convert.ToString(respPrismCensusDto.USDOT_NBR);
                    outputObj.CVIEWSingleUSDOTSearchData.Customer_Name = respPrismCensusDto.LEGAL_NAME;
                    // Address parts pass through trimToEmpty, while names, MCSIP step, TIN and
                    // carrier fields are copied as stored.
                    outputObj.CVIEWSingleUSDOTSearchData.Physical_Address_1 = StringUtil.trimToEmpty(respPrismCensusDto.PHYS_STREET);
                    outputObj.CVIEWSingleUSDOTSearchData.Physical_City = StringUtil.trimToEmpty(respPrismCensusDto.PHYS_CITY);
                    outputObj.CVIEWSingleUSDOTSearchData.Physical_Jur = StringUtil.trimToEmpty(respPrismCensusDto.PHYS_STATE_CD);
                    outputObj.CVIEWSingleUSDOTSearchData.Physical_ZipCode = StringUtil.trimToEmpty(respPrismCensusDto.PHYS_ZIP_CD);
                    outputObj.CVIEWSingleUSDOTSearchData.Mailing_Address_1 = StringUtil.trimToEmpty(respPrismCensusDto.MAIL_STREET);
                    outputObj.CVIEWSingleUSDOTSearchData.Mailing_City = StringUtil.trimToEmpty(respPrismCensusDto.MAIL_CITY);
                    outputObj.CVIEWSingleUSDOTSearchData.Mailing_Jur = StringUtil.trimToEmpty(respPrismCensusDto.MAIL_STATE_CD);
                    outputObj.CVIEWSingleUSDOTSearchData.Mailing_ZipCode = StringUtil.trimToEmpty(respPrismCensusDto.MAIL_ZIP_CD);
                    outputObj.CVIEWSingleUSDOTSearchData.MCSIPLevel = respPrismCensusDto.MCSIP_STEP;
                    // The entry's TIN fills both CviewTIN and TIN.
                    outputObj.CVIEWSingleUSDOTSearchData.CviewTIN = respPrismCensusDto.TIN_NBR;
                    outputObj.CVIEWSingleUSDOTSearchData.TIN = respPrismCensusDto.TIN_NBR;

                    outputObj.CVIEWSingleUSDOTSearchData.CarrierType = respPrismCensusDto.CARRIER_TYPE;
                    outputObj.CVIEWSingleUSDOTSearchData.CarrierStatus = respPrismCensusDto.CARRIER_STATUS_CD;
                    outputObj.CVIEWSingleUSDOTSearchData.IntraStateFlag = respPrismCensusDto.INTRASTATE;
                    outputObj.CVIEWSingleUSDOTSearchData.DBA_Name = respPrismCensusDto.DBA_NAME;
                }
                _UICMasterDto.ReturnStatus = "0";
            }
            catch (Exception t)
            {
                logger.fatal("Exception in TableProxyImpl.GetSingleUSDOTSearchData(). Exception: " + t, t);
                _UICMasterDto.FailureReason = t.ToString();
                _UICMasterDto.ReturnStatus = "-1";
            }
            finally
            {
                _UICMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                logger.debug("Exiting TableProxyImpl.GetSingleUSDOTSearchData()");
            }

            return outputObj;
        }

        /// <summary>
        /// Every call throws, so this client serves no UCR carrier search.
        /// </summary>
        public UCRCarrierSearch GetUCRCarrierSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            throw new NotImplementedException("GetUCRCarrierSearch is not implemented for Table CVIEW client type. Please implement the method or set IsUCRValidation flag to N.");
        }

        /// <summary>
        /// Every call throws NotImplementedException.
        /// </summary>
        public CVIEWVehicleSearch GetLetsVinSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context)
        {
            throw new NotImplementedException("GetLetsVinSearch is not implemented for Table Proxy.");
        }

        /// <summary>
        /// Every call throws NotImplementedException; no permit data is imported by this client.
        /// </summary>
        public CviewPermitUploadResponseDto ImportPermitInformation(UICMasterDto uicMasterDto, CviewPermitUploadRequestDto objCview, SessionContext context)
        {
            throw new NotImplementedException("ImportPermitInformation is not implemented for Table Proxy.");
        }
    }
}
