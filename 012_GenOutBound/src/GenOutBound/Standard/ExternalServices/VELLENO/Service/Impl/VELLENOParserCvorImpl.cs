/*
 * Builds a VRSX50 enquiry request keyed either by a numeric rin or by the dl string, and maps the
 * reply into an LcsCvorDto. The reply path deserializes the XML, then a private mapper checks that
 * the operator block is present and, unless the injected availability setting is "N", that the
 * status is OK before copying fields. A business failure leaves the result null and adds an error
 * to the caller's AppErrors. Any exception raised while deserializing or mapping is logged and
 * rethrown wrapped. The settings object is the only state shared between calls, and it affects
 * only the reply path.
 */
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.request;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Interface;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserCvorImpl : VELLENOParserCvor
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserCvorImpl));
        /// <summary>
        /// Read only for IsVELLENOAvailable when mapping a reply; building a request does not use
        /// it.
        /// </summary>
        private readonly IUtilSettings _utilSettings;

        public VELLENOParserCvorImpl(IUtilSettings utilSettings)
        {
            _utilSettings = utilSettings;
        }
        /// <summary>
        /// method convertToXmlVRSX50CVORENQUIRY()
        /// </summary>
        /// <param name="rin"></param>
        /// <exception cref="System.Exception"></exception>
        /// <returns></returns>
        public string ConvertToXmlVRSX50CVORENQUIRY(int rin, String dl)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY() ");
            string returnXmlMessage = null;
            try
            {
                VRSX50CVORENQUIRY vrsx50 = new VRSX50CVORENQUIRY();
                vrsx50.HEADER = new HEADER();
                vrsx50.REG = new REG();
                vrsx50.HEADER.TRAN = HEADERTRAN.VRSX50;
                vrsx50.HEADER.FUNC = HEADERFUNC.REGENQUIRY;
                // Only one key is sent. A positive rin wins, and zero or a negative value falls
                // back to dl, even when dl is null. For example, rin 0 with dl "X" sets Item to
                // "X".
                if(rin > 0)
                {
                    vrsx50.REG.Item = rin;
                }
                else
                {
                    vrsx50.REG.Item = dl;
                }
                // The fully qualified name refers to the same request type as vrsx50.
                returnXmlMessage = GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.request.VRSX50CVORENQUIRY), vrsx50);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY():" + e.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertToXmlVRSX50CVORENQUIRY():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY() ");

            return returnXmlMessage;
        }

        /// <summary>
        /// method convertXmlToLcsCvorDto()
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="appErrors"></param>
        /// <exception cref="System.Exception"></exception>
        /// <returns></returns>
        public LcsCvorDto ConvertXmlToLcsCvorDto(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertXmlToLcsCvorDto()");

            LcsCvorDto rtnDto = null;
            try
            {
                // Unlike the other parsers, deserialization sits inside the try, so malformed XML
                // comes back wrapped in an Exception with the serializer error as its inner
                // exception.
                XmlSerializer serializer = new XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY));
                GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY vellenoObject
                    = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY)serializer.Deserialize(new StringReader(xml));
                // The mapper receives appErrors and can add to it while returning null, so callers
                // must check both the result and appErrors.
                rtnDto = convertVELLENOObjecttoLcsCvorDto(vellenoObject , appErrors);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserCvorImpl.convertXmlToLcsCvorDto():" + e.Message, e);
                throw new Exception("Exception in VELLENOParserCvorImpl.convertXmlToLcsCvorDto():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertXmlToLcsCvorDto()");

            return rtnDto;
        }

        /// <summary>
        /// method convertVELLENOObjecttoLcsCvorDto()
        /// </summary>
        /// <param name="vellenoObject"></param>
        /// <param name="appErrors"></param>
        /// <exception cref="System.Exception"></exception>
        /// <returns></returns>
        private LcsCvorDto convertVELLENOObjecttoLcsCvorDto(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto() ");
            LcsCvorDto rtnDto = null;
            try
            {
                // The operator block is required before mapping, because every assignment below
                // reads through it.
                if (vellenoObject != null && vellenoObject.COMMERCIALVEHICLEOPERATOR != null)
                {
                    // When the VELLENOAvailable setting is "N" the status is not checked, and any
                    // operator block is mapped.
                    if ((_utilSettings.IsVELLENOAvailable == "N") || ((StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))))
                    {
                        rtnDto = new LcsCvorDto();
                        // Each indicator maps 0 to true and any other value to false. An INDAVION
                        // of 1 gives AvionInd false. The same rule applies to all seven indicator
                        // fields.
                        rtnDto.AvionInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDAVION == 0) ? true : false;
                        // Date text is converted by GratisUtil.ConvertToDateTime, and any
                        // exception it raises is wrapped by the catch below.
                        rtnDto.CertExpDt = GratisUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTEXPIRYDATE);
                        rtnDto.CertSerialNbr = vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTSERIALNUMBER;
                        rtnDto.CvorStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR;
                        rtnDto.DangGoodsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDDANGGOODS == 0) ? true : false;
                        rtnDto.InitialCertDt = GratisUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.DATEINITIALCERT);
                        rtnDto.LastCertIssueDt = GratisUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.LASTCERTISSUEDATE);
                        rtnDto.MtoContractsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMTOCONTRACTS == 0) ? true : false;
                        rtnDto.MvisInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMVIS == 0) ? true : false;
                        rtnDto.NoltaInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDNOLTA == 0) ? true : false;
                        rtnDto.RecAuthInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDRECAUTH == 0) ? true : false;
                        rtnDto.Rin = vellenoObject.COMMERCIALVEHICLEOPERATOR.RINCARRIER;
                        rtnDto.SafetyPending = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDING;
                        rtnDto.SafetyPendingDt = GratisUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDINGDATE);
                        rtnDto.SafetyRating = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYRATING;
                        rtnDto.SafetyRatingDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSAFETYRATING;
                        rtnDto.SanctionDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSANCTION;
                        rtnDto.SanctionStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSSANCTION;
                        rtnDto.SpecContractsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDSPECCONTRACTS == 0) ? true : false;
                        rtnDto.StatusCvorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSTATUSCVOR;
                        rtnDto.TypeOperatorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCTYPEOPERATOR;
                    }
                    else
                    {
                        // The reply's message block is serialized into the info log so the raw
                        // status and message number can be traced.
                        logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.LCSMSGS), vellenoObject.MSGS));
                        // This branch uses ErrorMessages, which yields the AppError directly,
                        // where the other error paths use LcsErrorMessages with fixed codes.
                        // rtnDto stays null.
                        appErrors.addAppError(UtilSettings.ErrorMessages(vellenoObject.MSGS.MSGNUM, true));
                    }
                }
                else
                {
                    // Reached when vellenoObject or the operator block is null. A null vellenoObject makes
                    // this line throw, and the throw is wrapped below.
                    if (!StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                    {
                        // Only a failing status reaches here. A missing operator block with an OK
                        // status adds no error, so the caller gets null with appErrors unchanged.
                        logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.response.LCSMSGS), vellenoObject.MSGS));
                        // This path uses code "E22 " and the LCSGEN02 text, where the other
                        // parsers in this document use LCSGEN03.
                        appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E22 " + UtilSettings.LcsErrorMessages("LCSGEN02", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one caused by a null reply or missing MSGS, is wrapped
                // here. ConvertXmlToLcsCvorDto then wraps it again, so the original error sits two
                // inner exceptions deep.
                logger.fatal("Exception in VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto():" + e.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertVELLENOObjecttoLcsCvorDto():" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto() ");

            // Null means the status failed or the operator block was missing. appErrors holds a
            // message only in the failing-status cases.
            return rtnDto;
        }
    }
}
