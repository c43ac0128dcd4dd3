/*
 * Turns a company registrant and the current session into VRSX01 CREATEREGUPDATE request XML, and
 * checks the reply for a failing status. The request copies address and name fields from
 * LcsRegDto, marks the registrant type as C, and fills the service provider with a fixed IRP id
 * and today's date. It also takes the shopping cart id from the session and the latest transaction
 * log uid for that session, read through the injected DAO. The reply method deserializes into a
 * response type of the same name from another namespace, and adds an error to AppErrors when the
 * status is not OK.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATECOMPANYUPDATE.request;
using System;
using System.IO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserCreateCompanyUpdateImpl : VELLENOParserCreateCompanyUpdate
    {
        /// <summary>
        /// Supplied through the constructor. It is used only to fetch the latest transaction log
        /// row for the session, so a request can be built only after that row exists.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserCreateCompanyUpdateImpl));
        public VELLENOParserCreateCompanyUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// method convertToXmlVRSX01CREATEREGUPDATE()
        /// </summary>
        /// <param name="registrantDto"></param>
        /// <exception cref="System.Exception"></exception>
        /// <returns></returns>
        public string ConvertToXmlVRSX01CREATEREGUPDATE(LcsRegDto registrantDto, SessionContext context)
        {
            logger.debug("Entering VELLENOParserCreateCompanyUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE()");

            string returnXmlMessage = string.Empty;
            try
            {
                VRSX01CREATEREGUPDATE vrsx01 = new VRSX01CREATEREGUPDATE();
                vrsx01.HEADER = new VRSX01CREATEREGUPDATEHEADER();
                vrsx01.HEADER.TRAN = VRSX01CREATEREGUPDATEHEADERTRAN.VRSX01;
                vrsx01.HEADER.FUNC = VRSX01CREATEREGUPDATEHEADERFUNC.CREATEREGUPDATE;
                vrsx01.REG = new VRSX01CREATEREGUPDATEREG();
                vrsx01.REG.ADDR = registrantDto.AddrLine1;
                vrsx01.REG.CITY = registrantDto.City;
                vrsx01.REG.COUNTRY = registrantDto.CountyCd;
                vrsx01.REG.JUR = registrantDto.Jur;
                vrsx01.REG.MAILADDR = registrantDto.MailAddrLine1;
                vrsx01.REG.MAILCITY = registrantDto.MailCity;
                vrsx01.REG.MAILJUR = registrantDto.MailJur;
                vrsx01.REG.MAILPOSTCODE = registrantDto.MailPostalCode;
                vrsx01.REG.NAME = registrantDto.Name;
                vrsx01.REG.OPERNAME = registrantDto.OperatingAs;
                vrsx01.REG.POSTCODE = registrantDto.PostalCode;
                // C is the only line that differs from the individual variant's request, which
                // sets I.
                vrsx01.REG.TYPE = VRSX01CREATEREGUPDATEREGTYPE.C;
                vrsx01.SERVICEPROVIDER = new LCSSP();
                vrsx01.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                // The business date comes from the server's current local date. It is not taken
                // from any timestamp, unlike the backout request.
                vrsx01.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vrsx01.SERVICEPROVIDER.SHOP_CART_REFERENCE_ID = context.getTransectionId().ToString();

                // This depends on a transaction log row already stored for the session. If the DAO
                // returns null, the next line throws, and the catch wraps that exception.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                vrsx01.SERVICEPROVIDER.TRANSACTION_REFERENCE_ID = transLogDto.getTransLogUid().ToString();

                returnXmlMessage = GratisUtil.getSerializedXml(typeof(VRSX01CREATEREGUPDATE), vrsx01);
            }
            catch (Exception e)
            {
                // The exception is passed to the logger and also kept as the inner exception of
                // the rethrown one, so the stack trace survives both paths.
                logger.fatal("Entering VELLENOParserCreateCompanyUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserCreateCompanyUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserCreateCompanyUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE()");

            return returnXmlMessage;
        }

        /// <summary>
        /// method convertXmlToVRSX01CREATEREGUPDATE()
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="appErrors"></param>
        /// <exception cref="System.Exception"></exception>
        public void ConvertXmlToVRSX01CREATEREGUPDATE(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserCreateCompanyUpdateImpl.convertXmlToVRSX01CREATEREGUPDATE()");
            // The response class shares its name with the request class, so the full namespace
            // picks the response shape. Deserialization errors are not caught here and reach the
            // caller unwrapped.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATECOMPANYUPDATE.response.VRSX01CREATEREGUPDATE));
            GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATECOMPANYUPDATE.response.VRSX01CREATEREGUPDATE vrsx01CREATECOMPANYUPDATE
                = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATECOMPANYUPDATE.response.VRSX01CREATEREGUPDATE)serializer.Deserialize(new StringReader(xml));

            // A failing status becomes an AppError built around the fixed code "E21 ", and the
            // method returns normally. The caller must inspect appErrors to detect the failure.
            if (!StringUtil.isMessageStatusOK(vrsx01CREATECOMPANYUPDATE.MSGS.STATUS))
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E21 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vrsx01CREATECOMPANYUPDATE.MSGS.MSGNUM, true), false)); 
            logger.debug("Exiting VELLENOParserCreateCompanyUpdateImpl.convertXmlToVRSX01CREATEREGUPDATE()");
        }
    }
}
