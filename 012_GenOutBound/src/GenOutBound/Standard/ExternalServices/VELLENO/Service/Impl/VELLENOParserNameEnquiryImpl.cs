/*
 * Builds the VRSX66 name-enquiry request XML and maps the service's reply onto an LcsRegDto.
 * ConvertToXmlVRSX66NAMEENQUIRY takes the reply XML, and ConvertXmlToVRSX66NAMEENQUIRY returns the
 * request XML. The reply path deserializes the text, then hands the object to a private mapper.
 * The mapper checks the status, picks one registrant record and converts its string and flag
 * fields into typed values. Failures from the service are reported through appErrors rather than
 * exceptions, and the mapper returns null whenever nothing is mapped.
 */
using Utility.Standard.Util;
using System;
using System.IO;
using System.Xml.Serialization;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC.LCS;
using System.Linq;
using Request = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX66NAMEENQUIRY.request;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX66NAMEENQUIRY.response;
namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserNameEnquiryImpl : VELLENOParserNameEnquiry
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOParserNameEnquiryImpl));
        /// <summary>
        /// Deserializes the reply with no catch, so malformed XML throws to the caller. Status
        /// checking, record selection and error reporting are all left to
        /// convertVELLENOObjectToLcsRegDto.
        /// </summary>
        public LcsRegDto ConvertToXmlVRSX66NAMEENQUIRY(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserNameEnquiryImpl.convertToXmlVRSX66NAMEENQUIRY()");
            LcsRegDto credentials = null;

            XmlSerializer ser = new XmlSerializer(typeof(VRSX66NAMEENQUIRY));
            VRSX66NAMEENQUIRY nameEnquiryResponse = (VRSX66NAMEENQUIRY)ser.Deserialize(new StringReader(xml));
            credentials = convertVELLENOObjectToLcsRegDto(nameEnquiryResponse, appErrors);
            logger.debug("Exiting VELLENOParserNameEnquiryImpl.convertToXmlVRSX66NAMEENQUIRY()");
            return credentials;
        }
        /// <summary>
        /// Copies each argument unchanged into REG and serializes the request. The header carries
        /// only the transaction and function codes, with no user ID or channel.
        /// </summary>
        public string ConvertXmlToVRSX66NAMEENQUIRY(string name, string type, string city, string j1Type, string sex, string birthDate) //MD_JointPartyNameOutboundCheck_CR
        {
            logger.debug("Entering VELLENOParserNameEnquiryImpl.convertXmlToVRSX66NAMEENQUIRY()");
            string requestString = string.Empty;
            try
            {
                Request.VRSX66NAMEENQUIRY VRSR66request = new Request.VRSX66NAMEENQUIRY();
                VRSR66request.HEADER = new Request.HEADER()
                {
                    TRAN = Request.HEADERTRAN.VRSX66,
                    FUNC = Request.HEADERFUNC.Item3
                };
                VRSR66request.REG = new Request.REG();
                VRSR66request.REG.NAME = name;
                VRSR66request.REG.TYPE = type;
                VRSR66request.REG.CITY = city;
                VRSR66request.REG.J1TYPE = j1Type; //MD_JointPartyNameOutboundCheck_CR
                VRSR66request.REG.SEX = sex; //MD_JointPartyNameOutboundCheck_CR
                VRSR66request.REG.BIRTHDATE = birthDate; //MD_JointPartyNameOutboundCheck_CR
                requestString = GratisUtil.getSerializedXml(typeof(Request.VRSX66NAMEENQUIRY), VRSR66request);
            }
            catch (Exception e)
            {
                // A serialization failure is logged and rethrown with the original as the inner
                // exception.
                logger.fatal("Exception in VELLENOParserNameEnquiryImpl.convertXmlToVRSX66NAMEENQUIRY()" + e.Message, e);
                throw new Exception("Exception in VELLENOParserNameEnquiryImpl.convertXmlToVRSX66NAMEENQUIRY()" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserNameEnquiryImpl.convertXmlToVRSX66NAMEENQUIRY()");
            return requestString;
        }

        /// <summary>
        /// Returns null in three cases. When vellenoObject is null, no error is added. When the
        /// status is not OK, an error is added. When the status is OK but no type "I" record
        /// exists, no error is added.
        /// </summary>
        private LcsRegDto convertVELLENOObjectToLcsRegDto(VRSX66NAMEENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserNameEnquiryImpl.convertVELLENOObjectToLcsRegDto() ");
            LcsRegDto credentials = null;
            if (vellenoObject != null)
            {
                // Only the first REG entry of type "I" is mapped. If none exists, a successful
                // status returns null.
                LCSREG vrsReg = vellenoObject.REG.FirstOrDefault(x => x.TYPE == "I");
                if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    // Each indicator becomes true only when it equals its Y enum value, so any
                    // other value maps to false. Dates, the prorate percent and the vehicle count
                    // arrive as strings and are converted by the StringUtil helpers. RIN, parent
                    // RIN and surviving RIN are copied directly.
                    if (vrsReg != null)
                    credentials = new LcsRegDto() //MD_VELLENOXmlvalues_CR START
                    {
                        AddrLine1 = vrsReg.ADDR,
                        CarrierInd = vrsReg.CARRIERIND == LCSREGCARRIERIND.Y,
                        City = vrsReg.CITY,
                        CompHolderInd = vrsReg.COMPHOLDERIND == LCSREGCOMPHOLDERIND.Y,
                        CountyCd = vrsReg.COUNTYCODE,
                        DenialInd = vrsReg.DENIALIND == LCSREGDENIALIND.Y,
                        DenialOverrideDt = StringUtil.ConvertToDateTime(vrsReg.DENIALOVERRIDEDATE),
                        Dob = StringUtil.ConvertToDateTime(vrsReg.BIRTHDATE),
                        FleetOwnerInd = vrsReg.FLEETOWNERIND == LCSREGFLEETOWNERIND.Y,
                        JointParticipantInd = vrsReg.JOINTPARTICIPANTIND == LCSREGJOINTPARTICIPANTIND.Y,
                        Jur = vrsReg.JUR,
                        LicenseeInd = vrsReg.LICENSEEIND == LCSREGLICENSEEIND.Y,
                        MailAddrLine1 = vrsReg.MAILADDR, //MD_DriverAddress_CR
                        MailCity = vrsReg.MAILCITY,
                        MailJur = vrsReg.MAILJUR,
                        MailPostalCode = vrsReg.MAILPOSTCODE,
                        MailResidenceAddrSame = vrsReg.MAILRESIDENTADDRESSSAMEIND == LCSREGMAILRESIDENTADDRESSSAMEIND.Y,
                        Mergedt = StringUtil.ConvertToDateTime(vrsReg.MERGEDDATE),
                        MunicipalityCd = vrsReg.MUNICIPALITYCODE,
                        Name = vrsReg.NAME,
                        NsfF = vrsReg.NSFDENIALIND == LCSREGNSFDENIALIND.Y,
                        OfficeInd = vrsReg.OFFICERIND == LCSREGOFFICERIND.Y,
                        OntAddrInd = vrsReg.ONTADDRIND == LCSREGONTADDRIND.Y,
                        OntMailAddrInd = vrsReg.ONTMAILADDRIND == LCSREGONTMAILADDRIND.Y,
                        OperatingAs = vrsReg.OPERNAME,
                        ParentRin = vrsReg.PARENTRIN,
                        PlateRegDt = StringUtil.ConvertToDateTime(vrsReg.PLTREGDATE), //MD_DriverAddress_CR
                        PostalCode = vrsReg.POSTCODE,
                        ProratePercent = StringUtil.ConvertToDecimal(vrsReg.PRORATEPERCENT),
                        RegCarrierInd = vrsReg.REGCARRIERIND == LCSREGREGCARRIERIND.Y,
                        RestictInd = vrsReg.RESTRICTIND == LCSREGRESTRICTIND.Y,
                        Rin = vrsReg.RIN,
                        SecurityInd = vrsReg.SECURITYIND == LCSREGSECURITYIND.Y,
                        Sex = vrsReg.SEX,
                        SurvingRin = vrsReg.SURVIVINGRIN,
                        VehCount = StringUtil.ConvertToInt(vrsReg.VEHICLECOUNT),
                        VehRegDt = StringUtil.ConvertToDateTime(vrsReg.VEHREGDATE),
                        XdcDenialInd = vrsReg.XDCDENIALIND == LCSREGXDCDENIALIND.Y //MD_DriverAddress_CR END
                    }; //MD_VELLENOXmlvalues_CR END
                }
                else
                {
                    // The whole MSGS block is logged at info level before the error is added. The
                    // error joins the general lookups, the code "E20" and the text looked up by
                    // the service's MSGNUM.
                    logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(LCSMSGS), vellenoObject.MSGS));
                    appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E20 " + UtilSettings.LcsErrorMessages("LCSGEN02", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));
                }
            }
            logger.debug("Exiting VELLENOParserNameEnquiryImpl.convertVELLENOObjectToLcsRegDto() ");
            return credentials;
        }
    }
}
