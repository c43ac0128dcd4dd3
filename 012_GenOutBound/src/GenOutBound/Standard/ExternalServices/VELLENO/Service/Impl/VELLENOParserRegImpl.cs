/*
 * Builds the VRSX59 REGENQUIRY request XML for a registrant and turns the XML reply into an
 * LcsRegDto. ConvertToXmlVRSX50REGENQUIRY fills a request object keyed either by rin or by the dl
 * string, then serializes it. ConvertXmlToLcsRegDto deserializes the reply and passes it to a
 * private mapper. The mapper copies the REG block, and the commercial vehicle operator block when
 * there is one. A reply whose message status is not OK yields null and adds one AppError to the
 * caller's collection instead of throwing. Parsing or conversion failures are logged at fatal
 * level and rethrown as a plain Exception that wraps the cause.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50REGENQUIRY;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50REGENQUIRY.response;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Keeps no per-call state beyond the logger, so one instance can convert any number of
    /// requests and replies.
    /// </summary>
    public class VELLENOParserRegImpl : VELLENOParserReg
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserRegImpl));

        /*
         * Parses the xml message received from VELLENO for the given LCS REGENQUIRY transaction
         * and builds an LcsRegDto from it.
         */
        public LcsRegDto ConvertXmlToLcsRegDto(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertXmlToLcsRegDto() ");
            // Stays null when the reply object is missing or reports a non-OK status; the mapper
            // decides which.
            LcsRegDto returnVal = null;

            try
            {
                // A new XmlSerializer is built on each call. XML that is malformed, or whose root
                // does not match the response type, makes Deserialize throw
                // InvalidOperationException. A null xml makes StringReader throw. Both end in the
                // catch below.
                XmlSerializer deserializer = new XmlSerializer(typeof(Objects.VRSX50REGENQUIRY.response.VRSX50REGENQUIRY));
                Objects.VRSX50REGENQUIRY.response.VRSX50REGENQUIRY lcsObject = (Objects.VRSX50REGENQUIRY.response.VRSX50REGENQUIRY)deserializer.Deserialize(new StringReader(xml));

                // When the reply reports an error, the mapper adds to appErrors rather than
                // throwing, so callers must check appErrors as well as a null result.
                returnVal = ConvertVELLENOObjecttoLcsRegDto(lcsObject, appErrors);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertXmlToLcsRegDto():" + e.Message);
                // Exceptions from the mapper arrive here already wrapped once, so they are wrapped
                // a second time and the message carries both prefixes; the first cause stays
                // reachable through the InnerException chain.
                throw new Exception("Exception in VELLENOXmlParserImpl.convertXmlToLcsRegDto():" + e.Message, e);
            }

            logger.debug("Exiting VELLENOParserRegImpl.convertXmlToLcsRegDto() ");
            return returnVal;
        }

        /*
         * Parses the LCSREGENQUIRY Object and converts it to a populated LcsRegDto object.
         */
        private LcsRegDto ConvertVELLENOObjecttoLcsRegDto(Objects.VRSX50REGENQUIRY.response.VRSX50REGENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto() ");
            // Null is returned in two cases: when vellenoObject is null, with no AppError added,
            // and when the status check fails, with one AppError added.
            LcsRegDto returnVal = null;

            try
            {
                if (vellenoObject != null)
                {
                    // The MSGS status text alone decides between mapping the data and reporting an
                    // error. An OK reply must carry a REG block, because every following
                    // assignment reads it.
                    if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                    {
                        returnVal = new LcsRegDto();

                        // Free-text address parts are trimmed and null stays null. By contrast,
                        // STAGGERMMDD, NAME, OPERNAME, SEX and MUNICIPALITYCODE are copied exactly
                        // as sent.
                        returnVal.AddrLine1 = (vellenoObject.REG.ADDR == null ? null : vellenoObject.REG.ADDR.Trim());
                        // Each indicator becomes true only when the enum value is Y; any other
                        // member, including the enum's default, maps to false.
                        returnVal.CarrierInd = (vellenoObject.REG.CARRIERIND == OIFCARRIERIND.Y);
                        // This trimmed CITY is what City keeps when JUR is supplied or when none
                        // of the suffix rules below matches.
                        returnVal.City = (vellenoObject.REG.CITY == null ? null : vellenoObject.REG.CITY.Trim());
                        returnVal.CompHolderInd = (vellenoObject.REG.COMPHOLDERIND == OIFCOMPHOLDERIND.Y);
                        returnVal.CountyCd = (vellenoObject.REG.COUNTYCODE == null ? null : vellenoObject.REG.COUNTYCODE.Trim());
                        returnVal.DenialInd = (vellenoObject.REG.DENIALIND == OIFDENIALIND.Y);
                        // StringUtil.ConvertToDateTime does the parsing for every date field here,
                        // so its handling of empty or odd text decides what these properties hold.
                        returnVal.DenialOverrideDt = StringUtil.ConvertToDateTime(vellenoObject.REG.DENIALOVERRIDEDATE);
                        returnVal.Dob = StringUtil.ConvertToDateTime(vellenoObject.REG.BIRTHDATE);
                        returnVal.FleetOwnerInd = (vellenoObject.REG.FLEETOWNERIND == OIFFLEETOWNERIND.Y);
                        returnVal.JointParticipantInd = (vellenoObject.REG.JOINTPARTICIPANTIND == OIFJOINTPARTICIPANTIND.Y);
                        returnVal.STAGGERMMDD = vellenoObject.REG.STAGGERMMDD;
                        // When no explicit JUR is sent, the jurisdiction is pulled from the end of
                        // the raw CITY text. The city is then cut back to the trimmed text
                        // before it.
                        if (vellenoObject.REG.JUR == null || vellenoObject.REG.JUR == "")
                        {
                            // Country suffix CA: the jurisdiction is the two characters that end
                            // three places from the end. For example, CITY "TORONTO ON CA" (13
                            // chars) gives Jur = Substring(8, 2) = "ON" and City = "TORONTO "
                            // before trimming. Matching runs on the raw CITY, so a trailing space
                            // defeats every rule in this chain.
                            if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 5 && (vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2)) == "CA")
                            {
                                returnVal.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 5, 2);
                                returnVal.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 5);
                            }
                            else if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 5 && StringUtil.IsCanadianJur(vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2)))
                            {
                                // Bare two-letter suffix accepted by IsCanadianJur: Jur is the
                                // last two characters and City is everything before them. For
                                // "OTTAWA ON", if IsCanadianJur accepts "ON", Jur is "ON" and City
                                // becomes "OTTAWA" after the trim below.
                                returnVal.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2, 2);
                                returnVal.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 2);
                            }

                            // This chain is tried only when the Canadian chain above did not
                            // match.
                            else if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 5 && (vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2)) == "US")
                            {
                                // Country suffix US follows the CA rule: "BUFFALO NY US" gives Jur
                                // = "NY" and City = "BUFFALO " before trimming.
                                returnVal.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 5, 2);
                                returnVal.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 5);
                            }
                            else if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 6 && (vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 3)) == "USA")
                            {
                                // The three-letter suffix USA needs six characters: "BUFFALO NY
                                // USA" (14 chars) gives Jur = Substring(8, 2) = "NY" and City =
                                // Substring(0, 8).
                                returnVal.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 6, 2);
                                returnVal.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 6);
                            }
                            else if (vellenoObject.REG.CITY != null && vellenoObject.REG.CITY.Length >= 5 && StringUtil.IsUSJur(vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2)))
                            {
                                // Last resort: a bare two-letter suffix accepted by IsUSJur is
                                // split off the same way as the Canadian one. If no rule matched,
                                // Jur is left unassigned and City keeps the trimmed value set
                                // earlier.
                                returnVal.Jur = vellenoObject.REG.CITY.Substring(vellenoObject.REG.CITY.Length - 2, 2);
                                returnVal.City = vellenoObject.REG.CITY.Substring(0, vellenoObject.REG.CITY.Length - 2);
                            }
                            // A split leaves the separator space at the end of City, so it is
                            // trimmed here; the null-conditional keeps a null CITY null.
                            returnVal.City = returnVal.City?.Trim();
                        }
                        else
                        {
                            // An explicit JUR wins, and CITY is not split even if it also ends in
                            // a jurisdiction.
                            returnVal.Jur = (vellenoObject.REG.JUR == null ? null : vellenoObject.REG.JUR.Trim());
                        }
                        returnVal.LicenseeInd = (vellenoObject.REG.LICENSEEIND == OIFLICENSEEIND.Y);
                        returnVal.MailAddrLine1 = (vellenoObject.REG.MAILADDR == null ? null : vellenoObject.REG.MAILADDR.Trim());
                        returnVal.MailCity = (vellenoObject.REG.MAILCITY == null ? null : vellenoObject.REG.MAILCITY.Trim());
                        // MAILCITY and MAILJUR go through the same suffix rules as CITY and JUR,
                        // in the same order, and fill MailJur and MailCity. MailCity keeps the
                        // trimmed MAILCITY from above when MAILJUR is given or nothing matches.
                        if (vellenoObject.REG.MAILJUR == null || vellenoObject.REG.MAILJUR == "")
                        {
                            if (vellenoObject.REG.MAILCITY != null && vellenoObject.REG.MAILCITY.Length >= 5 && (vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2)) == "CA")
                            {
                                returnVal.MailJur = vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 5, 2);
                                returnVal.MailCity = vellenoObject.REG.MAILCITY.Substring(0, vellenoObject.REG.MAILCITY.Length - 5);
                            }
                            else if (vellenoObject.REG.MAILCITY != null && vellenoObject.REG.MAILCITY.Length >= 5 && StringUtil.IsCanadianJur(vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2)))
                            {
                                returnVal.MailJur = vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2, 2);
                                returnVal.MailCity = vellenoObject.REG.MAILCITY.Substring(0, vellenoObject.REG.MAILCITY.Length - 2);
                            }

                            else if (vellenoObject.REG.MAILCITY != null && vellenoObject.REG.MAILCITY.Length >= 5 && (vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2)) == "US")
                            {
                                returnVal.MailJur = vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 5, 2);
                                returnVal.MailCity = vellenoObject.REG.MAILCITY.Substring(0, vellenoObject.REG.MAILCITY.Length - 5);
                            }
                            else if (vellenoObject.REG.MAILCITY != null && vellenoObject.REG.MAILCITY.Length >= 6 && (vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 3)) == "USA")
                            {
                                returnVal.MailJur = vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 6, 2);
                                returnVal.MailCity = vellenoObject.REG.MAILCITY.Substring(0, vellenoObject.REG.MAILCITY.Length - 6);
                            }
                            else if (vellenoObject.REG.MAILCITY != null && vellenoObject.REG.MAILCITY.Length >= 5 && StringUtil.IsUSJur(vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2)))
                            {
                                returnVal.MailJur = vellenoObject.REG.MAILCITY.Substring(vellenoObject.REG.MAILCITY.Length - 2, 2);
                                returnVal.MailCity = vellenoObject.REG.MAILCITY.Substring(0, vellenoObject.REG.MAILCITY.Length - 2);
                            }
                            // Removes the separator space left by a split; null stays null.
                            returnVal.MailCity = returnVal.MailCity?.Trim();
                        }
                        else
                        {
                            returnVal.MailJur = (vellenoObject.REG.MAILJUR == null ? null : vellenoObject.REG.MAILJUR.Trim());
                        }
                        returnVal.MailPostalCode = (vellenoObject.REG.MAILPOSTCODE == null ? null : vellenoObject.REG.MAILPOSTCODE.Trim());
                        returnVal.MailResidenceAddrSame = (vellenoObject.REG.MAILRESIDENTADDRESSSAMEIND == OIFMAILRESIDENTADDRESSSAMEIND.Y);
                        returnVal.Mergedt = StringUtil.ConvertToDateTime(vellenoObject.REG.MERGEDDATE);
                        returnVal.MunicipalityCd = vellenoObject.REG.MUNICIPALITYCODE;
                        returnVal.Name = vellenoObject.REG.NAME;
                        returnVal.NsfF = (vellenoObject.REG.NSFDENIALIND == OIFNSFDENIALIND.Y);
                        returnVal.OfficeInd = (vellenoObject.REG.OFFICERIND == OIFOFFICERIND.Y);
                        returnVal.OntAddrInd = (vellenoObject.REG.ONTADDRIND == OIFONTADDRIND.Y);
                        returnVal.OntMailAddrInd = (vellenoObject.REG.ONTMAILADDRIND == OIFONTMAILADDRIND.Y);
                        returnVal.OperatingAs = vellenoObject.REG.OPERNAME;
                        // Convert.ToInt32 and Convert.ToDecimal turn a null value into 0 and throw
                        // on text that is not a number. That throw ends in the wrapping catch
                        // below, and no DTO is returned.
                        returnVal.ParentRin = Convert.ToInt32(vellenoObject.REG.PARENTRIN);
                        returnVal.PlateRegDt = StringUtil.ConvertToDateTime(vellenoObject.REG.PLTREGDATE);
                        returnVal.PostalCode = (vellenoObject.REG.POSTCODE == null ? null : vellenoObject.REG.POSTCODE.Trim());
                        returnVal.PostCodeMailStatus = StringUtil.ConvertToPostCodeStatus(vellenoObject.REG.POSTCODEMAILSTATUS);
                        returnVal.PostCodeStatus = StringUtil.ConvertToPostCodeStatus(vellenoObject.REG.POSTCODESTATUS);
                        returnVal.ProratePercent = Convert.ToDecimal(vellenoObject.REG.PRORATEPERCENT);
                        returnVal.RegCarrierInd = (vellenoObject.REG.REGCARRIERIND == OIFREGCARRIERIND.Y);
                        returnVal.RegType = StringUtil.ConvertToRegType(vellenoObject.REG.TYPE);
                        returnVal.RestictInd = (vellenoObject.REG.RESTRICTIND == OIFRESTRICTIND.Y);
                        returnVal.Rin = Convert.ToInt32(vellenoObject.REG.RIN);
                        returnVal.SecurityInd = (vellenoObject.REG.SECURITYIND == OIFSECURITYIND.Y);
                        returnVal.Sex = vellenoObject.REG.SEX;
                        returnVal.RegType = StringUtil.ConvertToRegType(vellenoObject.REG.TYPE);
                        returnVal.SurvingRin = Convert.ToInt32(vellenoObject.REG.SURVIVINGRIN);
                        returnVal.VehCount = Convert.ToInt32(vellenoObject.REG.VEHICLECOUNT);
                        returnVal.VehRegDt = StringUtil.ConvertToDateTime(vellenoObject.REG.VEHREGDATE);
                        returnVal.VersionNum = vellenoObject.REG.VERSIONNUM;
                        returnVal.XdcDenialInd = (vellenoObject.REG.XDCDENIALIND == OIFXDCDENIALIND.Y);

                        // CvorInd is set only when the operator block exists and has a non-empty
                        // STATUSCVOR; otherwise it keeps whatever value a new LcsRegDto starts
                        // with.
                        if (vellenoObject.COMMERCIALVEHICLEOPERATOR != null && !StringUtil.isEmpty(vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR))
                        {
                            returnVal.CvorInd = true;
                        }

                        // The CVOR detail DTO is attached whenever the operator block is present,
                        // even with an empty status, so LcsCvorDto can be non-null while CvorInd
                        // is not set.
                        if (vellenoObject.COMMERCIALVEHICLEOPERATOR != null)
                        {
                            LcsCvorDto lcsCvorDto = new LcsCvorDto();
                            // Operator flags use FLAGELEMENT and, like the REG indicators, are
                            // true only for Y.
                            lcsCvorDto.AvionInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDAVION == FLAGELEMENT.Y);
                            lcsCvorDto.CertExpDt = StringUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTEXPIRYDATE);
                            lcsCvorDto.CertSerialNbr = vellenoObject.COMMERCIALVEHICLEOPERATOR.CERTSERIALNUMBER;
                            lcsCvorDto.CvorStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSCVOR;
                            lcsCvorDto.DangGoodsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDDANGGOODS == FLAGELEMENT.Y);
                            lcsCvorDto.InitialCertDt = StringUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.DATEINITIALCERT);
                            lcsCvorDto.LastCertIssueDt = StringUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.LASTCERTISSUEDATE);
                            lcsCvorDto.MtoContractsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMTOCONTRACTS == FLAGELEMENT.Y);
                            lcsCvorDto.MvisInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDMVIS == FLAGELEMENT.Y);
                            lcsCvorDto.NoltaInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDNOLTA == FLAGELEMENT.Y);
                            lcsCvorDto.RecAuthInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDRECAUTH == FLAGELEMENT.Y);
                            // RINCARRIER is assigned directly, without the Convert.ToInt32 step
                            // used for the REG RIN values.
                            lcsCvorDto.Rin = vellenoObject.COMMERCIALVEHICLEOPERATOR.RINCARRIER;
                            lcsCvorDto.SafetyPending = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDING;
                            lcsCvorDto.SafetyPendingDt = StringUtil.ConvertToDateTime(vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYPENDINGDATE);
                            lcsCvorDto.SafetyRating = vellenoObject.COMMERCIALVEHICLEOPERATOR.SAFETYRATING;
                            lcsCvorDto.SafetyRatingDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSAFETYRATING;
                            lcsCvorDto.SanctionDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSANCTION;
                            lcsCvorDto.SanctionStatus = vellenoObject.COMMERCIALVEHICLEOPERATOR.STATUSSANCTION;
                            lcsCvorDto.SpecContractsInd = (vellenoObject.COMMERCIALVEHICLEOPERATOR.INDSPECCONTRACTS == FLAGELEMENT.Y);
                            lcsCvorDto.StatusCvorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCSTATUSCVOR;
                            lcsCvorDto.TypeOperatorDesc = vellenoObject.COMMERCIALVEHICLEOPERATOR.DESCTYPEOPERATOR;

                            returnVal.LcsCvorDto = lcsCvorDto;
                        }
                    }
                    else
                    {
                        // The serialized MSGS block is logged for diagnosis. The user-facing text
                        // joins the LCSGEN01 message, the code E5, the LCSGEN02 message and the
                        // text looked up for the reply's MSGNUM.
                        logger.info("Error from VELLENO: " + StringUtil.getSerializedXml(typeof(LCSMSGS), vellenoObject.MSGS));
                        appErrors.addAppError(new AppError(
                                Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E5 " +
                                Constants.UtilSettings.LcsErrorMessages("LCSGEN02", false) +
                                Constants.UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto():" + e.Message);
                // When this method is called from ConvertXmlToLcsRegDto, the exception is wrapped
                // here and again there.
                throw new Exception("Exception in VELLENOXmlParserImpl.convertVELLENOObjecttoLcsRegDto():" + e.Message, e);
            }

            logger.debug("Exiting VELLENOParserRegImpl.convertVELLENOObjecttoLcsRegDto() ");
            return returnVal;
        }

        public string ConvertToXmlVRSX50REGENQUIRY(int rin, string dl)
        {
            logger.debug("Entering VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY() ");
            string returnVal = null;
            try
            {
                // The request carries only a header naming transaction VRSX59 with function
                // REGENQUIRY, and a REG element holding one key.
                Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY vrsx50regenquiryObject = new Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY();
                vrsx50regenquiryObject.HEADER = new Objects.VRSX50REGENQUIRY.request.HEADER();
                vrsx50regenquiryObject.HEADER.TRAN = Objects.VRSX50REGENQUIRY.request.HEADERTRAN.VRSX59;
                vrsx50regenquiryObject.HEADER.FUNC = Objects.VRSX50REGENQUIRY.request.HEADERFUNC.REGENQUIRY;

                vrsx50regenquiryObject.REG = new Objects.VRSX50REGENQUIRY.request.REG();
                // A positive rin selects lookup by rin; zero or a negative rin sends dl instead,
                // so callers must pass a usable dl whenever rin is not above zero. Item receives
                // an int in one case and a string in the other.
                if (rin > 0)
                {
                    vrsx50regenquiryObject.REG.Item = rin;
                }
                else
                {
                    vrsx50regenquiryObject.REG.Item = dl;
                }
                // The result is the XML text to send; serialization errors are wrapped by the
                // catch below.
                returnVal = StringUtil.getSerializedXml(typeof(Objects.VRSX50REGENQUIRY.request.VRSX50REGENQUIRY), vrsx50regenquiryObject);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY():" + e.Message);
                throw new Exception("Exception in VELLENOXmlParserImpl.convertToXmlVRSX50REGENQUIRY():" + e.Message, e);
            }

            logger.debug("Exiting VELLENOParserRegImpl.convertToXmlVRSX50REGENQUIRY() ");
            return returnVal;
        }
    }
}
