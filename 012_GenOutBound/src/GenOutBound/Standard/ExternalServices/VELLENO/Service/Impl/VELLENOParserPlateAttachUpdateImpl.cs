/*
 * Builds the plate-attach update request as XML and turns the XML reply into an LcsResponse. The
 * request copies vehicle and plate details, including version numbers, Rin values and validity
 * dates, from an LcsVehicleDto. Like the enquiry parser, it takes the transaction reference from
 * the session's latest trans log entry. The reply side either records the reply's error on both
 * AppErrors and a PhxRegFailDto, or clears the DTO's error fields and maps the SSC and PMI details
 * and the header timestamp.
 */
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHUPDATE.request;
using GenDataLayer.Standard.Dao;
using VRSX01PLATEATTACHUPDATEResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHUPDATE.response.VRSX01PLATEATTACHUPDATE;
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserPlateAttachUpdateImpl : VELLENOParserPlateAttachUpdate
    {
        private readonly TransLogDao _TransLogDao;
        /// <summary>
        /// The logger is created for this class's type.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateAttachUpdateImpl));

        public VELLENOParserPlateAttachUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// This method is used to convert the LcsVehicle Object to VRSX01PLATEATTACHUPDATE XML.
        /// </summary>
        /// <param name="vehicleInfo">LcsVehicle Object</param>
        /// <param name="mainFrameUserId">MainFrame User Id</param>
        /// <param name="suppType">Supplement Type</param>
        /// <returns>string containing XML</returns>
        public string ConvertToXmlVRSX01PLATEATTACHUPDATE(LcsVehicleDto vehicleInfo, string mainFrameUserId, string suppType, SessionContext context)
        {
            logger.debug("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHUPDATE()");
            string xmlString = string.Empty;

            try
            {
                VRSX01PLATEATTACHUPDATE vrsx01plateattachupdate = new VRSX01PLATEATTACHUPDATE();
                vrsx01plateattachupdate.HEADER = new HEADER();
                vrsx01plateattachupdate.HEADER.TRAN = HEADERTRAN.VRSX01;
                vrsx01plateattachupdate.HEADER.FUNC = HEADERFUNC.PLATEATTACHUPDATE;
                vrsx01plateattachupdate.HEADER.USERID = mainFrameUserId;
                vrsx01plateattachupdate.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                vrsx01plateattachupdate.HEADER.EFFDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);

                vrsx01plateattachupdate.VEH = new VEH();
                vrsx01plateattachupdate.VEH.SYSVIN = vehicleInfo.SystemVin;
                vrsx01plateattachupdate.VEH.PLATE = vehicleInfo.LcsPlateInfo.Plate;
                vrsx01plateattachupdate.VEH.VERSIONNUM = vehicleInfo.VersionNum;
                // Convert.ToInt32 turns a null string Rin into 0 and throws FormatException for
                // non-numeric text. Note that the enquiry parser stores "0" rather than null when
                // the reply has no positive Rin.
                vrsx01plateattachupdate.VEH.Item = Convert.ToInt32(vehicleInfo.Rin);
                vrsx01plateattachupdate.VEH.SSC = vehicleInfo.SscNbr;
                // DateTime.MinValue is the default for a DateTime, so an unset SSC date leaves
                // SSCDATE out of the request instead of sending that default.
                if (vehicleInfo.SscDate != DateTime.MinValue)
                {
                    vrsx01plateattachupdate.VEH.SSCDATE = GratisUtil.DateToYYYYMMDDElement(vehicleInfo.SscDate);
                }
                vrsx01plateattachupdate.VEH.VICN = vehicleInfo.Vicn;
                vrsx01plateattachupdate.VEH.VICNSECURITYCODE = vehicleInfo.VicnSecurityCode;
                vrsx01plateattachupdate.VEH.PMI = vehicleInfo.Pmi;
                

                vrsx01plateattachupdate.PLT = new PLT();
                // The plate's version number is sent separately from the vehicle's VERSIONNUM
                // above. Both are copied as held in the DTO.
                vrsx01plateattachupdate.PLT.VERSIONNUM = vehicleInfo.LcsPlateInfo.VersionNum;
                vrsx01plateattachupdate.PLT.PLATE = vehicleInfo.LcsPlateInfo.Plate;
                vrsx01plateattachupdate.PLT.PERMIT = vehicleInfo.PermitNbr;
                vrsx01plateattachupdate.PLT.Item = Convert.ToInt32(vehicleInfo.LcsPlateInfo.Rin);
                vrsx01plateattachupdate.PLT.SYSVIN = vehicleInfo.SystemVin;
                vrsx01plateattachupdate.PLT.RGWNUM = vehicleInfo.LcsPlateInfo.RgwNum;
                vrsx01plateattachupdate.PLT.VALSTARTDATE = vehicleInfo.LcsPlateInfo.ValStartDate;
                vrsx01plateattachupdate.PLT.VALENDDATE = vehicleInfo.LcsPlateInfo.ValEndDate;
                vrsx01plateattachupdate.PLT.VALTAG = vehicleInfo.LcsPlateInfo.ValTag;
                // The same mapping as in the enquiry: "Y" becomes FLAGELEMENT 0 and every other
                // value becomes 1.
                vrsx01plateattachupdate.PLT.NEWPLATEIND = (FLAGELEMENT)(vehicleInfo.LcsPlateInfo.NewPlateInd == "Y" ? 0 : 1);
                // OLDPLATEDISP is filled from the plate's Status unless suppType matches one of
                // the five listed codes. For example, "AVE" leaves it unset, while any other
                // supplement type sends the status.
                if (!StringUtil.equalsIgnoreCaseOr(suppType, new string[] { "AVE", "AAC", "AFL", "AXV", "EOU" }))
                    vrsx01plateattachupdate.PLT.OLDPLATEDISP = vehicleInfo.LcsPlateInfo.Status;

                // Unlike the enquiry request, this SERVICEPROVIDER section sets no TIMESTAMP.
                vrsx01plateattachupdate.SERVICEPROVIDER = new LCSSP();
                vrsx01plateattachupdate.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                vrsx01plateattachupdate.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vrsx01plateattachupdate.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                TransLogDto transdto = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                vrsx01plateattachupdate.SERVICEPROVIDER.TRANSACTIONREFERENCEID = (transdto.getTransLogUid()).ToString();
                vrsx01plateattachupdate.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;

                xmlString = GratisUtil.getSerializedXml(typeof(VRSX01PLATEATTACHUPDATE), vrsx01plateattachupdate);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHUPDATE():" + ex.Message, ex);
                throw new Exception("Entering VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHUPDATE():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOParserPlateAttachUpdateImpl.convertToXmlVRSX01PLATEATTACHUPDATE()");
            return xmlString;
        }

        /// <summary>
        /// This method is used to convert the XmlString to LcsResponse Object.
        /// </summary>
        /// <param name="xml">string containing XML</param>
        /// <param name="appErrors">AppErrors object</param>
        /// <returns>LcsResponse Object</returns>
        public LcsResponse ConvertXmlToVRSX01PLATEATTACHUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering VELLENOParserPlateAttachUpdateImpl.convertXmlToVRSX01PLATEATTACHUPDATE()");
            LcsResponse lcsVehicle = null;

            XmlSerializer serializer = new XmlSerializer(typeof(VRSX01PLATEATTACHUPDATEResponse));
            VRSX01PLATEATTACHUPDATEResponse vrsx01plateattachupdateResponse = (VRSX01PLATEATTACHUPDATEResponse)serializer.Deserialize(new StringReader(xml));
            // The status is always checked here, whatever the VELLENO availability setting, unlike the
            // enquiry parser.
            if (!StringUtil.isMessageStatusOK(vrsx01plateattachupdateResponse.MSGS.STATUS))
            {
                // The message is built as in the enquiry parser, but uses LCSGEN03 as the middle
                // lookup.
                appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E12 " + UtilSettings.LcsErrorMessages("LCSGEN03", false)
                    + UtilSettings.LcsErrorMessages(vrsx01plateattachupdateResponse.MSGS.MSGNUM + "-" + vrsx01plateattachupdateResponse.MSGS.MSGTXT, true), false));
                // The raw MSGNUM and the looked-up message text are stored separately, so a caller
                // can log the code and the description apart.
                phxRegFailDto.RgErrorCode = vrsx01plateattachupdateResponse.MSGS.MSGNUM;
                phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(vrsx01plateattachupdateResponse.MSGS.MSGNUM + "-" + vrsx01plateattachupdateResponse.MSGS.MSGTXT, true);
            }
            else
            {
                // The error fields are cleared on success, so a PhxRegFailDto reused across calls
                // does not keep an earlier failure.
                phxRegFailDto.RgErrorCode = "";
                phxRegFailDto.RgErrorDesc = "";

                lcsVehicle = new LcsResponse();
                string dateInStringFormat = string.Empty;

                lcsVehicle.SscNbr = vrsx01plateattachupdateResponse.VEH.SSC;
                if (StringUtil.isNotBlank(vrsx01plateattachupdateResponse.VEH.SSCDATE))
                {
                    // SSCDATE, and PMIDATE below, are read as YYYYMMDD and rearranged into
                    // DD/MM/YYYY before conversion. A non-blank value shorter than 8 characters
                    // throws.
                    string day = vrsx01plateattachupdateResponse.VEH.SSCDATE.Substring(6, 2);
                    string month = vrsx01plateattachupdateResponse.VEH.SSCDATE.Substring(4, 2);
                    string year = vrsx01plateattachupdateResponse.VEH.SSCDATE.Substring(0, 4);
                    dateInStringFormat = day + "/" + month + "/" + year;
                }
                lcsVehicle.SscDate = StringUtil.ConvertToDateTime(dateInStringFormat);
                lcsVehicle.PMI = vrsx01plateattachupdateResponse.VEH.PMI;
                // This reset is needed because the variable is reused. Without it, a blank PMIDATE
                // would be given the SSC date built just above.
                dateInStringFormat = string.Empty;
                if (StringUtil.isNotBlank(vrsx01plateattachupdateResponse.VEH.PMIDATE))
                {
                    string day = vrsx01plateattachupdateResponse.VEH.PMIDATE.Substring(6, 2);
                    string month = vrsx01plateattachupdateResponse.VEH.PMIDATE.Substring(4, 2);
                    string year = vrsx01plateattachupdateResponse.VEH.PMIDATE.Substring(0, 4);
                    dateInStringFormat = day + "/" + month + "/" + year;
                }
                lcsVehicle.PMIDate = StringUtil.ConvertToDateTime(dateInStringFormat);
                // The timestamp comes from the reply's HEADER, not from a SERVICEPROVIDER section.
                lcsVehicle.ServiceProviderTimestamp = vrsx01plateattachupdateResponse.HEADER.TIMESTAMP;
            }
            logger.debug("Exiting VELLENOParserPlateAttachUpdateImpl.convertXmlToVRSX01PLATEATTACHUPDATE()");
            return lcsVehicle;
        }
    }
}
