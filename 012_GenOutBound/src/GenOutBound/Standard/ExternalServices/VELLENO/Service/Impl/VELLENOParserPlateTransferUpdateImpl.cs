/*
 * Builds the request XML for a VRSX01 plate transfer update from a plate DTO and the session
 * context, and reads the reply XML back into an LcsResponse. The request side fills the header,
 * PLT and SERVICEPROVIDER sections. It takes the transaction reference from the latest trans log
 * entry for the session, found through the injected TransLogDao, and then serializes with
 * GratisUtil. The reply side deserializes with XmlSerializer and checks MSGS.STATUS. A failed
 * status is reported through both appErrors and phxRegFailDto, while an OK status copies the
 * header timestamp and clears the fail fields.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATETRANSFERUPDATE.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATETRANSFERUPDATE.response;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserPlateTransferUpdateImpl : VELLENOParserPlateTransferUpdate
    {
        /// <summary>
        /// Used only to look up the session's latest trans log row, whose UID is sent as
        /// TRANSACTIONREFERENCEID.
        /// </summary>
        private readonly TransLogDao _TransLogDao;

        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateTransferUpdateImpl));

        public VELLENOParserPlateTransferUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// Any exception while building or serializing is logged as fatal and rethrown as a new
        /// Exception wrapping the original, so on failure the caller gets an exception rather than
        /// the initial empty string.
        /// </summary>
        public string ConvertToXmlVRSX01PLATETRANSFERUPDATE(LcsPlateDto plateDto, SessionContext context)
        {
            logger.debug("Entering VELLENOParserPlateTransferUpdateImpl.convertToXmlVRSX01PLATETRANSFERUPDATE()");

            string xmlToLcs = string.Empty;
            try
            {
                VRSX01PLATETRANSFERUPDATE vellenoVRSX01PLATETRANSFERUPDATE = new VRSX01PLATETRANSFERUPDATE();

                //Convert the header.
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER = new HEADER();
                //Transaction code value 'VRSX01' is setting as constant here in all LCS vehicle/plate integration.
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.TRAN = HEADERTRAN.VRSX01;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.FUNC = HEADERFUNC.PLATETRANSFERUPDATE;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.USERID = context.MainFrameUserId;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;

                vellenoVRSX01PLATETRANSFERUPDATE.PLT = new PLT();
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.PLATE = plateDto.Plate;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.VERSIONNUM = plateDto.VersionNum;
                // The plate's Rin is carried in the member named Item.
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.Item = plateDto.Rin;
                // DETACHPLT is sent as N on every call; nothing on the DTO is consulted for it.
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.DETACHPLT = FLAGELEMENT.N;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.PERMIT = plateDto.Permit;


                //Convert the service provider information.
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER = new LCSSP();
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                // The business date is taken from the server's local date at call time, not from
                // the DTO or session.
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // This lookup sits inside the try, so a DAO failure or a null result is wrapped
                // and rethrown like any other build error.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                //Serialize the VELLENO Object to Lcs xml
                xmlToLcs = GratisUtil.getSerializedXml(typeof(VRSX01PLATETRANSFERUPDATE), vellenoVRSX01PLATETRANSFERUPDATE);

            }
            catch (Exception e)
            {
                logger.fatal("Entering VELLENOParserPlateTransferUpdateImpl.convertToXmlVRSX01PLATETRANSFERUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserPlateTransferUpdateImpl.convertToXmlVRSX01PLATETRANSFERUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserPlateTransferUpdateImpl.convertToXmlVRSX01PLATETRANSFERUPDATE()");
            return xmlToLcs;
        }

        /// <summary>
        /// Deserialization happens outside any try, so malformed XML surfaces from XmlSerializer as
        /// an InvalidOperationException. The returned LcsResponse is never null, but its
        /// ServiceProviderTimestamp is set only when the status is OK.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01PLATETRANSFERUPDATE(string xml, AppErrors appErrors,
            PhxRegFailDto phxRegFailDto)
        {

            logger.debug("Entering VELLENOParserPlateTransferUpdateImpl.convertXmlToVRSX01PLATETRANSFERUPDATE()");

            LcsResponse lcsResponse = new LcsResponse();

            var serializer = new XmlSerializer(typeof(Response.VRSX01PLATETRANSFERUPDATE));

            //Deserialize the REsponse Xml 
            Response.VRSX01PLATETRANSFERUPDATE vellenoObject = (Response.VRSX01PLATETRANSFERUPDATE)serializer.Deserialize(new StringReader(xml));

            if (!StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS)) // if VELLENO returns error, add to AppErrors
            {
                // The message joins the LCSGEN01 text, the literal "E28 ", the LCSGEN03 text and
                // the text looked up for the returned MSGNUM, in that order.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E28 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                phxRegFailDto.RgErrorCode = vellenoObject.MSGS.MSGNUM;
                phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true);
            }
            else
            {
                lcsResponse.ServiceProviderTimestamp = vellenoObject.HEADER.TIMESTAMP;
                // Clearing both fields on success stops a reused phxRegFailDto from carrying an
                // earlier failure forward.
                phxRegFailDto.RgErrorCode = "";
                phxRegFailDto.RgErrorDesc = "";
            }

            logger.debug("Exiting VELLENOParserPlateTransferUpdateImpl.convertXmlToVRSX01PLATETRANSFERUPDATE()");

            return lcsResponse;
        }
    }
}
