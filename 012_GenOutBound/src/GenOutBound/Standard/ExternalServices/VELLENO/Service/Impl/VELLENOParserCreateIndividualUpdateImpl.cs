/*
 * Turns an individual registrant and the current session into VRSX01 CREATEREGUPDATE request XML,
 * and checks the reply for a failing status. The request copies address and name fields from
 * LcsRegDto and marks the registrant type as I. It adds a fixed IRP service provider id, today's
 * date, the session's shopping cart id, and the most recent transaction log uid for the session,
 * read through the injected DAO. The reply is deserialized into a response type of the same name
 * from a separate namespace, and a bad status is reported through AppErrors instead of an
 * exception.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.CREATEINDIVIDUALUPDATE.request;
using System;
using System.IO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserCreateIndividualUpdateImpl : VELLENOParserCreateIndividualUpdate
    {
        /// <summary>
        /// Injected through the constructor and used only to look up the last transaction log entry
        /// for a session number.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserCreateIndividualUpdateImpl));
        public VELLENOParserCreateIndividualUpdateImpl(TransLogDao transLogDao)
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
            logger.debug("Entering VELLENOParserCreateIndividualUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE()");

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
                vrsx01.REG.TYPE = VRSX01CREATEREGUPDATEREGTYPE.I;
                vrsx01.SERVICEPROVIDER = new LCSSP();
                vrsx01.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                // The date is taken from the server clock at call time, so requests built on
                // different days carry different business dates.
                vrsx01.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vrsx01.SERVICEPROVIDER.SHOP_CART_REFERENCE_ID = context.getTransectionId().ToString();

                // A transaction log entry must already exist for the session. A null result makes
                // the uid lookup throw, and that exception is wrapped and rethrown by the catch
                // below.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                vrsx01.SERVICEPROVIDER.TRANSACTION_REFERENCE_ID = transLogDto.getTransLogUid().ToString();

                returnXmlMessage = GratisUtil.getSerializedXml(typeof(VRSX01CREATEREGUPDATE), vrsx01);
            }
            catch (Exception e)
            {
                // The full exception goes to the log, and the rethrown exception wraps it, so the
                // original cause stays attached.
                logger.fatal("Entering VELLENOParserCreateIndividualUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE():" + e.Message, e);
                throw new Exception("Entering VELLENOParserCreateIndividualUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserCreateIndividualUpdateImpl.convertToXmlVRSX01CREATEREGUPDATE()");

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
            logger.debug("Entering VELLENOParserCreateIndividualUpdateImpl.convertXmlToVRSX01CREATEREGUPDATE()");
            // The namespace selects the response shape, because the request type has the same
            // name. Malformed XML raises the serializer's exception straight to the caller, since
            // there is no try here.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.CREATEINDIVIDUALUPDATE.response.VRSX01CREATEREGUPDATE));
            GenOutbound.Standard.ExternalServices.VELLENO.Objects.CREATEINDIVIDUALUPDATE.response.VRSX01CREATEREGUPDATE vrsx01CREATEINDIVIDUALUPDATE
                = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.CREATEINDIVIDUALUPDATE.response.VRSX01CREATEREGUPDATE)serializer.Deserialize(new StringReader(xml));

            // A failing status adds an AppError with the fixed code "E21 ", the same code the
            // company variant uses, and the method then returns normally.
            if (!StringUtil.isMessageStatusOK(vrsx01CREATEINDIVIDUALUPDATE.MSGS.STATUS))
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E21 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vrsx01CREATEINDIVIDUALUPDATE.MSGS.MSGNUM, true), false));
            logger.debug("Exiting VELLENOParserCreateIndividualUpdateImpl.convertXmlToVRSX01CREATEREGUPDATE()");
        }
    }
}
