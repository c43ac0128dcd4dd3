/*
 * Builds the VRSX01 VALTAGREISSUEUPDATE request XML for a vehicle's plate and reads the reply. The
 * request copies plate, valtag and version from the vehicle's plate info and stamps the user and
 * dates. It takes its transaction reference from the latest trans log record for the session,
 * found through the injected TransLogDao. The reply parser returns an LcsResponse that carries the
 * header timestamp on success. On a non-OK status it adds an AppError and records the message code
 * and text in the caller's PhxRegFailDto; on success it clears those two fields.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01VALTAGREISSUEUPDATE.request;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserValTagReissueUpdateImpl : VELLENOParserValTagReissueUpdate
    {
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserValTagReissueUpdateImpl));
        /// <summary>
        /// The DAO is used only by the request builder, to look up the session's trans log.
        /// </summary>
        public VELLENOParserValTagReissueUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        public string ConvertToXmlVRSX01VALTAGREISSUEUPDATE(LcsVehicleDto vehicleInfo, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOParserValTagReissueUpdateImpl.convertToXmlVRSX01VALTAGREISSUEUPDATE()");
            string requestObjectXml = string.Empty;

            try
            {
                VRSX01VALTAGREISSUEUPDATE vrsx01ValtagReissueUpdate = new VRSX01VALTAGREISSUEUPDATE();

                vrsx01ValtagReissueUpdate.HEADER = new HEADER();
                vrsx01ValtagReissueUpdate.HEADER.TRAN = HEADERTRAN.VRSX01;
                vrsx01ValtagReissueUpdate.HEADER.FUNC = HEADERFUNC.VALTAGREISSUEUPDATE;
                vrsx01ValtagReissueUpdate.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                vrsx01ValtagReissueUpdate.HEADER.USERID = sessionContext.MainFrameUserId;
                // EFFDATE is the local date as eight digits, year then month then day;
                // BUSINESSDATE below comes from DateTime.Today through GratisUtil.
                vrsx01ValtagReissueUpdate.HEADER.EFFDATE = DateTime.Now.ToString("yyyyMMdd");

                vrsx01ValtagReissueUpdate.PLT = new PLT();
                vrsx01ValtagReissueUpdate.PLT.PLATE = vehicleInfo.LcsPlateInfo.Plate;
                vrsx01ValtagReissueUpdate.PLT.VALTAG = vehicleInfo.LcsPlateInfo.ValTag;
                vrsx01ValtagReissueUpdate.PLT.VERSIONNUM = vehicleInfo.LcsPlateInfo.VersionNum;
                // An empty string, unlike null, makes XmlSerializer write the element with no
                // content.
                vrsx01ValtagReissueUpdate.PLT.STOCKREPLACEREASON = string.Empty;

                vrsx01ValtagReissueUpdate.SERVICEPROVIDER = new LCSSP();
                vrsx01ValtagReissueUpdate.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                vrsx01ValtagReissueUpdate.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vrsx01ValtagReissueUpdate.SERVICEPROVIDER.SHOPCARTREFERENCEID = sessionContext.getTransectionId().ToString();
                // A trans log for the session must already exist before this request is built,
                // because its UID is read straight away.
                var transLog = _TransLogDao.getDtobySessionNbrLastUID(sessionContext.getSessionNbr());
                vrsx01ValtagReissueUpdate.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLog.getTransLogUid().ToString();
                vrsx01ValtagReissueUpdate.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                requestObjectXml = GratisUtil.getSerializedXml(typeof(VRSX01VALTAGREISSUEUPDATE), vrsx01ValtagReissueUpdate);
            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserValTagReissueUpdateImpl.convertToXmlVRSX01VALTAGREISSUEUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserValTagReissueUpdateImpl.convertToXmlVRSX01VALTAGREISSUEUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserValTagReissueUpdateImpl.convertToXmlVRSX01VALTAGREISSUEUPDATE()");
            return requestObjectXml;
        }

        public LcsResponse ConvertXmlToVRSX01VALTAGREISSUEUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering VELLENOParserValTagReissueUpdateImpl.convertXmlToVRSX01VALTAGREISSUEUPDATE()");
            LcsResponse returnVal = new LcsResponse();
            // Unlike the request builder, this method has no catch, so deserialization errors
            // reach the caller unwrapped.
            XmlSerializer deserializer = new XmlSerializer(typeof(Objects.VRSX01VALTAGREISSUEUPDATE.response.VRSX01VALTAGREISSUEUPDATE));
            Objects.VRSX01VALTAGREISSUEUPDATE.response.VRSX01VALTAGREISSUEUPDATE responseObject = (Objects.VRSX01VALTAGREISSUEUPDATE.response.VRSX01VALTAGREISSUEUPDATE)deserializer.Deserialize(new StringReader(xml));
            if (!StringUtil.isMessageStatusOK(responseObject.MSGS.STATUS))
            {
                // The error text is built as in the REG enquiry parser, but with code E15 and the
                // LCSGEN03 message.
                appErrors.addAppError(new AppError(
                Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E15 " +
                Constants.UtilSettings.LcsErrorMessages("LCSGEN03", false) +
                Constants.UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM, true), false));
                // The failure record keeps the raw MSGNUM plus its description, which comes from
                // LcsErrorMessages, as for the user error.
                phxRegFailDto.RgErrorCode = responseObject.MSGS.MSGNUM;
                phxRegFailDto.RgErrorDesc = Constants.UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM, true);
            }
            else
            {
                returnVal.ServiceProviderTimestamp = responseObject.HEADER.TIMESTAMP;
                // Clearing both fields marks the failure record as having no error for this call.
                phxRegFailDto.RgErrorCode = ""; phxRegFailDto.RgErrorDesc = "";
            }
            logger.debug("Exiting VELLENOParserValTagReissueUpdateImpl.convertXmlToVRSX01VALTAGREISSUEUPDATE()");
            return returnVal;
        }
    }
}
