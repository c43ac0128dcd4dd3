/*
 * Builds the XML request for the VRSX50 sales tax validation call from an LcsSalesTaxDto and maps
 * the reply back into a new LcsSalesTaxDto. The request side normalizes the amount and the dealer
 * numbers before serializing with GratisUtil. It needs no session context or DAO, unlike the
 * VRSX01 parsers, so the class holds only a logger. The reply side deserializes, then a private
 * mapper either copies the returned transfer fields or records the service error in AppErrors and
 * returns null. The copied fields include the tax amount, rate, type and GL code, which the
 * request does not send.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    public class VELLENOSalesTaxValidationImpl : VELLENOSalesTaxValidation
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOSalesTaxValidationImpl));
        /// <summary>
        /// Returns the serialized request. Failures are logged as fatal and rethrown, wrapped with
        /// the original as the inner exception.
        /// </summary>
        public string ConvertToXmlVRSX50SALESTAXVALIDATION(LcsSalesTaxDto salesTaxInfo)
        {
            logger.debug("Entering VELLENOSalesTaxValidationImpl.convertToXmlVRSX50SALESTAXVALIDATION()");
            var lcsSalesTaxXmlResExp = string.Empty;
            try
            {

                var xmlObject = new Objects.VRSX50SALESTAXVALIDATION.request.VRSX50SALESTAXVALIDATION();
                // Header
                xmlObject.HEADER = new Objects.VRSX50SALESTAXVALIDATION.request.HEADER();
                // The header carries only fixed TRAN and FUNC values; no user id or channel is
                // sent for this call.
                xmlObject.HEADER.TRAN = Objects.VRSX50SALESTAXVALIDATION.request.HEADERTRAN.VRSX59;
                xmlObject.HEADER.FUNC = Objects.VRSX50SALESTAXVALIDATION.request.HEADERFUNC.TAXVALIDATION;

                // VEHICLETRANSFER
                xmlObject.VEHICLETRANSFER = new Objects.VRSX50SALESTAXVALIDATION.request.VEHICLETRANSFER();
                // PurchaseAmt is parsed with Convert.ToDecimal and reformatted to two decimals, so
                // "1500" becomes "1500.00". A null string converts to 0 and gives "0.00", while
                // non-numeric text throws FormatException into the catch below.
                xmlObject.VEHICLETRANSFER.PURCHASEAMT = Convert.ToDecimal(salesTaxInfo.PurchaseAmt).ToString("0.00");
                // Each dealer and override number is left-padded with zeros to seven characters,
                // so "4521" becomes "0004521". Longer values are not cut, and blank input is sent
                // as an empty string.
                xmlObject.VEHICLETRANSFER.SELLERDEALER = StringUtil.isBlank(salesTaxInfo.SellerDealer) ? "" : salesTaxInfo.SellerDealer.PadLeft(7, '0');
                xmlObject.VEHICLETRANSFER.SELLEROVERRIDE = StringUtil.isBlank(salesTaxInfo.SellerDealerOverride) ? "" : salesTaxInfo.SellerDealerOverride.PadLeft(7, '0');
                xmlObject.VEHICLETRANSFER.BUYERDEALER = StringUtil.isBlank(salesTaxInfo.BuyerDealer) ? "" : salesTaxInfo.BuyerDealer.PadLeft(7, '0');
                xmlObject.VEHICLETRANSFER.BUYEROVERRIDE = StringUtil.isBlank(salesTaxInfo.BuyerDealerOverride) ? "" : salesTaxInfo.BuyerDealerOverride.PadLeft(7, '0');
                // Jurisdiction and sales type are passed through unchanged. Blank HST registration
                // numbers and tax reasons are sent as empty strings.
                xmlObject.VEHICLETRANSFER.HSTJURISDICTION = salesTaxInfo.Jurisdiction;
                xmlObject.VEHICLETRANSFER.HSTSALESTYPE = salesTaxInfo.HstSalesType;
                xmlObject.VEHICLETRANSFER.HSTREGISTRATIONNUM = StringUtil.isBlank(salesTaxInfo.HstRegNum) ? "" : salesTaxInfo.HstRegNum;
                xmlObject.VEHICLETRANSFER.SALESTAXREASON = StringUtil.isBlank(salesTaxInfo.SalesTaxReason) ? "" : salesTaxInfo.SalesTaxReason;

                lcsSalesTaxXmlResExp = GratisUtil.getSerializedXml(typeof(Objects.VRSX50SALESTAXVALIDATION.request.VRSX50SALESTAXVALIDATION), xmlObject);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VELLENOSalesTaxValidationImpl.convertToXmlVRSX50SALESTAXVALIDATION()" + e.Message, e);
                throw new Exception("Exception in VELLENOSalesTaxValidationImpl.convertToXmlVRSX50SALESTAXVALIDATION()" + e.Message, e);
            }


            logger.debug("Exiting VELLENOSalesTaxValidationImpl.convertToXmlVRSX50SALESTAXVALIDATION()");
            return lcsSalesTaxXmlResExp;

        }
        /// <summary>
        /// Deserialize throws InvalidOperationException on unreadable XML, and it is not caught. A
        /// null result means either a null reply or a status that is not OK; only the second case
        /// also adds an entry to appErrors.
        /// </summary>
        public LcsSalesTaxDto ConvertXmlToVRSX50SALESTAXVALIDATION(string xml, AppErrors appErrors)
        {

            logger.debug("Entering VELLENOSalesTaxValidationImpl.convertXmlToVRSX50SALESTAXVALIDATION()");
            LcsSalesTaxDto lcsSalesTaxXmlResExp = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Objects.VRSX50SALESTAXVALIDATION.response.VRSX50SALESTAXVALIDATION));
            Objects.VRSX50SALESTAXVALIDATION.response.VRSX50SALESTAXVALIDATION vellenoXmlObject = (Objects.VRSX50SALESTAXVALIDATION.response.VRSX50SALESTAXVALIDATION)xmlSerializer.Deserialize(new StringReader(xml));

            lcsSalesTaxXmlResExp = convertVELLENOObjectToLcsSalesTaxDto(vellenoXmlObject, appErrors);
            logger.debug("Exiting VELLENOSalesTaxValidationImpl.convertXmlToVRSX50SALESTAXVALIDATION()");

            return lcsSalesTaxXmlResExp;
        }
        private LcsSalesTaxDto convertVELLENOObjectToLcsSalesTaxDto(Objects.VRSX50SALESTAXVALIDATION.response.VRSX50SALESTAXVALIDATION vellenoObject, AppErrors appErrors)
        {

            logger.debug("Entering VELLENOSalesTaxValidationImpl.convertVELLENOObjectToLcsSalesTaxDto()");
            LcsSalesTaxDto salesTaxDto = null;

            if (vellenoObject != null)
            {
                // Only an OK status produces a DTO. Its values are copied straight from the
                // reply's VEHICLETRANSFER block, with no padding or reformatting applied on the
                // way back.
                if (StringUtil.isMessageStatusOK(vellenoObject.MSGS.STATUS))
                {
                    salesTaxDto = new LcsSalesTaxDto
                    {
                        BuyerDealer = vellenoObject.VEHICLETRANSFER.BUYERDEALER,
                        BuyerDealerName = vellenoObject.VEHICLETRANSFER.BUYERDEALERNAME,
                        BuyerDealerOverride = vellenoObject.VEHICLETRANSFER.BUYEROVERRIDE,
                        SellerDealer = vellenoObject.VEHICLETRANSFER.SELLERDEALER,
                        SellerDealerName = vellenoObject.VEHICLETRANSFER.SELLERDEALERNAME,
                        SellerDealerOverride = vellenoObject.VEHICLETRANSFER.SELLEROVERRIDE,
                        PurchaseAmt = vellenoObject.VEHICLETRANSFER.PURCHASEAMT,
                        HstSalesType = vellenoObject.VEHICLETRANSFER.HSTSALESTYPE,
                        HstRegNum = vellenoObject.VEHICLETRANSFER.HSTREGISTRATIONNUM,
                        Jurisdiction = vellenoObject.VEHICLETRANSFER.HSTJURISDICTION,
                        GlCode = vellenoObject.VEHICLETRANSFER.GLCODE,
                        SalesTaxReason = vellenoObject.VEHICLETRANSFER.SALESTAXREASON,
                        TaxAmount = vellenoObject.VEHICLETRANSFER.TAXAMOUNT,
                        TaxRate = vellenoObject.VEHICLETRANSFER.TAXRATE,
                        TaxType = vellenoObject.VEHICLETRANSFER.TAXTYPE
                    };

                }
                else
                {
                    // The MSGS block goes to the info log. The error text is built from LCSGEN01,
                    // the literal E19, LCSGEN02 and the MSGNUM lookup. This path passes true as
                    // the AppError's second argument, where the VRSX01 parsers pass false.
                    logger.info("Error from VELLENO: " + GratisUtil.getSerializedXml(typeof(Objects.VRSX50SALESTAXVALIDATION.response.LCSMSGS), vellenoObject.MSGS));
                    appErrors.addAppError(new AppError(UtilSettings.LcsErrorMessages("LCSGEN01", false) + "E19 " + UtilSettings.LcsErrorMessages("LCSGEN02", false) + UtilSettings.LcsErrorMessages(vellenoObject.MSGS.MSGNUM, true), true));
                }

            }

            logger.debug("Exiting VELLENOSalesTaxValidationImpl.convertVELLENOObjectToLcsSalesTaxDto()");

            return salesTaxDto;
        }



    }
}
