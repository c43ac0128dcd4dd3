/*
 * Builds the outbound XML request for a vehicle data licensing update and parses the XML reply.
 * ConvertToXmlVRSX01DATALICENSINGUPDATE fills a fixed header, then sets request.Item from the
 * vehicle, registrant and plate inputs in that order, so each later non-null input replaces the
 * earlier one. It then adds service provider data, including the UID of the latest trans log row
 * for the session read through TransLogDao, and serializes the object.
 * ConvertXmlToVRSX01DATALICENSINGUPDATE deserializes the reply. On a non-OK status it records the
 * error in both AppErrors and PhxRegFailDto; otherwise it copies the reply timestamp and clears
 * the failure fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01DATALICENSINGUPDATE.request;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserVehicleDataLicensingUpdateImpl : VELLENOParserVehicleDataLicensingUpdate
    {
        private readonly TransLogDao _transLogDao;
        private readonly AppLogger logger = new AppLogger(typeof(VELLENOParserVehicleDataLicensingUpdateImpl));

        public VELLENOParserVehicleDataLicensingUpdateImpl(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }
        /// <summary>
        /// Any exception raised while building or serializing, including a null context or a
        /// missing trans log row, is logged and rethrown wrapped, with the original as its inner
        /// exception.
        /// </summary>
        public string ConvertToXmlVRSX01DATALICENSINGUPDATE(LcsVehicleDto vehicleInfo, LcsRegDto registrantInfo, LcsPlateDto plateInfo, Utility.Standard.Dto.IRP.FleetDto fleetInfo, List<AddressDto> addressInfo, SessionContext context)
        {
            logger.debug("Entering VELLENOParserVehicleDataLicensingUpdateImpl.convertToXmlVRSX01DATALICENSINGUPDATE()");
            String xml = String.Empty;
            try
            {
                VRSX01DATALICENSINGUPDATE request = new VRSX01DATALICENSINGUPDATE();
                request.HEADER = new HEADER();
                request.HEADER.TRAN = HEADERTRAN.VRSX01;
                request.HEADER.FUNC = HEADERFUNC.DATALICENSINGUPDATE;
                request.HEADER.USERID = context.MainFrameUserId;
                // EFFDATE is the current local date as eight digits, year then month then day,
                // with no separators.
                request.HEADER.EFFDATE = DateTime.Now.ToString("yyyyMMdd");
                request.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                //Vehicle data
                if (vehicleInfo != null)
                {
                    VEH vehInfo = new VEH();
                    vehInfo.SYSVIN = vehicleInfo.SystemVin;
                    vehInfo.VERSIONNUM = vehicleInfo.VersionNum;
                    vehInfo.STATUS = vehicleInfo.Status;
                    vehInfo.AXLESNUM = vehicleInfo.Axles;
                    vehInfo.BODYTYPE = vehicleInfo.BodtType;
                    vehInfo.BRAND = vehicleInfo.Brand;
                    vehInfo.COLOUR = vehicleInfo.Colour;
                    vehInfo.CYLINDERSNUM = vehicleInfo.Cylinders;
                    vehInfo.MAKE = vehicleInfo.Make;
                    vehInfo.MODEL = vehicleInfo.Model;
                    vehInfo.MODELCCYY = vehicleInfo.Year;
                    vehInfo.MOTIVEPOWER = vehicleInfo.FuelType;
                    // Item holds a single choice element, so a registrant or plate block below
                    // overwrites this vehicle block when that input is also non-null.
                    request.Item = vehInfo;
                }
                //Registrant data
                if (registrantInfo != null)
                {
                    REG regInfo = new REG();
                    regInfo.VERSIONNUM = registrantInfo.VersionNum;
                    regInfo.NAME = registrantInfo.Name;
                    regInfo.ADDR = registrantInfo.AddrLine1;
                    regInfo.CITY = registrantInfo.City;
                    regInfo.JUR = registrantInfo.Jur;
                    regInfo.RIN = registrantInfo.Rin;
                    // With fleet data, the registrant address fields set above are replaced by the
                    // residential address. addressInfo must then be non-null and hold an entry
                    // with TypeInd "P"; otherwise the dereference throws and the catch block wraps
                    // the error.
                    if (fleetInfo != null)
                    {
                        regInfo.OPERNAME = fleetInfo.DBA;
                        AddressDto resAdd = addressInfo.FirstOrDefault(x => x.TypeInd == "P");
                        AddressDto mailingAdd = addressInfo.FirstOrDefault(x => x.TypeInd == "M");

                        regInfo.ADDR = resAdd.Line1;
                        regInfo.CITY = resAdd.CityDesc;
                        regInfo.JUR = resAdd.JUR;
                        regInfo.POSTCODE = resAdd.ZIP;

                        regInfo.STAGGERMMDD = registrantInfo.STAGGERMMDD;
                        // When there is no "M" entry, no mailing fields are sent. Instead the
                        // request flags the mailing address as the same as the residential one.
                        if (mailingAdd != null)
                        {
                            regInfo.MAILADDR = mailingAdd.Line1;
                            regInfo.MAILCITY = mailingAdd.CityDesc;
                            regInfo.MAILJUR = mailingAdd.JUR;
                            regInfo.MAILPOSTCODE = mailingAdd.ZIP;
                        }
                        else
                        {
                            regInfo.MAILRESIDENTADDRESSSAMEIND = FLAGELEMENT.Y;
                            // XmlSerializer writes an optional value-type element only when its
                            // matching Specified property is true, so without this line the Y flag
                            // would not appear in the XML.
                            regInfo.MAILRESIDENTADDRESSSAMEINDSpecified = true;
                        }
                    }
                    request.Item = regInfo; ;
                }

                //Plate data
                if (plateInfo != null)
                {
                    PLT pltInfo = new PLT();
                    pltInfo.VALTAG = plateInfo.ValTag;
                    pltInfo.PERMIT = plateInfo.Permit;
                    pltInfo.PLATE = plateInfo.Plate;
                    pltInfo.VERSIONNUM = plateInfo.VersionNum;
                    pltInfo.RGWNUM = plateInfo.RgwNum;

                    // The plate block runs last, so when plate data is supplied it is the element
                    // that gets sent.
                    request.Item = pltInfo;
                }


                // Service ProviderData
                request.SERVICEPROVIDER = new LCSSP();
                request.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                // Unlike EFFDATE, this business date comes from DateTime.Today, passed through
                // GratisUtil's element formatter.
                request.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                request.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // The session number is cast to long for the lookup. The returned row must be
                // non-null, or the next line throws inside the try.
                var transLog = _transLogDao.getDtobySessionNbrLastUID((long)context.getSessionNbr());
                request.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLog.getTransLogUid().ToString();
                request.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                xml = GratisUtil.getSerializedXml(typeof(VRSX01DATALICENSINGUPDATE), request);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering VELLENOParserVehicleDataLicensingUpdateImpl.convertToXmlVRSX01DATALICENSINGUPDATE():" + ex.Message, ex);
                throw new Exception("Entering VELLENOParserVehicleDataLicensingUpdateImpl.convertToXmlVRSX01DATALICENSINGUPDATE():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserVehicleDataLicensingUpdateImpl.convertToXmlVRSX01DATALICENSINGUPDATE()");
            return xml;
        }

        /// <summary>
        /// Deserializes the reply into the response-namespace type, which shares its name with the
        /// request type. It writes error details into the caller's AppErrors and PhxRegFailDto. The
        /// returned LcsResponse carries a timestamp only on success.
        /// </summary>
        public LcsResponse ConvertXmlToVRSX01DATALICENSINGUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering VELLENOParserVehicleDataLicensingUpdateImpl.convertXmlToVRSX01DATALICENSINGUPDATE()");
            LcsResponse response = new LcsResponse();

            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01DATALICENSINGUPDATE.response.VRSX01DATALICENSINGUPDATE));
            using (System.IO.StringReader sr = new System.IO.StringReader(xml))
            {
                var vrsxResponse = (GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01DATALICENSINGUPDATE.response.VRSX01DATALICENSINGUPDATE)serializer.Deserialize(sr);
                // MSGS must be present in the reply; a missing element makes this dereference
                // throw, and this method has no catch block.
                if (!StringUtil.isMessageStatusOK(vrsxResponse.MSGS.STATUS))
                {
                    // The message is made from the LCSGEN01 text, the literal "E18 ", the LCSGEN03
                    // text, and then the text looked up for the returned MSGNUM.
                    appErrors.addAppError(new AppError(Constants.UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E18 " + Constants.UtilSettings.LcsErrorMessages("LCSGEN03", false) + Constants.UtilSettings.LcsErrorMessages(vrsxResponse.MSGS.MSGNUM, true), true));
                    phxRegFailDto.RgErrorCode = vrsxResponse.MSGS.MSGNUM.ToString();
                    phxRegFailDto.RgErrorDesc = Constants.UtilSettings.LcsErrorMessages(vrsxResponse.MSGS.MSGNUM, true);
                    phxRegFailDto.RgErrorCode = vrsxResponse.MSGS.MSGNUM.ToString();
                    phxRegFailDto.RgErrorDesc = Constants.UtilSettings.LcsErrorMessages(vrsxResponse.MSGS.MSGNUM, true);
                }
                else
                {
                    response.ServiceProviderTimestamp = vrsxResponse.HEADER.TIMESTAMP;
                    // Clearing both fields on success means the caller cannot see an error code
                    // from an earlier failed call through the same DTO.
                    phxRegFailDto.RgErrorCode = "";
                    phxRegFailDto.RgErrorDesc = "";
                }
            }

            logger.debug("Exiting VELLENOParserVehicleDataLicensingUpdateImpl.convertXmlToVRSX01DATALICENSINGUPDATE()");
            return response;
        }
    }
}
