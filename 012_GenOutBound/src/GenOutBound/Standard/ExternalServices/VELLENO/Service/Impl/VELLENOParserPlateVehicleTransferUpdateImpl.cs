/*
 * Builds the request XML for a VRSX01 plate-and-vehicle transfer update and maps the reply XML
 * into an LcsVehicleDto. The request combines the header, plate fields and vehicle fields with
 * sales tax fields taken from the input vehicle DTO. It also adds a service-provider block whose
 * transaction reference comes from the session's latest trans log UID. The reply is deserialized,
 * then handed to a private mapper that copies the VEH section and builds registration, sales tax
 * and plate sub-DTOs only for sections that are present. On a non-OK status the mapper adds an
 * AppError and the public method returns null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEVEHICLETRANSFERUPDATE.request;
using Response = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEVEHICLETRANSFERUPDATE.response;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOParserPlateVehicleTransferUpdateImpl : VELLENOParserPlateVehicleTransferUpdate

    {
        /// <summary>
        /// Used only to fetch the latest trans log entry for the session, whose UID becomes
        /// TRANSACTIONREFERENCEID.
        /// </summary>
        private readonly TransLogDao _TransLogDao;

        private AppLogger logger = new AppLogger(typeof(VELLENOParserPlateVehicleTransferUpdateImpl));

        public VELLENOParserPlateVehicleTransferUpdateImpl(TransLogDao transLogDao)
        {
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// The input's LcsPlateInfo and SalesTaxInfo are dereferenced without checks. If either is
        /// null, a NullReferenceException is caught below and rethrown wrapped in a new Exception.
        /// </summary>
        public string ConvertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE(LcsVehicleDto lcsVehicleInfo, SessionContext irpContext)
        {
            logger.debug("Entering VELLENOParserPlateVehicleTransferUpdateImpl.convertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE()");

            string xmlToLcs = string.Empty;
            try
            {
                VRSX01PLATEVEHICLETRANSFERUPDATE vellenoVRSX01PLATETRANSFERUPDATE = new VRSX01PLATEVEHICLETRANSFERUPDATE();
                
                //Convert the header.
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER = new HEADER();
                //Transaction code value 'VRSX01' is setting as constant here in all LCS vehicle/plate integration.
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.TRAN = HEADERTRAN.VRSX01;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.FUNC = HEADERFUNC.PLATEVEHICLETRANSFERUPDATE;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.CHANNEL = IRPCHANNELELEMENT.IRPMCS;
                vellenoVRSX01PLATETRANSFERUPDATE.HEADER.USERID = irpContext.MainFrameUserId;



                vellenoVRSX01PLATETRANSFERUPDATE.PLT = new PLT();
                // The plate number goes into both the PLT section and the VEH section further
                // down.
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;
                // PLT.SYSVIN comes from the plate info, while VEH.SYSVIN below comes from the
                // vehicle's own SystemVin, so the two may carry different values.
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.SYSVIN = lcsVehicleInfo.LcsPlateInfo.SysVin;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.RGWNUM = lcsVehicleInfo.LcsPlateInfo.RgwNum;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.VALENDDATE = lcsVehicleInfo.LcsPlateInfo.ValEndDate;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.VALSTARTDATE = lcsVehicleInfo.LcsPlateInfo.ValStartDate;
                vellenoVRSX01PLATETRANSFERUPDATE.PLT.VALTAG = lcsVehicleInfo.LcsPlateInfo.ValTag;

                vellenoVRSX01PLATETRANSFERUPDATE.VEH = new VEH();
                vellenoVRSX01PLATETRANSFERUPDATE.VEH.BRAND = lcsVehicleInfo.Brand;
                vellenoVRSX01PLATETRANSFERUPDATE.VEH.PLATE = lcsVehicleInfo.LcsPlateInfo.Plate;
                vellenoVRSX01PLATETRANSFERUPDATE.VEH.SYSVIN = lcsVehicleInfo.SystemVin;

                // The transfer section copies the sales tax fields one to one; BUYEROVERRIDE and
                // SELLEROVERRIDE take the DTO's BuyerDealerOverride and SellerDealerOverride.
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER = new VEHICLETRANSFER();
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.BUYERDEALER = lcsVehicleInfo.SalesTaxInfo.BuyerDealer;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.BUYEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.BuyerDealerOverride;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.HSTJURISDICTION = lcsVehicleInfo.SalesTaxInfo.Jurisdiction;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.HSTREGISTRATIONNUM = lcsVehicleInfo.SalesTaxInfo.HstRegNum;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.HSTSALESTYPE = lcsVehicleInfo.SalesTaxInfo.HstSalesType;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.PURCHASEAMT = lcsVehicleInfo.SalesTaxInfo.PurchaseAmt;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.SALESTAXREASON = lcsVehicleInfo.SalesTaxInfo.SalesTaxReason;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.SELLERDEALER = lcsVehicleInfo.SalesTaxInfo.SellerDealer;
                vellenoVRSX01PLATETRANSFERUPDATE.VEHICLETRANSFER.SELLEROVERRIDE = lcsVehicleInfo.SalesTaxInfo.SellerDealerOverride;

                //Convert the service provider information.
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER = new LCSSP();
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.SERVICEPROVIDERID = LCSSPSERVICEPROVIDERID.IRP;
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.BUSINESSDATE = GratisUtil.DateToYYYYMMDDElement(DateTime.Today);
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.SHOPCARTREFERENCEID = irpContext.getTransectionId().ToString();
                // The lookup is inside the try, so a DAO failure or a null DTO here is wrapped and
                // rethrown like other build errors.
                TransLogDto transLogDto = _TransLogDao.getDtobySessionNbrLastUID(irpContext.getSessionNbr());
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.TRANSACTIONREFERENCEID = transLogDto.getTransLogUid().ToString();
                vellenoVRSX01PLATETRANSFERUPDATE.SERVICEPROVIDER.CHANNELID = IRPCHANNELELEMENT.IRPMCS;
                
                //Serialize the VELLENO Object to Lcs xml
                xmlToLcs = GratisUtil.getSerializedXml(typeof(VRSX01PLATEVEHICLETRANSFERUPDATE), vellenoVRSX01PLATETRANSFERUPDATE);
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception of the rethrown one.
                logger.fatal("Exception in VELLENOParserPlateVehicleTransferUpdateImpl.convertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE()" + e.Message, e);
                throw new Exception("Exception in VELLENOParserPlateVehicleTransferUpdateImpl.convertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE()" + e.Message, e);
            }
            logger.debug("Exiting VELLENOParserPlateVehicleTransferUpdateImpl.convertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE()");
            return xmlToLcs;
        }

        /// <summary>
        /// Returns null when the reply status is not OK, with the error recorded in appErrors, so
        /// callers need to handle a null result. Malformed XML throws from Deserialize, because
        /// nothing here catches it.
        /// </summary>
        public LcsVehicleDto ConvertXmlToVRSX01PLATEVEHICLETRANSFERUPDATE(string xml, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOParserPlateVehicleTransferUpdateImpl.convertXmlToVRSX01PLATEVEHICLETRANSFERUPDATE()");

            LcsVehicleDto response = null;

            var serializer = new XmlSerializer(typeof(Response.VRSX01PLATEVEHICLETRANSFERUPDATE));

            //Deserialize the REsponse Xml 
            Response.VRSX01PLATEVEHICLETRANSFERUPDATE vellenoObject = (Response.VRSX01PLATEVEHICLETRANSFERUPDATE)serializer.Deserialize(new StringReader(xml));

            response = convertVELLENOObjectToLcsVehicleDto(vellenoObject, appErrors);

            logger.debug("Exiting VELLENOParserPlateVehicleTransferUpdateImpl.convertXmlToVRSX01PLATEVEHICLETRANSFERUPDATE()");

            return response;
        }

        /**
		 * This method converts VELLENO object to an lcsVehicle.
		 */
        private LcsVehicleDto convertVELLENOObjectToLcsVehicleDto(Response.VRSX01PLATEVEHICLETRANSFERUPDATE vellenoObject, AppErrors appErrors)
        {

            // The mapper returns null for a null reply object or a failed status, and otherwise
            // returns a new LcsVehicleDto whose sub-DTOs are null for any missing reply section.
            logger.debug("Entering VELLENOParserPlateVehicleTransferUpdateImpl.convertVELLENOObjectToLcsVehicleDto() ");

            LcsVehicleDto lcsVehicleDto = null;
            LcsRegDto regInfo = null;
            LcsSalesTaxDto salesTaxInfo = null;
            LcsPlateDto plateInfo = null;

            if (vellenoObject != null)
            {
                // MSGS is read without a null check, so every reply must contain a MSGS element.
                if(StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS)) // means no error.
                {
                    // VEH is dereferenced unconditionally in an OK reply, unlike REG,
                    // VEHICLETRANSFER and PLT, which are null-checked below. Some names differ
                    // between sides: Year comes from MODELCCYY, VehicleType from CLASS and
                    // FuelType from MOTIVEPOWER.
                    lcsVehicleDto = new LcsVehicleDto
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
                        FuelType = vellenoObject.VEH.MOTIVEPOWER
                    };

                    // A reply without a REG section leaves RegInfo null rather than empty.
                    Response.LCSREG lcsreg = vellenoObject.REG;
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
                            MailAddrLine1 = lcsreg.MAILADDR,
                            MailCity = lcsreg.MAILCITY,
                            MailJur = lcsreg.MAILJUR,
                            MailPostalCode = lcsreg.MAILPOSTCODE
                        };
                    }
                    lcsVehicleDto.RegInfo = regInfo;
                    // The sales tax DTO also picks up reply-only fields, such as dealer names, GL
                    // code and tax amount, rate and type, which the request never sends.
                    Response.LCSVEHTRANSFER lcsvehtransfer = vellenoObject.VEHICLETRANSFER;
                    if (lcsvehtransfer != null){
                        salesTaxInfo = new LcsSalesTaxDto
                        {
                            BuyerDealer = lcsvehtransfer.BUYERDEALER,
                            BuyerDealerName = lcsvehtransfer.BUYERDEALERNAME,
                            BuyerDealerOverride = lcsvehtransfer.BUYEROVERRIDE,
                            GlCode = lcsvehtransfer.GLCODE,
                            HstRegNum = lcsvehtransfer.HSTREGISTRATIONNUM,
                            HstSalesType = lcsvehtransfer.HSTSALESTYPE,
                            Jurisdiction = lcsvehtransfer.HSTJURISDICTION,
                            PurchaseAmt = lcsvehtransfer.PURCHASEAMT,
                            SalesTaxReason = lcsvehtransfer.SALESTAXREASON,
                            SellerDealer = lcsvehtransfer.SELLERDEALER,
                            SellerDealerName = lcsvehtransfer.SELLERDEALERNAME,
                            SellerDealerOverride = lcsvehtransfer.SELLEROVERRIDE,
                            TaxAmount = lcsvehtransfer.TAXAMOUNT,
                            TaxRate = lcsvehtransfer.TAXRATE,
                            TaxType = lcsvehtransfer.TAXTYPE
                        };
                    }
                    
                    // The plate DTO copies only the listed fields; any other LcsPlateDto members
                    // keep their defaults.
                    Response.LCSPLT lcsPlt = vellenoObject.PLT;
                    if(lcsPlt != null){
                        plateInfo = new LcsPlateDto 
                        {
                            Plate = lcsPlt.PLATE, 
                            ValTag = lcsPlt.VALTAG, 
                            ValStartDate = lcsPlt.VALSTARTDATE, 
                            ValEndDate = lcsPlt.VALENDDATE, 
                            SysVin = lcsPlt.SYSVIN,
                            RgwNum = lcsPlt.RGWNUM, 
                            Permit = lcsPlt.PERMIT
                        };
                    }

                    // Sales tax and plate info are assigned after all three optional sections are
                    // examined, and each stays null when its section was absent.
                    lcsVehicleDto.SalesTaxInfo = salesTaxInfo;
                    lcsVehicleDto.LcsPlateInfo = plateInfo;
                }
                else
                {
                    // The whole MSGS block is serialized to the info log before the error is
                    // recorded.
                    logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(Response.LCSMSGS), vellenoObject.MSGS));
                    // The lookup key here is MSGNUM joined to MSGTXT with a hyphen (for example
                    // "A1-text"), whereas the plate-only parser looks up MSGNUM alone. The code
                    // segment is "E17 ".
                    appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E17 " + UtilSettings.LcsErrorMessages("LCSGEN03", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM + "-" + vellenoObject.MSGS.MSGTXT, true), false));
                }
            }

            logger.debug("Exiting VELLENOParserPlateVehicleTransferUpdateImpl.convertVELLENOObjectToLcsVehicleDto() ");

            // The result is null on the error path and when the reply object was null.
            return lcsVehicleDto;
        }
    }
}
