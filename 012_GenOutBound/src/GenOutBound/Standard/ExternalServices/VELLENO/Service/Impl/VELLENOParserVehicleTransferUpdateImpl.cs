/*
 * Builds the XML request for the VRSX01 vehicle transfer update call and turns the XML reply back
 * into an LcsVehicleDto. ConvertToXmlVRSX01VEHICLETRANSFERUPDATE fills the request object from
 * three DTOs and the session context, reads the latest transaction-log UID for the session through
 * the injected TransLogDao, and serializes the result with GratisUtil.
 * ConvertXmlToVRSX01VEHICLETRANSFERUPDATE deserializes the reply and passes it to a private
 * mapper. The mapper either copies vehicle, registrant and sales-tax data into new DTOs, or
 * records the service's error message in AppErrors and in the PhxRegFailDto the caller passes in.
 * The two public methods share no state beyond the DAO and the logger.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.IO;
using System.Xml.Serialization;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserVehicleTransferUpdateImpl : VELLENOParserVehicleTransferUpdate
    {
        /// <summary>
        /// Data access used only to look up the last transaction-log record for the current session
        /// when the service-provider block is filled.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOParserVehicleTransferUpdateImpl));
        public VELLENOParserVehicleTransferUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }
        /// <summary>
        /// Returns the serialized request XML. Any exception raised while reading the inputs,
        /// querying the DAO or serializing is logged as fatal and rethrown, wrapped in a plain
        /// Exception that keeps the original as its inner exception, so callers never receive a
        /// partly built string.
        /// </summary>
        public string ConvertToXmlVRSX01VEHICLETRANSFERUPDATE(RegistrantDto vehRegInfo, VehicleSupplementDto vehSuppInfo, LcsVehicleDto lcsVehDto, SessionContext context)
        {
            logger.debug("Entering VELLENOParserVehicleTransferUpdateImpl.convertToXmlVRSX01VEHICLETRANSFERUPDATE()");
            var lcsUpdateVehXmlResExp = string.Empty;
            try
            {

                var xmlObject = new Objects.VRSX01VEHICLETRANSFERUPDATE.request.VRSX01VEHICLETRANSFERUPDATE();
                // Header
                xmlObject.HEADER = new Objects.VRSX01VEHICLETRANSFERUPDATE.request.HEADER();
                // The header fields are fixed enum values, except USERID, which comes from the
                // session's mainframe user id.
                xmlObject.HEADER.TRAN = Objects.VRSX01VEHICLETRANSFERUPDATE.request.HEADERTRAN.VRSX01;
                xmlObject.HEADER.FUNC = Objects.VRSX01VEHICLETRANSFERUPDATE.request.HEADERFUNC.VEHICLETRANSFERUPDATE;
                xmlObject.HEADER.USERID = context.MainFrameUserId;
                xmlObject.HEADER.CHANNEL = Objects.VRSX01VEHICLETRANSFERUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

                // VEH
                xmlObject.VEH = new Objects.VRSX01VEHICLETRANSFERUPDATE.request.VEH();
                // Version number, system VIN, permit, SSC and brand are copied unchanged from
                // lcsVehDto.
                xmlObject.VEH.VERSIONNUM = lcsVehDto.VersionNum;

                xmlObject.VEH.SYSVIN = lcsVehDto.SystemVin;


                xmlObject.VEH.PERMIT = lcsVehDto.PermitNbr;
                xmlObject.VEH.SSC = lcsVehDto.SscNbr;
                xmlObject.VEH.BRAND = lcsVehDto.Brand;
                // Rin is converted to int for the VEH item. A value that Convert.ToInt32 cannot
                // parse throws, and the catch below wraps it.
                xmlObject.VEH.Item = Convert.ToInt32(lcsVehDto.Rin);

                // VEHICLETRANSFER
                xmlObject.VEHICLETRANSFER = new Objects.VRSX01VEHICLETRANSFERUPDATE.request.VEHICLETRANSFER();

                // Seller RIN comes from the registrant info nested in lcsVehDto, so RegInfo must
                // be set before this call or the dereference throws.
                xmlObject.VEHICLETRANSFER.SELLERRIN = lcsVehDto.RegInfo.Rin;
                // Dealer, override and HST registration numbers are turned into text with
                // Convert.ToString. The other transfer fields are copied as they are.
                xmlObject.VEHICLETRANSFER.SELLERDEALER = Convert.ToString(vehSuppInfo.HstSellDealerNbr);
                xmlObject.VEHICLETRANSFER.SELLEROVERRIDE = Convert.ToString(vehSuppInfo.HstSellDealerOvrNbr);
                xmlObject.VEHICLETRANSFER.BUYERDEALER = Convert.ToString(vehSuppInfo.HstBuyerDealerNbr);
                xmlObject.VEHICLETRANSFER.BUYEROVERRIDE = Convert.ToString(vehSuppInfo.HstBuyerDealerOvrNbr);
                xmlObject.VEHICLETRANSFER.SALESTAXREASON = vehSuppInfo.HstExemptionCd;
                xmlObject.VEHICLETRANSFER.HSTSALESTYPE = vehSuppInfo.HstSalesTypeInd;
                xmlObject.VEHICLETRANSFER.HSTREGISTRATIONNUM = Convert.ToString(vehSuppInfo.HstNbr);
                // Purchase amount uses the custom format 000000.00, which pads to six integer
                // digits and two decimals. For example, 12345.6 becomes 012345.60, while 1234567.5
                // keeps all seven digits as 1234567.50.
                xmlObject.VEHICLETRANSFER.PURCHASEAMT = vehRegInfo.PurchaseMCad.ToString("000000.00");
                // A purchase location that is not blank and, after trimming, is not OT is sent as
                // CA- plus the trimmed code, so " XY " becomes CA-XY. A blank location or OT goes
                // to the else branch.
                if (StringUtil.isNotBlank(vehSuppInfo.PurchLoc) && !StringUtil.trim(vehSuppInfo.PurchLoc).Equals("OT"))
                {
                    string cntryCode = AppUtil.getCountryCode(vehSuppInfo.PurchLoc);
                    xmlObject.VEHICLETRANSFER.HSTJURISDICTION = "CA-" + vehSuppInfo.PurchLoc.Trim();
                }
                else
                {
                    // The fallback literal includes three trailing spaces, and they are sent as
                    // written.
                    xmlObject.VEHICLETRANSFER.HSTJURISDICTION = "OT   ";
                }

                // LCSSP
                xmlObject.SERVICEPROVIDER = new Objects.VRSX01VEHICLETRANSFERUPDATE.request.LCSSP();
                // In the service-provider block, the business date is today's date formatted by
                // GratisUtil, and the shopping-cart reference is the session's transaction id.
                xmlObject.SERVICEPROVIDER.SERVICEPROVIDERID = Objects.VRSX01VEHICLETRANSFERUPDATE.request.LCSSPSERVICEPROVIDERID.IRP;
                xmlObject.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                xmlObject.SERVICEPROVIDER.SHOPCARTREFERENCEID = context.getTransectionId().ToString();
                // The transaction reference is the UID of the last transaction-log record stored
                // for this session number, so it reflects whatever was logged most recently before
                // this call.
                var transLogDtoLast = _TransLogDao.getDtobySessionNbrLastUID(context.getSessionNbr());
                xmlObject.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDtoLast.getTransLogUid().ToString();
                xmlObject.SERVICEPROVIDER.CHANNELID = Objects.VRSX01VEHICLETRANSFERUPDATE.request.IRPCHANNELELEMENT.IRPMCS;

                // Serializes against the request root type. Apart from an exception, the string
                // produced here is the method's only result.
                lcsUpdateVehXmlResExp = GratisUtil.getSerializedXml(typeof(Objects.VRSX01VEHICLETRANSFERUPDATE.request.VRSX01VEHICLETRANSFERUPDATE), xmlObject);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOParserVehicleTransferUpdateImpl.convertToXmlVRSX01VEHICLETRANSFERUPDATE()" + e.Message, e);
                throw new Exception("Exception in VELLENOParserVehicleTransferUpdateImpl.convertToXmlVRSX01VEHICLETRANSFERUPDATE()" + e.Message, e);
            }


            logger.debug("Exiting VELLENOParserVehicleTransferUpdateImpl.convertToXmlVRSX01VEHICLETRANSFERUPDATE()");
            return lcsUpdateVehXmlResExp;

        }
        /// <summary>
        /// Deserializes the reply with XmlSerializer. Malformed XML, or a root element that does
        /// not match, makes Deserialize throw InvalidOperationException, which is not caught here
        /// and reaches the caller. Mapping and error reporting are left to
        /// convertVELLENOObjectToLcsVehicleDto.
        /// </summary>
        public LcsVehicleDto ConvertXmlToVRSX01VEHICLETRANSFERUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {

            logger.debug("Entering VELLENOParserVehicleTransferUpdateImpl.convertXmlToVRSX01VEHICLETRANSFERUPDATE()");
            LcsVehicleDto lcsVehXmlResExp = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Objects.VRSX01VEHICLETRANSFERUPDATE.response.VRSX01VEHICLETRANSFERUPDATE));
            Objects.VRSX01VEHICLETRANSFERUPDATE.response.VRSX01VEHICLETRANSFERUPDATE vellenoXmlObject = (Objects.VRSX01VEHICLETRANSFERUPDATE.response.VRSX01VEHICLETRANSFERUPDATE)xmlSerializer.Deserialize(new StringReader(xml));

            lcsVehXmlResExp = convertVELLENOObjectToLcsVehicleDto(vellenoXmlObject, appErrors, phxRegFailDto);
            logger.debug("Exiting VELLENOParserVehicleTransferUpdateImpl.convertXmlToVRSX01VEHICLETRANSFERUPDATE()");

            return lcsVehXmlResExp;
        }
        /// <summary>
        /// Returns null when the reply object is null or its status is not OK, so callers must
        /// check both the return value and appErrors. On an OK status it also clears the failure
        /// code and description in phxRegFailDto. On a null reply, phxRegFailDto is left untouched.
        /// </summary>
        private LcsVehicleDto convertVELLENOObjectToLcsVehicleDto(Objects.VRSX01VEHICLETRANSFERUPDATE.response.VRSX01VEHICLETRANSFERUPDATE vellenoObject, AppErrors appErrors, PhxRegFailDto phxRegFailDto)
        {

            logger.debug("Entering VELLENOParserVehicleTransferUpdateImpl.convertVELLENOObjectToLcsVehicleDto() ");
            LcsVehicleDto vehicleDto = null;
            LcsRegDto regDto = null;
            LcsSalesTaxDto salesTaxDto = null;

            if (vellenoObject != null)
            {
                // The status in MSGS decides between mapping the reply data and reporting the
                // service error.
                if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    vehicleDto = new LcsVehicleDto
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
                    };

                    // The REG block is optional. When it is absent, RegInfo is set to null rather
                    // than to an empty DTO.
                    var regXmlDto = vellenoObject.REG;

                    if (regXmlDto != null)
                    {
                        regDto = new LcsRegDto
                        {
                            AddrLine1 = regXmlDto.ADDR,
                            City = regXmlDto.CITY,
                            CountyCd = regXmlDto.COUNTYCODE,
                            Jur = regXmlDto.JUR,
                            PostalCode = regXmlDto.POSTCODE,
                            Rin = regXmlDto.RIN,
                            Name = regXmlDto.NAME,
                            MailAddrLine1 = regXmlDto.MAILADDR,
                            MailCity = regXmlDto.MAILCITY,
                            MailJur = regXmlDto.MAILJUR,
                            MailPostalCode = regXmlDto.MAILPOSTCODE,
                        };
                    }
                    vehicleDto.RegInfo = regDto;

                    // In the same way, an absent VEHICLETRANSFER block leaves SalesTaxInfo null.
                    var stXmlDto = vellenoObject.VEHICLETRANSFER;


                    if (stXmlDto != null)
                    {
                        salesTaxDto = new LcsSalesTaxDto
                        {
                            BuyerDealer = stXmlDto.BUYERDEALER,
                            BuyerDealerName = stXmlDto.BUYERDEALERNAME,
                            BuyerDealerOverride = stXmlDto.BUYEROVERRIDE,
                            GlCode = stXmlDto.GLCODE,
                            HstRegNum = stXmlDto.HSTREGISTRATIONNUM,
                            HstSalesType = stXmlDto.HSTSALESTYPE,
                            Jurisdiction = stXmlDto.HSTJURISDICTION,
                            PurchaseAmt = stXmlDto.PURCHASEAMT,
                            SalesTaxReason = stXmlDto.SALESTAXREASON,
                            SellerDealer = stXmlDto.SELLERDEALER,
                            SellerDealerName = stXmlDto.SELLERDEALERNAME,
                            SellerDealerOverride = stXmlDto.SELLEROVERRIDE,
                            TaxAmount = stXmlDto.TAXAMOUNT,
                            TaxRate = stXmlDto.TAXRATE,
                            TaxType = stXmlDto.TAXTYPE
                        };
                    }

                    vehicleDto.SalesTaxInfo = salesTaxDto;
                    // The reply header's timestamp is kept on the DTO as the service timestamp.
                    vehicleDto.ServiceTimeStamp = vellenoObject.HEADER.TIMESTAMP;

                    // Empty strings overwrite any code or description already held by
                    // phxRegFailDto, so a reused object shows no earlier failure.
                    phxRegFailDto.RgErrorCode = "";
                    phxRegFailDto.RgErrorDesc = "";
                }
                else
                {
                    // The whole MSGS block is serialized into the info log. The user-facing error
                    // is then built from the LCSGEN01 text, the literal E16, the LCSGEN03 text and
                    // the message text looked up by the reply's MSGNUM.
                    logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(Objects.VRSX01VEHICLETRANSFERUPDATE.response.LCSMSGS), vellenoObject.MSGS));
                    appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E16 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), false));

                    // add error messages in phxRegFailDto for screen validation
                    phxRegFailDto.RgErrorCode = vellenoObject.MSGS.MSGNUM;
                    // Code and description come from the same MSGNUM lookup used in the AppError
                    // text, so the screen and the error list show the same message.
                    phxRegFailDto.RgErrorDesc = UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true);
                }

            }

            logger.debug("Exiting VELLENOParserVehicleTransferUpdateImpl.convertVELLENOObjectToLcsVehicleDto() ");

            return vehicleDto;
        }



    }
}
