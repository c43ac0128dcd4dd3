/*
 * Builds the XML request for a vehicle history enquiry and maps the XML reply to an LcsVehicleDto.
 * The request side picks one vehicle identifier, VIN, plate or system VIN, from a search-criteria
 * string and sets which sections the enquiry should return. The reply side deserializes the XML,
 * then copies the vehicle, its current registrant and a seller registrant taken from the history
 * list into the DTO. On a non-OK status it logs the message block, adds an error to AppErrors and
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.request;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using ResponseObjects = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.response;


namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserVehicleHistoryEnquiryImpl : VELLENOParserVehicleHistoryEnquiry
    {
        private readonly AppLogger logger = new AppLogger(typeof(VELLENOParserVehicleHistoryEnquiryImpl));
        /// <summary>
        /// Only the argument that matches searchCriteria is used; the other two identifiers are
        /// ignored.
        /// </summary>
        public string ConvertToXmlVRSX50VEHICLEHISTORYENQUIRY(string plate, int systemVin, string vin, string searchCriteria)
        {
            logger.debug("Entering VELLENOParserVehicleHistoryEnquiryImpl.convertToXmlVRSX50VEHICLEHISTORYENQUIRY()");
            String xml = string.Empty;
            try
            {
                VRSX50VEHHISTORYENQUIRY vrsx50Object = new VRSX50VEHHISTORYENQUIRY();
                vrsx50Object.HEADER = new VRSX50VEHHISTORYENQUIRYHEADER();
                vrsx50Object.HEADER.TRAN = VRSX50VEHHISTORYENQUIRYHEADERTRAN.VRSX59;
                vrsx50Object.HEADER.FUNC = VRSX50VEHHISTORYENQUIRYHEADERFUNC.VEHHISTORYENQUIRY;
                // The record count sent is the configured block size, written as a string.
                vrsx50Object.HEADER.NUMBERRECORDS = UtilSettings.BlockSize.ToString();

                // ItemElementName tells the serializer which element name Item is written under,
                // so the two must be set together.
                vrsx50Object.VEH = new VRSX50VEHHISTORYENQUIRYVEH();// PlateNbr||SystemVinNbr||VinNbr
                vrsx50Object.ENQUIRY = new VRSX50VEHHISTORYENQUIRYENQUIRY();

                // Matching is exact and case-sensitive. Any value other than "vin", "PlateNbr" or
                // "SystemVin" sends empty VEH and ENQUIRY elements, with no identifier and no
                // flags set.
                switch (searchCriteria)
                {
                    case "vin":
                        vrsx50Object.VEH.ItemElementName = ItemChoiceType.VIN;
                        vrsx50Object.VEH.Item = vin;
                        vrsx50Object.ENQUIRY.VEHICLEIND = FLAGELEMENT.Y;
                        // A VIN search asks for vehicle and registrant data but not plate data.
                        vrsx50Object.ENQUIRY.PLATEIND = FLAGELEMENT.N;
                        vrsx50Object.ENQUIRY.REGISTRANTIND = FLAGELEMENT.Y;
                        break;

                    case "PlateNbr":
                        vrsx50Object.VEH.ItemElementName = ItemChoiceType.PLATE;
                        vrsx50Object.VEH.Item = plate;
                        vrsx50Object.ENQUIRY.PLATEIND = FLAGELEMENT.Y;
                        vrsx50Object.ENQUIRY.VEHICLEIND = FLAGELEMENT.Y;
                        vrsx50Object.ENQUIRY.REGISTRANTIND = FLAGELEMENT.Y;
                        break;

                    case "SystemVin":
                        vrsx50Object.VEH.ItemElementName = ItemChoiceType.SYSVIN;
                        // The int system VIN is boxed into Item; the other two cases store
                        // strings.
                        vrsx50Object.VEH.Item = systemVin;
                        vrsx50Object.ENQUIRY.REGISTRANTIND = FLAGELEMENT.Y;
                        vrsx50Object.ENQUIRY.VEHICLEIND = FLAGELEMENT.Y;
                        vrsx50Object.ENQUIRY.PLATEIND = FLAGELEMENT.N;
                        break;
                }
                xml = GratisUtil.getSerializedXml(typeof(VRSX50VEHHISTORYENQUIRY), vrsx50Object);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOParserVehicleHistoryEnquiryImpl.convertToXmlVRSX50VEHICLEHISTORYENQUIRY()" + ex.Message, ex);
                throw new System.Exception("Exception in VELLENOParserVehicleHistoryEnquiryImpl.convertToXmlVRSX50VEHICLEHISTORYENQUIRY()" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserVehicleHistoryEnquiryImpl.convertToXmlVRSX50VEHICLEHISTORYENQUIRY()");
            return xml;
        }
        /// <summary>
        /// Returns null when the reply fails the status check or has no VEH element.
        /// Deserialization errors are not caught here.
        /// </summary>
        public LcsVehicleDto ConvertXmlToVRSX50VEHICLEHISTORYENQUIRY(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserVehicleHistoryEnquiryImpl.convertXmlToVRSX50VEHICLEHISTORYENQUIRY()");
            LcsVehicleDto vehicle =null;
            var serializer = new XmlSerializer(typeof(ResponseObjects.VRSX50VEHHISTORYENQUIRY));
            using (var sr = new StringReader(xml))
            {
                var vrsxResponse = (ResponseObjects.VRSX50VEHHISTORYENQUIRY)serializer.Deserialize(sr);
                vehicle = ConvertVELLENOObjectToLcsVehicleDto(vrsxResponse, appErrors);
            }

            logger.debug("Exiting VELLENOParserVehicleHistoryEnquiryImpl.convertXmlToVRSX50VEHICLEHISTORYENQUIRY()");
            return vehicle;
        }
        /// <summary>
        /// Returns null in three cases: the object is null, the status is not OK, or VEH is
        /// missing. A non-OK status also adds an error to AppErrors.
        /// </summary>
        private LcsVehicleDto ConvertVELLENOObjectToLcsVehicleDto(ResponseObjects.VRSX50VEHHISTORYENQUIRY vellenoObject, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserVehicleHistoryEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");
            LcsVehicleDto lcsvehicleDto = null;
            if (vellenoObject != null)
            {
                // MSGS must be non-null, or this check throws.
                if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    if (vellenoObject.VEH != null)
                    {
                        // RegInfo stays null when the reply has no REG. Its RegType maps I, C, J,
                        // F and P to types; any other code, or a null one, falls back to
                        // Individual. For example, "P" gives ProrateFleet and "X" gives
                        // Individual.
                        lcsvehicleDto = new LcsVehicleDto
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
                            FuelType=vellenoObject.VEH.MOTIVEPOWER,
                            RegInfo = vellenoObject.REG == null ? null : new LcsRegDto()
                            {
                                Name = vellenoObject.REG.NAME,
                                AddrLine1 = vellenoObject.REG.ADDR,
                                City = vellenoObject.REG.CITY,
                                Jur = vellenoObject.REG.JUR,
                                PostalCode = vellenoObject.REG.POSTCODE,
                                Rin = vellenoObject.REG.RIN,
                                RegType = vellenoObject.REG.TYPE == "I" ? RegType.Individual : vellenoObject.REG.TYPE == "C" ? RegType.Company : vellenoObject.REG.TYPE == "J" ? RegType.Joint : vellenoObject.REG.TYPE == "F" ? RegType.OtherFleet : vellenoObject.REG.TYPE == "P" ? RegType.ProrateFleet : RegType.Individual
                            }
                        };
                        // HISTORY must be non-null here, because ToList throws on null.
                        List<ResponseObjects.LCSHISTORY> history = vellenoObject.HISTORY.ToList();
                        foreach (var h in history)
                        {
                            if (h.Items != null)
                            {
                                // Each history entry holds mixed item types, and only its first
                                // LCSREG is used as the seller.
                                var reg = h.Items.OfType<ResponseObjects.LCSREG>().FirstOrDefault();
                                if (reg != null)
                                {
                                    // Seller RegType maps only I, C and J; every other code,
                                    // including F and P, becomes OtherFleet. For example, "P"
                                    // gives OtherFleet here but ProrateFleet for the current
                                    // registrant.
                                    lcsvehicleDto.SellerRegInfo = new LcsRegDto()
                                    {
                                        Name = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().NAME,
                                        AddrLine1 = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().ADDR,
                                        City = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().CITY,
                                        Jur = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().JUR,
                                        PostalCode = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().POSTCODE,
                                        Rin = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().RIN,
                                        RegType = h.Items.ToList().OfType<ResponseObjects.LCSREG>().FirstOrDefault().TYPE == "I" ? RegType.Individual :
                                        h.Items.ToList().OfType<ResponseObjects.LCSREG>().First().TYPE == "C" ? RegType.Company :
                                        h.Items.ToList().OfType<ResponseObjects.LCSREG>().First().TYPE == "J" ? RegType.Joint : RegType.OtherFleet
                                    };
                                    // The loop stops at the first history entry that has a
                                    // registrant, so later entries never replace the seller.
                                    break;
                                }
                            }
                        }
                    };
                }
                else
                {
                    // On a non-OK status the full MSGS block is serialized into the info log
                    // before the error is recorded.
                    logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(ResponseObjects.LCSMSGS), vellenoObject.MSGS));
                    // The message is made from the LCSGEN01 text, the literal "E41 ", the LCSGEN02
                    // text and the text for MSGNUM. The AppError gets false here, while the
                    // licensing update parser passes true.
                    appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E41 " + UtilSettings.LcsErrorMessages("LCSGEN02", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));

                }
            }
            logger.debug("Exiting VELLENOParserVehicleHistoryEnquiryImpl.convertVELLENOObjectToLcsVehicleDto()");
            return lcsvehicleDto;
        }
    }
}
