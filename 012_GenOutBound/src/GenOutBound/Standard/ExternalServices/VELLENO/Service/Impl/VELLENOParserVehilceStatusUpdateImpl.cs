/*
 * Builds the XML request for the VRSX01 vehicle status update call from an LcsVehicleDto and the
 * session context, and reads the service's reply. The request path fills the header, vehicle,
 * optional plate and service-provider blocks, then serializes with GratisUtil. It takes the
 * transaction reference from the latest transaction-log record found through the injected
 * TransLogDao. The reply path deserializes the XML and returns an LcsResponse that carries only
 * the header timestamp on success; a failed status is reported through AppErrors instead.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserVehilceStatusUpdateImpl : VELLENOParserVehilceStatusUpdate
    {
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserVehilceStatusUpdateImpl));
        public VELLENOParserVehilceStatusUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }
        /// <summary>
        /// Returns the serialized request XML. Any exception is logged as fatal and rethrown,
        /// wrapped with the original as its inner exception.
        /// </summary>
        public string ConvertToXmlVRSX01VEHICLESTATUSUPDATE(LcsVehicleDto vehicleInfo, SessionContext context)
        {
            logger.debug("Entering VELLENOParserVehilceStatusUpdateImpl.convertToXmlVRSX01VEHICLESTATUSUPDATE()");
            var lcsVehXmlResExp = string.Empty;
            try
            {

                var xmlObject = new Objects.VRSX01VEHICLESTATUSUPDATE.request.VRSX01VEHICLESTATUSUPDATE();
                // Header
                xmlObject.HEADER = new Objects.VRSX01VEHICLESTATUSUPDATE.request.HEADER();
                xmlObject.HEADER.TRAN = Objects.VRSX01VEHICLESTATUSUPDATE.request.HEADERTRAN.VRSX01;
                xmlObject.HEADER.FUNC = Objects.VRSX01VEHICLESTATUSUPDATE.request.HEADERFUNC.VEHICLESTATUSUPDATE;
                xmlObject.HEADER.USERID = context.MainFrameUserId;
                xmlObject.HEADER.CHANNEL = Objects.VRSX01VEHICLESTATUSUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

                // VEH
                xmlObject.VEH = new Objects.VRSX01VEHICLESTATUSUPDATE.request.VEH();
                xmlObject.VEH.BRAND = vehicleInfo.Brand;
                xmlObject.VEH.PERMIT = vehicleInfo.PermitNbr;
                xmlObject.VEH.STATUS = vehicleInfo.Status;
                xmlObject.VEH.VERSIONNUM = vehicleInfo.VersionNum;
                xmlObject.VEH.SSC = vehicleInfo.SscNbr;
                // Item is written under the element name chosen by ItemElementName, so both are
                // set together here to send the system VIN.
                xmlObject.VEH.ItemElementName = Objects.VRSX01VEHICLESTATUSUPDATE.request.ItemChoiceType.SYSVIN;
                xmlObject.VEH.Item = vehicleInfo.SystemVin;

                // PLT
                if (vehicleInfo.LcsPlateInfo != null)
                {
                    // The PLT block is built only when plate info is present. Otherwise PLT stays
                    // null.
                    xmlObject.PLT = new Objects.VRSX01VEHICLESTATUSUPDATE.request.PLT();
                    xmlObject.PLT.PLATE = vehicleInfo.LcsPlateInfo.Plate;
                    xmlObject.PLT.VERSIONNUM = vehicleInfo.LcsPlateInfo.VersionNum;
                }

                // LCSSP
                xmlObject.SERVICEPROVIDER = new Objects.VRSX01VEHICLESTATUSUPDATE.request.LCSSP();
                xmlObject.SERVICEPROVIDER.SERVICEPROVIDERID = Objects.VRSX01VEHICLESTATUSUPDATE.request.LCSSPSERVICEPROVIDERID.IRP;
                xmlObject.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                xmlObject.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // This is the same lookup as in the transfer-update request: the UID of the last
                // transaction-log record stored for the session number becomes the transaction
                // reference.
                var transLogDtoLast = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                xmlObject.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDtoLast.getTransLogUid().ToString();
                xmlObject.SERVICEPROVIDER.CHANNELID = Objects.VRSX01VEHICLESTATUSUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

                lcsVehXmlResExp = GratisUtil.getSerializedXml(typeof(Objects.VRSX01VEHICLESTATUSUPDATE.request.VRSX01VEHICLESTATUSUPDATE), xmlObject);
            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserVehilceStatusUpdateImpl.convertToXmlVRSX01VEHICLESTATUSUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserVehilceStatusUpdateImpl.convertToXmlVRSX01VEHICLESTATUSUPDATE():" + e.Message, e);
            }


            logger.debug("Exiting VELLENOParserVehilceStatusUpdateImpl.convertToXmlVRSX01VEHICLESTATUSUPDATE()");
            return lcsVehXmlResExp;

        }
        /// <summary>
        /// Always returns a non-null LcsResponse. On a status that is not OK, it adds an error
        /// built from LCSGEN01, the literal E29, LCSGEN03 and the MSGNUM text to appErrors, and
        /// leaves ServiceProviderTimestamp unset. Callers must therefore check appErrors to tell
        /// success from failure. Deserialize throws InvalidOperationException on XML it cannot
        /// read, and that exception is not caught.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01VEHICLESTATUSUPDATE(string xml, AppErrors appErrors)
        {

            logger.debug("Entering VELLENOParserVehilceStatusUpdateImpl.convertXmlToVRSX01VEHICLESTATUSUPDATE()");
            LcsResponse lcsVehXmlResExp = new LcsResponse();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Objects.VRSX01VEHICLESTATUSUPDATE.response.VRSX01VEHICLESTATUSUPDATE));
            Objects.VRSX01VEHICLESTATUSUPDATE.response.VRSX01VEHICLESTATUSUPDATE vellenoXmlObject = (Objects.VRSX01VEHICLESTATUSUPDATE.response.VRSX01VEHICLESTATUSUPDATE)xmlSerializer.Deserialize(new StringReader(xml));

            if (!StringUtil.isMessageStatusOK(vellenoXmlObject.MSGS.STATUS))
            {
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E29 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoXmlObject.MSGS.MSGNUM, true), false));
            }
            else
            {
                // On success only the header timestamp is kept; no vehicle data from the reply is
                // mapped.
                lcsVehXmlResExp.ServiceProviderTimestamp = vellenoXmlObject.HEADER.TIMESTAMP;
            }

            logger.debug("Exiting VELLENOParserVehilceStatusUpdateImpl.convertXmlToVRSX01VEHICLESTATUSUPDATE()");

            return lcsVehXmlResExp;
        }

    }
}
