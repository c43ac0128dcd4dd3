/*
 * Builds the E13 plate renewal update XML for a vehicle and its plate, and reads the host's reply
 * into an LcsResponse. ConvertToXml fills header, vehicle, plate and service provider blocks from
 * the vehicle DTO, the two flags and the session, then serializes the request. ConvertXml
 * deserializes the reply and branches on its status. A rejected reply is recorded in appErrors and
 * phxRegFailDto; an accepted one supplies the host timestamp and blanks the failure fields.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATERENEWALUPDATE.request;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Builds the plate renewal update request (E13) for a vehicle's plate and reads its reply. A
    /// rejected reply is recorded in appErrors and in the registration failure record.
    /// </summary>
    public class VELLENOParserPlateRenewalUpdateImpl : VELLENOParserPlateRenewalUpdate
    {
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateRenewalUpdateImpl));

        /// <summary>
        /// The DAO is used only to find the transaction log row that supplies the transaction
        /// reference.
        /// </summary>
        public VELLENOParserPlateRenewalUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// Needs vehicleInfo.LcsPlateInfo. The registered weight is sent only when bPassWeight is
        /// set; bPassPermit asks the host to print the permit.
        /// </summary>
        public string ConvertToXmlVRSX01PLATERENEWALUPDATE(LcsVehicleDto vehicleInfo, bool bPassWeight, bool bPassPermit, SessionContext context)
        {
            logger.debug("Entering VELLENOParserPlateRenewalUpdateImpl.convertToXmlVRSX01PLATERENEWALUPDATE()");
            string xml = string.Empty;
            // Errors while building, such as a null LcsPlateInfo on vehicleInfo, are logged and
            // rethrown wrapped with the method name.
            try
            {
                VRSX01PLATERENEWALUPDATE request = new VRSX01PLATERENEWALUPDATE();
                request.HEADER = new HEADER();
                request.HEADER.TRAN = HEADERTRAN.VRSX01;
                request.HEADER.FUNC = HEADERFUNC.PLATERENEWALUPDATE;
                request.HEADER.USERID = context.MainFrameUserId;
                // The effective date is formatted here directly as yyyyMMdd from the current time.
                request.HEADER.EFFDATE = DateTime.Now.ToString("yyyyMMdd");
                request.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;

                request.VEH = new VEH();
                request.VEH.SYSVIN = vehicleInfo.SystemVin;
                request.VEH.VERSIONNUM = vehicleInfo.VersionNum;

                request.PLT = new PLT();
                request.PLT.PLATE = vehicleInfo.LcsPlateInfo.Plate;
                request.PLT.VERSIONNUM = vehicleInfo.LcsPlateInfo.VersionNum;
                request.PLT.VALTAG = vehicleInfo.LcsPlateInfo.ValTag;
                request.PLT.VALENDDATE = vehicleInfo.LcsPlateInfo.ValEndDate;
                // When bPassWeight is false, RGWNUM is left unassigned.
                if (bPassWeight)
                {
                    request.PLT.RGWNUM = vehicleInfo.LcsPlateInfo.RgwNum;
                }
                request.PLT.PRINTPERMITIND = bPassPermit ? FLAGELEMENT.Y : FLAGELEMENT.N;
                // XmlSerializer writes a value-type element paired with an XxxSpecified property
                // only when that property is true. Setting it means the print permit indicator is
                // always sent, as Y or N.
                request.PLT.PRINTPERMITINDSpecified = true;

                // No TIMESTAMP is assigned on this service provider block, only the business date
                // and the references.
                request.SERVICEPROVIDER = new LCSSP();
                request.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                request.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                request.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // The session number is cast to long for the DAO lookup, and the UID of the
                // returned log row becomes the transaction reference.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID((long)context.getSessionNbr());
                request.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                request.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                xml = GratisUtil.getSerializedXml(typeof(VRSX01PLATERENEWALUPDATE), request);
            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserPlateRenewalUpdateImpl.convertToXmlVRSX01PLATERENEWALUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserPlateRenewalUpdateImpl.convertToXmlVRSX01PLATERENEWALUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserPlateRenewalUpdateImpl.convertToXmlVRSX01PLATERENEWALUPDATE()");
            return xml;
        }

        /// <summary>
        /// phxRegFailDto gets the message number and text on rejection and is cleared on success.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01PLATERENEWALUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering VELLENOParserPlateRenewalUpdateImpl.convertXmlToVRSX01PLATERENEWALUPDATE()");
            // The response object is created up front, so a rejected reply still returns a
            // non-null LcsResponse with no timestamp. Callers must check appErrors to tell the two
            // outcomes apart.
            LcsResponse lcsResponse = new LcsResponse();
            // Deserialization is outside any try, so malformed XML throws to the caller unwrapped.
            XmlSerializer serializer = new XmlSerializer(typeof(Objects.VRSX01PLATERENEWALUPDATE.response.VRSX01PLATERENEWALUPDATE));
            Objects.VRSX01PLATERENEWALUPDATE.response.VRSX01PLATERENEWALUPDATE responseObject = (Objects.VRSX01PLATERENEWALUPDATE.response.VRSX01PLATERENEWALUPDATE)serializer.Deserialize(new StringReader(xml));

            if (!StringUtil.isMessageStatusOK(responseObject.MSGS.STATUS))
            {
                // appErrors gets LCSGEN01, the literal "E13 ", LCSGEN03 and the lookup of
                // "MSGNUM-MSGTXT". The failure record instead gets the raw message number and the
                // lookup of that number alone.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E13 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM + "-" + responseObject.MSGS.MSGTXT, true), false));
                phxRegFailDto.RgErrorCode = responseObject.MSGS.MSGNUM;
                phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(responseObject.MSGS.MSGNUM, true);
            }
            else
            {
                lcsResponse.ServiceProviderTimestamp = responseObject.HEADER.TIMESTAMP;
                // Blanking both failure fields overwrites any code and description the record
                // still carried from an earlier rejection.
                phxRegFailDto.RgErrorCode = "";
                phxRegFailDto.RgErrorDesc = "";
            }
            logger.debug("Exiting VELLENOParserPlateRenewalUpdateImpl.convertXmlToVRSX01PLATERENEWALUPDATE()");
            return lcsResponse;
        }
    }
}
