/*
 * Builds the plate-attach enquiry request as XML and maps the XML reply back into an
 * LcsVehicleDto. The request side fills the HEADER, VEH, PLT and SERVICEPROVIDER sections from the
 * caller's vehicle, the mainframe user id and the session context. It also asks TransLogDao for
 * the session's latest transaction log entry to get the transaction reference. The reply side
 * deserializes the response type and then either copies vehicle and plate fields or adds an
 * AppError and returns null.
 */
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHENQUIRY.request;
using GenDataLayer.Standard.Dao;
using VRSX01PLATEATTACHENQUIRYResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHENQUIRY.response.VRSX01PLATEATTACHENQUIRY;
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserPlateAttachEnquiryImpl : VELLENOParserPlateAttachEnquiry
    {
        /// <summary>
        /// Used only while building the request, to find the latest transaction log entry for the
        /// current session.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateAttachUpdateImpl));
        /// <summary>
        /// Supplies IsVELLENOAvailable, which decides whether the reply status is checked before
        /// the reply is mapped.
        /// </summary>
        private readonly IUtilSettings _utilSettings;

        /// <summary>
        /// Both dependencies are stored as given and are used on every call: the DAO by the request
        /// builder and the settings by the reply parser.
        /// </summary>
        public VELLENOParserPlateAttachEnquiryImpl(TransLogDao transLogDao, IUtilSettings utilSettings)
        {
            _TransLogDao = transLogDao;
            _utilSettings = utilSettings;
        }

        /// <summary>
        /// This method is used to convert the LcsVehicle Object to VRSX01PLATEATTACHENQUIRY XML.
        /// </summary>
        /// <param name="lcsVehicleInfo">LcsVehicle Object</param>
        /// <param name="mainFrameUserId">MainFrame User Id</param>
        /// <returns>string containing XML</returns>
        public string ConvertToXmlVRSX01PLATEATTACHENQUIRY(LcsVehicleDto lcsVehicleInfo, string mainFrameUserId, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHENQUIRY()");
            string xmlString = string.Empty;

            try
            {
                VRSX01PLATEATTACHENQUIRY vrsx01plateattachenquiry = new VRSX01PLATEATTACHENQUIRY();

                vrsx01plateattachenquiry.HEADER = new HEADER();
                vrsx01plateattachenquiry.HEADER.TRAN = HEADERTRAN.VRSX01;
                vrsx01plateattachenquiry.HEADER.FUNC = HEADERFUNC.PLATEATTACHENQUIRY;
                vrsx01plateattachenquiry.HEADER.USERID = mainFrameUserId;
                vrsx01plateattachenquiry.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                // EFFDATE and BUSINESSDATE both come from DateTime.Today, while TIMESTAMP below
                // uses DateTime.Now, so the request carries the time of the call.
                vrsx01plateattachenquiry.HEADER.EFFDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);

                vrsx01plateattachenquiry.VEH = new VEH();
                vrsx01plateattachenquiry.VEH.SYSVIN = lcsVehicleInfo.SystemVin;
                // The plate number and SYSVIN are written into both the VEH and the PLT sections,
                // so the two sections always agree.
                vrsx01plateattachenquiry.VEH.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;

                vrsx01plateattachenquiry.PLT = new PLT();
                vrsx01plateattachenquiry.PLT.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;
                vrsx01plateattachenquiry.PLT.SYSVIN = lcsVehicleInfo.SystemVin;
                // "Y" is cast to FLAGELEMENT value 0. Any other value, including null or a
                // lowercase "y", becomes value 1.
                vrsx01plateattachenquiry.PLT.NEWPLATEIND = (FLAGELEMENT)(lcsVehicleInfo.LcsPlateInfo.NewPlateInd == "Y" ? 0 : 1);
                vrsx01plateattachenquiry.PLT.RGWNUM = lcsVehicleInfo.LcsPlateInfo.RgwNum;
                // The plate's Rin is sent in the choice element Item.
                vrsx01plateattachenquiry.PLT.Item = lcsVehicleInfo.LcsPlateInfo.Rin;

                vrsx01plateattachenquiry.SERVICEPROVIDER = new LCSSP();
                vrsx01plateattachenquiry.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                vrsx01plateattachenquiry.SERVICEPROVIDER.TIMESTAMP = GratisUtil.DateTimeToTSElement(DateTime.Now);
                vrsx01plateattachenquiry.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                // The shopping-cart reference is the session's transaction id, and the transaction
                // reference is the UID of the last trans log row for the session number.
                vrsx01plateattachenquiry.SERVICEPROVIDER.SHOPCARTREFERENCEID = sessionContext.getTransectionId().ToString();
                TransLogDto transdto = _TransLogDao.getDtobySessionNbrLastUID(sessionContext.getSessionNbr());
                // If the DAO returns null, the call on transdto throws here, and the catch below
                // wraps that exception.
                vrsx01plateattachenquiry.SERVICEPROVIDER.TRANSACTIONREFERENCEID = (transdto.getTransLogUid()).ToString();
                vrsx01plateattachenquiry.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                // xmlString stays empty only if the code never reaches this line. In that case the
                // catch rethrows, so callers never get an empty string back from a failure.
                xmlString = GratisUtil.getSerializedXml(typeof(VRSX01PLATEATTACHENQUIRY), vrsx01plateattachenquiry);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHENQUIRY():" + ex.Message, ex);
                throw new Exception("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHENQUIRY():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHENQUIRY()");
            return xmlString;
        }

        /// <summary>
        /// This method is used to convert the XmlString to LcsVehicle Object.
        /// </summary>
        /// <param name="xml">string containing XML</param>
        /// <returns>LcsVehicle Object</returns>
        public LcsVehicleDto ConvertXmlToVRSX01PLATEATTACHENQUIRY(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserPlateAttachUpdateImpl.convertXmlToVRSX01PLATEATTACHENQUIRY()");
            LcsVehicleDto lcsVehicle = null;
            LcsPlateDto lcsPlate = null;

            // A new XmlSerializer is created on every call for the response type, which is a
            // different class from the request type of the same name.
            XmlSerializer serializer = new XmlSerializer(typeof(VRSX01PLATEATTACHENQUIRYResponse));
            VRSX01PLATEATTACHENQUIRYResponse vrsx01plateattachenquiryResponse = (VRSX01PLATEATTACHENQUIRYResponse)serializer.Deserialize(new StringReader(xml));
            // When VELLENO is marked unavailable ("N"), the reply is mapped without checking its
            // status. MSGS is only read when VELLENO is available or the status is not OK.
            if (_utilSettings.IsVELLENOAvailable == "N" || StringUtil.isMessageStatusOK(vrsx01plateattachenquiryResponse.MSGS.STATUS))
            {
                string dateInStringFormat = string.Empty;
                lcsVehicle = new LcsVehicleDto();

                if (vrsx01plateattachenquiryResponse.VEH != null)
                {
                    lcsVehicle.SscNbr = vrsx01plateattachenquiryResponse.VEH.SSC;
                    if (StringUtil.isNotBlank(vrsx01plateattachenquiryResponse.VEH.SSCDATE))
                    {
                        // SSCDATE is read as YYYYMMDD: characters 0-3 are the year, 4-5 the month
                        // and 6-7 the day, rearranged into DD/MM/YYYY. A non-blank value shorter
                        // than 8 characters makes Substring throw ArgumentOutOfRangeException.
                        string day = vrsx01plateattachenquiryResponse.VEH.SSCDATE.Substring(6, 2);
                        string month = vrsx01plateattachenquiryResponse.VEH.SSCDATE.Substring(4, 2);
                        string year = vrsx01plateattachenquiryResponse.VEH.SSCDATE.Substring(0, 4);
                        dateInStringFormat = day + "/" + month + "/" + year;
                    }

                    // This runs even when SSCDATE is blank, in which case the empty string is
                    // passed to ConvertToDateTime.
                    lcsVehicle.SscDate = StringUtil.ConvertToDateTime(dateInStringFormat);
                    lcsVehicle.VersionNum = vrsx01plateattachenquiryResponse.VEH.VERSIONNUM;
                    lcsVehicle.Vicn = vrsx01plateattachenquiryResponse.VEH.VICN;
                    lcsVehicle.Axles = vrsx01plateattachenquiryResponse.VEH.AXLESNUM;
                    lcsVehicle.BodtType = vrsx01plateattachenquiryResponse.VEH.BODYTYPE;
                    lcsVehicle.Brand = vrsx01plateattachenquiryResponse.VEH.BRAND;
                    lcsVehicle.Colour = vrsx01plateattachenquiryResponse.VEH.COLOUR;
                    lcsVehicle.Cylinders = vrsx01plateattachenquiryResponse.VEH.CYLINDERSNUM;
                    lcsVehicle.EmptyWeight = vrsx01plateattachenquiryResponse.VEH.EMPTYWEIGHTNUM;
                    lcsVehicle.Make = vrsx01plateattachenquiryResponse.VEH.MAKE;
                    lcsVehicle.Model = vrsx01plateattachenquiryResponse.VEH.MODEL;
                    lcsVehicle.PermitNbr = vrsx01plateattachenquiryResponse.VEH.PERMIT;
                    lcsVehicle.Status = vrsx01plateattachenquiryResponse.VEH.STATUS;
                    lcsVehicle.SystemVin = vrsx01plateattachenquiryResponse.VEH.SYSVIN;
                    lcsVehicle.Vin = vrsx01plateattachenquiryResponse.VEH.VIN;
                    // Rin is kept as a string. An Item that parses to a positive number is copied
                    // as text, for example 42 becomes "42", while a null, zero or negative Item
                    // becomes "0".
                    lcsVehicle.Rin = vrsx01plateattachenquiryResponse.VEH.Item != null && StringUtil.ConvertToInt(vrsx01plateattachenquiryResponse.VEH.Item.ToString()) > 0 ? vrsx01plateattachenquiryResponse.VEH.Item.ToString() : "0";
                    // The raw reply text is searched for the tag name, so the indicator is copied
                    // only when that name appears somewhere in the XML and not merely because the
                    // deserialized field has a value.
                    if (xml.Contains("VICN-REQUIRED-IND"))
                    {
                        lcsVehicle.VICNRequiredInd = vrsx01plateattachenquiryResponse.VEH.VICNREQUIREDIND.ToString();
                    }
                    if (xml.Contains("PMI-REQUIRED-IND"))
                    {
                        // The PMI-required indicator is taken from VEH.PMI.
                        lcsVehicle.PMIRequiredInd = vrsx01plateattachenquiryResponse.VEH.PMI.ToString();
                    }
                    lcsVehicle.VicnSecurityCode = vrsx01plateattachenquiryResponse.VEH.VICNSECURITYCODE;
                }

                if (vrsx01plateattachenquiryResponse.PLT != null)
                {
                    // The plate DTO is created only when the reply has a PLT section. Without one,
                    // LcsPlateInfo is left as the new DTO's default.
                    lcsPlate = new LcsPlateDto();
                    lcsPlate.Plate = vrsx01plateattachenquiryResponse.PLT.PLATE;
                    lcsPlate.SysVin = vrsx01plateattachenquiryResponse.PLT.SYSVIN;
                    lcsPlate.Status = vrsx01plateattachenquiryResponse.PLT.STATUS;
                    lcsPlate.Permit = vrsx01plateattachenquiryResponse.PLT.PERMIT;
                    lcsPlate.VersionNum = vrsx01plateattachenquiryResponse.PLT.VERSIONNUM;
                    lcsPlate.ValTag = vrsx01plateattachenquiryResponse.PLT.VALTAG;
                    lcsPlate.ValEndDate = vrsx01plateattachenquiryResponse.PLT.VALENDDATE;
                    lcsPlate.ValStartDate = vrsx01plateattachenquiryResponse.PLT.VALSTARTDATE;
                    lcsPlate.OldValEndDate = vrsx01plateattachenquiryResponse.PLT.OLDVALENDDATE;
                    lcsPlate.NewPlateInd = vrsx01plateattachenquiryResponse.PLT.NEWPLATEIND.ToString();
                    // Unlike the vehicle Rin, the plate Rin is an int: a null Item gives 0, and
                    // anything else is whatever ConvertToInt returns for its text.
                    lcsPlate.Rin = vrsx01plateattachenquiryResponse.PLT.Item != null ? StringUtil.ConvertToInt(vrsx01plateattachenquiryResponse.PLT.Item.ToString()) : 0;

                    lcsVehicle.LcsPlateInfo = lcsPlate;
                }
            }
            else
            {
                // The message is the LCSGEN01 text, then "E12 ", then the LCSGEN02 text, then the
                // lookup of "MSGNUM-MSGTXT" from the reply. lcsVehicle stays null on this path.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E12 " + UtilSettings.LcsErrorMessages("LCSGEN02", false)
                    + UtilSettings.LcsErrorMessages(vrsx01plateattachenquiryResponse.MSGS.MSGNUM + "-" + vrsx01plateattachenquiryResponse.MSGS.MSGTXT, true), false));
            }
            logger.debug("Exiting VELLENOParserPlateAttachUpdateImpl.convertXmlToVRSX01PLATEATTACHENQUIRY()");
            return lcsVehicle;
        }
    }
}
