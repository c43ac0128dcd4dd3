/*
 * Turns a plate into the E13 plate renewal enquiry XML and turns the host's reply back into a
 * vehicle record. ConvertToXml fills a header, a plate block and a service provider block from the
 * plate, the session context and the transaction log, then serializes the request. ConvertXml
 * deserializes the reply. It then either copies the reply's vehicle and plate blocks into an
 * LcsVehicleDto, or adds an error to appErrors and returns null. The two methods share only the
 * logger and the DAO and settings passed to the constructor.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATERENEWALENQUIRY.request;
using VRSX01PLATERENEWALENQUIRYResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATERENEWALENQUIRY.response.VRSX01PLATERENEWALENQUIRY;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Builds the plate renewal enquiry request (E13) and maps its reply to a vehicle with its
    /// plate, as the plate attach enquiry does.
    /// </summary>
    public class VELLENOParserPlateRenewalInquiryImpl : VELLENOParserPlateRenewalInquiry
    {
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateRenewalInquiryImpl));
        private readonly IUtilSettings _utilSettings;

        /// <summary>
        /// Both dependencies are stored as given; the settings are read only when a reply is
        /// parsed.
        /// </summary>
        public VELLENOParserPlateRenewalInquiryImpl(TransLogDao transLogDao, IUtilSettings utilSettings)
        {
            _TransLogDao = transLogDao;
            _utilSettings = utilSettings;
        }

        /// <summary>
        /// Sends the plate, its version, validation tag and end date; the registered weight only
        /// when bPassWeight is set.
        /// </summary>
        public string ConvertToXmlVRSX01PLATERENEWALENQUIRY(LcsPlateDto plateRequest, bool bPassWeight, SessionContext context)
        {
            logger.debug("Entering VELLENOParserPlateRenewalInquiryImpl.convertToXmlVRSX01PLATERENEWALENQUIRY()");
            string xml = string.Empty;
            // Any exception raised while building or serializing is logged and rethrown, wrapped
            // in a plain Exception whose message carries the method name; a null plateRequest or
            // context ends up here too.
            try
            {
                VRSX01PLATERENEWALENQUIRY request = new VRSX01PLATERENEWALENQUIRY();
                request.HEADER = new HEADER();
                request.HEADER.TRAN = HEADERTRAN.VRSX01;
                request.HEADER.FUNC = HEADERFUNC.PLATERENEWALENQUIRY;
                request.HEADER.USERID = context.MainFrameUserId;
                request.HEADER.EFFDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                request.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;

                request.PLT = new PLT();
                request.PLT.PLATE = plateRequest.Plate;
                request.PLT.VERSIONNUM = plateRequest.VersionNum;
                request.PLT.VALTAG = plateRequest.ValTag;
                request.PLT.VALENDDATE = plateRequest.ValEndDate;
                // When bPassWeight is false, RGWNUM is never assigned on the request.
                if (bPassWeight)
                {
                    request.PLT.RGWNUM = plateRequest.RgwNum;
                }

                request.SERVICEPROVIDER = new LCSSP();
                request.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                // TIMESTAMP takes the current time, while the header's effective date and
                // BUSINESSDATE take only today's date.
                request.SERVICEPROVIDER.TIMESTAMP = GratisUtil.DateTimeToTSElement(DateTime.Now);
                request.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                request.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // The transaction reference is the UID of the TransLogDto the DAO returns for this
                // session's number; the shopping cart reference is the context's transaction id.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                request.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                request.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                xml = GratisUtil.getSerializedXml(typeof(VRSX01PLATERENEWALENQUIRY), request);
            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserPlateRenewalInquiryImpl.convertToXmlVRSX01PLATERENEWALENQUIRY():" + e.Message, e);
                throw new Exception("Entering VELLENOParserPlateRenewalInquiryImpl.convertToXmlVRSX01PLATERENEWALENQUIRY():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserPlateRenewalInquiryImpl.convertToXmlVRSX01PLATERENEWALENQUIRY()");
            return xml;
        }

        /// <summary>
        /// Returns null and records an error when the reply is rejected; otherwise the vehicle,
        /// with its plate when the reply has one.
        /// </summary>
        public LcsVehicleDto ConvertXmlToVRSX01PLATERENEWALENQUIRY(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserPlateRenewalInquiryImpl.convertXmlToVRSX01PLATERENEWALENQUIRY()");
            LcsVehicleDto lcsVehicle = null;
            // Deserialization sits outside any try, so malformed XML throws straight to the caller
            // without the wrapping used when building requests.
            XmlSerializer serializer = new XmlSerializer(typeof(VRSX01PLATERENEWALENQUIRYResponse));
            VRSX01PLATERENEWALENQUIRYResponse response = (VRSX01PLATERENEWALENQUIRYResponse)serializer.Deserialize(new StringReader(xml));
            // When the IsVELLENOAvailable setting equals "N", the reply's status is not consulted
            // and the reply is mapped as accepted. Otherwise the status must pass the check.
            if (_utilSettings.IsVELLENOAvailable == "N" || StringUtil.isMessageStatusOK(response.MSGS.STATUS))
            {
                lcsVehicle = new LcsVehicleDto();
                // A reply without a VEH block still yields an empty LcsVehicleDto rather than
                // null.
                if (response.VEH != null)
                {
                    string dateInStringFormat = string.Empty;
                    lcsVehicle.SscNbr = response.VEH.SSC;
                    // SSCDATE is read as eight characters in year, month, day order. Characters
                    // 6-7, 4-5 and 0-3 are joined with slashes into day/month/year. When SSCDATE
                    // is blank, an empty string is passed to ConvertToDateTime.
                    if (StringUtil.isNotBlank(response.VEH.SSCDATE))
                    {
                        dateInStringFormat = response.VEH.SSCDATE.Substring(6, 2) + "/" + response.VEH.SSCDATE.Substring(4, 2) + "/" + response.VEH.SSCDATE.Substring(0, 4);
                    }
                    lcsVehicle.SscDate = StringUtil.ConvertToDateTime(dateInStringFormat);
                    lcsVehicle.VersionNum = response.VEH.VERSIONNUM;
                    lcsVehicle.Vicn = response.VEH.VICN;
                    lcsVehicle.Make = response.VEH.MAKE;
                    lcsVehicle.Model = response.VEH.MODEL;
                    lcsVehicle.PermitNbr = response.VEH.PERMIT;
                    lcsVehicle.Status = response.VEH.STATUS;
                    lcsVehicle.SystemVin = response.VEH.SYSVIN;
                    lcsVehicle.Vin = response.VEH.VIN;
                    // The raw XML is searched for the element name because an absent enum element
                    // deserializes to its type's default value. The check leaves the DTO property
                    // unassigned when the host sent nothing.
                    if (xml.Contains("VICN-REQUIRED-IND"))
                    {
                        lcsVehicle.VICNRequiredInd = response.VEH.VICNREQUIREDIND.ToString();
                    }
                    if (xml.Contains("PMI-REQUIRED-IND"))
                    {
                        lcsVehicle.PMIRequiredInd = response.VEH.PMI.ToString();
                    }
                    lcsVehicle.VicnSecurityCode = response.VEH.VICNSECURITYCODE;
                }
                // The plate is attached only when the reply has a PLT block; otherwise
                // LcsPlateInfo keeps whatever value a new LcsVehicleDto starts with.
                if (response.PLT != null)
                {
                    LcsPlateDto lcsPlate = new LcsPlateDto();
                    lcsPlate.Plate = response.PLT.PLATE;
                    lcsPlate.SysVin = response.PLT.SYSVIN;
                    lcsPlate.Status = response.PLT.STATUS;
                    lcsPlate.Permit = response.PLT.PERMIT;
                    lcsPlate.VersionNum = response.PLT.VERSIONNUM;
                    lcsPlate.ValTag = response.PLT.VALTAG;
                    lcsPlate.ValStartDate = response.PLT.VALSTARTDATE;
                    lcsPlate.ValEndDate = response.PLT.VALENDDATE;
                    lcsPlate.OldValEndDate = response.PLT.OLDVALENDDATE;
                    lcsPlate.RgwNum = response.PLT.RGWNUM;
                    lcsVehicle.LcsPlateInfo = lcsPlate;
                }
            }
            else
            {
                // The error text joins the LCSGEN01 message, the literal "E13 ", the LCSGEN02
                // message and the lookup of "MSGNUM-MSGTXT". lcsVehicle stays null, so callers see
                // a null return.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E13 " + UtilSettings.LcsErrorMessages("LCSGEN02", false)
                    + UtilSettings.LcsErrorMessages(response.MSGS.MSGNUM + "-" + response.MSGS.MSGTXT, true), false));
            }
            logger.debug("Exiting VELLENOParserPlateRenewalInquiryImpl.convertXmlToVRSX01PLATERENEWALENQUIRY()");
            return lcsVehicle;
        }
    }
}
