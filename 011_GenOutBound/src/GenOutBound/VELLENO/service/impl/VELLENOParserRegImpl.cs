/*
 * Builds the registration enquiry request XML and turns the enquiry reply XML into an LcsRegDto.
 * convertToXmlVRSX50REGENQUIRY fills a request with a fixed transaction and function plus either a
 * RIN or a DL, then serializes it with LcsUtil.getSerializedXml. convertXmlToLcsRegDto
 * deserializes the reply with XmlSerializer and passes the object to
 * convertVELLENOObjecttoLcsRegDto. That method copies the REG fields, derives the jurisdiction
 * from the city when none is sent, and attaches an LcsCvorDto when a COMMERCIALVEHICLEOPERATOR
 * section is present. A reply whose status is not OK yields null plus an entry in AppErrors, and
 * every exception is logged and rethrown wrapped with the original as inner exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using VELLENO.Objects.VRSX50REGENQUIRY.response;

using GenUtil.Util;
using GenUtil.Dto.LCS;

namespace GenOutBound.VELLENO.service.impl
{
    /// <summary>
    /// Description: This is implementation class for VELLENO registration parser.
    /// </summary>
    public class VELLENOParserRegImpl : VELLENOParserReg
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserRegImpl));

        /// <summary>
        /// This method converts data from VELLENO Xml to LcsRegDto.
        /// </summary>
        public LcsRegDto convertXmlToLcsRegDto(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertXmlToLcsRegDto() ");

            // This stays null when the reply deserializes to null or reports a non-OK status; only
            // the non-OK case adds an entry to appErrors, so callers need both the return value
            // and appErrors to tell the cases apart.
            LcsRegDto lcsRegDto = null;
            try
            {
                //Umarshal the xml.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(VRSX50REGENQUIRY));
                // The root element must match the one the response VRSX50REGENQUIRY type maps to;
                // otherwise Deserialize throws InvalidOperationException, which the catch below
                // wraps.
                VRSX50REGENQUIRY vellenoObject = (VRSX50REGENQUIRY)xmlSerializer.Deserialize(new StringReader(xml));

                //Convert to Application Dto
                lcsRegDto = convertVELLENOObjecttoLcsRegDto(vellenoObject, appErrors);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertXmlToLcsRegDto():" + ex.Message);
                // Exceptions from the private converter arrive here already wrapped, so the final
                // message carries both prefixes, and the first failure is reached through the
                // InnerException chain.
                throw new Exception("Exception in VELLENOXmlParserImpl.convertXmlToLcsRegDto():" + ex.Message, ex);
            }

            logger.debug("Exiting VELLENOParserRegImpl.convertXmlToLcsRegDto() ");
            return lcsRegDto;
        }

        /// <summary>
        /// This method converts data from velleno object to LcsRegDto.
        /// </summary>
        private LcsRegDto convertVELLENOObjecttoLcsRegDto(VRSX50REGENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto() ");

            LcsRegDto lcsRegDto = null;
            try
            {
                // A null object skips all mapping and returns null without adding any error.
                if (vellenoObject != null)
                {
                    // A missing MSGS or REG element throws NullReferenceException here or in the
                    // copies below, and the catch rewraps it.
                    String statusType = vellenoObject.MSGS.STATUS;
                    // Only an OK status is mapped; any other status goes to the else branch, which
                    // records the reply's message number as an application error.
                    if (LcsUtil.isMessageStatusOK(statusType))
                    {
                        lcsRegDto = new LcsRegDto();
                        // Text fields are trimmed when present and left null when absent;
                        // indicator enums map to true only for Y, so any other value gives false.
                        lcsRegDto.AddrLine1 = vellenoObject.REG.ADDR == null ? null : vellenoObject.REG.ADDR.Trim();
                        lcsRegDto.CarrierInd = vellenoObject.REG.CARRIERIND == RegenqResponseREGCARRIERIND.Y ? true : false;
                        lcsRegDto.City = vellenoObject.REG.CITY == null ? null : vellenoObject.REG.CITY.Trim();
                        lcsRegDto.CompHolderInd = vellenoObject.REG.COMPHOLDERIND == RegenqResponseREGCOMPHOLDERIND.Y ? true : false;
                        lcsRegDto.CountyCd = vellenoObject.REG.COUNTYCODE == null ? null : vellenoObject.REG.COUNTYCODE.Trim();
                        lcsRegDto.DenialInd = vellenoObject.REG.DENIALIND == RegenqResponseREGDENIALIND.Y ? true : false;
                        lcsRegDto.DenialOverrideDt = LcsUtil.ConvertToDateTime(vellenoObject.REG.DENIALOVERRIDEDATE);
                        lcsRegDto.Dob = LcsUtil.ConvertToDateTime(vellenoObject.REG.BIRTHDATE);
                        lcsRegDto.FleetOwnerInd = vellenoObject.REG.FLEETOWNERIND == RegenqResponseREGFLEETOWNERIND.Y ? true : false;
                        lcsRegDto.JointParticipantInd = vellenoObject.REG.JOINTPARTICIPANTIND == RegenqResponseREGJOINTPARTICIPANTIND.Y ? true : false;
                        lcsRegDto.STAGGERMMDD = vellenoObject.REG.STAGGERMMDD;

                        // Jur is derived from the city only when no JUR is sent. The suffix tests
                        // use the untrimmed city, so trailing blanks make both tests fail, and Jur
                        // then keeps its default while City keeps its trimmed value.
                        if (vellenoObject.REG.JUR == null)
                        {
                            if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 5 && vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2) == "US") //Example city= VANCOUVER WATENG US
                            {
                                // City "DETROIT MI US" has length 13, so the characters at
                                // positions 8 and 9 give Jur "MI" and City becomes "DETROIT". The
                                // characters at Length-5 and Length-4 are taken without checking
                                // the separator before "US".
                                lcsRegDto.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 5, 2);
                                // City is overwritten here with the trimmed text before the suffix,
                                // replacing the value assigned earlier.
                                lcsRegDto.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 5).Trim();
                            }
                            else if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 6 && vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 3) == "USA")                        //Example city= VANCOUVER WATENG USA
                            {
                                // This branch is reached only when the city does not end in "US",
                                // which holds for any "...USA" value because it ends in "SA";
                                // "DETROIT MI USA" (length 14) gives Jur "MI" and City "DETROIT".
                                lcsRegDto.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 6, 2);
                                lcsRegDto.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 6).Trim();
                            }
                        }
                        else
                        {
                            // A JUR sent in the reply takes precedence over any suffix in the
                            // city, and City then keeps its full trimmed value.
                            lcsRegDto.Jur = vellenoObject.REG.JUR == null ? null : vellenoObject.REG.JUR.Trim();
                        }

                        lcsRegDto.LicenseeInd = vellenoObject.REG.LICENSEEIND == RegenqResponseREGLICENSEEIND.Y ? true : false;
                        lcsRegDto.MailAddrLine1 = vellenoObject.REG.MAILADDR == null ? null : vellenoObject.REG.MAILADDR.Trim();
                        lcsRegDto.MailCity = vellenoObject.REG.MAILCITY == null ? null : vellenoObject.REG.MAILCITY.Trim();
                        lcsRegDto.MailJur = vellenoObject.REG.MAILJUR == null ? null : vellenoObject.REG.MAILJUR.Trim();
                        lcsRegDto.MailPostalCode = vellenoObject.REG.MAILPOSTCODE == null ? null : vellenoObject.REG.MAILPOSTCODE.Trim();
                        lcsRegDto.MailResidenceAddrSame = vellenoObject.REG.MAILRESIDENTADDRESSSAMEIND == RegenqResponseREGMAILRESIDENTADDRESSSAMEIND.Y ? true : false;
                        lcsRegDto.Mergedt = LcsUtil.ConvertToDateTime(vellenoObject.REG.MERGEDDATE);
                        // These values are copied as sent, without the null check and Trim used
                        // for the address fields.
                        lcsRegDto.MunicipalityCd = vellenoObject.REG.MUNICIPALITYCODE;
                        lcsRegDto.Name = vellenoObject.REG.NAME;

                        lcsRegDto.NsfF = vellenoObject.REG.NSFDENIALIND == RegenqResponseREGNSFDENIALIND.Y ? true : false; ;
                        lcsRegDto.OfficeInd = vellenoObject.REG.OFFICERIND == RegenqResponseREGOFFICERIND.Y ? true : false;
                        lcsRegDto.OntAddrInd = vellenoObject.REG.ONTADDRIND == RegenqResponseREGONTADDRIND.Y ? true : false;
                        lcsRegDto.OntMailAddrInd = vellenoObject.REG.ONTMAILADDRIND == RegenqResponseREGONTMAILADDRIND.Y ? true : false;
                        lcsRegDto.OperatingAs = vellenoObject.REG.OPERNAME;
                        // A null source value converts to 0, while text that is not a number
                        // throws and the catch rewraps it; the same holds for the RIN,
                        // SURVIVINGRIN, VEHICLECOUNT and PRORATEPERCENT conversions below.
                        lcsRegDto.ParentRin = Convert.ToInt32(vellenoObject.REG.PARENTRIN);
                        lcsRegDto.PlateRegDt = LcsUtil.ConvertToDateTime(vellenoObject.REG.PLTREGDATE);
                        lcsRegDto.PostalCode = vellenoObject.REG.POSTCODE == null ? null : vellenoObject.REG.POSTCODE.Trim();
                        lcsRegDto.PostCodeMailStatus = LcsUtil.ConvertToPostCodeStatus(vellenoObject.REG.POSTCODEMAILSTATUS);
                        lcsRegDto.PostCodeStatus = LcsUtil.ConvertToPostCodeStatus(vellenoObject.REG.POSTCODESTATUS);
                        lcsRegDto.ProratePercent = Convert.ToDecimal(vellenoObject.REG.PRORATEPERCENT);
                        lcsRegDto.RegCarrierInd = vellenoObject.REG.REGCARRIERIND == RegenqResponseREGREGCARRIERIND.Y ? true : false; ;
                        lcsRegDto.RegType = LcsUtil.ConvertToRegType(vellenoObject.REG.TYPE);
                        lcsRegDto.RestictInd = vellenoObject.REG.RESTRICTIND == RegenqResponseREGRESTRICTIND.Y ? true : false;
                        lcsRegDto.Rin = Convert.ToInt32(vellenoObject.REG.RIN);
                        lcsRegDto.SecurityInd = vellenoObject.REG.SECURITYIND == RegenqResponseREGSECURITYIND.Y ? true : false;
                        lcsRegDto.Sex = vellenoObject.REG.SEX;
                        lcsRegDto.RegType = LcsUtil.ConvertToRegType(vellenoObject.REG.TYPE);
                        lcsRegDto.SurvingRin = Convert.ToInt32(vellenoObject.REG.SURVIVINGRIN);
                        lcsRegDto.VehCount = Convert.ToInt32(vellenoObject.REG.VEHICLECOUNT);
                        lcsRegDto.VehRegDt = LcsUtil.ConvertToDateTime(vellenoObject.REG.VEHREGDATE);
                        lcsRegDto.VersionNum = vellenoObject.REG.VERSIONNUM;
                        lcsRegDto.XdcDenialInd = vellenoObject.REG.XDCDENIALIND == RegenqResponseREGXDCDENIALIND.Y ? true : false; ;

                        // CvorInd is set only when the section exists and its CVOR status is
                        // non-empty; otherwise it keeps its default.
                        if (vellenoObject.COMMERCIALVEHICLEOPERATOR != null && !StringUtil.isEmpty(vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR))
                        {
                            lcsRegDto.CvorInd = true;
                        }

                        // The CVOR details are attached whenever the section exists, even with an
                        // empty status, so LcsCvorDto can be non-null while CvorInd is not set.
                        if (vellenoObject.COMMERCIALVEHICLEOPERATOR != null)
                        {
                            LcsCvorDto lcsCvorDto = new LcsCvorDto();
                            lcsCvorDto.AvionInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDAVION == RegenqResponseCOMMVEHOPINDAVION.Y ? true : false;
                            lcsCvorDto.CertExpDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTEXPIRYDATE);
                            lcsCvorDto.CertSerialNbr = vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTSERIALNUMBER;
                            lcsCvorDto.CvorStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR;
                            lcsCvorDto.DangGoodsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDDANGGOODS == RegenqResponseCOMMVEHOPINDDANGGOODS.Y ? true : false;
                            lcsCvorDto.InitialCertDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.DATEINITIALCERT);
                            lcsCvorDto.LastCertIssueDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.LASTCERTISSUEDATE);
                            lcsCvorDto.MtoContractsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMTOCONTRACTS == RegenqResponseCOMMVEHOPINDMTOCONTRACTS.Y ? true : false;
                            lcsCvorDto.MvisInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMVIS == RegenqResponseCOMMVEHOPINDMVIS.Y ? true : false;
                            lcsCvorDto.NoltaInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDNOLTA == RegenqResponseCOMMVEHOPINDNOLTA.Y ? true : false;
                            lcsCvorDto.RecAuthInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDRECAUTH == RegenqResponseCOMMVEHOPINDRECAUTH.Y ? true : false;
                            // The carrier RIN is copied as received, unlike the registration RIN
                            // above, which goes through Convert.ToInt32.
                            lcsCvorDto.Rin = vellenoObject.COMMERCIALVEHICLEOPERATOR.RINCARRIER;
                            lcsCvorDto.SafetyPending = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDING;
                            lcsCvorDto.SafetyPendingDt = LcsUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDINGDATE);
                            lcsCvorDto.SafetyRating = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYRATING;
                            lcsCvorDto.SafetyRatingDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSAFETYRATING;
                            lcsCvorDto.SanctionDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSANCTION;
                            lcsCvorDto.SanctionStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSSANCTION;
                            lcsCvorDto.SpecContractsInd = vellenoObject.COMMERCIALVEHICLEOPERATOR.INDSPECCONTRACTS == RegenqResponseCOMMVEHOPINDSPECCONTRACTS.Y ? true : false;
                            lcsCvorDto.StatusCvorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSTATUSCVOR;
                            lcsCvorDto.TypeOperatorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCTYPEOPERATOR;

                            lcsRegDto.LcsCvorDto = lcsCvorDto; //copy cvor object in lcsRegDto
                        }
                    }
                    else
                    {
                        // The whole MSGS element is serialized for the log, and lcsRegDto stays
                        // null for the return.
                        logger.info("Error from VELLENO: " + LcsUtil.getSerializedXml(typeof(global::VELLENO.Objects.VRSX50REGENQUIRY.response.LCSMSGS), vellenoObject.MSGS));
                        // The message joins the LCSGEN01 text, the literal "E5 ", the LCSGEN02
                        // text and the text for the reply's MSGNUM; only the last lookup passes
                        // true.
                        appErrors.addAppError(new AppError(GenUtil.Util.IrpSettings.LcsErrorMessages("LCSGEN01", false) + "E5 " + GenUtil.Util.IrpSettings.LcsErrorMessages("LCSGEN02", false) + GenUtil.Util.IrpSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto():" + ex.Message);
                // Every failure is wrapped in a plain Exception that keeps the original as
                // InnerException, and convertXmlToLcsRegDto then wraps it once more.
                throw new Exception("Exception in VELLENOXmlParserImpl.convertVELLENOObjecttoLcsRegDto():" + ex.Message, ex);
            }

            logger.debug("Exiting VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto() ");
            return lcsRegDto;
        }

        /// <summary>
        /// Builds the request for one registration: rin 1234 puts 1234 in REG.Item and ignores dl,
        /// while rin 0 or below puts dl there, even when dl is null or empty.
        /// </summary>
        public string convertToXmlVRSX50REGENQUIRY(int rin, string dl)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY() ");

            string xml = null;
            try
            {
                global::VELLENO.Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY vrsx50 = new global::VELLENO.Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY();
                vrsx50.HEADER = new global::VELLENO.Objects.VRSX50REGENQUIRY.request.HEADER();
                // TRAN and FUNC are fixed enum values, so every request built here names the same
                // transaction and function.
                vrsx50.HEADER.TRAN = global::VELLENO.Objects.VRSX50REGENQUIRY.request.HEADERTRAN.VRSX59;
                vrsx50.HEADER.FUNC = global::VELLENO.Objects.VRSX50REGENQUIRY.request.HEADERFUNC.REGENQUIRY;

                vrsx50.REG = new global::VELLENO.Objects.VRSX50REGENQUIRY.request.REG();

                if (rin > 0)
                {
                    // REG.Item holds either an int or a string, and the one that is set decides
                    // what the serializer writes inside REG.
                    vrsx50.REG.Item = rin;
                }
                else
                {
                    vrsx50.REG.Item = dl;
                }

                // A serialization error is logged and rethrown wrapped, so the method returns
                // either complete XML or nothing.
                xml = LcsUtil.getSerializedXml(typeof(global::VELLENO.Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY), vrsx50);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY():" + ex.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertToXmlVRSX50REGENQUIRY():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY() ");
            return xml;
        }
    }
}
