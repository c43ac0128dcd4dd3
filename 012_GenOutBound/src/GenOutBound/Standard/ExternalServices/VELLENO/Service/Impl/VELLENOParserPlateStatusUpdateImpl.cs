/*
 * Converts a plate status update to and from XML for the VRSX01 PLTSTATUSUPDATE exchange.
 * ConvertToXmlVRSX01PLTSTATUSUPDATE fills the header, plate, vehicle and service-provider sections
 * from the plate DTO and the session. It looks up the session's latest transaction log row through
 * the injected DAO, then serializes the request. ConvertXmlToVRSX01PLTSTATUSUPDATE deserializes
 * the reply into a separate response type. On a non-OK status it records the error in appErrors
 * and phxRegFailDto; on OK it copies the host timestamp. The two methods share only the DAO and
 * the logger.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLTSTATUSUPDATE.request;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Builds the plate status update request (E14) and reads its reply. A rejected reply is
    /// recorded in appErrors and in the registration failure record.
    /// </summary>
    public class VELLENOParserPlateStatusUpdateImpl : VELLENOParserPlateStatusUpdate
    {
        /// <summary>
        /// Set once by the constructor; its lookup supplies the UID that becomes
        /// TRANSACTIONREFERENCEID, so the build step needs a log row for the session.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateStatusUpdateImpl));

        public VELLENOParserPlateStatusUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// Sends the plate with its new status and version; the plate's permit goes in the vehicle
        /// item. Needs a session with a transaction log entry.
        /// </summary>
        public string ConvertToXmlVRSX01PLTSTATUSUPDATE(LcsPlateDto plateDto, SessionContext context)
        {
            logger.debug("Entering VELLENOParserPlateStatusUpdateImpl.convertToXmlVRSX01PLTSTATUSUPDATE()");
            string xml = string.Empty;
            try
            {
                VRSX01PLTSTATUSUPDATE request = new VRSX01PLTSTATUSUPDATE();
                request.HEADER = new HEADER();
                request.HEADER.TRAN = HEADERTRAN.VRSX01;
                request.HEADER.FUNC = HEADERFUNC.PLTSTATUSUPDATE;
                request.HEADER.USERID = context.MainFrameUserId;
                // Effective date is the local clock's date as eight digits, year first.
                request.HEADER.EFFDATE = DateTime.Now.ToString("yyyyMMdd");
                request.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;

                request.PLT = new PLT();
                request.PLT.PLATE = plateDto.Plate;
                request.PLT.STATUS = plateDto.Status;
                request.PLT.VERSIONNUM = plateDto.VersionNum;

                request.VEH = new VEH();
                request.VEH.PERMIT = plateDto.Permit;

                request.SERVICEPROVIDER = new LCSSP();
                request.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                request.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                // The shopping-cart reference is the session's transaction id, while the
                // transaction reference below is the UID of the last log row for the session
                // number.
                request.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID((long)context.getSessionNbr());
                request.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                request.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                xml = GratisUtil.getSerializedXml(typeof(VRSX01PLTSTATUSUPDATE), request);
            }
            catch (Exception e)
            {
                // Any failure while building or serializing, including the log lookup, is logged
                // and rethrown wrapped, with the original kept as the inner exception.
                logger.fatal("Entering VELLENOParserPlateStatusUpdateImpl.convertToXmlVRSX01PLTSTATUSUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserPlateStatusUpdateImpl.convertToXmlVRSX01PLTSTATUSUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserPlateStatusUpdateImpl.convertToXmlVRSX01PLTSTATUSUPDATE()");
            return xml;
        }

        /// <summary>
        /// phxRegFailDto gets the message number and text on rejection and is cleared on success.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01PLTSTATUSUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering VELLENOParserPlateStatusUpdateImpl.convertXmlToVRSX01PLTSTATUSUPDATE()");
            LcsResponse lcsResponse = new LcsResponse();
            // The response type shares its name with the request type but lives in a different
            // namespace, hence the full qualification. Deserialization sits outside any try, so
            // malformed XML throws to the caller unwrapped.
            XmlSerializer serializer = new XmlSerializer(typeof(Objects.VRSX01PLTSTATUSUPDATE.response.VRSX01PLTSTATUSUPDATE));
            Objects.VRSX01PLTSTATUSUPDATE.response.VRSX01PLTSTATUSUPDATE responseObject = (Objects.VRSX01PLTSTATUSUPDATE.response.VRSX01PLTSTATUSUPDATE)serializer.Deserialize(new StringReader(xml));

            // The reply's MSGS element decides the branch; the status text is judged by
            // StringUtil.isMessageStatusOK.
            if (!StringUtil.isMessageStatusOK(responseObject.MSGS.STATUS))
            {
                // The user-facing error joins two configured messages around the literal "E14 ",
                // plus a third message looked up by the key MSGNUM-MSGTXT.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E14 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM + "-" + responseObject.MSGS.MSGTXT, true), false));
                phxRegFailDto.RgErrorCode = responseObject.MSGS.MSGNUM;
                // The description is looked up by MSGNUM alone, unlike the app error's combined
                // key.
                phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM, true);
            }
            else
            {
                // The timestamp is set only on success, so on rejection the returned response
                // keeps its defaults. Callers tell the outcome from appErrors or phxRegFailDto.
                lcsResponse.ServiceProviderTimestamp = responseObject.HEADER.TIMESTAMP;
                // Blanking both fields clears any earlier rejection left on a reused DTO.
                phxRegFailDto.RgErrorCode = "";
                phxRegFailDto.RgErrorDesc = "";
            }
            logger.debug("Exiting VELLENOParserPlateStatusUpdateImpl.convertXmlToVRSX01PLTSTATUSUPDATE()");
            return lcsResponse;
        }
    }
}
