/*
 * Builds the XML request for a CVOR enquiry and turns the XML reply into an LcsCvorDto.
 * convertToXmlVRSX50CVORENQUIRY fills a request object keyed by RIN or driver licence and
 * serializes it through LcsUtil. convertXmlToLcsCvorDto deserializes the reply with XmlSerializer
 * and passes the object to a private mapper, which either fills the DTO or records errors in the
 * caller's AppErrors. Failures in any of the three methods are logged as fatal and rethrown
 * wrapped in a new Exception, so a parse or mapping fault reaches the caller as an exception
 * rather than a null.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using GenUtil.Dto.LCS;
using GenUtil.Util;

namespace GenOutBound.VELLENO.service.impl
{
    public class VELLENOParserCvorImpl : VELLENOParserCvor
    {
        /// <summary>
        /// One logger per instance, tagged with this type; every method here logs entry and exit at
        /// debug level.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(VELLENOParserCvorImpl));

        /// <summary>
        /// Returns null when the mapper builds no DTO; any service-side error for that reply has
        /// then already been added to appErrors.
        /// </summary>
        public LcsCvorDto convertXmlToLcsCvorDto(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertXmlToLcsCvorDto()");
            LcsCvorDto lcsCvorDto = null;
            try
            {
                // The response type is named under the global:: alias so it does not resolve
                // inside this file's own VELLENO namespace, which is also what separates the request
                // and response types of the same name.
                XmlSerializer serializer = new XmlSerializer(typeof(global::VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY));
                StringReader reader = new StringReader(xml);
                // XmlSerializer.Deserialize throws InvalidOperationException when the text is not
                // well formed or does not match the response type, and the catch below wraps it.
                global::VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY vellenoObject = (global::VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY)serializer.Deserialize(reader);
                lcsCvorDto = convertVELLENOObjecttoLcsCvorDto(vellenoObject, appErrors);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserCvorImpl.convertXmlToLcsCvorDto():" + ex.Message, ex);
                // The original exception is kept as InnerException, so the details of the XML
                // failure survive the wrap.
                throw new Exception("Exception in VELLENOParserCvorImpl.convertXmlToLcsCvorDto():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertXmlToLcsCvorDto()");
            return lcsCvorDto;
        }
        /// <summary>
        /// There are three outcomes. An operator block with an OK status gives a filled DTO. An
        /// operator block with a failing status adds the text for the service's message number. No
        /// operator block with a failing status adds a composed general message. With no operator
        /// block and an OK status the method returns null and adds nothing.
        /// </summary>
        private LcsCvorDto convertVELLENOObjecttoLcsCvorDto(global::VELLENO.Objects.VRSX50CVORENQUIRY.response.VRSX50CVORENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto() ");

            LcsCvorDto lcsCvorDto = null;
            try
            {
                if (vellenoObject != null && vellenoObject.COMMERCIALVEHICLEOPERATOR != null)
                {
                    // Status is checked only after the operator block is known to exist, so an
                    // operator record with a failing status still yields no DTO.
                    if (LcsUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                    {
                        // Each indicator maps to false only for the enum value N and to true for
                        // every other value; for example an INDAVION of N gives AvionInd false.
                        // Dates go through LcsUtil.ConvertToDateTime, and the remaining text
                        // fields are copied as received.
                        lcsCvorDto = new LcsCvorDto()
                        {
                            AvionInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDAVION == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDAVION.N ? false : true,
                            CertExpDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTEXPIRYDATE),
                            CertSerialNbr = vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTSERIALNUMBER,
                            CvorStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR,
                            DangGoodsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDDANGGOODS == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDDANGGOODS.N ? false : true,
                            InitialCertDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.DATEINITIALCERT),
                            LastCertIssueDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.LASTCERTISSUEDATE),
                            MtoContractsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMTOCONTRACTS == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDMTOCONTRACTS.N ? false : true,
                            MvisInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMVIS == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDMVIS.N ? false : true,
                            NoltaInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDNOLTA == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDNOLTA.N ? false : true,
                            RecAuthInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDRECAUTH == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDRECAUTH.N ? false : true,
                            Rin = vellenoObject.COMMERCIALVEHICLEOPERATOR.RINCARRIER,
                            SafetyPending = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDING,
                            SafetyPendingDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDINGDATE),
                            SafetyRating = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYRATING,
                            SafetyRatingDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSAFETYRATING,
                            SanctionDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSANCTION,
                            SanctionStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSSANCTION,
                            SpecContractsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDSPECCONTRACTS == global::VELLENO.Objects.VRSX50CVORENQUIRY.response.INDSPECCONTRACTS.N ? false : true,
                            StatusCvorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSTATUSCVOR,
                            TypeOperatorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCTYPEOPERATOR
                        };
                    }
                    else
                    {
                        logger.info("Error from VELLENO: " + LcsUtil.getSerializedXml(typeof(global::VELLENO.Objects.VRSX50CVORENQUIRY.response.LCSMSGS), vellenoObject.MSGS));
                        // The service's MSGNUM selects the message added here through
                        // IrpSettings.LcsErrorMessages.
                        appErrors.addAppError(IrpSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true));
                    }
                }
                else if (!LcsUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    logger.info("Error from VELLENO: " + LcsUtil.getSerializedXml(typeof(global::VELLENO.Objects.VRSX50CVORENQUIRY.response.LCSMSGS), vellenoObject.MSGS));
                    // The message is assembled in order from the LCSGEN01 text, the literal "E22
                    // ", the LCSGEN02 text and the text for the service's MSGNUM. It is then
                    // wrapped in an AppError built with false.
                    appErrors.addAppError(new AppError(IrpSettings.LcsErrorMessages("LCSGEN01", false) + "E22 " + IrpSettings.LcsErrorMessages("LCSGEN02", false) + IrpSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto():" + ex.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertVELLENOObjecttoLcsCvorDto():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertVELLENOObjecttoLcsCvorDto() ");
            return lcsCvorDto;
        }

        /// <summary>
        /// A positive rin wins, otherwise dl is used, so a rin of 0 or below with dl "X" sends the
        /// licence string. Only one identifier goes into a request.
        /// </summary>
        public string convertToXmlVRSX50CVORENQUIRY(int rin, string dl)
        {
            logger.debug("Entering VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY() ");
            string requestXml = null;
            try
            {
                global::VELLENO.Objects.VRSX50CVORENQUIRY.request.VRSX50CVORENQUIRY vrsx50 = new global::VELLENO.Objects.VRSX50CVORENQUIRY.request.VRSX50CVORENQUIRY();
                vrsx50.HEADER = new global::VELLENO.Objects.VRSX50CVORENQUIRY.request.HEADER();
                vrsx50.REG = new global::VELLENO.Objects.VRSX50CVORENQUIRY.request.REG();
                // Header values are fixed: transaction VRSX50 with function REGENQUIRY for every
                // request built here.
                vrsx50.HEADER.TRAN = global::VELLENO.Objects.VRSX50CVORENQUIRY.request.HEADERTRAN.VRSX50;
                vrsx50.HEADER.FUNC = global::VELLENO.Objects.VRSX50CVORENQUIRY.request.HEADERFUNC.REGENQUIRY;
                if (rin > 0)
                {
                    // The same Item member carries either value, so only its runtime type, int or
                    // string, tells which identifier is sent.
                    vrsx50.REG.Item = rin;
                }
                else
                {
                    vrsx50.REG.Item = dl;
                }
                // LcsUtil produces the XML string from the request type and object, and that
                // string is returned unchanged.
                requestXml = LcsUtil.getSerializedXml(typeof(global::VELLENO.Objects.VRSX50CVORENQUIRY.request.VRSX50CVORENQUIRY), vrsx50);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY():" + ex.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertToXmlVRSX50CVORENQUIRY():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserCvorImpl.convertToXmlVRSX50CVORENQUIRY() ");
            return requestXml;
        }
    }
}
