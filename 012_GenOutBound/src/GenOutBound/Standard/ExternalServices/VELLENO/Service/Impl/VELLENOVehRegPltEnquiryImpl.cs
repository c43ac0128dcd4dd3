/*
 * Builds the VRSX59 vehicle/plate/registration enquiry request XML and maps the enquiry reply XML
 * into an LcsVehicleDto. The overload with four parameters fills the request header and one
 * vehicle search item, then serializes it. The overload that takes XML deserializes the reply and
 * passes it to convertVELLENOObjectToLcsVehicleDto. That method builds vehicle, registrant and
 * plate DTOs only when the reply's message status passes StringUtil.isMessageStatusOK; any other
 * status leaves the result null and adds the service's message to appErrors.
 */
using VellenoRequest = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VEHREGPLTREGENQUIRY.request;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VEHREGPLTREGENQUIRY.response;
using System;
using System.Linq;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using System.IO;
using System.Xml.Serialization;
using Unity.Injection;
using ZenleVik;
using VELLENOProxy;
using GenDataLayer.Standard.Dao;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOVehRegPltEnquiryImpl : VELLENOVehRegPltEnquiry
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOVehRegPltEnquiryImpl));

        /// <summary>
        /// converting Parameters to XML
        /// </summary>
        /// <param name="plate">plate</param>
        /// <param name="systemVin">systemVin</param>
        /// <param name="vin">vin</param>
        /// <param name="searchCriteria">searchCriteria</param>
        /// <returns>xml response</returns>
        public string convertXmlToVEHREGPLTREGENQUIRY(String plate, int systemVin, String vin, String searchCriteria)
        {
            logger.debug("Entering VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()");
            String request = String.Empty;
            try
            {
                VellenoRequest.VEHREGPLTREGENQUIRY vehregpltregenquiry = new VellenoRequest.VEHREGPLTREGENQUIRY();

                vehregpltregenquiry.HEADER = new VellenoRequest.HEADER();
                vehregpltregenquiry.HEADER.TRAN = VellenoRequest.HEADERTRAN.VRSX59;
                vehregpltregenquiry.HEADER.FUNC = VellenoRequest.HEADERFUNC.VEHREGPLTREGENQUIRY;

                vehregpltregenquiry.VEH = new VellenoRequest.VEH();
                // The match is case-sensitive against "vin", "PlateNbr" and "SystemVin". Any other
                // value leaves VEH without an item, and the request is still serialized.
                switch (searchCriteria)
                {
                    case "vin":
                        // ItemElementName and Item are always set as a pair so the element name
                        // matches the value being sent.
                        vehregpltregenquiry.VEH.ItemElementName = VellenoRequest.ItemChoiceType.VIN;
                        vehregpltregenquiry.VEH.Item = vin;
                        break;

                    case "PlateNbr":
                        vehregpltregenquiry.VEH.ItemElementName = VellenoRequest.ItemChoiceType.PLATE;
                        vehregpltregenquiry.VEH.Item = plate;
                        break;

                    case "SystemVin":
                        vehregpltregenquiry.VEH.ItemElementName = VellenoRequest.ItemChoiceType.SYSVIN;
                        // systemVin is stored as a boxed int, while the vin and plate choices
                        // store strings.
                        vehregpltregenquiry.VEH.Item = systemVin;
                        break;
                }
                request = Utility.Standard.Util.StringUtil.getSerializedXml(typeof(VellenoRequest.VEHREGPLTREGENQUIRY), vehregpltregenquiry);
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()" + ex.Message, ex);
                // The exception is wrapped and rethrown, so callers get an exception rather than
                // an empty request string.
                throw new Exception("Exception in VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()");
            return request;
        }

        /// <summary>
        /// Converting XML to LcsVehicleDto
        /// </summary>
        /// <param name="xml">xml response</param>
        /// <returns>LcsVehicleDto</returns>
        public LcsVehicleDto convertXmlToVEHREGPLTREGENQUIRY(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()");
            LcsVehicleDto lcsVehicleDetails = null;

            XmlSerializer xs = new XmlSerializer(typeof(VEHREGPLTREGENQUIRY));

            // Neither malformed XML nor a null string is caught here, so either one throws to the
            // caller without adding to appErrors.
            VEHREGPLTREGENQUIRY vehregpltregenquiry = (VEHREGPLTREGENQUIRY)xs.Deserialize(new StringReader(xml));

            lcsVehicleDetails = this.convertVELLENOObjectToLcsVehicleDto(vehregpltregenquiry, appErrors);

            logger.debug("Exiting VELLENOVehRegPltEnquiryImpl.convertXmlToVEHREGPLTREGENQUIRY()");
            return lcsVehicleDetails;
        }

        /// <summary>
        /// Converting VELLENO Object to LcsVehicleDto
        /// </summary>
        /// <param name="vellenoObject">vehregpltregenquiry</param>
        /// <returns>LcsVehicleDto</returns>
        private LcsVehicleDto convertVELLENOObjectToLcsVehicleDto(VEHREGPLTREGENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOVehRegPltEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");
            LcsVehicleDto lcsVehicleDetails = null;

            LcsRegDto regInfo = null;
            LcsPlateDto plateInfo = null;

            if (vellenoObject != null)
            {
                // A null reply returns null. MSGS must be present. Only a status accepted by
                // isMessageStatusOK yields a DTO; otherwise the result stays null and the VELLENO
                // message is reported.
                if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    // A missing VEH section still produces an empty DTO so that registrant and
                    // plate details can be attached below.
                    if (vellenoObject.VEH != null)
                    {
                        lcsVehicleDetails = new LcsVehicleDto
                        {
                            Axles = vellenoObject.VEH.AXLESNUM,
                            BodtType = vellenoObject.VEH.BODYTYPE,
                            Brand = vellenoObject.VEH.BRAND,
                            Colour = vellenoObject.VEH.COLOUR,
                            Cylinders = vellenoObject.VEH.CYLINDERSNUM,
                            EmptyWeight = vellenoObject.VEH.EMPTYWEIGHTNUM,
                            Make = vellenoObject.VEH.MAKE,
                            Model = vellenoObject.VEH.MODEL,
                            PermitNbr = vellenoObject.VEH.PERMIT,
                            Status = vellenoObject.VEH.STATUS,
                            SystemVin = vellenoObject.VEH.SYSVIN,
                            Vin = vellenoObject.VEH.VIN,
                            Year = vellenoObject.VEH.MODELCCYY,
                            VehicleType = vellenoObject.VEH.CLASS,
                            FuelType = vellenoObject.VEH.MOTIVEPOWER,
                            Rin = vellenoObject.VEH.Item.ToString(),
                            VersionNum = vellenoObject.VEH.VERSIONNUM
                        };
                    }
                    else
                    {
                        lcsVehicleDetails = new LcsVehicleDto();
                    }
                    LCSREG lcsreg = vellenoObject.REG.FirstOrDefault(x => (x.TYPE == "I" || x.TYPE == "C" || x.TYPE == "J" || x.TYPE == "P") || x.TYPE == "F");

                    if (lcsreg != null)
                    {
                        regInfo = new LcsRegDto
                        {
                            AddrLine1 = lcsreg.ADDR,
                            City = lcsreg.CITY,
                            CountyCd = lcsreg.COUNTYCODE,
                            Jur = lcsreg.JUR,
                            PostalCode = lcsreg.POSTCODE,
                            Rin = lcsreg.RIN,
                            Name = lcsreg.NAME,
                            OperatingAs = lcsreg.OPERNAME,
                            MailAddrLine1 = lcsreg.MAILADDR,
                            MailCity = lcsreg.MAILCITY,
                            MailJur = lcsreg.MAILJUR,
                            MailPostalCode = lcsreg.MAILPOSTCODE,
                            VersionNum = lcsreg.VERSIONNUM
                        };
                    }

                    if (vellenoObject.PLT != null)
                    {
                        plateInfo = new LcsPlateDto
                        {
                            Plate = vellenoObject.PLT.PLATE,
                            Permit = vellenoObject.PLT.PERMIT,
                            RgwNum = vellenoObject.PLT.RGWNUM,
                            Status = vellenoObject.PLT.STATUS,
                            SysVin = vellenoObject.PLT.SYSVIN,
                            ValEndDate = vellenoObject.PLT.VALENDDATE,
                            ValStartDate = vellenoObject.PLT.VALSTARTDATE,
                            ValTag = vellenoObject.PLT.VALTAG,
                            VersionNum = vellenoObject.PLT.VERSIONNUM,
                            Rin = vellenoObject.PLT.Item == null ? 0 : Convert.ToInt32(vellenoObject.PLT.Item),
                        };
                    }
                    // plateInfo and regInfo are assigned even when they are null, so callers see
                    // null for a missing PLT section or an unmatched REG entry.
                    lcsVehicleDetails.LcsPlateInfo = plateInfo;
                    lcsVehicleDetails.RegInfo = regInfo;
                }
                else
                {
                    // The whole message block is logged as serialized XML before the user-facing
                    // error is built.
                    logger.info("Error from VELLENO: " + StringUtil.getSerializedXml(typeof(LCSMSGS), vellenoObject.MSGS));
                    // The last lookup key is MSGNUM, a hyphen and MSGTXT joined; for example,
                    // MSGNUM 123 and MSGTXT ABC give the key "123-ABC". That text follows the two
                    // fixed LCSGEN lookups and "E10 ".
                    appErrors.addAppError(new AppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E10 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN02", false) + Constants.UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM + "-" + vellenoObject.MSGS.MSGTXT, true), false)); //display the VELLENO returned error message to the end user instead of giving the null pointer exception
                }
            }
            logger.debug("Exiting VELLENOVehRegPltEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");
            // Null for a null reply or a rejected status; otherwise it holds the vehicle DTO with
            // its plate and registrant parts attached.
            return lcsVehicleDetails;
        }
    }
}
